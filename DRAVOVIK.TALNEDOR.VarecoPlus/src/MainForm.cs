/*
 * Shows a tile for each device in Program.hComPorts and a tile for each of its points, and keeps
 * their error state and refuel records up to date over the serial port. timer1 drives a foreground
 * pass, getErrorStates, which colours and labels each point tile. On the first load that pass also
 * starts thWorker, which reads each point's refuel log into the Tankungen table, and timerDB
 * repeats that download afterwards. Both paths open their own serial connection and set
 * Program.sReceiver, so each foreground pass first cancels the worker and waits for it through
 * stopWorker. Double-clicking a tile, Reports and Reconnect also stop the polling; the first two
 * then dispose this form and ask the MDI parent to show another page.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.ComponentModel;

using System.Data;
using System.Drawing;
using DRAVOVIK.TSS.DataBase;

namespace DRAVOVIK.TALNEDOR.VarecoPlus
{
    /// <summary>
    /// MDI child that hosts the tiles. While it has a parent, the parent's navigation panel is
    /// disabled, as MainForm_ParentChanged shows.
    /// </summary>
    public class MainForm : System.Windows.Forms.Form
    {
        #region Klassenvariablen
        /// <summary>
        /// Container for the two timers, so that base disposal releases them with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Kept so that the same delegate can be removed from the language listeners in
        /// MainForm_FormClosed.
        /// </summary>
        private DRAVOVIK.ML.Languages.LangChangeHandler _LangChangedHandler;

        /// <summary>
        /// Created in MainForm_Load rather than in InitializeComponent, so it stays null until Load
        /// has run; timer1 is only started after that point.
        /// </summary>
        private BackgroundWorker thWorker;

        /// <summary>
        /// Set when a refuel record could not be saved. Runs then read each log down to its first
        /// entry instead of stopping at the first stored record, so the record is tried again,
        /// until one run has gone through.
        /// </summary>
        private static bool bNachholen = false;

        /// <summary>
        /// Holds the point tiles and placeholders from the last createDispensers call.
        /// getErrorStates finds a point's tile here by its name, txtDispenserPoint_&lt;point&gt;.
        /// </summary>
        List<TextBox> lTextBoxes = new List<TextBox>();
        private GaltaVan.DRAVOVIKButton btnAcualizeDispensers;
        /// <summary>
        /// Incremented for every point tile and not reset by createDispensers, so after a rebuild
        /// it continues from the previous total. It only feeds the placeholder names.
        /// </summary>
        private int iDispenserCount = 0;

        /// <summary>
        /// 330000 ms, or 5.5 minutes, between the end of one refuel download and the start of the
        /// next. This overrides the designer's 300000 before every start of timerDB.
        /// </summary>
        private int iTimerDB_Interval = 330000;
        /// <summary>
        /// Polling interval of timer1 after its first tick: 60000 ms, one minute.
        /// </summary>
        private int iTimer1_Interval = 60000;
        /// <summary>
        /// 3000 ms. MainForm_Load and btAcualizeDispensers_Click set this, so the first poll
        /// follows 3 s after the tiles are built. timer1_Tick then switches to iTimer1_Interval.
        /// </summary>
        private int iTimer1_Initial_Interval = 3000;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timerDB;
        private GaltaVan.DRAVOVIKButton btnReports;
        private GaltaVan.DRAVOVIKButton btnReconnect;
        #endregion

        #region Konstruktor
        /// <summary>
        /// The device map and port name go into Program statics before any tile is built from them.
        /// setSprache sets the button texts, so it must run after InitializeComponent. The
        /// registered handler then repeats it on every language change until FormClosed removes it.
        /// </summary>
        public MainForm(SortedDictionary<string, List<int>> hcoms, String portname)
        {
            Program.hComPorts = hcoms;
            Program.portName = portname;
            InitializeComponent();
            if (DRAVOVIK.ML.Languages.MLLanguages != null)
            {
                setSprache(DRAVOVIK.ML.Languages.MLLanguages, "", DRAVOVIK.ML.Languages.MLLanguages.Sprache);
                _LangChangedHandler = new DRAVOVIK.ML.Languages.LangChangeHandler(setSprache);
                DRAVOVIK.ML.Languages.MLLanguages.addLangChangeListener(_LangChangedHandler);
            }
        }
        #endregion

        #region Methoden
        /// <summary>
        /// Rebuilds the tile layout from Program.hComPorts. Earlier tiles are removed by name
        /// first, and lTextBoxes starts empty. Then each device gets a white background box and one
        /// gray box per point, three devices to a row. Point tiles start as not connected;
        /// getErrorStates later fills in their state and colour.
        /// </summary>
        private void createDispensers()
        {
            lTextBoxes = new List<TextBox>();
            // dispenserPosX holds the row's vertical offset and pointPosX the horizontal offset of
            // the device's background. dispenserPosY is the running horizontal position of the
            // next point tile, and count is the device index.
            Int32 dispenserPosX = 0, dispenserPosY = 0, pointPosX = 0, count = 0;

            #region Zapfsäulenpunkte entfernen
            // Device backgrounds are named txtDispenser_<index>_<key> and point tiles
            // txtDispenserPoint_<point>. The designer's three buttons match neither pattern, so
            // they are kept.
            string tbNamePatternD = @"(txtDispenser_)\d{1,}_\d{1,}";
            string tbNamePatternDP = @"(txtDispenserPoint_)\d{1,}";
            Regex regexD = new Regex(tbNamePatternD, RegexOptions.IgnoreCase);
            Regex regexDP = new Regex(tbNamePatternDP, RegexOptions.IgnoreCase);

            // After RemoveByKey the next control moves into slot i, so i is stepped back to
            // examine that slot again.
            for (Int32 i = 0; i < Controls.Count; i++) // alte Dispenser entfernen
            {
                MatchCollection matches = regexD.Matches(Controls[i].Name);
                if (matches.Count > 0)
                {
                    Controls.RemoveByKey(Controls[i].Name);
                    i--;
                }
                matches = regexDP.Matches(Controls[i].Name);
                if (matches.Count > 0)
                {
                    Controls.RemoveByKey(Controls[i].Name);
                    i--;
                }
            }
            #endregion           

            foreach (String key in Program.hComPorts.Keys)
            {
                // Three devices per row. Example with two points each: device 0 gets background x
                // 15 and points at x 25 and 150. Device 1 gets pointPosX 275 and dispenserPosY 25
                // + 250 + 25 = 300, so its background is at x 290 and its points at x 300 and 425.
                // Device 3 starts a new row 265 pixels lower.
                if (count % 3 == 0)
                {
                    dispenserPosX = (count / 3) * 265;
                    pointPosX = 0;
                    dispenserPosY = 25;
                }
                else
                {
                    pointPosX += 275;
                    dispenserPosY += 25;
                }

                #region Zapfsäulenhintergrund
                TextBox txtDispenserBackground = new TextBox();
                txtDispenserBackground.Name = "txtDispenser_" + count + "_" + key;
                txtDispenserBackground.Text = string.Format(Program.Sprache.getText("frmG_Info.lblGeräteID", "frmG_Info") + " {0}", key);
                txtDispenserBackground.ReadOnly = true;
                txtDispenserBackground.Visible = true;
                txtDispenserBackground.Size = new System.Drawing.Size(265, 170);
                // The box's y is 65 plus the row offset. Point tiles sit at 85 plus the row
                // offset, 20 pixels lower and inside this box.
                txtDispenserBackground.Location = new System.Drawing.Point(15 + pointPosX, 65 + dispenserPosX);
                txtDispenserBackground.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
                txtDispenserBackground.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                txtDispenserBackground.Multiline = true;
                #endregion

                // Counts this device's points to decide whether placeholders are added.
                int iPointsFound = 0;
                #region Zapfpunkte 1 und 2 je Zapfsäule
                foreach (Int32 zapfPunkt in Program.hComPorts[key])
                {
                    iDispenserCount++;
                    iPointsFound++;
                    TextBox txtDispenser = new TextBox();
                    // The number after the underscore is the point value.
                    // dynamicTextBox_DoubleClick splits the name on '_', and getErrorStates
                    // matches the whole name, so both depend on this format.
                    txtDispenser.Name = "txtDispenserPoint_" + string.Format("{0}", zapfPunkt);
                    txtDispenser.Text = Program.Sprache.getText("MainForm.DispenserPointNo", "MainForm") + string.Format("{0}", zapfPunkt) + Environment.NewLine + Program.Sprache.getText("MainForm.Status", "MainForm") + Program.Sprache.getText("MainForm.DispenserPointNotConnected", "MainForm");
                    txtDispenser.ReadOnly = true;
                    txtDispenser.Visible = true;
                    txtDispenser.Size = new System.Drawing.Size(120, 140);
                    txtDispenser.Location = new System.Drawing.Point(dispenserPosY, 85 + dispenserPosX);
                    txtDispenser.BackColor = System.Drawing.Color.Gray;
                    txtDispenser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    txtDispenser.Multiline = true;
                    // Only point tiles and placeholders react to a double-click; the background
                    // box does not.
                    txtDispenser.DoubleClick += new System.EventHandler(dynamicTextBox_DoubleClick);
                    txtDispenser.MouseHover += new System.EventHandler(dynamicTextBox_MouseHover);
                    txtDispenser.MouseLeave += new System.EventHandler(dynamicTextBox_MouseLeave);
                    this.Controls.Add(txtDispenser);
                    lTextBoxes.Add(txtDispenser);
                    // Each point tile is 120 pixels wide, so a step of 125 leaves a 5-pixel gap
                    // before the next tile.
                    dispenserPosY += 125;
                }

                //Wenn nicht genau zwei Zapfpunkte der Zapfsäule gefunden werden, Platzhalter anzeigen
                if (iPointsFound != 2)
                {
                    // Runs once per point found. A device with one point gets one placeholder
                    // after its tile, and a device without points gets none. Placeholders are
                    // named from iDispenserCount + 1 and use the same click handlers as real
                    // tiles.
                    for (int iError = 0; iError < iPointsFound; iError++)
                    {
                        TextBox txtDispenserError = new TextBox();
                        txtDispenserError.Name = "txtDispenserPoint_" + string.Format("{0}", iDispenserCount + 1);
                        txtDispenserError.Text = Program.Sprache.getText("MainForm.DispenserPointNotFound", "MainForm");
                        txtDispenserError.ReadOnly = true;
                        txtDispenserError.Visible = true;
                        txtDispenserError.Size = new System.Drawing.Size(120, 140);
                        txtDispenserError.Location = new System.Drawing.Point(dispenserPosY, 85 + dispenserPosX);
                        txtDispenserError.BackColor = System.Drawing.Color.Gray;
                        txtDispenserError.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                        txtDispenserError.Multiline = true;
                        txtDispenserError.DoubleClick += new System.EventHandler(dynamicTextBox_DoubleClick);
                        txtDispenserError.MouseHover += new System.EventHandler(dynamicTextBox_MouseHover);
                        txtDispenserError.MouseLeave += new System.EventHandler(dynamicTextBox_MouseLeave);
                        this.Controls.Add(txtDispenserError);
                        lTextBoxes.Add(txtDispenserError);
                        dispenserPosY += 125;
                    }
                }
                #endregion
                // Added after its point tiles, so it comes later in Controls and WinForms draws it
                // behind them.
                this.Controls.Add(txtDispenserBackground);
                count++;
            }
        }
        #endregion

        #region Eventhandler
        private void dynamicTextBox_DoubleClick(object sender, EventArgs e)
        {
            // The timer is stopped and the worker stopped and waited for, so neither uses the
            // serial port while the device page opens, and the worker's completion handler runs
            // before this form is disposed. A cancelled login starts the timer again.
            timer1.Stop();
            //Wenn Backgroundworker noch läuft, beenden
            stopWorker();

            //Anmelden
            frmLogin fLogin = new frmLogin();
            // ShowDialog blocks here until the login dialog closes; timer1 and the worker are both
            // stopped at this point.
            fLogin.ShowDialog(this);
            if (!fLogin.BLoggedIn)
            {
                timer1.Start();
                return;
            }

            // The second part of the tile name, the point number, becomes Program.sReceiver. This
            // is the same field the polling passes set before each request to a point.
            UseWaitCursor = true;
            TextBox sender2 = (TextBox)sender;
            Program.sReceiver = sender2.Name.Split('_')[1];

            ST_VarecoPro p = this.MdiParent as ST_VarecoPro;
            if (p != null)
            {
                // Disposing here, after timer1.Stop and stopWorker, leaves no tick or worker run
                // that still uses this form.
                this.Dispose();
                // An empty Program.UserName leads to the password page instead of the device info
                // page.
                if (Program.UserName.Length == 0)
                {
                    p.showSeite(Seiten.Passwort);
                }
                else
                {
                    p.panVarecoProNavi.Visible = true;
                    p.showSeite(Seiten.GInfo);
                    p.panVarecoProNavi.PressedButton = Seiten.GInfo;
                    p.toolStripProgressBar1.Value = 0;
                    p.toolStripStatusLabel1.Text = "";
                }
            }
            UseWaitCursor = false;
        }

        private void dynamicTextBox_MouseHover(object sender, EventArgs e)
        {

        }
        private void dynamicTextBox_MouseLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// While this form has a parent, the parent's navigation panel is disabled; it is enabled
        /// again when the form is removed. Both branches read MdiParent, so nothing changes if the
        /// parent is not the expected type.
        /// </summary>
        private void MainForm_ParentChanged(object sender, EventArgs e)
        {
            if (Parent != null)
            {
                ST_VarecoPro p = this.MdiParent as ST_VarecoPro;
                if (p != null)
                {
                    p.panVarecoProNavi.Enabled = false;
                }
            }
            else
            {
                ST_VarecoPro p = this.MdiParent as ST_VarecoPro;
                if (p != null)
                {
                    p.panVarecoProNavi.Enabled = true;
                }
            }
        }

        #endregion

        /// <summary>
        /// Rebuilds the tiles and restarts polling with the short initial interval. The splash
        /// screen is shown only when the form is on top and not minimized. The button stays
        /// disabled while the tiles are rebuilt.
        /// </summary>
        private void btAcualizeDispensers_Click(object sender, EventArgs e)
        {
            if (WindowState != FormWindowState.Minimized && TopMost)
            {
                SplashScreen.ShowSplashScreen();
            }

            timer1.Stop();
            btnAcualizeDispensers.Enabled = false;
            createDispensers();
            timer1.Interval = iTimer1_Initial_Interval;
            timer1.Start();
            btnAcualizeDispensers.Enabled = true;
        }

        /// <summary>
        /// The timer is stopped for the pass and restarted at the end, so a slow serial pass never
        /// overlaps the next tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            if (WindowState != FormWindowState.Minimized && Visible)
            {
                SplashScreen.ShowSplashScreen();
            }

            // The buttons stay disabled while the serial port is in use.
            enableGUI(false);
            try
            {
                getErrorStates();

                // Program.bFirstLoad stays true until thWorker_RunWorkerCompleted clears it. So
                // only the first pass after start launches the refuel download directly; later
                // downloads come from timerDB.
                if (Program.bFirstLoad)
                {
                    thWorker.RunWorkerAsync();
                    timerDB.Interval = iTimerDB_Interval;
                    timerDB.Start();
                }
            }
            catch (Exception ex)
            {
                // On an exception the buttons are re-enabled here, because no worker run will do
                // it.
                enableGUI(true);
                Program.writeLog(ex.Message + Environment.NewLine + ex.StackTrace, true);
            }

            // After the first load the buttons are re-enabled at once. On the first load they stay
            // disabled until the worker's completion handler re-enables them.
            if (!Program.bFirstLoad)
            {
                SplashScreen.SetValue(1);
                enableGUI(true);
            }

            timer1.Interval = iTimer1_Interval;
            // A page opened during the pass disposes this form, and the timer is then not
            // restarted.
            if (!IsDisposed)
                timer1.Start();
        }

        /// <summary>
        /// Polls each point once. For each point that accepts the access request, it reads the
        /// point's settings and state, asks for the error state of that position, and sets the
        /// tile's colour and text. The tile is found by name in lTextBoxes; a point without a tile
        /// is still polled but shows nothing. The elapsed time is logged at the end.
        /// </summary>
        private void getErrorStates()
        {
            DateTime startTime = DateTime.Now;
            // CancelAsync only requests a stop. The worker checks CancellationPending between
            // points and log entries; the pass waits until it has stopped, so the two never share
            // the serial port or Program.sReceiver. A page opened while it waits has disposed
            // this form, and the pass is dropped.
            stopWorker();
            if (IsDisposed)
            {
                return;
            }

            ST_VarecoPro pf = this.MdiParent as ST_VarecoPro;
            if (pf != null)
            {
                // The bar gets two steps per device, and one step is taken per point.
                pf.toolStripProgressBar1.Maximum = Program.hComPorts.Count * 2;
                pf.toolStripProgressBar1.Invalidate();
                pf.toolStripProgressBar1.Value = 0;
                pf.toolStripStatusLabel1.Text = Program.Sprache.getText("MainForm.ActualizeData", "MainForm");
            }

            // This pass opens its own connection. The finally block disposes it before the next
            // pass or worker run opens the port again.
            CommunicationManager cm = new CommunicationManager();
            cm.serialConnector.CreateAndOpenSerialPort();

            try
            {
                foreach (string key in Program.hComPorts.Keys)
                {
                    Int32 zapfPunkt = 0;

                    foreach (int PSAPunkt in Program.hComPorts[key])
                    {
                        if (pf != null)
                        {
                            // PerformStep is skipped while the worker's progress report has the
                            // bar in marquee style.
                            if (pf.toolStripProgressBar1.Style != ProgressBarStyle.Marquee)
                            {
                                pf.toolStripProgressBar1.PerformStep();
                            }
                        }

                        // zapfPunkt is the point's position within its device. Position 1 maps to
                        // log side "a" and position 2 to "b"; any later position sends an empty
                        // id.
                        zapfPunkt++;
                        Program.sReceiver = string.Format("{0}", PSAPunkt);
                        int iResult = cm.sendAccessRequest(Program.UserName, Program.UserPassword, Program.VersionID);
                        if (iResult == CommunicationManager.SUCCESSFUL)
                        {
                            Program.bDeviceConnected = true;
                            // Any existing entry is removed first because Hashtable.Add throws on
                            // a duplicate key, so hZapfPunkteSettings1 always holds the latest
                            // settings for each point.
                            Hashtable settings1 = Program.getSettings(cm, 1);

                            if (Program.hZapfPunkteSettings1.ContainsKey(PSAPunkt))
                            {
                                Program.hZapfPunkteSettings1.Remove(PSAPunkt);
                            }
                            Program.hZapfPunkteSettings1.Add(PSAPunkt, settings1);
                            Hashtable hSettings = (Hashtable)Program.hZapfPunkteSettings1[PSAPunkt];

                            // Without err_off_time the point is skipped and its tile keeps its
                            // last colour and text.
                            if (hSettings["err_off_time"] == null)
                            {
                                Program.writeLog("MainForm.getErrorStates: err_of_time des Gerätes nicht lesbar.", true);
                                continue;
                            }

                            // err_off_time times 60 is used below as seconds; for example, 5 gives
                            // 300. Convert.ToInt16 throws for values outside -32768 to 32767,
                            // which ends the whole pass in the catch.
                            Int32 ErrorOffTime = Convert.ToInt16(hSettings["err_off_time"].ToString()) * 60;

                            Hashtable hState = Program.getState(cm);

                            if (hState["device_id"] != null)
                            {
                                string zapfpunktId = "";

                                if (zapfPunkt == 1)
                                    zapfpunktId = "a";
                                else if (zapfPunkt == 2)
                                    zapfpunktId = "b";

                                // The request is sent even when zapfpunktId is empty, that is, for
                                // a third or later point of a device.
                                Hashtable hErrorState = cm.sendGetErrorStateRequest(zapfpunktId);
                                // If either value is missing, only a log line is written and the
                                // tile is left unchanged.
                                if (hErrorState["curr_err_off_t"] == null || hErrorState["curr_err_count"] == null)
                                {
                                    Program.writeLog("MainForm.getErrorStates: curr_err_off_t/curr_err_count des Gerätes nicht lesbar.", true);
                                }
                                else
                                {
                                    string iCurrErrOffT = (string)hErrorState["curr_err_off_t"];
                                    string iCurrErrCount = (string)hErrorState["curr_err_count"];

                                    Int32 intCurrErrOffT = Convert.ToInt32(hErrorState["curr_err_off_t"].ToString());

                                    string errorState = "";
                                    // Red when the error count has reached max_err_count and
                                    // curr_err_off_t has reached ErrorOffTime. Yellow when the
                                    // count is reached but time remains. Light green when the
                                    // count is below max_err_count. A missing max_err_count throws
                                    // here and ends the pass.
                                    if (Convert.ToInt16(hErrorState["curr_err_count"].ToString()) >= Convert.ToInt16(hSettings["max_err_count"].ToString()))
                                    {
                                        if (intCurrErrOffT >= ErrorOffTime)
                                        {
                                            errorState = Program.Sprache.getText("AnzeigeAktualisieren.Text_02", "frmAktuell");
                                            foreach (TextBox tbReceiver in lTextBoxes)
                                            {
                                                if (tbReceiver.Name.Equals("txtDispenserPoint_" + PSAPunkt.ToString()))
                                                {
                                                    tbReceiver.BackColor = Color.Red;
                                                    break;
                                                }
                                            }
                                        }
                                        else if (ErrorOffTime > intCurrErrOffT)
                                        {
                                            // The remaining seconds are added to the current time
                                            // for the message. Example: ErrorOffTime 300 and
                                            // curr_err_off_t 120 give a time 180 s from now, which
                                            // fills $Datum and $Uhrzeit.
                                            DateTime dtERR_OFF_T = DateTime.Now.AddSeconds(ErrorOffTime - intCurrErrOffT);
                                            Dictionary<string, string> dReplace = new Dictionary<string, string>();
                                            dReplace.Add("$Datum", dtERR_OFF_T.ToLongDateString());
                                            dReplace.Add("$Uhrzeit", dtERR_OFF_T.ToShortTimeString());

                                            errorState = Program.Sprache.getText("AnzeigeAktualisieren.Text_03", dReplace, "frmAktuell");
                                            foreach (TextBox tbReceiver in lTextBoxes)
                                            {
                                                if (tbReceiver.Name.Equals("txtDispenserPoint_" + PSAPunkt.ToString()))
                                                {
                                                    tbReceiver.BackColor = Color.Yellow;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        errorState = Program.Sprache.getText("AnzeigeAktualisieren.Text_01", "frmAktuell");

                                        foreach (TextBox tbReceiver in lTextBoxes)
                                        {
                                            if (tbReceiver.Name.Equals("txtDispenserPoint_" + PSAPunkt.ToString()))
                                            {
                                                tbReceiver.BackColor = Color.FromArgb(192, 255, 192);
                                                break;
                                            }
                                        }
                                    }

                                    //Fehlerstatuswerte aktualisieren
                                    foreach (TextBox tbReceiver in lTextBoxes)
                                    {
                                        if (tbReceiver.Name.Equals("txtDispenserPoint_" + PSAPunkt.ToString()))
                                        {
                                            // The label shows the point number, the raw
                                            // curr_err_count and the state text chosen above.
                                            tbReceiver.Text = Program.Sprache.getText("MainForm.DispenserPointNo", "MainForm") + string.Format("{0}", PSAPunkt) + Environment.NewLine + Program.Sprache.getText("MainForm.ErrorCount", "MainForm") + iCurrErrCount + Environment.NewLine + Program.Sprache.getText("MainForm.Status", "MainForm") + errorState;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure ends the pass for all remaining points; the tiles already updated
                // keep their values.
                Program.writeLog(ex.Message + "\r\n" + ex.StackTrace, true);

                // The no-port message appears only while no device has answered yet. If a port
                // exists, the flag is set instead, so later failures are only logged.
                if (!Program.bDeviceConnected)
                {
                    if (!Program.isComPort())
                    {
                        Program.writeLog(Program.Sprache.getText("NoComPortFound_1", "Program"), true);
                        MessageBox.Show(Program.Sprache.getText("NoComPortFound_1", "Program"), Program.Sprache.getText("Main.Msg_01.Titel", "Program"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        Program.bDeviceConnected = true;
                    }
                }
            }
            finally
            {
                cm.serialConnector.Dispose();
            }

            // Resets the status bar after both success and failure.
            if (pf != null)
            {
                pf.toolStripStatusLabel1.Text = "";
                pf.toolStripProgressBar1.Value = 0;
            }


            DateTime end = DateTime.Now;
            Program.writeLog(string.Format("GetErrorStates: {0} milliseconds.", (int)(end - startTime).TotalMilliseconds), false);
        }

        /// <summary>
        /// Language handler that is also called once from the constructor. Program.Sprache is
        /// reloaded only when its current language equals oldLang, but the title and the three
        /// button texts are set on every call. Tile texts are not touched here; they pick up the
        /// language on the next rebuild or poll.
        /// </summary>
        private void setSprache(DRAVOVIK.ML.Languages Source, String oldLang, String newLang)
        {
            if (Program.Sprache.Sprache.Equals(oldLang))
                Program.Sprache = DRAVOVIK.ML.Languages.MLLanguages.getRessource(true);
            this.Text = Program.Sprache.getText("MainForm.Titel", "MainForm");
            btnAcualizeDispensers.Text = Program.Sprache.getText("MainForm.ActualizeDispenserPoints", "MainForm");
            btnReports.Text = Program.Sprache.getText("MainForm.btnReports", "MainForm");
            btnReconnect.Text = Program.Sprache.getText("MainForm.btnReconnect", "MainForm");
        }

        /// <summary>
        /// Unregisters the language handler so the static language source no longer calls into this
        /// form, and stops the download timer.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_LangChangedHandler != null)
            {
                DRAVOVIK.ML.Languages.MLLanguages.removeLangChangeListener(_LangChangedHandler);
            }
            timerDB.Stop();
        }

        /// <summary>
        /// Starts the refuel download again. timerDB is stopped here, so it restarts only from
        /// thWorker_RunWorkerCompleted, once per finished run.
        /// </summary>
        private void timerDB_Tick(object sender, EventArgs e)
        {
            enableGUI(false);
            timerDB.Stop();
            thWorker.RunWorkerAsync(); // Run the background worker
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // The worker is set up before the tiles and before the first tick, so timer1_Tick,
            // stopWorker and MainForm_KeyDown find it ready. Cancellation support is needed by
            // stopWorker and the Escape key.
            thWorker = new BackgroundWorker();
            thWorker.WorkerReportsProgress = true;
            thWorker.WorkerSupportsCancellation = true;
            thWorker.DoWork += new DoWorkEventHandler(thWorker_DoWork);
            thWorker.ProgressChanged += new ProgressChangedEventHandler(thWorker_ProgressChanged);
            thWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(thWorker_RunWorkerCompleted);

            createDispensers();
            timer1.Interval = iTimer1_Initial_Interval;
            timer1.Start();
        }

        /// <summary>
        /// Runs on a thread-pool thread. It downloads each point's refuel log and inserts the
        /// entries not yet in Tankungen. The single progress report switches the parent's bar to
        /// marquee style. e.Result carries that one progress value.
        /// </summary>
        private void thWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Int32 progress = 0;
            // A run that is stopped or ends in an error keeps the flag for the next one.
            bool bBisZumAnfang = bNachholen;
            // Cleared at the start, so a failed save during this run sets the flag again for the
            // following run.
            bNachholen = false;
            CommunicationManager cm = new CommunicationManager();
            cm.serialConnector.CreateAndOpenSerialPort();
            // One database connection serves the duplicate checks and inserts of the whole run; it
            // is renewed every 200 entries read.
            DBConnect dc = new DBConnect();

            try
            {
                if (WindowState != FormWindowState.Minimized && TopMost)
                {
                    SplashScreen.ShowSplashScreen();
                }
                progress++;
                thWorker.ReportProgress(progress);

                foreach (string key in Program.hComPorts.Keys)
                {
                    // Cancellation is checked per device, per point, inside the settings retry and
                    // per log entry, so stopWorker does not wait for a whole log.
                    if (thWorker.CancellationPending)
                    {
                        break; // stop here
                    }
                    Int32 zapfPunkt = 0;

                    foreach (int PSAPunkt in Program.hComPorts[key])
                    {
                        if (thWorker.CancellationPending)
                        {
                            // This break leaves only the point loop; the device loop's check then
                            // ends the rest.
                            break; // stop here
                        }
                        zapfPunkt++;
                        Program.sReceiver = string.Format("{0}", PSAPunkt);
                        int iResult = cm.sendAccessRequest(Program.UserName, Program.UserPassword, Program.VersionID);
                        if (iResult == CommunicationManager.SUCCESSFUL)
                        {
                            Program.bDeviceConnected = true;
                            // The state is fetched per point because it supplies the device_id
                            // used in the duplicate check and the insert.
                            Program.hState = cm.sendStateRequest();
                            // Program.hSettings1 is fetched for each point, because zs_nbr_a/b belong
                            // to its device. The request repeats until the device returns settings
                            // or a stop is requested.
                            Program.hSettings1 = cm.sendGetSettings1Request();
                            while (Program.hSettings1.Count == 0 && !thWorker.CancellationPending) // Singleton hSettings fehlerhaft, dann neu abholen
                            {
                                Program.hSettings1 = cm.sendGetSettings1Request();
                            }
                            if (thWorker.CancellationPending)
                            {
                                // Leaves the point loop only; the check at the top of the device
                                // loop ends the run.
                                break; // stop here
                            }

                            string device_id = Program.hState["device_id"].ToString();
                            if (device_id != null && device_id.Length > 0)
                            {
                                String zapfpunktId = "";
                                string zs_nbr = "";
                                if (zapfPunkt == 1)
                                {
                                    zapfpunktId = "a";
                                    // The station number for the insert comes from the device
                                    // settings for this position, zs_nbr_a or zs_nbr_b.
                                    zs_nbr = Program.hSettings1["zs_nbr_a"].ToString();
                                }
                                else if (zapfPunkt == 2)
                                {
                                    zapfpunktId = "b";
                                    zs_nbr = Program.hSettings1["zs_nbr_b"].ToString();
                                }

                                Hashtable hNewRefuelLogState = cm.sendGetRefuelLogStateRequest(zapfpunktId);
                                // end_ind is the index of the newest log entry, with -1 for an
                                // empty log. Entries are read from that index down to 0, and
                                // reading stops at the first one already in the table, so older
                                // entries are taken as stored. Example: end_ind 4 reads 4, 3, 2
                                // and stops at 2 if that refuel number exists. After a failed
                                // save (bNachholen) every entry is read.
                                Int16 iEndInd = Convert.ToInt16(hNewRefuelLogState["end_ind"]);
                                // An empty log is skipped without any further requests.
                                if (iEndInd != -1)
                                {
                                    Int32 iErrorCount = 0;
                                    for (Int32 ind = iEndInd; ind >= 0; ind--)
                                    {
                                        if (!thWorker.CancellationPending)
                                        {
                                            string sListDate = "";
                                            Hashtable hRefuelLog = cm.sendGetRefuelLogRequest(zapfpunktId, ind.ToString());

                                            if (hRefuelLog.Count > 0)
                                            {
                                                // Counts the non-empty entries read from this log.
                                                // Every 200th entry replaces the DBConnect with a
                                                // new instance.
                                                iErrorCount++;
                                                if (iErrorCount % 200 == 0)
                                                {
                                                    dc = null;
                                                    dc = new DBConnect();
                                                }

                                                // Invalid date or time parts throw here and end the
                                                // whole run in the catch below.
                                                DateTime dt_date = new DateTime(int.Parse(hRefuelLog["date_year"].ToString()), int.Parse(hRefuelLog["date_month"].ToString()),
                                                    int.Parse(hRefuelLog["date_day"].ToString()), int.Parse(hRefuelLog["time_hour"].ToString()), int.Parse(hRefuelLog["time_min"].ToString()),
                                                    int.Parse(hRefuelLog["time_sec"].ToString()));
                                                // An entry counts as stored when a row with the same
                                                // device serial, station number and refuel number
                                                // exists. All three values pass through sqlEscape.
                                                sListDate = "SELECT ID FROM Tankungen WHERE Serialnr = '" + sqlEscape(device_id) + "' AND ZsNummer = '" + sqlEscape(zs_nbr) + "' AND RefuelNbr = '" + sqlEscape(hRefuelLog["refuel_nbr"].ToString()) + "'";

                                                DataTable dt = dc.getDatatable(sListDate);
                                                if (dt.Rows.Count == 0)
                                                {
                                                    // saveRefuel logs its own failures and sets
                                                    // bNachholen, so the loop goes on to older entries.
                                                    saveRefuel(dc, hRefuelLog, zs_nbr, device_id);
                                                }
                                                else
                                                {
                                                    sListDate = "";
                                                    // With bBisZumAnfang set, a stored entry is skipped
                                                    // and reading continues down to index 0.
                                                    if (!bBisZumAnfang)
                                                    {
                                                        break; // bereits gespeichert
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Setting ind to -1 ends the for loop at its next
                                            // condition check after the decrement.
                                            ind = -1;
                                            continue;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A run that started in catch-up mode and then fails hands the flag back. A save
                // that failed during this run has already set it.
                bNachholen |= bBisZumAnfang;
                SplashScreen.SetValue(1);
                Program.writeLog(ex.Message + "\r\n" + ex.StackTrace, true);

                // Same rule as in getErrorStates: the message box appears only while no device has
                // answered yet.
                if (!Program.bDeviceConnected)
                {
                    if (!Program.isComPort())
                    {
                        Program.writeLog(Program.Sprache.getText("NoComPortFound_1", "Program"), true);
                        MessageBox.Show(Program.Sprache.getText("NoComPortFound_1", "Program"), Program.Sprache.getText("Main.Msg_01.Titel", "Program"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        Program.bDeviceConnected = true;
                    }
                }
            }
            finally
            {
                // Releases the port, so the next foreground pass can open it.
                cm.serialConnector.Dispose();
                dc = null;
            }
            // A cancelled run that was catching up hands the flag on in the same way.
            if (thWorker.CancellationPending)
            {
                bNachholen |= bBisZumAnfang;
            }

            e.Result = progress;
        }

        private void thWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread. It switches the parent's bar to marquee style, because the
            // download has no step count.
            ST_VarecoPro pf = this.ParentForm as ST_VarecoPro;
            pf.toolStripProgressBar1.Style = ProgressBarStyle.Marquee;
            pf.toolStripStatusLabel1.Text = Program.Sprache.getText("MainForm.ActualizeData", "MainForm");
        }

        private void thWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after every worker run, including cancelled and failed ones;
            // stopWorker waits for this handler.
            SplashScreen.SetValue(1);

            ST_VarecoPro pf = this.ParentForm as ST_VarecoPro;
            pf.toolStripProgressBar1.Value = 0;
            pf.toolStripProgressBar1.Style = ProgressBarStyle.Continuous;
            pf.toolStripStatusLabel1.Text = "";

            // Clearing the flag stops timer1_Tick from starting the worker itself. From now on the
            // download is driven only by timerDB.
            Program.bFirstLoad = false;
            enableGUI(true);
            // Schedules the next download with iTimerDB_Interval, even after a run that stopWorker
            // cancelled.
            timerDB.Interval = iTimerDB_Interval;
            timerDB.Start();
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal; null becomes an
        /// empty string. Example: a'b is written as 'a''b'.
        /// </summary>
        private static string sqlEscape(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Any failure while building or running the insert is logged and the record is skipped
        /// without stopping the run; bNachholen has later runs try it again.
        /// </summary>
        private void saveRefuel(DBConnect dc, Hashtable hRefuel, String zs_nbr, String serialnr)
        {
            try
            {
                // Invalid date or time parts throw into the catch, and the record is skipped.
                DateTime dt_date = new DateTime(int.Parse(hRefuel["date_year"].ToString()), int.Parse(hRefuel["date_month"].ToString()),
                    int.Parse(hRefuel["date_day"].ToString()), int.Parse(hRefuel["time_hour"].ToString()), int.Parse(hRefuel["time_min"].ToString()),
                    int.Parse(hRefuel["time_sec"].ToString()));

                string sInsert = "INSERT INTO TANKUNGEN (Serialnr, ZsNummer, RefuelDate, RefuelNbr, GasAmount, GasFlowrate, PetAmount, PetFlowrate, DiffPetGas, StartPressure, EndPressure, StartTemp, EndTemp) VALUES(";
                sInsert += string.Format("'{0}', ", sqlEscape(serialnr));
                sInsert += string.Format("'{0}', ", sqlEscape(zs_nbr));
                // The date is written in the current culture's default DateTime format.
                sInsert += string.Format("'{0}', ", dt_date);
                sInsert += string.Format("'{0}', ", sqlEscape(Convert.ToString(hRefuel["refuel_nbr"])));
                // Device values are scaled: amounts and flow rates are divided by 100 and
                // diff_pet_gas by 10. A comma decimal separator from the current culture is
                // replaced by a dot. Example: gas_amount 1234 gives 12.34, and diff_pet_gas -15
                // gives -1.5.
                sInsert += string.Format("{0}, ", (double.Parse(hRefuel["gas_amount"].ToString()) / 100).ToString().Replace(",", "."));
                sInsert += string.Format("{0}, ", (double.Parse(hRefuel["gas_l_power"].ToString()) / 100).ToString().Replace(",", "."));
                sInsert += string.Format("{0}, ", (double.Parse(hRefuel["pet_amount"].ToString()) / 100).ToString().Replace(",", "."));
                sInsert += string.Format("{0}, ", (double.Parse(hRefuel["pet_l_power"].ToString()) / 100).ToString().Replace(",", "."));
                sInsert += string.Format("{0}, ", (double.Parse(hRefuel["diff_pet_gas"].ToString()) / 10).ToString().Replace(",", "."));
                // Missing pressure and temperature values are stored as empty quoted strings.
                sInsert += string.Format("'{0}', ", sqlEscape(hRefuel["start_pressure"] == null ? "" : hRefuel["start_pressure"].ToString()));
                sInsert += string.Format("'{0}', ", sqlEscape(hRefuel["end_pressure"] == null ? "" : hRefuel["end_pressure"].ToString()));
                sInsert += string.Format("'{0}', ", sqlEscape(hRefuel["start_temp"] == null ? "" : hRefuel["start_temp"].ToString()));
                sInsert += string.Format("'{0}')", sqlEscape(hRefuel["end_temp"] == null ? "" : hRefuel["end_temp"].ToString()));

                // Uses the caller's connection, the same one that ran the duplicate check.
                dc.DirectDataManipulation(sInsert, false);
            }
            catch (Exception ex)
            {
                bNachholen = true;
                Program.writeLog(Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace, true);
            }
            finally
            {
            }
        }

        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview, set in InitializeComponent, lets the form see the key before the focused
            // control does. The worker stops at its next check, and the completion handler then
            // restores the buttons and bar.
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                if (thWorker.IsBusy)
                {
                    thWorker.CancelAsync();
                }
            }
        }

        private void btnReports_Click(object sender, EventArgs e)
        {
            // timer1 is disposed here, so this form cannot poll again.
            timer1.Stop();
            timer1.Dispose();
            // Waiting lets the worker release its serial port before the reports page opens.
            stopWorker();

            ST_VarecoPro p = this.MdiParent as ST_VarecoPro;
            if (p != null)
            {
                // Disposed before the reports page is shown. The navigation panel is then made
                // visible and enabled directly on the parent.
                this.Dispose();
                p.panVarecoProNavi.Visible = true;
                p.panVarecoProNavi.Enabled = true;
                p.showSeite(Seiten.Reports);
                p.panVarecoProNavi.PressedButton = Seiten.Reports;
                p.toolStripProgressBar1.Value = 0;
                p.toolStripStatusLabel1.Text = "";
            }
        }

        /// <summary>
        /// Asks the worker to stop and waits until it has. BackgroundWorker clears IsBusy only when
        /// its completion callback runs on this UI thread, so the loop must pump messages with
        /// DoEvents. A plain wait would never see IsBusy turn false.
        /// </summary>
        private void stopWorker()
        {
            if (thWorker.IsBusy)
            {
                thWorker.CancelAsync();
            }
            // The loop runs zero times when the worker is idle. While it pumps messages, other
            // events of this form can run, including ones that dispose it.
            while (thWorker.IsBusy)
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Draws each item's text over the standard background. Every item uses AliceBlue when the
        /// selected index is 0 and White otherwise.
        /// </summary>
        private void comboBoxDispenserCount_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            string text = ((ComboBox)sender).Items[e.Index].ToString();

            Brush brush;
            if (((ComboBox)sender).SelectedIndex == 0)
            {
                brush = Brushes.AliceBlue;
            }
            else
            {
                brush = Brushes.White;
            }

            e.Graphics.DrawString(text, ((Control)sender).Font, brush, e.Bounds.X, e.Bounds.Y);
        }

        /// <summary>
        /// Bound to btnReconnect. After confirmation and login the stored PortName is cleared and
        /// the password page is shown. The finally block restarts timer1 even on a cancelled login,
        /// because return inside try still runs it, but not once the page has been closed.
        /// Exceptions are ignored here.
        /// </summary>
        private void btnDeleteSettings_Click(object sender, EventArgs e)
        {
            // Polling is paused while the confirmation and login dialogs are open.
            timer1.Stop();
            try
            {
                bool reConnect = MessageBox.Show(Program.Sprache.getText("DeleteSettings", "frmDispenserCount"),
                                        Program.Sprache.getText("DeleteSettingsTitel", "frmDispenserCount"), MessageBoxButtons.YesNo) ==
                                        DialogResult.Yes;

                if (reConnect)
                {
                    //Anmelden
                    frmLogin fLogin = new frmLogin();
                    fLogin.ShowDialog(this);
                    if (!fLogin.BLoggedIn)
                    {
                        return;
                    }

                    // The MDI parent shows the password page next; this form is not disposed here.
                    deleteSettings();
                    ST_VarecoPro p = this.MdiParent as ST_VarecoPro;
                    if (p != null)
                        p.showSeite(Seiten.Passwort);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (!IsDisposed)
                    timer1.Start();
            }
        }

        /// <summary>
        /// Blanks the stored PortName value only if that row exists; it never inserts one. Failures
        /// are logged and shown, and the caller still goes on to the password page.
        /// </summary>
        private void deleteSettings()
        {
            DBConnect dc = new DBConnect();
            try
            {
                DataTable dt = dc.getDatatable("SELECT OptionName FROM Settings WHERE OptionName = 'PortName'");
                if (dt.Rows.Count > 0)
                {
                    dc.DirectDataManipulation("UPDATE Settings SET OptionValue = '' WHERE OptionName = 'PortName'", false);
                }
            }
            catch (Exception ex)
            {
                Program.writeLog(ex.Message + Environment.NewLine + ex.StackTrace, true);
                MessageBox.Show(ex.Message, "Delete Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                dc = null;
            }
        }

        /// <summary>
        /// Enables or disables all three buttons together. They stay disabled while a poll or a
        /// first download holds the serial port; the Escape key still works then.
        /// </summary>
        private void enableGUI(bool value)
        {
            btnReports.Enabled = value;
            btnAcualizeDispensers.Enabled = value;
            btnReconnect.Enabled = value;
        }

        private void btnReconnect_MouseHover(object sender, EventArgs e)
        {
            // A new balloon ToolTip is created on each hover, with its text read from the current
            // language at that moment.
            ToolTip tt = new ToolTip();
            tt.IsBalloon = true;
            tt.InitialDelay = 0;
            tt.ShowAlways = false;
            tt.SetToolTip(this.btnReconnect, Program.Sprache.getText("MainForm.btnReconnectToolTip", "MainForm"));
        }

        private void btnReports_MouseHover(object sender, EventArgs e)
        {
            // Works the same way as the Reconnect tooltip, using the reports text.
            ToolTip tt = new ToolTip();
            tt.IsBalloon = true;
            tt.InitialDelay = 0;
            tt.ShowAlways = false;
            tt.SetToolTip(this.btnReports, Program.Sprache.getText("MainForm.btnReportsToolTip", "MainForm"));
        }

        private void btnAcualizeDispensers_MouseHover(object sender, EventArgs e)
        {
            // Works the same way as the Reconnect tooltip, using the text for the actualize
            // button.
            ToolTip tt = new ToolTip();
            tt.IsBalloon = true;
            tt.InitialDelay = 0;
            tt.ShowAlways = false;
            tt.SetToolTip(this.btnAcualizeDispensers, Program.Sprache.getText("MainForm.btnAcualizeDispensersToolTip", "MainForm"));
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, and with it both timers.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: three buttons in a row at y 12, with KeyPreview on for the Escape
        /// handling. Code replaces the timer intervals set here before timer1's first start and
        /// before every timerDB start. setSprache replaces the button texts, and btnReconnect is
        /// bound to btnDeleteSettings_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnAcualizeDispensers = new GaltaVan.DRAVOVIKButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timerDB = new System.Windows.Forms.Timer(this.components);
            this.btnReports = new GaltaVan.DRAVOVIKButton();
            this.btnReconnect = new GaltaVan.DRAVOVIKButton();
            this.SuspendLayout();
            // 
            // btnAcualizeDispensers
            // 
            this.btnAcualizeDispensers.BorderStyle = GaltaVan.BorderStates.einfach;
            this.btnAcualizeDispensers.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnAcualizeDispensers.EnableClick = true;
            this.btnAcualizeDispensers.EnableEnabled = true;
            this.btnAcualizeDispensers.EnableHover = true;
            this.btnAcualizeDispensers.EventManager = null;
            this.btnAcualizeDispensers.ImageAppearance = GaltaVan.ImageAppearanceStates.passend;
            this.btnAcualizeDispensers.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnAcualizeDispensers.Location = new System.Drawing.Point(12, 12);
            this.btnAcualizeDispensers.Name = "btnAcualizeDispensers";
            this.btnAcualizeDispensers.NotificationColor = System.Drawing.Color.Transparent;
            this.btnAcualizeDispensers.PrimärElement = GaltaVan.PrimärElementStates.Text;
            this.btnAcualizeDispensers.Size = new System.Drawing.Size(120, 25);
            this.btnAcualizeDispensers.TabIndex = 0;
            this.btnAcualizeDispensers.Text = "Neu verbinden";
            this.btnAcualizeDispensers.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAcualizeDispensers.Click += new System.EventHandler(this.btAcualizeDispensers_Click);
            this.btnAcualizeDispensers.MouseHover += new System.EventHandler(this.btnAcualizeDispensers_MouseHover);
            // 
            // timer1
            // 
            this.timer1.Interval = 30000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timerDB
            // 
            this.timerDB.Interval = 300000;
            this.timerDB.Tick += new System.EventHandler(this.timerDB_Tick);
            // 
            // btnReports
            // 
            this.btnReports.BorderStyle = GaltaVan.BorderStates.einfach;
            this.btnReports.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnReports.EnableClick = true;
            this.btnReports.EnableEnabled = true;
            this.btnReports.EnableHover = true;
            this.btnReports.EventManager = null;
            this.btnReports.ImageAppearance = GaltaVan.ImageAppearanceStates.passend;
            this.btnReports.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnReports.Location = new System.Drawing.Point(152, 12);
            this.btnReports.Name = "btnReports";
            this.btnReports.NotificationColor = System.Drawing.Color.Transparent;
            this.btnReports.PrimärElement = GaltaVan.PrimärElementStates.Text;
            this.btnReports.Size = new System.Drawing.Size(120, 25);
            this.btnReports.TabIndex = 2;
            this.btnReports.Text = "Reports";
            this.btnReports.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReports.Click += new System.EventHandler(this.btnReports_Click);
            this.btnReports.MouseHover += new System.EventHandler(this.btnReports_MouseHover);
            // 
            // btnReconnect
            // 
            this.btnReconnect.BorderStyle = GaltaVan.BorderStates.einfach;
            this.btnReconnect.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnReconnect.EnableClick = true;
            this.btnReconnect.EnableEnabled = true;
            this.btnReconnect.EnableHover = true;
            this.btnReconnect.EventManager = null;
            this.btnReconnect.ImageAppearance = GaltaVan.ImageAppearanceStates.passend;
            this.btnReconnect.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnReconnect.Location = new System.Drawing.Point(292, 12);
            this.btnReconnect.Name = "btnReconnect";
            this.btnReconnect.NotificationColor = System.Drawing.Color.Transparent;
            this.btnReconnect.PrimärElement = GaltaVan.PrimärElementStates.Text;
            this.btnReconnect.Size = new System.Drawing.Size(120, 25);
            this.btnReconnect.TabIndex = 3;
            this.btnReconnect.Text = "Reconnect";
            this.btnReconnect.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReconnect.Click += new System.EventHandler(this.btnDeleteSettings_Click);
            this.btnReconnect.MouseHover += new System.EventHandler(this.btnReconnect_MouseHover);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(621, 382);
            this.ControlBox = false;
            this.Controls.Add(this.btnReconnect);
            this.Controls.Add(this.btnReports);
            this.Controls.Add(this.btnAcualizeDispensers);
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.ParentChanged += new System.EventHandler(this.MainForm_ParentChanged);
            this.ResumeLayout(false);

        }
    }
}
