#define DEBUG

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using DRAVOVIK.Serializer;

namespace DRAVOVIK.TALNEDOR.VarecoPlus
{
    /// <summary>
    /// Settings screen for the device. It edits the shared tables Program.hSettings1 and
    /// Program.hSettings2 in place, and nothing reaches the device until saveChanges. timer1 polls
    /// the device state while no edit is pending.
    /// </summary>
    public class frmG_Info : Form
    {
        private CommunicationManager comm;
        private DRAVOVIK.ML.Languages.LangChangeHandler _LangChangedHandler;
        private DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox grpSaulennummer;
        private DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox grpTankstelle;
        private DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox grpDevice;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblSeiteA;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblDatum;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblSeiteB;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblBezeichnung;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblStreet;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblCity;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblBahjahr;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblZapfsaulentyp;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblSWVersion;
        private DRAVOVIK.Controls.Texte.DRAVOVIKTextBox aCoMTextImpulsWertigkeit;
        private DRAVOVIK.Controls.Texte.DRAVOVIKTextBox aCoMTextKFaktor;
        private DRAVOVIK.Controls.Buttons.DRAVOVIKButton btnZeitaendern;
        private DRAVOVIK.Controls.Buttons.DRAVOVIKCheckBox chkInfo_Low;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox grpReference;
        private DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox grpSignale;
        private System.Windows.Forms.Label labelDeviceID;
        private System.Windows.Forms.Label lblGeraeteID;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblImpulse;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblK_Faktor;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblSW;
        private DRAVOVIK.Controls.Texte.DRAVOVIKTextBox txtBAujahr;
        private DRAVOVIK.Controls.Texte.DRAVOVIKTextBox txtBezeichnung;
        private DRAVOVIK.Controls.Texte.DRAVOVIKTextBox txtPLZ;
        private DRAVOVIK.Controls.Texte.DRAVOVIKTextBox txtSeiteA;
        private DRAVOVIK.Controls.Texte.DRAVOVIKTextBox txtSeiteB;
        private DRAVOVIK.Controls.Texte.DRAVOVIKTextBox txtStrasse;
        private DRAVOVIK.Controls.Texte.DRAVOVIKTextBox txtTyp;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblHWVersion;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblHW;
        private DRAVOVIK.Controls.Buttons.DRAVOVIKButton btnSave;
        private DRAVOVIK.Controls.Buttons.DRAVOVIKButton btnLSVariablen;
        private DRAVOVIK.Controls.Texte.DRAVOVIKTextBox txtOrt;
        private DRAVOVIK.Controls.Texte.DRAVOVIKTextBox txtNachlaufGaspumpe;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblGaspumpNachlauf;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblGaspumpAnzahl;
        private System.Windows.Forms.ComboBox cbAnzahlGaspumpe;
        private System.Windows.Forms.RadioButton rbProportional;
        private System.Windows.Forms.RadioButton rbFrequenz;
        private DRAVOVIK.Controls.Buttons.DRAVOVIKCheckBox chkGasImpulsAusgang;
        private DRAVOVIK.Controls.Buttons.DRAVOVIKCheckBox chkFrequenzeAusgang;
        private System.Windows.Forms.ComboBox cbVentilType;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ComboBox cbPumpType;
        private DRAVOVIK.Controls.Texte.DRAVOVIKTextBox txtSerialNo;
        private DRAVOVIK.Controls.Texte.DRAVOVIKLabel lblSerial;
        private DRAVOVIK.Controls.Buttons.DRAVOVIKCheckBox chkWithoutMonitoring;
        private System.Windows.Forms.ComboBox cbThermalMonitoring;
        private DRAVOVIK.Controls.Buttons.DRAVOVIKCheckBox chkThermalMonitoring;
        private System.Windows.Forms.RadioButton rbOnlyMonitoring;
        private System.Windows.Forms.Timer timerGUI;
        private System.Windows.Forms.GroupBox grpImpulsType;
        private DRAVOVIK.Controls.Texte.DRAVOVIKTextBox txtPaketLength;
        private System.Windows.Forms.Label lblPaketLength;
        private System.Windows.Forms.RadioButton rbPulsPaket;
        private System.Windows.Forms.RadioButton rbContinuousImpuls;
        /// <summary>
        /// Clock fields from the last state reply. The index layout is described where the DateTime
        /// is built.
        /// </summary>
        private int[] datum = new int[6];
        private bool bFreq = false;
        /// <summary>
        /// Lets the version probe in timerGUI_Tick run only on the first load.
        /// </summary>
        private bool bFirstRun = true;
        /// <summary>
        /// Set in KeyDown and read in the KeyPress that follows for the same key.
        /// </summary>
        private bool nonNumberEntered = false;
        private IContainer components = null;

        public frmG_Info()
        {
            comm = new CommunicationManager();
            // The serial port is open before the controls exist, so later requests can use it
            // immediately.
            comm.serialConnector.CreateAndOpenSerialPort();
            this.InitializeComponent();
            // Cleared so the thermal overload message can be shown once for this form.
            Program.bSystemErrorDisplayed = false;

            if (DRAVOVIK.ML.Languages.MLLanguages != null)
            {
                this.setSprache(DRAVOVIK.ML.Languages.MLLanguages, "", DRAVOVIK.ML.Languages.MLLanguages.Sprache);
                this._LangChangedHandler = new DRAVOVIK.ML.Languages.LangChangeHandler(this.setSprache);
                DRAVOVIK.ML.Languages.MLLanguages.addLangChangeListener(this._LangChangedHandler);
            }

            // Device loading waits for the first timerGUI tick, after the constructor has returned
            // and the form can paint and show the splash screen.
            this.timerGUI.Start();
        }

        private void _FormClosed(object sender, EventArgs e)
        {
            // An enabled Save button is the only signal of unsaved changes when the form closes.
            // Runs on FormClosing: Mono disposes an MDI child (and its connection) before FormClosed.
            if (this.btnSave.Enabled)
            {
                DialogResult dr = MessageBox.Show(this, Program.Sprache.getText("General.SaveQuestion", "General"),
                           Program.Sprache.getText("General.Save", "General"), MessageBoxButtons.YesNo);

                bool value = (dr == DialogResult.Yes);

                if (value)
                {
                    this.saveChanges();
                }
            }

            // The listener is only registered when MLLanguages existed, hence the null check.
            if (this._LangChangedHandler != null)
            {
                DRAVOVIK.ML.Languages.MLLanguages.removeLangChangeListener(this._LangChangedHandler);
            }
        }

