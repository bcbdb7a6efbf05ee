/*
 * Reads refuel log entries for two sides, A and B, from a device through a CommunicationManager
 * and turns each entry into a ProtokollEintrag. Each entry's FQuote is plotted as a red line
 * between two fixed green lines at -15 and 15, with one chart per tab. On Load the log state of
 * both sides is queried first. If side A reports an "ext" device, the form shows the date-based
 * panel and pages through the external log; otherwise it shows the count panel and requests
 * entries one index at a time. Results live in shared Program fields, so a later form can redraw
 * them, and progress goes to a status bar and label owned by the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DRAVOVIK.Controls;
using DRAVOVIK.Controls.Buttons;
using DRAVOVIK.ML;
using DRAVOVIK.Controls.Texte;
using System.Drawing.Drawing2D;

namespace DRAVOVIK.TALNEDOR.VarecoPlus
{
  public class frmDiagramm : Form
  {
    /// <summary>
    /// Default number of refuels: prefills both text boxes and is the page size sent with every
    /// external log request. Being static, it is shared by all instances.
    /// </summary>
    private static int iCountRequestedRefuels = 5;

    #region Declaration
    /// <summary>
    /// Created in the constructor, which also opens its serial port; Dispose releases the connector
    /// and clears this field.
    /// </summary>
    private CommunicationManager comm;

    /// <summary>
    /// chart_A is placed on tabPage1 and chart_B on tabPage2 in Load; their series are rebuilt by
    /// createChart or added by actualizeChart.
    /// </summary>
    private Steema.TeeChart.TChart chart_A = new Steema.TeeChart.TChart();
    private Steema.TeeChart.TChart chart_B = new Steema.TeeChart.TChart();

    /// <summary>
    /// The progress bar and label belong to the caller and outlive the form, which is why
    /// _FormClosed resets them.
    /// </summary>
    private ToolStripProgressBar pBar;
    private ToolStripLabel pLabel;
    /// <summary>
    /// The delegate is kept so that the same instance can be removed in _FormClosed; it stays null
    /// when no language source existed at construction.
    /// </summary>
    private readonly Languages.LangChangeHandler _LangChangedHandler;
    /// <summary>
    /// Number of entries to fetch by index. It is set from textRefuelCount before each
    /// AnzeigeAktualisieren call, which may lower it.
    /// </summary>
    private int iRefuelCount;
    private System.ComponentModel.IContainer components = null;
    #endregion Declaration

    public frmDiagramm(ToolStripProgressBar progress, ToolStripLabel label)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      textRefuelCount.Text = iCountRequestedRefuels.ToString();
      textLastRefuels.Text = iCountRequestedRefuels.ToString();
      pBar = progress;
      pLabel = label;

      comm = new CommunicationManager();
      // The port is opened before the connection check below, which only runs while the shared
      // flag is still false.
      comm.serialConnector.CreateAndOpenSerialPort();

      // A successful port check sets the shared flag, so later forms skip this test; with no port,
      // only a log entry and a message box result and construction continues.
      if (!Program.bDeviceConnected)
      {

        if (!Program.isComPort())
        {
          Program.writeLog(Program.Sprache.getText("NoComPortFound_1", "Program"), true);

          MessageBox.Show(Program.Sprache.getText("NoComPortFound_1", "Program"),
                          Program.Sprache.getText("Main.Msg_01.Titel", "Program"),
                          MessageBoxButtons.OK,
                          MessageBoxIcon.Hand);
        }
        else
        {
          Program.bDeviceConnected = true;
        }
      }


      // Applies the current texts once with an empty old language, then listens for later language
      // changes.
      if (Languages.MLLanguages != null)
      {
        setSprache(Languages.MLLanguages, "", Languages.MLLanguages.Sprache);
        _LangChangedHandler = new Languages.LangChangeHandler(setSprache);
        Languages.MLLanguages.addLangChangeListener(_LangChangedHandler);
      }
    }

    /// <summary>
    /// Resets the caller's progress bar and label, and detaches the language listener so the shared
    /// Languages object no longer calls into this closed form.
    /// </summary>
    private void _FormClosed(object sender, FormClosedEventArgs e)
    {
      //Progress zurücksetzen
      pBar.Value = 0;
      pLabel.Text = "";
      pLabel.Invalidate();

      if (_LangChangedHandler != null)
      {
        Languages.MLLanguages.removeLangChangeListener(_LangChangedHandler);
      }
    }

    /// <summary>
    /// Fetches the newest iRefuelCount entries of one side by index, then charts them. With end_ind
    /// 20 and a count of 5, indices 16 to 20 are requested. With end_ind 3 and a count of 5, the
    /// count drops to 4 and indices 0 to 3 are requested.
    /// </summary>
    public void AnzeigeAktualisieren(Boolean SeiteA)
    {
      // Both arrays are allocated once and refilled for every entry: six date and time fields, and
      // nine measured values.
      int[] iDatum = new int[6];
      float[] iInhalt = new float[4 + 5];

      if (SeiteA)
      {
        // zuerst die Tankungen für Seite A einlesen
        int iLetzteTankungA = Convert.ToInt16(Program.hRefuelLogStateA["end_ind"]);
        // end_ind is the index of the newest entry and is capped at 1000.
        if (iLetzteTankungA > 1000)
        {
          iLetzteTankungA = 1000;
        }

        // Index end_ind is inclusive, so end_ind + 1 entries exist; this makes the first index
        // below come out as 0.
        if (iRefuelCount > iLetzteTankungA) // Es gibt weniger Tankungen als angefordert
        {
          iRefuelCount = iLetzteTankungA + 1;
        }

        // A negative count returns at once, leaving the progress bar and label untouched.
        if (iRefuelCount >= 0)
        {
          List<ProtokollEintrag> DataLogA = new List<ProtokollEintrag>();

          if (iRefuelCount >= 0)
          {
            pBar.Value = 0;
            pBar.Minimum = 0;
            pBar.Maximum = iRefuelCount;
            pBar.Invalidate();

            // First index of the window, e.g. 20 - 5 + 1 = 16; the loop runs up to end_ind
            // inclusive.
            int iErsteAnzeige = iLetzteTankungA - iRefuelCount + 1;
            for (int i = iErsteAnzeige; i < iLetzteTankungA + 1; i++)
            {
              // One device request per index; each response overwrites the shared
              // Program.hRefuelLogA, so after the loop it holds the last one.
              Program.hRefuelLogA = comm.sendGetRefuelLogRequest("a", Convert.ToString(i));

              // An empty response adds no entry, performs no progress step and leaves the label
              // unchanged.
              if (Program.hRefuelLogA.Count == 0)
              {
                continue;
              }

              // Ausgelesene Daten in Variablen speichern
              iDatum[0] = Int32.Parse(Program.hRefuelLogA["date_year"].ToString());
              iDatum[1] = Int32.Parse(Program.hRefuelLogA["date_month"].ToString());
              iDatum[2] = Int32.Parse(Program.hRefuelLogA["date_day"].ToString());
              iDatum[3] = Int32.Parse(Program.hRefuelLogA["time_hour"].ToString());
              iDatum[4] = Int32.Parse(Program.hRefuelLogA["time_min"].ToString());
              iDatum[5] = Int32.Parse(Program.hRefuelLogA["time_sec"].ToString());


              iInhalt[0] = Single.Parse(Program.hRefuelLogA["pet_amount"].ToString());
              iInhalt[1] = Single.Parse(Program.hRefuelLogA["gas_amount"].ToString());
              iInhalt[2] = Single.Parse(Program.hRefuelLogA["diff_pet_gas"].ToString());
              // Only the two power values may be absent: a missing Hashtable key yields null and
              // is charted as 0. All other keys are parsed unconditionally, so every response must
              // carry them.
              iInhalt[3] = (Program.hRefuelLogA["gas_l_power"] != null ? Single.Parse(Program.hRefuelLogA["gas_l_power"].ToString()) : 0);
              iInhalt[4] = (Program.hRefuelLogA["pet_l_power"] != null ? Single.Parse(Program.hRefuelLogA["pet_l_power"].ToString()) : 0);
              // Pressures are parsed as integers and stored in the float array.
              iInhalt[5] = Int32.Parse(Program.hRefuelLogA["start_pressure"].ToString());
              iInhalt[6] = Int32.Parse(Program.hRefuelLogA["end_pressure"].ToString());
              iInhalt[7] = Single.Parse(Program.hRefuelLogA["start_temp"].ToString());
              iInhalt[8] = Single.Parse(Program.hRefuelLogA["end_temp"].ToString());

              DataLogA.Add(new ProtokollEintrag(SeiteA, iDatum, iInhalt));
              pBar.PerformStep();
              // Shows the 1-based position within the window, e.g. index 18 of 16..20 gives "3 /
              // 5".
              pLabel.Text = string.Format("{0} / {1} - {2}", (i - iErsteAnzeige + 1), iRefuelCount, Program.Sprache.getText("frmLogData.SeiteA", "frmLogData"));
              pLabel.Invalidate();
              // The loop runs on the UI thread, so Refresh repaints the form between requests.
              Refresh();
            }

            // und zum Schluss die Seite A darstellen
            createChart(true, DataLogA, -1);
          }
        }
        else
        {
          return;
        }
      }
      else
      {
        // zuerst die Tankungen für Seite B einlesen
        int iLetzteTankungA = Convert.ToInt16(Program.hRefuelLogStateB["end_ind"]);
        // Mirrors side A using hRefuelLogStateB, requesting "b" and storing responses in
        // Program.hRefuelLogB.
        if (iLetzteTankungA > 1000)
        {
          iLetzteTankungA = 1000;
        }

        if (iRefuelCount > iLetzteTankungA) // Es gibt weniger Tankungen als angefordert
        {
          iRefuelCount = iLetzteTankungA + 1;
        }

        if (iRefuelCount >= 0)
        {
          List<ProtokollEintrag> DataLogB = new List<ProtokollEintrag>();

          if (iRefuelCount >= 0)
          {
            pBar.Value = 0;
            pBar.Minimum = 0;
            pBar.Maximum = iRefuelCount;
            pBar.Invalidate();

            int iErsteAnzeige = iLetzteTankungA - iRefuelCount + 1;
            for (int i = iErsteAnzeige; i < iLetzteTankungA + 1; i++)
            {
              Program.hRefuelLogB = comm.sendGetRefuelLogRequest("b", Convert.ToString(i));

              if (Program.hRefuelLogB.Count == 0)
              {
                continue;
              }

              // Ausgelesene Daten in Variablen speichern
              iDatum[0] = Int32.Parse(Program.hRefuelLogB["date_year"].ToString());
              iDatum[1] = Int32.Parse(Program.hRefuelLogB["date_month"].ToString());
              iDatum[2] = Int32.Parse(Program.hRefuelLogB["date_day"].ToString());
              iDatum[3] = Int32.Parse(Program.hRefuelLogB["time_hour"].ToString());
              iDatum[4] = Int32.Parse(Program.hRefuelLogB["time_min"].ToString());
              iDatum[5] = Int32.Parse(Program.hRefuelLogB["time_sec"].ToString());


              iInhalt[0] = Single.Parse(Program.hRefuelLogB["pet_amount"].ToString());
              iInhalt[1] = Single.Parse(Program.hRefuelLogB["gas_amount"].ToString());
              iInhalt[2] = Single.Parse(Program.hRefuelLogB["diff_pet_gas"].ToString());
              iInhalt[3] = (Program.hRefuelLogB["gas_l_power"] != null ?
                Single.Parse(Program.hRefuelLogB["gas_l_power"].ToString()) : 0);
              iInhalt[4] = (Program.hRefuelLogB["pet_l_power"] != null ?
                Single.Parse(Program.hRefuelLogB["pet_l_power"].ToString()) : 0);
              iInhalt[5] = Int32.Parse(Program.hRefuelLogB["start_pressure"].ToString());
              iInhalt[6] = Int32.Parse(Program.hRefuelLogB["end_pressure"].ToString());
              iInhalt[7] = Single.Parse(Program.hRefuelLogB["start_temp"].ToString());
              iInhalt[8] = Single.Parse(Program.hRefuelLogB["end_temp"].ToString());

              // SeiteA is false in this branch, so the entries are marked as side B.
              DataLogB.Add(new ProtokollEintrag(SeiteA, iDatum, iInhalt));
              pBar.PerformStep();
              pLabel.Text = string.Format("{0} / {1} - {2}", (i - iErsteAnzeige + 1), iRefuelCount, Program.Sprache.getText("frmLogData.SeiteB", "frmLogData"));
              pLabel.Invalidate();
              Refresh();
            }

            // und zum Schluss die Seite B darstellen
            createChart(false, DataLogB, -1);
          }
        }
        else
        {
          return;
        }
      }

      // After either side has finished, the shared label and bar are cleared for the next
      // operation.
      pLabel.Text = string.Empty;
      pLabel.Invalidate();
      pBar.Value = 0;

      Refresh();
    }

    /// <summary>
    /// Replaces all series of one chart: series 0 and 1 are green constant lines at -15 and 15, and
    /// series 2 is the red FQuote curve. The data first passes through Program.ProtokollAufrauemen
    /// together with the count, which is -1 from AnzeigeAktualisieren, the requested number from
    /// displayData, or 0 for date modes. The parameter hides the field of the same name.
    /// </summary>
    private void createChart(Boolean SeiteA, List<ProtokollEintrag> Data, int iRefuelCount)
    {
      if (SeiteA)
      {
        chart_A.Series.Clear();
        chart_A.Series.Add(new Steema.TeeChart.Styles.FastLine());
        chart_A.Series.Add(new Steema.TeeChart.Styles.FastLine());
        chart_A.Series.Add(new Steema.TeeChart.Styles.FastLine());
        chart_A[0].Color = Color.Green;
        chart_A[1].Color = Color.Green;
        chart_A[2].Color = Color.Red;

        chart_A.Axes.Bottom.StartPosition = 1d;

        // The result replaces the shared list, which Load reads to redraw charts on a new form.
        Program.dataLogList_A = Program.ProtokollAufrauemen(Data, iRefuelCount);

        foreach (ProtokollEintrag ProtokollSeiteA in Program.dataLogList_A)
        {
          // A NaN or infinite quotient is plotted as 0, so every entry adds one point to each of
          // the three series and their lengths stay equal.
          if (!double.IsNaN(ProtokollSeiteA.FQuote)
            && !double.IsInfinity(ProtokollSeiteA.FQuote))
          {
            chart_A[2].Add(ProtokollSeiteA.FQuote);
          }
          else
          {
            chart_A[2].Add(0);
          }

          // The band values are added per entry so that the green lines span the same x range as
          // the red curve.
          chart_A[0].Add(-15);
          chart_A[1].Add(15);
        }
      }
      else
      {
        // Side B computes its list before clearing the series; the order differs from side A, but
        // the result is the same.
        Program.dataLogList_B = Program.ProtokollAufrauemen(Data, iRefuelCount);

        chart_B.Series.Clear();
        chart_B.Series.Add(new Steema.TeeChart.Styles.FastLine());
        chart_B.Series.Add(new Steema.TeeChart.Styles.FastLine());
        chart_B.Series.Add(new Steema.TeeChart.Styles.FastLine());
        chart_B[0].Color = Color.Green;
        chart_B[1].Color = Color.Green;
        chart_B[2].Color = Color.Red;

        chart_B.Axes.Bottom.StartPosition = 1d;
        
        foreach (ProtokollEintrag ProtokollSeiteB in Program.dataLogList_B)
        {
          if (!double.IsNaN(ProtokollSeiteB.FQuote)
            && !double.IsInfinity(ProtokollSeiteB.FQuote))
          {
            chart_B[2].Add(ProtokollSeiteB.FQuote);
          }
          else
          {
            chart_B[2].Add(0);
          }

          chart_B[0].Add(-15);
          chart_B[1].Add(15);
        }
      }
    }

    /// <summary>
    /// Draws the shared lists without clearing first. It relies on the chart having no series yet,
    /// as on a freshly created form in Load, so that the three added series sit at indices 0 to 2.
    /// </summary>
    private void actualizeChart(Boolean SeiteA)
    {
      if (SeiteA)
      {
        chart_A.Series.Add(new Steema.TeeChart.Styles.FastLine());
        chart_A.Series.Add(new Steema.TeeChart.Styles.FastLine());
        chart_A.Series.Add(new Steema.TeeChart.Styles.FastLine());
        chart_A[0].Color = Color.Green;
        chart_A[1].Color = Color.Green;
        chart_A[2].Color = Color.Red;

        foreach (ProtokollEintrag ProtokollSeiteA in Program.dataLogList_A)
        {
          if (!double.IsNaN(ProtokollSeiteA.FQuote)
            && !double.IsInfinity(ProtokollSeiteA.FQuote))
          {
            chart_A[2].Add(ProtokollSeiteA.FQuote);
          }
          else
          {
            chart_A[2].Add(0);
          }

          chart_A[0].Add(-15);
          chart_A[1].Add(15);
        }
      }
      else
      {
        chart_B.Series.Add(new Steema.TeeChart.Styles.FastLine());
        chart_B.Series.Add(new Steema.TeeChart.Styles.FastLine());
        chart_B.Series.Add(new Steema.TeeChart.Styles.FastLine());
        chart_B[0].Color = Color.Green;
        chart_B[1].Color = Color.Green;
        chart_B[2].Color = Color.Red;

        foreach (ProtokollEintrag ProtokollSeiteB in Program.dataLogList_B)
        {
          if (!double.IsNaN(ProtokollSeiteB.FQuote)
            && !double.IsInfinity(ProtokollSeiteB.FQuote))
          {
            chart_B[2].Add(ProtokollSeiteB.FQuote);
          }
          else
          {
            chart_B[2].Add(0);
          }

          chart_B[0].Add(-15);
          chart_B[1].Add(15);
        }
      }
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // The serial connector is released whether or not disposing is true; clearing comm makes a
      // second Dispose call skip it.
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
    #endregion Windows Form Designer generated code

    /// <summary>
    /// When the form is hosted inside a parent control it is maximized to fill it.
    /// </summary>
    private void frmLogData_ParentChanged(object sender, EventArgs e)
    {
      if (Parent != null)
      {
        WindowState = FormWindowState.Maximized;
      }
    }

    #region Designer

    private System.Windows.Forms.TabControl tabSeiten;
    private System.Windows.Forms.TabPage tabPage1;
    private System.Windows.Forms.TabPage tabPage2;
    private GaltaVan.DRAVOVIKButton btnGenerate;
    private DRAVOVIKTextBox textRefuelCount;
    private System.Windows.Forms.Label lblRefuelCount;
    private System.Windows.Forms.Panel panelDataFromDate;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Label lblRefuelDateTo;
    private DRAVOVIKTextBox textLastRefuels;
    private System.Windows.Forms.DateTimePicker dtpRefuelDateTo;
    private System.Windows.Forms.DateTimePicker dtpRefuelDateSince;
    private DRAVOVIKButton btnGenerateByDate;
    private System.Windows.Forms.DateTimePicker dtpRefuelDateFrom;
    private System.Windows.Forms.RadioButton rbLastRefuelsSince;
    private System.Windows.Forms.RadioButton rbLastRefuelsFromTo;
    private System.Windows.Forms.RadioButton rbLastRefuels;
    private System.Windows.Forms.Panel panelLastFuell;
    private System.Windows.Forms.Panel mainPanel;

    /// <summary>
    /// Builds two input panels above the tab control: the count panel and the three-mode date
    /// panel. Load decides which of them is visible. Load, FormClosed and ParentChanged are wired
    /// here.
    /// </summary>
    private void InitializeComponent()
    {
      tabSeiten = new System.Windows.Forms.TabControl();
      tabPage1 = new System.Windows.Forms.TabPage();
      tabPage2 = new System.Windows.Forms.TabPage();
      btnGenerate = new GaltaVan.DRAVOVIKButton();
      textRefuelCount = new DRAVOVIK.Controls.Texte.DRAVOVIKTextBox();
      lblRefuelCount = new System.Windows.Forms.Label();
      panelDataFromDate = new System.Windows.Forms.Panel();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      lblRefuelDateTo = new System.Windows.Forms.Label();
      this.textLastRefuels = new DRAVOVIK.Controls.Texte.DRAVOVIKTextBox();
      this.dtpRefuelDateTo = new System.Windows.Forms.DateTimePicker();
      this.dtpRefuelDateSince = new System.Windows.Forms.DateTimePicker();
      this.btnGenerateByDate = new DRAVOVIK.Controls.Buttons.DRAVOVIKButton();
      this.dtpRefuelDateFrom = new System.Windows.Forms.DateTimePicker();
      this.rbLastRefuelsSince = new System.Windows.Forms.RadioButton();
      this.rbLastRefuelsFromTo = new System.Windows.Forms.RadioButton();
      this.rbLastRefuels = new System.Windows.Forms.RadioButton();
      this.panelLastFuell = new System.Windows.Forms.Panel();
      this.mainPanel = new System.Windows.Forms.Panel();
      tabSeiten.SuspendLayout();
      panelDataFromDate.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.panelLastFuell.SuspendLayout();
      this.mainPanel.SuspendLayout();
      this.SuspendLayout();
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
      this.tabSeiten.Size = new System.Drawing.Size(630, 332);
      this.tabSeiten.TabIndex = 1;
      this.tabSeiten.SelectedIndexChanged += new System.EventHandler(this.tabSeiten_SelectedIndexChanged);
      // 
      // tabPage1
      // 
      this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
      this.tabPage1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tabPage1.Location = new System.Drawing.Point(4, 26);
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage1.Size = new System.Drawing.Size(622, 302);
      this.tabPage1.TabIndex = 0;
      this.tabPage1.Text = "Seite A";
      // 
      // tabPage2
      // 
      this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
      this.tabPage2.Location = new System.Drawing.Point(4, 26);
      this.tabPage2.Name = "tabPage2";
      this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage2.Size = new System.Drawing.Size(622, 299);
      this.tabPage2.TabIndex = 1;
      this.tabPage2.Text = "Seite B";
      // 
      // btnGenerate
      // 
      this.btnGenerate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnGenerate.BorderStyle = GaltaVan.BorderStates.einfach;
      this.btnGenerate.Direction = System.Windows.Forms.DockStyle.Top;
      this.btnGenerate.EnableClick = true;
      this.btnGenerate.EnableEnabled = true;
      this.btnGenerate.EnableHover = true;
      this.btnGenerate.EventManager = null;
      this.btnGenerate.ImageAppearance = GaltaVan.ImageAppearanceStates.einfach;
      this.btnGenerate.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
      this.btnGenerate.Location = new System.Drawing.Point(560, 2);
      this.btnGenerate.Name = "btnGenerate";
      this.btnGenerate.NotificationColor = System.Drawing.Color.Transparent;
      this.btnGenerate.PrimärElement = GaltaVan.PrimärElementStates.Text;
      this.btnGenerate.Size = new System.Drawing.Size(75, 23);
      this.btnGenerate.TabIndex = 9;
      this.btnGenerate.Text = "OK";
      this.btnGenerate.TextPosition = System.Drawing.ContentAlignment.BottomCenter;
      this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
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
      this.textRefuelCount.TabIndex = 8;
      this.textRefuelCount.Validation = DRAVOVIK.Controls.Texte.ValidationStates.Integer_positiv;
      // 
      // lblRefuelCount
      // 
      this.lblRefuelCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
      this.lblRefuelCount.Location = new System.Drawing.Point(3, 4);
      this.lblRefuelCount.Name = "lblRefuelCount";
      this.lblRefuelCount.Size = new System.Drawing.Size(365, 17);
      this.lblRefuelCount.TabIndex = 7;
      this.lblRefuelCount.Text = "Geben Sie die Anzahl der abzurufenden Tankungen ein:";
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
      this.panelDataFromDate.TabIndex = 13;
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
      this.textLastRefuels.Validation = DRAVOVIK.Controls.Texte.ValidationStates.Integer_positiv;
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
      this.btnGenerateByDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
      this.panelLastFuell.Controls.Add(this.lblRefuelCount);
      this.panelLastFuell.Controls.Add(this.btnGenerate);
      this.panelLastFuell.Controls.Add(this.textRefuelCount);
      this.panelLastFuell.Location = new System.Drawing.Point(2, 3);
      this.panelLastFuell.Name = "panelLastFuell";
      this.panelLastFuell.Size = new System.Drawing.Size(640, 28);
      this.panelLastFuell.TabIndex = 14;
      // 
      // mainPanel
      // 
      this.mainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.mainPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.mainPanel.Controls.Add(this.tabSeiten);
      this.mainPanel.Location = new System.Drawing.Point(2, 110);
      this.mainPanel.Name = "mainPanel";
      this.mainPanel.Size = new System.Drawing.Size(640, 340);
      this.mainPanel.TabIndex = 15;
      // 
      // frmDiagramm
      // 
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ClientSize = new System.Drawing.Size(644, 456);
      this.ControlBox = false;
      this.Controls.Add(this.panelLastFuell);
      this.Controls.Add(this.panelDataFromDate);
      this.Controls.Add(this.mainPanel);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmDiagramm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this._FormClosed);
      this.Load += new System.EventHandler(this.frmDiagramm_Load);
      this.ParentChanged += new System.EventHandler(this.frmLogData_ParentChanged);
      tabSeiten.ResumeLayout(false);
      panelDataFromDate.ResumeLayout(false);
      panelDataFromDate.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.panelLastFuell.ResumeLayout(false);
      this.panelLastFuell.PerformLayout();
      this.mainPanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion Designer
    /// <summary>
    /// Language listener: if the active resource is still in oldLang it is reloaded for the new
    /// language, then the title, tab captions and count label are set again. The radio buttons and
    /// date labels keep their designer text.
    /// </summary>
    private void setSprache(Languages Source, String oldLang, String newLang)
    {
      if (Program.Sprache.Sprache.Equals(oldLang))
      {
        Program.Sprache = Languages.MLLanguages.getRessource(true);
      }

      Text = Program.Sprache.getText("frmDiagramm.Titel", "frmDiagramm");
      tabPage1.Text = Program.Sprache.getText("frmDiagramm.tabPage1", "frmDiagramm");
      tabPage2.Text = Program.Sprache.getText("frmDiagramm.tabPage2", "frmDiagramm");
      lblRefuelCount.Text = Program.Sprache.getText("frmLogData.RefuelCount", "frmLogData");
    }

    private void tabSeiten_SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// TryParse writes the field directly; non-numeric text aborts without loading. Side A may
    /// lower iRefuelCount, so the text is parsed again before side B.
    /// </summary>
    private void btnGenerate_Click(object sender, EventArgs e)
    {
      if (!Int32.TryParse(textRefuelCount.Text, out iRefuelCount))
      {
        return;
      }
      AnzeigeAktualisieren(true);
      iRefuelCount = Int32.Parse(textRefuelCount.Text);
      AnzeigeAktualisieren(false);
    }

    /// <summary>
    /// Both state tables must be fetched first, because AnzeigeAktualisieren reads end_ind from
    /// them. Only side A's device kind decides which input panel is shown; side B merely records
    /// its read mode.
    /// </summary>
    private void frmDiagramm_Load(object sender, EventArgs e)
    {
      Program.hRefuelLogStateA = comm.sendGetRefuelLogStateRequest("a");
      Program.hRefuelLogStateB = comm.sendGetRefuelLogStateRequest("b");
      Program.hErrorStateA = comm.sendGetErrorStateRequest("a");
      Program.hErrorStateB = comm.sendGetErrorStateRequest("b");

      if (Program.hRefuelLogStateA.ContainsKey("device")
        && Program.hRefuelLogStateA["device"].Equals("ext"))
      {
        Program.bDeviceExtA = true;
        Program.deviceReadModeA = Program.getDeviceReadMode((string)Program.hRefuelLogStateA["read_mode"]);
        displayPanelDataDateFrom();
      }
      else
      {
        displayPanelLastFuel();
      }

      if (Program.hRefuelLogStateB.ContainsKey("device")
         && Program.hRefuelLogStateB["device"].Equals("ext"))
      {
        Program.bDeviceExtB = true;
        Program.deviceReadModeB = Program.getDeviceReadMode((string)Program.hRefuelLogStateB["read_mode"]);
      }

      chart_A.Parent = tabPage1;
      chart_A.Dock = System.Windows.Forms.DockStyle.Fill;
      chart_A.Visible = true;
      chart_A.Text = "";
      chart_A.Legend.Visible = false;
      chart_A.Aspect.View3D = false;
      chart_A.Aspect.SmoothingMode = SmoothingMode.HighQuality;
      // A fixed left axis from -101 to 100 keeps the ±15 band at the same scale regardless of the
      // data.
      chart_A.Axes.Left.Maximum = 100d;
      chart_A.Axes.Left.Minimum = -101d;
      chart_A.Axes.Left.Automatic = false;
      
      chart_B.Parent = tabPage2;
      chart_B.Dock = System.Windows.Forms.DockStyle.Fill;
      chart_B.Visible = true;
      chart_B.Text = "";
      chart_B.Legend.Visible = false;
      chart_B.Aspect.View3D = false;
      chart_B.Aspect.SmoothingMode = SmoothingMode.HighQuality;
      chart_B.Axes.Left.Maximum = 100d;
      chart_B.Axes.Left.Minimum = -101d;
      chart_B.Axes.Left.Automatic = false;

      // Lists left in Program by an earlier form are drawn right away, before fresh data is
      // loaded.
      if (Program.dataLogList_A.Count > 0)
      {
        actualizeChart(true);
      }

      if (Program.dataLogList_B.Count > 0)
      {
        actualizeChart(false);
      }

      // && binds tighter than ||, so this reads: no "device" key, or device equal to "int". Both
      // sides are then loaded by index.
      if (!Program.hRefuelLogStateA.ContainsKey("device")
        || Program.hRefuelLogStateA.ContainsKey("device")
        && Program.hRefuelLogStateA["device"].Equals("int"))
      {
        // Parsed again before each side, because AnzeigeAktualisieren may have lowered the field.
        iRefuelCount = Int32.Parse(textRefuelCount.Text);
        AnzeigeAktualisieren(true);

        iRefuelCount = Int32.Parse(textRefuelCount.Text);
        AnzeigeAktualisieren(false);
      }
      else
      {
        // Matches the inputs to rbLastRefuels, which the designer checks by default.
        textLastRefuels.Enabled = true;
        dtpRefuelDateFrom.Enabled = false;
        dtpRefuelDateTo.Enabled = false;
        dtpRefuelDateSince.Enabled = false;

        // Loads the newest entries of each side through the external paging path, using the
        // default count.
        List<ProtokollEintrag> dataLogA = loadLastExternalRefuels(true, iCountRequestedRefuels);
        List<ProtokollEintrag> dataLogB = loadLastExternalRefuels(false, iCountRequestedRefuels);

        displayData(true, dataLogA, iCountRequestedRefuels);
        displayData(false, dataLogB, iCountRequestedRefuels);
      }
    }

    /// <summary>
    /// textLastRefuels is parsed in every mode, so an invalid count also stops the date modes. Any
    /// exception is only written to the console, and the charts keep their previous content.
    /// </summary>
    private void btnGenerateByDate_Click(object sender, EventArgs e)
    {
      try
      {
        int iNum = Int32.Parse(textLastRefuels.Text);
        List<ProtokollEintrag> dataLogA = new List<ProtokollEintrag>();
        List<ProtokollEintrag> dataLogB = new List<ProtokollEintrag>();

        if (rbLastRefuels.Checked)
        {
          dataLogA = loadLastExternalRefuels(true, iNum);
          dataLogB = loadLastExternalRefuels(false, iNum);
          
          displayData(true, dataLogA, iNum);
          displayData(false, dataLogB, iNum);
        }
        else if (rbLastRefuelsFromTo.Checked)
        {
          dataLogA = loadFromToExternalRefuels(true);
          dataLogB = loadFromToExternalRefuels(false);
            
          // Date modes pass 0 as the count to createChart.
          displayData(true, dataLogA, 0);
          displayData(false, dataLogB, 0);
        }
        else if (rbLastRefuelsSince.Checked)
        {
          dataLogA = loadExternalRefuelsSince(true);
          dataLogB = loadExternalRefuelsSince(false);
         
          displayData(true, dataLogA, 0);
          displayData(false, dataLogB, 0);
        }
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.StackTrace);
      }
    }

    /// <summary>
    /// Converts the page stored in Program.hExternalRefuelLogA or B into entries in ascending key
    /// order. Key -1 carries page information and is skipped. With setRefuelDateTo, entries dated
    /// after refuelDateTo are dropped. An invalid date throws from the DateTime constructor; this
    /// method is only called inside the try of LoadDataFromExternalDevice.
    /// </summary>
    private List<ProtokollEintrag> FillData(Boolean SeiteA, bool setRefuelDateTo, DateTime refuelDateTo)
    {
      List<ProtokollEintrag> DataLog = new List<ProtokollEintrag>();
      int[] iDatum = new int[6];
      float[] iInhalt = new float[4 + 5];

      // The bar is switched to Marquee while loading; the old style is saved so it can be restored
      // at the end.
      ProgressBarStyle oldProgressBarStyle = pBar.Style;

      pLabel.Text = Program.Sprache.getText("General.LoadData", "General");
      pBar.Style = ProgressBarStyle.Marquee;
      pBar.MarqueeAnimationSpeed = 1;
      pBar.Invalidate();

      SortedDictionary<int, Hashtable> hExternalRefuelLog = SeiteA ? Program.hExternalRefuelLogA : Program.hExternalRefuelLogB;

      // SortedDictionary iterates keys in ascending order, so the info entry -1 comes first and is
      // skipped.
      foreach (KeyValuePair<int, Hashtable> kvp in hExternalRefuelLog)
      {
        if (kvp.Key < 0)
        {
          continue;
        }

        iDatum[0] = Int32.Parse(kvp.Value["year"].ToString());
        iDatum[1] = Int32.Parse(kvp.Value["month"].ToString());
        iDatum[2] = Int32.Parse(kvp.Value["day"].ToString());
        iDatum[3] = Int32.Parse(kvp.Value["hour"].ToString());
        iDatum[4] = Int32.Parse(kvp.Value["min"].ToString());
        iDatum[5] = Int32.Parse(kvp.Value["sec"].ToString());

        DateTime dtRefuelDate = new DateTime(iDatum[0], iDatum[1], iDatum[2], iDatum[3], iDatum[4], iDatum[5]);

        if (setRefuelDateTo
          && dtRefuelDate.CompareTo(refuelDateTo) > 0)
        {
          continue;
        }

        iInhalt[0] = Single.Parse(kvp.Value["pet_amount"].ToString());
        iInhalt[1] = Single.Parse(kvp.Value["gas_amount"].ToString());
        iInhalt[2] = Single.Parse(kvp.Value["diff_pet_gas"].ToString());
        iInhalt[3] = (kvp.Value["gas_l_power"] != null ? Single.Parse(kvp.Value["gas_l_power"].ToString()) : 0);
        iInhalt[4] = (kvp.Value["pet_l_power"] != null ? Single.Parse(kvp.Value["pet_l_power"].ToString()) : 0);
        iInhalt[5] = Int32.Parse(kvp.Value["start_pressure"].ToString());
        iInhalt[6] = Int32.Parse(kvp.Value["end_pressure"].ToString());
        iInhalt[7] = Single.Parse(kvp.Value["start_temp"].ToString());
        iInhalt[8] = Single.Parse(kvp.Value["end_temp"].ToString());

        DataLog.Add(new ProtokollEintrag(
          SeiteA,
          iDatum,
          iInhalt));

        string SeiteAB = SeiteA ? Program.Sprache.getText("frmLogData.SeiteA", "frmLogData") : Program.Sprache.getText("frmLogData.SeiteB", "frmLogData");
        // Count - 1 leaves out the info entry: keys -1 and 0..4 give Count 6, and the label runs
        // "1 / 5" to "5 / 5".
        pLabel.Text = string.Format("{0} / {1} - {2}", (kvp.Key + 1), (hExternalRefuelLog.Count - 1), SeiteAB);
        pLabel.Invalidate();
        Refresh();
      }

      // Restores the bar and clears the label for the next operation.
      pBar.MarqueeAnimationSpeed = 10;
      pLabel.Text = "";
      pBar.Style = oldProgressBarStyle;

      return DataLog;
    }

    /// <summary>
    /// Switches the device log to "last" mode, passing a fixed date, then collects pages of
    /// iCountRequestedRefuels entries. It stops when a page comes back empty or at least iNum
    /// entries have been collected. Pages are whole, so the result can exceed iNum: with iNum 7 and
    /// a page size of 5, two pages yield up to 10 entries.
    /// </summary>
    private List<ProtokollEintrag> loadLastExternalRefuels(bool SeiteA, int iNum)
    {
      List<ProtokollEintrag> completedList = new List<ProtokollEintrag>();
      DateTime until = new DateTime(2000, 1, 1, 0, 0, 0);
      
      comm.sendSetRefuelLogModeRequest(SeiteA ? "a" : "b", "ext", "last", until);

      int iCountEntries = -1;
      while (iCountEntries != 0)
      {
        List<ProtokollEintrag> singleList = LoadDataFromExternalDevice(SeiteA, false, until, iCountRequestedRefuels.ToString());

        completedList.InsertRange(completedList.Count, singleList);

        if (singleList.Count == 0
          || completedList.Count >= iNum)
        {
          iCountEntries = 0;
        }
        else
        {
          iCountEntries = -1;
        }
      }

      return completedList;
    }

    /// <summary>
    /// Starts the device log at the "from" date, then collects pages filtered to dates up to until.
    /// The loop ends on an empty page, or when the newest collected entry's date compares later
    /// than until.
    /// </summary>
    private List<ProtokollEintrag> loadFromToExternalRefuels(bool SeiteA)
    {
      List<ProtokollEintrag> completedList = new List<ProtokollEintrag>();
      
      DateTime until = dtpRefuelDateTo.Value;
      // The picker shows minutes only, so the seconds are set to 59 to include the whole end
      // minute, e.g. 14:30:12 becomes 14:30:59.
      until = new DateTime(until.Year, until.Month, until.Day, until.Hour, until.Minute, 59);
      
     comm.sendSetRefuelLogModeRequest(SeiteA ? "a" : "b", "ext", "from", dtpRefuelDateFrom.Value);

      int iCountEntries = -1;
      while (iCountEntries != 0)
      {
        List<ProtokollEintrag> singleList = LoadDataFromExternalDevice(SeiteA, true, until, iCountRequestedRefuels.ToString());

        iCountEntries = singleList.Count;

        if (iCountEntries == 0)
        {
          break;
        }

        completedList.InsertRange(completedList.Count, singleList);
        ProtokollEintrag lastEntry = completedList[completedList.Count - 1];
        if (lastEntry.getDatum().CompareTo(until) > 0)
        {
          iCountEntries = 0;
        }
      }

      return completedList;
    }

    /// <summary>
    /// Requests one page of sNum entries and stores it in the shared Program dictionary, which
    /// FillData then reads, so the store must happen first. An empty page returns an empty list. On
    /// any exception the error is logged, a message is shown if no device is connected, and an
    /// empty list is returned.
    /// </summary>
    private List<ProtokollEintrag> LoadDataFromExternalDevice(bool SeiteA, bool setRefuelDateTo, DateTime refuelDateTo, string sNum)
    {
      int iLastRefuel = 0;

      this.UseWaitCursor = true;

      List<ProtokollEintrag> DataLog = new List<ProtokollEintrag>();
      try
      {
        if (SeiteA)
        {
          //Tankungen abfragen
          Program.hExternalRefuelLogA = comm.sendGetExternalRefuelLogRequest("a", "0", sNum);

          if (Program.hExternalRefuelLogA.Count == 0)
          {
            // Returning inside try still runs finally, so the wait cursor is reset; only the
            // DoEvents call below is skipped.
            return DataLog;
          }

          Hashtable hInfo = new Hashtable();
          // Key -1 holds the page information, read here for its "num" value.
          if (Program.hExternalRefuelLogA.TryGetValue(-1, out hInfo))
          {
            iLastRefuel = Int32.Parse(hInfo["num"].ToString());
          }

          DataLog = FillData(true, setRefuelDateTo, refuelDateTo);
        }
        else
        {
          //Tankungen abfragen
          Program.hExternalRefuelLogB = comm.sendGetExternalRefuelLogRequest("b", "0", sNum);

          if (Program.hExternalRefuelLogB.Count == 0)
          {
            return DataLog;
          }

          Hashtable hInfo = new Hashtable();
          if (Program.hExternalRefuelLogB.TryGetValue(-1, out hInfo))
          {
            iLastRefuel = Int32.Parse(hInfo["num"].ToString());
          }

          DataLog = FillData(false, setRefuelDateTo, refuelDateTo);
        }
      }
      catch (Exception ex)
      {
        Program.writeLog(ex.Message + "\r\n" + ex.StackTrace, true);

        if (!Program.bDeviceConnected)
        {
          MessageBox.Show(Program.Sprache.getText("NoComPortFound_1", "Program"),
                          Program.Sprache.getText("Main.Msg_01.Titel", "Program"),
                          MessageBoxButtons.OK,
                          MessageBoxIcon.Hand);
        }

      }
      finally
      {
        this.UseWaitCursor = false;
      }

      // Lets pending window messages run between pages.
      Application.DoEvents();

      return DataLog;
    }

    /// <summary>
    /// Starts the device log at the "since" date and collects pages until one comes back empty,
    /// with no upper date limit and no filtering.
    /// </summary>
    private List<ProtokollEintrag> loadExternalRefuelsSince(bool SeiteA)
    {
      List<ProtokollEintrag> completedList = new List<ProtokollEintrag>();

      comm.sendSetRefuelLogModeRequest(SeiteA ? "a" : "b", "ext", "from", dtpRefuelDateSince.Value);

      int iCountEntries = -1;
      while (iCountEntries != 0)
      {
        List<ProtokollEintrag> singleList = LoadDataFromExternalDevice(SeiteA, false, dtpRefuelDateSince.Value, iCountRequestedRefuels.ToString());
        
        iCountEntries = singleList.Count;

        completedList.InsertRange(completedList.Count, singleList);
      }

      return completedList;
    }

    /// <summary>
    /// Both branches forward to createChart with the same arguments.
    /// </summary>
    private void displayData(bool SeiteA, List<ProtokollEintrag> data, int iRefuelCount)
    {
      if (SeiteA)
      {
        createChart(SeiteA, data, iRefuelCount);
      }
      else
      {
        createChart(SeiteA, data, iRefuelCount);
      }
    }

    /// <summary>
    /// Each radio handler enables only the inputs for its mode.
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
      // textLastRefuels is disabled here but is still parsed by btnGenerateByDate_Click, so it
      // must hold a number in every mode.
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
    /// Shows the date panel at the top and moves the chart area to y 80; subtracting 90 from the
    /// parent's height leaves a 10 px bottom margin.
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
    /// Shows the count panel at the top and moves the chart area to y 30; subtracting 40 from the
    /// parent's height keeps the same 10 px bottom margin.
    /// </summary>
    private void displayPanelLastFuel()
    {
      panelLastFuell.Visible = true;
      panelDataFromDate.Visible = false;
      panelLastFuell.Location = new Point(1, 2);
      mainPanel.Location = new Point(1, 30);
      mainPanel.Height = mainPanel.Parent.Height - 40;
    }
  }
}
