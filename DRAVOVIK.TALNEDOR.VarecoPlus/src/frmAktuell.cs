/*
 * Shows live values for the two sides, A and B, of a device on a serial link, and lets the user
 * write pulse valencies, error counts and off times back to it. Device data lives in static maps
 * on Program: hSettings1, hErrorStateA/B and hMeasureValuesA/B. The timers, button handlers and
 * display code all read and replace these maps. After construction, guiTimer runs once to load
 * settings and first values. Then timer1 fires every 500 ms, stops itself and starts thWorker,
 * whose one progress report runs AktualisiereGeraeteDaten on the UI thread. Handlers that talk to
 * the device stop timer1 first and restart it when done.
 */
using System;
using System.Collections.Generic;
using DRAVOVIK.ML;
using System.Windows.Forms;

namespace DRAVOVIK.TALNEDOR.VarecoPlus
{
    /// <summary>
    /// Meant to sit in an MDI parent. getSystemErrors writes to the status label of an ST_VarecoPro
    /// MdiParent. The progress bar and label handed in are only cleared when the form closes.
    /// </summary>
    public class frmAktuell : Form
    {
        /// <summary>
        /// Created in the constructor, which also opens its serial port. Every device request of
        /// this form goes through it, and Dispose frees its serial connector.
        /// </summary>
        private CommunicationManager comm;

        /// <summary>
        /// Owned by the caller's status strip. This form never advances them and only resets them
        /// to 0 and empty text in _FormClosed.
        /// </summary>
        private ToolStripProgressBar pBar;
        private ToolStripLabel pLabel;
        /// <summary>
        /// Kept so the exact delegate given to addLangChangeListener can be removed again on close.
        /// It stays null when no language manager exists, which also skips the removal.
        /// </summary>
        private Languages.LangChangeHandler _LangChangedHandler = null;

        /// <summary>
        /// Elapsed off time of side A in seconds. It is taken from curr_err_off_t on every refresh
        /// and compared with err_off_time converted to seconds.
        /// </summary>
        private int iAbschaltzeit_A;

        /// <summary>
        /// Poll trigger with a 500 ms interval. It is stopped by its own tick and by the handlers
        /// that edit, hover or write, and restarted when that work ends, so polling waits while the
        /// user acts.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Side B counterpart of iAbschaltzeit_A, in seconds.
        /// </summary>
        private int iAbschaltzeit_B;
        private GroupBox gpSeiteA;
        private DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox grpBenzin_A;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblBenzinmengeA;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblBenzingeberA;
        private DRAVOVIK.Controls.Texte.DRAVOVIKTextBox txtBenzinGeber_A;
        private DRAVOVIK.Controls.Buttons.DRAVOVIKButton btnBenzinGeber_A;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblBenzin_A;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel aCoMLabel6;
        private DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox grpGas_A;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblGasgeberA;
        private DRAVOVIK.Controls.Texte.DRAVOVIKTextBox txtGasGeber_A;
        private DRAVOVIK.Controls.Buttons.DRAVOVIKButton btnGasGeber_A;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblGasmengeA;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblGas_A;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel aCoMLabel7;
        private DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox grpFehler_A;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblFehlerzahlA;
        private DRAVOVIK.Controls.Texte.DRAVOVIKTextBox txtFehleranzahl_A;
        private DRAVOVIK.Controls.Buttons.DRAVOVIKButton btnFehleranzahlsetzen_A;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblZeit_A;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblFehlerquoteA;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblFehlerzeit_A;
        /// <summary>
        /// Declared as a label despite its txt prefix. It shows side A's Fehlerquote and pairs with
        /// lblFehlerquote_B on side B.
        /// </summary>
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel txtFehlerquote_A;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblGasrückführungA;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel aCoMLabel10;
        private DRAVOVIK.Controls.Buttons.DRAVOVIKButton btnFehleranzahlreset_A;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblFehlerzeitA;
        private DRAVOVIK.Controls.Buttons.DRAVOVIKButton btnFehlerzeit_A;
        private GroupBox gpSeiteB;
        private DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox grpFehler_B;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblFehlerquoteB;
        private DRAVOVIK.Controls.Buttons.DRAVOVIKButton btnFehleranzahlsetzen_B;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblFehlerzahlB;
        private DRAVOVIK.Controls.Texte.DRAVOVIKTextBox txtFehleranzahl_B;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblZeit_B;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblFehlerzeit_B;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblFehlerquote_B;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblGasrückführungB;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel aCoMLabel8;
        private DRAVOVIK.Controls.Buttons.DRAVOVIKButton btnFehleranzahlreset_B;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblFehlerzeitB;
        private DRAVOVIK.Controls.Buttons.DRAVOVIKButton btnFehlerzeit_B;
        private DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox grpBenzin_B;
        private DRAVOVIK.Controls.Buttons.DRAVOVIKButton btnBezingeber_B;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblBenzingeberB;
        private DRAVOVIK.Controls.Texte.DRAVOVIKTextBox txtBenzinGeber_B;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblBenzinmengeB;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblBenzin_B;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel aCoMLabel18;
        private DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox grpGas_B;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblGasmengeB;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblGasgeberB;
        private DRAVOVIK.Controls.Texte.DRAVOVIKTextBox txtGasGeber_B;
        private DRAVOVIK.Controls.Buttons.DRAVOVIKButton btnGasgeber_B;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblGas_B;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel aCoMLabel15;
        /// <summary>
        /// Red notice below both sides. guiTimer_Tick makes it visible only when
        /// Program.bWithoutVRMonitoring is set, and setSprache fills its text.
        /// </summary>
        private Label lblMessage_A;
        /// <summary>
        /// One-shot initial load: its tick stops it at once. No Interval is set in
        /// InitializeComponent, so the Windows Forms default of 100 ms applies.
        /// </summary>
        private System.Windows.Forms.Timer guiTimer;
        /// <summary>
        /// Built in frmAktuell_Load rather than by InitializeComponent, so timer1_Tick relies on
        /// Load having run before the first tick.
        /// </summary>
        private System.ComponentModel.BackgroundWorker thWorker;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// konsturktor
        /// </summary>
        /// <param name="progress"></param>
        /// <param name="label"></param>
        public frmAktuell(ToolStripProgressBar progress, ToolStripLabel label)
        {
            // Controls must exist before setSprache writes their texts and before either timer can
            // tick.
            InitializeComponent();

            pBar = progress;
            pLabel = label;

            // The port is opened here, before any timer starts, because guiTimer's first tick
            // sends requests through comm right away.
            comm = new CommunicationManager();
            comm.serialConnector.CreateAndOpenSerialPort();

            SplashScreen.ShowSplashScreen();

            // Cleared so that the first system error seen by getSystemErrors in this form raises
            // the overload message box once. Later cycles only recolour the parent's status label.
            Program.bSystemErrorDisplayed = false;

            // KOMPONENTEN SPRACHE SETZEN
            if (Languages.MLLanguages != null)
            {
                // The initial call passes an empty old language, so Program.Sprache is reloaded
                // only if its Sprache equals that empty string. In any case all captions are
                // filled from the current resource.
                this.setSprache(Languages.MLLanguages, "", Languages.MLLanguages.Sprache);

                // auf Änderung der Sprache reagieren
                this._LangChangedHandler = new Languages.LangChangeHandler(this.setSprache);
                // From now on each language switch calls setSprache with the old and new language,
                // so every caption is fetched again.
                Languages.MLLanguages.addLangChangeListener(this._LangChangedHandler);
            }

            // Ticks are handled only once the message loop runs. guiTimer's shorter default
            // interval usually lets its one-time load come first, and timer1 then polls every 500
            // ms.
            guiTimer.Start();
            timer1.Start();
        }

        /// <summary>
        /// Aufaeumarbeiten wenn Aktuell gesichlosen wird
        /// Timer stoppen
        /// Progress Bar und Label zuruecksetzen
        /// LanguageSwitchEvent disconnecten
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _FormClosed(object sender, FormClosedEventArgs e)
        {
            // Timer ausschalten
            timer1.Stop();

            // ProgressBar ausschalten
            pBar.Value = 0;
            // The shared status-strip label is emptied and repainted as part of closing.
            pLabel.Text = "";
            pLabel.Invalidate();

            // Sprachen-Funktion deregistrieren
            if (this._LangChangedHandler != null)
            {
                // Only the delegate stored in _LangChangedHandler matches the one registered in
                // the constructor, so removal uses that field.
                Languages.MLLanguages.removeLangChangeListener(this._LangChangedHandler);
            }
        }