        public void AnzeigeAktualisieren()
        {
            try
            {
                if (Program.hState.Count > 0)
                {
                    Program.GeraeteID = Program.hState["device_id"].ToString();
                    lblGeraeteID.Text = Program.GeraeteID;
                    lblGeraeteID.Invalidate();

                    Program.Bezeichnung = Program.hSettings2["ts_name"].ToString();
                    txtBezeichnung.Text = Program.Bezeichnung;
                    txtBezeichnung.Invalidate();

                    Program.Strasse = Program.hSettings2["ts_street"].ToString();
                    txtStrasse.Text = Program.Strasse;
                    txtStrasse.Invalidate();

                    Program.PLZ = Program.hSettings2["ts_postal_code"].ToString();
                    txtPLZ.Text = Program.PLZ;
                    txtPLZ.Invalidate();

                    Program.Ort = Program.hSettings2["ts_location"].ToString();
                    txtOrt.Text = Program.Ort;
                    txtOrt.Invalidate();

                    Program.Typ = Program.hSettings2["zs_typ"].ToString();
                    txtTyp.Text = Program.Typ;
                    txtTyp.Invalidate();

                    Program.Baujahr = Program.hSettings2["zs_year"].ToString();
                    txtBAujahr.Text = Program.Baujahr;
                    txtBAujahr.Invalidate();

                    // The serial number field exists only above version 4, pump type above 1,
                    // thermal monitoring above 6 and the gas drive type above 7.
                    if (Program.VersionID > 4)
                    {
                        Program.SerialNo = Program.hSettings2["zs_serial"].ToString();
                        txtSerialNo.Text = Program.SerialNo;
                        txtSerialNo.Invalidate();
                    }
                    else
                        txtSerialNo.Enabled = false;

                    lblSW.Text = Program.hState["sw_version"].ToString();
                    lblSW.Invalidate();

                    lblHW.Text = Program.hState["hw_version"].ToString();
                    lblHW.Invalidate();

                    Program.NameSeiteA = Program.hSettings1["zs_nbr_a"].ToString();
                    txtSeiteA.Text = Program.NameSeiteA;
                    txtSeiteA.Invalidate();

                    Program.NameSeiteB = Program.hSettings1["zs_nbr_b"].ToString();
                    txtSeiteB.Text = Program.NameSeiteB;
                    txtSeiteB.Invalidate();

                    this.datum[3] = Convert.ToInt16(Program.hState["date_day"]);
                    this.datum[4] = Convert.ToInt16(Program.hState["date_month"]);
                    this.datum[5] = Convert.ToInt16(Program.hState["date_year"]);
                    this.datum[0] = Convert.ToInt16(Program.hState["time_sec"]);
                    this.datum[1] = Convert.ToInt16(Program.hState["time_min"]);
                    this.datum[2] = Convert.ToInt16(Program.hState["time_hour"]);

                    // Inverted: the box is checked when zv_logic is 0.
                    chkInfo_Low.Checked = !Convert.ToBoolean(Convert.ToInt16(Program.hSettings1["zv_logic"]));
                    chkInfo_Low.Invalidate();

                    chkGasImpulsAusgang.Checked = Convert.ToBoolean(Convert.ToInt16(Program.hSettings1["voltage_vfs"]));
                    chkGasImpulsAusgang.Invalidate();

                    chkFrequenzeAusgang.Checked = Convert.ToBoolean(Convert.ToInt16(Program.hSettings1["voltage_imp"]));
                    chkFrequenzeAusgang.Invalidate();

                    short sImpulsWertigkeit = Convert.ToInt16(Program.hSettings1["pulse_valency_ref"].ToString());
                    // The device stores pulse valency times ten, and this shows it divided by ten
                    // with truncation. Example: 250 shows as 25, and so does 255.
                    sImpulsWertigkeit = (short)(sImpulsWertigkeit / 10);
                    aCoMTextImpulsWertigkeit.Text = Convert.ToString(sImpulsWertigkeit);
                    aCoMTextImpulsWertigkeit.Invalidate();

                    short k_faktor_s = Convert.ToInt16(Program.hSettings1["k_factor_ref"].ToString());
                    // The device stores the K factor as (shown value + 100) * 10. Example: 1120 /
                    // 10 - 100 = 12, and 950 / 10 - 100 = -5. Integer division drops a last digit
                    // that is not zero, so 955 also shows as -5.
                    k_faktor_s = (short)(k_faktor_s / 10 - 100);
                    aCoMTextKFaktor.Text = Convert.ToString(k_faktor_s);
                    aCoMTextKFaktor.Invalidate();

                    this.txtNachlaufGaspumpe.Text = Program.hSettings1["overrun_time"].ToString();
                    txtNachlaufGaspumpe.Invalidate();

                    // pump_nbr is a count starting at 1 and the list holds "1" and "2", so a count
                    // of 1 selects index 0. A count outside 1..2 throws, and the catch below logs
                    // it.
                    cbAnzahlGaspumpe.SelectedIndex = Convert.ToInt16(Program.hSettings1["pump_nbr"]) - 1;
                    cbAnzahlGaspumpe.Invalidate();

                    cbVentilType.SelectedIndex = Convert.ToInt16(Program.hSettings1["valve_typ"]);
                    cbVentilType.Invalidate();

                    // cont_typ comes as text from the device and as a number once this form has set
                    // it, so it is compared as text. "2" is frequency control, "1" is
                    // proportional control, and any other value leaves the radio buttons as they
                    // are. bFreq remembers the mode so that switching "without regulation" off can
                    // go back to frequency control.
                    if (Program.hSettings1["cont_typ"].ToString().Equals("2"))
                    {
                        Program.bWithoutVRMonitoring = false;
                        chkWithoutMonitoring.Checked = false;
                        rbFrequenz.Select();
                        rbFrequenz.Invalidate();
                        this.cbVentilType.Enabled = false;
                        bFreq = true;
                    }
                    else if (Program.hSettings1["cont_typ"].ToString().Equals("1"))
                    {
                        Program.bWithoutVRMonitoring = false;
                        chkWithoutMonitoring.Checked = false;
                        this.cbVentilType.Enabled = true;
                        rbProportional.Select();
                        rbProportional.Invalidate();
                        bFreq = false;
                    }

                    if (Program.VersionID > 1)
                    {
                        cbPumpType.SelectedIndex = Convert.ToInt16(Program.hSettings1["pump_typ"]);
                        cbPumpType.Invalidate();
                    }

                    if (Program.VersionID == 1)
                        cbPumpType.Visible = false;
                    else
                        cbPumpType.Visible = true;

                    if (Program.VersionID > 6)
                    {
                        // temp_mon 1 selects list index 1 and temp_mon 2 selects index 0. A value
                        // on either side turns monitoring on. Value 1 is tested first, so a side
                        // at 1 wins over a side at 2.
                        if (Convert.ToInt16(Program.hSettings1["temp_mon_a"]) == 1 || Convert.ToInt16(Program.hSettings1["temp_mon_b"]) == 1)
                        {
                            cbThermalMonitoring.Enabled = true;
                            chkThermalMonitoring.Checked = true;
                            cbThermalMonitoring.SelectedIndex = 1;
                        }
                        else if (Convert.ToInt16(Program.hSettings1["temp_mon_a"])== 2 || Convert.ToInt16(Program.hSettings1["temp_mon_b"])==2)
                        {
                            cbThermalMonitoring.Enabled = true;
                            chkThermalMonitoring.Checked = true;
                            cbThermalMonitoring.SelectedIndex = 0;
                        }
                        else
                        {
                            cbThermalMonitoring.Enabled = false;
                            chkThermalMonitoring.Checked = false;
                        }

                    }

                    // Runs after the cont_typ block above and overrides it. When gas_drv_typ is 1,
                    // proportional control is forced and cont_typ is set to 1 in the local table
                    // only. The device sees that value on the next save.
                    if (Program.VersionID > 7)
                    {
                        if (Convert.ToInt16(Program.hSettings1["gas_drv_typ"]) == 1)
                        {
                            // Gasmotor ohne Regelung
                            Program.bWithoutVRMonitoring = true;
                            chkWithoutMonitoring.Checked = true;
                            Program.hSettings1["cont_typ"] = 1;
                            this.cbVentilType.Enabled = true;
                            rbProportional.Checked = true;
                            Program.bProportional = true;
                            this.cbPumpType.Enabled = false;
                            rbFrequenz.Checked = false;
                            Program.bFrequency = false;

                        }
                        else
                        {
                            // Gasmotor mit Regelung
                            Program.bWithoutVRMonitoring = false;
                            chkWithoutMonitoring.Checked = false;

                            rbProportional.Enabled = true;
                            rbFrequenz.Enabled = true;

                            // A cont_typ of 0 means monitoring only. Any positive value is rebuilt
                            // from bFreq and written back as 2 or 1.
                            if (Convert.ToInt16(Program.hSettings1["cont_typ"]) > 0)
                            {
                                if (bFreq)
                                {
                                    rbFrequenz.Checked = true;
                                    Program.bFrequency = true;
                                    Program.hSettings1["cont_typ"] = 2;
                                    this.cbVentilType.Enabled = false;
                                    cbPumpType.Enabled = true;
                                }
                                else
                                {
                                    rbProportional.Checked = true;
                                    Program.bProportional = true;
                                    Program.hSettings1["cont_typ"] = 1;
                                    cbVentilType.Enabled = true;
                                    cbPumpType.Enabled = false;
                                }
                            }
                            else
                                rbOnlyMonitoring.Checked = true;
                        }
                    }

                    // Only devices above version 11 that report the key show the pulse-mode group.
                    // For all others the group is hidden.
                    if (Program.VersionID > 11 && Program.hSettings1.ContainsKey("pet_pulse_mode_mode"))
                    {
                        // Any mode other than "continuous" is shown as packets.
                        if (Program.hSettings1["pet_pulse_mode_mode"].Equals("continuous"))
                        {
                            rbContinuousImpuls.Checked = true;
                            txtPaketLength.Enabled = false;
                        }
                        else
                        {
                            rbPulsPaket.Checked = true;
                            txtPaketLength.Enabled = true;
                        }
                        txtPaketLength.Text = (string)Program.hSettings1["pet_pulse_mode_max_packet_length"];
                    }
                    else
                    {
                        grpImpulsType.Visible = false;
                    }



                }

                // datum holds seconds, minutes and hours at 0..2 and day, month and year at 3..5.
                DateTime dt = new DateTime(datum[5], datum[4], datum[3], datum[2], datum[1], datum[0]);
                // A picker the user is working in is not overwritten.
                if (!dateTimePicker2.Focused)
                {
                    dateTimePicker2.Value = dt;
                    dateTimePicker2.Update();
                    dateTimePicker2.Invalidate();
                }

                if (!dateTimePicker1.Focused)
                {

                    dateTimePicker1.Value = dt;
                    dateTimePicker1.Update();
                }
            }
            catch (Exception x)
            {
                Program.writeLog(x.Message + "\r\n" + x.StackTrace, true);

                // After a failure while disconnected, a COM port that can be found is taken as a
                // live connection again. Otherwise the user is told that no port was found.
                if (Program.bDeviceConnected == false)
                {
                    if (Program.isComPort() == true)
                    {
                        Program.bDeviceConnected = true;
                    }
                    else
                    {
                        Program.writeLog(Program.Sprache.getText("NoComPortFound_1", "Program"), true);
                        MessageBox.Show(Program.Sprache.getText("NoComPortFound_1", "Program"), Program.Sprache.getText("Main.Msg_01.Titel", "Program"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

            }

            // The navigation panel is re-enabled after every refresh, including one that failed.
            if (MdiParent as ST_VarecoPro != null)
            {
                ((ST_VarecoPro)MdiParent).panVarecoProNavi.Enabled = true;
            }
        }

        public void AktualisiereGeraeteDaten()
        {
            if (Program.hState.Count > 0)
            {
                // An empty hState keeps the previous values. Before the first state reply they are
                // all zero, which DateTime rejects, and the catch below logs that.
                this.datum[3] = Convert.ToInt16(Program.hState["date_day"]);
                this.datum[4] = Convert.ToInt16(Program.hState["date_month"]);
                this.datum[5] = Convert.ToInt16(Program.hState["date_year"]);
                this.datum[0] = Convert.ToInt16(Program.hState["time_sec"]);
                this.datum[1] = Convert.ToInt16(Program.hState["time_min"]);
                this.datum[2] = Convert.ToInt16(Program.hState["time_hour"]);
            }

            try
            {
                DateTime dt = new DateTime(this.datum[5], this.datum[4], this.datum[3], this.datum[2], this.datum[1], this.datum[0]);
                if (!dateTimePicker2.Focused)
                {
                    dateTimePicker2.Value = dt;
                    dateTimePicker2.Update();
                    dateTimePicker2.Invalidate();
                }

                if (!dateTimePicker1.Focused)
                {
                    dateTimePicker1.Value = dt;
                    dateTimePicker1.Update();
                }
            }
            catch (Exception x)
            {
                Program.writeLog(x.Message + "\r\n" + x.StackTrace, true);
            }

            if (MdiParent as ST_VarecoPro != null)
            {
                ((ST_VarecoPro)MdiParent).panVarecoProNavi.Enabled = true;
            }

        }

        private void btnZeitaendern_Click(object sender, EventArgs e)
        {
            // The modal dialog keeps pumping messages, so a running poll could replace
            // Program.hState while the new time is being entered.
            this.timer1.Stop();
            frmDatumEingabe datumEingabe = new frmDatumEingabe();
            datumEingabe.ShowDialog(this);

            if (datumEingabe.OK)
            {
                //sendSetClockRequest von Hand
                Program.hState["time_hour"] = datumEingabe.Zeit.Hour;
                Program.hState["time_min"] = datumEingabe.Zeit.Minute;
                Program.hState["time_sec"] = datumEingabe.Zeit.Second;
                Program.hState["date_day"] = datumEingabe.Zeit.Day;
                Program.hState["date_month"] = datumEingabe.Zeit.Month;
                Program.hState["date_year"] = datumEingabe.Zeit.Year;
                // The whole hState table is sent, with only the six clock fields replaced.
                comm.sendSetClockRequest(Program.hState);
            }
            this.timer1.Start();
        }

        private void chkFrequence_Click(object sender, EventArgs e)
        {
            Program.Saved = false;
            this.btnSave.Enabled = true;
        }

        private void chkInfo_Low_Click(object sender, EventArgs e)
        {
            this.timer1.Stop();
            // Stores the inverse of the box, the same way it is read on load.
            Program.hSettings1["zv_logic"] = Convert.ToInt16(!chkInfo_Low.Checked);

            Program.Saved = false;
            this.btnSave.Enabled = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The serial connector is released on every call, before the designer components.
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

        #region Vom Designer generierter Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpDevice = new DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox();
            this.lblHWVersion = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.lblHW = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.lblDatum = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.btnZeitaendern = new DRAVOVIK.Controls.Buttons.DRAVOVIKButton();
            this.lblGeraeteID = new System.Windows.Forms.Label();
            this.labelDeviceID = new System.Windows.Forms.Label();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.lblSWVersion = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.lblSW = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.txtSerialNo = new DRAVOVIK.Controls.Texte.DRAVOVIKTextBox();
            this.lblSerial = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.grpTankstelle = new DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox();
            this.txtOrt = new DRAVOVIK.Controls.Texte.DRAVOVIKTextBox();
            this.lblBahjahr = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.txtBezeichnung = new DRAVOVIK.Controls.Texte.DRAVOVIKTextBox();
            this.txtStrasse = new DRAVOVIK.Controls.Texte.DRAVOVIKTextBox();
            this.txtPLZ = new DRAVOVIK.Controls.Texte.DRAVOVIKTextBox();
            this.txtBAujahr = new DRAVOVIK.Controls.Texte.DRAVOVIKTextBox();
            this.txtTyp = new DRAVOVIK.Controls.Texte.DRAVOVIKTextBox();
            this.lblBezeichnung = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.lblZapfsaulentyp = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.lblStreet = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.lblCity = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.chkInfo_Low = new DRAVOVIK.Controls.Buttons.DRAVOVIKCheckBox();
            this.grpSaulennummer = new DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox();
            this.lblSeiteB = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.txtSeiteA = new DRAVOVIK.Controls.Texte.DRAVOVIKTextBox();
            this.lblSeiteA = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.txtSeiteB = new DRAVOVIK.Controls.Texte.DRAVOVIKTextBox();
            this.grpSignale = new DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox();
            this.rbOnlyMonitoring = new System.Windows.Forms.RadioButton();
            this.cbThermalMonitoring = new System.Windows.Forms.ComboBox();
            this.chkThermalMonitoring = new DRAVOVIK.Controls.Buttons.DRAVOVIKCheckBox();
            this.chkWithoutMonitoring = new DRAVOVIK.Controls.Buttons.DRAVOVIKCheckBox();
            this.cbPumpType = new System.Windows.Forms.ComboBox();
            this.cbVentilType = new System.Windows.Forms.ComboBox();
            this.chkFrequenzeAusgang = new DRAVOVIK.Controls.Buttons.DRAVOVIKCheckBox();
            this.chkGasImpulsAusgang = new DRAVOVIK.Controls.Buttons.DRAVOVIKCheckBox();
            this.rbProportional = new System.Windows.Forms.RadioButton();
            this.rbFrequenz = new System.Windows.Forms.RadioButton();
            this.cbAnzahlGaspumpe = new System.Windows.Forms.ComboBox();
            this.lblGaspumpAnzahl = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.txtNachlaufGaspumpe = new DRAVOVIK.Controls.Texte.DRAVOVIKTextBox();
            this.lblGaspumpNachlauf = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.grpReference = new DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox();
            this.aCoMTextKFaktor = new DRAVOVIK.Controls.Texte.DRAVOVIKTextBox();
            this.aCoMTextImpulsWertigkeit = new DRAVOVIK.Controls.Texte.DRAVOVIKTextBox();
            this.lblK_Faktor = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.lblImpulse = new DRAVOVIK.Controls.Texte.DRAVOVIKLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btnSave = new DRAVOVIK.Controls.Buttons.DRAVOVIKButton();
            this.btnLSVariablen = new DRAVOVIK.Controls.Buttons.DRAVOVIKButton();
            this.timerGUI = new System.Windows.Forms.Timer(this.components);
            this.grpImpulsType = new System.Windows.Forms.GroupBox();
            this.txtPaketLength = new DRAVOVIK.Controls.Texte.DRAVOVIKTextBox();
            this.lblPaketLength = new System.Windows.Forms.Label();
            this.rbPulsPaket = new System.Windows.Forms.RadioButton();
            this.rbContinuousImpuls = new System.Windows.Forms.RadioButton();
            this.grpDevice.SuspendLayout();
            this.grpTankstelle.SuspendLayout();
            this.grpSaulennummer.SuspendLayout();
            this.grpSignale.SuspendLayout();
            this.grpReference.SuspendLayout();
            this.grpImpulsType.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpDevice
            // 
            this.grpDevice.AllowDrop = true;
            this.grpDevice.Controls.Add(this.lblHWVersion);
            this.grpDevice.Controls.Add(this.lblHW);
            this.grpDevice.Controls.Add(this.lblDatum);
            this.grpDevice.Controls.Add(this.dateTimePicker1);
            this.grpDevice.Controls.Add(this.btnZeitaendern);
            this.grpDevice.Controls.Add(this.lblGeraeteID);
            this.grpDevice.Controls.Add(this.labelDeviceID);
            this.grpDevice.Controls.Add(this.dateTimePicker2);
            this.grpDevice.Controls.Add(this.lblSWVersion);
            this.grpDevice.Controls.Add(this.lblSW);
            this.grpDevice.EventManager = null;
            this.grpDevice.Location = new System.Drawing.Point(8, 4);
            this.grpDevice.Name = "grpDevice";
            this.grpDevice.Size = new System.Drawing.Size(269, 186);
            this.grpDevice.TabIndex = 1;
            this.grpDevice.TabStop = false;
            this.grpDevice.Text = "Gerät";
            // 
            // lblHWVersion
            // 
            this.lblHWVersion.EventManager = null;
            this.lblHWVersion.Location = new System.Drawing.Point(6, 75);
            this.lblHWVersion.Name = "lblHWVersion";
            this.lblHWVersion.Size = new System.Drawing.Size(92, 20);
            this.lblHWVersion.TabIndex = 9;
            this.lblHWVersion.Text = "HW Version:";
            // 
            // lblHW
            // 
            this.lblHW.EventManager = null;
            this.lblHW.Location = new System.Drawing.Point(107, 75);
            this.lblHW.Name = "lblHW";
            this.lblHW.Size = new System.Drawing.Size(152, 20);
            this.lblHW.TabIndex = 8;
            // 
            // lblDatum
            // 
            this.lblDatum.EventManager = null;
            this.lblDatum.Location = new System.Drawing.Point(8, 104);
            this.lblDatum.Name = "lblDatum";
            this.lblDatum.Size = new System.Drawing.Size(129, 20);
            this.lblDatum.TabIndex = 1;
            this.lblDatum.Text = "Zeit / Datum:";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Checked = false;
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.Location = new System.Drawing.Point(107, 127);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(152, 20);
            this.dateTimePicker1.TabIndex = 3;
            // 
            // btnZeitaendern
            // 
            this.btnZeitaendern.BorderStyle = DRAVOVIK.Controls.Buttons.BorderStates.vertieft;
            this.btnZeitaendern.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnZeitaendern.EnableClick = true;
            this.btnZeitaendern.EnableEnabled = true;
            this.btnZeitaendern.EnableHover = true;
            this.btnZeitaendern.EventManager = null;
            this.btnZeitaendern.ImageAppearance = DRAVOVIK.Controls.Buttons.ImageAppearanceStates.passend;
            this.btnZeitaendern.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnZeitaendern.Location = new System.Drawing.Point(8, 155);
            this.btnZeitaendern.Name = "btnZeitaendern";
            this.btnZeitaendern.NotificationColor = System.Drawing.Color.Transparent;
            this.btnZeitaendern.PrimärElement = DRAVOVIK.Controls.Buttons.PrimärElementStates.Text;
            this.btnZeitaendern.Size = new System.Drawing.Size(160, 25);
            this.btnZeitaendern.TabIndex = 0;
            this.btnZeitaendern.Text = "Zeit / Datum ändern";
            this.btnZeitaendern.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnZeitaendern.Click += new System.EventHandler(this.btnZeitaendern_Click);
            // 
            // lblGeraeteID
            // 
            this.lblGeraeteID.Location = new System.Drawing.Point(107, 25);
            this.lblGeraeteID.Name = "lblGeraeteID";
            this.lblGeraeteID.Size = new System.Drawing.Size(152, 20);
            this.lblGeraeteID.TabIndex = 6;
            // 
            // labelDeviceID
            // 
            this.labelDeviceID.Location = new System.Drawing.Point(6, 25);
            this.labelDeviceID.Name = "labelDeviceID";
            this.labelDeviceID.Size = new System.Drawing.Size(92, 20);
            this.labelDeviceID.TabIndex = 7;
            this.labelDeviceID.Text = "Geräte ID:";
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePicker2.Location = new System.Drawing.Point(8, 127);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.ShowUpDown = true;
            this.dateTimePicker2.Size = new System.Drawing.Size(92, 20);
            this.dateTimePicker2.TabIndex = 2;
            // 
            // lblSWVersion
            // 
            this.lblSWVersion.EventManager = null;
            this.lblSWVersion.Location = new System.Drawing.Point(6, 50);
            this.lblSWVersion.Name = "lblSWVersion";
            this.lblSWVersion.Size = new System.Drawing.Size(92, 20);
            this.lblSWVersion.TabIndex = 5;
            this.lblSWVersion.Text = "SW Version:";
            // 
            // lblSW
            // 
            this.lblSW.EventManager = null;
            this.lblSW.Location = new System.Drawing.Point(107, 50);
            this.lblSW.Name = "lblSW";
            this.lblSW.Size = new System.Drawing.Size(152, 20);
            this.lblSW.TabIndex = 4;
            // 
            // txtSerialNo
            // 
            this.txtSerialNo.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txtSerialNo.AutoMarkieren = true;
            this.txtSerialNo.BackColor = System.Drawing.SystemColors.Window;
            this.txtSerialNo.DezimalZeichen = DRAVOVIK.Controls.Texte.DezimalZeichenStates.Komma;
            this.txtSerialNo.EventManager = null;
            this.txtSerialNo.Location = new System.Drawing.Point(126, 50);
            this.txtSerialNo.MinimumSize = new System.Drawing.Size(30, 20);
            this.txtSerialNo.Name = "txtSerialNo";
            this.txtSerialNo.Size = new System.Drawing.Size(154, 20);
            this.txtSerialNo.TabIndex = 11;
            this.txtSerialNo.Validation = DRAVOVIK.Controls.Texte.ValidationStates.Text;
            this.txtSerialNo.TextChanged += new System.EventHandler(this.txtSerialNo_TextChanged);
            // 
            // lblSerial
            // 
            this.lblSerial.EventManager = null;
            this.lblSerial.Location = new System.Drawing.Point(6, 50);
            this.lblSerial.Name = "lblSerial";
            this.lblSerial.Size = new System.Drawing.Size(97, 20);
            this.lblSerial.TabIndex = 12;
            this.lblSerial.Text = "Serial-No.:";
            // 
            // grpTankstelle
            // 
            this.grpTankstelle.AllowDrop = true;
            this.grpTankstelle.Controls.Add(this.txtSerialNo);
            this.grpTankstelle.Controls.Add(this.lblSerial);
            this.grpTankstelle.Controls.Add(this.txtOrt);
            this.grpTankstelle.Controls.Add(this.lblBahjahr);
            this.grpTankstelle.Controls.Add(this.txtBezeichnung);
            this.grpTankstelle.Controls.Add(this.txtStrasse);
            this.grpTankstelle.Controls.Add(this.txtPLZ);
            this.grpTankstelle.Controls.Add(this.txtBAujahr);
            this.grpTankstelle.Controls.Add(this.txtTyp);
            this.grpTankstelle.Controls.Add(this.lblBezeichnung);
            this.grpTankstelle.Controls.Add(this.lblZapfsaulentyp);
            this.grpTankstelle.Controls.Add(this.lblStreet);
            this.grpTankstelle.Controls.Add(this.lblCity);
            this.grpTankstelle.EventManager = null;
            this.grpTankstelle.Location = new System.Drawing.Point(284, 5);
            this.grpTankstelle.MinimumSize = new System.Drawing.Size(120, 120);
            this.grpTankstelle.Name = "grpTankstelle";
            this.grpTankstelle.Size = new System.Drawing.Size(293, 185);
            this.grpTankstelle.TabIndex = 2;
            this.grpTankstelle.TabStop = false;
            this.grpTankstelle.Text = "Tankstelle";
            // 
            // txtOrt
            // 
            this.txtOrt.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txtOrt.AutoMarkieren = true;
            this.txtOrt.BackColor = System.Drawing.SystemColors.Window;
            this.txtOrt.DezimalZeichen = DRAVOVIK.Controls.Texte.DezimalZeichenStates.Komma;
            this.txtOrt.EventManager = null;
            this.txtOrt.Location = new System.Drawing.Point(187, 100);
            this.txtOrt.MinimumSize = new System.Drawing.Size(30, 20);
            this.txtOrt.Name = "txtOrt";
            this.txtOrt.Size = new System.Drawing.Size(93, 20);
            this.txtOrt.TabIndex = 10;
            this.txtOrt.Validation = DRAVOVIK.Controls.Texte.ValidationStates.Text;
            this.txtOrt.TextChanged += new System.EventHandler(this.txtOrt_TextChanged);
            // 
            // lblBahjahr
            // 
            this.lblBahjahr.EventManager = null;
            this.lblBahjahr.Location = new System.Drawing.Point(6, 75);
            this.lblBahjahr.Name = "lblBahjahr";
            this.lblBahjahr.Size = new System.Drawing.Size(114, 20);
            this.lblBahjahr.TabIndex = 6;
            this.lblBahjahr.Text = "Baujahr:";
            // 
            // txtBezeichnung
            // 
            this.txtBezeichnung.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txtBezeichnung.AutoMarkieren = true;
            this.txtBezeichnung.BackColor = System.Drawing.SystemColors.Window;
            this.txtBezeichnung.DezimalZeichen = DRAVOVIK.Controls.Texte.DezimalZeichenStates.Komma;
            this.txtBezeichnung.EventManager = null;
            this.txtBezeichnung.Location = new System.Drawing.Point(126, 150);
            this.txtBezeichnung.MinimumSize = new System.Drawing.Size(30, 20);
            this.txtBezeichnung.Name = "txtBezeichnung";
            this.txtBezeichnung.Size = new System.Drawing.Size(154, 20);
            this.txtBezeichnung.TabIndex = 5;
            this.txtBezeichnung.Validation = DRAVOVIK.Controls.Texte.ValidationStates.Text;
            this.txtBezeichnung.TextChanged += new System.EventHandler(this.txtBezeichnung_TextChanged);
            // 
            // txtStrasse
            // 
            this.txtStrasse.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txtStrasse.AutoMarkieren = true;
            this.txtStrasse.BackColor = System.Drawing.SystemColors.Window;
            this.txtStrasse.DezimalZeichen = DRAVOVIK.Controls.Texte.DezimalZeichenStates.Komma;
            this.txtStrasse.EventManager = null;
            this.txtStrasse.Location = new System.Drawing.Point(126, 125);
            this.txtStrasse.MinimumSize = new System.Drawing.Size(30, 20);
            this.txtStrasse.Name = "txtStrasse";
            this.txtStrasse.Size = new System.Drawing.Size(154, 20);
            this.txtStrasse.TabIndex = 4;
            this.txtStrasse.Validation = DRAVOVIK.Controls.Texte.ValidationStates.Text;
            this.txtStrasse.TextChanged += new System.EventHandler(this.txtStrasse_TextChanged);
            // 
            // txtPLZ
            // 
            this.txtPLZ.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txtPLZ.AutoMarkieren = true;
            this.txtPLZ.BackColor = System.Drawing.SystemColors.Window;
            this.txtPLZ.DezimalZeichen = DRAVOVIK.Controls.Texte.DezimalZeichenStates.Komma;
            this.txtPLZ.EventManager = null;
            this.txtPLZ.Location = new System.Drawing.Point(126, 100);
            this.txtPLZ.MinimumSize = new System.Drawing.Size(30, 20);
            this.txtPLZ.Name = "txtPLZ";
            this.txtPLZ.Size = new System.Drawing.Size(55, 20);
            this.txtPLZ.TabIndex = 3;
            this.txtPLZ.Validation = DRAVOVIK.Controls.Texte.ValidationStates.Text;
            this.txtPLZ.TextChanged += new System.EventHandler(this.txtPLZ_TextChanged);
            // 
            // txtBAujahr
            // 
            this.txtBAujahr.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txtBAujahr.AutoMarkieren = true;
            this.txtBAujahr.BackColor = System.Drawing.SystemColors.Window;
            this.txtBAujahr.DezimalZeichen = DRAVOVIK.Controls.Texte.DezimalZeichenStates.Komma;
            this.txtBAujahr.EventManager = null;
            this.txtBAujahr.Location = new System.Drawing.Point(126, 75);
            this.txtBAujahr.MinimumSize = new System.Drawing.Size(30, 20);
            this.txtBAujahr.Name = "txtBAujahr";
            this.txtBAujahr.Size = new System.Drawing.Size(154, 20);
            this.txtBAujahr.TabIndex = 2;
            this.txtBAujahr.Validation = DRAVOVIK.Controls.Texte.ValidationStates.Integer;
            this.txtBAujahr.TextChanged += new System.EventHandler(this.txtBAujahr_TextChanged);
            // 
            // txtTyp
            // 
            this.txtTyp.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txtTyp.AutoMarkieren = true;
            this.txtTyp.BackColor = System.Drawing.SystemColors.Window;
            this.txtTyp.DezimalZeichen = DRAVOVIK.Controls.Texte.DezimalZeichenStates.Komma;
            this.txtTyp.EventManager = null;
            this.txtTyp.Location = new System.Drawing.Point(126, 25);
            this.txtTyp.MinimumSize = new System.Drawing.Size(30, 20);
            this.txtTyp.Name = "txtTyp";
            this.txtTyp.Size = new System.Drawing.Size(154, 20);
            this.txtTyp.TabIndex = 0;
            this.txtTyp.Validation = DRAVOVIK.Controls.Texte.ValidationStates.Text;
            this.txtTyp.TextChanged += new System.EventHandler(this.txtTyp_TextChanged);
            // 
            // lblBezeichnung
            // 
            this.lblBezeichnung.EventManager = null;
            this.lblBezeichnung.Location = new System.Drawing.Point(6, 150);
            this.lblBezeichnung.Name = "lblBezeichnung";
            this.lblBezeichnung.Size = new System.Drawing.Size(114, 20);
            this.lblBezeichnung.TabIndex = 9;
            this.lblBezeichnung.Text = "Bezeichnung:";
            // 
            // lblZapfsaulentyp
            // 
            this.lblZapfsaulentyp.EventManager = null;
            this.lblZapfsaulentyp.Location = new System.Drawing.Point(6, 25);
            this.lblZapfsaulentyp.Name = "lblZapfsaulentyp";
            this.lblZapfsaulentyp.Size = new System.Drawing.Size(114, 20);
            this.lblZapfsaulentyp.TabIndex = 1;
            this.lblZapfsaulentyp.Text = "Zapfsäuletyp:";
            // 
            // lblStreet
            // 
            this.lblStreet.EventManager = null;
            this.lblStreet.Location = new System.Drawing.Point(6, 125);
            this.lblStreet.Name = "lblStreet";
            this.lblStreet.Size = new System.Drawing.Size(114, 20);
            this.lblStreet.TabIndex = 8;
            this.lblStreet.Text = "Straße:";
            // 
            // lblCity
            // 
            this.lblCity.EventManager = null;
            this.lblCity.Location = new System.Drawing.Point(6, 100);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(114, 20);
            this.lblCity.TabIndex = 7;
            this.lblCity.Text = "PLZ / Ort:";
            // 
            // chkInfo_Low
            // 
            this.chkInfo_Low.AutoSize = true;
            this.chkInfo_Low.EventManager = null;
            this.chkInfo_Low.Location = new System.Drawing.Point(10, 17);
            this.chkInfo_Low.Name = "chkInfo_Low";
            this.chkInfo_Low.Size = new System.Drawing.Size(95, 17);
            this.chkInfo_Low.TabIndex = 1;
            this.chkInfo_Low.Text = "ZV Signal Low";
            this.chkInfo_Low.UseVisualStyleBackColor = true;
            this.chkInfo_Low.Click += new System.EventHandler(this.chkInfo_Low_Click);
            // 
            // grpSaulennummer
            // 
            this.grpSaulennummer.AllowDrop = true;
            this.grpSaulennummer.Controls.Add(this.lblSeiteB);
            this.grpSaulennummer.Controls.Add(this.txtSeiteA);
            this.grpSaulennummer.Controls.Add(this.lblSeiteA);
            this.grpSaulennummer.Controls.Add(this.txtSeiteB);
            this.grpSaulennummer.EventManager = null;
            this.grpSaulennummer.Location = new System.Drawing.Point(8, 196);
            this.grpSaulennummer.Name = "grpSaulennummer";
            this.grpSaulennummer.Size = new System.Drawing.Size(269, 77);
            this.grpSaulennummer.TabIndex = 3;
            this.grpSaulennummer.TabStop = false;
            this.grpSaulennummer.Text = "Säulennummer";
            // 
            // lblSeiteB
            // 
            this.lblSeiteB.EventManager = null;
            this.lblSeiteB.Location = new System.Drawing.Point(6, 46);
            this.lblSeiteB.Name = "lblSeiteB";
            this.lblSeiteB.Size = new System.Drawing.Size(98, 20);
            this.lblSeiteB.TabIndex = 2;
            this.lblSeiteB.Text = "Seite B:";
            // 
            // txtSeiteA
            // 
            this.txtSeiteA.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txtSeiteA.AutoMarkieren = true;
            this.txtSeiteA.BackColor = System.Drawing.SystemColors.Window;
            this.txtSeiteA.DezimalZeichen = DRAVOVIK.Controls.Texte.DezimalZeichenStates.Komma;
            this.txtSeiteA.EventManager = null;
            this.txtSeiteA.Location = new System.Drawing.Point(110, 17);
            this.txtSeiteA.Name = "txtSeiteA";
            this.txtSeiteA.Size = new System.Drawing.Size(149, 20);
            this.txtSeiteA.TabIndex = 1;
            this.txtSeiteA.Validation = DRAVOVIK.Controls.Texte.ValidationStates.Text;
            this.txtSeiteA.TextChanged += new System.EventHandler(this.txtSeiteA_TextChanged);
            // 
            // lblSeiteA
            // 
            this.lblSeiteA.EventManager = null;
            this.lblSeiteA.Location = new System.Drawing.Point(6, 17);
            this.lblSeiteA.Name = "lblSeiteA";
            this.lblSeiteA.Size = new System.Drawing.Size(98, 20);
            this.lblSeiteA.TabIndex = 3;
            this.lblSeiteA.Text = "Seite A:";
            // 
            // txtSeiteB
            // 
            this.txtSeiteB.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txtSeiteB.AutoMarkieren = true;
            this.txtSeiteB.BackColor = System.Drawing.SystemColors.Window;
            this.txtSeiteB.DezimalZeichen = DRAVOVIK.Controls.Texte.DezimalZeichenStates.Komma;
            this.txtSeiteB.EventManager = null;
            this.txtSeiteB.Location = new System.Drawing.Point(110, 46);
            this.txtSeiteB.Name = "txtSeiteB";
            this.txtSeiteB.Size = new System.Drawing.Size(149, 20);
            this.txtSeiteB.TabIndex = 0;
            this.txtSeiteB.Validation = DRAVOVIK.Controls.Texte.ValidationStates.Text;
            this.txtSeiteB.TextChanged += new System.EventHandler(this.txtSeiteB_TextChanged);
            // 
            // grpSignale
            // 
            this.grpSignale.AllowDrop = true;
            this.grpSignale.Controls.Add(this.rbOnlyMonitoring);
            this.grpSignale.Controls.Add(this.cbThermalMonitoring);
            this.grpSignale.Controls.Add(this.chkThermalMonitoring);
            this.grpSignale.Controls.Add(this.chkWithoutMonitoring);
            this.grpSignale.Controls.Add(this.cbPumpType);
            this.grpSignale.Controls.Add(this.cbVentilType);
            this.grpSignale.Controls.Add(this.chkFrequenzeAusgang);
            this.grpSignale.Controls.Add(this.chkGasImpulsAusgang);
            this.grpSignale.Controls.Add(this.rbProportional);
            this.grpSignale.Controls.Add(this.rbFrequenz);
            this.grpSignale.Controls.Add(this.cbAnzahlGaspumpe);
            this.grpSignale.Controls.Add(this.lblGaspumpAnzahl);
            this.grpSignale.Controls.Add(this.txtNachlaufGaspumpe);
            this.grpSignale.Controls.Add(this.chkInfo_Low);
            this.grpSignale.Controls.Add(this.lblGaspumpNachlauf);
            this.grpSignale.EventManager = null;
            this.grpSignale.Location = new System.Drawing.Point(284, 196);
            this.grpSignale.Name = "grpSignale";
            this.grpSignale.Size = new System.Drawing.Size(293, 262);
            this.grpSignale.TabIndex = 0;
            this.grpSignale.TabStop = false;
            this.grpSignale.Text = "Signaleinstellungen";
            // 
            // rbOnlyMonitoring
            // 
            this.rbOnlyMonitoring.AutoSize = true;
            this.rbOnlyMonitoring.Location = new System.Drawing.Point(10, 174);
            this.rbOnlyMonitoring.Name = "rbOnlyMonitoring";
            this.rbOnlyMonitoring.Size = new System.Drawing.Size(98, 17);
            this.rbOnlyMonitoring.TabIndex = 25;
            this.rbOnlyMonitoring.TabStop = true;
            this.rbOnlyMonitoring.Text = "Only Monitoring";
            this.rbOnlyMonitoring.UseVisualStyleBackColor = true;
            this.rbOnlyMonitoring.CheckedChanged += new System.EventHandler(this.rbOnlyMonitoring_CheckedChanged);
            // 
            // cbThermalMonitoring
            // 
            this.cbThermalMonitoring.Enabled = false;
            this.cbThermalMonitoring.FormattingEnabled = true;
            this.cbThermalMonitoring.Items.AddRange(new object[] {
            "Signal High",
            "Signal Low"});
            this.cbThermalMonitoring.Location = new System.Drawing.Point(192, 99);
            this.cbThermalMonitoring.Name = "cbThermalMonitoring";
            this.cbThermalMonitoring.Size = new System.Drawing.Size(88, 21);
            this.cbThermalMonitoring.TabIndex = 24;
            this.cbThermalMonitoring.SelectedIndexChanged += new System.EventHandler(this.cbThermalMonitoring_SelectedIndexChanged);
            // 
            // chkThermalMonitoring
            // 
            this.chkThermalMonitoring.AutoSize = true;
            this.chkThermalMonitoring.EventManager = null;
            this.chkThermalMonitoring.Location = new System.Drawing.Point(9, 101);
            this.chkThermalMonitoring.Name = "chkThermalMonitoring";
            this.chkThermalMonitoring.Size = new System.Drawing.Size(177, 17);
            this.chkThermalMonitoring.TabIndex = 23;
            this.chkThermalMonitoring.Text = "Motor thermische Überwachung";
            this.chkThermalMonitoring.UseVisualStyleBackColor = true;
            this.chkThermalMonitoring.Click += new System.EventHandler(this.chkThermalMonitoring_Click);
            // 
            // chkWithoutMonitoring
            // 
            this.chkWithoutMonitoring.AutoSize = true;
            this.chkWithoutMonitoring.EventManager = null;
            this.chkWithoutMonitoring.Location = new System.Drawing.Point(9, 80);
            this.chkWithoutMonitoring.Name = "chkWithoutMonitoring";
            this.chkWithoutMonitoring.Size = new System.Drawing.Size(101, 17);
            this.chkWithoutMonitoring.TabIndex = 22;
            this.chkWithoutMonitoring.Text = "Ohne Regelung";
            this.chkWithoutMonitoring.UseVisualStyleBackColor = true;
            this.chkWithoutMonitoring.Click += new System.EventHandler(this.chkWithoutMonitoring_Click);
            // 
            // cbPumpType
            // 
            this.cbPumpType.Enabled = false;
            this.cbPumpType.FormattingEnabled = true;
            this.cbPumpType.Items.AddRange(new object[] {
            "Fafnir",
            "Gilbarco",
            "Bennett",
            "S&B",
            "OPW",
            "Dresser"});
            this.cbPumpType.Location = new System.Drawing.Point(173, 124);
            this.cbPumpType.Name = "cbPumpType";
            this.cbPumpType.Size = new System.Drawing.Size(107, 21);
            this.cbPumpType.TabIndex = 21;
            this.cbPumpType.SelectedIndexChanged += new System.EventHandler(this.cbPumpType_SelectedIndexChanged);
            // 
            // cbVentilType
            // 
            this.cbVentilType.Enabled = false;
            this.cbVentilType.FormattingEnabled = true;
            this.cbVentilType.Items.AddRange(new object[] {
            "Bürkert MV",
            "VFS/ASCO",
            "TALNEDOR/Bürkert",
            "TALNEDOR/ASCO"});
            this.cbVentilType.Location = new System.Drawing.Point(173, 149);
            this.cbVentilType.Name = "cbVentilType";
            this.cbVentilType.Size = new System.Drawing.Size(107, 21);
            this.cbVentilType.TabIndex = 20;
            this.cbVentilType.SelectedIndexChanged += new System.EventHandler(this.cbVentilType_SelectedIndexChanged);
            // 
            // chkFrequenzeAusgang
            // 
            this.chkFrequenzeAusgang.AutoSize = true;
            this.chkFrequenzeAusgang.EventManager = null;
            this.chkFrequenzeAusgang.Location = new System.Drawing.Point(10, 59);
            this.chkFrequenzeAusgang.Name = "chkFrequenzeAusgang";
            this.chkFrequenzeAusgang.Size = new System.Drawing.Size(133, 17);
            this.chkFrequenzeAusgang.TabIndex = 19;
            this.chkFrequenzeAusgang.Text = "Frequenzausgang 24V";
            this.chkFrequenzeAusgang.UseVisualStyleBackColor = true;
            this.chkFrequenzeAusgang.Click += new System.EventHandler(this.chkFrequenzeAusgang_Click);
            // 
            // chkGasImpulsAusgang
            // 
            this.chkGasImpulsAusgang.AutoSize = true;
            this.chkGasImpulsAusgang.EventManager = null;
            this.chkGasImpulsAusgang.Location = new System.Drawing.Point(10, 38);
            this.chkGasImpulsAusgang.Name = "chkGasImpulsAusgang";
            this.chkGasImpulsAusgang.Size = new System.Drawing.Size(137, 17);
            this.chkGasImpulsAusgang.TabIndex = 18;
            this.chkGasImpulsAusgang.Text = "Gasimpulsausgang 24V";
            this.chkGasImpulsAusgang.UseVisualStyleBackColor = true;
            this.chkGasImpulsAusgang.Click += new System.EventHandler(this.chkGasImpulsAusgang_Click);
            // 
            // rbProportional
            // 
            this.rbProportional.AutoSize = true;
            this.rbProportional.Location = new System.Drawing.Point(10, 149);
            this.rbProportional.Name = "rbProportional";
            this.rbProportional.Size = new System.Drawing.Size(130, 17);
            this.rbProportional.TabIndex = 17;
            this.rbProportional.TabStop = true;
            this.rbProportional.Text = "Proportional-Regelung";
            this.rbProportional.UseVisualStyleBackColor = true;
            this.rbProportional.Click += new System.EventHandler(this.rbProportional_Click);
            // 
            // rbFrequenz
            // 
            this.rbFrequenz.AutoSize = true;
            this.rbFrequenz.Location = new System.Drawing.Point(10, 124);
            this.rbFrequenz.Name = "rbFrequenz";
            this.rbFrequenz.Size = new System.Drawing.Size(118, 17);
            this.rbFrequenz.TabIndex = 16;
            this.rbFrequenz.TabStop = true;
            this.rbFrequenz.Text = "Frequenz-Regelung";
            this.rbFrequenz.UseVisualStyleBackColor = true;
            this.rbFrequenz.Click += new System.EventHandler(this.rbFrequenz_Click);
            // 
            // cbAnzahlGaspumpe
            // 
            this.cbAnzahlGaspumpe.FormattingEnabled = true;
            this.cbAnzahlGaspumpe.Items.AddRange(new object[] {
            "1",
            "2"});
            this.cbAnzahlGaspumpe.Location = new System.Drawing.Point(173, 223);
            this.cbAnzahlGaspumpe.Name = "cbAnzahlGaspumpe";
            this.cbAnzahlGaspumpe.Size = new System.Drawing.Size(107, 21);
            this.cbAnzahlGaspumpe.TabIndex = 15;
            this.cbAnzahlGaspumpe.SelectedIndexChanged += new System.EventHandler(this.cbAnzahlGaspumpe_SelectedIndexChanged);
            // 
            // lblGaspumpAnzahl
            // 
            this.lblGaspumpAnzahl.AutoSize = true;
            this.lblGaspumpAnzahl.EventManager = null;
            this.lblGaspumpAnzahl.Location = new System.Drawing.Point(9, 226);
            this.lblGaspumpAnzahl.Name = "lblGaspumpAnzahl";
            this.lblGaspumpAnzahl.Size = new System.Drawing.Size(96, 13);
            this.lblGaspumpAnzahl.TabIndex = 13;
            this.lblGaspumpAnzahl.Text = "Anzahl Gaspumpe:";
            // 
            // txtNachlaufGaspumpe
            // 
            this.txtNachlaufGaspumpe.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txtNachlaufGaspumpe.AutoMarkieren = true;
            this.txtNachlaufGaspumpe.BackColor = System.Drawing.SystemColors.Window;
            this.txtNachlaufGaspumpe.DezimalZeichen = DRAVOVIK.Controls.Texte.DezimalZeichenStates.Komma;
            this.txtNachlaufGaspumpe.EventManager = null;
            this.txtNachlaufGaspumpe.Location = new System.Drawing.Point(173, 198);
            this.txtNachlaufGaspumpe.MinimumSize = new System.Drawing.Size(30, 20);
            this.txtNachlaufGaspumpe.Name = "txtNachlaufGaspumpe";
            this.txtNachlaufGaspumpe.Size = new System.Drawing.Size(107, 20);
            this.txtNachlaufGaspumpe.TabIndex = 11;
            this.txtNachlaufGaspumpe.Validation = DRAVOVIK.Controls.Texte.ValidationStates.Text;
            this.txtNachlaufGaspumpe.TextChanged += new System.EventHandler(this.txtNachlaufGaspumpe_TextChanged);
            // 
            // lblGaspumpNachlauf
            // 
            this.lblGaspumpNachlauf.AutoSize = true;
            this.lblGaspumpNachlauf.EventManager = null;
            this.lblGaspumpNachlauf.Location = new System.Drawing.Point(9, 201);
            this.lblGaspumpNachlauf.Name = "lblGaspumpNachlauf";
            this.lblGaspumpNachlauf.Size = new System.Drawing.Size(121, 13);
            this.lblGaspumpNachlauf.TabIndex = 12;
            this.lblGaspumpNachlauf.Text = "Nachlauf Gaspumpe (s):";
            // 
            // grpReference
            // 
            this.grpReference.AllowDrop = true;
            this.grpReference.Controls.Add(this.aCoMTextKFaktor);
            this.grpReference.Controls.Add(this.aCoMTextImpulsWertigkeit);
            this.grpReference.Controls.Add(this.lblK_Faktor);
            this.grpReference.Controls.Add(this.lblImpulse);
            this.grpReference.EventManager = null;
            this.grpReference.Location = new System.Drawing.Point(8, 279);
            this.grpReference.Name = "grpReference";
            this.grpReference.Size = new System.Drawing.Size(269, 78);
            this.grpReference.TabIndex = 0;
            this.grpReference.TabStop = false;
            this.grpReference.Text = "Referenzgerät";
            // 
            // aCoMTextKFaktor
            // 
            this.aCoMTextKFaktor.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.aCoMTextKFaktor.AutoMarkieren = true;
            this.aCoMTextKFaktor.BackColor = System.Drawing.SystemColors.Window;
            this.aCoMTextKFaktor.DezimalZeichen = DRAVOVIK.Controls.Texte.DezimalZeichenStates.Komma;
            this.aCoMTextKFaktor.EventManager = null;
            this.aCoMTextKFaktor.Location = new System.Drawing.Point(110, 45);
            this.aCoMTextKFaktor.MaxLength = 3;
            this.aCoMTextKFaktor.Name = "aCoMTextKFaktor";
            this.aCoMTextKFaktor.Size = new System.Drawing.Size(149, 20);
            this.aCoMTextKFaktor.TabIndex = 0;
            this.aCoMTextKFaktor.Validation = DRAVOVIK.Controls.Texte.ValidationStates.Text;
            this.aCoMTextKFaktor.TextChanged += new System.EventHandler(this.aCoMTextKFaktor_TextChanged);
            this.aCoMTextKFaktor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.aCoMTextKFaktor_KeyDown);
            this.aCoMTextKFaktor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.aCoMTextKFaktor_KeyPress);
            // 
            // aCoMTextImpulsWertigkeit
            // 
            this.aCoMTextImpulsWertigkeit.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.aCoMTextImpulsWertigkeit.AutoMarkieren = true;
            this.aCoMTextImpulsWertigkeit.BackColor = System.Drawing.SystemColors.Window;
            this.aCoMTextImpulsWertigkeit.DezimalZeichen = DRAVOVIK.Controls.Texte.DezimalZeichenStates.Komma;
            this.aCoMTextImpulsWertigkeit.EventManager = null;
            this.aCoMTextImpulsWertigkeit.Location = new System.Drawing.Point(110, 17);
            this.aCoMTextImpulsWertigkeit.Name = "aCoMTextImpulsWertigkeit";
            this.aCoMTextImpulsWertigkeit.Size = new System.Drawing.Size(149, 20);
            this.aCoMTextImpulsWertigkeit.TabIndex = 1;
            this.aCoMTextImpulsWertigkeit.Validation = (DRAVOVIK.Controls.Texte.ValidationStates)(DRAVOVIK.Controls.Texte.ValidationStates.Integer | DRAVOVIK.Controls.Texte.ValidationStates.Integer_positiv);
            this.aCoMTextImpulsWertigkeit.TextChanged += new System.EventHandler(this.aCoMTextImpulsWertigkeit_TextChanged);
            // 
            // lblK_Faktor
            // 
            this.lblK_Faktor.AutoSize = true;
            this.lblK_Faktor.EventManager = null;
            this.lblK_Faktor.Location = new System.Drawing.Point(6, 45);
            this.lblK_Faktor.Name = "lblK_Faktor";
            this.lblK_Faktor.Size = new System.Drawing.Size(53, 13);
            this.lblK_Faktor.TabIndex = 4;
            this.lblK_Faktor.Text = "K_Faktor:";
            // 
            // lblImpulse
            // 
            this.lblImpulse.AutoSize = true;
            this.lblImpulse.EventManager = null;
            this.lblImpulse.Location = new System.Drawing.Point(5, 20);
            this.lblImpulse.Name = "lblImpulse";
            this.lblImpulse.Size = new System.Drawing.Size(91, 13);
            this.lblImpulse.TabIndex = 5;
            this.lblImpulse.Text = "Impulsewertigkeit:";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btnSave
            // 
            this.btnSave.BorderStyle = DRAVOVIK.Controls.Buttons.BorderStates.vertieft;
            this.btnSave.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnSave.EnableClick = true;
            this.btnSave.Enabled = false;
            this.btnSave.EnableEnabled = true;
            this.btnSave.EnableHover = true;
            this.btnSave.EventManager = null;
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ImageAppearance = DRAVOVIK.Controls.Buttons.ImageAppearanceStates.passend;
            this.btnSave.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnSave.Location = new System.Drawing.Point(477, 482);
            this.btnSave.Name = "btnSave";
            this.btnSave.NotificationColor = System.Drawing.Color.Transparent;
            this.btnSave.PrimärElement = DRAVOVIK.Controls.Buttons.PrimärElementStates.Text;
            this.btnSave.Size = new System.Drawing.Size(100, 25);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "Speichern";
            this.btnSave.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnLSVariablen
            // 
            this.btnLSVariablen.BorderStyle = DRAVOVIK.Controls.Buttons.BorderStates.vertieft;
            this.btnLSVariablen.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnLSVariablen.EnableClick = true;
            this.btnLSVariablen.EnableEnabled = true;
            this.btnLSVariablen.EnableHover = true;
            this.btnLSVariablen.EventManager = null;
            this.btnLSVariablen.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLSVariablen.ImageAppearance = DRAVOVIK.Controls.Buttons.ImageAppearanceStates.passend;
            this.btnLSVariablen.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnLSVariablen.Location = new System.Drawing.Point(8, 482);
            this.btnLSVariablen.Name = "btnLSVariablen";
            this.btnLSVariablen.NotificationColor = System.Drawing.Color.Transparent;
            this.btnLSVariablen.PrimärElement = DRAVOVIK.Controls.Buttons.PrimärElementStates.Text;
            this.btnLSVariablen.Size = new System.Drawing.Size(260, 25);
            this.btnLSVariablen.TabIndex = 7;
            this.btnLSVariablen.Text = "Länderspezifische Einstellungen ...";
            this.btnLSVariablen.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnLSVariablen.Click += new System.EventHandler(this.btnLSVariablen_Click);
            // 
            // timerGUI
            // 
            this.timerGUI.Tick += new System.EventHandler(this.timerGUI_Tick);
            // 
            // grpImpulsType
            // 
            this.grpImpulsType.Controls.Add(this.txtPaketLength);
            this.grpImpulsType.Controls.Add(this.lblPaketLength);
            this.grpImpulsType.Controls.Add(this.rbPulsPaket);
            this.grpImpulsType.Controls.Add(this.rbContinuousImpuls);
            this.grpImpulsType.Location = new System.Drawing.Point(8, 363);
            this.grpImpulsType.Name = "grpImpulsType";
            this.grpImpulsType.Size = new System.Drawing.Size(268, 95);
            this.grpImpulsType.TabIndex = 9;
            this.grpImpulsType.TabStop = false;
            this.grpImpulsType.Text = "Impuls-Type";
            // 
            // txtPaketLength
            // 
            this.txtPaketLength.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txtPaketLength.AutoMarkieren = true;
            this.txtPaketLength.BackColor = System.Drawing.SystemColors.Window;
            this.txtPaketLength.DezimalZeichen = DRAVOVIK.Controls.Texte.DezimalZeichenStates.Komma;
            this.txtPaketLength.EventManager = null;
            this.txtPaketLength.Location = new System.Drawing.Point(178, 67);
            this.txtPaketLength.MinimumSize = new System.Drawing.Size(30, 20);
            this.txtPaketLength.Name = "txtPaketLength";
            this.txtPaketLength.Size = new System.Drawing.Size(81, 20);
            this.txtPaketLength.TabIndex = 13;
            this.txtPaketLength.Validation = DRAVOVIK.Controls.Texte.ValidationStates.Integer;
            this.txtPaketLength.TextChanged += new System.EventHandler(this.txtPaketLength_TextChanged);
            this.txtPaketLength.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtPaketLength_KeyUp);
            this.txtPaketLength.Leave += new System.EventHandler(this.txtPaketLength_Leave);
            // 
            // lblPaketLength
            // 
            this.lblPaketLength.AutoSize = true;
            this.lblPaketLength.Location = new System.Drawing.Point(7, 70);
            this.lblPaketLength.Name = "lblPaketLength";
            this.lblPaketLength.Size = new System.Drawing.Size(108, 13);
            this.lblPaketLength.TabIndex = 2;
            this.lblPaketLength.Text = "Maximale Paketlänge";
            // 
            // rbPulsPaket
            // 
            this.rbPulsPaket.AutoSize = true;
            this.rbPulsPaket.Location = new System.Drawing.Point(7, 45);
            this.rbPulsPaket.Name = "rbPulsPaket";
            this.rbPulsPaket.Size = new System.Drawing.Size(78, 17);
            this.rbPulsPaket.TabIndex = 1;
            this.rbPulsPaket.TabStop = true;
            this.rbPulsPaket.Text = "Pulspakete";
            this.rbPulsPaket.UseVisualStyleBackColor = true;
            this.rbPulsPaket.Click += new System.EventHandler(this.rbPulsPaket_Click);
            // 
            // rbContinuousImpuls
            // 
            this.rbContinuousImpuls.AutoSize = true;
            this.rbContinuousImpuls.Checked = true;
            this.rbContinuousImpuls.Location = new System.Drawing.Point(7, 20);
            this.rbContinuousImpuls.Name = "rbContinuousImpuls";
            this.rbContinuousImpuls.Size = new System.Drawing.Size(164, 17);
            this.rbContinuousImpuls.TabIndex = 0;
            this.rbContinuousImpuls.TabStop = true;
            this.rbContinuousImpuls.Text = "Kontinuierliche Benzinimpulse";
            this.rbContinuousImpuls.UseVisualStyleBackColor = true;
            this.rbContinuousImpuls.Click += new System.EventHandler(this.rbContinuousImpuls_Click);
            // 
            // frmG_Info
            // 
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(582, 519);
            this.ControlBox = false;
            this.Controls.Add(this.grpImpulsType);
            this.Controls.Add(this.btnLSVariablen);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.grpDevice);
            this.Controls.Add(this.grpTankstelle);
            this.Controls.Add(this.grpSaulennummer);
            this.Controls.Add(this.grpReference);
            this.Controls.Add(this.grpSignale);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmG_Info";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this._FormClosed);
            this.grpDevice.ResumeLayout(false);
            this.grpTankstelle.ResumeLayout(false);
            this.grpTankstelle.PerformLayout();
            this.grpSaulennummer.ResumeLayout(false);
            this.grpSaulennummer.PerformLayout();
            this.grpSignale.ResumeLayout(false);
            this.grpSignale.PerformLayout();
            this.grpReference.ResumeLayout(false);
            this.grpReference.PerformLayout();
            this.grpImpulsType.ResumeLayout(false);
            this.grpImpulsType.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        // Sprachumschaltroutine
        private void setSprache(DRAVOVIK.ML.Languages Source, string oldLang, string newLang)
        {
            // The language resource is only reloaded when the current language is the one being
            // switched away from.
            if (Program.Sprache.Sprache.Equals(oldLang))
            {
                Program.Sprache = DRAVOVIK.ML.Languages.MLLanguages.getRessource(true);
            }

            this.Text = Program.Sprache.getText("frmG_Info.Titel", "frmG_Info");
            this.grpDevice.Text = Program.Sprache.getText("frmG_Info.Block_01", "frmG_Info");
            this.labelDeviceID.Text = Program.Sprache.getText("frmG_Info.lblGeräteID", "frmG_Info");
            this.lblSWVersion.Text = Program.Sprache.getText("frmG_Info.lblVersion", "frmG_Info");
            this.lblDatum.Text = Program.Sprache.getText("frmG_Info.lblDatumZeit", "frmG_Info");
            this.btnZeitaendern.Text = Program.Sprache.getText("frmG_Info.btnDatumZeitÄndern", "frmG_Info");
            this.grpSaulennummer.Text = Program.Sprache.getText("frmG_Info.Block_02", "frmG_Info");
            this.lblSeiteA.Text = Program.Sprache.getText("frmG_Info.lblSeiteA", "frmG_Info");
            this.lblSeiteB.Text = Program.Sprache.getText("frmG_Info.lblSeiteB", "frmG_Info");
            this.grpTankstelle.Text = Program.Sprache.getText("frmG_Info.Block_03", "frmG_Info");
            this.lblBezeichnung.Text = Program.Sprache.getText("frmG_Info.lblBezeichnung", "frmG_Info");
            this.lblStreet.Text = Program.Sprache.getText("frmG_Info.lblStraße", "frmG_Info");
            this.lblCity.Text = Program.Sprache.getText("frmG_Info.lblPLZOrt", "frmG_Info");
            this.lblZapfsaulentyp.Text = Program.Sprache.getText("frmG_Info.lblTyp", "frmG_Info");
            this.lblBahjahr.Text = Program.Sprache.getText("frmG_Info.lblBaujahr", "frmG_Info");
            this.grpSignale.Text = Program.Sprache.getText("frmG_Info.grpSignale", "frmG_Info");
            this.chkInfo_Low.Text = Program.Sprache.getText("frmG_Info.chkInfo_Low", "frmG_Info");
            this.grpReference.Text = Program.Sprache.getText("frmG_Info.grpReference", "frmG_Info");
            this.lblImpulse.Text = Program.Sprache.getText("frmG_Info.lblImpulse", "frmG_Info");
            this.lblK_Faktor.Text = Program.Sprache.getText("frmG_Info.lblK_Faktor", "frmG_Info");
            this.rbFrequenz.Text = Program.Sprache.getText("frmG_Info.rbFrequenz", "frmG_Info");
            this.rbProportional.Text = Program.Sprache.getText("frmG_Info.rbProportional", "frmG_Info");
            this.lblGaspumpAnzahl.Text = Program.Sprache.getText("frmG_Info.lblGaspumpAnzahl", "frmG_Info");
            this.lblGaspumpNachlauf.Text = Program.Sprache.getText("frmG_Info.lblGaspumpNachlauf", "frmG_Info");
            this.btnLSVariablen.Text = Program.Sprache.getText("frmG_Info.btnLSVariablen", "frmG_Info");
            this.btnSave.Text = Program.Sprache.getText("General.Save", "General");

            this.chkGasImpulsAusgang.Text = Program.Sprache.getText("frmG_Info.Vfs24V", "frmG_Info");
            this.chkFrequenzeAusgang.Text = Program.Sprache.getText("frmG_Info.Imp24V", "frmG_Info");


            this.chkWithoutMonitoring.Text = Program.Sprache.getText("frmG_Info.WithoutMonitoring", "frmG_Info");
            lblSerial.Text = Program.Sprache.getText("frmG_Info.SerialNo", "frmG_Info");

            this.chkThermalMonitoring.Text = Program.Sprache.getText("frmG_Info.ThermischeUeberwachung", "frmG_Info");
            this.rbOnlyMonitoring.Text = Program.Sprache.getText("frmG_Info.OnlyMonitoring", "frmG_Info");

            this.grpImpulsType.Text = Program.Sprache.getText("frmG_Info.grpImpulsType", "frmG_Info");
            this.rbContinuousImpuls.Text = Program.Sprache.getText("frmG_Info.rbContinuousImpuls", "frmG_Info");
            this.rbPulsPaket.Text = Program.Sprache.getText("frmG_Info.rbPulsPaket", "frmG_Info");
            this.lblPaketLength.Text = Program.Sprache.getText("frmG_Info.lblPaketLength", "frmG_Info");
        }

        /// <summary>
        /// Every edit handler below follows one pattern. It stops polling, copies the value into
        /// hSettings1 or hSettings2, and marks the form unsaved. Polling restarts only after a
        /// save, a clock change or the country settings dialog.
        /// </summary>
        private void txtBAujahr_TextChanged(object sender, EventArgs e)
        {
            this.timer1.Stop();
            Program.hSettings2["zs_year"] = txtBAujahr.Text;

            Program.Saved = false;
            this.btnSave.Enabled = true;
        }
        private void txtBezeichnung_TextChanged(object sender, EventArgs e)
        {
            this.timer1.Stop();
            Program.hSettings2["ts_name"] = txtBezeichnung.Text;

            Program.Saved = false;
            this.btnSave.Enabled = true;
        }
        private void txtSeiteA_TextChanged(object sender, EventArgs e)
        {
            this.timer1.Stop();
            Program.hSettings1["zs_nbr_a"] = txtSeiteA.Text;

            Program.Saved = false;
            this.btnSave.Enabled = true;
        }
        private void txtSeiteB_TextChanged(object sender, EventArgs e)
        {
            this.timer1.Stop();
            Program.hSettings1["zs_nbr_b"] = txtSeiteB.Text;

            Program.Saved = false;
            this.btnSave.Enabled = true;
        }
        private void txtStrasse_TextChanged(object sender, EventArgs e)
        {
            this.timer1.Stop();
            Program.hSettings2["ts_street"] = txtStrasse.Text;

            Program.Saved = false;
            this.btnSave.Enabled = true;
        }
        private void txtTyp_TextChanged(object sender, EventArgs e)
        {
            this.timer1.Stop();
            Program.hSettings2["zs_typ"] = txtTyp.Text;

            Program.Saved = false;
            this.btnSave.Enabled = true;
        }

        /// <summary>
        /// Runs every 500 ms. Each tick replaces Program.hState and refreshes only the clock.
        /// Settings fields are never overwritten by polling.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (Program.bDeviceConnected)
            {
                Program.hState = comm.sendStateRequest();
                this.AktualisiereGeraeteDaten();
            }
            else
            {
                // Stopped before the modal question. The box keeps pumping messages, and further
                // ticks would otherwise open further questions.
                this.timer1.Stop();
                
                string message = "The Device is disconnected." +
                    Environment.NewLine + "If you would like to reconnect the Device, please check the connection and press 'Yes'";
                        
                bool connectTranserred = MessageBox.Show(message, "Reconnect Device",
                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                            MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly) == DialogResult.Yes;
                if (connectTranserred)
                {
                    // Yes builds a new manager and opens a new port. On No, polling stays stopped.
                    comm = new CommunicationManager();
                    comm.serialConnector.CreateAndOpenSerialPort();
                    this.timer1.Start();
                }
            }
        }
        private void aCoMTextImpulsWertigkeit_TextChanged(object sender, EventArgs e)
        {
            this.timer1.Stop();

            Int16 impulsValency;
            // Empty or non-numeric text returns early, so the table keeps its previous value and
            // the Save state does not change.
            if (!Int16.TryParse(aCoMTextImpulsWertigkeit.Text, out impulsValency))
                return;
            // Inverse of the load step: a typed 25 is stored as 250.
            impulsValency *= 10;

            Program.hSettings1["pulse_valency_ref"] = impulsValency;

            Program.Saved = false;
            this.btnSave.Enabled = true;
        }
        private void aCoMTextKFaktor_TextChanged(object sender, EventArgs e)
        {
            this.timer1.Stop();
            // An empty box or a lone "-" is an unfinished entry. It is left out of the table until
            // a digit follows.
            if (aCoMTextKFaktor.Text.Length > 0 && !aCoMTextKFaktor.Text.Equals("-")) {
                short k_faktor_s = 0;
                try
                {
                    k_faktor_s = Convert.ToInt16(aCoMTextKFaktor.Text);
                }
                catch (Exception x)
                {
                    Program.writeLog(x.Message, true);
                    // Restoring the text runs this handler again, which stores the restored value.
                    aCoMTextKFaktor.Text = sLastKFaktor;
                    return;
                }
                // Values outside ±50 fall back to the text from before the last key, and that
                // restored text is then converted again.
                if (Math.Abs(k_faktor_s) > 50)
                {
                    aCoMTextKFaktor.Text = sLastKFaktor;
                    k_faktor_s = Convert.ToInt16(aCoMTextKFaktor.Text);
                }

                // Inverse of the load step: a typed 12 becomes (12 + 100) * 10 = 1120, and -50
                // becomes 500. The ±50 limit keeps the stored value within 500..1500, well inside
                // Int16.
                k_faktor_s += 100;
                k_faktor_s *= 10;
                Program.hSettings1["k_factor_ref"] = Convert.ToString(k_faktor_s);

                Program.Saved = false;
                this.btnSave.Enabled = true;
            }
        }
        private void cbAnzahlGaspumpe_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.timer1.Stop();
            // Writes the selected item string, "1" or "2", which is the count itself and not the
            // index.
            Program.hSettings1["pump_nbr"] = cbAnzahlGaspumpe.SelectedItem;

