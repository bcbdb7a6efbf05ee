/*
 * Shows a settings dialog whose text boxes are filled from a Hashtable of device settings, writes
 * user edits straight back into that same table, and sends the whole table through the
 * CommunicationManager when Save is pressed. The constructor builds the controls, copies the table
 * values into them (scaling some of them), applies the current language and subscribes to language
 * changes; FormClosed removes that listener again. The setting boxes outside the calibration group
 * start disabled and are enabled only when Program.Admin is set, and the over-correction box also
 * needs VersionID above 3. The three setIs… flags must be set before the form loads, because Load
 * uses them to choose the size and whether the calibration group is shown. Disposing the form also
 * disposes the communication manager's serial connector.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DRAVOVIK.ML;
using static DRAVOVIK.ML.Languages;
using GaltaVan;

namespace DRAVOVIK.TALNEDOR.VarecoPlus
{
    /// <summary>
    /// Editing form for one settings table; every edit handler marks Program.Saved false and
    /// enables Save, and only btnSave_Click sends anything to the device side.
    /// </summary>
    public class Admin : Form
    {
        /// <summary>
        /// Used to send the edited table on Save; its serialConnector is disposed together with
        /// this form.
        /// </summary>
        private CommunicationManager comm=null;
        /// <summary>
        /// Kept in a field so the same delegate instance can be unregistered in Admin_FormClosed.
        /// </summary>
        private LangChangeHandler _LangChangedHandler;
        /// <summary>
        /// Holds the caller's table by reference, not a copy, so every edit handler changes the
        /// object the caller passed in, even before Save is pressed.
        /// </summary>
        private System.Collections.Hashtable hReturnGettings1 = null;
        /// <summary>
        /// Layout flags read only in Admin_Load; each setter must run before the form is shown to
        /// have any effect.
        /// </summary>
        private bool bIsOpenLoop = false;
        private bool bIsFrequenz = false;
        private bool bIsProportional = false;

        public Admin(CommunicationManager comMan, System.Collections.Hashtable hSettings1)
        {
            comm = comMan;
            hReturnGettings1 = hSettings1;

            InitializeComponent();
            // Must follow InitializeComponent because it writes into the controls. Setting their
            // Text raises the TextChanged handlers, which write the values back into the table and
            // enable Save; the Admin branch below disables Save again afterwards.
            AnzeigeAktualisieren();

            // Called with an empty old language, so setSprache reloads the resources only if the
            // current language name is itself empty; otherwise it just applies the texts.
            if (MLLanguages != null)
            {
                setSprache(MLLanguages, "", MLLanguages.Sprache);
                _LangChangedHandler = new LangChangeHandler(setSprache);
                MLLanguages.addLangChangeListener(_LangChangedHandler);
            }

            if (Program.Admin)
            {
                txt_err_low_limit.Enabled = true;
                txt_err_off_time.Enabled = true;
                txt_err_up_limit.Enabled = true;
                txt_max_err_count.Enabled = true;
                txt_min_duration.Enabled = true;
                txt_min_pet_flow.Enabled = true;
                txt_refuel_timeout.Enabled = true;
                txt_valve_frequenz.Enabled = true;
                txtCountryCode.Enabled = true;
                // The over-correction box stays disabled for VersionID 3 and below, even for
                // admins.
                if (Program.VersionID > 3)
                {
                    txt_over_corr_fac.Enabled = true;
                }
                btnSave.Enabled = false;
            }
        }

        public void AnzeigeAktualisieren()
        {
            // An empty table leaves the designer defaults in place. A non-empty table must contain
            // every key read here, because a missing key gives null and ToString on it throws.
            if (hReturnGettings1.Count > 0)
            {
                txtCountryCode.Text = hReturnGettings1["country_code"].ToString();
                txtCountryCode.Invalidate();
                // The table stores the factor as an offset from 100, so a stored -5 is shown as
                // "95".
                txt_over_corr_fac.Text = Convert.ToString(Convert.ToInt16(hReturnGettings1["over_corr_fac"]) + 100);
                txt_over_corr_fac.Invalidate();
                txt_valve_frequenz.Text = hReturnGettings1["valve_frequ"].ToString();
                txt_valve_frequenz.Invalidate();
                txt_err_up_limit.Text = hReturnGettings1["err_up_limit"].ToString();
                txt_err_up_limit.Invalidate();
                txt_err_low_limit.Text = hReturnGettings1["err_low_limit"].ToString();
                txt_err_low_limit.Invalidate();
                // Divided by 60 with integer division for display, e.g. 120 shows "2" and 150 also
                // shows "2"; the edit handlers multiply by 60 again.
                txt_err_off_time.Text = Convert.ToString(Convert.ToInt16(hReturnGettings1["err_off_time"]) / 60);
                txt_err_off_time.Invalidate();
                txt_refuel_timeout.Text = hReturnGettings1["refuel_timeout"].ToString();
                txt_refuel_timeout.Invalidate();
                txt_min_pet_flow.Text = hReturnGettings1["min_pet_flow"].ToString();
                txt_min_pet_flow.Invalidate();
                txt_min_duration.Text = hReturnGettings1["min_duration"].ToString();
                txt_min_duration.Invalidate();
                txt_max_err_count.Text = hReturnGettings1["max_err_count"].ToString();
                txt_max_err_count.Invalidate();
                if (Program.VersionID > 10)
                {
                    // Stored in tenths and shown with integer division, e.g. 850 shows "85".
                    k_fac_cali_a.Text = Convert.ToString(Convert.ToInt16(hReturnGettings1["k_fac_cali_a"].ToString()) / 10);
                    k_fac_cali_a.Invalidate();
                    k_fac_cali_b.Text = Convert.ToString(Convert.ToInt16(hReturnGettings1["k_fac_cali_b"].ToString()) / 10);
                    k_fac_cali_b.Invalidate();
                }
                else
                {
                    // This branch runs the same conversion as the one above, so the calibration
                    // boxes are filled for every VersionID above 9 and keep their designer "0"
                    // otherwise.
                    if (Program.VersionID > 9)
                    {
                        k_fac_cali_a.Text = Convert.ToString(Convert.ToInt16(hReturnGettings1["k_fac_cali_a"].ToString()) / 10);
                        k_fac_cali_a.Invalidate();
                        k_fac_cali_b.Text = Convert.ToString(Convert.ToInt16(hReturnGettings1["k_fac_cali_b"].ToString()) / 10);
                        k_fac_cali_b.Invalidate();
                    }
                }
            }

            // The cast gives null when the form has no MDI parent or the parent is another form
            // type, and then the navigation panel is left unchanged.
            ST_VarecoPro frmCopy = this.MdiParent as ST_VarecoPro;
            if (frmCopy != null)
            {
                frmCopy.panVarecoProNavi.Enabled = true;//Hauptform Toolbar enabled
            } 
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Dispose runs after Close (disposed first, Mono leaves the owner disabled) and also
            // releases the communication manager's serial connector through the Dispose override.
            Close();
            Dispose();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Sends the whole table, including keys the user never touched. Program.Saved is not
            // reset here.
            comm.sendSetSettings1Request(hReturnGettings1);
            btnSave.Enabled = false;
        }

        #region TextBox Event-Handling
        //Low-Level, damit erst beim Verlassen der TextBox der Wert überschrieben wird
        private void txt_err_up_limit_Leave(object sender, EventArgs e)
        {
            // Stores the raw text without parsing, so the table may hold a string here where it
            // held another type before.
            hReturnGettings1["err_up_limit"] = txt_err_up_limit.Text;
            Program.Saved = false;//für Prüfung beim Schliessen
            btnSave.Enabled = true;
        }

        private void txt_err_low_limit_Leave(object sender, EventArgs e)
        {
            hReturnGettings1["err_low_limit"] = txt_err_low_limit.Text;
            Program.Saved = false;//für Prüfung beim Schliessen
            btnSave.Enabled = true;
        }

        private void txt_err_off_time_Leave(object sender, EventArgs e)
        {
            short sOffTime;
            // Text that is not a whole number in Int16 range (empty, "1,5") leaves the table and
            // the Save button unchanged.
            if (!Int16.TryParse(txt_err_off_time.Text, out sOffTime))
            {
                return;
            }
            // Reverses the display scaling, e.g. "2" is stored as 120.
            hReturnGettings1["err_off_time"] = sOffTime * 60;
            Program.Saved = false;//für Prüfung beim Schliessen
            btnSave.Enabled = true;
        }

        private void txt_refuel_timeout_Leave(object sender, EventArgs e)
        {
            // Any text starting with zero is replaced, e.g. "0" or "05" becomes "1". The
            // assignment raises TextChanged, which stores "1" as well.
            if (txt_refuel_timeout.Text.StartsWith("0"))
            {
                txt_refuel_timeout.Text = "1";
            }
            hReturnGettings1["refuel_timeout"] = txt_refuel_timeout.Text;
            Program.Saved = false;//für Prüfung beim Schliessen
            btnSave.Enabled = true;
        }

        private void txt_min_pet_flow_Leave(object sender, EventArgs e)
        {
            hReturnGettings1["min_pet_flow"] = txt_min_pet_flow.Text;
            Program.Saved = false;//für Prüfung beim Schliessen
            btnSave.Enabled = true;
        }

        private void txt_min_duration_Leave(object sender, EventArgs e)
        {
            hReturnGettings1["min_duration"] = txt_min_duration.Text;
            Program.Saved = false;//für Prüfung beim Schliessen
            btnSave.Enabled = true;
        }

        private void txt_max_err_count_Leave(object sender, EventArgs e)
        {
            hReturnGettings1["max_err_count"] = txt_max_err_count.Text;
            Program.Saved = false;//für Prüfung beim Schliessen
            btnSave.Enabled = true;
        }

        private void txt_valve_frequenz_Leave(object sender, EventArgs e)
        {
            hReturnGettings1["valve_frequ"] = txt_valve_frequenz.Text;
            Program.Saved = false;//für Prüfung beim Schliessen
            btnSave.Enabled = true;
        }

        private void txtCountryCode_Leave(object sender, EventArgs e)
        {
            hReturnGettings1["country_code"] = txtCountryCode.Text;
            Program.Saved = false;//für Prüfung beim Schliessen
            btnSave.Enabled = true;
        }

        //High-Level, damit die Parameter direkt überschrieben werden
        private void txt_err_up_limit_TextChanged(object sender, EventArgs e)
        {
            // Runs on every keystroke and also when AnzeigeAktualisieren sets the text, so loading
            // the values already enables Save.
            hReturnGettings1["err_up_limit"] = txt_err_up_limit.Text;
            Program.Saved = false;//für Prüfung beim Schliessen
            btnSave.Enabled = true;
        }

        private void txt_err_low_limit_TextChanged(object sender, EventArgs e)
        {
            hReturnGettings1["err_low_limit"] = txt_err_low_limit.Text;
            Program.Saved = false;//für Prüfung beim Schliessen
            btnSave.Enabled = true;
        }

        private void txt_err_off_time_TextChanged(object sender, EventArgs e)
        {
            short sOffTime;
            if (!Int16.TryParse(txt_err_off_time.Text, out sOffTime))
            {
                return;
            }
            // Same scaling as the Leave handler: "3" is stored as 180.
            hReturnGettings1["err_off_time"] = sOffTime * 60;
            Program.Saved = false;//für Prüfung beim Schliessen
            btnSave.Enabled = true;
        }

        private void txt_refuel_timeout_TextChanged(object sender, EventArgs e)
        {
            hReturnGettings1["refuel_timeout"] = txt_refuel_timeout.Text;
            Program.Saved = false;//für Prüfung beim Schliessen
            btnSave.Enabled = true;
        }

        private void txt_min_pet_flow_TextChanged(object sender, EventArgs e)
        {
            hReturnGettings1["min_pet_flow"] = txt_min_pet_flow.Text;
            Program.Saved = false;//für Prüfung beim Schliessen
            btnSave.Enabled = true;
        }

        private void txt_min_duration_TextChanged(object sender, EventArgs e)
        {
            hReturnGettings1["min_duration"] = txt_min_duration.Text;
            Program.Saved = false;//für Prüfung beim Schliessen
            btnSave.Enabled = true;
        }

        private void txt_max_err_count_TextChanged(object sender, EventArgs e)
        {
            hReturnGettings1["max_err_count"] = txt_max_err_count.Text;
            Program.Saved = false;//für Prüfung beim Schliessen
            btnSave.Enabled = true;
        }

        private void txt_valve_frequenz_TextChanged(object sender, EventArgs e)
        {
            hReturnGettings1["valve_frequ"] = txt_valve_frequenz.Text;
            Program.Saved = false;//für Prüfung beim Schliessen
            btnSave.Enabled = true;
        }

        private void txtCountryCode_TextChanged(object sender, EventArgs e)
        {
            hReturnGettings1["country_code"] = txtCountryCode.Text;
            Program.Saved = false;//für Prüfung beim Schliessen
            btnSave.Enabled = true;
        }
        #endregion

        #region Sprache
        /// <summary>
        /// Its signature matches LangChangeHandler, so it serves both for the first labeling in the
        /// constructor and as the change listener. The resource set is reloaded only when the
        /// active language equals oldLang.
        /// </summary>
        private void setSprache(Languages Source, string oldLang, string newLang)
        {
            if (Program.Sprache.Sprache.Equals(oldLang))
            {
                Program.Sprache = MLLanguages.getRessource(true);
            }

            this.Text = Program.Sprache.getText("frmG_Info.Admin.Title", "frmG_Info");
            lblCountryCode.Text = Program.Sprache.getText("frmG_Info.Admin.lblCountryCode", "frmG_Info");
            lblErrUpLimit.Text = Program.Sprache.getText("frmG_Info.Admin.lblErrUpLimit", "frmG_Info");
            lblErrLowLimit.Text = Program.Sprache.getText("frmG_Info.Admin.lblErrLowLimit", "frmG_Info");
            lblErrOffTime.Text = Program.Sprache.getText("frmG_Info.Admin.lblErrOffTime", "frmG_Info");
            lblRefuelTimeout.Text = Program.Sprache.getText("frmG_Info.Admin.lblRefuelTimeout", "frmG_Info");
            lblMinPetFlow.Text = Program.Sprache.getText("frmG_Info.Admin.lblMinPetFlow", "frmG_Info");
            lblMinDuration.Text = Program.Sprache.getText("frmG_Info.Admin.lblMinDuration", "frmG_Info");
            lblMaxErrCount.Text = Program.Sprache.getText("frmG_Info.Admin.lblMaxErrCount", "frmG_Info");
            lblValveFrequenz.Text = Program.Sprache.getText("frmG_Info.Admin.lblValveFrequenz", "frmG_Info");
            btnClose.Text = Program.Sprache.getText("General.Close", "General");
            btnSave.Text = Program.Sprache.getText("General.Save", "General");
            lblOverCorrFac.Text = Program.Sprache.getText("frmG_Info.Admin.lblOverCorrFac", "frmG_Info");
            lblKFaktor_A.Text = Program.Sprache.getText("frmG_Info.lblSeiteA", "frmG_Info");
            lblKFaktor_B.Text = Program.Sprache.getText("frmG_Info.lblSeiteB", "frmG_Info");
            groupBoxRegelkurve.Text = Program.Sprache.getText("frmG_Info.Admin.lblKFaktorRegelkurve", "frmG_Info");
        }

        /// <summary>
        /// Event beim Schliessen des Dialoges
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Admin_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Null when no language object existed at construction, in which case nothing was
            // registered.
            if (_LangChangedHandler != null)
            {
                MLLanguages.removeLangChangeListener(_LangChangedHandler);
            }
        }
        #endregion Sprache

        private void txt_over_corr_fac_Leave(object sender, EventArgs e)
        {
            short sOverCorr;
            // Accepts 80 to 120 inclusive. For text that fails to parse or lies outside that
            // range, the table keeps its old value, and the wrong text stays in the box.
            if (!Int16.TryParse(txt_over_corr_fac.Text, out sOverCorr) || (sOverCorr < 80) || (sOverCorr > 120))
            {
                MessageBox.Show(Program.Sprache.getText("Errors.WrongOverCorFac", "Errors"),
                                Program.Sprache.getText("Errors.WrongOverCorFac.Title", "Errors"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                Program.writeLog("Der Wert für 'Überkorrektur-Faktor für die Nachregelung der Gasmenge' muss zwischen 80 und 120 liegen", true);
                
            }
            else
            {
                // Stored as an offset from 100, e.g. 95 becomes -5 and 120 becomes 20.
                hReturnGettings1["over_corr_fac"] = sOverCorr - 100;
                Program.Saved = false;
                btnSave.Enabled = true;
            }
        }

        private void txt_over_corr_fac_MouseHover(object sender, EventArgs e)
        {
            // Each hover creates a new ToolTip and attaches the localized text to the box with no
            // initial delay.
            ToolTip t = new ToolTip();
            t.IsBalloon = true;
            t.InitialDelay = 0;
            t.ShowAlways = false;
            t.SetToolTip(this.txt_over_corr_fac, Program.Sprache.getText("frmG_Info.Admin.ToolTip_OverCorrFac", "frmG_Info"));
        }

        /// <summary>
        /// Read only in Admin_Load, so it must be called before the form is shown.
        /// </summary>
        public void setIsOpenLoop(bool bValue)
        {
            bIsOpenLoop = bValue;
        }
        public void setIsFrequenz(bool bValue)
        {
            bIsFrequenz = bValue;
        }
        public void setIsProportional(bool bValue)
        {
            bIsProportional = bValue;
        }

        private void k_fac_cali_b_Leave(object sender, EventArgs e)
        {
            short sCaliB;
            // Accepts 50 to 150 inclusive. Unlike the over-correction box, a wrong value only
            // shows a message and writes no log entry.
            if (!Int16.TryParse(k_fac_cali_b.Text, out sCaliB) || (sCaliB < 50) || (sCaliB > 150))
            {
                MessageBox.Show(Program.Sprache.getText("Errors.WrongMF_K", "Errors"),
                                Program.Sprache.getText("frmG_Info.Admin.Title", "frmG_Info"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
            }
            else
            {
                // Stored in tenths, e.g. 85 becomes 850, which AnzeigeAktualisieren divides back
                // to 85.
                hReturnGettings1["k_fac_cali_b"] = sCaliB * 10;
                Program.Saved = false;
                btnSave.Enabled = true;
            }
        }

        private void k_fac_cali_b_MouseHover(object sender, EventArgs e)
        {
            ToolTip t = new ToolTip();
            t.IsBalloon = true;
            t.InitialDelay = 0;
            t.ShowAlways = false;
            t.SetToolTip(this.k_fac_cali_b, Program.Sprache.getText("frmG_Info.Admin.ToolTip_MF_K", "frmG_Info"));
        }

        private void k_fac_cali_a_Leave(object sender, EventArgs e)
        {
            short sCaliA;
            if (!Int16.TryParse(k_fac_cali_a.Text, out sCaliA) || (sCaliA < 50) || (sCaliA > 150))
            {
                MessageBox.Show(Program.Sprache.getText("Errors.WrongMF_K", "Errors"),
                                Program.Sprache.getText("frmG_Info.Admin.Title", "frmG_Info"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
            }
            else
            {
                // Same scaling as side B: 120 is stored as 1200.
                hReturnGettings1["k_fac_cali_a"] = sCaliA * 10;
                Program.Saved = false;
                btnSave.Enabled = true;
            }
        }

        private void k_fac_cali_a_MouseHover(object sender, EventArgs e)
        {
            ToolTip t = new ToolTip();
            t.IsBalloon = true;
            t.InitialDelay = 0;
            t.ShowAlways = false;
            t.SetToolTip(this.k_fac_cali_a, Program.Sprache.getText("frmG_Info.Admin.ToolTip_MF_K", "frmG_Info"));
        }

        private void Admin_Load(object sender, EventArgs e)
        {
            // The open-loop flag wins over the other two flags. Only in that case is the
            // calibration group kept visible, and it is moved to (10, 277).
            if (bIsOpenLoop)
            {
                this.Size = new Size(406, 430);
                groupBoxRegelkurve.Location = new Point(10, 277);
            }
            else
            {
                // The sizes set in this branch are overwritten by the unconditional assignment
                // below, so the form always ends at 406×430 without the calibration group.
                if (bIsFrequenz)
                {
                    this.Size = new Size(406, 430);
                }
                else
                {
                    if (bIsProportional)
                    {
                        this.Size = new Size(406, 500);
                    }
                }
                groupBoxRegelkurve.Visible = false;
                this.Size = new Size(406, 430);
            }
        }

        /// <summary>
        /// Wird aufgerufen, wenn Closen des Formulars
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Runs for every Dispose call, whatever the disposing flag, so after this form is
            // disposed the CommunicationManager passed in has a disposed serialConnector.
            comm.serialConnector.Dispose();
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Vom Designer generierter Code
        private Label lblErrUpLimit;
        private Label lblErrLowLimit;
        private Label lblErrOffTime;
        private Label lblRefuelTimeout;
        private Label lblMinPetFlow;
        private Label lblMinDuration;
        private Label lblMaxErrCount;
        private Label lblValveFrequenz;
        /// <summary>
        /// Designer-disabled; enabled in the constructor only for Program.Admin.
        /// </summary>
        private DRAVOVIKTextBox txt_err_up_limit;
        private DRAVOVIKTextBox txt_err_low_limit;
        private DRAVOVIKTextBox txt_err_off_time;
        private DRAVOVIKTextBox txt_refuel_timeout;
        private DRAVOVIKTextBox txt_min_pet_flow;
        private DRAVOVIKTextBox txt_min_duration;
        private DRAVOVIKTextBox txt_max_err_count;
        private DRAVOVIKTextBox txt_valve_frequenz;
        private PictureBox pictureBox1;
        /// <summary>
        /// Starts enabled from the designer; the constructor disables it only in the Program.Admin
        /// branch, and any edit handler enables it again.
        /// </summary>
        private DRAVOVIKButton btnSave;
        private DRAVOVIKButton btnClose;
        private DRAVOVIKTextBox txtCountryCode;
        private Label lblCountryCode;
        /// <summary>
        /// Has Leave and MouseHover handlers but no TextChanged handler, so loading its value does
        /// not write back into the table.
        /// </summary>
        private DRAVOVIKTextBox txt_over_corr_fac;
        private Label lblOverCorrFac;
        /// <summary>
        /// Holds the two calibration boxes; Admin_Load keeps it visible only when the open-loop
        /// flag is set.
        /// </summary>
        private GroupBox groupBoxRegelkurve;
        /// <summary>
        /// Unlike the other setting boxes it is not disabled in the designer. It is written to the
        /// table only on Leave, after the 50 to 150 range check.
        /// </summary>
        private DRAVOVIKTextBox k_fac_cali_a;
        private DRAVOVIKTextBox k_fac_cali_b;
        private Label lblKFaktor_B;
        private Label lblKFaktor_A;

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblErrUpLimit = new System.Windows.Forms.Label();
            this.lblErrLowLimit = new System.Windows.Forms.Label();
            this.lblErrOffTime = new System.Windows.Forms.Label();
            this.lblRefuelTimeout = new System.Windows.Forms.Label();
            this.lblMinPetFlow = new System.Windows.Forms.Label();
            this.lblMinDuration = new System.Windows.Forms.Label();
            this.lblMaxErrCount = new System.Windows.Forms.Label();
            this.lblValveFrequenz = new System.Windows.Forms.Label();
            this.txt_err_up_limit = new GaltaVan.DRAVOVIKTextBox();
            this.txt_err_low_limit = new GaltaVan.DRAVOVIKTextBox();
            this.txt_err_off_time = new GaltaVan.DRAVOVIKTextBox();
            this.txt_refuel_timeout = new GaltaVan.DRAVOVIKTextBox();
            this.txt_min_pet_flow = new GaltaVan.DRAVOVIKTextBox();
            this.txt_min_duration = new GaltaVan.DRAVOVIKTextBox();
            this.txt_max_err_count = new GaltaVan.DRAVOVIKTextBox();
            this.txt_valve_frequenz = new GaltaVan.DRAVOVIKTextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnSave = new GaltaVan.DRAVOVIKButton();
            this.btnClose = new GaltaVan.DRAVOVIKButton();
            this.txtCountryCode = new GaltaVan.DRAVOVIKTextBox();
            this.lblCountryCode = new System.Windows.Forms.Label();
            this.txt_over_corr_fac = new GaltaVan.DRAVOVIKTextBox();
            this.lblOverCorrFac = new System.Windows.Forms.Label();
            this.groupBoxRegelkurve = new System.Windows.Forms.GroupBox();
            this.k_fac_cali_a = new GaltaVan.DRAVOVIKTextBox();
            this.k_fac_cali_b = new GaltaVan.DRAVOVIKTextBox();
            this.lblKFaktor_B = new System.Windows.Forms.Label();
            this.lblKFaktor_A = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBoxRegelkurve.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblErrUpLimit
            // 
            this.lblErrUpLimit.Location = new System.Drawing.Point(10, 69);
            this.lblErrUpLimit.Name = "lblErrUpLimit";
            this.lblErrUpLimit.Size = new System.Drawing.Size(250, 13);
            this.lblErrUpLimit.TabIndex = 0;
            this.lblErrUpLimit.Text = "Fehlerschwelle oberer Grenzwert (%):";
            // 
            // lblErrLowLimit
            // 
            this.lblErrLowLimit.Location = new System.Drawing.Point(10, 95);
            this.lblErrLowLimit.Name = "lblErrLowLimit";
            this.lblErrLowLimit.Size = new System.Drawing.Size(250, 13);
            this.lblErrLowLimit.TabIndex = 1;
            this.lblErrLowLimit.Text = "Fehlerschwelle unterer Grenzwert (%):";
            // 
            // lblErrOffTime
            // 
            this.lblErrOffTime.Location = new System.Drawing.Point(10, 121);
            this.lblErrOffTime.Name = "lblErrOffTime";
            this.lblErrOffTime.Size = new System.Drawing.Size(250, 13);
            this.lblErrOffTime.TabIndex = 2;
            this.lblErrOffTime.Text = "Abschaltzeit nach Fehler (h):";
            // 
            // lblRefuelTimeout
            // 
            this.lblRefuelTimeout.Location = new System.Drawing.Point(10, 147);
            this.lblRefuelTimeout.Name = "lblRefuelTimeout";
            this.lblRefuelTimeout.Size = new System.Drawing.Size(250, 13);
            this.lblRefuelTimeout.TabIndex = 3;
            this.lblRefuelTimeout.Text = "Zeit zwischen 2 Tankungen (s):";
            // 
            // lblMinPetFlow
            // 
            this.lblMinPetFlow.Location = new System.Drawing.Point(10, 173);
            this.lblMinPetFlow.Name = "lblMinPetFlow";
            this.lblMinPetFlow.Size = new System.Drawing.Size(250, 13);
            this.lblMinPetFlow.TabIndex = 4;
            this.lblMinPetFlow.Text = "Mindest Benzindurchfluss (l):";
            // 
            // lblMinDuration
            // 
            this.lblMinDuration.Location = new System.Drawing.Point(10, 199);
            this.lblMinDuration.Name = "lblMinDuration";
            this.lblMinDuration.Size = new System.Drawing.Size(250, 13);
            this.lblMinDuration.TabIndex = 5;
            this.lblMinDuration.Text = "Mindest Betankungsdauer (s):";
            // 
            // lblMaxErrCount
            // 
            this.lblMaxErrCount.Location = new System.Drawing.Point(10, 225);
            this.lblMaxErrCount.Name = "lblMaxErrCount";
            this.lblMaxErrCount.Size = new System.Drawing.Size(250, 13);
            this.lblMaxErrCount.TabIndex = 6;
            this.lblMaxErrCount.Text = "Max. Fehlerzahl in Folge:";
            // 
            // lblValveFrequenz
            // 
            this.lblValveFrequenz.Location = new System.Drawing.Point(10, 251);
            this.lblValveFrequenz.Name = "lblValveFrequenz";
            this.lblValveFrequenz.Size = new System.Drawing.Size(250, 13);
            this.lblValveFrequenz.TabIndex = 7;
            this.lblValveFrequenz.Text = "Regelventil Frequenz (Hz):";
            // 
            // txt_err_up_limit
            // 
            this.txt_err_up_limit.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txt_err_up_limit.AutoMarkieren = true;
            this.txt_err_up_limit.BackColor = System.Drawing.SystemColors.Window;
            this.txt_err_up_limit.DezimalZeichen = GaltaVan.DezimalZeichenStates.Komma;
            this.txt_err_up_limit.Enabled = false;
            this.txt_err_up_limit.EventManager = null;
            this.txt_err_up_limit.Location = new System.Drawing.Point(260, 66);
            this.txt_err_up_limit.Name = "txt_err_up_limit";
            this.txt_err_up_limit.Size = new System.Drawing.Size(120, 20);
            this.txt_err_up_limit.TabIndex = 8;
            this.txt_err_up_limit.Validation = GaltaVan.ValidationStates.Zahl;
            this.txt_err_up_limit.TextChanged += new System.EventHandler(this.txt_err_up_limit_TextChanged);
            this.txt_err_up_limit.Leave += new System.EventHandler(this.txt_err_up_limit_Leave);
            // 
            // txt_err_low_limit
            // 
            this.txt_err_low_limit.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txt_err_low_limit.AutoMarkieren = true;
            this.txt_err_low_limit.BackColor = System.Drawing.SystemColors.Window;
            this.txt_err_low_limit.DezimalZeichen = GaltaVan.DezimalZeichenStates.Komma;
            this.txt_err_low_limit.Enabled = false;
            this.txt_err_low_limit.EventManager = null;
            this.txt_err_low_limit.Location = new System.Drawing.Point(260, 92);
            this.txt_err_low_limit.Name = "txt_err_low_limit";
            this.txt_err_low_limit.Size = new System.Drawing.Size(120, 20);
            this.txt_err_low_limit.TabIndex = 9;
            this.txt_err_low_limit.Validation = GaltaVan.ValidationStates.Zahl;
            this.txt_err_low_limit.TextChanged += new System.EventHandler(this.txt_err_low_limit_TextChanged);
            this.txt_err_low_limit.Leave += new System.EventHandler(this.txt_err_low_limit_Leave);
            // 
            // txt_err_off_time
            // 
            this.txt_err_off_time.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txt_err_off_time.AutoMarkieren = true;
            this.txt_err_off_time.BackColor = System.Drawing.SystemColors.Window;
            this.txt_err_off_time.DezimalZeichen = GaltaVan.DezimalZeichenStates.Komma;
            this.txt_err_off_time.Enabled = false;
            this.txt_err_off_time.EventManager = null;
            this.txt_err_off_time.Location = new System.Drawing.Point(260, 118);
            this.txt_err_off_time.Name = "txt_err_off_time";
            this.txt_err_off_time.Size = new System.Drawing.Size(120, 20);
            this.txt_err_off_time.TabIndex = 10;
            this.txt_err_off_time.Validation = GaltaVan.ValidationStates.Zahl;
            this.txt_err_off_time.TextChanged += new System.EventHandler(this.txt_err_off_time_TextChanged);
            this.txt_err_off_time.Leave += new System.EventHandler(this.txt_err_off_time_Leave);
            // 
            // txt_refuel_timeout
            // 
            this.txt_refuel_timeout.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txt_refuel_timeout.AutoMarkieren = true;
            this.txt_refuel_timeout.BackColor = System.Drawing.SystemColors.Window;
            this.txt_refuel_timeout.DezimalZeichen = GaltaVan.DezimalZeichenStates.Komma;
            this.txt_refuel_timeout.Enabled = false;
            this.txt_refuel_timeout.EventManager = null;
            this.txt_refuel_timeout.Location = new System.Drawing.Point(260, 144);
            this.txt_refuel_timeout.Name = "txt_refuel_timeout";
            this.txt_refuel_timeout.Size = new System.Drawing.Size(120, 20);
            this.txt_refuel_timeout.TabIndex = 11;
            this.txt_refuel_timeout.Validation = GaltaVan.ValidationStates.Zahl;
            this.txt_refuel_timeout.TextChanged += new System.EventHandler(this.txt_refuel_timeout_TextChanged);
            this.txt_refuel_timeout.Leave += new System.EventHandler(this.txt_refuel_timeout_Leave);
            // 
            // txt_min_pet_flow
            // 
            this.txt_min_pet_flow.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txt_min_pet_flow.AutoMarkieren = true;
            this.txt_min_pet_flow.BackColor = System.Drawing.SystemColors.Window;
            this.txt_min_pet_flow.DezimalZeichen = GaltaVan.DezimalZeichenStates.Komma;
            this.txt_min_pet_flow.Enabled = false;
            this.txt_min_pet_flow.EventManager = null;
            this.txt_min_pet_flow.Location = new System.Drawing.Point(260, 170);
            this.txt_min_pet_flow.Name = "txt_min_pet_flow";
            this.txt_min_pet_flow.Size = new System.Drawing.Size(120, 20);
            this.txt_min_pet_flow.TabIndex = 12;
            this.txt_min_pet_flow.Validation = GaltaVan.ValidationStates.Zahl;
            this.txt_min_pet_flow.TextChanged += new System.EventHandler(this.txt_min_pet_flow_TextChanged);
            this.txt_min_pet_flow.Leave += new System.EventHandler(this.txt_min_pet_flow_Leave);
            // 
            // txt_min_duration
            // 
            this.txt_min_duration.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txt_min_duration.AutoMarkieren = true;
            this.txt_min_duration.BackColor = System.Drawing.SystemColors.Window;
            this.txt_min_duration.DezimalZeichen = GaltaVan.DezimalZeichenStates.Komma;
            this.txt_min_duration.Enabled = false;
            this.txt_min_duration.EventManager = null;
            this.txt_min_duration.Location = new System.Drawing.Point(260, 196);
            this.txt_min_duration.Name = "txt_min_duration";
            this.txt_min_duration.Size = new System.Drawing.Size(120, 20);
            this.txt_min_duration.TabIndex = 13;
            this.txt_min_duration.Validation = GaltaVan.ValidationStates.Zahl;
            this.txt_min_duration.TextChanged += new System.EventHandler(this.txt_min_duration_TextChanged);
            this.txt_min_duration.Leave += new System.EventHandler(this.txt_min_duration_Leave);
            // 
            // txt_max_err_count
            // 
            this.txt_max_err_count.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txt_max_err_count.AutoMarkieren = true;
            this.txt_max_err_count.BackColor = System.Drawing.SystemColors.Window;
            this.txt_max_err_count.DezimalZeichen = GaltaVan.DezimalZeichenStates.Komma;
            this.txt_max_err_count.Enabled = false;
            this.txt_max_err_count.EventManager = null;
            this.txt_max_err_count.Location = new System.Drawing.Point(260, 222);
            this.txt_max_err_count.Name = "txt_max_err_count";
            this.txt_max_err_count.Size = new System.Drawing.Size(120, 20);
            this.txt_max_err_count.TabIndex = 14;
            this.txt_max_err_count.Validation = GaltaVan.ValidationStates.Zahl;
            this.txt_max_err_count.TextChanged += new System.EventHandler(this.txt_max_err_count_TextChanged);
            this.txt_max_err_count.Leave += new System.EventHandler(this.txt_max_err_count_Leave);
            // 
            // txt_valve_frequenz
            // 
            this.txt_valve_frequenz.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txt_valve_frequenz.AutoMarkieren = true;
            this.txt_valve_frequenz.BackColor = System.Drawing.SystemColors.Window;
            this.txt_valve_frequenz.DezimalZeichen = GaltaVan.DezimalZeichenStates.Komma;
            this.txt_valve_frequenz.Enabled = false;
            this.txt_valve_frequenz.EventManager = null;
            this.txt_valve_frequenz.Location = new System.Drawing.Point(260, 248);
            this.txt_valve_frequenz.Name = "txt_valve_frequenz";
            this.txt_valve_frequenz.Size = new System.Drawing.Size(120, 20);
            this.txt_valve_frequenz.TabIndex = 15;
            this.txt_valve_frequenz.Validation = GaltaVan.ValidationStates.Zahl;
            this.txt_valve_frequenz.TextChanged += new System.EventHandler(this.txt_valve_frequenz_TextChanged);
            this.txt_valve_frequenz.Leave += new System.EventHandler(this.txt_valve_frequenz_Leave);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(10, 359);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(370, 1);
            this.pictureBox1.TabIndex = 16;
            this.pictureBox1.TabStop = false;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.BorderStyle = GaltaVan.BorderStates.erhaben;
            this.btnSave.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnSave.EnableClick = true;
            this.btnSave.EnableEnabled = true;
            this.btnSave.EnableHover = true;
            this.btnSave.EventManager = null;
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ImageAppearance = GaltaVan.ImageAppearanceStates.einfach;
            this.btnSave.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnSave.Location = new System.Drawing.Point(155, 365);
            this.btnSave.Name = "btnSave";
            this.btnSave.NotificationColor = System.Drawing.Color.Transparent;
            this.btnSave.PrimärElement = GaltaVan.PrimärElementStates.Text;
            this.btnSave.Size = new System.Drawing.Size(105, 25);
            this.btnSave.TabIndex = 17;
            this.btnSave.Text = "Speichern";
            this.btnSave.TextPosition = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BorderStyle = GaltaVan.BorderStates.erhaben;
            this.btnClose.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnClose.EnableClick = true;
            this.btnClose.EnableEnabled = true;
            this.btnClose.EnableHover = true;
            this.btnClose.EventManager = null;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ImageAppearance = GaltaVan.ImageAppearanceStates.einfach;
            this.btnClose.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnClose.Location = new System.Drawing.Point(275, 365);
            this.btnClose.Name = "btnClose";
            this.btnClose.NotificationColor = System.Drawing.Color.Transparent;
            this.btnClose.PrimärElement = GaltaVan.PrimärElementStates.Text;
            this.btnClose.Size = new System.Drawing.Size(105, 25);
            this.btnClose.TabIndex = 18;
            this.btnClose.Text = "Schliessen";
            this.btnClose.TextPosition = System.Drawing.ContentAlignment.BottomCenter;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // txtCountryCode
            // 
            this.txtCountryCode.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txtCountryCode.AutoMarkieren = true;
            this.txtCountryCode.BackColor = System.Drawing.SystemColors.Window;
            this.txtCountryCode.DezimalZeichen = GaltaVan.DezimalZeichenStates.Komma;
            this.txtCountryCode.Enabled = false;
            this.txtCountryCode.EventManager = null;
            this.txtCountryCode.Location = new System.Drawing.Point(260, 14);
            this.txtCountryCode.Name = "txtCountryCode";
            this.txtCountryCode.Size = new System.Drawing.Size(120, 20);
            this.txtCountryCode.TabIndex = 20;
            this.txtCountryCode.Validation = GaltaVan.ValidationStates.Text;
            this.txtCountryCode.TextChanged += new System.EventHandler(this.txtCountryCode_TextChanged);
            this.txtCountryCode.Leave += new System.EventHandler(this.txtCountryCode_Leave);
            // 
            // lblCountryCode
            // 
            this.lblCountryCode.Location = new System.Drawing.Point(10, 17);
            this.lblCountryCode.Name = "lblCountryCode";
            this.lblCountryCode.Size = new System.Drawing.Size(250, 13);
            this.lblCountryCode.TabIndex = 19;
            this.lblCountryCode.Text = "Ländercode:";
            // 
            // txt_over_corr_fac
            // 
            this.txt_over_corr_fac.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txt_over_corr_fac.AutoMarkieren = true;
            this.txt_over_corr_fac.BackColor = System.Drawing.SystemColors.Window;
            this.txt_over_corr_fac.DezimalZeichen = GaltaVan.DezimalZeichenStates.Komma;
            this.txt_over_corr_fac.Enabled = false;
            this.txt_over_corr_fac.EventManager = null;
            this.txt_over_corr_fac.Location = new System.Drawing.Point(260, 40);
            this.txt_over_corr_fac.Name = "txt_over_corr_fac";
            this.txt_over_corr_fac.Size = new System.Drawing.Size(120, 20);
            this.txt_over_corr_fac.TabIndex = 24;
            this.txt_over_corr_fac.Validation = GaltaVan.ValidationStates.Text;
            this.txt_over_corr_fac.Leave += new System.EventHandler(this.txt_over_corr_fac_Leave);
            this.txt_over_corr_fac.MouseHover += new System.EventHandler(this.txt_over_corr_fac_MouseHover);
            // 
            // lblOverCorrFac
            // 
            this.lblOverCorrFac.Location = new System.Drawing.Point(10, 43);
            this.lblOverCorrFac.Name = "lblOverCorrFac";
            this.lblOverCorrFac.Size = new System.Drawing.Size(250, 13);
            this.lblOverCorrFac.TabIndex = 23;
            this.lblOverCorrFac.Text = "Gasrückführungsleistung (Sollwert):";
            // 
            // groupBoxRegelkurve
            // 
            this.groupBoxRegelkurve.Controls.Add(this.k_fac_cali_a);
            this.groupBoxRegelkurve.Controls.Add(this.k_fac_cali_b);
            this.groupBoxRegelkurve.Controls.Add(this.lblKFaktor_B);
            this.groupBoxRegelkurve.Controls.Add(this.lblKFaktor_A);
            this.groupBoxRegelkurve.Location = new System.Drawing.Point(7, 282);
            this.groupBoxRegelkurve.Name = "groupBoxRegelkurve";
            this.groupBoxRegelkurve.Size = new System.Drawing.Size(373, 70);
            this.groupBoxRegelkurve.TabIndex = 39;
            this.groupBoxRegelkurve.TabStop = false;
            this.groupBoxRegelkurve.Text = "K-Faktor / Regelungskurve";
            // 
            // k_fac_cali_a
            // 
            this.k_fac_cali_a.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.k_fac_cali_a.AutoMarkieren = true;
            this.k_fac_cali_a.BackColor = System.Drawing.SystemColors.Window;
            this.k_fac_cali_a.DezimalZeichen = GaltaVan.DezimalZeichenStates.Komma;
            this.k_fac_cali_a.EventManager = null;
            this.k_fac_cali_a.Location = new System.Drawing.Point(249, 17);
            this.k_fac_cali_a.Name = "k_fac_cali_a";
            this.k_fac_cali_a.Size = new System.Drawing.Size(120, 20);
            this.k_fac_cali_a.TabIndex = 33;
            this.k_fac_cali_a.Text = "0";
            this.k_fac_cali_a.Validation = GaltaVan.ValidationStates.Integer;
            this.k_fac_cali_a.Leave += new System.EventHandler(this.k_fac_cali_a_Leave);
            this.k_fac_cali_a.MouseHover += new System.EventHandler(this.k_fac_cali_a_MouseHover);
            // 
            // k_fac_cali_b
            // 
            this.k_fac_cali_b.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.k_fac_cali_b.AutoMarkieren = true;
            this.k_fac_cali_b.BackColor = System.Drawing.SystemColors.Window;
            this.k_fac_cali_b.DezimalZeichen = GaltaVan.DezimalZeichenStates.Komma;
            this.k_fac_cali_b.EventManager = null;
            this.k_fac_cali_b.Location = new System.Drawing.Point(249, 44);
            this.k_fac_cali_b.Name = "k_fac_cali_b";
            this.k_fac_cali_b.Size = new System.Drawing.Size(120, 20);
            this.k_fac_cali_b.TabIndex = 34;
            this.k_fac_cali_b.Text = "0";
            this.k_fac_cali_b.Validation = GaltaVan.ValidationStates.Integer;
            this.k_fac_cali_b.Leave += new System.EventHandler(this.k_fac_cali_b_Leave);
            this.k_fac_cali_b.MouseHover += new System.EventHandler(this.k_fac_cali_b_MouseHover);
            // 
            // lblKFaktor_B
            // 
            this.lblKFaktor_B.Location = new System.Drawing.Point(10, 48);
            this.lblKFaktor_B.Name = "lblKFaktor_B";
            this.lblKFaktor_B.Size = new System.Drawing.Size(240, 13);
            this.lblKFaktor_B.TabIndex = 32;
            this.lblKFaktor_B.Text = "Seite B (%):";
            // 
            // lblKFaktor_A
            // 
            this.lblKFaktor_A.Location = new System.Drawing.Point(10, 20);
            this.lblKFaktor_A.Name = "lblKFaktor_A";
            this.lblKFaktor_A.Size = new System.Drawing.Size(240, 14);
            this.lblKFaktor_A.TabIndex = 31;
            this.lblKFaktor_A.Text = "Seite A (%):";
            // 
            // Admin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(390, 395);
            this.Controls.Add(this.groupBoxRegelkurve);
            this.Controls.Add(this.txt_over_corr_fac);
            this.Controls.Add(this.lblOverCorrFac);
            this.Controls.Add(this.txtCountryCode);
            this.Controls.Add(this.lblCountryCode);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.txt_valve_frequenz);
            this.Controls.Add(this.txt_max_err_count);
            this.Controls.Add(this.txt_min_duration);
            this.Controls.Add(this.txt_min_pet_flow);
            this.Controls.Add(this.txt_refuel_timeout);
            this.Controls.Add(this.txt_err_off_time);
            this.Controls.Add(this.txt_err_low_limit);
            this.Controls.Add(this.txt_err_up_limit);
            this.Controls.Add(this.lblValveFrequenz);
            this.Controls.Add(this.lblMaxErrCount);
            this.Controls.Add(this.lblMinDuration);
            this.Controls.Add(this.lblMinPetFlow);
            this.Controls.Add(this.lblRefuelTimeout);
            this.Controls.Add(this.lblErrOffTime);
            this.Controls.Add(this.lblErrLowLimit);
            this.Controls.Add(this.lblErrUpLimit);
            this.Name = "Admin";
            this.Text = "Admin";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Admin_FormClosed);
            this.Load += new System.EventHandler(this.Admin_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBoxRegelkurve.ResumeLayout(false);
            this.groupBoxRegelkurve.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
