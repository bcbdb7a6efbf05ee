/*
 * Drives the display side of the dry-measurement form for two sides, A and B: it sets button state
 * during a run, applies localized captions, keeps the two flow-rate selectors in step, and polls
 * measured values into labels. The selected tab sets iSelectedSite and sSelectedSite, which
 * AktualisiereGeraeteDaten then reads to pick both the side it requests and the labels it fills.
 * Measured values, correction factors and settings come from static hashtables on Program, and
 * Program.VersionID decides which extra fields are read. getSystemErrors turns the error entries
 * in Program.hState into a one-time message box and then a status-bar text on the MDI parent.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DRAVOVIK.ML;
using DRAVOVIK.Controls.Buttons;
using System.Drawing;

namespace DRAVOVIK.TALNEDOR.VarecoPlus
{
    public partial class frmTrockenMessung : Form
    {
        /// <summary>
        /// Puts a button into the running or idle look, then mirrors that button's Enabled state
        /// onto the parent's navigation panel. Most buttons are disabled with a raised border while
        /// running. The two Einmessen buttons stay enabled so they can serve as start/stop toggles.
        /// Going idle always re-enables the button and restores the start caption on the Einmessen
        /// buttons.
        /// </summary>
        internal void setButtonStatus(DRAVOVIKButton button, bool running)
        {
            // ParentForm can be null when the form is not hosted, so the navigation update further
            // down is skipped in that case.
            ST_VarecoPro parent = this.ParentForm as ST_VarecoPro;
            if (running)
            {
                button.BackColor = colorRunning;
                // The buttons are matched by their Name string, so renaming either Einmessen
                // button in the designer moves it into the disable branch.
                if (!button.Name.Equals("btnStartEinmessen_A") && !button.Name.Equals("btnStartEinmessen_B"))
                {
                    button.BorderStyle = BorderStates.erhaben;
                    button.Enabled = false;
                }
                else
                {
                    // This flips the caption by comparing it with the current localized start
                    // text. A first call with running=true turns "Start" into "Stop", and a second
                    // such call turns it back. If the caption was set in an earlier language, it
                    // never equals the start text, so the call always yields "Stop".
                    button.Text = button.Text.Equals(Program.Sprache.getText("frmTrockenMessung.btnStart", "frmTrockenMessung")) ? "Stop" : Program.Sprache.getText("frmTrockenMessung.btnStart", "frmTrockenMessung");
                }
            }
            else
            {
                button.BackColor = colorOK;
                button.BorderStyle = BorderStates.keinen;
                button.Enabled = true;
                if (button.Name.Equals("btnStartEinmessen_A") || button.Name.Equals("btnStartEinmessen_B"))
                {
                    button.Text = Program.Sprache.getText("frmTrockenMessung.btnStart", "frmTrockenMessung");
                }
            }
            // The navigation panel takes the button's new Enabled value. A disabled button during
            // a run therefore locks navigation. An Einmessen button stays enabled while running,
            // so navigation is left usable.
            if (parent != null)
            {
                try
                {
                    parent.panVarecoProNavi.Enabled = button.Enabled;
                }
                catch (Exception)
                {
                    // A failure while touching the parent's panel is not rethrown; the user only
                    // gets a localized warning owned by this form.
                    MessageBox.Show(this, Program.Sprache.getText("setButtonStatus.Msg_01.Text", "frmTrockenMessung"), Program.Sprache.getText("setButtonStatus.Msg_01.Titel", "frmTrockenMessung"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Matches a language-change callback: old and new language names arrive as strings. The
        /// resource is reloaded only when the active language is still the old one. Every caption
        /// is then re-read, so this method also reapplies texts after the language was already
        /// switched elsewhere.
        /// </summary>
        private void setSprache(Languages Source, string oldLang, string newLang)
        {
            // If Program.Sprache already differs from oldLang, it is kept as is and only the
            // captions below are refreshed from it.
            if (Program.Sprache.Sprache.Equals(oldLang))
            {
                Program.Sprache = Languages.MLLanguages.getRessource(true);
            }
            this.Text = Program.Sprache.getText("frmTrockenMessung.Titel", "frmTrockenMessung");
            tabPage1.Text = Program.Sprache.getText("frmTrockenMessung.tabPage1", "frmTrockenMessung");
            tabPage2.Text = Program.Sprache.getText("frmTrockenMessung.tabPage2", "frmTrockenMessung");

            grpBenzin_A.Text = Program.Sprache.getText("frmTrockenMessung.grpBenzin_A", "frmTrockenMessung");
            grpBenzin_B.Text = Program.Sprache.getText("frmTrockenMessung.grpBenzin_B", "frmTrockenMessung");
            // Side A and side B controls share one key each, so a single translation entry updates
            // both sides.
            lblBenzinMengeText_A.Text = Program.Sprache.getText("frmTrockenMessung.lblBenzinmenge", "frmTrockenMessung");
            lblBenzinMengeText_B.Text = Program.Sprache.getText("frmTrockenMessung.lblBenzinmenge", "frmTrockenMessung");
            lblFlowRateBenzin_A.Text = Program.Sprache.getText("frmTrockenMessung.lblDurchflussrate", "frmTrockenMessung");
            lblFlowRateBenzinText_B.Text = Program.Sprache.getText("frmTrockenMessung.lblDurchflussrate", "frmTrockenMessung");
            label15.Text = Program.Sprache.getText("frmTrockenMessung.lblLeistung", "frmTrockenMessung");
            label18.Text = Program.Sprache.getText("frmTrockenMessung.lblLeistung", "frmTrockenMessung");

            grpGas_A.Text = Program.Sprache.getText("frmTrockenMessung.grpGas_A", "frmTrockenMessung");
            grpGas_B.Text = Program.Sprache.getText("frmTrockenMessung.grpGas_B", "frmTrockenMessung");
            lblGasMengeText_A.Text = Program.Sprache.getText("frmTrockenMessung.lblGasmenge", "frmTrockenMessung");
            lblGasMengeText_B.Text = Program.Sprache.getText("frmTrockenMessung.lblGasmenge", "frmTrockenMessung");
            lblFlowRateVFSText_A.Text = Program.Sprache.getText("frmTrockenMessung.lblDurchflussrate", "frmTrockenMessung");
            lblFlowRateGasText_B.Text = Program.Sprache.getText("frmTrockenMessung.lblDurchflussrate", "frmTrockenMessung");
            lblVolumeDiffGasText_A.Text = Program.Sprache.getText("frmTrockenMessung.lblVolumeDiff", "frmTrockenMessung");
            lblVolumeDiffGasText_B.Text = Program.Sprache.getText("frmTrockenMessung.lblVolumeDiff", "frmTrockenMessung");

            btnStartA.Text = Program.Sprache.getText("frmTrockenMessung.btnStart", "frmTrockenMessung");
            btnStartB.Text = Program.Sprache.getText("frmTrockenMessung.btnStart", "frmTrockenMessung");
            grpStart_A.Text = Program.Sprache.getText("frmTrockenMessung.grpStart_A", "frmTrockenMessung");
            grpStart_B.Text = Program.Sprache.getText("frmTrockenMessung.grpStart_B", "frmTrockenMessung");

            grpRefMessung_A.Text = Program.Sprache.getText("frmTrockenMessung.grpRefmessung_A", "frmTrockenMessung");
            grpRefMessung_B.Text = Program.Sprache.getText("frmTrockenMessung.grpRefmessung_B", "frmTrockenMessung");
            lblRefGasMengeText_B.Text = Program.Sprache.getText("frmTrockenMessung.lblGasmenge", "frmTrockenMessung");
            lblRefGasMengeText_A.Text = Program.Sprache.getText("frmTrockenMessung.lblGasmenge", "frmTrockenMessung");
            lblRefVolumeDiffText_A.Text = Program.Sprache.getText("frmTrockenMessung.lblVolumeDiff", "frmTrockenMessung");
            lblRefVolumeDiffText_B.Text = Program.Sprache.getText("frmTrockenMessung.lblVolumeDiff", "frmTrockenMessung");
            lblFlowRateRefGasText_A.Text = Program.Sprache.getText("frmTrockenMessung.lblDurchflussrate", "frmTrockenMessung");
            lblFlowRateRefGasText_B.Text = Program.Sprache.getText("frmTrockenMessung.lblDurchflussrate", "frmTrockenMessung");

            lblFlowRateResult_A.Text = Program.Sprache.getText("frmTrockenMessung.lblDurchflussrate", "frmTrockenMessung");
            lblFlowRateResult_B.Text = Program.Sprache.getText("frmTrockenMessung.lblDurchflussrate", "frmTrockenMessung");
            grpTempPressureA.Text = Program.Sprache.getText("frmTrockenMessung.grpTempPressureA", "frmTrockenMessung"); 
            lblTempA.Text = Program.Sprache.getText("frmTrockenMessung.lblTempA", "frmTrockenMessung");
            lblPressureA.Text = Program.Sprache.getText("frmTrockenMessung.lblPressureA", "frmTrockenMessung");
            grpTempPressureB.Text = Program.Sprache.getText("frmTrockenMessung.grpTempPressureB", "frmTrockenMessung"); 
            lblTempB.Text = Program.Sprache.getText("frmTrockenMessung.lblTempB", "frmTrockenMessung");
            lblPressureB.Text = Program.Sprache.getText("frmTrockenMessung.lblPressureB", "frmTrockenMessung");

            grpEinmessen_A.Text = Program.Sprache.getText("frmTrockenMessung.grpEinmessen", "frmTrockenMessung");
            grpEinmessen_B.Text = Program.Sprache.getText("frmTrockenMessung.grpEinmessen", "frmTrockenMessung");
            btnStartEinmessen_A.Text = Program.Sprache.getText("frmTrockenMessung.btnStart", "frmTrockenMessung");
            btnStartEinmessen_B.Text = Program.Sprache.getText("frmTrockenMessung.btnStart", "frmTrockenMessung");
            // The status, setpoint and actual-value captions get a colon appended here rather than
            // in the translation text.
            lblStatusEinmessen_A.Text = Program.Sprache.getText("EinmessenStatus", "frmTrockenMessung") + ":";
            lblStatusEinmessen_B.Text = Program.Sprache.getText("EinmessenStatus", "frmTrockenMessung") + ":";
            lblSollwert_A.Text = Program.Sprache.getText("EinmessenSollwert", "frmTrockenMessung") + ":";
            lblSollwert_B.Text = Program.Sprache.getText("EinmessenSollwert", "frmTrockenMessung") + ":";
            lblIstwert_A.Text = Program.Sprache.getText("EinmessenIstwert", "frmTrockenMessung") + ":";
            lblIstwert_B.Text = Program.Sprache.getText("EinmessenIstwert", "frmTrockenMessung") + ":";
            // The monitoring notice reads from the frmMeldungen section, not from this form's
            // section.
            lblMessage_A.Text = Program.Sprache.getText("WithoutMonitoringAktiv", "frmMeldungen");
            lblMessage_B.Text = Program.Sprache.getText("WithoutMonitoringAktiv", "frmMeldungen");

            grpMessung_A.Text = Program.Sprache.getText("grpMessung", "frmTrockenMessung");
            grpMessung_B.Text = Program.Sprache.getText("grpMessung", "frmTrockenMessung");
            lblMeasureTime_A.Text = Program.Sprache.getText("MeasureTime", "frmTrockenMessung");
            lblMeasureTime_B.Text = Program.Sprache.getText("MeasureTime", "frmTrockenMessung");
            // The K-factor caption is borrowed from the frmG_Info section, so changing that entry
            // also changes this label.
            lblK_Faktor_A.Text = Program.Sprache.getText("frmG_Info.lblK_Faktor", "frmG_Info");
            lblK_Faktor_B.Text = Program.Sprache.getText("frmG_Info.lblK_Faktor", "frmG_Info");

            this.groupBoxKFaktorA.Text = Program.Sprache.getText("grpFaktorRegelkurve", "frmTrockenMessung");
            lblMFA.Text = Program.Sprache.getText("lblKFaktorRegelkurveVFSSensor", "frmTrockenMessung");
            lblFCA.Text = Program.Sprache.getText("lblKFaktorRegelkurveFrequenzpumpe", "frmTrockenMessung");
            // The save button text comes from the shared General section.
            this.btnSaveKFaktorA.Text = Program.Sprache.getText("General.Save","General");

            this.groupBoxKFaktorB.Text = Program.Sprache.getText("grpFaktorRegelkurve", "frmTrockenMessung");
            lblMFB.Text = Program.Sprache.getText("lblKFaktorRegelkurveVFSSensor", "frmTrockenMessung");
            lblFCB.Text = Program.Sprache.getText("lblKFaktorRegelkurveFrequenzpumpe", "frmTrockenMessung");
            this.btnSaveKFaktorB.Text = Program.Sprache.getText("General.Save", "General");
        }

        /// <summary>
        /// Blocks switching tabs while either start button is disabled, which setButtonStatus does
        /// for a running measurement. The Einmessen buttons stay enabled when running, so they
        /// never block a tab change by themselves.
        /// </summary>
        private void tabSeiten_Selecting(object sender, TabControlCancelEventArgs e)
        {
            e.Cancel = !btnStartA.Enabled || !btnStartB.Enabled;
        }

        private void cbFlowRate_A_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The two selectors mirror each other. Setting B here fires B's handler, which writes
            // the same index back to A. Because the index no longer changes, the pair settles
            // after that one round trip.
            cbFlowRate_B.SelectedIndex = cbFlowRate_A.SelectedIndex;
            // Correction factors are shown only when Program.VersionID is above 10; older device
            // versions leave the text box untouched.
            if (Program.VersionID > 10)
            {
                // The index picks a dry_corr_* key: indexes 0 to 8 map to 15, 19, 22, 25, 28, 31,
                // 35, 40 and 45, and index 9 also reads dry_corr_45. For example, index 3 shows
                // dry_corr_25. A missing key makes the Hashtable return null, which
                // Convert.ToInt16 turns into 0. An index outside 0..9, such as -1 when nothing is
                // selected, leaves the text unchanged.
                switch (cbFlowRate_A.SelectedIndex)
                {
                    case 0:
                        txtKFaktor_A.Text = String.Format("{0}", Convert.ToInt16(Program.hCorrFactorsA["dry_corr_15"]));
                        break;
                    case 1:
                        txtKFaktor_A.Text = String.Format("{0}", Convert.ToInt16(Program.hCorrFactorsA["dry_corr_19"]));
                        break;
                    case 2:
                        txtKFaktor_A.Text = String.Format("{0}", Convert.ToInt16(Program.hCorrFactorsA["dry_corr_22"]));
                        break;
                    case 3:
                        txtKFaktor_A.Text = String.Format("{0}", Convert.ToInt16(Program.hCorrFactorsA["dry_corr_25"]));
                        break;
                    case 4:
                        txtKFaktor_A.Text = String.Format("{0}", Convert.ToInt16(Program.hCorrFactorsA["dry_corr_28"]));
                        break;
                    case 5:
                        txtKFaktor_A.Text = String.Format("{0}", Convert.ToInt16(Program.hCorrFactorsA["dry_corr_31"]));
                        break;
                    case 6:
                        txtKFaktor_A.Text = String.Format("{0}", Convert.ToInt16(Program.hCorrFactorsA["dry_corr_35"]));
                        break;
                    case 7:
                        txtKFaktor_A.Text = String.Format("{0}", Convert.ToInt16(Program.hCorrFactorsA["dry_corr_40"]));
                        break;
                    case 8:
                        txtKFaktor_A.Text = String.Format("{0}", Convert.ToInt16(Program.hCorrFactorsA["dry_corr_45"]));
                        break;
                    case 9:
                        txtKFaktor_A.Text = String.Format("{0}", Convert.ToInt16(Program.hCorrFactorsA["dry_corr_45"]));
                        break;
                }
                // The text box is invalidated so it repaints with the new factor without waiting
                // for other input.
                txtKFaktor_A.Invalidate();
            }
        }

        /// <summary>
        /// Mirror of the side A handler. It copies the index to A and shows side B's factor from
        /// Program.hCorrFactorsB using the same index-to-key mapping.
        /// </summary>
        private void cbFlowRate_B_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbFlowRate_A.SelectedIndex = cbFlowRate_B.SelectedIndex;
            if (Program.VersionID > 10)
            {
                switch (cbFlowRate_B.SelectedIndex)
                {
                    case 0:
                        txtKFaktor_B.Text = String.Format("{0}", Convert.ToInt16(Program.hCorrFactorsB["dry_corr_15"]));
                        break;
                    case 1:
                        txtKFaktor_B.Text = String.Format("{0}", Convert.ToInt16(Program.hCorrFactorsB["dry_corr_19"]));
                        break;
                    case 2:
                        txtKFaktor_B.Text = String.Format("{0}", Convert.ToInt16(Program.hCorrFactorsB["dry_corr_22"]));
                        break;
                    case 3:
                        txtKFaktor_B.Text = String.Format("{0}", Convert.ToInt16(Program.hCorrFactorsB["dry_corr_25"]));
                        break;
                    case 4:
                        txtKFaktor_B.Text = String.Format("{0}", Convert.ToInt16(Program.hCorrFactorsB["dry_corr_28"]));
                        break;
                    case 5:
                        txtKFaktor_B.Text = String.Format("{0}", Convert.ToInt16(Program.hCorrFactorsB["dry_corr_31"]));
                        break;
                    case 6:
                        txtKFaktor_B.Text = String.Format("{0}", Convert.ToInt16(Program.hCorrFactorsB["dry_corr_35"]));
                        break;
                    case 7:
                        txtKFaktor_B.Text = String.Format("{0}", Convert.ToInt16(Program.hCorrFactorsB["dry_corr_40"]));
                        break;
                    case 8:
                        txtKFaktor_B.Text = String.Format("{0}", Convert.ToInt16(Program.hCorrFactorsB["dry_corr_45"]));
                        break;
                    case 9:
                        txtKFaktor_B.Text = String.Format("{0}", Convert.ToInt16(Program.hCorrFactorsB["dry_corr_45"]));
                        break;
                }
                txtKFaktor_B.Invalidate();
            }
        }

        private void printHashtable(Hashtable hTable)
        {
        }

        /// <summary>
        /// Requests one set of measured values for the current side and writes them, scaled, into
        /// that side's labels. The argument i is used only in the console message when no data
        /// arrives. An empty reply returns at once without calling Application.DoEvents. Any
        /// exception, such as a missing key, is logged and ends the update; labels filled before
        /// the failure keep their new values.
        /// </summary>
        private void AktualisiereGeraeteDaten(int i)
        {
            try
            {
                // iSelectedSite chooses which side's labels are filled, while sSelectedSite
                // chooses what is requested. tabSeiten_Click sets both together, which keeps them
                // in agreement.
                if (iSelectedSite == 0)
                {
                    // The reply replaces Program.hMeasureValuesA, so other code that reads that
                    // table sees the latest poll.
                    Program.hMeasureValuesA = comm.sendGetMeasureValuesRequest(sSelectedSite);
                    if (Program.hMeasureValuesA.Count == 0)
                    {
                        System.Console.WriteLine("Keine Daten übermittelt ... " + i.ToString());
                        return;
                    }
                    // Amounts and line powers arrive as integers in hundredths: a raw pet_amount
                    // of 1234 is shown as 12.34.
                    double iAmount = Convert.ToDouble(Program.hMeasureValuesA["pet_amount"].ToString());
                    iAmount = iAmount / 100;
                    lblBenzinMenge_A.Text = String.Format("{0:0.00}", iAmount);
                    lblBenzinMenge_A.Invalidate();
                    iAmount = Convert.ToDouble(Program.hMeasureValuesA["pet_l_power"].ToString());
                    iAmount = iAmount / 100;
                    lblBenzinImpule_A.Text = String.Format("{0:0.00}", iAmount);
                    lblBenzinImpule_A.Invalidate();
                    iAmount = Convert.ToDouble(Program.hMeasureValuesA["ref_amount"].ToString());
                    iAmount = iAmount / 100;
                    lblRefMenge_A.Text = String.Format("{0:0.00}", iAmount);
                    lblRefMenge_A.Invalidate();
                    iAmount = Convert.ToDouble(Program.hMeasureValuesA["ref_l_power"].ToString());
                    iAmount = iAmount / 100;
                    lblRefImpule_A.Text = String.Format("{0:0.00}", iAmount);
                    lblRefImpule_A.Invalidate();
                    iAmount = Convert.ToDouble(Program.hMeasureValuesA["diff_pet_ref"].ToString());
                    // The difference values come in tenths: a raw 57 is shown as 5.7, with one
                    // decimal.
                    iAmount = iAmount / 10;
                    lblVolumeDiffRef_A.Text = String.Format("{0:0.0}", iAmount);
                    lblVolumeDiffRef_A.Invalidate();
                    iAmount = Convert.ToDouble(Program.hMeasureValuesA["gas_amount"].ToString());
                    iAmount = iAmount / 100;
                    lblGasMenge_A.Text = String.Format("{0:0.00}", iAmount);
                    lblGasMenge_A.Invalidate();
                    iAmount = Convert.ToDouble(Program.hMeasureValuesA["gas_l_power"].ToString());
                    iAmount = iAmount / 100;
                    lblGasImpule_A.Text = String.Format("{0:0.00}", iAmount);
                    lblGasImpule_A.Invalidate();
                    iAmount = Convert.ToDouble(Program.hMeasureValuesA["diff_pet_gas"].ToString());
                    iAmount = iAmount / 10;
                    lblVolumeDiffGas_A.Text = String.Format("{0:0.0}", iAmount);
                    lblVolumeDiffGas_A.Invalidate();
                    iAmount = Convert.ToDouble(Program.hMeasureValuesA["power_vapor_rec"].ToString());
                    // The vapor-recovery power is also in tenths: a raw 953 is shown as 95.3.
                    iAmount = iAmount / 10;
                    lblLeistung_A.Text = String.Format("{0:0.0}", iAmount);
                    lblLeistung_A.Invalidate();
                    if (Program.VersionID > 4) // 4 -> Gas Pressure and Temperature 
                    {
                        // Pressure is shown as the raw value with no scaling and no decimals.
                        // Temperature below is divided by 10, so a raw 215 is shown as 21.5.
                        iAmount = Convert.ToDouble(Program.hMeasureValuesA["curr_pressure"].ToString());
                        lblPressureValueA.Text = String.Format("{0:0}", iAmount);//Druck
                        lblPressureValueA.Invalidate();
                        iAmount = Convert.ToDouble(Program.hMeasureValuesA["curr_temp"].ToString());
                        iAmount = iAmount / 10;
                        lblTempValueA.Text = String.Format("{0:0.0}", iAmount);//Temperatur
                        lblTempValueA.Invalidate();
                    }
                    if (Program.VersionID > 10)
                    {
                        // The flow-rate index selects the dry_corr_* key for that rate.
                        switch (cbFlowRate_A.SelectedIndex)
                        {
                            case 0:
                                iAmount = Convert.ToInt16(Program.hCorrFactorsA["dry_corr_15"]);
                                break;
                            case 1:
                                iAmount = Convert.ToInt16(Program.hCorrFactorsA["dry_corr_19"]);
                                break;
                            case 2:
                                iAmount = Convert.ToInt16(Program.hCorrFactorsA["dry_corr_22"]);
                                break;
                            case 3:
                                iAmount = Convert.ToInt16(Program.hCorrFactorsA["dry_corr_25"]);
                                break;
                            case 4:
                                iAmount = Convert.ToInt16(Program.hCorrFactorsA["dry_corr_28"]);
                                break;
                            case 5:
                                iAmount = Convert.ToInt16(Program.hCorrFactorsA["dry_corr_31"]);
                                break;
                            case 6:
                                iAmount = Convert.ToInt16(Program.hCorrFactorsA["dry_corr_35"]);
                                break;
                            case 7:
                                iAmount = Convert.ToInt16(Program.hCorrFactorsA["dry_corr_40"]);
                                break;
                            case 8:
                                iAmount = Convert.ToInt16(Program.hCorrFactorsA["dry_corr_45"]);
                                break;
                            case 9:
                                iAmount = Convert.ToInt16(Program.hCorrFactorsA["dry_corr_45"]);
                                break;
                        }
                        // The factor is held in the double iAmount and written through ToString,
                        // so it appears as a plain integer such as 12.
                        txtKFaktor_A.Text = iAmount.ToString();
                        txtKFaktor_A.Invalidate();

                        // These settings are read with ToString first, so a missing key throws and
                        // lands in the catch below. A value outside the Int16 range also throws
                        // there.
                        iAmount = Convert.ToInt16(Program.hSettings1["fc_a_k"].ToString());
                        txt_fc_a_k.Text = iAmount.ToString();
                        txt_fc_a_k.Invalidate();
                        iAmount = Convert.ToInt16(Program.hSettings1["mf_a_k_dry"].ToString());
                        txt_mf_a_k_dry.Text = iAmount.ToString();
                        txt_mf_a_k_dry.Invalidate();
                    }

                }
                else
                {
                    // Side B follows the same order and scaling as side A, but an empty reply
                    // returns without writing anything to the console.
                    Program.hMeasureValuesB = comm.sendGetMeasureValuesRequest(sSelectedSite);
                    if (Program.hMeasureValuesB.Count == 0)
                    {
                        return;
                    }
                    double iAmount = Convert.ToDouble(Program.hMeasureValuesB["pet_amount"].ToString());
                    iAmount = iAmount / 100;
                    lblBenzinMenge_B.Text = String.Format("{0:0.00}", iAmount);
                    lblBenzinMenge_B.Invalidate();
                    iAmount = Convert.ToDouble(Program.hMeasureValuesB["pet_l_power"].ToString());
                    iAmount = iAmount / 100;
                    lblBenzinImpule_B.Text = String.Format("{0:0.00}", iAmount);
                    lblBenzinImpule_B.Invalidate();
                    iAmount = Convert.ToDouble(Program.hMeasureValuesB["ref_amount"].ToString());
                    iAmount = iAmount / 100;
                    lblRefMenge_B.Text = String.Format("{0:0.00}", iAmount);
                    lblRefMenge_B.Invalidate();
                    iAmount = Convert.ToDouble(Program.hMeasureValuesB["ref_l_power"].ToString());
                    iAmount = iAmount / 100;
                    lblRefImpule_B.Text = String.Format("{0:0.00}", iAmount);
                    lblRefImpule_B.Invalidate();
                    iAmount = Convert.ToDouble(Program.hMeasureValuesB["diff_pet_ref"].ToString());
                    iAmount = iAmount / 10;
                    lblRefVolumeDiff_B.Text = String.Format("{0:0.0}", iAmount);
                    lblRefVolumeDiff_B.Invalidate();
                    iAmount = Convert.ToDouble(Program.hMeasureValuesB["gas_amount"].ToString());
                    iAmount = iAmount / 100;
                    lblGasMenge_B.Text = String.Format("{0:0.00}", iAmount);
                    lblGasMenge_B.Invalidate();
                    iAmount = Convert.ToDouble(Program.hMeasureValuesB["gas_l_power"].ToString());
                    iAmount = iAmount / 100;
                    lblGasImpule_B.Text = String.Format("{0:0.00}", iAmount);
                    lblGasImpule_B.Invalidate();
                    iAmount = Convert.ToDouble(Program.hMeasureValuesB["diff_pet_gas"].ToString());
                    iAmount = iAmount / 10;
                    lblVolumeDiffGas_B.Text = String.Format("{0:0.0}", iAmount);
                    lblVolumeDiffGas_B.Invalidate();
                    iAmount = Convert.ToDouble(Program.hMeasureValuesB["power_vapor_rec"].ToString());
                    iAmount = iAmount / 10;
                    lblLeistung_B.Text = String.Format("{0:0.0}", iAmount);
                    lblLeistung_B.Invalidate();
                    if (Program.VersionID > 4) // 4 -> Gas Pressure and Temperature 
                    {
                        iAmount = Convert.ToDouble(Program.hMeasureValuesB["curr_pressure"].ToString());
                        lblPressureValueB.Text = String.Format("{0:0}", iAmount);//Druck
                        lblPressureValueB.Invalidate();
                        iAmount = Convert.ToDouble(Program.hMeasureValuesB["curr_temp"].ToString());
                        iAmount = iAmount / 10;
                        lblTempValueB.Text = String.Format("{0:0.0}", iAmount);//Temperatur
                        lblTempValueB.Invalidate();
                    }
                    if (Program.VersionID > 10)
                    {
                        // Same index-to-key mapping as on side A, read from Program.hCorrFactorsB.
                        switch (cbFlowRate_B.SelectedIndex)
                        {
                            case 0:
                                iAmount = Convert.ToInt16(Program.hCorrFactorsB["dry_corr_15"]);
                                break;
                            case 1:
                                iAmount = Convert.ToInt16(Program.hCorrFactorsB["dry_corr_19"]);
                                break;
                            case 2:
                                iAmount = Convert.ToInt16(Program.hCorrFactorsB["dry_corr_22"]);
                                break;
                            case 3:
                                iAmount = Convert.ToInt16(Program.hCorrFactorsB["dry_corr_25"]);
                                break;
                            case 4:
                                iAmount = Convert.ToInt16(Program.hCorrFactorsB["dry_corr_28"]);
                                break;
                            case 5:
                                iAmount = Convert.ToInt16(Program.hCorrFactorsB["dry_corr_31"]);
                                break;
                            case 6:
                                iAmount = Convert.ToInt16(Program.hCorrFactorsB["dry_corr_35"]);
                                break;
                            case 7:
                                iAmount = Convert.ToInt16(Program.hCorrFactorsB["dry_corr_40"]);
                                break;
                            case 8:
                                iAmount = Convert.ToInt16(Program.hCorrFactorsB["dry_corr_45"]);
                                break;
                            case 9:
                                iAmount = Convert.ToInt16(Program.hCorrFactorsB["dry_corr_45"]);
                                break;
                        }
                        txtKFaktor_B.Text = iAmount.ToString();
                        txtKFaktor_B.Invalidate();

                        // Side B reads its own fc_b_k and mf_b_k_dry keys from the shared
                        // Program.hSettings1 table.
                        iAmount = Convert.ToInt16(Program.hSettings1["fc_b_k"].ToString());
                        txt_fc_b_k.Text = iAmount.ToString();
                        txt_fc_b_k.Invalidate();
                        iAmount = Convert.ToInt16(Program.hSettings1["mf_b_k_dry"].ToString());
                        txt_mf_b_k_dry.Text = iAmount.ToString();
                        txt_mf_b_k_dry.Invalidate();
                    }
                }
            }
            catch (Exception e)
            {
                // The error goes to the program log with its stack trace, as well as to the
                // console. It is not shown to the user.
                Program.writeLog(e.Message + "\r\n" + e.StackTrace,true);
                System.Console.WriteLine("Fehler bei der Übermittlung der Daten ..." + e.Message + "\r\n" + e.StackTrace);
            }
            // This pumps pending window messages so the invalidated labels repaint right away. It
            // runs after a normal update or a caught error, but not after the early return on an
            // empty reply.
            Application.DoEvents();
        }

        /// <summary>
        /// Maps tab index 0 to side "a" and any other index to "b", then refreshes that side at
        /// once. If tabSeiten_Selecting cancelled the switch, SelectedIndex still names the old
        /// tab, and that side is refreshed again.
        /// </summary>
        private void tabSeiten_Click(object sender, EventArgs e)
        {
            iSelectedSite = tabSeiten.SelectedIndex;
            if (iSelectedSite == 0)
            {
                sSelectedSite = "a";
            }
            else
            {
                sSelectedSite = "b";
            }
            AktualisiereGeraeteDaten(iSelectedSite);
        }

        /// <summary>
        /// Passes each side's raw error entry from Program.hState to Program.getSystemError, then
        /// acts on Program.bSystemError_A and Program.bSystemError_B. The first time either flag is
        /// set, a message box is shown and Program.bSystemErrorDisplayed is set, so later calls
        /// update the MDI parent's status label instead. Once both flags are clear, the label is
        /// reset to black and emptied.
        /// </summary>
        private void getSystemErrors()
        {
            // Both keys must be present in Program.hState; ToString on a missing entry throws, and
            // nothing in this method catches it.
            Program.getSystemError(Program.hState["side_a_error"].ToString(), "a");
            Program.getSystemError(Program.hState["side_b_error"].ToString(), "b");
            // The message-box call returns before the status label is set. The red status text
            // therefore first appears on the next call after the box was shown.
            if (!Program.bSystemErrorDisplayed && (Program.bSystemError_A || Program.bSystemError_B))
            {
                MessageBox.Show(Program.Sprache.getText("frmMeldungen.ThermischeUeberlastung", "frmMeldungen"));
                Program.bSystemErrorDisplayed = true;
            }
            else
            {
                if (Program.bSystemError_A || Program.bSystemError_B)
                {
                    // MdiParent is used here, whereas setButtonStatus uses ParentForm. If the form
                    // is not an MDI child, the status label is left untouched.
                    ST_VarecoPro parent = this.MdiParent as ST_VarecoPro;
                    if (parent != null)
                    {
                        parent.toolStripStatusLabel1.ForeColor = Color.Red;
                        parent.toolStripStatusLabel1.Text = Program.Sprache.getText("frmMeldungen.ThermischeUeberlastung_1", "frmMeldungen");
                    }
                }
                else
                {
                    ST_VarecoPro parent = this.MdiParent as ST_VarecoPro;
                    if (parent != null)
                    {
                        parent.toolStripStatusLabel1.ForeColor = Color.Black;
                        parent.toolStripStatusLabel1.Text = "";
                    }
                }
            }
        }
    }
}