            Program.Saved = false;
            this.btnSave.Enabled = true;
        }
        private void txtNachlaufGaspumpe_TextChanged(object sender, EventArgs e)
        {
            this.timer1.Stop();
            Program.hSettings1["overrun_time"] = this.txtNachlaufGaspumpe.Text;

            Program.Saved = false;
            this.btnSave.Enabled = true;
        }

        private void saveChanges() {

            // Both tables are sent whole, settings1 first.
            comm.sendSetSettings1Request(Program.hSettings1);
            comm.sendSetSettings2Request(Program.hSettings2);
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            this.timer1.Stop();

            this.saveChanges();

            // Cleared after sending so closing the form does not ask to save again.
            this.btnSave.Enabled = false;

            this.timer1.Start();
        }

        private void btnLSVariablen_Click(object sender, EventArgs e)
        {
            this.timer1.Stop();

            // Reloads settings1 from the device before the dialog opens. Local changes to
            // hSettings1 not yet saved are replaced here.
            Program.hSettings1 = comm.sendGetSettings1Request();

            Admin diaLS_Variablen = new Admin(comm, Program.hSettings1);
            // The dialog receives the modes shown on this form, not values read from the device.
            diaLS_Variablen.setIsOpenLoop(this.chkWithoutMonitoring.Checked);
            diaLS_Variablen.setIsFrequenz(this.rbFrequenz.Checked);
            diaLS_Variablen.setIsProportional(this.rbProportional.Checked);

            diaLS_Variablen.ShowDialog(this);
            if (Program.bDeviceConnected)
            {
                // Refetches only while the table is empty. This blocks the UI thread until the
                // device answers with content.
                while (Program.hSettings1.Count == 0)
                {
                    Program.hSettings1 = comm.sendGetSettings1Request();
                }

                this.timer1.Start();
            }
        }
        private void txtPLZ_TextChanged(object sender, EventArgs e)
        {
            this.timer1.Stop();
            Program.hSettings2["ts_postal_code"] = txtPLZ.Text;

            Program.Saved = false;
            this.btnSave.Enabled = true;
        }
        private void txtOrt_TextChanged(object sender, EventArgs e)
        {
            this.timer1.Stop();
            Program.hSettings2["ts_location"] = txtOrt.Text;
            
            Program.Saved = false;
            this.btnSave.Enabled = true;
        }

