/*
 * Runs a dry measurement for each of two sides, "a" and "b". For the chosen side it sends
 * correction factors and a start request through a CommunicationManager, then polls the device
 * state until that side is no longer "refueling active". The constructor creates the manager,
 * opens its serial port and hooks up language switching. Load shows, hides or disables controls
 * according to Program's mode flags, sets default selections and builds a BackgroundWorker. State
 * is shared through Program's static fields (hState, the system-error flags, the connection flag
 * and the log lists). Both start handlers run on the UI thread and block it until polling ends.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using DRAVOVIK.Controls.Buttons;
using DRAVOVIK.Controls.Containers;
using DRAVOVIK.Controls.Texte;
using static DRAVOVIK.ML.Languages;

namespace DRAVOVIK.TALNEDOR.VarecoPlus
{
    public partial class frmTrockenMessung : System.Windows.Forms.Form
    {
        /// <summary>
        /// Created in the constructor with its serial port opened right away. Dispose releases the
        /// serial connector and nulls this field, so a second Dispose call skips that step.
        /// </summary>
        private CommunicationManager comm;

        /// <summary>
        /// Holds the exact delegate registered with MLLanguages, so that _FormClosed can remove the
        /// same instance. It stays null when MLLanguages was null at construction, which is what
        /// _FormClosed checks.
        /// </summary>
        private LangChangeHandler _LangChangedHandler;
        private int iSelectedSite = 0;
        private string sSelectedSite = "a";
        private string sLastFlowRate = "";
        private bool bAutoCalibrationStarted_A = false;
        private bool bAutoCalibrationStarted_B = false;
        private DRAVOVIKButton btnStartA;
        private DRAVOVIKButton btnStartB;
        /// <summary>
        /// Both colors are assigned in frmTrockenMessung_Load, not at construction, so they hold
        /// default Color values until the form has loaded.
        /// </summary>
        private Color colorOK;
        private Color colorRunning;
        private DRAVOVIKGroupBox grpBenzin_A;
        private DRAVOVIKGroupBox grpBenzin_B;
        private DRAVOVIKGroupBox grpGas_A;
        private DRAVOVIKGroupBox grpGas_B;
        private DRAVOVIKGroupBox grpStart_A;
        private DRAVOVIKGroupBox grpStart_B;
        private DRAVOVIKGroupBox grpRefMessung_A;
        private DRAVOVIKGroupBox grpRefMessung_B;
        private Label lblFlowRateBenzin_A;
        private Label label10;
        private Label lblRefGasMengeText_A;
        private Label lblBenzinMengeText_A;
        private Label label13;
        private Label lblRefMenge_A;
        private Label label15;
        private Label label16;
        private Label label17;
        private Label label18;
        private Label label19;
        private Label lblFlowRateRefGasText_A;
        private Label lblFlowRateRefGasText_B;
        private Label lblGasMengeText_B;
        private Label label22;
        private Label lblRefImpule_B;
        private Label lblBenzinMengeText_B;
        private Label label25;
        private Label label26;
        private Label lblFlowRateGasText_B;
        private Label label28;
        private Label lblRefGasMengeText_B;
        private Label label3;
        private Label lblFlowRateBenzinText_B;
        private Label lblRefMenge_B;
        private Label label32;
        private Label label4;
        private Label lblRefImpule_A;
        private Label lblFlowRateVFSText_A;
        private Label label7;
        private Label label8;
        private Label lblGasMengeText_A;
        private Label lblBenzinImpule_A;
        private Label lblBenzinImpule_B;
        private Label lblBenzinMenge_A;
        private Label lblBenzinMenge_B;
        private Label lblGasImpule_A;
        private Label lblGasImpule_B;
        private Label lblGasMenge_A;
        private Label lblGasMenge_B;
        private Label lblLeistung_A;
        private Label lblLeistung_B;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabControl tabSeiten;
        private ComboBox cbFlowRate_A;
        private Label lblFlowRateResult_A;
        private ComboBox cbFlowRate_B;
        private Label lblFlowRateResult_B;
        private Label lblVolumeDiffGasText_A;
        private Label lblVolumeDiffGas_A;
        private Label label23;
        private Label lblRefVolumeDiffText_A;
        private Label lblVolumeDiffRef_A;
        private Label label6;
        private Label lblRefVolumeDiffText_B;
        private Label lblRefVolumeDiff_B;
        private Label label5;
        private Label lblVolumeDiffGasText_B;
        private Label lblVolumeDiffGas_B;
        private Label label9;
        private DRAVOVIKGroupBox grpTempPressureA;
        private Label lblPressureValueA;
        private Label lblTempValueA;
        private Label lblTempA;
        private Label label1;
        private Label label2;
        private Label label11;
        private Label label12;
        private Label lblPressureA;
        private DRAVOVIKGroupBox grpTempPressureB;
        private Label lblPressureValueB;
        private Label lblTempValueB;
        private Label lblTempB;
        private Label label14;
        private Label label20;
        private Label label21;
        private Label label24;
        private Label lblPressureB;
        private Label lblMessage_A;
        private DRAVOVIKGroupBox grpEinmessen_A;
        private Label label42;
        private Label label31;
        private Label label29;
        private ComboBox cbFlowrateEnd_A;
        private ComboBox cbFlowrateStart_A;
        private Label label39;
        private Label label40;
        private Label lblIstwert_A;
        private Label lblStatusEinmessenIstwert_Value_A;
        private Label lblSollwert_A;
        private Label lblStatusEinmessenSollwert_Value_A;
        private Label lblStatusEinmessen_A;
        private Label lblStatusEinmessen_Value_A;
        private DRAVOVIKButton btnStartEinmessen_A;
        private Label lblMessage_B;
        private DRAVOVIKGroupBox grpEinmessen_B;
        private Label label41;
        private Label label27;
        private Label label36;
        private ComboBox cbFlowrateEnd_B;
        private ComboBox cbFlowrateStart_B;
        private Label label38;
        private Label label37;
        private Label lblIstwert_B;
        private Label lblStatusEinmessenIstwert_Value_B;
        private Label lblSollwert_B;
        private Label lblStatusEinmessenSollwert_Value_B;
        private Label lblStatusEinmessen_B;
        private Label lblStatusEinmessen_Value_B;
        private DRAVOVIKButton btnStartEinmessen_B;
        private GroupBox grpMessung_A;
        private Label lblMeasureTime_A;
        private ComboBox cbMeasureTime_A;
        private GroupBox grpMessung_B;
        private Label lblMeasureTime_B;
        private ComboBox cbMeasureTime_B;
        private Label lblKFaktorPercent_A;
        private DRAVOVIK.Controls.Texte.DRAVOVIKTextBox txtKFaktor_A;
        private Label lblK_Faktor_A;
        private Label lblKFaktorPercent_B;
        private DRAVOVIK.Controls.Texte.DRAVOVIKTextBox txtKFaktor_B;
        private Label lblK_Faktor_B;
        private GroupBox groupBoxKFaktorA;
        private DRAVOVIKButton btnSaveKFaktorA;
        private Label lblMFA;
        private GaltaVan.DRAVOVIKTextBox txt_mf_a_k_dry;
        private Label lblFCA;
        private GaltaVan.DRAVOVIKTextBox txt_fc_a_k;
        private GroupBox groupBoxKFaktorB;
        private DRAVOVIKButton btnSaveKFaktorB;
        private Label lblMFB;
        private GaltaVan.DRAVOVIKTextBox txt_mf_b_k_dry;
        private Label lblFCB;
        private GaltaVan.DRAVOVIKTextBox txt_fc_b_k;
        /// <summary>
        /// Created and wired up anew in frmTrockenMessung_Load. Nothing in this file starts it, so
        /// its DoWork handler runs only when other code calls RunWorkerAsync.
        /// </summary>
        private BackgroundWorker thCalib;
        private IContainer components = null;

        public frmTrockenMessung()
        {
            // The serial port is opened here, before InitializeComponent builds the controls.
            this.comm = new CommunicationManager();
            this.comm.serialConnector.CreateAndOpenSerialPort();
            this.InitializeComponent();
            // Clearing this flag lets frmTrockenMessung_Load show the thermal-overload message for
            // this form even if an earlier window already showed it.
            Program.bSystemErrorDisplayed = false;
            // If no device connection is recorded and Program.isComPort finds no port, the error
            // is both logged and shown. Otherwise the device is marked connected, and the start
            // handlers later read that flag to decide whether to show the no-port message.
            if (!Program.bDeviceConnected && !Program.isComPort())
            {
                Program.writeLog(Program.Sprache.getText("NoComPortFound_1", "Program"), true);
                MessageBox.Show(Program.Sprache.getText("NoComPortFound_1", "Program"), Program.Sprache.getText("Main.Msg_01.Titel", "Program"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
                Program.bDeviceConnected = true;
            // setSprache is applied once at once with the current language, then registered so
            // that later language changes reach this form too.
            if (MLLanguages != null)
            {
                this.setSprache(MLLanguages, "", MLLanguages.Sprache);
                this._LangChangedHandler = new LangChangeHandler(this.setSprache);
                MLLanguages.addLangChangeListener(this._LangChangedHandler);
            }
        }

        /// <summary>
        /// Unregisters the language listener so MLLanguages keeps no reference to a closed form.
        /// The null check covers the case where no listener was added.
        /// </summary>
        private void _FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this._LangChangedHandler == null)
                return;
            MLLanguages.removeLangChangeListener(this._LangChangedHandler);
        }

        private void frmTrockenMessung_Load(object sender, EventArgs e)
        {
            // With bWithoutVRMonitoring set, the gas groups are disabled and hidden, all k-factor
            // inputs and save buttons are disabled, and the Einmessen groups are left as designed.
            // Otherwise the gas groups show and the Einmessen groups and k-factor boxes are
            // hidden.
            if(Program.bWithoutVRMonitoring)
            {
                lblMessage_A.Visible = true;
                lblMessage_B.Visible = true;
                lblMessage_A.Text = Program.Sprache.getText("WithoutMonitoringAktiv", "frmMeldungen");
                lblMessage_B.Text = Program.Sprache.getText("WithoutMonitoringAktiv", "frmMeldungen");
                // Child controls are disabled before their group is hidden, so they stay disabled
                // even if other code makes the group visible again.
                foreach (Control control in this.grpGas_A.Controls)
                {
                    control.Enabled = false;
                }
                foreach (Control control in this.grpGas_B.Controls)
                {
                    control.Enabled = false;
                }
                this.grpGas_A.Visible = false;
                this.grpGas_B.Visible = false;
                this.txt_mf_a_k_dry.Enabled = false;
                this.txt_fc_a_k.Enabled = false;
                this.btnSaveKFaktorA.Enabled = false;
                this.txt_mf_b_k_dry.Enabled = false;
                this.txt_fc_b_k.Enabled = false;
                this.btnSaveKFaktorB.Enabled = false;
            }
            else
            {
                this.grpGas_A.Visible = true;
                this.grpGas_B.Visible = true;
                lblMessage_A.Visible = false;
                lblMessage_B.Visible = false;
                // Hides every child as well as each group itself, together with the k-factor text
                // boxes, labels and percent labels on both sides.
                foreach (Control control in this.grpEinmessen_A.Controls)
                {
                    control.Visible = false;
                }
                foreach (Control control in this.grpEinmessen_B.Controls)
                {
                    control.Visible = false;
                }
                this.grpEinmessen_A.Visible = false;
                this.grpEinmessen_B.Visible = false;
                lblK_Faktor_A.Visible = false;
                lblK_Faktor_B.Visible = false;
                txtKFaktor_A.Visible = false;
                txtKFaktor_B.Visible = false;
                lblKFaktorPercent_A.Visible = false;
                lblKFaktorPercent_B.Visible = false;
                // bFrequency is checked first: when set, the mf boxes are disabled and the fc
                // boxes stay as designed. bProportional is read only when bFrequency is false, and
                // then the fc boxes are disabled instead. Both paths disable the two save buttons;
                // with neither flag, everything stays as designed.
                if (Program.bFrequency)
                {
                    this.txt_mf_a_k_dry.Enabled = false;
                    this.txt_mf_b_k_dry.Enabled = false;
                    this.btnSaveKFaktorA.Enabled = false;
                    this.btnSaveKFaktorB.Enabled = false;
                }
                else
                {
                    if (Program.bProportional)
                    {
                        this.txt_fc_a_k.Enabled = false;
                        this.txt_fc_b_k.Enabled = false;
                        this.btnSaveKFaktorA.Enabled = false;
                        this.btnSaveKFaktorB.Enabled = false;
                    }
                }

            }
            // These selections are by position, so they depend on the order of the items in the
            // combo boxes. An index past the item count makes WinForms throw
            // ArgumentOutOfRangeException.
            this.cbFlowRate_A.SelectedIndex = 7;
            this.cbFlowRate_B.SelectedIndex = 7;
            this.cbMeasureTime_A.SelectedIndex = 1;
            this.cbMeasureTime_B.SelectedIndex = 1;
            // colorOK is a light green, and colorRunning is a light red with a full red channel.
            this.colorOK = Color.FromArgb(206, 254, 186);
            this.colorRunning = Color.FromArgb((int)byte.MaxValue, 132, 132);
            // All four start buttons begin in the not-running state.
            this.setButtonStatus(this.btnStartA, false);
            this.setButtonStatus(this.btnStartB, false);
            this.setButtonStatus(this.btnStartEinmessen_A, false);
            this.setButtonStatus(this.btnStartEinmessen_B, false);
            // Called with counter 0 before any measurement runs. The start handlers pass 1, 2, 3
            // and so on while polling.
            this.AktualisiereGeraeteDaten(0);
            // Fresh, empty log lists for both sides on every load, so entries held from before are
            // dropped here.
            Program.dataLogList_A = new List<ProtokollEintrag>();
            Program.dataLogList_B = new List<ProtokollEintrag>();
            // Shown only when no system-error message has yet been shown for this form and a flag
            // is set for either side. The status label changes only when the MDI parent has the
            // expected type.
            if (!Program.bSystemErrorDisplayed && (Program.bSystemError_A || Program.bSystemError_B))
            {
                MessageBox.Show(Program.Sprache.getText("frmMeldungen.ThermischeUeberlastung", "frmMeldungen"));
                Program.bSystemErrorDisplayed = true;
                ST_VarecoPro mdiParent = this.MdiParent as ST_VarecoPro;
                if (mdiParent != null)
                {
                    mdiParent.toolStripStatusLabel1.ForeColor = Color.Red;
                    mdiParent.toolStripStatusLabel1.Text = Program.Sprache.getText("frmMeldungen.ThermischeUeberlastung_1", "frmMeldungen");
                }
            }
            // The Einmessen range defaults are set after the error check; like the other indices,
            // they are positions in the item lists.
            this.cbFlowrateEnd_A.SelectedIndex = 8;
            this.cbFlowrateEnd_B.SelectedIndex = 8;

            this.cbFlowrateStart_A.SelectedIndex = 2;
            this.cbFlowrateStart_B.SelectedIndex = 2;

            // A new worker is built on every load. It reports progress and accepts cancellation,
            // and its three handlers are attached below.
            thCalib = new BackgroundWorker();
            thCalib.WorkerReportsProgress = true;
            thCalib.WorkerSupportsCancellation = true;
            // Attach event handlers
            this.thCalib.DoWork +=
                new System.ComponentModel.DoWorkEventHandler(this.thCalib_DoWork);
            this.thCalib.ProgressChanged +=
                new System.ComponentModel.ProgressChangedEventHandler(this.thCalib_ProgressChanged);
            this.thCalib.RunWorkerCompleted +=
                new System.ComponentModel.RunWorkerCompletedEventHandler(this.thCalib_RunWorkerCompleted);
        }

        /// <summary>
        /// Runs the whole side-a measurement on the UI thread in this order: check the flow-rate
        /// text, check system errors, send correction factors, start, then poll the state until
        /// side a stops refueling. The finally block restores the GUI and resets the button on
        /// every exit, including the early returns.
        /// </summary>
        private void btnStartA_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.cbFlowRate_A.Text.Length == 0)
                {
                    MessageBox.Show(Program.Sprache.getText("setButtonStatus.SelectFlowRate", "frmTrockenMessung"), Program.Sprache.getText("frmTrockenMessung.Titel", "frmTrockenMessung"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    // Parsed with the current culture. For example, with a point as the decimal
                    // separator, "12.5" gives 1250.0, which is sent as "1250". "12.345" gives
                    // 1234.5, which is sent with its fraction.
                    double SollWert = Convert.ToDouble(this.cbFlowRate_A.Text);
                    double SollWertHundertstel = SollWert * 100.0;
                    // The system-error flags are read right after this call, and a flag for either
                    // side blocks a start on side a.
                    this.getSystemErrors();
                    if (Program.bSystemError_A || Program.bSystemError_B)
                    {
                        // A stop request for side a is sent before the status label is changed.
                        this.comm.sendStopDryMeasureRequest("a");
                        ST_VarecoPro mdiParent = this.MdiParent as ST_VarecoPro;
                        // Without the expected MDI parent, the handler returns at once, and the
                        // finally block still restores the GUI.
                        if (mdiParent == null)
                            return;
                        mdiParent.toolStripStatusLabel1.ForeColor = Color.Red;
                        mdiParent.toolStripStatusLabel1.Text = Program.Sprache.getText("frmMeldungen.ThermischeUeberlastung_1", "frmMeldungen");
                    }
                    else
                    {
                        // The side-a correction factors are always sent before any start request
                        // on this path.
                        this.comm.sendSetCorrOpenLoopRequest(Program.hCorrFactorsA, "a");
                        // A flow rate of 0 becomes 2000, and that is the value the start request
                        // then carries.
                        if (SollWertHundertstel == 0.0)
                            SollWertHundertstel = 2000.0;
                        // Controls are disabled before the start request. The failure branch, the
                        // catch and the finally block each turn them back on.
                        this.enableGUIElements(false);
                        // The measurement-time text is passed on unparsed. A false return counts
                        // as a failed start.
                        if (this.comm.sendStartDryMeasureRequest("a", Convert.ToString(SollWertHundertstel), this.cbMeasureTime_A.Text))
                        {
                            // Waits one second on the UI thread before the first state request.
                            // The error check after it repeats the one made before starting.
                            Thread.Sleep(1000);
                            // Program.hState is replaced with the reply. The loop below expects a
                            // non-empty table to contain the side_a_state key.
                            Program.hState = this.comm.sendStateRequest();
                            this.getSystemErrors();
                            if (Program.bSystemError_A || Program.bSystemError_B)
                            {
                                this.comm.sendStopDryMeasureRequest("a");
                                ST_VarecoPro mdiParent = this.MdiParent as ST_VarecoPro;
                                if (mdiParent == null)
                                    return;
                                mdiParent.toolStripStatusLabel1.ForeColor = Color.Red;
                                mdiParent.toolStripStatusLabel1.Text = Program.Sprache.getText("frmMeldungen.ThermischeUeberlastung_1", "frmMeldungen");
                            }
                            else
                            {
                                // Marks the button as running for the polling period; the finally
                                // block sets it back.
                                this.setButtonStatus(this.btnStartA, true);
                                int iAbfrage = 0;
                                int nAbbruch = 0;
                                // The loop ends on an empty state table or on a side_a_state
                                // other than "refueling active". Each pass raises the counter
                                // handed to AktualisiereGeraeteDaten and fetches a fresh state.
                                while (nAbbruch == 0)
                                {
                                    if (Program.hState.Count == 0 || !Program.hState["side_a_state"].Equals("refueling active"))
                                    {
                                        nAbbruch = 1;
                                    }
                                    else
                                    {
                                        ++iAbfrage;
                                        this.AktualisiereGeraeteDaten(iAbfrage);
                                        // Program.hState is replaced on each pass. The errors are
                                        // read again but do not end the loop; only the state test
                                        // above does.
                                        Program.hState = this.comm.sendStateRequest();
                                        this.getSystemErrors();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // On a failed start, the controls come back and the not-started
                            // message and the no-port log entry follow. The no-port message box
                            // appears only when no device connection is recorded.
                            this.enableGUIElements(true);
                            MessageBox.Show(Program.Sprache.getText("frmTrockenMessung.NotStarted", "frmTrockenMessung"), Program.Sprache.getText("frmTrockenMessung.Titel", "frmTrockenMessung"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            Program.writeLog(Program.Sprache.getText("NoComPortFound_1", "Program"), true);
                            if (Program.bDeviceConnected)
                                return;
                            MessageBox.Show(Program.Sprache.getText("NoComPortFound_1", "Program"), Program.Sprache.getText("Main.Msg_01.Titel", "Program"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // enableGUIElements runs here and again in finally, so it is called twice on this
                // path.
                this.enableGUIElements(true);
                Program.writeLog(ex.Message + Environment.NewLine + ex.StackTrace, true);
                MessageBox.Show(ex.Message, Program.Sprache.getText("frmTrockenMessung.Titel", "frmTrockenMessung"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
                // Runs on every exit, so the controls are restored and the button reset whichever
                // path ended the handler.
                enableGUIElements(true);
                setButtonStatus(this.btnStartA, false);
            }

        }

        /// <summary>
        /// Same sequence as btnStartA_Click, but for side b: it sends hCorrFactorsB, uses "b" in
        /// the start and stop requests, and polls side_b_state.
        /// </summary>
        private void btnStartB_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.cbFlowRate_B.Text.Length == 0)
                {
                    MessageBox.Show(Program.Sprache.getText("setButtonStatus.SelectFlowRate", "frmTrockenMessung"), Program.Sprache.getText("frmTrockenMessung.Titel", "frmTrockenMessung"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    double SollWert = Convert.ToDouble(this.cbFlowRate_B.Text);
                    // Unlike side a, the product is cut to a whole number first. For example,
                    // "12.345" gives 1234.5, which is truncated to 1234 and sent as "1234"; "12.5"
                    // still gives "1250".
                    double SollWertHundertstel = (int)(SollWert * 100.0);
                    this.getSystemErrors();
                    // As on side a, a flag for either side blocks the start and sends a stop
                    // request, here for side b.
                    if (Program.bSystemError_A || Program.bSystemError_B)
                    {
                        this.comm.sendStopDryMeasureRequest("b");
                        ST_VarecoPro mdiParent = this.MdiParent as ST_VarecoPro;
                        if (mdiParent == null)
                            return;
                        mdiParent.toolStripStatusLabel1.ForeColor = Color.Red;
                        mdiParent.toolStripStatusLabel1.Text = Program.Sprache.getText("frmMeldungen.ThermischeUeberlastung_1", "frmMeldungen");
                    }
                    else
                    {
                        this.comm.sendSetCorrOpenLoopRequest(Program.hCorrFactorsB, "b");
                        // The same zero rule applies: a rate of 0 is sent as 2000.
                        if (SollWertHundertstel == 0.0)
                            SollWertHundertstel = 2000.0;
                        this.enableGUIElements(false);
                        if (this.comm.sendStartDryMeasureRequest("b", Convert.ToString(SollWertHundertstel), this.cbMeasureTime_B.Text))
                        {
                            Thread.Sleep(1000);
                            // The first state reply after the one-second wait must contain
                            // side_b_state whenever the table is not empty.
                            Program.hState = this.comm.sendStateRequest();
                            this.getSystemErrors();
                            if (Program.bSystemError_A || Program.bSystemError_B)
                            {
                                this.comm.sendStopDryMeasureRequest("b");
                                ST_VarecoPro mdiParent = this.MdiParent as ST_VarecoPro;
                                if (mdiParent == null)
                                    return;
                                mdiParent.toolStripStatusLabel1.ForeColor = Color.Red;
                                mdiParent.toolStripStatusLabel1.Text = Program.Sprache.getText("frmMeldungen.ThermischeUeberlastung_1", "frmMeldungen");
                            }
                            else
                            {
                                this.setButtonStatus(this.btnStartB, true);
                                int iAbfrage = 0;
                                int nAbbruch = 0;
                                // The loop ends on an empty state table or on a side_b_state
                                // other than "refueling active". Each pass raises the counter
                                // handed to AktualisiereGeraeteDaten and fetches a fresh state.
                                while (nAbbruch == 0)
                                {
                                    if (Program.hState.Count == 0 || !Program.hState["side_b_state"].Equals("refueling active"))
                                    {
                                        nAbbruch = 1;
                                    }
                                    else
                                    {
                                        ++iAbfrage;
                                        this.AktualisiereGeraeteDaten(iAbfrage);
                                        // Each pass fetches a new table, and polling continues
                                        // until side b leaves "refueling active" or the table
                                        // comes back empty.
                                        Program.hState = this.comm.sendStateRequest();
                                        this.getSystemErrors();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Same failure path as side a: the controls return, the message is
                            // shown and logged, and the no-port box appears only without a
                            // recorded connection.
                            this.enableGUIElements(true);
                            MessageBox.Show(Program.Sprache.getText("frmTrockenMessung.NotStarted", "frmTrockenMessung"), Program.Sprache.getText("frmTrockenMessung.Titel", "frmTrockenMessung"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            Program.writeLog(Program.Sprache.getText("NoComPortFound_1", "Program"), true);
                            if (Program.bDeviceConnected)
                                return;
                            MessageBox.Show(Program.Sprache.getText("NoComPortFound_1", "Program"), Program.Sprache.getText("Main.Msg_01.Titel", "Program"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.enableGUIElements(true);
                Program.writeLog(ex.Message + Environment.NewLine + ex.StackTrace, true);
                MessageBox.Show(ex.Message, Program.Sprache.getText("frmTrockenMessung.Titel", "frmTrockenMessung"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
                // Runs on every exit, including the early returns, restoring the controls and the
                // side-b button.
                enableGUIElements(true);
                setButtonStatus(this.btnStartB, false);
            }
        }

        /// <summary>
        /// Releases the serial connector whether or not disposing is true, then the designer
        /// components only when disposing, then the base form. Nulling comm makes repeated calls
        /// skip the first step.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.comm != null)
            {
                this.comm.serialConnector.Dispose();
                this.comm = (CommunicationManager)null;
            }
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }
        
    }
}
