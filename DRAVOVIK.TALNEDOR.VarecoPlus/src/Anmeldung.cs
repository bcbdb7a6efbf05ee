/*
 * Login form that checks a user name and password against dispenser points on serial ports, then
 * opens the main page in its MDI parent. A click on the login button, or Return, stores the
 * credentials in Program and calls getAccesedPort. That method first tries the port and point list
 * saved in the Settings table. If nothing answers there, it scans every listed port for points 1
 * to Program.iDispenserCount. Points that accept are grouped by their reported device_id in
 * Program.hComPorts, and a successful full scan writes the port and points back to Settings.
 * Language texts come from a listener that is added in the constructors and removed when the form
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DRAVOVIK.ML;
using static DRAVOVIK.ML.Languages;
using DRAVOVIK.TSS.DataBase;
using GaltaVan;
using System.Collections;
using System.ComponentModel;

namespace DRAVOVIK.TALNEDOR.VarecoPlus
{
    public class Anmeldung : Form
    {
        private DRAVOVIKGroupBox veldaNiaGroupBox1;
        private DRAVOVIKLabel veldaNiaLabel1;
        private DRAVOVIKLabel veldaNiaLabel2;
        /// <summary>
        /// Counts failed logins on this form instance. The third failure (anz becomes 3) exits the
        /// application.
        /// </summary>
        private int anz;
        private DRAVOVIKButton btnAnmelden;
        private DRAVOVIKButton btnBeenden;
        private DRAVOVIKTextBox txtBenutzer;
        private DRAVOVIKTextBox txtPasswort;
        private IContainer components = null;
        /// <summary>
        /// fehlerHeader and fehlerMeldung are filled with localized texts by setSprache.
        /// </summary>
        private string fehlerHeader = "";
        private string fehlerMeldung = "";
        private List<string> liste = new List<string>(20);
        /// <summary>
        /// Port names for the full scan. With the parameterless constructor it stays empty, so the
        /// saved port never matches and the full scan has no port to try.
        /// </summary>
        private List<string> comPortList = new List<string>();
        /// <summary>
        /// Points that accepted the access request during the current probe. It is cleared at the
        /// start of getAccesedPort, and its count decides whether each phase succeeded.
        /// </summary>
        private List<int> lZapfpunkte = new List<int>();

        public Anmeldung()
        {
            InitializeComponent();

            // Registrieren des LangChangedEvents
            // ==========
            if (MLLanguages != null)
            {
                // Passing "" as the old language applies the current texts at once. The resource
                // is reloaded only if the current language equals "".
                setSprache(MLLanguages, "", MLLanguages.Sprache);
                _LangChangedHandler = new LangChangeHandler(setSprache);
                MLLanguages.addLangChangeListener(_LangChangedHandler);
            }
        }
        public Anmeldung(List<string> portList)
    {
            // The caller's list is stored by reference, so later changes the caller makes to it
            // are seen by the next scan.
            comPortList = portList;
            InitializeComponent();

            // Registrieren des LangChangedEvents
            // ==========
            if (MLLanguages != null)
            {
                setSprache(MLLanguages, "", MLLanguages.Sprache);
                _LangChangedHandler = new LangChangeHandler(setSprache);
                MLLanguages.addLangChangeListener(_LangChangedHandler);
            }
        }
        
        /// <summary>
        /// Holds the delegate registered in the constructor so _FormClosed can remove that same
        /// instance. It stays null when there was no language source.
        /// </summary>
        private LangChangeHandler _LangChangedHandler;
        private void _FormClosed(Object sender, FormClosedEventArgs e)
        {
            if (_LangChangedHandler != null)
            {
                // LangChangedEvent abmelden
                MLLanguages.removeLangChangeListener(_LangChangedHandler);               
            }
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so keys typed in the text boxes reach this
        /// handler. Return runs the login and Escape exits the application.
        /// </summary>
        private void Anmeldung_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnAnmelden_Click(this, e);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnBeenden_Click(this, e);
            }
        }

        /// <summary>
        /// When the form is taken out of its parent (Parent becomes null), the navigation panel of
        /// the MDI parent is enabled again.
        /// </summary>
        private void Anmeldung_ParentChanged(object sender, EventArgs e)
        {
            if (this.Parent != null)
            {
                ST_VarecoPro mdiParent = this.MdiParent as ST_VarecoPro;
                if (mdiParent != null)
                {
                }
            }
            else
            {
                ST_VarecoPro mdiParent = this.MdiParent as ST_VarecoPro;
                if (mdiParent != null)
                {
                    mdiParent.panVarecoProNavi.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Centres the group box with integer division. For example, a height of 300 with the box
        /// at 131 gives Top = 169 / 2 = 84.
        /// </summary>
        private void Anmeldung_Resize(object sender, EventArgs e)
        {
            // Um die GroupBox zu zentrieren
            this.veldaNiaGroupBox1.Top = (this.Height - this.veldaNiaGroupBox1.Height) / 2;
            this.veldaNiaGroupBox1.Left = (this.Width - this.veldaNiaGroupBox1.Width) / 2;
        }

        private void btnAnmelden_Click(object sender, EventArgs e)
        {
            int iError;
            // Empty input only shows a message. It is not counted as a failed attempt.
            if (this.txtBenutzer.Text == "" || this.txtPasswort.Text == "")
            {
                MessageBox.Show(Program.Sprache.getText("btnAnmelden_Click.Msg_01.Text",  "Anmeldung"), Program.Sprache.getText("btnAnmelden_Click.Msg_01.Titel", "Anmeldung"));
                return;
            }
            Program.AttemptCount = 0;
            Program.UserName = this.txtBenutzer.Text;
            Program.UserPassword = this.txtPasswort.Text;

            iError = getAccesedPort();
            // getAccesedPort also returns 0 when nothing answered, when the dispenser dialog gave
            // 0, or after a caught exception. An empty hComPorts with 0 is therefore turned into
            // code 4.
            if ((Program.hComPorts.Count == 0) && (iError == 0))
            {
                iError = 4;
            }
            if (iError == 0)
            {
                // Only the exact lowercase name "admin" sets Program.Admin. Nothing here sets it
                // back to false.
                if (this.txtBenutzer.Text.Equals("admin"))
                {
                    Program.Admin = true;
                }

                ST_VarecoPro mdiParent = this.MdiParent as ST_VarecoPro;
                if (mdiParent != null)
                {
                    mdiParent.showSeite(Seiten.MainForm);
                }
            }
            else
            {
                string sError = "";
                #region Switch
                // A non-zero code comes from sendAccessRequest via getAccesedPort, or is the 4 set
                // above. Any value not listed falls to the default text.
                switch (iError)
                {
                    case -1:
                        sError = "No serial port found.";
                        break;
                    case 1:
                        sError = "Denied, unknown user.";
                        break;
                    case 2:
                        sError = "Denied, wrong password.";
                        break;
                    case 3:
                        sError = "Denied, not logged in.";
                        break;
                    case 4:
                        sError = "Can not read data from device.";
                        break;
                    default:
                        sError = "Denied, unknown error.";
                        break;
                }
                #endregion
                MessageBox.Show(Program.Sprache.getText("btnAnmelden_Click.Msg_03.Text", "Anmeldung") + "\r\nDevice Error: " + sError, Program.Sprache.getText("btnAnmelden_Click.Msg_01.Titel", "Anmeldung"));
                // Counted only for failed device checks. On the third one the application exits.
                this.anz++;
                if (this.anz > 2)
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Probes dispenser points and fills Program.hComPorts. It returns 0 on success or when
        /// nothing was found. Otherwise it returns the last failing request code from the full
        /// scan.
        /// </summary>
        private int getAccesedPort()
        {
            int errRet = 0;
            ST_VarecoPro mdiParent = this.MdiParent as ST_VarecoPro;
            try
            {
                // A new dictionary replaces the Program-wide one, so results from an earlier
                // attempt are dropped before probing.
                Program.hComPorts = new SortedDictionary<string, List<int>>();
                lZapfpunkte.Clear();
                List<int> localZP = new List<int>();

                #region Prepare the frmDispenserCount Listing
                mdiParent.toolStripProgressBar1.Minimum = 0;
                // Initial maximum for the full scan. It is replaced below for whichever branch
                // actually runs.
                mdiParent.toolStripProgressBar1.Maximum = comPortList.Count * Program.iDispenserCount;
                mdiParent.toolStripProgressBar1.Invalidate();
                mdiParent.toolStripStatusLabel1.Text = "";
                mdiParent.toolStripProgressBar1.Value = 0;
                #endregion
                #region Search for saved port
                string portName;
                portName= getSavedPortName();

                List<int> savedList;
                savedList = getSavedDispenserPoints();

                bool bPortFound = false;

                if (comPortList.Contains(portName))
                {
                    bPortFound = true;
                }

                // The saved port is used only if it is in comPortList and has at least 4
                // characters; for example "COM3" passes and a missing setting ("") does not.
                // Otherwise the user is asked for the point count. A count of 0 returns 0 without
                // any scan, which the caller reports as code 4.
                if (!bPortFound || (portName.Length < 4))
                {
                    frmDispenserCount frm = new frmDispenserCount();
                    frm.ShowDialog(this);
                    Program.iDispenserCount = frm.getDispenserCount();
                    if (Program.iDispenserCount == 0) return errRet;
                }
                #endregion

                // The finally block below sets the splash value to 1.0 on every exit path,
                // including the early return.
                SplashScreen.ShowSplashScreen();

                bool b = false;
				if (bPortFound && (portName.Length >= 4))
				{
				    // In this branch only the saved points are probed, so the progress maximum is
				    // their count.
				    mdiParent.toolStripProgressBar1.Maximum = savedList.Count;

                    Program.portName = portName;
                    CommunicationManager comm = new CommunicationManager();
                    // This open is not wrapped in its own try. A failure here goes to the outer
                    // catch, and the full scan is not reached.
                    comm.serialConnector.CreateAndOpenSerialPort();
                    int iCounter = 0;

                    foreach (int i in savedList)
                    {
                        iCounter++;
					    if (mdiParent != null)
                        {
                            mdiParent.toolStripProgressBar1.PerformStep();
                            mdiParent.toolStripStatusLabel1.Text = string.Format("{0} / {1} - {2} ({3})", iCounter, savedList.Count, Program.Sprache.getText("Anmeldung.PruefeZapfpunkte","Anmeldung"),Program.portName);
                        }
                        // The point number is passed as text through Program.sReceiver before each
                        // request; point 3 becomes "3".
                        Program.sReceiver = string.Format("{0}", i);
                        // The full scan below reuses Program.VersionID. It is only refreshed here, in
                        // the saved-port branch, at the first saved point.
                        if (iCounter == 1)
                        {
                            Program.VersionID = Program.setVersion(comm);
                        }
                        // Failures in the saved-port branch do not change errRet. Only the full
                        // scan records a failing code.
                        int iError = comm.sendAccessRequest(Program.UserName, Program.UserPassword, Program.VersionID);
                        if (iError == CommunicationManager.SUCCESSFUL)
                        {
                            lZapfpunkte.Add(i);

                            Hashtable htState = Program.getState(comm);

                            // Points without a device_id still count in lZapfpunkte but are not
                            // added to hComPorts. For example, points 1 and 2 reporting "A" and
                            // point 3 reporting "B" give {"A":[1,2], "B":[3]}.
                            if (htState["device_id"] != null)
                            {
                                if (Program.hComPorts.ContainsKey(htState["device_id"].ToString()))
                                {
                                    localZP = Program.hComPorts[htState["device_id"].ToString()];
                                    if (!localZP.Contains(i))
                                    {
                                        localZP.Add(i);
                                    }
                                    Program.hComPorts[htState["device_id"].ToString()] = localZP;
                                }
                                else
                                {
                                    localZP = new List<int>();
                                    localZP.Add(i);
                                    Program.hComPorts.Add(htState["device_id"].ToString(), localZP);
                                }
                            }
                        }
                    }

                    comm.serialConnector.Dispose();
                    // Success here skips the full scan and leaves the saved Settings unchanged.
                    if (lZapfpunkte.Count > 0)
                    {
                        b = true;
                    }

                }
				// The full scan runs when the saved branch did not run or found no answering
				// point.
				if (!b && comPortList.Count >= 0)
				{

                // One step per point per port. For example, 3 ports × 8 points gives a maximum of
                // 24.
                mdiParent.toolStripProgressBar1.Maximum = comPortList.Count * Program.iDispenserCount;
                for (int j = 0; j < comPortList.Count; j++)
                {
                    string s = comPortList[j];
                    Program.portName = s;
                    CommunicationManager comm = new CommunicationManager();

                    // A port that cannot be opened is logged and skipped, and errRet is left as it
                    // was.
                    try
                    {
                        comm.serialConnector.CreateAndOpenSerialPort();
                    }
                    catch (Exception exOpen)
                    {
                        Program.writeLog(exOpen.Message + "\r\n" + exOpen.StackTrace, true);
                        continue;
                    }
                    // If the saved port was found but nothing answered, the dialog was not shown,
                    // so this uses the dispenser count Program held before.
                    for (int i = 1; i <= Program.iDispenserCount; i++)
                    {
                        if (mdiParent != null)
                        {
                            mdiParent.toolStripProgressBar1.PerformStep();
                            mdiParent.toolStripStatusLabel1.Text = string.Format("{0} / {1} - {2} ({3})", i, Program.iDispenserCount, Program.Sprache.getText("Anmeldung.PruefeZapfpunkte","Anmeldung"),Program.portName);
                        }
                        Program.sReceiver = string.Format("{0}", i);
                        int iError = comm.sendAccessRequest(Program.UserName, Program.UserPassword, Program.VersionID);
                        // On failure errRet takes that request's code, so the last failing point
                        // wins. For example, codes 2 then 1 leave 1.
                        if (iError == CommunicationManager.SUCCESSFUL)
                        {
                            lZapfpunkte.Add(i);
                            Hashtable htState = Program.getState(comm);

                            if (htState["device_id"] != null)
                            {
                                if (Program.hComPorts.ContainsKey(htState["device_id"].ToString()))
                                {
                                    localZP = Program.hComPorts[htState["device_id"].ToString()];
                                    if (!localZP.Contains(i))
                                    {
                                        localZP.Add(i);
                                    }
                                    Program.hComPorts[htState["device_id"].ToString()] = localZP;
                                }
                                else
                                {
                                    localZP = new List<int>();
                                    localZP.Add(i);
                                    Program.hComPorts.Add(htState["device_id"].ToString(), localZP);
                                }
                            }
                        }
                        else
                            errRet = iError;
                    }
                    comm.serialConnector.Dispose();
                    // The first port with any answering point ends the scan, and later ports are
                    // not probed. For example, points [1,3,4] are saved as "1,3,4" together with
                    // Program.portName. errRet goes back to 0 even if some points failed.
                    if (lZapfpunkte.Count > 0)
                    {
                        string sDispenserList = string.Join(",", lZapfpunkte);
                        saveDispenserPoints(sDispenserList);
                        savePortName();
                        errRet = 0;
                        break;
                    }
                }
				}
                // Progress and status are reset only on normal completion. An exception skips this
                // and goes to the catch.
                mdiParent.toolStripProgressBar1.Value = 0;
                mdiParent.toolStripStatusLabel1.Text = "";
            }
            catch (Exception ex)
            {
                // Exceptions are logged, and errRet keeps whatever value it had before.
                Program.writeLog(ex.Message + "\r\n" + ex.StackTrace, true);
            }
            finally
            {
                SplashScreen.SetValue(1.0);
            }
            return errRet;
        }

        /// <summary>
        /// Probes one point and records it like the scan loops do. A new list created here is
        /// stored in hComPorts, but the caller's localZP reference is not updated.
        /// </summary>
        private void getDispenser(ST_VarecoPro mdiParent, int iZapfpunkt, List<int> localZP, int iDispenserCount, CommunicationManager comm)
        {
            if (mdiParent != null)
            {
                mdiParent.toolStripProgressBar1.PerformStep();
                mdiParent.toolStripStatusLabel1.Text = string.Format("{0} / {1} - {2} ({3})", iZapfpunkt, iDispenserCount, Program.Sprache.getText("Anmeldung.PruefeZapfpunkte","Anmeldung"),Program.portName);
            }

            Program.sReceiver = string.Format("{0}", iZapfpunkt);

            int iError = comm.sendAccessRequest(Program.UserName, Program.UserPassword, Program.VersionID);
            if (iError == CommunicationManager.SUCCESSFUL)
            {
                lZapfpunkte.Add(iZapfpunkt);
                Hashtable ht_State = Program.getState(comm);
                if (ht_State["device_id"] != null)
                {
                    if (Program.hComPorts.ContainsKey(ht_State["device_id"].ToString()))
                    {
                        localZP = Program.hComPorts[ht_State["device_id"].ToString()];
                        if (!localZP.Contains(iZapfpunkt))
                        {
                            localZP.Add(iZapfpunkt);
                        }
                        Program.hComPorts[ht_State["device_id"].ToString()] = localZP;
                    }
                    else
                    {
                        localZP = new List<int>();
                        localZP.Add(iZapfpunkt);
                        Program.hComPorts.Add(ht_State["device_id"].ToString(), localZP);
                    }
                }
            }
        }

        private void btnBeenden_Click(object sender, EventArgs e)
        {
            // Ends the whole application, not just this form.
            Application.Exit();
        }

        #region Dispose und Designer
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Visual Studio-Designer Support
        /// Don't use the code editor to change the contents of this method !
        /// </summary>
        private void InitializeComponent()
        {
            this.txtBenutzer = new GaltaVan.DRAVOVIKTextBox();
            this.txtPasswort = new GaltaVan.DRAVOVIKTextBox();
            this.veldaNiaLabel1 = new GaltaVan.DRAVOVIKLabel();
            this.veldaNiaLabel2 = new GaltaVan.DRAVOVIKLabel();
            this.btnAnmelden = new GaltaVan.DRAVOVIKButton();
            this.btnBeenden = new GaltaVan.DRAVOVIKButton();
            this.veldaNiaGroupBox1 = new GaltaVan.DRAVOVIKGroupBox();
            this.veldaNiaGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtBenutzer
            // 
            this.txtBenutzer.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txtBenutzer.AutoMarkieren = true;
            this.txtBenutzer.BackColor = System.Drawing.SystemColors.Window;
            this.txtBenutzer.DezimalZeichen = GaltaVan.DezimalZeichenStates.Komma;
            this.txtBenutzer.EventManager = null;
            this.txtBenutzer.Location = new System.Drawing.Point(170, 26);
            this.txtBenutzer.Name = "txtBenutzer";
            this.txtBenutzer.Size = new System.Drawing.Size(109, 20);
            this.txtBenutzer.TabIndex = 0;
            this.txtBenutzer.Validation = GaltaVan.ValidationStates.Text;
            // 
            // txtPasswort
            // 
            this.txtPasswort.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txtPasswort.AutoMarkieren = true;
            this.txtPasswort.BackColor = System.Drawing.SystemColors.Window;
            this.txtPasswort.DezimalZeichen = GaltaVan.DezimalZeichenStates.Komma;
            this.txtPasswort.EventManager = null;
            this.txtPasswort.Location = new System.Drawing.Point(170, 52);
            this.txtPasswort.Name = "txtPasswort";
            this.txtPasswort.Size = new System.Drawing.Size(109, 20);
            this.txtPasswort.TabIndex = 1;
            this.txtPasswort.UseSystemPasswordChar = true;
            this.txtPasswort.Validation = GaltaVan.ValidationStates.Text;
            // 
            // veldaNiaLabel1
            // 
            this.veldaNiaLabel1.EventManager = null;
            this.veldaNiaLabel1.Location = new System.Drawing.Point(6, 29);
            this.veldaNiaLabel1.Name = "veldaNiaLabel1";
            this.veldaNiaLabel1.Size = new System.Drawing.Size(160, 13);
            this.veldaNiaLabel1.TabIndex = 2;
            this.veldaNiaLabel1.Text = "Benutzername";
            this.veldaNiaLabel1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // veldaNiaLabel2
            // 
            this.veldaNiaLabel2.EventManager = null;
            this.veldaNiaLabel2.Location = new System.Drawing.Point(6, 55);
            this.veldaNiaLabel2.Name = "veldaNiaLabel2";
            this.veldaNiaLabel2.Size = new System.Drawing.Size(160, 13);
            this.veldaNiaLabel2.TabIndex = 3;
            this.veldaNiaLabel2.Text = "Passwort:";
            this.veldaNiaLabel2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnAnmelden
            // 
            this.btnAnmelden.BorderStyle = GaltaVan.BorderStates.keinen;
            this.btnAnmelden.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnAnmelden.EnableClick = true;
            this.btnAnmelden.EnableEnabled = true;
            this.btnAnmelden.EnableHover = true;
            this.btnAnmelden.EventManager = null;
            this.btnAnmelden.ImageAppearance = GaltaVan.ImageAppearanceStates.passend;
            this.btnAnmelden.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnAnmelden.Location = new System.Drawing.Point(55, 78);
            this.btnAnmelden.Name = "btnAnmelden";
            this.btnAnmelden.NotificationColor = System.Drawing.Color.Transparent;
            this.btnAnmelden.PrimärElement = GaltaVan.PrimärElementStates.Image;
            this.btnAnmelden.Size = new System.Drawing.Size(109, 23);
            this.btnAnmelden.TabIndex = 4;
            this.btnAnmelden.Text = "Anmelden";
            this.btnAnmelden.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAnmelden.Click += new System.EventHandler(this.btnAnmelden_Click);
            // 
            // btnBeenden
            // 
            this.btnBeenden.BorderStyle = GaltaVan.BorderStates.keinen;
            this.btnBeenden.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnBeenden.EnableClick = true;
            this.btnBeenden.EnableEnabled = true;
            this.btnBeenden.EnableHover = true;
            this.btnBeenden.EventManager = null;
            this.btnBeenden.ImageAppearance = GaltaVan.ImageAppearanceStates.passend;
            this.btnBeenden.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnBeenden.Location = new System.Drawing.Point(170, 78);
            this.btnBeenden.Name = "btnBeenden";
            this.btnBeenden.NotificationColor = System.Drawing.Color.Transparent;
            this.btnBeenden.PrimärElement = GaltaVan.PrimärElementStates.Image;
            this.btnBeenden.Size = new System.Drawing.Size(109, 23);
            this.btnBeenden.TabIndex = 5;
            this.btnBeenden.Text = "Beenden";
            this.btnBeenden.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBeenden.Click += new System.EventHandler(this.btnBeenden_Click);
            // 
            // veldaNiaGroupBox1
            // 
            this.veldaNiaGroupBox1.AllowDrop = true;
            this.veldaNiaGroupBox1.Controls.Add(this.veldaNiaLabel1);
            this.veldaNiaGroupBox1.Controls.Add(this.btnBeenden);
            this.veldaNiaGroupBox1.Controls.Add(this.txtBenutzer);
            this.veldaNiaGroupBox1.Controls.Add(this.btnAnmelden);
            this.veldaNiaGroupBox1.Controls.Add(this.txtPasswort);
            this.veldaNiaGroupBox1.Controls.Add(this.veldaNiaLabel2);
            this.veldaNiaGroupBox1.EventManager = null;
            this.veldaNiaGroupBox1.Location = new System.Drawing.Point(12, 63);
            this.veldaNiaGroupBox1.Name = "veldaNiaGroupBox1";
            this.veldaNiaGroupBox1.Size = new System.Drawing.Size(355, 131);
            this.veldaNiaGroupBox1.TabIndex = 6;
            this.veldaNiaGroupBox1.TabStop = false;
            this.veldaNiaGroupBox1.Text = "Anmeldung";
            // 
            // Anmeldung
            // 
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(384, 262);
            this.ControlBox = false;
            this.Controls.Add(this.veldaNiaGroupBox1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Anmeldung";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this._FormClosed);
            this.Load += new System.EventHandler(this.Anmeldung_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Anmeldung_KeyUp);
            this.Resize += new System.EventHandler(this.Anmeldung_Resize);
            this.ParentChanged += new System.EventHandler(this.Anmeldung_ParentChanged);
            this.veldaNiaGroupBox1.ResumeLayout(false);
            this.veldaNiaGroupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Multilanguage

        /// <summary>
        /// When the current resource's language equals oldLang, it is reloaded before every text is
        /// applied again. The static MLLanguages is read, not Source.
        /// </summary>
        private void setSprache(Languages Source, String oldLang, String newLang)
        {
            if (Program.Sprache.Sprache.Equals(oldLang))
            {
                Program.Sprache = MLLanguages.getRessource(true);
            }

            this.Text = Program.Sprache.getText("Anmeldung.Titel", "Anmeldung");
            this.veldaNiaGroupBox1.Text = Program.Sprache.getText("Anmeldung.Titel", "Anmeldung");
            this.veldaNiaLabel1.Text = Program.Sprache.getText("Anmeldung.veldaNiaLabel1", "Anmeldung");
            this.veldaNiaLabel2.Text = Program.Sprache.getText("Anmeldung.veldaNiaLabel2", "Anmeldung");
            this.btnAnmelden.Text = Program.Sprache.getText("Anmeldung.btnAnmelden", "Anmeldung");
            this.btnBeenden.Text = Program.Sprache.getText("Anmeldung.btnBeenden", "Anmeldung");
            this.fehlerHeader = Program.Sprache.getText("Anmeldung.fehlerHeader", "Anmeldung");
            this.fehlerMeldung = Program.Sprache.getText("Anmeldung.fehlerMeldung", "Anmeldung");
        }
        /// <summary>
        /// Inserts or updates the DispenserPoints setting after checking whether the row exists,
        /// and mirrors the value into Program.sDispenserCount. Errors are logged and shown but not
        /// rethrown.
        /// </summary>
        private void saveDispenserPoints(string sDispenserPoints)
        {
            DBConnect dbConn = new DBConnect();

            try
            {
                System.Data.DataTable dtPortList = dbConn.getDatatable("SELECT OptionName FROM Settings WHERE OptionName = 'DispenserPoints'");
                if (dtPortList.Rows.Count == 0)
                {
                    dbConn.DirectDataManipulation("INSERT INTO Settings (OptionName, OptionValue) VALUES('DispenserPoints', '" + escapeSql(sDispenserPoints) + "')", false);
                }
                else
                {
                    dbConn.DirectDataManipulation("UPDATE Settings SET OptionValue = '" + escapeSql(sDispenserPoints) + "' WHERE OptionName = 'DispenserPoints'", false);
                }
                Program.sDispenserCount = sDispenserPoints;
            }
            catch (Exception exp)
            {
                // Save the error string
                Program.writeLog(exp.Message + System.Environment.NewLine + exp.StackTrace, true);
                MessageBox.Show(exp.Message, "Save Dispenser Count", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                dbConn = null;
            }
        }
        /// <summary>
        /// Parses the saved comma list and sorts it, so "4,1,3" becomes [1,3,4]. A non-numeric
        /// entry makes int.Parse throw; the catch logs and shows the error and returns the entries
        /// parsed so far, unsorted. No row gives an empty list.
        /// </summary>
        private List<int> getSavedDispenserPoints()
        {
            List<int> savedList = new List<int>();

            DBConnect dbConn = new DBConnect();

            try
            {
                System.Data.DataTable dtPortList = dbConn.getDatatable("SELECT OptionValue FROM Settings WHERE OptionName = 'DispenserPoints'");
                if (dtPortList.Rows.Count > 0)
                {
                    string sex = dtPortList.Rows[0].ItemArray[0].ToString();
                    string[] sList = sex.Split(',');

                    foreach(string s in sList)
                    {
                        savedList.Add(int.Parse(s));
                    }

                    savedList.Sort();

                }
            }
            catch (Exception exp)
            {
                // Save the error string
                Program.writeLog(exp.Message + System.Environment.NewLine + exp.StackTrace, true);
                MessageBox.Show(exp.Message, "Save Dispenser Points", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                dbConn = null;
            }
            return savedList;
        }
        /// <summary>
        /// Saves Program.portName, which the full scan has set to the port that answered.
        /// </summary>
        private void savePortName()
        {
            DBConnect dbConn = new DBConnect();

            try
            {
                System.Data.DataTable dtPortList = dbConn.getDatatable("SELECT OptionName FROM Settings WHERE OptionName = 'PortName'");
                if (dtPortList.Rows.Count == 0)
                {
                    dbConn.DirectDataManipulation("INSERT INTO Settings (OptionName, OptionValue) VALUES('PortName', '" + escapeSql(Program.portName) + "')", false);
                }
                else
                {
                    dbConn.DirectDataManipulation("UPDATE Settings SET OptionValue = '" + escapeSql(Program.portName) + "' WHERE OptionName = 'PortName'", false);
                }
            }
            catch (Exception exp)
            {
                // Save the error string
                Program.writeLog(exp.Message + System.Environment.NewLine + exp.StackTrace, true);
                MessageBox.Show(exp.Message, "Save Port Name", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                dbConn = null;
            }
        }
        /// <summary>
        /// Returns the saved port name, or an empty string after showing a message when none is
        /// stored or the read fails. The caller treats a name shorter than 4 characters as not
        /// saved.
        /// </summary>
        private string getSavedPortName()
        {
            string sPort = string.Empty;
            DBConnect dbConn = new DBConnect();
            try
            {
                System.Data.DataTable dtPortList = dbConn.getDatatable("SELECT OptionValue FROM Settings WHERE OptionName = 'PortName'");
                if (dtPortList.Rows.Count > 0)
                {
                    sPort = dtPortList.Rows[0].ItemArray[0].ToString();
                }
                else
                {
                    Program.writeLog("Cannot find saved port name in the database", false);
                    MessageBox.Show("Cannot find saved port name in the database", "Get Port Name", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception exp)
            {
                // Save the error string
                Program.writeLog("DBConnect(): " + exp.Message + System.Environment.NewLine + exp.StackTrace, true);
                MessageBox.Show(exp.Message, "Get Port Name", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                dbConn = null;
            }
            return sPort;
        }
        /// <summary>
        /// Doubles single quotes so a value can sit inside a SQL string literal, for example a'b
        /// becomes a''b. Null becomes an empty string.
        /// </summary>
        private static string escapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        private void Anmeldung_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs the whole probe. e.Result comes from the local errRet, which stays 0, not from
        /// getAccesedPort's return value.
        /// </summary>
        private void thWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            int errRet = 0;
            getAccesedPort();

            e.Result = errRet;
        }
        /// <summary>
        /// Switches the parent's progress bar to marquee while the background work reports
        /// progress. The parent is taken from ParentForm and is not null-checked.
        /// </summary>
        private void thWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ST_VarecoPro mdiParent = this.ParentForm as ST_VarecoPro;
            mdiParent.toolStripProgressBar1.Style = ProgressBarStyle.Marquee;
            mdiParent.toolStripStatusLabel1.Text = Program.Sprache.getText("MainForm.ActualizeData", "MainForm");
        }

        /// <summary>
        /// Restores the progress bar and status text after the background work, and clears
        /// Program.bFirstLoad.
        /// </summary>
        private void thWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            SplashScreen.SetValue(1.0);

            ST_VarecoPro mdiParent = this.ParentForm as ST_VarecoPro;
            mdiParent.toolStripProgressBar1.Value = 0;
            mdiParent.toolStripProgressBar1.Style = ProgressBarStyle.Continuous;
            mdiParent.toolStripStatusLabel1.Text = "";
            Program.bFirstLoad = false;
        }
        #endregion
    }
}