        /// <summary>
        /// Fills both sides from the cached maps only, without any device request; guiTimer_Tick
        /// calls it right after reading fresh error states and measure values. Unlike
        /// AktualisiereGeraeteDaten, it also rewrites the four pulse-valency boxes from hSettings1,
        /// and it shows the Fehlerquote as zero.
        /// </summary>
        public void AnzeigeAktualisieren()
        {
            string strAbschaltzeit = "";

            int iErrOffTimeMax;

            try
            {
                if (!Program.bDeviceConnected)
                {
                    // This early return also skips the timer1.Start at the end of the method, so
                    // timer1 is not restarted from here when no device is connected.
                    return;
                }
                else
                {
                    // err_off_time is kept in minutes, and times 60 gives seconds to compare with
                    // curr_err_off_t: 30 gives 1800. A value outside Int16 range or a non-numeric
                    // value throws and lands in the catch.
                    iErrOffTimeMax = Convert.ToInt16(Program.hSettings1["err_off_time"].ToString()) * 60;               // Umrechnung Min in Sek.

                    // Side A is drawn only when its measure map has entries. Its error-state map
                    // is then read without a separate Count check.
                    if (Program.hMeasureValuesA.Count > 0)
                    {

                        // Benzinmenge anzeigen
                        double dPet = Convert.ToDouble(Program.hMeasureValuesA["pet_amount"].ToString());
                        // pet_amount arrives in hundredths: 12345 becomes 123.45 and is shown with
                        // two decimals, using the current culture's separator.
                        dPet = dPet / 100.0;
                        lblBenzin_A.Text = string.Format("{0:0.00}", dPet);
                        lblBenzin_A.Invalidate();

                        // Gasmenge anzeigen
                        double dGas = Convert.ToDouble(Program.hMeasureValuesA["gas_amount"].ToString());
                        dGas = dGas / 100.0;
                        lblGas_A.Text = string.Format("{0:0.00}", dGas);
                        lblGas_A.Invalidate();

                        // Benzingeber
                        double fVal = Convert.ToDouble(Program.hSettings1["pulse_valency_side_a_petrol"].ToString());
                        // Pulse valencies are stored times 10, so a stored 25 is shown as 2.5.
                        // uebernimmGeber applies the inverse factor when the user types a value.
                        fVal = fVal / 10.0;
                        this.txtBenzinGeber_A.Text = fVal.ToString("F1");
                        txtBenzinGeber_A.Invalidate();

                        // Gasgeber
                        fVal = Convert.ToDouble(Program.hSettings1["pulse_valency_side_a_gas"].ToString());
                        fVal = fVal / 10.0;
                        this.txtGasGeber_A.Text = fVal.ToString("F1");
                        txtGasGeber_A.Invalidate();

                        // Fehleranzahl
                        this.txtFehleranzahl_A.Text = Program.hErrorStateA["curr_err_count"].ToString();
                        txtFehleranzahl_A.Invalidate();

                        // Fehlerquote
                        dPet = Convert.ToDouble(Program.hMeasureValuesA["diff_pet_gas"].ToString());
                        dPet = dPet / 10.0;
                        // diff_pet_gas is still read and converted before this, so a missing or
                        // non-numeric value still aborts the refresh. The scaled ratio is shown
                        // later by AktualisiereGeraeteDaten.
                        dPet = 0;                                                   //Fehlerquote in 0 Setzen
                        txtFehlerquote_A.Text = string.Format("{0:0.0}", dPet);
                        txtFehlerquote_A.Invalidate();

                        // Fehlerzeit
                        this.iAbschaltzeit_A = Convert.ToInt32(Program.hErrorStateA["curr_err_off_t"].ToString());

                        // Both counters are compared as Int16. Below the maximum count the label
                        // always gets Text_01. At or above it, exactly one of the two inner
                        // branches runs, since their conditions are opposites.
                        if (Convert.ToInt16(Program.hErrorStateA["curr_err_count"].ToString()) >= Convert.ToInt16(Program.hSettings1["max_err_count"].ToString()))
                        {
                            // nur interessant wenn MAX-Fehler Anzahl erreicht ist
                            if (iAbschaltzeit_A >= iErrOffTimeMax)
                            {
                                strAbschaltzeit = Program.Sprache.getText("AnzeigeAktualisieren.Text_02", "frmAktuell");
                            }
                            else if (iErrOffTimeMax > iAbschaltzeit_A)
                            {
                                // The remaining off time is added to the current clock. With
                                // err_off_time 30 (1800 s) and curr_err_off_t 600, the end is 1200
                                // s (20 minutes) from now, and it is passed to Text_03 as $Datum
                                // and $Uhrzeit.
                                DateTime date = DateTime.Now.AddSeconds(iErrOffTimeMax - iAbschaltzeit_A);
                                Dictionary<string, string> maps = new Dictionary<string, string>();
                                maps.Add("$Datum", date.ToLongDateString());
                                maps.Add("$Uhrzeit", date.ToShortTimeString());
                                strAbschaltzeit = Program.Sprache.getText("AnzeigeAktualisieren.Text_03", maps, "frmAktuell");
                            }
                        }
                        else
                            strAbschaltzeit = Program.Sprache.getText("AnzeigeAktualisieren.Text_01", "frmAktuell");

                        lblFehlerzeit_A.Text = strAbschaltzeit;
                        lblFehlerzeit_A.Invalidate();

                        // MS2String takes milliseconds, hence the factor 1000. The 256 h cap of
                        // the Fehlerzeit dialog is 921600 s, or 921600000 ms, which still fits in
                        // an int.
                        lblZeit_A.Text = Program.MS2String(iAbschaltzeit_A * 1000);
                        lblZeit_A.Invalidate();
                    }
                    // Side B repeats the side A steps with its own maps. An exception anywhere in
                    // side A skips side B entirely, leaving its fields as they were.
                    if (Program.hMeasureValuesB.Count > 0)
                    {

                        // Benzinmenge anzeigen
                        double dPet = Convert.ToDouble(Program.hMeasureValuesB["pet_amount"].ToString());
                        dPet = dPet / 100.0;
                        lblBenzin_B.Text = string.Format("{0:0.00}", dPet);
                        lblBenzin_B.Invalidate();

                        // Gasmenge anzeigen
                        double dGas = Convert.ToDouble(Program.hMeasureValuesB["gas_amount"].ToString());
                        dGas = dGas / 100.0;
                        lblGas_B.Text = string.Format("{0:0.00}", dGas);
                        lblGas_B.Invalidate();
                        // Benzingeber
                        double fVal = Convert.ToDouble(Program.hSettings1["pulse_valency_side_b_petrol"].ToString());
                        fVal = fVal / 10.0;
                        this.txtBenzinGeber_B.Text = fVal.ToString("F1");
                        txtBenzinGeber_B.Invalidate();

                        // Gasgeber
                        fVal = Convert.ToDouble(Program.hSettings1["pulse_valency_side_b_gas"].ToString());
                        fVal = fVal / 10.0;
                        this.txtGasGeber_B.Text = fVal.ToString("F1");
                        txtGasGeber_B.Invalidate();

                        // Fehleranzahl
                        this.txtFehleranzahl_B.Text = Program.hErrorStateB["curr_err_count"].ToString();
                        txtFehleranzahl_B.Invalidate();

                        // Fehlerquote
                        dPet = Convert.ToDouble(Program.hMeasureValuesB["diff_pet_gas"].ToString());
                        dPet = dPet / 10.0;
                        dPet = 0;
                        lblFehlerquote_B.Text = string.Format("{0:0.0}", dPet);
                        lblFehlerquote_B.Invalidate();
                        // Fehlerzeit
                        this.iAbschaltzeit_B = Convert.ToInt32(Program.hErrorStateB["curr_err_off_t"]);

                        if (Convert.ToInt16(Program.hErrorStateB["curr_err_count"].ToString()) >= Convert.ToInt16(Program.hSettings1["max_err_count"].ToString()))
                        {
                            // nur interessant wenn MAX-Fehler Anzahl erreicht ist
                            if (iAbschaltzeit_B >= iErrOffTimeMax)
                            {
                                strAbschaltzeit = Program.Sprache.getText("AnzeigeAktualisieren.Text_02", "frmAktuell");
                            }
                            else if (iErrOffTimeMax > iAbschaltzeit_B)
                            {
                                DateTime date = DateTime.Now.AddSeconds(iErrOffTimeMax - iAbschaltzeit_B);

                                Dictionary<string, string> maps = new Dictionary<string, string>();
                                maps.Add("$Datum", date.ToLongDateString());
                                maps.Add("$Uhrzeit", date.ToShortTimeString());
                                strAbschaltzeit = Program.Sprache.getText("AnzeigeAktualisieren.Text_03", maps, "frmAktuell");
                            }
                        }
                        else
                            strAbschaltzeit = Program.Sprache.getText("AnzeigeAktualisieren.Text_01", "frmAktuell");

                        lblFehlerzeit_B.Text = strAbschaltzeit;
                        lblFehlerzeit_B.Invalidate();

                        lblZeit_B.Text = Program.MS2String(iAbschaltzeit_B * 1000);
                        lblZeit_B.Invalidate();
                    }
                }

            }
            catch (Exception ex)
            {
                // Every failure is logged with its stack trace. The message box is added only when
                // bDeviceConnected reads false at this point.
                Program.writeLog(ex.Message + "\r\n" + ex.StackTrace, true);

                if (!Program.bDeviceConnected)
                {
                    MessageBox.Show(Program.Sprache.getText("NoComPortFound_1", "Program"), Program.Sprache.getText("Main.Msg_01.Titel", "Program"),
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
            }

            // Reached after success or after a caught exception, so polling resumes in both cases.
            timer1.Start();
        }

        /// <summary>
        /// One poll cycle, run from thWorker_ProgressChanged on the UI thread. It requests error
        /// state and measure values for side A, then for side B, and updates the measured values,
        /// error counts, off times and Fehlerquote. Finally it checks system errors. The
        /// pulse-valency boxes are left alone, so text being typed there is not overwritten.
        /// </summary>
        private void AktualisiereGeraeteDaten()
        {
            string strAbschaltzeit = "";
            int iErrOffTimeMax;

            try
            {
                if (!Program.bDeviceConnected)
                {
                }
                else
                {

                    // Computed before any request, so, as in AnzeigeAktualisieren, an invalid
                    // err_off_time throws before the device is asked.
                    iErrOffTimeMax = Convert.ToInt16(Program.hSettings1["err_off_time"].ToString()) * 60;               // Umrechnung Min in Sek.

                    // zyklisches lesen der Daten
                    Program.hErrorStateA = comm.sendGetErrorStateRequest("a");
                    // The replies replace the cached maps as they are. An empty reply makes the
                    // Count checks below skip that block, so the fields keep their last text.
                    Program.hMeasureValuesA = comm.sendGetMeasureValuesRequest("a");

                    if (Program.hMeasureValuesA.Count > 0)
                    {
                        // Benzinmenge anzeigen
                        double dPet = Convert.ToDouble(Program.hMeasureValuesA["pet_amount"].ToString());
                        dPet = dPet / 100.0;
                        lblBenzin_A.Text = string.Format("{0:0.00}", dPet);
                        lblBenzin_A.Invalidate();

                        // Gasmenge anzeigen
                        double dGas = Convert.ToDouble(Program.hMeasureValuesA["gas_amount"].ToString());
                        dGas = dGas / 100.0;
                        lblGas_A.Text = string.Format("{0:0.00}", dGas);
                        lblGas_A.Invalidate();

                        // Fehlerquote
                        dPet = Convert.ToDouble(Program.hMeasureValuesA["diff_pet_gas"].ToString());
                        dPet = dPet / 10.0;                                                 //Fehlerquote hat 10 als Aufloesung
                        // Here the ratio is shown with its device scale of tenths: 57 is shown as
                        // 5.7 next to the % label.
                        txtFehlerquote_A.Text = string.Format("{0:0.0}", dPet);
                        txtFehlerquote_A.Invalidate();
                    }

                    if (Program.hErrorStateA.Count > 0)
                    {

                        // Fehleranzahl
                        this.txtFehleranzahl_A.Text = Program.hErrorStateA["curr_err_count"].ToString();
                        txtFehleranzahl_A.Invalidate();

                        // Fehlerzeit
                        lblFehlerzeit_A.Text = Program.hErrorStateA["curr_err_off_t"].ToString();
                        lblFehlerzeit_A.Invalidate();

                        // The raw seconds written to lblFehlerzeit_A just above are overwritten by
                        // strAbschaltzeit further down in the same call. Invalidate only queues a
                        // repaint, so only the final text is painted.
                        this.iAbschaltzeit_A = Convert.ToInt32(Program.hErrorStateA["curr_err_off_t"].ToString());

                        // Same rules as in AnzeigeAktualisieren. Because Text_03 is built from
                        // DateTime.Now on every poll, the shown end moment is recomputed each
                        // cycle from the device's elapsed seconds.
                        if (Convert.ToInt16(Program.hErrorStateA["curr_err_count"].ToString()) >= Convert.ToInt16(Program.hSettings1["max_err_count"].ToString()))
                        {
                            // nur interessant wenn MAX-Fehler Anzahl erreicht ist
                            if (iAbschaltzeit_A >= iErrOffTimeMax)
                            {
                                strAbschaltzeit = Program.Sprache.getText("AnzeigeAktualisieren.Text_02", "frmAktuell");
                            }
                            else if (iErrOffTimeMax > iAbschaltzeit_A)
                            {
                                DateTime date = DateTime.Now.AddSeconds(iErrOffTimeMax - iAbschaltzeit_A);
                                Dictionary<string, string> maps = new Dictionary<string, string>();
                                maps.Add("$Datum", date.ToLongDateString());
                                maps.Add("$Uhrzeit", date.ToShortTimeString());
                                strAbschaltzeit = Program.Sprache.getText("AnzeigeAktualisieren.Text_03", maps, "frmAktuell");
                            }
                        }
                        else
                            strAbschaltzeit = Program.Sprache.getText("AnzeigeAktualisieren.Text_01", "frmAktuell");

                        lblFehlerzeit_A.Text = strAbschaltzeit;
                        lblFehlerzeit_A.Invalidate();

                        // abgelaufene abschaltzeit anzeigen
                        lblZeit_A.Text = Program.MS2String(iAbschaltzeit_A * 1000);
                        lblZeit_A.Invalidate();
                    }

                    // Side B is fetched only after side A's fields are updated, using separate
                    // requests and the same empty-reply handling.
                    Program.hErrorStateB = comm.sendGetErrorStateRequest("b");
                    Program.hMeasureValuesB = comm.sendGetMeasureValuesRequest("b");
                    if (Program.hMeasureValuesB.Count > 0)
                    {

                        // Benzinmenge anzeigen
                        double dPet = Convert.ToDouble(Program.hMeasureValuesB["pet_amount"].ToString());
                        dPet = dPet / 100.0;
                        lblBenzin_B.Text = string.Format("{0:0.00}", dPet);
                        lblBenzin_B.Invalidate();

                        // Gasmenge anzeigen
                        double dGas = Convert.ToDouble(Program.hMeasureValuesB["gas_amount"].ToString());
                        dGas = dGas / 100.0;
                        lblGas_B.Text = string.Format("{0:0.00}", dGas);
                        lblGas_B.Invalidate();

                        // Fehlerquote
                        dPet = Convert.ToDouble(Program.hMeasureValuesB["diff_pet_gas"].ToString());
                        dPet = dPet / 10.0;
                        lblFehlerquote_B.Text = string.Format("{0:0.0}", dPet);
                        lblFehlerquote_B.Invalidate();

                    }
                    if (Program.hErrorStateB.Count > 0)
                    {

                        // Fehleranzahl
                        this.txtFehleranzahl_B.Text = Program.hErrorStateB["curr_err_count"].ToString();
                        txtFehleranzahl_B.Invalidate();

                        // Fehlerzeit
                        lblFehlerzeit_B.Text = Program.hErrorStateB["curr_err_off_t"].ToString();
                        lblFehlerzeit_B.Invalidate();

                        // Convert.ToInt32 is given the map value directly here, without the
                        // ToString used on side A.
                        this.iAbschaltzeit_B = Convert.ToInt32(Program.hErrorStateB["curr_err_off_t"]);

                        if (Convert.ToInt16(Program.hErrorStateB["curr_err_count"].ToString()) >= Convert.ToInt16(Program.hSettings1["max_err_count"].ToString()))
                        {
                            // nur interessant wenn MAX-Fehler Anzahl erreicht ist
                            if (iAbschaltzeit_B >= iErrOffTimeMax)
                            {
                                strAbschaltzeit = Program.Sprache.getText("AnzeigeAktualisieren.Text_02", "frmAktuell");
                            }
                            else if (iErrOffTimeMax > iAbschaltzeit_B)
                            {
                                DateTime date = DateTime.Now.AddSeconds(iErrOffTimeMax - iAbschaltzeit_B);

                                Dictionary<string, string> maps = new Dictionary<string, string>();
                                maps.Add("$Datum", date.ToLongDateString());
                                maps.Add("$Uhrzeit", date.ToShortTimeString());
                                strAbschaltzeit = Program.Sprache.getText("AnzeigeAktualisieren.Text_03", maps, "frmAktuell");
                            }
                        }
                        else
                            strAbschaltzeit = Program.Sprache.getText("AnzeigeAktualisieren.Text_01", "frmAktuell");

                        lblFehlerzeit_B.Text = strAbschaltzeit;
                        lblFehlerzeit_B.Invalidate();

                        lblZeit_B.Text = Program.MS2String(iAbschaltzeit_B * 1000);
                        lblZeit_B.Invalidate();
                    }
                    // This restart is reached only when the device is connected and no exception
                    // occurred; otherwise thWorker_RunWorkerCompleted restarts timer1.
                    // getSystemErrors then runs in the same cycle.
                    timer1.Start();
                    getSystemErrors();
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged here and no message is shown. The next cycle tries
                // again once RunWorkerCompleted restarts timer1.
                Program.writeLog(ex.Message + "\r\n" + ex.StackTrace, true);
            }
        }

        /// <summary>
        /// Writes side A's petrol pulse valency: it parses the box into hSettings1, sends the whole
        /// settings map, reads it back and shows the device's value. Program.AttemptCount is reset
        /// to 0 before the exchange, as in every handler here that talks to the device.
        /// </summary>
        private void btnBenzinGeber_A_Click(object sender, EventArgs e)
        {
            if (!Program.bDeviceConnected)
            {
                return;
            }

            timer1.Stop();
            Program.AttemptCount = 0;
            double fVal = 0;

            // Text that does not parse sends nothing. Polling resumes and the box keeps the user's
            // text.
            if (!uebernimmGeber(txtBenzinGeber_A, "pulse_valency_side_a_petrol"))
            {
                timer1.Start();
                return;
            }
            // The whole cached map is sent, so a value that another Geber box stored through its
            // Leave handler goes to the device along with this one.
            comm.sendSetSettings1Request(Program.hSettings1);
            // Reads the settings back once. An empty reply leaves the cache and the text as they are.
            if (!leseEinstellungen1Zurueck())
            {
                timer1.Start();
                return;
            }

            // The box ends up showing what the device returned, divided by 10, not the text that
            // was typed.
            fVal = Convert.ToDouble(Program.hSettings1["pulse_valency_side_a_petrol"].ToString());

            fVal = fVal / 10.0;
            this.txtBenzinGeber_A.Text = fVal.ToString("F1");
            txtBenzinGeber_A.Invalidate();

            timer1.Start();

        }

        /// <summary>
        /// Side B petrol variant of btnBenzinGeber_A_Click, with the same steps and exits.
        /// </summary>
        private void btnBezingeber_B_Click(object sender, EventArgs e)
        {
            if (!Program.bDeviceConnected)
            {
                return;
            }

            timer1.Stop();
            Program.AttemptCount = 0;
            double fVal = 0;

            if (!uebernimmGeber(txtBenzinGeber_B, "pulse_valency_side_b_petrol"))
            {
                timer1.Start();
                return;
            }
            comm.sendSetSettings1Request(Program.hSettings1);
            if (!leseEinstellungen1Zurueck())
            {
                timer1.Start();
                return;
            }

            fVal = Convert.ToDouble(Program.hSettings1["pulse_valency_side_b_petrol"].ToString());

            fVal = fVal / 10.0;
            this.txtBenzinGeber_B.Text = fVal.ToString("F1");
            txtBenzinGeber_B.Invalidate();

            timer1.Start();
        }

        /// <summary>
        /// Clears side A's error count and elapsed off time, sends the error-state map and replaces
        /// the cache with the reply. The fields show the new values on the next poll, not here.
        /// </summary>
        private void btnFehleranzahlreset_A_Click(object sender, EventArgs e)
        {
            if (!Program.bDeviceConnected)
            {
                return;
            }

            timer1.Stop();
            Program.AttemptCount = 0;

            Program.hErrorStateA["curr_err_count"] = 0;
            Program.hErrorStateA["curr_err_off_t"] = 0;

            // The read-back is stored without an empty check. The next poll's request replaces it
            // again anyway.
            comm.sendSetErrorStateRequest(Program.hErrorStateA);
            Program.hErrorStateA = comm.sendGetErrorStateRequest("a");

            timer1.Start();
        }

        /// <summary>
        /// Side B counterpart of btnFehleranzahlreset_A_Click.
        /// </summary>
        private void btnFehleranzahlreset_B_Click(object sender, EventArgs e)
        {
            if (!Program.bDeviceConnected)
            {
                return;
            }

            timer1.Stop();
            Program.AttemptCount = 0;

            Program.hErrorStateB["curr_err_count"] = 0;
            Program.hErrorStateB["curr_err_off_t"] = 0;

            comm.sendSetErrorStateRequest(Program.hErrorStateB);
            Program.hErrorStateB = comm.sendGetErrorStateRequest("b");

            timer1.Start();
        }

        /// <summary>
        /// Adds one error to side A's count by hand and writes the map to the device.
        /// </summary>
        private void btnFehleranzahlsetzen_A_Click(object sender, EventArgs e)
        {
            int iErrCount = 0;

            if (!Program.bDeviceConnected)
            {
                return;
            }

            timer1.Stop();
            Program.AttemptCount = 0;
            // The cached count is parsed from its text form and increased by one.
            iErrCount = int.Parse(Program.hErrorStateA["curr_err_count"].ToString()) + 1;
            Program.hErrorStateA["curr_err_count"] = iErrCount;

            // Only reaching the maximum exactly resets the elapsed off time. With max_err_count 3,
            // going from 2 to 3 sets curr_err_off_t to 0, while going from 3 to 4 leaves it as it
            // is.
            if (iErrCount == Convert.ToInt16(Program.hSettings1["max_err_count"]))
            {
                Program.hErrorStateA["curr_err_off_t"] = 0;
            }

            comm.sendSetErrorStateRequest(Program.hErrorStateA);
            Program.hErrorStateA = comm.sendGetErrorStateRequest("a");

            timer1.Start();
        }

        /// <summary>
        /// Side B counterpart of btnFehleranzahlsetzen_A_Click.
        /// </summary>
        private void btnFehleranzahlsetzen_B_Click(object sender, EventArgs e)
        {
            int iErrCount = 0;

            if (!Program.bDeviceConnected)
            {
                return;
            }

            timer1.Stop();
            Program.AttemptCount = 0;
            iErrCount = int.Parse(Program.hErrorStateB["curr_err_count"].ToString()) + 1;
            Program.hErrorStateB["curr_err_count"] = iErrCount;

            if (iErrCount == Convert.ToInt16(Program.hSettings1["max_err_count"]))
            {
                Program.hErrorStateB["curr_err_off_t"] = 0;
            }

            comm.sendSetErrorStateRequest(Program.hErrorStateB);
            Program.hErrorStateB = comm.sendGetErrorStateRequest("b");

            timer1.Start();
        }

        /// <summary>
        /// Lets the user set side A's elapsed off time through the frmFehlerzeit dialog, which
        /// returns text of the form hours:minutes. Nothing is sent unless the dialog sets OK.
        /// </summary>
        private void btnFehlerzeit_A_Click(object sender, EventArgs e)
        {
            if (!Program.bDeviceConnected)
            {
                return;
            }

            timer1.Stop();
            Program.AttemptCount = 0;

            frmFehlerzeit inputDialogBox = new frmFehlerzeit();
            inputDialogBox.ShowDialog();

            if (inputDialogBox.OK)
            {
                // Index 1 is read unconditionally, so Wert must contain a colon whenever OK is
                // set.
                string[] strAbschaltzeit = inputDialogBox.Wert.Split(':');

                long lHoures, lMinutes;
                // A part that fails to parse leaves 0, so "x:15" gives 0 hours and 15 minutes.
                long.TryParse(strAbschaltzeit[0], out lHoures);
                long.TryParse(strAbschaltzeit[1], out lMinutes);

                // Hours are capped at 256, and at exactly 256 the minutes are dropped, so the
                // largest value is 256 h, or 921600 s.
                if (lHoures > 256)
                {
                    lHoures = 256;
                }
                if (lHoures == 256 && lMinutes > 0)
                {
                    lMinutes = 0;
                }

                // Hours and minutes become seconds: "2:30" gives 2*3600 + 30*60 = 9000 s.
                Program.hErrorStateA["curr_err_off_t"] = lHoures * 3600 + lMinutes * 60;
                comm.sendSetErrorStateRequest(Program.hErrorStateA);
                Program.hErrorStateA = comm.sendGetErrorStateRequest("a");
            }
            timer1.Start();
        }

        /// <summary>
        /// Side B counterpart of btnFehlerzeit_A_Click. It parses into int instead of long, which
        /// holds the same capped range.
        /// </summary>
        private void btnFehlerzeit_B_Click(object sender, EventArgs e)
        {
            if (!Program.bDeviceConnected)
            {
                return;
            }

            timer1.Stop();
            Program.AttemptCount = 0;

            frmFehlerzeit inputDialogBox = new frmFehlerzeit();
            inputDialogBox.ShowDialog();

            if (inputDialogBox.OK)
            {
                string[] strAbschaltzeit = inputDialogBox.Wert.Split(':');

                int iHoures, iMinutes;
                int.TryParse(strAbschaltzeit[0], out iHoures);
                int.TryParse(strAbschaltzeit[1], out iMinutes);

                if (iHoures > 256)
                {
                    iHoures = 256;
                }
                if (iHoures == 256 && iMinutes > 0)
                {
                    iMinutes = 0;
                }

                Program.hErrorStateB["curr_err_off_t"] = iHoures * 3600 + iMinutes * 60;
                comm.sendSetErrorStateRequest(Program.hErrorStateB);
                Program.hErrorStateB = comm.sendGetErrorStateRequest("b");
            }
            timer1.Start();
        }

        /// <summary>
        /// Side A gas variant of btnBenzinGeber_A_Click, writing pulse_valency_side_a_gas.
        /// </summary>
        private void btnGasGeber_A_Click(object sender, EventArgs e)
        {
            if (!Program.bDeviceConnected)
            {
                return;
            }

            timer1.Stop();
            Program.AttemptCount = 0;
            double fVal = 0;

            if (!uebernimmGeber(txtGasGeber_A, "pulse_valency_side_a_gas"))
            {
                timer1.Start();
                return;
            }
            comm.sendSetSettings1Request(Program.hSettings1);
            if (!leseEinstellungen1Zurueck())
            {
                timer1.Start();
                return;
            }

            fVal = Convert.ToDouble(Program.hSettings1["pulse_valency_side_a_gas"].ToString());

            fVal = fVal / 10.0;
            this.txtGasGeber_A.Text = fVal.ToString("F1");
            txtGasGeber_A.Invalidate();

            timer1.Start();
        }

        /// <summary>
        /// Side B gas variant of btnBenzinGeber_A_Click, writing pulse_valency_side_b_gas.
        /// </summary>
        private void btnGasgeber_B_Click(object sender, EventArgs e)
        {
            if (!Program.bDeviceConnected)
            {
                return;
            }

            timer1.Stop();
            Program.AttemptCount = 0;
            double fVal = 0;

            if (!uebernimmGeber(txtGasGeber_B, "pulse_valency_side_b_gas"))
            {
                timer1.Start();
                return;
            }
            comm.sendSetSettings1Request(Program.hSettings1);
            if (!leseEinstellungen1Zurueck())
            {
                timer1.Start();
                return;
            }

            fVal = Convert.ToDouble(Program.hSettings1["pulse_valency_side_b_gas"].ToString());

            fVal = fVal / 10.0;
            this.txtGasGeber_B.Text = fVal.ToString("F1");
            txtGasGeber_B.Invalidate();

            timer1.Start();
        }

        /// <summary>
        /// Frees the serial connector before the designer components and the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check and the reset to null let a second Dispose call pass without touching
            // the connector again. This runs whether or not disposing is true.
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

        private void frmAktuell_ParentChanged(object sender, EventArgs e)
        {
            if (this.Parent == null)
                return;
        }

        /// <summary>
        /// Builds and places the two side panels, each with petrol, gas and error groups, and wires
        /// the click, hover, enter and leave handlers. timer1 gets its 500 ms interval here. The
        /// pulse boxes start in Komma mode until guiTimer_Tick checks the culture. The error-count
        /// boxes are read-only, so the user changes counts only through the buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.gpSeiteA = new System.Windows.Forms.GroupBox();
            this.grpBenzin_A = new DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox();
            this.lblBenzinmengeA = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.lblBenzingeberA = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.txtBenzinGeber_A = new DRAVOVIK.Controls.Texte.DRAVOVIKTextBox();
            this.btnBenzinGeber_A = new DRAVOVIK.Controls.Buttons.DRAVOVIKButton();
            this.lblBenzin_A = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.aCoMLabel6 = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.grpGas_A = new DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox();
            this.lblGasgeberA = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.txtGasGeber_A = new DRAVOVIK.Controls.Texte.DRAVOVIKTextBox();
            this.btnGasGeber_A = new DRAVOVIK.Controls.Buttons.DRAVOVIKButton();
            this.lblGasmengeA = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.lblGas_A = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.aCoMLabel7 = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.grpFehler_A = new DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox();
            this.lblFehlerzahlA = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.txtFehleranzahl_A = new DRAVOVIK.Controls.Texte.DRAVOVIKTextBox();
            this.btnFehleranzahlsetzen_A = new DRAVOVIK.Controls.Buttons.DRAVOVIKButton();
            this.lblZeit_A = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.lblFehlerquoteA = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.lblFehlerzeit_A = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.txtFehlerquote_A = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.lblGasrückführungA = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.aCoMLabel10 = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.btnFehleranzahlreset_A = new DRAVOVIK.Controls.Buttons.DRAVOVIKButton();
            this.lblFehlerzeitA = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.btnFehlerzeit_A = new DRAVOVIK.Controls.Buttons.DRAVOVIKButton();
            this.gpSeiteB = new System.Windows.Forms.GroupBox();
            this.grpFehler_B = new DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox();
            this.lblFehlerquoteB = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.btnFehleranzahlsetzen_B = new DRAVOVIK.Controls.Buttons.DRAVOVIKButton();
            this.lblFehlerzahlB = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.txtFehleranzahl_B = new DRAVOVIK.Controls.Texte.DRAVOVIKTextBox();
            this.lblZeit_B = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.lblFehlerzeit_B = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.lblFehlerquote_B = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.lblGasrückführungB = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.aCoMLabel8 = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.btnFehleranzahlreset_B = new DRAVOVIK.Controls.Buttons.DRAVOVIKButton();
            this.lblFehlerzeitB = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.btnFehlerzeit_B = new DRAVOVIK.Controls.Buttons.DRAVOVIKButton();
            this.grpBenzin_B = new DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox();
            this.btnBezingeber_B = new DRAVOVIK.Controls.Buttons.DRAVOVIKButton();
            this.lblBenzingeberB = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.txtBenzinGeber_B = new DRAVOVIK.Controls.Texte.DRAVOVIKTextBox();
            this.lblBenzinmengeB = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.lblBenzin_B = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.aCoMLabel18 = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.grpGas_B = new DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox();
            this.lblGasmengeB = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.lblGasgeberB = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.txtGasGeber_B = new DRAVOVIK.Controls.Texte.DRAVOVIKTextBox();
            this.btnGasgeber_B = new DRAVOVIK.Controls.Buttons.DRAVOVIKButton();
            this.lblGas_B = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.aCoMLabel15 = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.lblMessage_A = new System.Windows.Forms.Label();
            this.guiTimer = new System.Windows.Forms.Timer(this.components);
            this.gpSeiteA.SuspendLayout();
            this.grpBenzin_A.SuspendLayout();
            this.grpGas_A.SuspendLayout();
            this.grpFehler_A.SuspendLayout();
            this.gpSeiteB.SuspendLayout();
            this.grpFehler_B.SuspendLayout();
            this.grpBenzin_B.SuspendLayout();
            this.grpGas_B.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // gpSeiteA
            // 
            this.gpSeiteA.Controls.Add(this.grpBenzin_A);
            this.gpSeiteA.Controls.Add(this.grpGas_A);
            this.gpSeiteA.Controls.Add(this.grpFehler_A);
            this.gpSeiteA.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpSeiteA.Location = new System.Drawing.Point(8, 8);
            this.gpSeiteA.Name = "gpSeiteA";
            this.gpSeiteA.Size = new System.Drawing.Size(580, 240);
            this.gpSeiteA.TabIndex = 41;
            this.gpSeiteA.TabStop = false;
            this.gpSeiteA.Text = "Seite A";
            // 
            // grpBenzin_A
            // 
            this.grpBenzin_A.AllowDrop = true;
            this.grpBenzin_A.Controls.Add(this.lblBenzinmengeA);
            this.grpBenzin_A.Controls.Add(this.lblBenzingeberA);
            this.grpBenzin_A.Controls.Add(this.txtBenzinGeber_A);
            this.grpBenzin_A.Controls.Add(this.btnBenzinGeber_A);
            this.grpBenzin_A.Controls.Add(this.lblBenzin_A);
            this.grpBenzin_A.Controls.Add(this.aCoMLabel6);
            this.grpBenzin_A.EventManager = null;
            this.grpBenzin_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grpBenzin_A.Location = new System.Drawing.Point(10, 23);
            this.grpBenzin_A.Name = "grpBenzin_A";
            this.grpBenzin_A.Size = new System.Drawing.Size(273, 83);
            this.grpBenzin_A.TabIndex = 35;
            this.grpBenzin_A.TabStop = false;
            this.grpBenzin_A.Text = "aCoMGroupBox3";
            // 
            // lblBenzinmengeA
            // 
            this.lblBenzinmengeA.EventManager = null;
            this.lblBenzinmengeA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBenzinmengeA.Location = new System.Drawing.Point(6, 23);
            this.lblBenzinmengeA.Name = "lblBenzinmengeA";
            this.lblBenzinmengeA.Size = new System.Drawing.Size(134, 13);
            this.lblBenzinmengeA.TabIndex = 15;
            this.lblBenzinmengeA.Text = "Benzinmenge:";
            this.lblBenzinmengeA.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblBenzingeberA
            // 
            this.lblBenzingeberA.EventManager = null;
            this.lblBenzingeberA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBenzingeberA.Location = new System.Drawing.Point(6, 53);
            this.lblBenzingeberA.Name = "lblBenzingeberA";
            this.lblBenzingeberA.Size = new System.Drawing.Size(134, 17);
            this.lblBenzingeberA.TabIndex = 6;
            this.lblBenzingeberA.Text = "Benzingeber:";
            this.lblBenzingeberA.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtBenzinGeber_A
            // 
            this.txtBenzinGeber_A.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txtBenzinGeber_A.AutoMarkieren = true;
            this.txtBenzinGeber_A.BackColor = System.Drawing.SystemColors.Window;
            this.txtBenzinGeber_A.DezimalZeichen = DRAVOVIK.Controls.Texte.DezimalZeichenStates.Komma;
            this.txtBenzinGeber_A.EventManager = null;
            this.txtBenzinGeber_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBenzinGeber_A.Location = new System.Drawing.Point(143, 50);
            this.txtBenzinGeber_A.MinimumSize = new System.Drawing.Size(50, 20);
            this.txtBenzinGeber_A.Name = "txtBenzinGeber_A";
            this.txtBenzinGeber_A.Size = new System.Drawing.Size(50, 20);
            this.txtBenzinGeber_A.TabIndex = 1;
            this.txtBenzinGeber_A.Validation = DRAVOVIK.Controls.Texte.ValidationStates.Zahl_positiv;
            this.txtBenzinGeber_A.Enter += new System.EventHandler(this.txtBenzinGeber_A_Enter);
            this.txtBenzinGeber_A.Leave += new System.EventHandler(this.txtBenzinGeber_A_Leave);
            // 
            // btnBenzinGeber_A
            // 
            this.btnBenzinGeber_A.BorderStyle = DRAVOVIK.Controls.Buttons.BorderStates.erhaben;
            this.btnBenzinGeber_A.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnBenzinGeber_A.EnableClick = true;
            this.btnBenzinGeber_A.EnableEnabled = true;
            this.btnBenzinGeber_A.EnableHover = true;
            this.btnBenzinGeber_A.EventManager = null;
            this.btnBenzinGeber_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBenzinGeber_A.ImageAppearance = DRAVOVIK.Controls.Buttons.ImageAppearanceStates.einfach;
            this.btnBenzinGeber_A.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnBenzinGeber_A.Location = new System.Drawing.Point(199, 50);
            this.btnBenzinGeber_A.Name = "btnBenzinGeber_A";
            this.btnBenzinGeber_A.NotificationColor = System.Drawing.Color.Transparent;
            this.btnBenzinGeber_A.PrimärElement = DRAVOVIK.Controls.Buttons.PrimärElementStates.Text;
            this.btnBenzinGeber_A.Size = new System.Drawing.Size(60, 20);
            this.btnBenzinGeber_A.TabIndex = 2;
            this.btnBenzinGeber_A.Text = "setzen";
            this.btnBenzinGeber_A.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBenzinGeber_A.Click += new System.EventHandler(this.btnBenzinGeber_A_Click);
            this.btnBenzinGeber_A.MouseLeave += new System.EventHandler(this.btnBenzinGeber_A_MouseLeave);
            this.btnBenzinGeber_A.MouseHover += new System.EventHandler(this.btnBenzinGeber_A_MouseHover);
            // 
            // lblBenzin_A
            // 
            this.lblBenzin_A.EventManager = null;
            this.lblBenzin_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBenzin_A.Location = new System.Drawing.Point(143, 23);
            this.lblBenzin_A.Name = "lblBenzin_A";
            this.lblBenzin_A.Size = new System.Drawing.Size(50, 13);
            this.lblBenzin_A.TabIndex = 16;
            this.lblBenzin_A.Text = "0";
            this.lblBenzin_A.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // aCoMLabel6
            // 
            this.aCoMLabel6.AutoSize = true;
            this.aCoMLabel6.EventManager = null;
            this.aCoMLabel6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aCoMLabel6.Location = new System.Drawing.Point(199, 23);
            this.aCoMLabel6.Name = "aCoMLabel6";
            this.aCoMLabel6.Size = new System.Drawing.Size(9, 13);
            this.aCoMLabel6.TabIndex = 17;
            this.aCoMLabel6.Text = "l";
            // 
            // grpGas_A
            // 
            this.grpGas_A.AllowDrop = true;
            this.grpGas_A.Controls.Add(this.lblGasgeberA);
            this.grpGas_A.Controls.Add(this.txtGasGeber_A);
            this.grpGas_A.Controls.Add(this.btnGasGeber_A);
            this.grpGas_A.Controls.Add(this.lblGasmengeA);
            this.grpGas_A.Controls.Add(this.lblGas_A);
            this.grpGas_A.Controls.Add(this.aCoMLabel7);
            this.grpGas_A.EventManager = null;
            this.grpGas_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grpGas_A.Location = new System.Drawing.Point(301, 23);
            this.grpGas_A.Name = "grpGas_A";
            this.grpGas_A.Size = new System.Drawing.Size(269, 83);
            this.grpGas_A.TabIndex = 34;
            this.grpGas_A.TabStop = false;
            this.grpGas_A.Text = "aCoMGroupBox2";
            // 
            // lblGasgeberA
            // 
            this.lblGasgeberA.EventManager = null;
            this.lblGasgeberA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGasgeberA.Location = new System.Drawing.Point(6, 53);
            this.lblGasgeberA.Name = "lblGasgeberA";
            this.lblGasgeberA.Size = new System.Drawing.Size(121, 17);
            this.lblGasgeberA.TabIndex = 8;
            this.lblGasgeberA.Text = "Gasgeber:";
            this.lblGasgeberA.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtGasGeber_A
            // 
            this.txtGasGeber_A.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txtGasGeber_A.AutoMarkieren = true;
            this.txtGasGeber_A.BackColor = System.Drawing.SystemColors.Window;
            this.txtGasGeber_A.DezimalZeichen = DRAVOVIK.Controls.Texte.DezimalZeichenStates.Komma;
            this.txtGasGeber_A.EventManager = null;
            this.txtGasGeber_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGasGeber_A.Location = new System.Drawing.Point(136, 50);
            this.txtGasGeber_A.MinimumSize = new System.Drawing.Size(50, 20);
            this.txtGasGeber_A.Name = "txtGasGeber_A";
            this.txtGasGeber_A.Size = new System.Drawing.Size(50, 20);
            this.txtGasGeber_A.TabIndex = 3;
            this.txtGasGeber_A.Validation = DRAVOVIK.Controls.Texte.ValidationStates.Zahl_positiv;
            this.txtGasGeber_A.Enter += new System.EventHandler(this.txtGasGeber_A_Enter);
            this.txtGasGeber_A.Leave += new System.EventHandler(this.txtGasGeber_A_Leave);
            // 
            // btnGasGeber_A
            // 
            this.btnGasGeber_A.BorderStyle = DRAVOVIK.Controls.Buttons.BorderStates.erhaben;
            this.btnGasGeber_A.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnGasGeber_A.EnableClick = true;
            this.btnGasGeber_A.EnableEnabled = true;
            this.btnGasGeber_A.EnableHover = true;
            this.btnGasGeber_A.EventManager = null;
            this.btnGasGeber_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGasGeber_A.ImageAppearance = DRAVOVIK.Controls.Buttons.ImageAppearanceStates.einfach;
            this.btnGasGeber_A.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnGasGeber_A.Location = new System.Drawing.Point(192, 50);
            this.btnGasGeber_A.Name = "btnGasGeber_A";
            this.btnGasGeber_A.NotificationColor = System.Drawing.Color.Transparent;
            this.btnGasGeber_A.PrimärElement = DRAVOVIK.Controls.Buttons.PrimärElementStates.Text;
            this.btnGasGeber_A.Size = new System.Drawing.Size(60, 20);
            this.btnGasGeber_A.TabIndex = 4;
            this.btnGasGeber_A.Text = "setzen";
            this.btnGasGeber_A.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnGasGeber_A.Click += new System.EventHandler(this.btnGasGeber_A_Click);
            this.btnGasGeber_A.MouseLeave += new System.EventHandler(this.btnGasGeber_A_MouseLeave);
            this.btnGasGeber_A.MouseHover += new System.EventHandler(this.btnGasGeber_A_MouseHover);
            // 
            // lblGasmengeA
            // 
            this.lblGasmengeA.EventManager = null;
            this.lblGasmengeA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGasmengeA.Location = new System.Drawing.Point(6, 23);
            this.lblGasmengeA.Name = "lblGasmengeA";
            this.lblGasmengeA.Size = new System.Drawing.Size(121, 13);
            this.lblGasmengeA.TabIndex = 18;
            this.lblGasmengeA.Text = "Gasmenge:";
            this.lblGasmengeA.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblGas_A
            // 
            this.lblGas_A.EventManager = null;
            this.lblGas_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGas_A.Location = new System.Drawing.Point(136, 23);
            this.lblGas_A.Name = "lblGas_A";
            this.lblGas_A.Size = new System.Drawing.Size(50, 13);
            this.lblGas_A.TabIndex = 19;
            this.lblGas_A.Text = "0";
            this.lblGas_A.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // aCoMLabel7
            // 
            this.aCoMLabel7.AutoSize = true;
            this.aCoMLabel7.EventManager = null;
            this.aCoMLabel7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aCoMLabel7.Location = new System.Drawing.Point(192, 23);
            this.aCoMLabel7.Name = "aCoMLabel7";
            this.aCoMLabel7.Size = new System.Drawing.Size(9, 13);
            this.aCoMLabel7.TabIndex = 20;
            this.aCoMLabel7.Text = "l";
            // 
            // grpFehler_A
            // 
            this.grpFehler_A.AllowDrop = true;
            this.grpFehler_A.Controls.Add(this.lblFehlerzahlA);
            this.grpFehler_A.Controls.Add(this.txtFehleranzahl_A);
            this.grpFehler_A.Controls.Add(this.btnFehleranzahlsetzen_A);
            this.grpFehler_A.Controls.Add(this.lblZeit_A);
            this.grpFehler_A.Controls.Add(this.lblFehlerquoteA);
            this.grpFehler_A.Controls.Add(this.lblFehlerzeit_A);
            this.grpFehler_A.Controls.Add(this.txtFehlerquote_A);
            this.grpFehler_A.Controls.Add(this.lblGasrückführungA);
            this.grpFehler_A.Controls.Add(this.aCoMLabel10);
            this.grpFehler_A.Controls.Add(this.btnFehleranzahlreset_A);
            this.grpFehler_A.Controls.Add(this.lblFehlerzeitA);
            this.grpFehler_A.Controls.Add(this.btnFehlerzeit_A);
            this.grpFehler_A.EventManager = null;
            this.grpFehler_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grpFehler_A.Location = new System.Drawing.Point(10, 112);
            this.grpFehler_A.Name = "grpFehler_A";
            this.grpFehler_A.Size = new System.Drawing.Size(560, 115);
            this.grpFehler_A.TabIndex = 33;
            this.grpFehler_A.TabStop = false;
            this.grpFehler_A.Text = "aCoMGroupBox1";
            // 
            // lblFehlerzahlA
            // 
            this.lblFehlerzahlA.AutoEllipsis = true;
            this.lblFehlerzahlA.EventManager = null;
            this.lblFehlerzahlA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFehlerzahlA.Location = new System.Drawing.Point(9, 27);
            this.lblFehlerzahlA.Name = "lblFehlerzahlA";
            this.lblFehlerzahlA.Size = new System.Drawing.Size(132, 13);
            this.lblFehlerzahlA.TabIndex = 12;
            this.lblFehlerzahlA.Text = "Fehleranzahl:";
            this.lblFehlerzahlA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFehleranzahl_A
            // 
            this.txtFehleranzahl_A.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txtFehleranzahl_A.AutoMarkieren = true;
            this.txtFehleranzahl_A.BackColor = System.Drawing.SystemColors.Window;
            this.txtFehleranzahl_A.DezimalZeichen = DRAVOVIK.Controls.Texte.DezimalZeichenStates.Komma;
            this.txtFehleranzahl_A.EventManager = null;
            this.txtFehleranzahl_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFehleranzahl_A.Location = new System.Drawing.Point(143, 24);
            this.txtFehleranzahl_A.MinimumSize = new System.Drawing.Size(50, 20);
            this.txtFehleranzahl_A.Name = "txtFehleranzahl_A";
            this.txtFehleranzahl_A.ReadOnly = true;
            this.txtFehleranzahl_A.Size = new System.Drawing.Size(50, 20);
            this.txtFehleranzahl_A.TabIndex = 5;
            this.txtFehleranzahl_A.Validation = DRAVOVIK.Controls.Texte.ValidationStates.Zahl;
            this.txtFehleranzahl_A.Enter += new System.EventHandler(this.txtFehleranzahl_A_Enter);
            // 
            // btnFehleranzahlsetzen_A
            // 
            this.btnFehleranzahlsetzen_A.BorderStyle = DRAVOVIK.Controls.Buttons.BorderStates.erhaben;
            this.btnFehleranzahlsetzen_A.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnFehleranzahlsetzen_A.EnableClick = true;
            this.btnFehleranzahlsetzen_A.EnableEnabled = true;
            this.btnFehleranzahlsetzen_A.EnableHover = true;
            this.btnFehleranzahlsetzen_A.EventManager = null;
            this.btnFehleranzahlsetzen_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFehleranzahlsetzen_A.ImageAppearance = DRAVOVIK.Controls.Buttons.ImageAppearanceStates.einfach;
            this.btnFehleranzahlsetzen_A.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnFehleranzahlsetzen_A.Location = new System.Drawing.Point(199, 24);
            this.btnFehleranzahlsetzen_A.Name = "btnFehleranzahlsetzen_A";
            this.btnFehleranzahlsetzen_A.NotificationColor = System.Drawing.Color.Transparent;
            this.btnFehleranzahlsetzen_A.PrimärElement = DRAVOVIK.Controls.Buttons.PrimärElementStates.Text;
            this.btnFehleranzahlsetzen_A.Size = new System.Drawing.Size(60, 20);
            this.btnFehleranzahlsetzen_A.TabIndex = 6;
            this.btnFehleranzahlsetzen_A.Text = "setzen";
            this.btnFehleranzahlsetzen_A.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFehleranzahlsetzen_A.Click += new System.EventHandler(this.btnFehleranzahlsetzen_A_Click);
            this.btnFehleranzahlsetzen_A.MouseLeave += new System.EventHandler(this.btnFehleranzahlsetzen_A_MouseLeave);
            this.btnFehleranzahlsetzen_A.MouseHover += new System.EventHandler(this.btnFehleranzahlsetzen_A_MouseHover);
            // 
            // lblZeit_A
            // 
            this.lblZeit_A.EventManager = null;
            this.lblZeit_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblZeit_A.Location = new System.Drawing.Point(424, 24);
            this.lblZeit_A.Name = "lblZeit_A";
            this.lblZeit_A.Size = new System.Drawing.Size(56, 20);
            this.lblZeit_A.TabIndex = 32;
            this.lblZeit_A.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFehlerquoteA
            // 
            this.lblFehlerquoteA.EventManager = null;
            this.lblFehlerquoteA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFehlerquoteA.Location = new System.Drawing.Point(12, 58);
            this.lblFehlerquoteA.Name = "lblFehlerquoteA";
            this.lblFehlerquoteA.Size = new System.Drawing.Size(128, 13);
            this.lblFehlerquoteA.TabIndex = 21;
            this.lblFehlerquoteA.Text = "Fehlerquote:";
            this.lblFehlerquoteA.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblFehlerzeit_A
            // 
            this.lblFehlerzeit_A.AutoSize = true;
            this.lblFehlerzeit_A.EventManager = null;
            this.lblFehlerzeit_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFehlerzeit_A.Location = new System.Drawing.Point(146, 86);
            this.lblFehlerzeit_A.Name = "lblFehlerzeit_A";
            this.lblFehlerzeit_A.Size = new System.Drawing.Size(25, 13);
            this.lblFehlerzeit_A.TabIndex = 31;
            this.lblFehlerzeit_A.Text = "OK.";
            // 
            // txtFehlerquote_A
            // 
            this.txtFehlerquote_A.EventManager = null;
            this.txtFehlerquote_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFehlerquote_A.Location = new System.Drawing.Point(146, 58);
            this.txtFehlerquote_A.Name = "txtFehlerquote_A";
            this.txtFehlerquote_A.Size = new System.Drawing.Size(47, 13);
            this.txtFehlerquote_A.TabIndex = 22;
            this.txtFehlerquote_A.Text = "0";
            this.txtFehlerquote_A.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblGasrückführungA
            // 
            this.lblGasrückführungA.EventManager = null;
            this.lblGasrückführungA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGasrückführungA.Location = new System.Drawing.Point(6, 86);
            this.lblGasrückführungA.Name = "lblGasrückführungA";
            this.lblGasrückführungA.Size = new System.Drawing.Size(134, 13);
            this.lblGasrückführungA.TabIndex = 30;
            this.lblGasrückführungA.Text = "Gasrückführung:";
            this.lblGasrückführungA.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // aCoMLabel10
            // 
            this.aCoMLabel10.AutoSize = true;
            this.aCoMLabel10.EventManager = null;
            this.aCoMLabel10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aCoMLabel10.Location = new System.Drawing.Point(196, 58);
            this.aCoMLabel10.Name = "aCoMLabel10";
            this.aCoMLabel10.Size = new System.Drawing.Size(15, 13);
            this.aCoMLabel10.TabIndex = 23;
            this.aCoMLabel10.Text = "%";
            // 
            // btnFehleranzahlreset_A
            // 
            this.btnFehleranzahlreset_A.BorderStyle = DRAVOVIK.Controls.Buttons.BorderStates.erhaben;
            this.btnFehleranzahlreset_A.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnFehleranzahlreset_A.EnableClick = true;
            this.btnFehleranzahlreset_A.EnableEnabled = true;
            this.btnFehleranzahlreset_A.EnableHover = true;
            this.btnFehleranzahlreset_A.EventManager = null;
            this.btnFehleranzahlreset_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFehleranzahlreset_A.ImageAppearance = DRAVOVIK.Controls.Buttons.ImageAppearanceStates.einfach;
            this.btnFehleranzahlreset_A.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnFehleranzahlreset_A.Location = new System.Drawing.Point(265, 24);
            this.btnFehleranzahlreset_A.Name = "btnFehleranzahlreset_A";
            this.btnFehleranzahlreset_A.NotificationColor = System.Drawing.Color.Transparent;
            this.btnFehleranzahlreset_A.PrimärElement = DRAVOVIK.Controls.Buttons.PrimärElementStates.Text;
            this.btnFehleranzahlreset_A.Size = new System.Drawing.Size(78, 20);
            this.btnFehleranzahlreset_A.TabIndex = 7;
            this.btnFehleranzahlreset_A.Text = "reset";
            this.btnFehleranzahlreset_A.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFehleranzahlreset_A.Click += new System.EventHandler(this.btnFehleranzahlreset_A_Click);
            this.btnFehleranzahlreset_A.MouseLeave += new System.EventHandler(this.btnFehleranzahlreset_A_MouseLeave);
            this.btnFehleranzahlreset_A.MouseHover += new System.EventHandler(this.btnFehleranzahlreset_A_MouseHover);
            // 
            // lblFehlerzeitA
            // 
            this.lblFehlerzeitA.EventManager = null;
            this.lblFehlerzeitA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFehlerzeitA.Location = new System.Drawing.Point(349, 27);
            this.lblFehlerzeitA.Name = "lblFehlerzeitA";
            this.lblFehlerzeitA.Size = new System.Drawing.Size(69, 17);
            this.lblFehlerzeitA.TabIndex = 24;
            this.lblFehlerzeitA.Text = "Fehlerzeit:";
            this.lblFehlerzeitA.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnFehlerzeit_A
            // 
            this.btnFehlerzeit_A.BorderStyle = DRAVOVIK.Controls.Buttons.BorderStates.erhaben;
            this.btnFehlerzeit_A.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnFehlerzeit_A.EnableClick = true;
            this.btnFehlerzeit_A.EnableEnabled = true;
            this.btnFehlerzeit_A.EnableHover = true;
            this.btnFehlerzeit_A.EventManager = null;
            this.btnFehlerzeit_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFehlerzeit_A.ImageAppearance = DRAVOVIK.Controls.Buttons.ImageAppearanceStates.einfach;
            this.btnFehlerzeit_A.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnFehlerzeit_A.Location = new System.Drawing.Point(483, 24);
            this.btnFehlerzeit_A.Name = "btnFehlerzeit_A";
            this.btnFehlerzeit_A.NotificationColor = System.Drawing.Color.Transparent;
            this.btnFehlerzeit_A.PrimärElement = DRAVOVIK.Controls.Buttons.PrimärElementStates.Text;
            this.btnFehlerzeit_A.Size = new System.Drawing.Size(62, 20);
            this.btnFehlerzeit_A.TabIndex = 8;
            this.btnFehlerzeit_A.Text = "ändern";
            this.btnFehlerzeit_A.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFehlerzeit_A.Click += new System.EventHandler(this.btnFehlerzeit_A_Click);
            this.btnFehlerzeit_A.MouseLeave += new System.EventHandler(this.btnFehlerzeit_A_MouseLeave);
            this.btnFehlerzeit_A.MouseHover += new System.EventHandler(this.btnFehlerzeit_A_MouseHover);
            // 
            // gpSeiteB
            // 
            this.gpSeiteB.Controls.Add(this.grpFehler_B);
            this.gpSeiteB.Controls.Add(this.grpBenzin_B);
            this.gpSeiteB.Controls.Add(this.grpGas_B);
            this.gpSeiteB.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpSeiteB.Location = new System.Drawing.Point(8, 252);
            this.gpSeiteB.Name = "gpSeiteB";
            this.gpSeiteB.Size = new System.Drawing.Size(580, 240);
            this.gpSeiteB.TabIndex = 40;
            this.gpSeiteB.TabStop = false;
            this.gpSeiteB.Text = "Seite B";
            // 
            // grpFehler_B
            // 
            this.grpFehler_B.AllowDrop = true;
            this.grpFehler_B.Controls.Add(this.lblFehlerquoteB);
            this.grpFehler_B.Controls.Add(this.btnFehleranzahlsetzen_B);
            this.grpFehler_B.Controls.Add(this.lblFehlerzahlB);
            this.grpFehler_B.Controls.Add(this.txtFehleranzahl_B);
            this.grpFehler_B.Controls.Add(this.lblZeit_B);
            this.grpFehler_B.Controls.Add(this.lblFehlerzeit_B);
            this.grpFehler_B.Controls.Add(this.lblFehlerquote_B);
            this.grpFehler_B.Controls.Add(this.lblGasrückführungB);
            this.grpFehler_B.Controls.Add(this.aCoMLabel8);
            this.grpFehler_B.Controls.Add(this.btnFehleranzahlreset_B);
            this.grpFehler_B.Controls.Add(this.lblFehlerzeitB);
            this.grpFehler_B.Controls.Add(this.btnFehlerzeit_B);
            this.grpFehler_B.EventManager = null;
            this.grpFehler_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grpFehler_B.Location = new System.Drawing.Point(10, 112);
            this.grpFehler_B.Name = "grpFehler_B";
            this.grpFehler_B.Size = new System.Drawing.Size(560, 115);
            this.grpFehler_B.TabIndex = 58;
            this.grpFehler_B.TabStop = false;
            this.grpFehler_B.Text = "aCoMGroupBox4";
            // 
            // lblFehlerquoteB
            // 
            this.lblFehlerquoteB.EventManager = null;
            this.lblFehlerquoteB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFehlerquoteB.Location = new System.Drawing.Point(12, 58);
            this.lblFehlerquoteB.Name = "lblFehlerquoteB";
            this.lblFehlerquoteB.Size = new System.Drawing.Size(128, 13);
            this.lblFehlerquoteB.TabIndex = 55;
            this.lblFehlerquoteB.Text = "Fehlerquote:";
            this.lblFehlerquoteB.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnFehleranzahlsetzen_B
            // 
            this.btnFehleranzahlsetzen_B.BorderStyle = DRAVOVIK.Controls.Buttons.BorderStates.erhaben;
            this.btnFehleranzahlsetzen_B.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnFehleranzahlsetzen_B.EnableClick = true;
            this.btnFehleranzahlsetzen_B.EnableEnabled = true;
            this.btnFehleranzahlsetzen_B.EnableHover = true;
            this.btnFehleranzahlsetzen_B.EventManager = null;
            this.btnFehleranzahlsetzen_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFehleranzahlsetzen_B.ImageAppearance = DRAVOVIK.Controls.Buttons.ImageAppearanceStates.einfach;
            this.btnFehleranzahlsetzen_B.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnFehleranzahlsetzen_B.Location = new System.Drawing.Point(199, 24);
            this.btnFehleranzahlsetzen_B.Name = "btnFehleranzahlsetzen_B";
            this.btnFehleranzahlsetzen_B.NotificationColor = System.Drawing.Color.Transparent;
            this.btnFehleranzahlsetzen_B.PrimärElement = DRAVOVIK.Controls.Buttons.PrimärElementStates.Text;
            this.btnFehleranzahlsetzen_B.Size = new System.Drawing.Size(60, 20);
            this.btnFehleranzahlsetzen_B.TabIndex = 6;
            this.btnFehleranzahlsetzen_B.Text = "setzen";
            this.btnFehleranzahlsetzen_B.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFehleranzahlsetzen_B.Click += new System.EventHandler(this.btnFehleranzahlsetzen_B_Click);
            this.btnFehleranzahlsetzen_B.MouseLeave += new System.EventHandler(this.btnFehleranzahlsetzen_B_MouseLeave);
            this.btnFehleranzahlsetzen_B.MouseHover += new System.EventHandler(this.btnFehleranzahlsetzen_B_MouseHover);
            // 
            // lblFehlerzahlB
            // 
            this.lblFehlerzahlB.EventManager = null;
            this.lblFehlerzahlB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFehlerzahlB.Location = new System.Drawing.Point(11, 27);
            this.lblFehlerzahlB.Name = "lblFehlerzahlB";
            this.lblFehlerzahlB.Size = new System.Drawing.Size(130, 17);
            this.lblFehlerzahlB.TabIndex = 36;
            this.lblFehlerzahlB.Text = "Fehleranzahl:";
            this.lblFehlerzahlB.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtFehleranzahl_B
            // 
            this.txtFehleranzahl_B.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txtFehleranzahl_B.AutoMarkieren = true;
            this.txtFehleranzahl_B.BackColor = System.Drawing.SystemColors.Window;
            this.txtFehleranzahl_B.DezimalZeichen = DRAVOVIK.Controls.Texte.DezimalZeichenStates.Komma;
            this.txtFehleranzahl_B.EventManager = null;
            this.txtFehleranzahl_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFehleranzahl_B.Location = new System.Drawing.Point(143, 24);
            this.txtFehleranzahl_B.MinimumSize = new System.Drawing.Size(50, 20);
            this.txtFehleranzahl_B.Name = "txtFehleranzahl_B";
            this.txtFehleranzahl_B.ReadOnly = true;
            this.txtFehleranzahl_B.Size = new System.Drawing.Size(50, 20);
            this.txtFehleranzahl_B.TabIndex = 5;
            this.txtFehleranzahl_B.Validation = DRAVOVIK.Controls.Texte.ValidationStates.Zahl;
            this.txtFehleranzahl_B.Enter += new System.EventHandler(this.txtFehleranzahl_B_Enter);
            // 
            // lblZeit_B
            // 
            this.lblZeit_B.EventManager = null;
            this.lblZeit_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblZeit_B.Location = new System.Drawing.Point(424, 24);
            this.lblZeit_B.Name = "lblZeit_B";
            this.lblZeit_B.Size = new System.Drawing.Size(56, 20);
            this.lblZeit_B.TabIndex = 54;
            this.lblZeit_B.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFehlerzeit_B
            // 
            this.lblFehlerzeit_B.AutoSize = true;
            this.lblFehlerzeit_B.EventManager = null;
            this.lblFehlerzeit_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFehlerzeit_B.Location = new System.Drawing.Point(146, 86);
            this.lblFehlerzeit_B.Name = "lblFehlerzeit_B";
            this.lblFehlerzeit_B.Size = new System.Drawing.Size(25, 13);
            this.lblFehlerzeit_B.TabIndex = 53;
            this.lblFehlerzeit_B.Text = "OK.";
            // 
            // lblFehlerquote_B
            // 
            this.lblFehlerquote_B.EventManager = null;
            this.lblFehlerquote_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFehlerquote_B.Location = new System.Drawing.Point(143, 58);
            this.lblFehlerquote_B.Name = "lblFehlerquote_B";
            this.lblFehlerquote_B.Size = new System.Drawing.Size(50, 13);
            this.lblFehlerquote_B.TabIndex = 46;
            this.lblFehlerquote_B.Text = "0";
            this.lblFehlerquote_B.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblGasrückführungB
            // 
            this.lblGasrückführungB.EventManager = null;
            this.lblGasrückführungB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGasrückführungB.Location = new System.Drawing.Point(6, 86);
            this.lblGasrückführungB.Name = "lblGasrückführungB";
            this.lblGasrückführungB.Size = new System.Drawing.Size(134, 13);
            this.lblGasrückführungB.TabIndex = 52;
            this.lblGasrückführungB.Text = "Gasrückführung:";
            this.lblGasrückführungB.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // aCoMLabel8
            // 
            this.aCoMLabel8.AutoSize = true;
            this.aCoMLabel8.EventManager = null;
            this.aCoMLabel8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aCoMLabel8.Location = new System.Drawing.Point(196, 58);
            this.aCoMLabel8.Name = "aCoMLabel8";
            this.aCoMLabel8.Size = new System.Drawing.Size(15, 13);
            this.aCoMLabel8.TabIndex = 47;
            this.aCoMLabel8.Text = "%";
            // 
            // btnFehleranzahlreset_B
            // 
            this.btnFehleranzahlreset_B.BorderStyle = DRAVOVIK.Controls.Buttons.BorderStates.erhaben;
            this.btnFehleranzahlreset_B.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnFehleranzahlreset_B.EnableClick = true;
            this.btnFehleranzahlreset_B.EnableEnabled = true;
            this.btnFehleranzahlreset_B.EnableHover = true;
            this.btnFehleranzahlreset_B.EventManager = null;
            this.btnFehleranzahlreset_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFehleranzahlreset_B.ImageAppearance = DRAVOVIK.Controls.Buttons.ImageAppearanceStates.einfach;
            this.btnFehleranzahlreset_B.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnFehleranzahlreset_B.Location = new System.Drawing.Point(265, 24);
            this.btnFehleranzahlreset_B.Name = "btnFehleranzahlreset_B";
            this.btnFehleranzahlreset_B.NotificationColor = System.Drawing.Color.Transparent;
            this.btnFehleranzahlreset_B.PrimärElement = DRAVOVIK.Controls.Buttons.PrimärElementStates.Text;
            this.btnFehleranzahlreset_B.Size = new System.Drawing.Size(78, 20);
            this.btnFehleranzahlreset_B.TabIndex = 7;
            this.btnFehleranzahlreset_B.Text = "reset";
            this.btnFehleranzahlreset_B.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFehleranzahlreset_B.Click += new System.EventHandler(this.btnFehleranzahlreset_B_Click);
            this.btnFehleranzahlreset_B.MouseLeave += new System.EventHandler(this.btnFehleranzahlreset_B_MouseLeave);
            this.btnFehleranzahlreset_B.MouseHover += new System.EventHandler(this.btnFehleranzahlreset_B_MouseHover);
            // 
            // lblFehlerzeitB
            // 
            this.lblFehlerzeitB.EventManager = null;
            this.lblFehlerzeitB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFehlerzeitB.Location = new System.Drawing.Point(349, 27);
            this.lblFehlerzeitB.Name = "lblFehlerzeitB";
            this.lblFehlerzeitB.Size = new System.Drawing.Size(69, 17);
            this.lblFehlerzeitB.TabIndex = 48;
            this.lblFehlerzeitB.Text = "Fehlerzeit:";
            this.lblFehlerzeitB.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnFehlerzeit_B
            // 
            this.btnFehlerzeit_B.BorderStyle = DRAVOVIK.Controls.Buttons.BorderStates.erhaben;
            this.btnFehlerzeit_B.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnFehlerzeit_B.EnableClick = true;
            this.btnFehlerzeit_B.EnableEnabled = true;
            this.btnFehlerzeit_B.EnableHover = true;
            this.btnFehlerzeit_B.EventManager = null;
            this.btnFehlerzeit_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFehlerzeit_B.ImageAppearance = DRAVOVIK.Controls.Buttons.ImageAppearanceStates.einfach;
            this.btnFehlerzeit_B.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnFehlerzeit_B.Location = new System.Drawing.Point(483, 24);
            this.btnFehlerzeit_B.Name = "btnFehlerzeit_B";
            this.btnFehlerzeit_B.NotificationColor = System.Drawing.Color.Transparent;
            this.btnFehlerzeit_B.PrimärElement = DRAVOVIK.Controls.Buttons.PrimärElementStates.Text;
            this.btnFehlerzeit_B.Size = new System.Drawing.Size(62, 20);
            this.btnFehlerzeit_B.TabIndex = 8;
            this.btnFehlerzeit_B.Text = "ändern";
            this.btnFehlerzeit_B.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFehlerzeit_B.Click += new System.EventHandler(this.btnFehlerzeit_B_Click);
            this.btnFehlerzeit_B.MouseLeave += new System.EventHandler(this.btnFehlerzeit_B_MouseLeave);
            this.btnFehlerzeit_B.MouseHover += new System.EventHandler(this.btnFehlerzeit_B_MouseHover);
            // 
            // grpBenzin_B
            // 
            this.grpBenzin_B.AllowDrop = true;
            this.grpBenzin_B.Controls.Add(this.btnBezingeber_B);
            this.grpBenzin_B.Controls.Add(this.lblBenzingeberB);
            this.grpBenzin_B.Controls.Add(this.txtBenzinGeber_B);
            this.grpBenzin_B.Controls.Add(this.lblBenzinmengeB);
            this.grpBenzin_B.Controls.Add(this.lblBenzin_B);
            this.grpBenzin_B.Controls.Add(this.aCoMLabel18);
            this.grpBenzin_B.EventManager = null;
            this.grpBenzin_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grpBenzin_B.Location = new System.Drawing.Point(10, 23);
            this.grpBenzin_B.Name = "grpBenzin_B";
            this.grpBenzin_B.Size = new System.Drawing.Size(268, 83);
            this.grpBenzin_B.TabIndex = 60;
            this.grpBenzin_B.TabStop = false;
            this.grpBenzin_B.Text = "aCoMGroupBox6";
            // 
            // btnBezingeber_B
            // 
            this.btnBezingeber_B.BorderStyle = DRAVOVIK.Controls.Buttons.BorderStates.erhaben;
            this.btnBezingeber_B.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnBezingeber_B.EnableClick = true;
            this.btnBezingeber_B.EnableEnabled = true;
            this.btnBezingeber_B.EnableHover = true;
            this.btnBezingeber_B.EventManager = null;
            this.btnBezingeber_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBezingeber_B.ImageAppearance = DRAVOVIK.Controls.Buttons.ImageAppearanceStates.einfach;
            this.btnBezingeber_B.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnBezingeber_B.Location = new System.Drawing.Point(199, 50);
            this.btnBezingeber_B.Name = "btnBezingeber_B";
            this.btnBezingeber_B.NotificationColor = System.Drawing.Color.Transparent;
            this.btnBezingeber_B.PrimärElement = DRAVOVIK.Controls.Buttons.PrimärElementStates.Text;
            this.btnBezingeber_B.Size = new System.Drawing.Size(60, 20);
            this.btnBezingeber_B.TabIndex = 2;
            this.btnBezingeber_B.Text = "setzen";
            this.btnBezingeber_B.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBezingeber_B.Click += new System.EventHandler(this.btnBezingeber_B_Click);
            this.btnBezingeber_B.MouseLeave += new System.EventHandler(this.btnBezingeber_B_MouseLeave);
            this.btnBezingeber_B.MouseHover += new System.EventHandler(this.btnBezingeber_B_MouseHover);
            // 
            // lblBenzingeberB
            // 
            this.lblBenzingeberB.EventManager = null;
            this.lblBenzingeberB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBenzingeberB.Location = new System.Drawing.Point(6, 53);
            this.lblBenzingeberB.Name = "lblBenzingeberB";
            this.lblBenzingeberB.Size = new System.Drawing.Size(134, 17);
            this.lblBenzingeberB.TabIndex = 30;
            this.lblBenzingeberB.Text = "Benzingeber:";
            this.lblBenzingeberB.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtBenzinGeber_B
            // 
            this.txtBenzinGeber_B.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txtBenzinGeber_B.AutoMarkieren = true;
            this.txtBenzinGeber_B.BackColor = System.Drawing.SystemColors.Window;
            this.txtBenzinGeber_B.DezimalZeichen = DRAVOVIK.Controls.Texte.DezimalZeichenStates.Komma;
            this.txtBenzinGeber_B.EventManager = null;
            this.txtBenzinGeber_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBenzinGeber_B.Location = new System.Drawing.Point(143, 50);
            this.txtBenzinGeber_B.MinimumSize = new System.Drawing.Size(50, 20);
            this.txtBenzinGeber_B.Name = "txtBenzinGeber_B";
            this.txtBenzinGeber_B.Size = new System.Drawing.Size(50, 20);
            this.txtBenzinGeber_B.TabIndex = 1;
            this.txtBenzinGeber_B.Validation = DRAVOVIK.Controls.Texte.ValidationStates.Zahl_positiv;
            this.txtBenzinGeber_B.Enter += new System.EventHandler(this.txtBenzinGeber_B_Enter);
            this.txtBenzinGeber_B.Leave += new System.EventHandler(this.txtBenzinGeber_B_Leave);
            // 
            // lblBenzinmengeB
            // 
            this.lblBenzinmengeB.EventManager = null;
            this.lblBenzinmengeB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBenzinmengeB.Location = new System.Drawing.Point(6, 23);
            this.lblBenzinmengeB.Name = "lblBenzinmengeB";
            this.lblBenzinmengeB.Size = new System.Drawing.Size(134, 13);
            this.lblBenzinmengeB.TabIndex = 39;
            this.lblBenzinmengeB.Text = "Benzinmenge:";
            this.lblBenzinmengeB.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblBenzin_B
            // 
            this.lblBenzin_B.EventManager = null;
            this.lblBenzin_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBenzin_B.Location = new System.Drawing.Point(143, 23);
            this.lblBenzin_B.Name = "lblBenzin_B";
            this.lblBenzin_B.Size = new System.Drawing.Size(50, 13);
            this.lblBenzin_B.TabIndex = 40;
            this.lblBenzin_B.Text = "0";
            this.lblBenzin_B.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // aCoMLabel18
            // 
            this.aCoMLabel18.AutoSize = true;
            this.aCoMLabel18.EventManager = null;
            this.aCoMLabel18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aCoMLabel18.Location = new System.Drawing.Point(199, 23);
            this.aCoMLabel18.Name = "aCoMLabel18";
            this.aCoMLabel18.Size = new System.Drawing.Size(9, 13);
            this.aCoMLabel18.TabIndex = 41;
            this.aCoMLabel18.Text = "l";
            // 
            // grpGas_B
            // 
            this.grpGas_B.AllowDrop = true;
            this.grpGas_B.Controls.Add(this.lblGasmengeB);
            this.grpGas_B.Controls.Add(this.lblGasgeberB);
            this.grpGas_B.Controls.Add(this.txtGasGeber_B);
            this.grpGas_B.Controls.Add(this.btnGasgeber_B);
            this.grpGas_B.Controls.Add(this.lblGas_B);
            this.grpGas_B.Controls.Add(this.aCoMLabel15);
            this.grpGas_B.EventManager = null;
            this.grpGas_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grpGas_B.Location = new System.Drawing.Point(301, 23);
            this.grpGas_B.Name = "grpGas_B";
            this.grpGas_B.Size = new System.Drawing.Size(269, 83);
            this.grpGas_B.TabIndex = 59;
            this.grpGas_B.TabStop = false;
            this.grpGas_B.Text = "aCoMGroupBox5";
            // 
            // lblGasmengeB
            // 
            this.lblGasmengeB.EventManager = null;
            this.lblGasmengeB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGasmengeB.Location = new System.Drawing.Point(6, 23);
            this.lblGasmengeB.Name = "lblGasmengeB";
            this.lblGasmengeB.Size = new System.Drawing.Size(121, 13);
            this.lblGasmengeB.TabIndex = 42;
            this.lblGasmengeB.Text = "Gasmenge:";
            this.lblGasmengeB.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblGasgeberB
            // 
            this.lblGasgeberB.EventManager = null;
            this.lblGasgeberB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGasgeberB.Location = new System.Drawing.Point(6, 53);
            this.lblGasgeberB.Name = "lblGasgeberB";
            this.lblGasgeberB.Size = new System.Drawing.Size(121, 17);
            this.lblGasgeberB.TabIndex = 32;
            this.lblGasgeberB.Text = "Gasgeber:";
            this.lblGasgeberB.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtGasGeber_B
            // 
            this.txtGasGeber_B.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txtGasGeber_B.AutoMarkieren = true;
            this.txtGasGeber_B.BackColor = System.Drawing.SystemColors.Window;
            this.txtGasGeber_B.DezimalZeichen = DRAVOVIK.Controls.Texte.DezimalZeichenStates.Komma;
            this.txtGasGeber_B.EventManager = null;
            this.txtGasGeber_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGasGeber_B.Location = new System.Drawing.Point(136, 50);
            this.txtGasGeber_B.MinimumSize = new System.Drawing.Size(50, 20);
            this.txtGasGeber_B.Name = "txtGasGeber_B";
            this.txtGasGeber_B.Size = new System.Drawing.Size(50, 20);
            this.txtGasGeber_B.TabIndex = 3;
            this.txtGasGeber_B.Validation = DRAVOVIK.Controls.Texte.ValidationStates.Zahl_positiv;
            this.txtGasGeber_B.Enter += new System.EventHandler(this.txtGasGeber_B_Enter);
            this.txtGasGeber_B.Leave += new System.EventHandler(this.txtGasGeber_B_Leave);
            // 
            // btnGasgeber_B
            // 
            this.btnGasgeber_B.BorderStyle = DRAVOVIK.Controls.Buttons.BorderStates.erhaben;
            this.btnGasgeber_B.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnGasgeber_B.EnableClick = true;
            this.btnGasgeber_B.EnableEnabled = true;
            this.btnGasgeber_B.EnableHover = true;
            this.btnGasgeber_B.EventManager = null;
            this.btnGasgeber_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGasgeber_B.ImageAppearance = DRAVOVIK.Controls.Buttons.ImageAppearanceStates.einfach;
            this.btnGasgeber_B.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnGasgeber_B.Location = new System.Drawing.Point(192, 50);
            this.btnGasgeber_B.Name = "btnGasgeber_B";
            this.btnGasgeber_B.NotificationColor = System.Drawing.Color.Transparent;
            this.btnGasgeber_B.PrimärElement = DRAVOVIK.Controls.Buttons.PrimärElementStates.Text;
            this.btnGasgeber_B.Size = new System.Drawing.Size(60, 20);
            this.btnGasgeber_B.TabIndex = 4;
            this.btnGasgeber_B.Text = "setzen";
            this.btnGasgeber_B.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnGasgeber_B.Click += new System.EventHandler(this.btnGasgeber_B_Click);
            this.btnGasgeber_B.MouseLeave += new System.EventHandler(this.btnGasgeber_B_MouseLeave);
            this.btnGasgeber_B.MouseHover += new System.EventHandler(this.btnGasgeber_B_MouseHover);
            // 
            // lblGas_B
            // 
            this.lblGas_B.EventManager = null;
            this.lblGas_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGas_B.Location = new System.Drawing.Point(136, 23);
            this.lblGas_B.Name = "lblGas_B";
            this.lblGas_B.Size = new System.Drawing.Size(50, 13);
            this.lblGas_B.TabIndex = 43;
            this.lblGas_B.Text = "0";
            this.lblGas_B.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // aCoMLabel15
            // 
            this.aCoMLabel15.AutoSize = true;
            this.aCoMLabel15.EventManager = null;
            this.aCoMLabel15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aCoMLabel15.Location = new System.Drawing.Point(192, 23);
            this.aCoMLabel15.Name = "aCoMLabel15";
            this.aCoMLabel15.Size = new System.Drawing.Size(9, 13);
            this.aCoMLabel15.TabIndex = 44;
            this.aCoMLabel15.Text = "l";
            // 
            // lblMessage_A
            // 
            this.lblMessage_A.AutoSize = true;
            this.lblMessage_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage_A.ForeColor = System.Drawing.Color.Red;
            this.lblMessage_A.Location = new System.Drawing.Point(8, 506);
            this.lblMessage_A.Name = "lblMessage_A";
            this.lblMessage_A.Size = new System.Drawing.Size(49, 13);
            this.lblMessage_A.TabIndex = 39;
            this.lblMessage_A.Text = "message";
            // 
            // guiTimer
            // 
            this.guiTimer.Tick += new System.EventHandler(this.guiTimer_Tick);
            // 
            // frmAktuell
            // 
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(600, 539);
            this.ControlBox = false;
            this.Controls.Add(this.gpSeiteA);
            this.Controls.Add(this.gpSeiteB);
            this.Controls.Add(this.lblMessage_A);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAktuell";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.frmAktuell_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this._FormClosed);
            this.Load += new System.EventHandler(this.frmAktuell_Load);
            this.ParentChanged += new System.EventHandler(this.frmAktuell_ParentChanged);
            this.gpSeiteA.ResumeLayout(false);
            this.grpBenzin_A.ResumeLayout(false);
            this.grpBenzin_A.PerformLayout();
            this.grpGas_A.ResumeLayout(false);
            this.grpGas_A.PerformLayout();
            this.grpFehler_A.ResumeLayout(false);
            this.grpFehler_A.PerformLayout();
            this.gpSeiteB.ResumeLayout(false);
            this.grpFehler_B.ResumeLayout(false);
            this.grpFehler_B.PerformLayout();
            this.grpBenzin_B.ResumeLayout(false);
            this.grpBenzin_B.PerformLayout();
            this.grpGas_B.ResumeLayout(false);
            this.grpGas_B.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Language-change callback with the signature of Languages.LangChangeHandler; the
        /// constructor also calls it once. It fetches every caption of this form from
        /// Program.Sprache by key.
        /// </summary>
        private void setSprache(Languages Source, string oldLang, string newLang)
        {
            // Program.Sprache is replaced with a fresh resource from the language manager only
            // while it still reports the old language. Otherwise the current resource serves the
            // lookups.
            if (Program.Sprache.Sprache.Equals(oldLang))
            {
                Program.Sprache = Languages.MLLanguages.getRessource(true);
            }
            
            //Titel speichern
            this.Text = Program.Sprache.getText("frmAktuell.Titel", "frmAktuell");

            // Rest
            gpSeiteA.Text = Program.Sprache.getText("frmAktuell.tabPage1", "frmAktuell");
            gpSeiteB.Text = Program.Sprache.getText("frmAktuell.tabPage2", "frmAktuell");

            // Sides A and B share one key per caption, so both sides always show the same wording.
            lblBenzinmengeA.Text = Program.Sprache.getText("frmAktuell.lblBenzinmenge", "frmAktuell");
            lblBenzinmengeB.Text = Program.Sprache.getText("frmAktuell.lblBenzinmenge", "frmAktuell");
            lblGasmengeA.Text = Program.Sprache.getText("frmAktuell.lblGasmenge", "frmAktuell");
            lblGasmengeB.Text = Program.Sprache.getText("frmAktuell.lblGasmenge", "frmAktuell");
            lblBenzingeberA.Text = Program.Sprache.getText("frmAktuell.lblBenzingeber", "frmAktuell");
            lblBenzingeberB.Text = Program.Sprache.getText("frmAktuell.lblBenzingeber", "frmAktuell");
            lblGasgeberA.Text = Program.Sprache.getText("frmAktuell.lblGasgeber", "frmAktuell");
            lblGasgeberB.Text = Program.Sprache.getText("frmAktuell.lblGasgeber", "frmAktuell");
            lblFehlerquoteA.Text = Program.Sprache.getText("frmAktuell.lblFehlerquote", "frmAktuell");
            lblFehlerquoteB.Text = Program.Sprache.getText("frmAktuell.lblFehlerquote", "frmAktuell");
            lblFehlerzahlA.Text = Program.Sprache.getText("frmAktuell.lblFehlerzahl", "frmAktuell");
            lblFehlerzahlB.Text = Program.Sprache.getText("frmAktuell.lblFehlerzahl", "frmAktuell");
            lblFehlerzeitA.Text = Program.Sprache.getText("frmAktuell.lblFehlerzeit", "frmAktuell");
            lblFehlerzeitB.Text = Program.Sprache.getText("frmAktuell.lblFehlerzeit", "frmAktuell");
            lblGasrückführungA.Text = Program.Sprache.getText("frmAktuell.lblGasrückführung", "frmAktuell");
            lblGasrückführungB.Text = Program.Sprache.getText("frmAktuell.lblGasrückführung", "frmAktuell");

            btnBenzinGeber_A.Text = Program.Sprache.getText("frmAktuell.btnSetzen", "frmAktuell");
            btnBezingeber_B.Text = Program.Sprache.getText("frmAktuell.btnSetzen", "frmAktuell");
            btnGasGeber_A.Text = Program.Sprache.getText("frmAktuell.btnSetzen", "frmAktuell");
            btnGasgeber_B.Text = Program.Sprache.getText("frmAktuell.btnSetzen", "frmAktuell");
            btnFehleranzahlsetzen_A.Text = Program.Sprache.getText("frmAktuell.btnSetzen", "frmAktuell");
            btnFehleranzahlsetzen_B.Text = Program.Sprache.getText("frmAktuell.btnSetzen", "frmAktuell");
            btnFehleranzahlreset_A.Text = Program.Sprache.getText("frmAktuell.btnReset", "frmAktuell");
            btnFehleranzahlreset_B.Text = Program.Sprache.getText("frmAktuell.btnReset", "frmAktuell");
            btnFehlerzeit_A.Text = Program.Sprache.getText("frmAktuell.btnÄndern", "frmAktuell");
            btnFehlerzeit_B.Text = Program.Sprache.getText("frmAktuell.btnÄndern", "frmAktuell");

            this.grpBenzin_A.Text = Program.Sprache.getText("frmAktuell.grpBenzin_A", "frmAktuell");
            this.grpBenzin_B.Text = Program.Sprache.getText("frmAktuell.grpBenzin_B", "frmAktuell");
            this.grpGas_A.Text = Program.Sprache.getText("frmAktuell.grpGas_A", "frmAktuell");
            this.grpGas_B.Text = Program.Sprache.getText("frmAktuell.grpGas_B", "frmAktuell");
            this.grpFehler_A.Text = Program.Sprache.getText("frmAktuell.grpFehler_A", "frmAktuell");
            this.grpFehler_B.Text = Program.Sprache.getText("frmAktuell.grpFehler_B", "frmAktuell");

            // The notice text is set even when the label is hidden; guiTimer_Tick decides its
            // visibility.
            lblMessage_A.Text = Program.Sprache.getText("WithoutMonitoringAktiv", "frmMeldungen");
        }

        /// <summary>
        /// Pulswertigkeit und Pulsanteil holen
        /// </summary>
        private void LoadPulseValency()
        {
            // timer1 is held while the boxes are rewritten and started afterwards, even if it was
            // stopped before the call.
            timer1.Stop();
            if (Program.hSettings1.Count > 0)
            {
                double fVal = 0;

                // Each key is checked first, so a settings map without one valency leaves that box
                // unchanged instead of throwing.
                if (Program.hSettings1.ContainsKey("pulse_valency_side_a_petrol"))
                {
                    fVal = Convert.ToDouble(Program.hSettings1["pulse_valency_side_a_petrol"].ToString());
                    fVal = fVal / 10.0;
                    this.txtBenzinGeber_A.Text = fVal.ToString("F1");
                    txtBenzinGeber_A.Invalidate();
                }
                if (Program.hSettings1.ContainsKey("pulse_valency_side_a_gas"))
                {
                    fVal = Convert.ToDouble(Program.hSettings1["pulse_valency_side_a_gas"].ToString());
                    fVal = fVal / 10.0;
                    this.txtGasGeber_A.Text = fVal.ToString("F1");
                    txtGasGeber_A.Invalidate();
                }
                if (Program.hSettings1.ContainsKey("pulse_valency_side_b_petrol"))
                {
                    fVal = Convert.ToDouble(Program.hSettings1["pulse_valency_side_b_petrol"].ToString());
                    fVal = fVal / 10.0;
                    this.txtBenzinGeber_B.Text = fVal.ToString("F1");
                    txtBenzinGeber_B.Invalidate();
                }
                if (Program.hSettings1.ContainsKey("pulse_valency_side_b_gas"))
                {
                    fVal = Convert.ToDouble(Program.hSettings1["pulse_valency_side_b_gas"].ToString());
                    fVal = fVal / 10.0;
                    this.txtGasGeber_B.Text = fVal.ToString("F1");
                    txtGasGeber_B.Invalidate();
                }
            }
            timer1.Start();
        }

        /// <summary>
        /// Starts one poll cycle every time timer1 fires.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stopping the timer keeps it from firing again during the cycle until
            // AktualisiereGeraeteDaten or thWorker_RunWorkerCompleted starts it again.
            timer1.Stop();
            Program.AttemptCount = 0;
            // The worker itself only reports progress once; the device work happens in
            // thWorker_ProgressChanged.
            thWorker.RunWorkerAsync();
        }

        //=================================================================================
        // Aenderung Benzingeber
        //=================================================================================
        private void txtBenzinGeber_A_TextChanged(object sender, EventArgs e)
        {
            timer1.Stop();
        }

        //=================================================================================
        // Aenderung Gasgeber
        //=================================================================================
        private void txtGasGeber_A_TextChanged(object sender, EventArgs e)
        {
            timer1.Stop();
        }

        //=================================================================================
        // Aenderung Benzingeber
        //=================================================================================
        private void txtBenzingeber_B_TextChanged(object sender, EventArgs e)
        {
            timer1.Stop();
        }

        //=================================================================================
        // Aenderung Gasgeber
        //=================================================================================
        private void txtGasgeber_B_TextChanged(object sender, EventArgs e)
        {
            timer1.Stop();
        }

        /// <summary>
        /// Hovering over a button pauses polling, so no poll runs between pointing at the button
        /// and clicking it.
        /// </summary>
        private void btnBenzinGeber_A_MouseHover(object sender, EventArgs e)
        {
            timer1.Stop();
        }

        /// <summary>
        /// Leaving a button restarts timer1 unconditionally, which also resumes polling that was
        /// paused by entering a text box.
        /// </summary>
        private void btnBenzinGeber_A_MouseLeave(object sender, EventArgs e)
        {
            timer1.Start();
        }

        private void btnGasGeber_A_MouseHover(object sender, EventArgs e)
        {
            timer1.Stop();
        }

        private void btnGasGeber_A_MouseLeave(object sender, EventArgs e)
        {
            timer1.Start();
        }

        private void btnFehleranzahlsetzen_A_MouseHover(object sender, EventArgs e)
        {
            timer1.Stop();
        }

        private void btnFehleranzahlreset_A_MouseHover(object sender, EventArgs e)
        {
            timer1.Stop();
        }

        private void btnFehleranzahlreset_A_MouseLeave(object sender, EventArgs e)
        {
            timer1.Start();
        }

        private void btnFehleranzahlsetzen_A_MouseLeave(object sender, EventArgs e)
        {
            timer1.Start();
        }

        private void btnFehlerzeit_A_MouseHover(object sender, EventArgs e)
        {
            timer1.Stop();
        }

        private void btnFehlerzeit_A_MouseLeave(object sender, EventArgs e)
        {
            timer1.Start();
        }

        private void btnBezingeber_B_MouseHover(object sender, EventArgs e)
        {
            timer1.Stop();
        }

        private void btnBezingeber_B_MouseLeave(object sender, EventArgs e)
        {
            timer1.Start();
        }

        private void btnGasgeber_B_MouseHover(object sender, EventArgs e)
        {
            timer1.Stop();
        }

        private void btnGasgeber_B_MouseLeave(object sender, EventArgs e)
        {
            timer1.Start();
        }

        private void btnFehleranzahlsetzen_B_MouseHover(object sender, EventArgs e)
        {
            timer1.Stop();
        }

        private void btnFehleranzahlsetzen_B_MouseLeave(object sender, EventArgs e)
        {
            timer1.Start();
        }

        private void btnFehleranzahlreset_B_MouseHover(object sender, EventArgs e)
        {
            timer1.Stop();
        }

        private void btnFehleranzahlreset_B_MouseLeave(object sender, EventArgs e)
        {
            timer1.Start();
        }

        private void btnFehlerzeit_B_MouseHover(object sender, EventArgs e)
        {
            timer1.Stop();
        }

        private void btnFehlerzeit_B_MouseLeave(object sender, EventArgs e)
        {
            timer1.Start();
        }

        /// <summary>
        /// Asks the device for its overall state and hands each side's error code to
        /// Program.getSystemError. It then reports the resulting Program.bSystemError_A/B flags to
        /// the user.
        /// </summary>
        private void getSystemErrors()
        {

            try
            {
                // The reply replaces Program.hState. An empty reply skips the evaluation, and the
                // flags keep their earlier values.
                Program.hState = comm.sendStateRequest();

                if (Program.hState.Count > 0)
                {
                    if (Program.hState.ContainsKey("side_a_error"))
                    {
                        // The code for side A is passed together with the side letter, as the
                        // other requests in this form are.
                        Program.getSystemError(Program.hState["side_a_error"].ToString(), "a");
                    }
                    if (Program.hState.ContainsKey("side_b_error"))
                    {
                        Program.getSystemError(Program.hState["side_b_error"].ToString(), "b");
                    }
                }

                // A modal message appears only when a system error is present and
                // bSystemErrorDisplayed, cleared by the constructor, is still false. timer1 is
                // held while the message is open.
                if ((!Program.bSystemErrorDisplayed) && (Program.bSystemError_A || Program.bSystemError_B))
                {
                    timer1.Stop();
                    MessageBox.Show(Program.Sprache.getText("frmMeldungen.ThermischeUeberlastung", "frmMeldungen"));

                    // Once this is set, later cycles with an error go to the status-label branch
                    // instead; this cycle leaves the label unchanged.
                    Program.bSystemErrorDisplayed = true;
                    timer1.Start();
                }
                else
                {
                    if (Program.bSystemError_A || Program.bSystemError_B)
                    {
                        // Only an ST_VarecoPro MDI parent gets its status label coloured; under
                        // any other parent the error is not shown here.
                        var foo = this.MdiParent as ST_VarecoPro;
                        if (foo != null)
                        {
                            foo.toolStripStatusLabel1.ForeColor = System.Drawing.Color.Red;
                            foo.toolStripStatusLabel1.Text = Program.Sprache.getText("frmMeldungen.ThermischeUeberlastung_1", "frmMeldungen");
                        }
                    }
                    else
                    {
                        // Without an error on either side, the label returns to black with no
                        // text, which also clears a notice from an earlier cycle.
                        var foo = this.MdiParent as ST_VarecoPro;
                        if (foo != null)
                        {
                            foo.toolStripStatusLabel1.ForeColor = System.Drawing.Color.Black;
                            foo.toolStripStatusLabel1.Text = "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the refresh methods, this method shows failures in a message box rather
                // than logging them, on every cycle they occur.
                MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally
            {
            }
        }

        //=================================================================================
        // Formular wurde geoeffnet
        //=================================================================================
        private void frmAktuell_Load(object sender, EventArgs e)
        {
            // The worker is built on Load. Its three events form the timer-driven cycle: DoWork,
            // then ProgressChanged for the device work, then RunWorkerCompleted to resume the
            // timer.
            thWorker = new System.ComponentModel.BackgroundWorker()
            {
                WorkerReportsProgress = true,
                WorkerSupportsCancellation = true
            };
            thWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(thWorker_DoWork);
            thWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(thWorker_ProgressChanged);
            thWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(thWorker_RunWorkerCompleted);
        }

        /// <summary>
        /// Runs on a thread-pool thread and touches no controls and no device. It only reports
        /// progress once, so the real work is marshalled to the UI thread.
        /// </summary>
        private void thWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            int i = 0;

            // The loop body runs exactly once: i goes from 0 to 1 and progress 1 is reported.
            while (i != 1)
            {
                i++;
                thWorker.ReportProgress(i);
            }

            // CancelAsync only sets CancellationPending, which nothing here reads. The result 1 is
            // not used by RunWorkerCompleted.
            thWorker.CancelAsync();
            e.Result = i;
        }

        private void thWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // ProgressChanged is raised on the thread that called RunWorkerAsync, which is the UI
            // thread from timer1_Tick. So AktualisiereGeraeteDaten may update controls and use
            // comm there.
            AktualisiereGeraeteDaten();
        }

        private void thWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Blocks the UI thread for 100 ms before polling resumes, so the next tick comes at
            // least 600 ms after this handler begins.
            System.Threading.Thread.Sleep(100);
            timer1.Start();
        }

        /// <summary>
        /// Each activation pauses polling, blocks the UI thread for 500 ms and starts timer1 again,
        /// resetting its interval.
        /// </summary>
        private void frmAktuell_Activated(object sender, EventArgs e)
        {
            timer1.Stop();
            System.Threading.Thread.Sleep(500);
            timer1.Start();
        }

        /// <summary>
        /// Leaving a pulse box stores its value in hSettings1 only. Nothing is sent until a setzen
        /// click, and text that does not parse is ignored.
        /// </summary>
        private void txtBenzinGeber_A_Leave(object sender, EventArgs e)
        {
            uebernimmGeber(txtBenzinGeber_A, "pulse_valency_side_a_petrol");
        }

        private void txtGasGeber_A_Leave(object sender, EventArgs e)
        {
            uebernimmGeber(txtGasGeber_A, "pulse_valency_side_a_gas");
        }

        private void txtGasGeber_B_Leave(object sender, EventArgs e)
        {
            uebernimmGeber(txtGasGeber_B, "pulse_valency_side_b_gas");
        }

        private void txtBenzinGeber_B_Leave(object sender, EventArgs e)
        {
            uebernimmGeber(txtBenzinGeber_B, "pulse_valency_side_b_petrol");
        }

        /// <summary>
        /// Stores the pulse value typed in txt under key in the cached settings, times 10. Text
        /// that does not parse in the current culture leaves the cache as it is and gives false.
        /// </summary>
        private bool uebernimmGeber(TextBox txt, string key)
        {
            double dWert;
            // TryParse uses the current culture, so under a comma culture "2,5" parses, matching
            // the boxes' decimal mode set in guiTimer_Tick.
            if (!double.TryParse(txt.Text, out dWert))
            {
                return false;
            }
            // For example, 2.5 is stored as 25.0. The display paths divide by 10 again, and the
            // device receives the stored value with the next settings write.
            Program.hSettings1[key] = dWert * 10.0;
            return true;
        }

        /// <summary>
        /// Reads settings 1 back once after a write. An empty reply leaves the cache as it is and
        /// gives false.
        /// </summary>
        private bool leseEinstellungen1Zurueck()
        {
            // The reply replaces the whole cache, not just the written key, so later displays show
            // every setting as the device returned it.
            var hAntwort = comm.sendGetSettings1Request();
            if (hAntwort.Count == 0)
            {
                return false;
            }
            Program.hSettings1 = hAntwort;
            return true;
        }

        /// <summary>
        /// Editing a pulse or count box pauses polling. Polling resumes only when something starts
        /// timer1 again, such as a button's click or mouse-leave handler or the form's activation.
        /// </summary>
        private void txtBenzinGeber_A_Enter(object sender, EventArgs e)
        {
            timer1.Stop();
        }

        /// <summary>
        /// Initial load, run once. It reads settings until the device answers and adapts the
        /// decimal mode of the pulse boxes. It hides the gas groups when monitoring is off, reads
        /// both sides and fills the display. Finally it resets the data logs, checks system errors
        /// and advances the splash screen.
        /// </summary>
        private void guiTimer_Tick(object sender, EventArgs e)
        {
            // Stopped at once so this load runs a single time.
            guiTimer.Stop();
            // While a device is connected, the UI thread waits here until it answers with a
            // non-empty settings map.
            do
            {
                // When no device is connected the body still runs once, so hSettings1 holds
                // whatever that single request returned, possibly an empty map.
                Program.hSettings1 = comm.sendGetSettings1Request();
            }
            while (Program.hSettings1.Count == 0 && Program.bDeviceConnected);

            // Pruefen ob KOMA zulaessig ist
            if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.Equals("."))
            {
                // Only the culture's separator decides: '.' switches all four pulse boxes to
                // Punkt, and any other separator sets Komma.
                txtBenzinGeber_A.DezimalZeichen = DRAVOVIK.Controls.Texte.DezimalZeichenStates.Punkt;
                txtBenzinGeber_B.DezimalZeichen = DRAVOVIK.Controls.Texte.DezimalZeichenStates.Punkt;
                txtGasGeber_A.DezimalZeichen = DRAVOVIK.Controls.Texte.DezimalZeichenStates.Punkt;
                txtGasGeber_B.DezimalZeichen = DRAVOVIK.Controls.Texte.DezimalZeichenStates.Punkt;
            }
            else
            {
                txtBenzinGeber_B.DezimalZeichen = DRAVOVIK.Controls.Texte.DezimalZeichenStates.Komma;
                txtBenzinGeber_A.DezimalZeichen = DRAVOVIK.Controls.Texte.DezimalZeichenStates.Komma;
                txtGasGeber_A.DezimalZeichen = DRAVOVIK.Controls.Texte.DezimalZeichenStates.Komma;
                txtGasGeber_B.DezimalZeichen = DRAVOVIK.Controls.Texte.DezimalZeichenStates.Komma;
            }

            // gas monitoring off ?
            if (Program.bWithoutVRMonitoring)
            {
                // With gas monitoring off, the notice is shown and every control in both gas
                // groups is disabled before the groups are hidden.
                lblMessage_A.Visible = true;
                lblMessage_A.Text = Program.Sprache.getText("WithoutMonitoringAktiv", "frmMeldungen");
                foreach (Control foo in grpGas_A.Controls)
                {
                    foo.Enabled = false;
                }
                foreach (Control foo1 in grpGas_B.Controls)
                {
                    foo1.Enabled = false;
                }
                grpGas_A.Visible = false;
                grpGas_B.Visible = false;
            }
            else
            {
                lblMessage_A.Visible = false;
            }

            // Without a connection, a message appears only when Program.isComPort reports no port;
            // either way no device data is read.
            if (!Program.bDeviceConnected)
            {
                if (!Program.isComPort())
                {
                    Program.writeLog(Program.Sprache.getText("NoComPortFound_1", "Program"), true);

                    MessageBox.Show(Program.Sprache.getText("NoComPortFound_1", "Program"), Program.Sprache.getText("Main.Msg_01.Titel", "Program"),
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
            }
            else
            {
                // einlesen der Daten
                Program.hErrorStateA = comm.sendGetErrorStateRequest("a");
                // Fresh data for both sides is read here because AnzeigeAktualisieren below only
                // draws from these cached maps.
                Program.hMeasureValuesA = comm.sendGetMeasureValuesRequest("a");

                Program.hErrorStateB = comm.sendGetErrorStateRequest("b");
                Program.hMeasureValuesB = comm.sendGetMeasureValuesRequest("b");

                // AnzeigeAktualisieren restarts timer1 at its end, and LoadPulseValency stops and
                // restarts it again around rewriting the pulse boxes.
                AnzeigeAktualisieren();
                LoadPulseValency();
            }
            // The data-log lists for both sides start empty each time this initial load runs.
            Program.dataLogList_A = new List<ProtokollEintrag>();
            Program.dataLogList_B = new List<ProtokollEintrag>();

            // nach Systemfehler suchen
            getSystemErrors();

            // Advances the splash screen shown in the constructor once the first load has
            // finished.
            SplashScreen.SetValue(1);
        }

        /// <summary>
        /// The count box is read-only, yet focusing it still pauses polling like the editable
        /// boxes.
        /// </summary>
        private void txtFehleranzahl_A_Enter(object sender, EventArgs e)
        {
            timer1.Stop();
        }

        private void txtGasGeber_A_Enter(object sender, EventArgs e)
        {
            timer1.Stop();
        }

        private void txtBenzinGeber_B_Enter(object sender, EventArgs e)
        {
            timer1.Stop();
        }

        private void txtGasGeber_B_Enter(object sender, EventArgs e)
        {
            timer1.Stop();
        }

        private void txtFehleranzahl_B_Enter(object sender, EventArgs e)
        {
            timer1.Stop();
        }
    }
}