        private void rbFrequenz_Click(object sender, EventArgs e)
        {
            this.timer1.Stop();

            // 2 is the frequency-control value for cont_typ.
            Program.hSettings1["cont_typ"] = 2;

            Program.Saved = false;
            this.chkWithoutMonitoring.Checked = false;
            this.cbVentilType.Enabled = false;
            this.cbPumpType.Enabled = true;
            this.btnSave.Enabled = true;

            if (rbFrequenz.Checked)
            {
                bFreq = true;
                Program.bFrequency = true;
                Program.bProportional = false;
            }
        }
        private void rbProportional_Click(object sender, EventArgs e)
        {
            this.timer1.Stop();

            // 1 is the proportional-control value for cont_typ.
            Program.hSettings1["cont_typ"] = 1;
            Program.Saved = false;
            this.chkWithoutMonitoring.Checked = false;
            this.cbVentilType.Enabled = true;
            this.cbPumpType.Enabled = false;
            this.btnSave.Enabled = true;

            if (rbProportional.Checked)
            {
                bFreq = false;
                Program.bFrequency = false;
                Program.bProportional = true;
            }
        }

        /// <summary>
        /// K-factor text from before the last key, used as the fallback for invalid entries.
        /// </summary>
        private string sLastKFaktor;

        /// <summary>
        /// Decides for each key whether the matching KeyPress is swallowed. Together the rules only
        /// let the box form integers from -50 to 50. The minus sign is accepted only as the first
        /// character, a positive number has at most two digits, and after a 5 (or -5) only a 0 may
        /// follow. sLastKFaktor keeps the text from before the key so TextChanged can restore it.
        /// </summary>
        private void aCoMTextKFaktor_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox sendingText = sender as TextBox;
            sLastKFaktor = sendingText.Text;
            nonNumberEntered = false;

