/*
 * Fetches the refuel logs of the two sides A and B from a connected device through a
 * CommunicationManager and shows each side as an HTML report in its own WebBrowser tab, with print
 * and save buttons per side. The constructor opens the serial port, queries both sides' log and
 * error state and loads by index; the Load handler queries again and uses side A's "device" value
 * to choose between that indexed load and a batched external load driven by a log mode and the
 * date controls. Every path ends in createHTML, which stores the cleaned list in
 * Program.dataLogList_A/B and the page text in sHtmlA/B. Most device answers are kept in static
 * Program fields that later steps read back, so the request must come before the code that reads
 * its result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using DRAVOVIK.ML;
using static DRAVOVIK.ML.Languages;

namespace DRAVOVIK.TALNEDOR.VarecoPlus
{
    /// <summary>
    /// Das Logfenster.
    /// </summary>
	public class frmLogData : Form
	{
        /// <summary>
        /// Error counts shown in the header table of each side's report; filled from the
        /// "curr_err_count" value of the side's error state, or 0 when that state came back empty.
        /// </summary>
        private int FehlerzaehlerA = 0;
        private int FehlerzaehlerB = 0;
        /// <summary>
        /// Die zuletzt je Seite erstellte HTML-Seite; Speichern schreibt sie.
        /// </summary>
        private string sHtmlA = "";
        private string sHtmlB = "";
		/// <summary>
		/// Owns the serial connection opened in the constructor; Dispose releases its
		/// serialConnector and clears this field.
		/// </summary>
		private CommunicationManager comm;

        // Progress-Anzeige.
        private ToolStripProgressBar pBar;
        /// <summary>
        /// Progress label and bar are passed in by the caller and shared with it; loading code
        /// writes to them and _FormClosed resets them.
        /// </summary>
        private ToolStripLabel pLabel;
        /// <summary>
        /// Sum of both sides' "end_ind" values, computed once in the constructor.
        /// </summary>
        private int iMaxProgBar;

        /// <summary>
        /// The delegate is kept so that exactly the registered instance can be removed from the
        /// language listeners when the form closes.
        /// </summary>
        private LangChangeHandler _LangChangedHandler;
        /// <summary>
        /// Side A's browser and buttons sit on tabPage1, side B's on tabPage2; the designer wires
        /// each button to the handler of its own side.
        /// </summary>
        private DRAVOVIK.Controls.Buttons.DRAVOVIKButton btnDrucken_A;
        private DRAVOVIK.Controls.Buttons.DRAVOVIKButton btnDrucken_B;
        private DRAVOVIK.Controls.Buttons.DRAVOVIKButton btnSpeichern_A;
        private DRAVOVIK.Controls.Buttons.DRAVOVIKButton btnSpeichern_B;
        /// <summary>
        /// Configured for .html files; dateispeichern opens it for both Save buttons.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabControl tabSeiten;
        private System.Windows.Forms.WebBrowser webBrowser_A;
        private System.Windows.Forms.WebBrowser webBrowser_B;
        /// <summary>
        /// lblRefuelCount, textRefuelCount and btnGenerate form the count entry row inside
        /// panelLastFuell, used for the indexed load.
        /// </summary>
        private System.Windows.Forms.Label lblRefuelCount;
        private DRAVOVIK.Controls.Texte.DRAVOVIKTextBox textRefuelCount;
        private DRAVOVIK.Controls.Buttons.DRAVOVIKButton btnGenerate;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Shared default of 5: the initial text of both count boxes, the batch size asked for in
        /// each external log request, and the count loaded at form start for an external device.
        /// </summary>
        private static int iCountRequestedRefuels = 5;
        /// <summary>
        /// Count used by LoadDataFromInternalDevice, which may lower it in place; callers therefore
        /// read it again from textRefuelCount before loading the second side.
        /// </summary>
        private int iRefuelCount;
        private Panel mainPanel;
        /// <summary>
        /// Holds the three radio buttons with their count box and date pickers; it is shown instead
        /// of panelLastFuell when side A reports an external device.
        /// </summary>
        private Panel panelDataFromDate;
        private PictureBox pictureBox1;
        private Label lblRefuelDateTo;
        private DRAVOVIK.Controls.Texte.DRAVOVIKTextBox textLastRefuels;
        private DateTimePicker dtpRefuelDateTo;
        private DateTimePicker dtpRefuelDateSince;
        private DRAVOVIK.Controls.Buttons.DRAVOVIKButton btnGenerateByDate;
        private DateTimePicker dtpRefuelDateFrom;
        private RadioButton rbLastRefuelsSince;
        private RadioButton rbLastRefuelsFromTo;
        private RadioButton rbLastRefuels;
        private Panel panelLastFuell;


        /// <summary>
        /// The progress controls must be supplied before InitializeComponent runs any loading,
        /// since every load writes to them.
        /// </summary>
        public frmLogData(ToolStripProgressBar progress, ToolStripLabel label)
        {
            // Progress-Anzeige.
            pBar = progress;
            pLabel = label;

            // The designer controls must exist before the count boxes are filled and before
            // setSprache assigns texts.
            InitializeComponent();

            // Anzahl der anzuzeigenden Tankungen
            textRefuelCount.Text = iCountRequestedRefuels.ToString();
            textLastRefuels.Text = iCountRequestedRefuels.ToString();

            // The listener is only registered when the shared language source exists; _FormClosed
            // removes it only when the handler field was set here.
            if (MLLanguages != null)
            {
                setSprache(MLLanguages, "", MLLanguages.Sprache);
                _LangChangedHandler = new LangChangeHandler(setSprache);
                MLLanguages.addLangChangeListener(_LangChangedHandler);
            }
            // Creating the manager opens the serial port; the connection flag is only set here
            // when the program finds a COM port, otherwise the error is logged and shown and the
            // requests below still run.
            comm = new CommunicationManager();
            comm.serialConnector.CreateAndOpenSerialPort();
            if (!Program.bDeviceConnected)
            {
                if (!Program.isComPort())
                {
                    Program.writeLog(Program.Sprache.getText("NoComPortFound_1", "Program"), true);
                    MessageBox.Show(Program.Sprache.getText("NoComPortFound_1", "Program"), Program.Sprache.getText("Main.Msg_01.Titel", "Program"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                    Program.bDeviceConnected = true;
            }

            // State requests for both sides are stored in static Program fields;
            // LoadDataFromInternalDevice reads "end_ind" from these hashtables, so they must be
            // filled first.
            Program.hRefuelLogStateA = comm.sendGetRefuelLogStateRequest("a");
            Program.hRefuelLogStateB = comm.sendGetRefuelLogStateRequest("b");
            Program.hErrorStateA = comm.sendGetErrorStateRequest("a");
            Program.hErrorStateB = comm.sendGetErrorStateRequest("b");

            // Convert.ToInt16 turns a missing key (null) into 0 and throws OverflowException for a
            // value outside the Int16 range.
            iMaxProgBar = Convert.ToInt16(Program.hRefuelLogStateA["end_ind"]) + Convert.ToInt16(Program.hRefuelLogStateB["end_ind"]);

            // If a previous opening of the form left lists in Program.dataLogList_A/B, they are
            // shown at once from memory before the device is read again.
            if (Program.dataLogList_A.Count > 0)
            {
                webBrowser_A.DocumentText = actualizeHTML(true);
            }

            if (Program.dataLogList_B.Count > 0)
            {
                webBrowser_B.DocumentText = actualizeHTML(false);
            }
            webBrowser_A.Invalidate();

            // Read the count again before side B, because the side A load may have lowered
            // iRefuelCount to that side's number of entries.
            iRefuelCount = int.Parse(textRefuelCount.Text);
            LoadDataFromInternalDevice(true);

            iRefuelCount = int.Parse(textRefuelCount.Text);
            LoadDataFromInternalDevice(false);
        }

        // EventHandler
        private void _FormClosed(object sender, FormClosedEventArgs e)
        {
            // Initialisierung.
            pBar.Value = 0;
            pLabel.Text = "";
            pLabel.Invalidate();
            if (_LangChangedHandler != null)
            {
                MLLanguages.removeLangChangeListener(_LangChangedHandler);
            }
        }

        /// <summary>
        /// Tankungen vom Device laden und anzeigen
        /// </summary>
        public void LoadDataFromInternalDevice(Boolean SeiteA)
        {
            // Wait cursor is switched off at the end of the method, after the catch block, so an
            // exception during loading also restores it.
            this.UseWaitCursor = true;
            // date
            int[] iArray = new int[6];
            float[] fArray = new float[9];

            try
            {
                int iStart = Environment.TickCount;
                if (SeiteA)
                {
                    int iStart2 = Environment.TickCount;
                    // Tankungezahl
                    int iMaxEndIndex = Convert.ToInt16(Program.hRefuelLogStateA["end_ind"]);
                    if (iRefuelCount > iMaxEndIndex)
                        iRefuelCount = iMaxEndIndex + 1;
                    List<ProtokollEintrag> myList = new List<ProtokollEintrag>();
                    // A negative count, e.g. entered as -1, skips all requests and produces a
                    // report with header and an empty table.
                    if (iRefuelCount >= 0)
                    {
                        // Progress-Anzeige
                        pBar.Minimum = 0;
                        pBar.Maximum = iRefuelCount;
                        pBar.Invalidate();
                        // Entries are read from oldest to newest of the last iRefuelCount indices,
                        // one device request per index.
                        int iStart_Index = iMaxEndIndex - iRefuelCount + 1;
                        for (int i = iStart_Index; i < iMaxEndIndex + 1; i++)
                        {
                            Program.hRefuelLogA = comm.sendGetRefuelLogRequest("a", Convert.ToString(i));

                            // An empty answer for an index is skipped without adding a row or
                            // moving the progress bar.
                            if (Program.hRefuelLogA.Count == 0)
                                continue;

                            iArray[0] = int.Parse(Program.hRefuelLogA["date_year"].ToString());
                            iArray[1] = int.Parse(Program.hRefuelLogA["date_month"].ToString());
                            iArray[2] = int.Parse(Program.hRefuelLogA["date_day"].ToString());

                            iArray[3] = int.Parse(Program.hRefuelLogA["time_hour"].ToString());
                            iArray[4] = int.Parse(Program.hRefuelLogA["time_min"].ToString());
                            iArray[5] = int.Parse(Program.hRefuelLogA["time_sec"].ToString());

                            // float.Parse follows the current culture's decimal separator; a
                            // missing mandatory key yields null and a NullReferenceException,
                            // which aborts this side's load in the catch block so its page keeps
                            // the old content.
                            fArray[0] = float.Parse(Program.hRefuelLogA["pet_amount"].ToString());
                            fArray[1] = float.Parse(Program.hRefuelLogA["gas_amount"].ToString());
                            fArray[2] = float.Parse(Program.hRefuelLogA["diff_pet_gas"].ToString());
                            // The two power values are optional: a missing key gives 0 instead of
                            // an exception.
                            fArray[3] = Program.hRefuelLogA["gas_l_power"] != null ? float.Parse(Program.hRefuelLogA["gas_l_power"].ToString()) : 0;
                            fArray[4] = Program.hRefuelLogA["pet_l_power"] != null ? float.Parse(Program.hRefuelLogA["pet_l_power"].ToString()) : 0; ;

                            // Pressures are parsed as integers and stored in the float buffer, so
                            // a value with a decimal separator raises a FormatException.
                            fArray[5] = int.Parse(Program.hRefuelLogA["start_pressure"].ToString());
                            fArray[6] = int.Parse(Program.hRefuelLogA["end_pressure"].ToString());

                            fArray[7] = float.Parse(Program.hRefuelLogA["start_temp"].ToString());
                            fArray[8] = float.Parse(Program.hRefuelLogA["end_temp"].ToString());

                            // Zeit
                            myList.Add(new ProtokollEintrag(SeiteA, iArray, fArray));

                            // Fortschritt.
                            pBar.PerformStep();
                            // Progress text shows the running position within the requested count,
                            // e.g. "2 / 4" followed by the localized side name.
                            pLabel.Text = String.Format("{0} / {1} - {2}",
                                i - iStart_Index + 1, iRefuelCount, Program.Sprache.getText("frmLogData.SeiteA", "frmLogData"));
                            pLabel.Invalidate();
                            // Refresh repaints synchronously so progress is visible while the UI
                            // thread is busy with device requests.
                            this.Refresh();
                        }
                    }
                    // Side A uses the error state fetched by the caller; an empty state shows 0
                    // errors.
                    FehlerzaehlerA = Int32.Parse(Program.hErrorStateA.Count == 0 ? "0" : Program.hErrorStateA["curr_err_count"].ToString());

                    // The browser is first navigated to a blank page and cleared; Document is null
                    // until the control has loaded something, hence the check before writing.
                    webBrowser_A.Navigate("about:blank");
                    if (webBrowser_A.Document != null)
                    {
                        webBrowser_A.Document.Write(string.Empty);
                    }
                    // The internal path passes -1 as count to createHTML, while the external paths
                    // pass the requested number or 0.
                    webBrowser_A.DocumentText = createHTML(SeiteA, myList, -1);

                    int iEnd = Environment.TickCount;
                    // TickCount differences are milliseconds; the elapsed time of this side's load
                    // is written to the program log.
                    Program.writeLog(string.Format("AnzeigeAktualisieren Seite A benötigt: {0} Millisekunden", iEnd - iStart2), false);
                }

                else
                {
                    int iStart_B = Environment.TickCount;
                    // Tankungezahl
                    int iMaxEndIndex = Convert.ToInt16(Program.hRefuelLogStateB["end_ind"]);
                    if (iRefuelCount > iMaxEndIndex)
                        iRefuelCount = iMaxEndIndex + 1;
                    List<ProtokollEintrag> myList = new List<ProtokollEintrag>();
                    if (iRefuelCount >= 0)
                    {
                        // Progress-Anzeige.
                        pBar.Value = 0;
                        pBar.Minimum = 0;
                        pBar.Maximum = iRefuelCount;
                        pBar.Invalidate();
                        int iStart_Index = iMaxEndIndex - iRefuelCount + 1;
                        for (int i = iStart_Index; i < iMaxEndIndex + 1; i++)
                        {
                            Program.hRefuelLogB = comm.sendGetRefuelLogRequest("b", Convert.ToString(i));

                            if (Program.hRefuelLogB.Count == 0)
                                continue;

                            iArray[0] = int.Parse(Program.hRefuelLogB["date_year"].ToString());
                            iArray[1] = int.Parse(Program.hRefuelLogB["date_month"].ToString());
                            iArray[2] = int.Parse(Program.hRefuelLogB["date_day"].ToString());

                            iArray[3] = int.Parse(Program.hRefuelLogB["time_hour"].ToString());
                            iArray[4] = int.Parse(Program.hRefuelLogB["time_min"].ToString());
                            iArray[5] = int.Parse(Program.hRefuelLogB["time_sec"].ToString());

                            fArray[0] = float.Parse(Program.hRefuelLogB["pet_amount"].ToString());
                            fArray[1] = float.Parse(Program.hRefuelLogB["gas_amount"].ToString());
                            fArray[2] = float.Parse(Program.hRefuelLogB["diff_pet_gas"].ToString());
                            fArray[3] = Program.hRefuelLogB["gas_l_power"] != null ? float.Parse(Program.hRefuelLogB["gas_l_power"].ToString()) : 0;
                            fArray[4] = Program.hRefuelLogB["pet_l_power"] != null ? float.Parse(Program.hRefuelLogB["pet_l_power"].ToString()) : 0; ;

                            fArray[5] = int.Parse(Program.hRefuelLogB["start_pressure"].ToString());
                            fArray[6] = int.Parse(Program.hRefuelLogB["end_pressure"].ToString());

                            fArray[7] = float.Parse(Program.hRefuelLogB["start_temp"].ToString());
                            fArray[8] = float.Parse(Program.hRefuelLogB["end_temp"].ToString());

                            // Zeit
                            myList.Add(new ProtokollEintrag(SeiteA, iArray, fArray));

                            // Fortschritt.
                            pBar.PerformStep();
                            pLabel.Text = String.Format("{0} / {1} - {2}",
                                i - iStart_Index + 1, iRefuelCount, Program.Sprache.getText("frmLogData.SeiteB", "frmLogData"));
                            pLabel.Invalidate();
                            this.Refresh();
                        }
                    }

                    // If the error state of side B is empty it is requested once more before the
                    // count is read.
                    if (Program.hErrorStateB.Count == 0)
                    {
                        Program.hErrorStateB = comm.sendGetErrorStateRequest("b");
                    }
                    FehlerzaehlerB = Int32.Parse(Program.hErrorStateB.Count == 0 ? "0" : Program.hErrorStateB["curr_err_count"].ToString());

                    webBrowser_B.Navigate("about:blank");
                    if (webBrowser_B.Document != null)
                    {
                        webBrowser_B.Document.Write(string.Empty);
                    }
                    webBrowser_B.DocumentText = createHTML(SeiteA, myList, -1);

                    int iEnd_B = Environment.TickCount;
                    Program.writeLog(string.Format("AnzeigeAktualisieren Seite B benötigt: {0} Millisekunden", iEnd_B - iStart_B), false);
                }

                // Progress-Anzeige deaktivieren.
                pLabel.Text = string.Empty;
                pLabel.Invalidate();
                pBar.Value = 0;
                this.Refresh();
            }
            catch (Exception ex)
            {
                // Any parse or communication error is written to the log; no message is shown to
                // the user here.
                Program.writeLog(ex.Message + "\r\n" + ex.StackTrace, true);
            }

            // die Anzeige aktualisieren
            webBrowser_A.Invalidate();
            webBrowser_B.Invalidate();

            this.UseWaitCursor = false;
            // Pending window messages are processed so the restored cursor and repaints take
            // effect before the caller continues.
            Application.DoEvents();
        }

        /// <summary>
        /// Druckt das LogData auf dem Standard-Drucker aus.
        /// </summary>
        private void btnDrucken_A_Click(object sender, EventArgs e)
        {
            // Opens the print dialog for whatever document the side A browser currently shows.
            webBrowser_A.ShowPrintDialog();
        }

        /// <summary>
        /// Seite B auf dem Standarddrucker ausdrucken.
        /// </summary>
        private void btnDrucken_B_Click(object sender, EventArgs e)
        {
            webBrowser_B.ShowPrintDialog();
        }

        /// <summary>
        /// Speichert seite A als HTML
        /// </summary>
        private void btnSpeichern_A_Click(object sender, EventArgs e)
        {
            // Saves exactly the HTML the page last built for this side, including its header
            // timestamp. The browser's DocumentText is not used: without an HTML engine it is empty.
            dateispeichern(sHtmlA);
        }

        /// <summary>
        /// Speichert seite B
        /// </summary>
        private void btnSpeichern_B_Click(object sender, EventArgs e)
        {
            // Saves the page text last built by createHTML or actualizeHTML for side B; before any
            // build it is the empty string.
            dateispeichern(sHtmlB);
        }

        /// <summary>
        /// erstellt das Html Dokument.
        /// </summary>
        /// <param name="Seite">True ==> Linke Seite / False ==> rechte Seite</param>
        /// <returns></returns>
        private string createHTML(Boolean SeiteA, List<ProtokollEintrag> Data, int iRefuelCount)
        {
            // The cleaned list replaces the static list of the side, which actualizeHTML later
            // reuses to redisplay the report without asking the device.
            List<ProtokollEintrag> myList = Program.ProtokollAufrauemen(Data, iRefuelCount); // Uebergebene Daten aufraeumen

            if (SeiteA)
                Program.dataLogList_A = myList;
            else
                Program.dataLogList_B = myList;

            // Page markup declares UTF-8, matching the encoding of the StreamWriter used when
            // saving.
            StringBuilder sb = new StringBuilder("<html>" +
                "<head>" +
                "<meta http-equiv=\"content-type\" content=\"text/html; charset=UTF-8\">" +
                "</head>" +
                "<body bgcolor=\"#f0f0f0\" text=\"black\" link=\"blue\" vlink=\"purple\" alink=\"red\">");

            #region first table

            Dictionary<String, String> vars = new Dictionary<String, String>();
            // The localized headline receives the current local time through the "$DatumZeit"
            // placeholder, formatted by the current culture.
            vars.Add("$DatumZeit", DateTime.Now.ToString("ddd, dd. MMM. yyyy  HH:mm:ss"));
            sb.Append("<H2>");
            sb.Append(Program.Sprache.getText("createHTML.HeadLine_01", vars, "frmLogData"));
            sb.Append("</H2>");

            // First table holds the device data: ID and error count, address block spanning two
            // rows beside side name and letter, pulse rates for both media, type and year of
            // build.
            sb.Append("<P><table border=\"1\">");

            // tableHeader
            sb.Append("<tr><td width=\"120\" align=\"left\"><b>");
            sb.Append(Program.Sprache.getText("createHTML.TableHead_01", "frmLogData"));
            sb.Append("</b></td><td width=\"180\" align=\"left\">");
            sb.Append(Program.GeraeteID);
            sb.Append("</td><td width=\"100\" align=\"left\"><b>");
            sb.Append(Program.Sprache.getText("createHTML.TableHead_02", "frmLogData"));
            sb.Append("</b></td><td width=\"100\" align=\"left\">");
            if (SeiteA)
            {
                sb.Append(FehlerzaehlerA);
            }
            else
            {
                sb.Append(FehlerzaehlerB);
            }
            sb.Append("</td></tr>");
            sb.Append("<tr><td rowspan=\"2\" align=\"left\" valign=\"top\"><b>");
            sb.Append(Program.Sprache.getText("createHTML.TableHead_03", "frmLogData"));
            sb.Append("</b></td><td rowspan=\"2\" align=\"left\" valign=\"top\">");
            sb.Append(Program.Bezeichnung); sb.Append("<br>"); sb.Append(Program.Strasse); sb.Append("<br>"); sb.Append(Program.PLZ + " " + Program.Ort);
            sb.Append("</td><td align = \"left\" valign=\"middle\"><b>");
            sb.Append(Program.Sprache.getText("createHTML.TableHead_04", "frmLogData"));
            sb.Append("</b></td><td align=\"left\" valign=\"middle\">");
            sb.Append(SeiteA ? Program.NameSeiteA : Program.NameSeiteB);
            sb.Append("</td></tr>");
            sb.Append("<tr><td align=\"left\" valign=\"middle\"><b>");
            sb.Append(Program.Sprache.getText("createHTML.TableHead_05", "frmLogData"));
            sb.Append("</b></td><td align=\"left\" valign=\"middle\">");
            sb.Append(SeiteA ? "A" : "B");
            sb.Append("</td></tr>");
            sb.Append("<tr><td align = \"left\"><b>");
            sb.Append(Program.Sprache.getText("createHTML.TableHead_06", "frmLogData"));
            sb.Append("</b></td><td align = \"left\">");
            // Stored pulse settings are divided by 10 for display; e.g. a stored "125" shows as
            // 12.5 Impl/l. With empty settings the value shows as 0.
            sb.Append(SeiteA ? Convert.ToDouble(Program.hSettings1.Count == 0 ? "0" : Program.hSettings1["pulse_valency_side_a_petrol"].ToString()) / 10 : Convert.ToDouble(Program.hSettings1.Count == 0 ? "0" : Program.hSettings1["pulse_valency_side_b_petrol"].ToString()) / 10);
            sb.Append("&nbsp;Impl/l");
            sb.Append("</td><td align = \"left\"><b>");
            sb.Append(Program.Sprache.getText("createHTML.TableHead_07", "frmLogData"));
            sb.Append("</b></td><td align=\"left\">");
            sb.Append(SeiteA ? Convert.ToDouble(Program.hSettings1.Count == 0 ? "0" : Program.hSettings1["pulse_valency_side_a_gas"].ToString()) / 10 : Convert.ToDouble(Program.hSettings1.Count == 0 ? "0" : Program.hSettings1["pulse_valency_side_b_gas"].ToString()) / 10);
            sb.Append("&nbsp;Impl/l");
            sb.Append("</td></tr>");
            sb.Append("<tr><td align = \"left\"><b>");
            sb.Append(Program.Sprache.getText("createHTML.TableHead_08", "frmLogData"));
            sb.Append("</b></td><td align = \"left\">");
            sb.Append(Program.Typ);
            sb.Append("</td><td align = \"left\"><b>");
            sb.Append(Program.Sprache.getText("createHTML.TableHead_09", "frmLogData"));
            sb.Append("</b></td><td align = \"left\">");
            sb.Append(Program.Baujahr);
            sb.Append("</td></tr>");
            sb.Append("</table><br>&nbsp;</P>");
            #endregion First Table

            #region seconds Table  
            // Second table header has two rows and ten columns in all: one date column, two
            // volume/flow groups of two, one single column, then start and end for pressure and
            // for temperature.
            sb.Append("<table border=\"1\">" +
                "<tr>" +
                "<th rowspan=\"2\" width=\"180\">" + Program.Sprache.getText("createHTML.TableHead_12", "frmLogData") + "</th>" +
                "<th colspan=\"2\" width=\"200\">" + Program.Sprache.getText("createHTML.TableHead_13", "frmLogData") + "</th>" +
                "<th colspan=\"2\" width=\"200\">" + Program.Sprache.getText("createHTML.TableHead_14", "frmLogData") + "</th>" +
                "<th rowspan=\"2\" width=\"120\">" + Program.Sprache.getText("createHTML.TableHead_15", "frmLogData") + "</th>" +
                "<th colspan=\"2\" width=\"240\">" + Program.Sprache.getText("createHTML.TableHead_Pressure", "frmLogData") + "</th>" +
                "<th colspan=\"2\" width=\"240\">" + Program.Sprache.getText("createHTML.TableHead_Temperature", "frmLogData") + "</th>" +
                "</tr>" +
                "<tr>" +
                "<th width=\"100\">" + Program.Sprache.getText("General.Volume", "General") + "</th>" +
                "<th width=\"100\">" + Program.Sprache.getText("General.Flowrate", "General") + "</th>" +
                "<th width=\"100\">" + Program.Sprache.getText("General.Volume", "General") + "</th>" +
                "<th width=\"100\">" + Program.Sprache.getText("General.Flowrate", "General") + "</th>" +
                "<th width=\"120\">" + Program.Sprache.getText("createHTML.TableHead_Start", "frmLogData") + "</th>" +
                "<th width=\"120\">" + Program.Sprache.getText("createHTML.TableHead_End", "frmLogData") + "</th>" +
                "<th width=\"120\">" + Program.Sprache.getText("createHTML.TableHead_Start", "frmLogData") + "</th>" +
                "<th width=\"120\">" + Program.Sprache.getText("createHTML.TableHead_End", "frmLogData") + "</th>" +
                "</tr>");
            #endregion seconds table

            int iStart3;
            int iEnd3;
            {
                iStart3 = Environment.TickCount;
                // Each entry renders its own table row; the loop's duration goes to the console,
                // not to the program log.
                foreach (ProtokollEintrag pe in myList)
                {
                    sb.Append(pe.toHTMLTableLine());
                }
                iEnd3 = Environment.TickCount;
                Console.WriteLine("createHTML benötigt: {0} Millisekunden", iEnd3 - iStart3);
            }
            sb.Append("</table></body></html>");
            // Text is kept per side so the Save button writes exactly the page built last for that
            // side.
            if (SeiteA)
                sHtmlA = sb.ToString();
            else
                sHtmlB = sb.ToString();
            return sb.ToString();
        }

        /// <summary>
        /// Header der Tabelle wird aktualisiert
        /// </summary>
        private string actualizeHTML(Boolean SeiteA)
        {
            // Builds the same report as createHTML from the lists already in
            // Program.dataLogList_A/B, without cleaning or device access; only the label cells are
            // right-aligned here. The error count is the field value at call time, which is still
            // 0 during the constructor.
            StringBuilder sb = new StringBuilder("<html>" +
                "<head>" +
                "<meta http-equiv=\"content-type\" content=\"text/html; charset=UTF-8\">" +
                "</head>" +
                "<body bgcolor=\"#f0f0f0\" text=\"black\" link=\"blue\" vlink=\"purple\" alink=\"red\">");

            #region first table
            Dictionary<String, String> vars = new Dictionary<String, String>();
            vars.Add("$DatumZeit", DateTime.Now.ToString("ddd, dd. MMM. yyyy  HH:mm:ss"));
            sb.Append("<H2>");
            sb.Append(Program.Sprache.getText("createHTML.HeadLine_01", vars, "frmLogData"));
            sb.Append("</H2>");

            sb.Append("<P><table border=\"1\">");

            // tableHeader
            sb.Append("<tr><td width=\"120\" align=\"right\"><b>");
            sb.Append(Program.Sprache.getText("createHTML.TableHead_01", "frmLogData"));
            sb.Append("</b></td><td width=\"180\" align=\"left\">");
            sb.Append(Program.GeraeteID);
            sb.Append("</td><td width=\"100\" align=\"right\"><b>");
            sb.Append(Program.Sprache.getText("createHTML.TableHead_02", "frmLogData"));
            sb.Append("</b></td><td width=\"100\" align=\"left\">");
            if (SeiteA)
            {
                sb.Append(FehlerzaehlerA);
            }
            else
            {
                sb.Append(FehlerzaehlerB);
            }
            sb.Append("</td></tr>");

            sb.Append("<tr><td rowspan=\"2\" align=\"right\" valign=\"top\"><b>");
            sb.Append(Program.Sprache.getText("createHTML.TableHead_03", "frmLogData"));
            sb.Append("</b></td><td rowspan=\"2\" align=\"left\" valign=\"top\">");
            sb.Append(Program.Bezeichnung); sb.Append("<br>"); sb.Append(Program.Strasse); sb.Append("<br>"); sb.Append(Program.PLZ + " " + Program.Ort);
            sb.Append("</td><td align = \"right\" valign=\"middle\"><b>");
            sb.Append(Program.Sprache.getText("createHTML.TableHead_04", "frmLogData"));
            sb.Append("</b></td><td align=\"left\" valign=\"middle\">");
            sb.Append(SeiteA ? Program.NameSeiteA : Program.NameSeiteB);
            sb.Append("</td></tr>");
            sb.Append("<tr><td align=\"right\" valign=\"middle\"><b>");
            sb.Append(Program.Sprache.getText("createHTML.TableHead_05", "frmLogData"));
            sb.Append("</b></td><td align=\"left\" valign=\"middle\">");
            sb.Append(SeiteA ? "A" : "B");
            sb.Append("</td></tr>");
            sb.Append("<tr><td align = \"right\"><b>");
            sb.Append(Program.Sprache.getText("createHTML.TableHead_06", "frmLogData"));
            sb.Append("</b></td><td align = \"left\">");
            sb.Append(SeiteA ? Convert.ToDouble(Program.hSettings1.Count == 0 ? "0" : Program.hSettings1["pulse_valency_side_a_petrol"].ToString()) / 10 : Convert.ToDouble(Program.hSettings1.Count == 0 ? "0" : Program.hSettings1["pulse_valency_side_b_petrol"].ToString()) / 10);
            sb.Append("&nbsp;Impl/l");
            sb.Append("</td><td align = \"right\"><b>");
            sb.Append(Program.Sprache.getText("createHTML.TableHead_07", "frmLogData"));
            sb.Append("</b></td><td align=\"left\">");
            sb.Append(SeiteA ? Convert.ToDouble(Program.hSettings1.Count == 0 ? "0" : Program.hSettings1["pulse_valency_side_a_gas"].ToString()) / 10 : Convert.ToDouble(Program.hSettings1.Count == 0 ? "0" : Program.hSettings1["pulse_valency_side_b_gas"].ToString()) / 10);
            sb.Append("&nbsp;Impl/l");
            sb.Append("</td></tr>");
            sb.Append("<tr><td align = \"right\"><b>");
            sb.Append(Program.Sprache.getText("createHTML.TableHead_08", "frmLogData"));
            sb.Append("</b></td><td align = \"left\">");
            sb.Append(Program.Typ);
            sb.Append("</td><td align = \"right\"><b>");
            sb.Append(Program.Sprache.getText("createHTML.TableHead_09", "frmLogData"));
            sb.Append("</b></td><td align = \"left\">");
            sb.Append(Program.Baujahr);
            sb.Append("</td></tr>");
            sb.Append("</table><br>&nbsp;</P>");

            #endregion First Table

            #region seconds Table  
            sb.Append("<table border=\"1\">" +
                "<tr>" +
                "<th rowspan=\"2\" width=\"180\">" + Program.Sprache.getText("createHTML.TableHead_12", "frmLogData") + "</th>" +
                "<th colspan=\"2\" width=\"200\">" + Program.Sprache.getText("createHTML.TableHead_13", "frmLogData") + "</th>" +
                "<th colspan=\"2\" width=\"200\">" + Program.Sprache.getText("createHTML.TableHead_14", "frmLogData") + "</th>" +
                "<th rowspan=\"2\" width=\"120\">" + Program.Sprache.getText("createHTML.TableHead_15", "frmLogData") + "</th>" +
                "<th colspan=\"2\" width=\"240\">" + Program.Sprache.getText("createHTML.TableHead_Pressure", "frmLogData") + "</th>" +
                "<th colspan=\"2\" width=\"240\">" + Program.Sprache.getText("createHTML.TableHead_Temperature", "frmLogData") + "</th>" +
                "</tr>" +
                "<tr>" +
                "<th width=\"100\">" + Program.Sprache.getText("General.Volume", "General") + "</th>" +
                "<th width=\"100\">" + Program.Sprache.getText("General.Flowrate", "General") + "</th>" +
                "<th width=\"100\">" + Program.Sprache.getText("General.Volume", "General") + "</th>" +
                "<th width=\"100\">" + Program.Sprache.getText("General.Flowrate", "General") + "</th>" +
                "<th width=\"120\">" + Program.Sprache.getText("createHTML.TableHead_Start", "frmLogData") + "</th>" +
                "<th width=\"120\">" + Program.Sprache.getText("createHTML.TableHead_End", "frmLogData") + "</th>" +
                "<th width=\"120\">" + Program.Sprache.getText("createHTML.TableHead_Start", "frmLogData") + "</th>" +
                "<th width=\"120\">" + Program.Sprache.getText("createHTML.TableHead_End", "frmLogData") + "</th>" +
                "</tr>");
            #endregion seconds table

            // Tabelle in HTML-Format einfuegen
            if (SeiteA)
            {
                // Rows come straight from the static list of the side in its stored order.
                foreach (ProtokollEintrag pe in Program.dataLogList_A)
                {
                    sb.Append(pe.toHTMLTableLine());
                }
            }
            else
            {
                foreach (ProtokollEintrag pe in Program.dataLogList_B)
                {
                    sb.Append(pe.toHTMLTableLine());
                }
            }
            sb.Append("</table></body></html>");
            // Also refreshes the saved page text, so Save works even before a new device load
            // finishes.
            if (SeiteA)
                sHtmlA = sb.ToString();
            else
                sHtmlB = sb.ToString();
            return sb.ToString();
        }

        private void dateispeichern(string text)
        {
            // Nothing is written unless the user confirms the dialog.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // OpenFile opens the chosen file for writing; StreamWriter writes UTF-8, and Close
                // also closes the file stream.
                StreamWriter streamWriter = new StreamWriter(saveFileDialog1.OpenFile());
                streamWriter.Write(text);
                streamWriter.Flush();
                streamWriter.Close();
            }
        }

        /// <summary>
        /// Das Objekt wird entsorgt.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The serial connector is released before the designer components, and clearing comm
            // makes a second Dispose call skip it.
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

        #region Vom Windows Form-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.webBrowser_B = new System.Windows.Forms.WebBrowser();
            this.btnSpeichern_B = new DRAVOVIK.Controls.Buttons.DRAVOVIKButton();
            this.btnDrucken_B = new DRAVOVIK.Controls.Buttons.DRAVOVIKButton();
            this.tabSeiten = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.webBrowser_A = new System.Windows.Forms.WebBrowser();
            this.btnDrucken_A = new DRAVOVIK.Controls.Buttons.DRAVOVIKButton();
            this.btnSpeichern_A = new DRAVOVIK.Controls.Buttons.DRAVOVIKButton();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.lblRefuelCount = new System.Windows.Forms.Label();
            this.textRefuelCount = new DRAVOVIK.Controls.Texte.DRAVOVIKTextBox();
            this.btnGenerate = new DRAVOVIK.Controls.Buttons.DRAVOVIKButton();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.panelDataFromDate = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblRefuelDateTo = new System.Windows.Forms.Label();
            this.textLastRefuels = new DRAVOVIK.Controls.Texte.DRAVOVIKTextBox();
            this.dtpRefuelDateTo = new System.Windows.Forms.DateTimePicker();
            this.dtpRefuelDateSince = new System.Windows.Forms.DateTimePicker();
            this.btnGenerateByDate = new DRAVOVIK.Controls.Buttons.DRAVOVIKButton();
            this.dtpRefuelDateFrom = new System.Windows.Forms.DateTimePicker();
            this.rbLastRefuelsSince = new System.Windows.Forms.RadioButton();
            this.rbLastRefuelsFromTo = new System.Windows.Forms.RadioButton();
            this.rbLastRefuels = new System.Windows.Forms.RadioButton();
            this.panelLastFuell = new System.Windows.Forms.Panel();
            this.tabSeiten.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.panelDataFromDate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelLastFuell.SuspendLayout();
            this.SuspendLayout();
            // 
            // webBrowser_B
            // 
            this.webBrowser_B.AllowWebBrowserDrop = false;
            this.webBrowser_B.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.webBrowser_B.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser_B.Location = new System.Drawing.Point(2, 39);
            this.webBrowser_B.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser_B.Name = "webBrowser_B";
            this.webBrowser_B.Size = new System.Drawing.Size(622, 258);
            this.webBrowser_B.TabIndex = 0;
            this.webBrowser_B.WebBrowserShortcutsEnabled = false;
            // 
            // btnSpeichern_B
            // 
            this.btnSpeichern_B.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSpeichern_B.BorderStyle = DRAVOVIK.Controls.Buttons.BorderStates.einfach;
            this.btnSpeichern_B.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnSpeichern_B.EnableClick = true;
            this.btnSpeichern_B.EnableEnabled = true;
            this.btnSpeichern_B.EnableHover = true;
            this.btnSpeichern_B.EventManager = null;
            this.btnSpeichern_B.Font = new System.Drawing.Font("Arial", 12F);
            this.btnSpeichern_B.ImageAppearance = DRAVOVIK.Controls.Buttons.ImageAppearanceStates.einfach;
            this.btnSpeichern_B.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnSpeichern_B.Location = new System.Drawing.Point(507, 6);
            this.btnSpeichern_B.Name = "btnSpeichern_B";
            this.btnSpeichern_B.NotificationColor = System.Drawing.Color.Transparent;
            this.btnSpeichern_B.PrimärElement = DRAVOVIK.Controls.Buttons.PrimärElementStates.Text;
            this.btnSpeichern_B.Size = new System.Drawing.Size(110, 27);
            this.btnSpeichern_B.TabIndex = 1;
            this.btnSpeichern_B.Text = "Speichern";
            this.btnSpeichern_B.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSpeichern_B.Click += new System.EventHandler(this.btnSpeichern_B_Click);
            // 
            // btnDrucken_B
            // 
            this.btnDrucken_B.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDrucken_B.BorderStyle = DRAVOVIK.Controls.Buttons.BorderStates.einfach;
            this.btnDrucken_B.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnDrucken_B.EnableClick = true;
            this.btnDrucken_B.EnableEnabled = true;
            this.btnDrucken_B.EnableHover = true;
            this.btnDrucken_B.EventManager = null;
            this.btnDrucken_B.Font = new System.Drawing.Font("Arial", 12F);
            this.btnDrucken_B.ImageAppearance = DRAVOVIK.Controls.Buttons.ImageAppearanceStates.einfach;
            this.btnDrucken_B.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnDrucken_B.Location = new System.Drawing.Point(391, 6);
            this.btnDrucken_B.Name = "btnDrucken_B";
            this.btnDrucken_B.NotificationColor = System.Drawing.Color.Transparent;
            this.btnDrucken_B.PrimärElement = DRAVOVIK.Controls.Buttons.PrimärElementStates.Text;
            this.btnDrucken_B.Size = new System.Drawing.Size(110, 27);
            this.btnDrucken_B.TabIndex = 2;
            this.btnDrucken_B.Text = "Drucken";
            this.btnDrucken_B.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDrucken_B.Click += new System.EventHandler(this.btnDrucken_B_Click);
            // 
            // tabSeiten
            // 
            this.tabSeiten.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabSeiten.Controls.Add(this.tabPage1);
            this.tabSeiten.Controls.Add(this.tabPage2);
            this.tabSeiten.Font = new System.Drawing.Font("Arial", 11.25F);
            this.tabSeiten.Location = new System.Drawing.Point(6, 5);
            this.tabSeiten.Name = "tabSeiten";
            this.tabSeiten.SelectedIndex = 0;
            this.tabSeiten.Size = new System.Drawing.Size(630, 329);
            this.tabSeiten.TabIndex = 3;
            this.tabSeiten.Click += new System.EventHandler(this.tabSeiten_Click);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.webBrowser_A);
            this.tabPage1.Controls.Add(this.btnDrucken_A);
            this.tabPage1.Controls.Add(this.btnSpeichern_A);
            this.tabPage1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.tabPage1.Location = new System.Drawing.Point(4, 26);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(622, 299);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Seite A";
            // 
            // webBrowser_A
            // 
            this.webBrowser_A.AllowWebBrowserDrop = false;
            this.webBrowser_A.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.webBrowser_A.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser_A.Location = new System.Drawing.Point(2, 39);
            this.webBrowser_A.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser_A.Name = "webBrowser_A";
            this.webBrowser_A.Size = new System.Drawing.Size(622, 257);
            this.webBrowser_A.TabIndex = 3;
            this.webBrowser_A.WebBrowserShortcutsEnabled = false;
            this.webBrowser_A.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser_A_DocumentCompleted);
            // 
            // btnDrucken_A
            // 
            this.btnDrucken_A.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDrucken_A.BorderStyle = DRAVOVIK.Controls.Buttons.BorderStates.einfach;
            this.btnDrucken_A.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnDrucken_A.EnableClick = true;
            this.btnDrucken_A.EnableEnabled = true;
            this.btnDrucken_A.EnableHover = true;
            this.btnDrucken_A.EventManager = null;
            this.btnDrucken_A.Font = new System.Drawing.Font("Arial", 12F);
            this.btnDrucken_A.ImageAppearance = DRAVOVIK.Controls.Buttons.ImageAppearanceStates.einfach;
            this.btnDrucken_A.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnDrucken_A.Location = new System.Drawing.Point(391, 6);
            this.btnDrucken_A.Name = "btnDrucken_A";
            this.btnDrucken_A.NotificationColor = System.Drawing.Color.Transparent;
            this.btnDrucken_A.PrimärElement = DRAVOVIK.Controls.Buttons.PrimärElementStates.Text;
            this.btnDrucken_A.Size = new System.Drawing.Size(110, 27);
            this.btnDrucken_A.TabIndex = 5;
            this.btnDrucken_A.Text = "Drucken";
            this.btnDrucken_A.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDrucken_A.Click += new System.EventHandler(this.btnDrucken_A_Click);
            // 
            // btnSpeichern_A
            // 
            this.btnSpeichern_A.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSpeichern_A.BorderStyle = DRAVOVIK.Controls.Buttons.BorderStates.einfach;
            this.btnSpeichern_A.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnSpeichern_A.EnableClick = true;
            this.btnSpeichern_A.EnableEnabled = true;
            this.btnSpeichern_A.EnableHover = true;
            this.btnSpeichern_A.EventManager = null;
            this.btnSpeichern_A.Font = new System.Drawing.Font("Arial", 12F);
            this.btnSpeichern_A.ImageAppearance = DRAVOVIK.Controls.Buttons.ImageAppearanceStates.einfach;
            this.btnSpeichern_A.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnSpeichern_A.Location = new System.Drawing.Point(507, 6);
            this.btnSpeichern_A.Name = "btnSpeichern_A";
            this.btnSpeichern_A.NotificationColor = System.Drawing.Color.Transparent;
            this.btnSpeichern_A.PrimärElement = DRAVOVIK.Controls.Buttons.PrimärElementStates.Text;
            this.btnSpeichern_A.Size = new System.Drawing.Size(110, 27);
            this.btnSpeichern_A.TabIndex = 4;
            this.btnSpeichern_A.Text = "Speichern";
            this.btnSpeichern_A.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSpeichern_A.Click += new System.EventHandler(this.btnSpeichern_A_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.webBrowser_B);
            this.tabPage2.Controls.Add(this.btnDrucken_B);
            this.tabPage2.Controls.Add(this.btnSpeichern_B);
            this.tabPage2.Location = new System.Drawing.Point(4, 26);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(622, 299);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Seite B";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "html";
            this.saveFileDialog1.Filter = "\"HTML - Dateien|*.html";
            this.saveFileDialog1.Title = "Speichern der Logdaten.";
            // 
            // lblRefuelCount
            // 
            this.lblRefuelCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lblRefuelCount.Location = new System.Drawing.Point(3, 4);
            this.lblRefuelCount.Name = "lblRefuelCount";
            this.lblRefuelCount.Size = new System.Drawing.Size(365, 17);
            this.lblRefuelCount.TabIndex = 4;
            this.lblRefuelCount.Text = "Geben Sie die Anzahl der abzurufenden Tankungen ein:";
            // 
            // textRefuelCount
            // 
            this.textRefuelCount.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.textRefuelCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textRefuelCount.AutoMarkieren = true;
            this.textRefuelCount.BackColor = System.Drawing.SystemColors.Window;
            this.textRefuelCount.DezimalZeichen = DRAVOVIK.Controls.Texte.DezimalZeichenStates.Komma;
            this.textRefuelCount.EventManager = null;
            this.textRefuelCount.Location = new System.Drawing.Point(470, 4);
            this.textRefuelCount.Name = "textRefuelCount";
            this.textRefuelCount.Size = new System.Drawing.Size(80, 20);
            this.textRefuelCount.TabIndex = 5;
            this.textRefuelCount.Validation = DRAVOVIK.Controls.Texte.ValidationStates.Integer;
            // 
            // btnGenerate
            // 
            this.btnGenerate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGenerate.BorderStyle = DRAVOVIK.Controls.Buttons.BorderStates.einfach;
            this.btnGenerate.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnGenerate.EnableClick = true;
            this.btnGenerate.EnableEnabled = true;
            this.btnGenerate.EnableHover = true;
            this.btnGenerate.EventManager = null;
            this.btnGenerate.ImageAppearance = DRAVOVIK.Controls.Buttons.ImageAppearanceStates.einfach;
            this.btnGenerate.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnGenerate.Location = new System.Drawing.Point(560, 2);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.NotificationColor = System.Drawing.Color.Transparent;
            this.btnGenerate.PrimärElement = DRAVOVIK.Controls.Buttons.PrimärElementStates.Text;
            this.btnGenerate.Size = new System.Drawing.Size(75, 23);
            this.btnGenerate.TabIndex = 6;
            this.btnGenerate.Text = "OK";
            this.btnGenerate.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // mainPanel
            // 
            this.mainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mainPanel.Controls.Add(this.tabSeiten);
            this.mainPanel.Location = new System.Drawing.Point(2, 110);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(640, 337);
            this.mainPanel.TabIndex = 7;
            // 
            // panelDataFromDate
            // 
            this.panelDataFromDate.Controls.Add(this.pictureBox1);
            this.panelDataFromDate.Controls.Add(this.lblRefuelDateTo);
            this.panelDataFromDate.Controls.Add(this.textLastRefuels);
            this.panelDataFromDate.Controls.Add(this.dtpRefuelDateTo);
            this.panelDataFromDate.Controls.Add(this.dtpRefuelDateSince);
            this.panelDataFromDate.Controls.Add(this.btnGenerateByDate);
            this.panelDataFromDate.Controls.Add(this.dtpRefuelDateFrom);
            this.panelDataFromDate.Controls.Add(this.rbLastRefuelsSince);
            this.panelDataFromDate.Controls.Add(this.rbLastRefuelsFromTo);
            this.panelDataFromDate.Controls.Add(this.rbLastRefuels);
            this.panelDataFromDate.Location = new System.Drawing.Point(2, 34);
            this.panelDataFromDate.Name = "panelDataFromDate";
            this.panelDataFromDate.Size = new System.Drawing.Size(640, 75);
            this.panelDataFromDate.TabIndex = 14;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(13, 72);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(695, 2);
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            // 
            // lblRefuelDateTo
            // 
            this.lblRefuelDateTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRefuelDateTo.AutoSize = true;
            this.lblRefuelDateTo.Location = new System.Drawing.Point(350, 30);
            this.lblRefuelDateTo.Name = "lblRefuelDateTo";
            this.lblRefuelDateTo.Size = new System.Drawing.Size(20, 13);
            this.lblRefuelDateTo.TabIndex = 8;
            this.lblRefuelDateTo.Text = "bis";
            // 
            // textLastRefuels
            // 
            this.textLastRefuels.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.textLastRefuels.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textLastRefuels.AutoMarkieren = true;
            this.textLastRefuels.BackColor = System.Drawing.SystemColors.Window;
            this.textLastRefuels.DezimalZeichen = DRAVOVIK.Controls.Texte.DezimalZeichenStates.Komma;
            this.textLastRefuels.EventManager = null;
            this.textLastRefuels.Location = new System.Drawing.Point(204, 3);
            this.textLastRefuels.Name = "textLastRefuels";
            this.textLastRefuels.Size = new System.Drawing.Size(80, 20);
            this.textLastRefuels.TabIndex = 7;
            this.textLastRefuels.Validation = DRAVOVIK.Controls.Texte.ValidationStates.Integer;
            // 
            // dtpRefuelDateTo
            // 
            this.dtpRefuelDateTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpRefuelDateTo.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dtpRefuelDateTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpRefuelDateTo.Location = new System.Drawing.Point(381, 26);
            this.dtpRefuelDateTo.MinDate = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            this.dtpRefuelDateTo.Name = "dtpRefuelDateTo";
            this.dtpRefuelDateTo.Size = new System.Drawing.Size(131, 20);
            this.dtpRefuelDateTo.TabIndex = 6;
            // 
            // dtpRefuelDateSince
            // 
            this.dtpRefuelDateSince.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpRefuelDateSince.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dtpRefuelDateSince.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpRefuelDateSince.Location = new System.Drawing.Point(204, 50);
            this.dtpRefuelDateSince.MinDate = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            this.dtpRefuelDateSince.Name = "dtpRefuelDateSince";
            this.dtpRefuelDateSince.Size = new System.Drawing.Size(131, 20);
            this.dtpRefuelDateSince.TabIndex = 5;
            // 
            // btnGenerateByDate
            // 
            this.btnGenerateByDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGenerateByDate.BorderStyle = DRAVOVIK.Controls.Buttons.BorderStates.einfach;
            this.btnGenerateByDate.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnGenerateByDate.EnableClick = true;
            this.btnGenerateByDate.EnableEnabled = true;
            this.btnGenerateByDate.EnableHover = true;
            this.btnGenerateByDate.EventManager = null;
            this.btnGenerateByDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.btnGenerateByDate.ImageAppearance = DRAVOVIK.Controls.Buttons.ImageAppearanceStates.einfach;
            this.btnGenerateByDate.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnGenerateByDate.Location = new System.Drawing.Point(560, 47);
            this.btnGenerateByDate.Name = "btnGenerateByDate";
            this.btnGenerateByDate.NotificationColor = System.Drawing.Color.Transparent;
            this.btnGenerateByDate.PrimärElement = DRAVOVIK.Controls.Buttons.PrimärElementStates.Text;
            this.btnGenerateByDate.Size = new System.Drawing.Size(75, 23);
            this.btnGenerateByDate.TabIndex = 4;
            this.btnGenerateByDate.Text = "OK";
            this.btnGenerateByDate.TextPosition = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGenerateByDate.Click += new System.EventHandler(this.btnGenerateByDate_Click);
            // 
            // dtpRefuelDateFrom
            // 
            this.dtpRefuelDateFrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpRefuelDateFrom.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dtpRefuelDateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpRefuelDateFrom.Location = new System.Drawing.Point(204, 26);
            this.dtpRefuelDateFrom.MinDate = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            this.dtpRefuelDateFrom.Name = "dtpRefuelDateFrom";
            this.dtpRefuelDateFrom.Size = new System.Drawing.Size(131, 20);
            this.dtpRefuelDateFrom.TabIndex = 3;
            // 
            // rbLastRefuelsSince
            // 
            this.rbLastRefuelsSince.AutoSize = true;
            this.rbLastRefuelsSince.Location = new System.Drawing.Point(12, 51);
            this.rbLastRefuelsSince.Name = "rbLastRefuelsSince";
            this.rbLastRefuelsSince.Size = new System.Drawing.Size(142, 17);
            this.rbLastRefuelsSince.TabIndex = 2;
            this.rbLastRefuelsSince.Text = "Alle Tankungen seit dem";
            this.rbLastRefuelsSince.UseVisualStyleBackColor = true;
            this.rbLastRefuelsSince.Click += new System.EventHandler(this.rbLastRefuelsSince_Click);
            // 
            // rbLastRefuelsFromTo
            // 
            this.rbLastRefuelsFromTo.AutoSize = true;
            this.rbLastRefuelsFromTo.Location = new System.Drawing.Point(12, 27);
            this.rbLastRefuelsFromTo.Name = "rbLastRefuelsFromTo";
            this.rbLastRefuelsFromTo.Size = new System.Drawing.Size(121, 17);
            this.rbLastRefuelsFromTo.TabIndex = 1;
            this.rbLastRefuelsFromTo.Text = "Alle Tankungen von";
            this.rbLastRefuelsFromTo.UseVisualStyleBackColor = true;
            this.rbLastRefuelsFromTo.Click += new System.EventHandler(this.rbLastRefuelsFromTo_Click);
            // 
            // rbLastRefuels
            // 
            this.rbLastRefuels.AutoSize = true;
            this.rbLastRefuels.Checked = true;
            this.rbLastRefuels.Location = new System.Drawing.Point(12, 4);
            this.rbLastRefuels.Name = "rbLastRefuels";
            this.rbLastRefuels.Size = new System.Drawing.Size(117, 17);
            this.rbLastRefuels.TabIndex = 0;
            this.rbLastRefuels.TabStop = true;
            this.rbLastRefuels.Text = "Neuste Tankungen";
            this.rbLastRefuels.UseVisualStyleBackColor = true;
            this.rbLastRefuels.Click += new System.EventHandler(this.rbLastRefuels_Click);
            // 
            // panelLastFuell
            // 
            this.panelLastFuell.Controls.Add(this.btnGenerate);
            this.panelLastFuell.Controls.Add(this.textRefuelCount);
            this.panelLastFuell.Controls.Add(this.lblRefuelCount);
            this.panelLastFuell.Location = new System.Drawing.Point(2, 3);
            this.panelLastFuell.Name = "panelLastFuell";
            this.panelLastFuell.Size = new System.Drawing.Size(640, 28);
            this.panelLastFuell.TabIndex = 15;
            // 
            // frmLogData
            // 
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(644, 456);
            this.ControlBox = false;
            this.Controls.Add(this.panelLastFuell);
            this.Controls.Add(this.panelDataFromDate);
            this.Controls.Add(this.mainPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLogData";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this._FormClosed);
            this.Load += new System.EventHandler(this.frmLogData_Load);
            this.tabSeiten.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.mainPanel.ResumeLayout(false);
            this.panelDataFromDate.ResumeLayout(false);
            this.panelDataFromDate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelLastFuell.ResumeLayout(false);
            this.panelLastFuell.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Sprachumschaltung
        /// </summary>
        private void setSprache(Languages Source, String oldLang, String newLang)
        {
            // The language resource is reloaded only when the current resource's language equals
            // the old one; the constructor passes an empty old language.
            if (Program.Sprache.Sprache.Equals(oldLang))
            {
                Program.Sprache = MLLanguages.getRessource(true);
            }

            // Only the title, tab captions, print and save buttons and the count label are
            // relocalized.
            this.Text = Program.Sprache.getText("frmLogData.Titel", "frmLogData");
            this.tabPage1.Text = Program.Sprache.getText("frmLogData.SeiteA", "frmLogData");
            this.tabPage2.Text = Program.Sprache.getText("frmLogData.SeiteB", "frmLogData");
            this.btnDrucken_A.Text = Program.Sprache.getText("frmLogData.btnPrint", "frmLogData");
            this.btnDrucken_B.Text = Program.Sprache.getText("frmLogData.btnPrint", "frmLogData");
            this.btnSpeichern_A.Text = Program.Sprache.getText("frmLogData.btnSave", "frmLogData");
            this.btnSpeichern_B.Text = Program.Sprache.getText("frmLogData.btnSave", "frmLogData");
            this.lblRefuelCount.Text = Program.Sprache.getText("frmLogData.RefuelCount", "frmLogData");
        }

        /// <summary>
        /// Repaints side A's browser once its document has finished loading.
        /// </summary>
        private void webBrowser_A_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            webBrowser_A.Invalidate();
        }

        private void tabSeiten_Click(object sender, EventArgs e)
        {
            // Reads the selected tab index on each tab click.
            int pos = tabSeiten.SelectedIndex;
        }

        /// <summary>
        /// Laedt die eingegebene Anzahl Tankungen fuer beide Seiten neu.
        /// </summary>
        private void btnGenerate_Click(object sender, EventArgs e)
        {
            // A non-integer count leaves both pages unchanged; otherwise the count is read again
            // for side B because side A's load may have lowered it.
            if (!int.TryParse(textRefuelCount.Text, out iRefuelCount))
                return;
            LoadDataFromInternalDevice(true);

            iRefuelCount = int.Parse(textRefuelCount.Text);
            LoadDataFromInternalDevice(false);  
        }

        /// <summary>
        /// Loads both sides from an external device in the mode of the checked radio button and
        /// rebuilds both pages.
        /// </summary>
        private void btnGenerateByDate_Click(object sender, EventArgs e)
        {
            try
            {
                // The count box is parsed in every mode; a non-integer throws, the catch only
                // writes the stack trace to the console, and nothing is loaded.
                int iNum = int.Parse(textLastRefuels.Text);
                List<ProtokollEintrag> myData = new List<ProtokollEintrag>();
                List<ProtokollEintrag> myDataB = new List<ProtokollEintrag>();

                if (rbLastRefuels.Checked)
                {
                    myData = loadLastExternalRefuels(true, iNum);
                    myDataB = loadLastExternalRefuels(false, iNum);
                    displayData(true, myData, iNum);
                    displayData(false, myDataB, iNum);
                }
                else if (rbLastRefuelsFromTo.Checked)
                {
                    myData = loadFromToExternalRefuels(true);
                    myDataB = loadFromToExternalRefuels(false);
                    // Date modes pass 0 as count to displayData, while the count mode passes the
                    // entered number.
                    displayData(true, myData, 0);
                    displayData(false, myDataB, 0);
                }
                else if (rbLastRefuelsSince.Checked)
                {
                    myData = loadExternalRefuelsSince(true);
                    myDataB = loadExternalRefuelsSince(false);
                    displayData(true, myData, 0);
                    displayData(false, myDataB, 0);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// Sets the side's log mode to "ext"/"last", then pulls batches of up to five until a batch
        /// is empty or enough entries are collected. Example: for 12 requested and full batches, it
        /// stops after three batches with 15 entries; the 12 is passed on to createHTML.
        /// </summary>
        private List<ProtokollEintrag> loadLastExternalRefuels(Boolean SeiteA, int iNum)
        {
            List<ProtokollEintrag> myData = new List<ProtokollEintrag>();
            // The fixed date is sent with the mode request and also passed to
            // LoadDataFromExternalDevice, where it has no effect because date filtering is off.
            DateTime myIgnoreDate = new DateTime(2000, 1, 1, 0, 0, 0);
            comm.sendSetRefuelLogModeRequest(SeiteA ? "a" : "b", "ext", "last", myIgnoreDate);

            int iNumReceived = -1;
            while (iNumReceived != 0)
            {
                List<ProtokollEintrag> tmpData = LoadDataFromExternalDevice(SeiteA,
                    false,
                    myIgnoreDate, iCountRequestedRefuels.ToString());

                // Batches are appended in arrival order, so the list keeps the device's sequence.
                myData.InsertRange(myData.Count, tmpData);

                if (tmpData.Count == 0 || myData.Count >= iNum)
                {
                    iNumReceived = 0;
                    continue;
                }

                iNumReceived = -1;
            }

            return myData;
        }

        /// <summary>
        /// Sets the side's log mode to "ext"/"from" with the From picker's time, then pulls batches
        /// filtered against the To picker's time until a batch yields no entry within that bound.
        /// </summary>
        private List<ProtokollEintrag> loadFromToExternalRefuels(Boolean SeiteA)
        {
            List<ProtokollEintrag> myData = new List<ProtokollEintrag>();
            DateTime myDateTime = dtpRefuelDateTo.Value;
            // Seconds are set to 59 so the whole minute shown in the To picker counts; e.g. a
            // picker value of 14:30 becomes 14:30:59.
            myDateTime = new DateTime(myDateTime.Year,myDateTime.Month,myDateTime.Day,myDateTime.Hour,myDateTime.Minute, 59);

            comm.sendSetRefuelLogModeRequest(SeiteA ? "a" : "b", "ext", "from", dtpRefuelDateFrom.Value);

            int iNumReceived = -1;
            while (iNumReceived != 0)
            {
                List<ProtokollEintrag> tmpData = LoadDataFromExternalDevice(SeiteA, 
                    true, myDateTime, iCountRequestedRefuels.ToString());

                // FillData has already dropped entries later than the bound, so a batch lying
                // entirely after it comes back empty and ends the loop.
                iNumReceived = tmpData.Count;
                if (iNumReceived == 0)
                {
                    break;
                }

                myData.InsertRange(myData.Count, tmpData);
                ProtokollEintrag lastEntry = myData[myData.Count - 1];

                // The loop also ends once the newest appended entry lies after the bound.
                if(lastEntry.getDatum().CompareTo(myDateTime) > 0)
                    iNumReceived = 0;
            }

            return myData;
        }

        /// <summary>
        /// Daten vom externen Device laden, Externe Tankung
        /// </summary>
        private List<ProtokollEintrag> LoadDataFromExternalDevice(Boolean SeiteA, Boolean setRefuelDateTo, DateTime refuelDateTo, String sNum)
        {
            int iNum = 0;

            // Wait cursor is reset in the finally block, also on the early returns for empty
            // answers.
            UseWaitCursor = true;

            List<ProtokollEintrag> myList = new List<ProtokollEintrag>();

            try
            {
                if (SeiteA)
                {
                    // The answer maps record keys to hashtables; it must be stored in the Program
                    // field before FillData, which reads it from there.
                    Program.hExternalRefuelLogA = comm.sendGetExternalRefuelLogRequest("a", "0", sNum);
                    if (Program.hExternalRefuelLogA.Count == 0)
                    {
                        return myList;
                    }

                    Hashtable headerData = new Hashtable();
                    // The header record lives under key -1 and carries the "num" value; data
                    // records use non-negative keys.
                    if (Program.hExternalRefuelLogA.TryGetValue(-1, out headerData))
                    {
                        iNum = Int32.Parse(headerData["num"].ToString());
                    }
                    myList = FillData(SeiteA, setRefuelDateTo, refuelDateTo);
                }
                else
                {
                    Program.hExternalRefuelLogB = comm.sendGetExternalRefuelLogRequest("b", "0", sNum);
                    if (Program.hExternalRefuelLogB.Count == 0)
                    {
                        return myList;
                    }

                    Hashtable headerData = new Hashtable();
                    if (Program.hExternalRefuelLogB.TryGetValue(-1, out headerData))
                    {
                        iNum = Int32.Parse(headerData["num"].ToString());
                    }
                    myList = FillData(SeiteA, setRefuelDateTo, refuelDateTo);
                }
            }
            catch (Exception ex)
            {
                Program.writeLog(ex.Message + "\r\n" + ex.StackTrace, true);

                // After a failed request the missing-port message is shown only when no device
                // connection is recorded.
                if (!Program.bDeviceConnected)
                {
                    MessageBox.Show(Program.Sprache.getText("NoComPortFound_1", "Program"), Program.Sprache.getText("Main.Msg_01.Titel", "Program"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                UseWaitCursor = false;
            }
            // Pending messages are processed after each batch so the form stays responsive during
            // long batch loops.
            Application.DoEvents();

            return myList;
        }

        /// <summary>
        /// Daten vom Geraet in einer Liste abspeichern
        /// </summary>
        /// <returns></returns>
        private List<ProtokollEintrag> FillData(Boolean SeiteA, Boolean setRefuelDateTo, DateTime refuelDateTo)
        {
            List<ProtokollEintrag> myList = new List<ProtokollEintrag>();
            int[] iArray = new int[] { 0, 0, 0, 0, 0, 0 };
            float[] fArray = new float[] { 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f };

            //progress
            ProgressBarStyle iCurr = pBar.Style;
            pLabel.Text = Program.Sprache.getText("General.LoadData", "General");
            pBar.Style = ProgressBarStyle.Marquee;
            pBar.MarqueeAnimationSpeed = 1;
            pBar.Invalidate();

            SortedDictionary<int, Hashtable> refuelLog = SeiteA ? Program.hExternalRefuelLogA : Program.hExternalRefuelLogB;
            // SortedDictionary enumerates by ascending key, so the header at -1 comes first and is
            // skipped, then records in key order.
            foreach (KeyValuePair<int, Hashtable> entry in refuelLog)
            {
                if (0 > entry.Key)
                    continue;

                iArray[0] = Int32.Parse(entry.Value["year"].ToString());
                iArray[1] = Int32.Parse(entry.Value["month"].ToString());
                iArray[2] = Int32.Parse(entry.Value["day"].ToString());

                iArray[3] = Int32.Parse(entry.Value["hour"].ToString());
                iArray[4] = Int32.Parse(entry.Value["min"].ToString());
                iArray[5] = Int32.Parse(entry.Value["sec"].ToString());

                // Invalid parts such as month 0 make DateTime throw; the exception reaches the
                // catch of LoadDataFromExternalDevice, which then returns an empty list and so
                // ends the caller's batch loop.
                DateTime refuelTime = new DateTime(iArray[0], iArray[1], iArray[2], iArray[3], iArray[4], iArray[5]);
                // Records after the bound are skipped before their values are parsed.
                if (setRefuelDateTo && refuelTime.CompareTo(refuelDateTo) > 0)
                {
                    continue;
                }

                // Same value layout as the indexed load: amounts and difference, two optional
                // powers defaulting to 0, integer pressures and temperatures.
                fArray[0] = Single.Parse(entry.Value["pet_amount"].ToString());
                fArray[1] = Single.Parse(entry.Value["gas_amount"].ToString());
                fArray[2] = Single.Parse(entry.Value["diff_pet_gas"].ToString());
                fArray[3] = entry.Value["gas_l_power"] != null ? Single.Parse(entry.Value["gas_l_power"].ToString()) : 0;
                fArray[4] = entry.Value["pet_l_power"] != null ? Single.Parse(entry.Value["pet_l_power"].ToString()) : 0; ;

                fArray[5] = Int32.Parse(entry.Value["start_pressure"].ToString());
                fArray[6] = Int32.Parse(entry.Value["end_pressure"].ToString());

                fArray[7] = Single.Parse(entry.Value["start_temp"].ToString());
                fArray[8] = Single.Parse(entry.Value["end_temp"].ToString());

                myList.Add(new ProtokollEintrag(SeiteA, iArray, fArray));

                // Fortschritt.
                String strSeite = SeiteA ? Program.Sprache.getText("frmLogData.SeiteA", "frmLogData") : Program.Sprache.getText("frmLogData.SeiteB", "frmLogData");

                // With the header present, Count - 1 is the number of records; keys -1 to 4 give
                // labels "1 / 5" up to "5 / 5".
                pLabel.Text = String.Format("{0} / {1} - {2}", entry.Key + 1, refuelLog.Count - 1, strSeite);
                pLabel.Invalidate(); this.Refresh();
            }
            // Restores the label and the saved bar style for the next use of the shared progress
            // controls.
            pBar.MarqueeAnimationSpeed = 10;
            pLabel.Text = "";
            pBar.Style = iCurr;     // Progress abbauen

            return myList;
        }

        /// <summary>
        /// Sets the side's log mode to "ext"/"from" with the Since picker's time and collects
        /// batches without an upper date bound until a batch comes back empty.
        /// </summary>
        private List<ProtokollEintrag> loadExternalRefuelsSince(Boolean SeiteA)
        {
            List<ProtokollEintrag> myData = new List<ProtokollEintrag>();
            comm.sendSetRefuelLogModeRequest(SeiteA ? "a" : "b", "ext", "from", dtpRefuelDateSince.Value);

            int iNumReceived = -1;
            while (iNumReceived != 0)
            {
                List<ProtokollEintrag> tmpData = LoadDataFromExternalDevice(SeiteA, 
                    false, dtpRefuelDateSince.Value, iCountRequestedRefuels.ToString());

                iNumReceived = tmpData.Count;
                myData.InsertRange(myData.Count, tmpData);
            }

            return myData;
        }

        /// <summary>
        /// Reads the side's error count, fetching the error state again if it is empty, then clears
        /// the browser and assigns the page built by createHTML from the given entries and count.
        /// </summary>
        private void displayData(Boolean SeiteA, List<ProtokollEintrag> data, int iRefuelCount)
        {
            if (SeiteA)
            {
                if (Program.hErrorStateA.Count == 0)
                {
                    Program.hErrorStateA = comm.sendGetErrorStateRequest("a");
                }
                // An error state that is still empty after the second request shows 0 errors.
                FehlerzaehlerA = Int32.Parse(Program.hErrorStateA.Count == 0 ? "0" : Program.hErrorStateA["curr_err_count"].ToString());

                // Document is null until the browser has loaded something, hence the check before
                // writing the blank text.
                webBrowser_A.Navigate("about:blank");
                if (webBrowser_A.Document != null)
                {
                    webBrowser_A.Document.Write(string.Empty);
                }
                webBrowser_A.DocumentText = createHTML(SeiteA, data, iRefuelCount);
            }
            else
            {
                if (Program.hErrorStateB.Count == 0)
                {
                    Program.hErrorStateB = comm.sendGetErrorStateRequest("b");
                }
                FehlerzaehlerB = Int32.Parse(Program.hErrorStateB.Count == 0 ? "0" : Program.hErrorStateB["curr_err_count"].ToString());

                webBrowser_B.Navigate("about:blank");
                if (webBrowser_B.Document != null)
                {
                    webBrowser_B.Document.Write(string.Empty);
                }
                webBrowser_B.DocumentText = createHTML(SeiteA, data, iRefuelCount);
            }
            // Both browsers are repainted regardless of which side was rebuilt.
            webBrowser_A.Invalidate();
            webBrowser_B.Invalidate();
        }

        /// <summary>
        /// Each radio handler enables only the inputs its mode reads: the count box for newest
        /// refuels, From and To for a range, Since for an open range.
        /// </summary>
        private void rbLastRefuels_Click(object sender, EventArgs e)
        {
            textLastRefuels.Enabled = true;
            dtpRefuelDateFrom.Enabled = false;
            dtpRefuelDateTo.Enabled = false;
            dtpRefuelDateSince.Enabled = false;
        }

        private void rbLastRefuelsFromTo_Click(object sender, EventArgs e)
        {
            textLastRefuels.Enabled = false;
            dtpRefuelDateFrom.Enabled = true;
            dtpRefuelDateTo.Enabled = true;
            dtpRefuelDateSince.Enabled = false;
        }

        private void rbLastRefuelsSince_Click(object sender, EventArgs e)
        {
            textLastRefuels.Enabled = false;
            dtpRefuelDateFrom.Enabled = false;
            dtpRefuelDateTo.Enabled = false;
            dtpRefuelDateSince.Enabled = true;
        }

        /// <summary>
        /// Layout for an external device: the date panel moves to the top and the report area
        /// starts below it at y 80, its height being the parent's height minus 90; e.g. a parent of
        /// 500 gives 410.
        /// </summary>
        private void displayPanelDataDateFrom()
        {
            panelLastFuell.Visible = false;
            panelDataFromDate.Visible = true;
            panelDataFromDate.Location = new Point(1, 2);
            mainPanel.Location = new Point(1, 80);
            mainPanel.Height = mainPanel.Parent.Height - 90;
        }

        /// <summary>
        /// Layout for the indexed load: the count row sits at the top and the report area starts at
        /// y 30 with the parent's height minus 40.
        /// </summary>
        private void displayPanelLastFuel()
        {
            panelLastFuell.Visible = true;
            panelDataFromDate.Visible = false;
            panelLastFuell.Location = new Point(1, 2);
            mainPanel.Location = new Point(1, 30);
            mainPanel.Height = mainPanel.Parent.Height - 40;
        }

        private void frmLogData_Load(object sender, EventArgs e)
        {
            // Runs when the form is first shown, after the constructor's load; it queries the
            // device state again and reloads both sides in the mode side A reports.
            UseWaitCursor = true;

            //progress
            ProgressBarStyle iCurr = pBar.Style;
            try
            {
                Program.hRefuelLogStateA = comm.sendGetRefuelLogStateRequest("a");
                Program.hRefuelLogStateB = comm.sendGetRefuelLogStateRequest("b");
                Program.hErrorStateA = comm.sendGetErrorStateRequest("a");
                Program.hErrorStateB = comm.sendGetErrorStateRequest("b");

                // Panel layout follows side A alone: "ext" selects the date panel and records the
                // side's read mode; any other or missing value selects the count row.
                if (Program.hRefuelLogStateA.ContainsKey("device") && Program.hRefuelLogStateA["device"].Equals("ext"))
                {
                    Program.bDeviceExtA = true;
                    // The cast expects read_mode as text; a missing key passes null to
                    // getDeviceReadMode.
                    Program.deviceReadModeA = Program.getDeviceReadMode((string)Program.hRefuelLogStateA["read_mode"]);
                    displayPanelDataDateFrom();
                }
                else
                {
                    displayPanelLastFuel();
                }

                // For side B only the external flag and read mode are recorded; it does not change
                // the layout.
                if (Program.hRefuelLogStateB.ContainsKey("device") && Program.hRefuelLogStateB["device"].Equals("ext"))
                {
                    Program.bDeviceExtB = true;
                    Program.deviceReadModeB = Program.getDeviceReadMode((string)Program.hRefuelLogStateB["read_mode"]);
                }
                if (Program.dataLogList_A.Count > 0)
                {
                    webBrowser_A.DocumentText = actualizeHTML(true);
                }

                if (Program.dataLogList_B.Count > 0)
                {
                    webBrowser_B.DocumentText = actualizeHTML(false);
                }

                webBrowser_A.Invalidate();

                // The indexed load runs when side A reports no device or "int"; any other value,
                // including "ext", takes the external branch.
                if (!Program.hRefuelLogStateA.ContainsKey("device") ||
                    Program.hRefuelLogStateA.ContainsKey("device") && Program.hRefuelLogStateA["device"].Equals("int"))
                {
                    iRefuelCount = int.Parse(textRefuelCount.Text);
                    LoadDataFromInternalDevice(true);

                    iRefuelCount = int.Parse(textRefuelCount.Text);
                    LoadDataFromInternalDevice(false);
                }
                else
                {
                    // Matches the designer default, where "newest refuels" is checked, by enabling
                    // only the count box.
                    textLastRefuels.Enabled = true;
                    dtpRefuelDateFrom.Enabled = false;
                    dtpRefuelDateTo.Enabled = false;
                    dtpRefuelDateSince.Enabled = false;
                    // Both sides start with the newest five external entries, passing the same
                    // count on to the report.
                    List<ProtokollEintrag> myListA = loadLastExternalRefuels(true, iCountRequestedRefuels);
                    List<ProtokollEintrag> myListB = loadLastExternalRefuels(false, iCountRequestedRefuels);
                    displayData(true, myListA, iCountRequestedRefuels);
                    displayData(false, myListB, iCountRequestedRefuels);
                }
            }
            catch (Exception ex)
            {
                Program.writeLog(ex.Message + "\r\n" + ex.StackTrace, true);
            }
            finally
            {
                UseWaitCursor = false;
                pBar.Style = iCurr;     // Progress abbauen
            }
        }
    }
}
