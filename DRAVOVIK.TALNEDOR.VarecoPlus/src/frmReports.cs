/*
 * Lets the user pick a pump entry and a date range, reads the matching rows of the Tankungen table
 * into a grid, and can write them to a landscape A4 PDF. On load the list is filled with "ALL"
 * plus each distinct ZSNummer. The first real entry is briefly selected so that version, access
 * and settings requests go over the serial link, which fills Program.hSettings2, and then the list
 * goes back to "ALL". Both buttons build the same whole-day bounds from the pickers and pass them
 * through getData. A report is written by createPdf into the shared pdfDoc, then rewritten with
 * page numbers by addPageNumber, and then opened.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static DRAVOVIK.ML.Languages;

using DRAVOVIK.TSS.DataBase;
using System.Threading;


using iTextSharp.text;
using iTextSharp.text.pdf;

namespace DRAVOVIK.TALNEDOR.VarecoPlus
{
    public partial class frmReports : Form
    {
        /// <summary>
        /// Kept so that frmReports_FormClosed can remove the same delegate instance; it stays null
        /// when Program.Sprache was null at construction, and the close handler checks for that.
        /// </summary>
        private LangChangeHandler _LangChangedHandler = null;
        /// <summary>
        /// Static, so every instance of the form shares it; btnGenerateReport_Click replaces it on
        /// each click and configures it, and createPdf attaches a writer to it and fills it.
        /// </summary>
        static Document pdfDoc = null;    
        /// <summary>
        /// Created with its serial port opened in the constructor and disposed in Dispose;
        /// frmReports_Load sends the version, access and settings requests through it.
        /// </summary>
        CommunicationManager comm;

        public frmReports()
        {
            InitializeComponent();

            // The port is opened here, before the Load event, because frmReports_Load already
            // sends requests over it.
            comm = new CommunicationManager();
            comm.serialConnector.CreateAndOpenSerialPort();
        
            // Without a language resource, neither translation nor the change listener is set up,
            // and the labels keep the designer texts.
            if (Program.Sprache != null)
            {
                this.setSprache(MLLanguages, "", Program.Sprache.Sprache);
                _LangChangedHandler = new LangChangeHandler(this.setSprache);
                MLLanguages.addLangChangeListener(_LangChangedHandler);
            }
        }

        /// <summary>
        /// Used as the initial translation and as the language-change callback. When the active
        /// language name equals oldLang, the resource is reloaded via getRessource(true) before any
        /// text is read.
        /// </summary>
        private void setSprache(ML.Languages Source, string oldLang, string newLang)
        {
            if (Program.Sprache.Sprache.Equals(oldLang))
            {
                Program.Sprache = MLLanguages.getRessource(true);
            }

            // Texts are looked up by control name, with the form name as section. Grid headers are
            // set only in LoadData, so a language change does not relabel a grid that is already
            // loaded.
            this.lblZapfpunkte.Text = Program.Sprache.getText("lblZapfpunkte", this.Name);
            this.lblStarDate.Text = Program.Sprache.getText("lblStarDate", this.Name);
            this.lblEndDate.Text = Program.Sprache.getText("lblEndDate", this.Name);
            this.btnDataLoad.Text = Program.Sprache.getText("btnDataLoad", this.Name);
            this.btnGenerateReport.Text = Program.Sprache.getText("btnGenerateReport", this.Name);
        
        }

        private void btnDataLoad_Click(object sender, EventArgs e)
        {
            string sZapfPunkt = string.Empty;
            
            // Index 0 is the "ALL" entry added in frmReports_Load, so only a later index sets a
            // filter; with no selection (-1) the filter also stays empty.
            if (comboBoxZapfpunkt.SelectedIndex > 0)
            {
                sZapfPunkt = comboBoxZapfpunkt.SelectedItem.ToString();               
            }


            // The range covers whole days: 00:00:00 is appended to the start picker's Short-format
            // text and 23:59:59 to the end picker's, and the query compares these strings with
            // RefuelDate.
            string sStartDate = dtpStartDate.Text + " 00:00:00";
            string sEndDate = dtpEndDate.Text + " 23:59:59";

            LoadData(sZapfPunkt, sStartDate, sEndDate);
        }

        /// <summary>
        /// Binds the grid to a fresh query result and relabels twelve columns by position. The
        /// indexes follow the SELECT order in getData, so changing that column list means changing
        /// these lines too. Any exception is logged and shown.
        /// </summary>
        private void LoadData(string sZapfPunkt, string sStartDate, string sEndDate)
        {
            try
            {
                DataTable dt = new DataTable();

                // The empty table created above is replaced at once by the query result.
                dt = getData(sZapfPunkt, sStartDate, sEndDate);
                // When getData failed, it returns a DataTable without columns, so Columns[0] below
                // throws and the catch reports a second message.
                this.dataGridView1.DataSource = dt;


                this.dataGridView1.Columns[0].HeaderText = Program.Sprache.getText("DeviceID", this.Name);
                this.dataGridView1.Columns[1].HeaderText = Program.Sprache.getText("ZapfpunktNr", this.Name);
                this.dataGridView1.Columns[2].HeaderText = Program.Sprache.getText("Date", this.Name);
                // The fuel and gas amount headers get "(l)" appended to the translated text.
                this.dataGridView1.Columns[3].HeaderText = Program.Sprache.getText("Kraftstoff", this.Name) + "(l)";
                this.dataGridView1.Columns[4].HeaderText = Program.Sprache.getText("Gas", this.Name) + "(l)";
                this.dataGridView1.Columns[5].HeaderText = Program.Sprache.getText("BenzinFlowRate", this.Name);
                this.dataGridView1.Columns[6].HeaderText = Program.Sprache.getText("GasFlowRate", this.Name);
                this.dataGridView1.Columns[7].HeaderText = Program.Sprache.getText("VolumeDifference", this.Name);
                this.dataGridView1.Columns[8].HeaderText = Program.Sprache.getText("PressureStart", this.Name);
                this.dataGridView1.Columns[9].HeaderText = Program.Sprache.getText("PressureEnd", this.Name);
                this.dataGridView1.Columns[10].HeaderText = Program.Sprache.getText("TemperatureStart", this.Name);
                this.dataGridView1.Columns[11].HeaderText = Program.Sprache.getText("TemperatureEnd", this.Name);
            }
            catch (Exception Ex)
            {
                Program.writeLog(Ex.Message, true);
                MessageBox.Show(Ex.Message);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Runs one SELECT and returns its table. On an exception it logs, shows the message and
        /// returns an empty table. An empty sZapfPunkt leaves out the ZSNummer condition, so all
        /// pumps are read.
        /// </summary>
        private DataTable getData(string sZapfPunkt, string sStartDate, string sEndDate)
        {
            DataTable dt = new DataTable();

            DBConnect db = new DBConnect();
            try
            {
                // Single quotes in each value are doubled before the value is put between quotes
                // in the SQL text. DISTINCT drops duplicate rows, a stored '700' pressure or '-30'
                // temperature comes back as '-', and rows are ordered by pump number ascending,
                // newest refuel first. Example: sZapfPunkt "3" yields "WHERE ZSNummer = '3' AND
                // RefuelDate >= ...".
                string sSql ="SELECT DISTINCT SerialNr, "
                          + "                 ZSNummer, "
                          + "                 RefuelDate, "
                          + "                 PetAmount, "
                          + "                 GasAmount, "
                          + "                 PetFlowrate, "
                          + "                 GasFlowrate, "
                          + "                 DiffPetGas, "
                          + "                 CASE WHEN StartPressure = '700' THEN '-' ELSE StartPressure END AS StartPressure, "
                          + "                 CASE WHEN EndPressure = '700' THEN '-' ELSE EndPressure END AS EndPressure, "
                          + "                 CASE WHEN StartTemp = '-30' THEN '-' ELSE StartTemp END AS StartTemp, "
                          + "                 CASE WHEN EndTemp = '-30' THEN '-' ELSE EndTemp END AS EndTemp "
                          + "FROM Tankungen "
                          + "WHERE " + (sZapfPunkt.Equals(string.Empty) ? "" : "ZSNummer = '" + sZapfPunkt.Replace("'", "''") + "' AND ") + "RefuelDate >= '" + sStartDate.Replace("'", "''") + "' AND RefuelDate <= '" + sEndDate.Replace("'", "''") + "' "
                          + "ORDER BY ZsNummer ASC, RefuelDate DESC";
            
                dt = db.getDatatable(sSql);
            }
            catch (Exception Ex)
            {
                Program.writeLog(Ex.Message, true);
                MessageBox.Show(Ex.Message);
                // The empty table lets callers go on; createPdf then writes only the header rows
                // of the detail table.
                return new DataTable();
            }
            finally
            {
                db = null;
            }

            return dt;
        }

        /// <summary>
        /// Order matters: pdfDoc must exist and have its page size and margins set before createPdf
        /// attaches a writer to it and opens it.
        /// </summary>
        private void btnGenerateReport_Click(object sender, EventArgs e)
        {
            try
            {
                pdfDoc = new Document();
                pdfDoc.SetPageSize(PageSize.A4.Rotate());
                pdfDoc.SetMargins(50, 50, 50, 50);
               
                string sZapfPunkt = string.Empty;

                if (comboBoxZapfpunkt.SelectedIndex > 0)
                {
                    sZapfPunkt = comboBoxZapfpunkt.SelectedItem.ToString();
                }


                string sStartDate = dtpStartDate.Text + " 00:00:00";
                string sEndDate = dtpEndDate.Text + " 23:59:59";

                // The grid is refreshed with the same filter, and then the query runs a second
                // time for the PDF, so the grid and the report each read the database separately.
                LoadData(sZapfPunkt, sStartDate, sEndDate);


                DataTable dt = getData(sZapfPunkt, sStartDate, sEndDate);
                string sPdfFile = createPdf(dt, sZapfPunkt, sStartDate, sEndDate);
                // An empty path means the save dialog was cancelled; the return still runs the
                // finally block, which closes the document that was never opened.
                if (sPdfFile.Length == 0)
                {
                    return;
                }
                // Page numbers are added in a second pass because the total page count is known
                // only after the document has been closed and written.
                addPageNumber(sPdfFile);

                // Given a file path, Process.Start opens the file with the viewer associated with
                // PDF files.
                System.Diagnostics.Process.Start(sPdfFile);
              
            }
            catch (Exception Ex)
            {
                Program.writeLog(Ex.Message + Environment.NewLine + Ex.StackTrace, true);
                MessageBox.Show("The Programm cannot display the report file because the following error occours:\n" + Ex.Message.ToString());
            }
            finally
            {
                // After a successful createPdf the document is already closed; this also covers
                // paths where an exception left it open.
                if (pdfDoc != null)
                {
                    pdfDoc.Close();
                }
            }
        }

        /// <summary>
        /// Reads the finished file fully into memory, stamps "Page i of n" on each page into a
        /// MemoryStream, and overwrites the file only after the stamper is disposed, because
        /// disposing it completes the output. Reading the bytes first means no reader holds the
        /// file while it is rewritten.
        /// </summary>
        private void addPageNumber(string sPdfFilename)
        {
            byte[] bytes = System.IO.File.ReadAllBytes(sPdfFilename);

            iTextSharp.text.Font footerFont = FontFactory.GetFont("Arial", 8, BaseColor.Black);
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {
                PdfReader reader = new PdfReader(bytes);
                using (PdfStamper stamper = new PdfStamper(reader, stream))
                {
                    int pages = reader.NumberOfPages;
                    // iText page numbers start at 1, so the loop runs from 1 to the page count
                    // inclusive.
                    for (int i = 1; i <= pages; i++)
                    {
                        String text = "Page " + i.ToString() + " of " + reader.NumberOfPages.ToString();
                        // GetUnderContent draws beneath the existing page content. The text is
                        // right-aligned at x=200, y=15 points, so it ends 200 points from the left
                        // edge, near the bottom, with no rotation.
                        ColumnText.ShowTextAligned(stamper.GetUnderContent(i), Element.ALIGN_RIGHT, new Phrase(text, footerFont), 200f, 15f, 0);
                    }
                }
                System.IO.File.WriteAllBytes(sPdfFilename, stream.ToArray());
            }
        }

        /// <summary>
        /// Asks for the target path, writes a header, an address block and a detail table into
        /// pdfDoc, and returns the chosen path, or an empty string on cancel. It expects pdfDoc to
        /// be created and sized but not yet opened.
        /// </summary>
        private string createPdf(DataTable dt, string sZapfPunkt, string startDate, string endDate)
        {
            string sPdfDatei = "";
            DateTime now = DateTime.Now;

            SaveFileDialog saveFile = new SaveFileDialog();
            saveFile.Filter = "PDF Document|*.pdf";
            saveFile.Title = "Save the report file";
            // The text before the first space of each bound is the date that
            // btnGenerateReport_Click put before " 00:00:00" and " 23:59:59". The suggested file
            // goes into Program.logPath.
            saveFile.FileName = System.IO.Path.Combine(Program.logPath, "Report_" + startDate.Substring(0, startDate.IndexOf(" ")) + "_" + endDate.Substring(0, endDate.IndexOf(" ")) + ".pdf");
            if (saveFile.ShowDialog() != DialogResult.OK)
            {
                // After a cancel an empty path is returned and no file is written.
                return string.Empty;
            }
            sPdfDatei = saveFile.FileName;
           
            // The writer does not close the file stream when the document is closed; it is closed
            // after pdfDoc.Close() below.
            System.IO.FileStream pdfStream = new System.IO.FileStream(sPdfDatei, System.IO.FileMode.Create);
            // The writer must be attached before Open so that everything added afterwards goes to
            // pdfStream.
            PdfWriter writer = PdfWriter.GetInstance(pdfDoc, pdfStream);
            pdfDoc.Open();
            
            PdfContentByte cb = writer.DirectContent;

            /**
             * 1. Continue with the report header ********************************************************
             **********************************************************************************************/
            PdfPTable headTable = new PdfPTable(2);
            // Widths are relative and the table fills the page width, so the title gets 85% and
            // the logo 15%.
            headTable.WidthPercentage = 100;
            headTable.SetWidths(new float[] { 85, 15 });
            headTable.HorizontalAlignment = Element.ALIGN_CENTER;

            PdfPCell cell;

            cell = PDF_iText.createStandardPhrase("Monitor Plus - Report", PDF_iText.title, 0, Element.ALIGN_CENTER);
            headTable.AddCell(cell);

            // The name is resolved against the current working directory. GetInstance itself
            // would turn a relative name into a file URI with the name as host.
            iTextSharp.text.Image talnedorLogo = iTextSharp.text.Image.GetInstance(System.IO.Path.GetFullPath("TALNEDOR-LOGO-R-klein.png"));
            cell = PDF_iText.createImageCell(2, 2, talnedorLogo, true);
            // Rowspan 2 lets the logo cover both the title row and the date-range row added next.
            cell.Rowspan = 2;
            cell.FixedHeight = 40;
            headTable.AddCell(cell);
            cell = PDF_iText.createStandardPhrase(startDate + " - " + endDate, PDF_iText.standard, 2, Element.ALIGN_CENTER);
            headTable.AddCell(cell);            

            // add the table to the pdf
            pdfDoc.Add(headTable);

            //regular line break
            pdfDoc.Add(PDF_iText.addEmptyParagraph());
            pdfDoc.Add(PDF_iText.addEmptyParagraph());

            /**
             * 2. company adress *********************************************************
             *********************************************************************************************/
            PdfPTable companyAddressTable = new PdfPTable(2);
            companyAddressTable.WidthPercentage = 100;
            // The relative widths 40:150 give the label column about 21% of the width.
            companyAddressTable.SetWidths(new float[] { 40, 150 });
            companyAddressTable.HorizontalAlignment = Element.ALIGN_LEFT;

            // Program.hSettings2 is assigned in frmReports_Load only after a successful access
            // request; these lookups read whatever it holds at this point.
            companyAddressTable.AddCell(PDF_iText.createStandardPhrase(Program.Sprache.getText("frmG_Info.Block_03", "frmG_Info") + ":", PDF_iText.standard, 0, Element.ALIGN_LEFT));
            companyAddressTable.AddCell(PDF_iText.createStandardPhrase(Program.hSettings2["ts_name"].ToString(), PDF_iText.standard, 0, Element.ALIGN_LEFT));

            companyAddressTable.AddCell(PDF_iText.createStandardPhrase(Program.Sprache.getText("frmG_Info.lblPLZOrt", "frmG_Info"), PDF_iText.standard, 0, Element.ALIGN_LEFT));
            companyAddressTable.AddCell(PDF_iText.createStandardPhrase(Program.hSettings2["ts_street"].ToString(), PDF_iText.standard, 0, Element.ALIGN_LEFT));

            // An empty label cell keeps the postal code and place in the right-hand column, under
            // the street.
            companyAddressTable.AddCell(PDF_iText.createStandardPhrase("", PDF_iText.standard, 0, Element.ALIGN_LEFT));
            companyAddressTable.AddCell(PDF_iText.createStandardPhrase(Program.hSettings2["ts_postal_code"].ToString() + " " + Program.hSettings2["ts_location"].ToString(), PDF_iText.standard, 0, Element.ALIGN_LEFT));

            // add the table to the pdf
            pdfDoc.Add(companyAddressTable);

            //regular line break
            pdfDoc.Add(PDF_iText.addEmptyParagraph());
            pdfDoc.Add(PDF_iText.addEmptyParagraph());

            /**
             * 3. Report Details ****************************************
             **********************************************************************************************/

            PdfPTable reportDetailTable = new PdfPTable(12);
            reportDetailTable.WidthPercentage = 100;
            reportDetailTable.SetWidths(new float[] { 8, 10, 16, 8, 8, 8, 8, 8, 7, 7, 6, 6, });

            //first row
            reportDetailTable.AddCell(PDF_iText.createStandardPhrase(Program.Sprache.getText("DeviceID", this.Name), PDF_iText.standard, 13, Element.ALIGN_CENTER));
            reportDetailTable.AddCell(PDF_iText.createStandardPhrase(Program.Sprache.getText("ZapfpunktNr", this.Name), PDF_iText.standard, 9, Element.ALIGN_CENTER));
            reportDetailTable.AddCell(PDF_iText.createStandardPhrase(Program.Sprache.getText("Date", this.Name), PDF_iText.standard, 9, Element.ALIGN_CENTER));
            reportDetailTable.AddCell(PDF_iText.createStandardPhrase(Program.Sprache.getText("Amount", this.Name), PDF_iText.standard, 9, 1, 2));
            reportDetailTable.AddCell(PDF_iText.createStandardPhrase(Program.Sprache.getText("Flowrate", this.Name), PDF_iText.standard, 9, 1, 2));
            reportDetailTable.AddCell(PDF_iText.createStandardPhrase(Program.Sprache.getText("VolumeDifference", this.Name), PDF_iText.standard, 9, Element.ALIGN_CENTER));
            reportDetailTable.AddCell(PDF_iText.createStandardPhrase(Program.Sprache.getText("Pressure", this.Name), PDF_iText.standard, 9, 1,2));
            reportDetailTable.AddCell(PDF_iText.createStandardPhrase(Program.Sprache.getText("Temperature", this.Name), PDF_iText.standard, 9, 1, 2));

            //second row
            reportDetailTable.AddCell(PDF_iText.createStandardPhrase("", PDF_iText.standard, 14, Element.ALIGN_CENTER));
            reportDetailTable.AddCell(PDF_iText.createStandardPhrase("", PDF_iText.standard, 10, Element.ALIGN_CENTER));
            reportDetailTable.AddCell(PDF_iText.createStandardPhrase("", PDF_iText.standard, 10, Element.ALIGN_CENTER));
            reportDetailTable.AddCell(PDF_iText.createStandardPhrase(Program.Sprache.getText("Kraftstoff", this.Name), PDF_iText.standard, 11, Element.ALIGN_CENTER));
            reportDetailTable.AddCell(PDF_iText.createStandardPhrase(Program.Sprache.getText("Gas", this.Name), PDF_iText.standard, 11, Element.ALIGN_CENTER));
            reportDetailTable.AddCell(PDF_iText.createStandardPhrase(Program.Sprache.getText("Kraftstoff", this.Name), PDF_iText.standard, 11, Element.ALIGN_CENTER));
            reportDetailTable.AddCell(PDF_iText.createStandardPhrase(Program.Sprache.getText("Gas", this.Name), PDF_iText.standard, 11, Element.ALIGN_CENTER));
            reportDetailTable.AddCell(PDF_iText.createStandardPhrase("", PDF_iText.standard, 10, Element.ALIGN_CENTER));
            reportDetailTable.AddCell(PDF_iText.createStandardPhrase(Program.Sprache.getText("Start", this.Name), PDF_iText.standard, 11, 1));
            reportDetailTable.AddCell(PDF_iText.createStandardPhrase(Program.Sprache.getText("End", this.Name), PDF_iText.standard, 11, 1));
            reportDetailTable.AddCell(PDF_iText.createStandardPhrase(Program.Sprache.getText("Start", this.Name), PDF_iText.standard, 11, 1));
            reportDetailTable.AddCell(PDF_iText.createStandardPhrase(Program.Sprache.getText("End", this.Name), PDF_iText.standard, 11, 1));

            // add rows 
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Applies the same substitution as the CASE expressions in getData to the cell
                // text: "700" in a pressure column or "-30" in a temperature column prints as "-".
                // Columns 8 to 11 follow getData's order: start pressure, end pressure, start
                // temperature, end temperature.
                string sPressureStart = dt.Rows[i].ItemArray[8].ToString().Equals("700") ? "-" : dt.Rows[i].ItemArray[8].ToString();
                string sPressureEnd = dt.Rows[i].ItemArray[9].ToString().Equals("700") ? "-" : dt.Rows[i].ItemArray[9].ToString();
                string sTempstart = dt.Rows[i].ItemArray[10].ToString().Equals("-30") ? "-" : dt.Rows[i].ItemArray[10].ToString();
                string sTempEnd = dt.Rows[i].ItemArray[11].ToString().Equals("-30") ? "-" : dt.Rows[i].ItemArray[11].ToString();

                reportDetailTable.AddCell(PDF_iText.createStandardPhrase(dt.Rows[i].ItemArray[0].ToString(), PDF_iText.standard, 15, Element.ALIGN_LEFT));
                reportDetailTable.AddCell(PDF_iText.createStandardPhrase(dt.Rows[i].ItemArray[1].ToString(), PDF_iText.standard, 11, Element.ALIGN_LEFT));
                reportDetailTable.AddCell(PDF_iText.createStandardPhrase(dt.Rows[i].ItemArray[2].ToString(), PDF_iText.standard, 11, Element.ALIGN_LEFT));
                reportDetailTable.AddCell(PDF_iText.createStandardPhrase(dt.Rows[i].ItemArray[3].ToString(), PDF_iText.standard, 11, Element.ALIGN_LEFT));
                reportDetailTable.AddCell(PDF_iText.createStandardPhrase(dt.Rows[i].ItemArray[4].ToString(), PDF_iText.standard, 11, Element.ALIGN_LEFT));
                reportDetailTable.AddCell(PDF_iText.createStandardPhrase(dt.Rows[i].ItemArray[5].ToString(), PDF_iText.standard, 11, Element.ALIGN_LEFT));
                reportDetailTable.AddCell(PDF_iText.createStandardPhrase(dt.Rows[i].ItemArray[6].ToString(), PDF_iText.standard, 11, Element.ALIGN_LEFT));
                reportDetailTable.AddCell(PDF_iText.createStandardPhrase(dt.Rows[i].ItemArray[7].ToString(), PDF_iText.standard, 11, Element.ALIGN_LEFT));
                reportDetailTable.AddCell(PDF_iText.createStandardPhrase(sPressureStart, PDF_iText.standard, 11, Element.ALIGN_LEFT));
                reportDetailTable.AddCell(PDF_iText.createStandardPhrase(sPressureEnd, PDF_iText.standard, 11, Element.ALIGN_LEFT));
                reportDetailTable.AddCell(PDF_iText.createStandardPhrase(sTempstart, PDF_iText.standard, 11, Element.ALIGN_LEFT));
                reportDetailTable.AddCell(PDF_iText.createStandardPhrase(sTempEnd, PDF_iText.standard, 11, Element.ALIGN_LEFT));
            }

            // add the table to the pdf
            pdfDoc.Add(reportDetailTable);

            // Closing writes the rest of the PDF into pdfStream; addPageNumber reads the file
            // next, so it must be complete when this method returns.
            pdfDoc.Close();
            pdfStream.Close();

            return sPdfDatei;
        }

        /// <summary>
        /// Fills the list only when the table has rows; otherwise the list stays empty and both
        /// buttons query without a pump filter.
        /// </summary>
        private void frmReports_Load(object sender, EventArgs e)
        {          
            DBConnect db = new DBConnect();
            try
            {
                DataTable dt = db.getDatatable("SELECT DISTINCT ZSNummer FROM Tankungen ORDER BY ZSNummer");
                if (dt.Rows.Count > 0)
                {
                    // "ALL" at index 0 is the entry that the click handlers treat as no filter.
                    comboBoxZapfpunkt.Items.Add("ALL");

                    foreach (DataRow row in dt.Rows)
                    { 
                        comboBoxZapfpunkt.Items.Add(row.ItemArray[0].ToString());
                    }

                    if (comboBoxZapfpunkt.Items.Count > 0)
                    {
                        int result;
                        // Index 1 is the first real pump number. The items are strings, so the
                        // {0:00} format is not applied and the text becomes Program.sReceiver
                        // unchanged.
                        comboBoxZapfpunkt.SelectedIndex = 1;
                        Program.sReceiver = string.Format("{0:00}", comboBoxZapfpunkt.SelectedItem);
                        result = Program.setVersion(comm);
                        // The access request uses Program's user name, password and VersionID;
                        // settings are fetched only when it returns SUCCESSFUL.
                        result = comm.sendAccessRequest(Program.UserName, Program.UserPassword, Program.VersionID);
                        if (result == CommunicationManager.SUCCESSFUL)
                        {
                            Program.hSettings2 = comm.sendGetSettings2Request();
                        }

                        // The selection goes back to "ALL" so that the first load is unfiltered.
                        comboBoxZapfpunkt.SelectedIndex = 0;
                    }                    
                }
            }
            catch (Exception Ex)
            {
                // Errors are only logged, with no message box, so the list can remain partly
                // filled.
                Program.writeLog(Ex.Message + Environment.NewLine + Ex.StackTrace, true);
            }
            finally
            {
                db = null;
            }
        }

        /// <summary>
        /// Removing the listener stops the language source from calling setSprache on a closed
        /// form.
        /// </summary>
        private void frmReports_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_LangChangedHandler != null)
            {
                MLLanguages.removeLangChangeListener(_LangChangedHandler);
            }
        }

        #region Implement IDisposable

        /// <summary>
        /// The serial connector is disposed whatever the value of disposing, and comm is set to
        /// null so that a second call skips it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (comm != null)
            {
                comm.serialConnector.Dispose();
                comm = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