            if ((e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9))
            {
                if ((e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)) {
                    // Keys.Back, Keys.Subtract and key value 189, the main-keyboard minus key, are
                    // the only non-digit keys allowed through.
                    if (e.KeyCode != Keys.Back && e.KeyCode != Keys.Subtract && e.KeyValue != 189)
                    {
                        nonNumberEntered = true;
                    }

                    // A minus sign is only allowed into an empty box, so it can only be the
                    // leading character.
                    if ((e.KeyValue == 189 || e.KeyCode == Keys.Subtract) && sendingText.TextLength >= 1) {
                        nonNumberEntered = true;
                    }

                } else {
                    

                    if (sendingText.Text.Length == 1) {
                        // The "-" test runs first so Convert.ToInt16 is never handed a lone minus
                        // sign. A single digit of 5 or more may only be followed by 0, which
                        // allows 50 and blocks 51 through 59.
                        if (!sendingText.Text.Equals("-")
                            && Math.Abs(Convert.ToInt16(sendingText.Text)) >= 5
                            && e.KeyCode > Keys.NumPad0) {
                            nonNumberEntered = true;
                        }
                    }
                    
                    // Three characters starting with "-" (for example "-12") is already the
                    // longest allowed form.
                    if ( sendingText.TextLength == 3 && sendingText.Text.StartsWith("-") ) {
                        nonNumberEntered = true;
                    }
                    
                    // Two digits without a sign is the longest positive form. "-5" may only be
                    // followed by 0, which allows -50 and blocks -51.
                    if ( sendingText.TextLength == 2 ) {
                        if ( !sendingText.Text.StartsWith("-") ) {
                            nonNumberEntered = true;
                        } else {
                            if ( Math.Abs(Convert.ToInt16(sendingText.Text)) >= 5
                            && e.KeyCode > Keys.NumPad0 ) {
                                nonNumberEntered = true;
                            }
                        }
                    }
                }
            }
            else {
                if (sendingText.Text.Length == 1) {
                    if (!sendingText.Text.Equals("-")
                        && Math.Abs(Convert.ToInt16(sendingText.Text)) >= 5
                        && e.KeyCode > Keys.D0) {
                        nonNumberEntered = true;
                    }
                }

                if (sendingText.TextLength == 3 && sendingText.Text.StartsWith("-")) {
                    nonNumberEntered = true;
                }

                if (sendingText.TextLength == 2) {
                    if (!sendingText.Text.StartsWith("-")) {
                        nonNumberEntered = true;
                    } else {
                        if (Math.Abs(Convert.ToInt16(sendingText.Text)) >= 5
                        && e.KeyCode > Keys.D0) {
                            nonNumberEntered = true;
                        }
                    }
                }
            }

            // Shift with a digit key produces a symbol on most layouts, so every key pressed with
            // Shift held is blocked.
            if (ModifierKeys == Keys.Shift) {
                nonNumberEntered = true;
            }
        }
        private void aCoMTextKFaktor_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (nonNumberEntered == true) {
                // Marking the keypress handled keeps the character out of the box. KeyDown always
                // runs before KeyPress for the same key, so the flag is current.
                e.Handled = true;
            }
        }

        private void chkGasImpulsAusgang_Click(object sender, EventArgs e)
        {
            this.timer1.Stop();

            // Click fires after Checked has toggled, so value is the new state. Only switching on
            // needs confirmation.
            int value = Convert.ToInt16(this.chkGasImpulsAusgang.Checked);
            bool change = true;
            if (value == 1)
            {
                //Hinweis anzeigen
                DialogResult dr = MessageBox.Show(Program.Sprache.getText("frmG_Info.ChangeVfs24V", "frmG_Info"),
                    Program.Sprache.getText("frmG_Info.Titel", "frmG_Info"), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);

                if (dr == DialogResult.No)
                {
                    change = false;
                    // Declining restores the box and leaves voltage_vfs and the Save state
                    // untouched.
                    this.chkGasImpulsAusgang.Checked = false;
                }
            }

            if (change)
            {
                Program.hSettings1["voltage_vfs"] = value;

                Program.Saved = false;
                this.btnSave.Enabled = true;
            }
        }
        private void chkFrequenzeAusgang_Click(object sender, EventArgs e)
        {
            this.timer1.Stop();

            int value = Convert.ToInt16(this.chkFrequenzeAusgang.Checked);
            bool change = true;
            if (value == 1)
            {
                //Hinweis anzeigen
                DialogResult dr = MessageBox.Show(Program.Sprache.getText("frmG_Info.ChangeImp24V", "frmG_Info"),
                    Program.Sprache.getText("frmG_Info.Titel", "frmG_Info"), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);

                if (dr == DialogResult.No)
                {
                    change = false;
                    // Declining restores the box and leaves voltage_imp and the Save state
                    // untouched.
                    this.chkFrequenzeAusgang.Checked = false;
                }
            }

            if (change)
            {
                Program.hSettings1["voltage_imp"] = value;

                Program.Saved = false;
                this.btnSave.Enabled = true;
            }
        }
        private void cbVentilType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.timer1.Stop();
            // Stores the list index itself. The load code reads valve_typ back as that index.
            Program.hSettings1["valve_typ"] = this.cbVentilType.SelectedIndex;

            Program.Saved = false;
            this.btnSave.Enabled = true;
        }
        private void cbPumpType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.timer1.Stop();
            // Stores the list index itself, matching the index read on load.
            Program.hSettings1["pump_typ"] = this.cbPumpType.SelectedIndex;

            Program.Saved = false;
            this.btnSave.Enabled = true;
        }

        private void txtSerialNo_TextChanged(object sender, EventArgs e)
        {
            this.timer1.Stop();
            Program.hSettings2["zs_serial"] = txtSerialNo.Text;

            Program.Saved = false;
            this.btnSave.Enabled = true;

        }

        private void chkWithoutMonitoring_Click(object sender, EventArgs e)
        {
            this.timer1.Stop();

            if (this.chkWithoutMonitoring.Checked)
            {
                Program.bWithoutVRMonitoring = true;

                // Running without regulation always pairs gas_drv_typ 1 with proportional control,
                // cont_typ 1.
                Program.hSettings1["gas_drv_typ"] = 1;
                Program.hSettings1["cont_typ"] = 1;
                this.cbVentilType.Enabled = true;
                rbProportional.Checked = true;
                Program.bProportional = true;
                this.cbPumpType.Enabled = false;
                rbFrequenz.Checked = false;
                Program.bFrequency = false;
            }
            else
            {
                Program.bWithoutVRMonitoring = false;
                Program.hSettings1["gas_drv_typ"] = 0;
                rbProportional.Enabled = true;
                rbFrequenz.Enabled = true;

                // The same rebuild as in AnzeigeAktualisieren. Both places must map cont_typ and
                // bFreq to the radio buttons in the same way.
                if (Convert.ToInt16(Program.hSettings1["cont_typ"]) > 0)
                {
                    if (bFreq)
                    {
                        rbFrequenz.Checked = true;
                        Program.bFrequency = true;
                        Program.hSettings1["cont_typ"] = 2;
                        this.cbVentilType.Enabled = false;
                        cbPumpType.Enabled = true;
                    }
                    else
                    {
                        rbProportional.Checked = true;
                        Program.bProportional = true;
                        Program.hSettings1["cont_typ"] = 1;
                        cbVentilType.Enabled = true;
                        cbPumpType.Enabled = false;
                    }
                }
                else
                {
                    rbOnlyMonitoring.Checked = true;
                }

            }

            Program.Saved = false;
            this.btnSave.Enabled = true;
        }

        private void chkThermalMonitoring_Click(object sender, EventArgs e)
        {
            this.timer1.Stop();

            if (chkThermalMonitoring.Checked)
            {
                // The mapping must match the load code: index 0 is stored as 2 and every other
                // index as 1, always for both sides at once.
                if (cbThermalMonitoring.SelectedIndex == 0)
                {
                    Program.hSettings1["temp_mon_a"] = 2;
                    Program.hSettings1["temp_mon_b"] = 2;
                }
                else
                {
                    Program.hSettings1["temp_mon_a"] = 1;
                    Program.hSettings1["temp_mon_b"] = 1;
                }
                cbThermalMonitoring.Enabled = true;

            }
            else
            {
                Program.hSettings1["temp_mon_a"] = 0;
                Program.hSettings1["temp_mon_b"] = 0;
                cbThermalMonitoring.Enabled = false;
            }

            Program.Saved = false;
            this.btnSave.Enabled = true;
        }

        private void cbThermalMonitoring_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also fires when AnzeigeAktualisieren sets SelectedIndex. It writes nothing while
            // monitoring is unchecked, so with monitoring off both sides stay at 0.
            if (chkThermalMonitoring.Checked)
            {
                if (cbThermalMonitoring.SelectedIndex == 0)
                {
                    Program.hSettings1["temp_mon_a"] = 2;
                    Program.hSettings1["temp_mon_b"] = 2;
                }
                else
                {
                    Program.hSettings1["temp_mon_a"] = 1;
                    Program.hSettings1["temp_mon_b"] = 1;
                }

                Program.Saved = false;
                this.btnSave.Enabled = true;
            }
        }

        private void rbOnlyMonitoring_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires when the button is cleared and when code sets Checked, so
            // only the transition to checked writes cont_typ 0.
            if (rbOnlyMonitoring.Checked)
            {
                Program.hSettings1["cont_typ"] = 0;

                chkWithoutMonitoring.Checked = false;
                Program.bWithoutVRMonitoring = false;
                Program.hSettings1["gas_drv_typ"] = 0;
                rbProportional.Enabled = true;
                rbFrequenz.Enabled = true;


                Program.Saved = false;
                this.btnSave.Enabled = true;
            }
        }

        private void timerGUI_Tick(object sender, EventArgs e)
        {
            // Stopped first so the load runs only once.
            this.timerGUI.Stop();
            SplashScreen.ShowSplashScreen();
            try
            {
                int iRetValue = 0;
                int iVersionTemp = 0;

                // Probes protocol versions upward from 1 and stops at the first nonzero reply from
                // sendAccessRequest. VersionID becomes the last version before that one. Example:
                // replies of 0 for 1, 2 and 3 and nonzero for 4 give VersionID 3. If every try up
                // to MaxVersionID returns 0, the loop ends at MaxVersionID + 1 and VersionID is
                // MaxVersionID.
                while (this.bFirstRun && iRetValue == 0 && iVersionTemp <= Program.MaxVersionID)
                {
                    iVersionTemp++;
                    iRetValue = comm.sendAccessRequest(Program.UserName, Program.UserPassword, iVersionTemp);
                }


                // VersionID is only updated while a device is connected.
                if (Program.bDeviceConnected)
                {
                    Program.VersionID = iVersionTemp - 1;
                    // A nonzero reply on the very first try gives 0, which is raised to 1 so the
                    // version gates in AnzeigeAktualisieren still have a valid lowest version.
                    if (Program.VersionID == 0)
                        Program.VersionID = 1;
                }

                this.bFirstRun = false;

                Program.hState = comm.sendStateRequest();

                // Settings 1 and 2 of the point this page talks to (Program.sReceiver), read each
                // time the page loads. While a device is connected, blocks the UI thread until each
                // table comes back with content.
                Program.hSettings1 = comm.sendGetSettings1Request();
                Program.hSettings2 = comm.sendGetSettings2Request();
                while (Program.hSettings1.Count == 0 && Program.bDeviceConnected)
                {
                    Program.hSettings1 = comm.sendGetSettings1Request();
                }

                while (Program.hSettings2.Count == 0 && Program.bDeviceConnected)
                {
                    Program.hSettings2 = comm.sendGetSettings2Request();
                }

                Program.hCorrFactorsA = comm.sendGetCorrOpenLoopRequest("a");
                Program.hCorrFactorsB = comm.sendGetCorrOpenLoopRequest("b");

                this.AnzeigeAktualisieren();

                if (DRAVOVIK.ML.Languages.MLLanguages != null)
                {
                    this.setSprache(DRAVOVIK.ML.Languages.MLLanguages, "", DRAVOVIK.ML.Languages.MLLanguages.Sprache);
                    this._LangChangedHandler = new DRAVOVIK.ML.Languages.LangChangeHandler(this.setSprache);
                    DRAVOVIK.ML.Languages.MLLanguages.addLangChangeListener(this._LangChangedHandler);
                }

                // Filling the controls in AnzeigeAktualisieren fires their TextChanged,
                // SelectedIndexChanged and CheckedChanged handlers, which enable Save. Disabling
                // it here afterwards means a freshly loaded form shows no unsaved changes.
                this.btnSave.Enabled = false;
                Program.dataLogList_A = new System.Collections.Generic.List<ProtokollEintrag>();
                Program.dataLogList_B = new System.Collections.Generic.List<ProtokollEintrag>();

                if (Program.hState.Count > 0)
                {
                    if (Program.hState.ContainsKey("side_a_error"))
                    {
                        Program.getSystemError(Program.hState["side_a_error"].ToString(), "a");
                    }
                    if (Program.hState.ContainsKey("side_b_error"))
                    {
                        Program.getSystemError(Program.hState["side_b_error"].ToString(), "b");
                    }
                }
                // The overload message appears at most once until bSystemErrorDisplayed is cleared
                // again.
                if (!Program.bSystemErrorDisplayed && (Program.bSystemError_A || Program.bSystemError_B))
                {
                    MessageBox.Show(Program.Sprache.getText("frmMeldungen.ThermischeUeberlastung", "frmMeldungen"));
                    Program.bSystemErrorDisplayed = true;
                }

                Program.pulseType = (string)Program.hSettings1["pet_pulse_mode_mode"];
            }
            catch (Exception x)
            {
                SplashScreen.SetValue(1);
                MessageBox.Show(x.Message + Environment.NewLine + x.StackTrace);
            }
            finally
            {
                SplashScreen.SetValue(1);
            }

            // Polling starts here even when loading failed.
            this.timer1.Start();

        }

        private void rbContinuousImpuls_Click(object sender, EventArgs e)
        {
            if (rbContinuousImpuls.Checked)
            {
                // "continuous" and "packets" are the two mode strings this form sends.
                Program.hSettings1["pet_pulse_mode_mode"] = "continuous";

                txtPaketLength.Enabled = false;
                Program.Saved = false;
                this.btnSave.Enabled = true;
            }
        }

        private void rbPulsPaket_Click(object sender, EventArgs e)
        {
            if (rbPulsPaket.Checked)
            {
                Program.hSettings1["pet_pulse_mode_mode"] = "packets";

                txtPaketLength.Enabled = true;

                // Switching to packets with no stored length, or a stored length of "0", starts
                // from 1000.
                if ( Program.hSettings1["pet_pulse_mode_max_packet_length"] == null || ((string)Program.hSettings1["pet_pulse_mode_max_packet_length"]).Equals("0") ) {
                    txtPaketLength.Text = "1000";
                } else {
                    txtPaketLength.Text = (string)Program.hSettings1["pet_pulse_mode_max_packet_length"];
                }
                
                Program.Saved = false;
                this.btnSave.Enabled = true;
            }
        }

        private void txtPaketLength_TextChanged(object sender, EventArgs e)
        {
            this.timer1.Stop();
            Program.hSettings1["pet_pulse_mode_max_packet_length"] = txtPaketLength.Text;


            Program.Saved = false;
            this.btnSave.Enabled = true;
        }

        /// <summary>
        /// Reads the value back from the table, not from the box. This relies on TextChanged having
        /// already copied the text there. Values above 2000 are cut to 2000.
        /// </summary>
        private void txtPaketLength_KeyUp(object sender, KeyEventArgs e)
        {
            short paketLength;
            Int16.TryParse(Convert.ToString(Program.hSettings1["pet_pulse_mode_max_packet_length"]), out paketLength);

            if (paketLength > 2000)
            {
                Program.hSettings1["pet_pulse_mode_max_packet_length"] = "2000";
                txtPaketLength.Text = (string)Program.hSettings1["pet_pulse_mode_max_packet_length"];
            }
        }

        private void txtPaketLength_Leave(object sender, EventArgs e)
        { 
            short paketLength;
            // TryParse leaves 0 for empty, non-numeric or out-of-range text, so leaving the box
            // with any of those sets it to the lower limit of 100.
            Int16.TryParse(Convert.ToString(Program.hSettings1["pet_pulse_mode_max_packet_length"]), out paketLength);

            if (paketLength < 100)
            {
                Program.hSettings1["pet_pulse_mode_max_packet_length"] = "100";
                txtPaketLength.Text = (string)Program.hSettings1["pet_pulse_mode_max_packet_length"];
            }
        }
    } // public class frmG_Info { 
} // namespace DRAVOVIK.TALNEDOR.VarecoPlus
