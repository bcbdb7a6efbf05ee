/*
 * Runs the device auto-calibration for sides A and B of the dry-measurement form and edits the K
 * correction factors. A start button sends a start request with the selected start and end
 * flow-rate indexes, sets that side's started flag and launches the shared worker thCalib. The
 * worker polls the device state every half second into Program.hAutoCaliState until it is
 * cancelled or the state is no longer "running". Its progress reports and its completion refresh
 * the status, setpoint and actual-value labels through AktualisiereEinmessen. Pressing the same
 * button again while the run is active cancels the worker, which then sends the stop request.
 * sSelectedSite decides which side's controls every helper touches, so it must match the side that
 * was started; the remaining handlers keep flow-rate selections ordered, mirror the measure time,
 * and range-check K factors into maps that the save buttons send.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;


namespace DRAVOVIK.TALNEDOR.VarecoPlus
{
    public partial class frmTrockenMessung : Form
    {
        #region "Events - Straight Pipe - A"

      

        /// <summary>
        /// Starts or stops the side-A auto-calibration from one button. The press is a stop when
        /// thCalib is busy and bAutoCalibrationStarted_A is set, and a start when the worker is
        /// idle and the flag is clear. If the worker is idle but the flag is still set, the press
        /// only shows the last state, stops and resets. While thCalib is busy for side B, no branch
        /// here starts or cancels anything.
        /// </summary>
        private void btnStartEinmessen_A_Click(object sender, EventArgs e)
        {
            // Without a connected device the click is ignored and no control changes.
            if(!Program.bDeviceConnected)
                return;

            try
            {
                // The device receives the combo indexes themselves, not the texts shown; -1 means
                // nothing is selected.
                int nFlowRateStart = cbFlowrateStart_A.SelectedIndex;
                int nFlowRateEnd = cbFlowrateEnd_A.SelectedIndex;

                // If either combo is empty the handler stops here; the finally block still runs,
                // but it only touches the button when the flag is set.
                if (nFlowRateStart < 0 || nFlowRateEnd < 0)
                {                    
                    MessageBox.Show(Program.Sprache.getText("InputStatEndFlowrate", "frmTrockenMessung"));
                    return ;
                }
                else
                {                    
                    // Locks this side's inputs before talking to the device; the stop, failure,
                    // exception and completion paths call enableGUIElements(true) to release them.
                    enableGUIElements(false);
                    setButtonStatus(btnStartEinmessen_A, true);                 
                  
                    // Clears the three labels so values from an earlier run don't show while the
                    // new one starts; AktualisiereEinmessen fills them again.
                    lblStatusEinmessen_Value_A.Text = "";
                    lblStatusEinmessenSollwert_Value_A.Text = "";
                    lblStatusEinmessenIstwert_Value_A.Text = "";

                    //thread stop?
                    if (thCalib != null  && thCalib.IsBusy)
                    {
                        // Only the side that owns the running worker may cancel it; thCalib_DoWork
                        // sees the cancellation on its next pass and sends the stop request
                        // itself.
                        if (bAutoCalibrationStarted_A == true)
                        {
                            thCalib.CancelAsync();
                        }
                    }
                    else
                    {
                        //thread start?
                        if (bAutoCalibrationStarted_A == false)
                     
                        {
                            // Sends the start request for site "a" with both indexes as strings,
                            // e.g. start index 2 and end index 5 go out as "2" and "5".
                            bool bCommand = comm.sendStartAutoCaliRequest("a", 
                                                                            nFlowRateStart.ToString(), 
                                                                            nFlowRateEnd.ToString());

                            // The flag is set before RunWorkerAsync so that the worker, the
                            // completion handler and the finally block below all treat the run as
                            // active; the finally block then turns this button into the Stop
                            // button.
                            if (bCommand)
                            {
                                //set flag
                                bAutoCalibrationStarted_A = true;

                                //start 
                                thCalib.RunWorkerAsync();                                        
                            }
                            else
                            //Auto-Calibration could not be started
                            {
                                // Start failed: a stop request is still sent and the inputs are
                                // released before the error is logged and shown.
                                if (bAutoCalibrationStarted_A == false)
                                {
                                    //send stop
                                    stopAutoCalibration(comm);
                                    enableGUIElements(true);

                                    if (bAutoCalibrationStarted_A == true)
                                    {
                                        setButtonStatus(btnStartEinmessen_A, false);
                                    }
                                }
                                //reset flag anyway
                                bAutoCalibrationStarted_A = false;

                                //show error
                                Program.writeLog(Program.Sprache.getText("AutoCalbrationNotStarted", "frmTrockenMessung"), true);
                                MessageBox.Show(Program.Sprache.getText("AutoCalbrationNotStarted", "frmTrockenMessung"), Program.Sprache.getText("TitleAutoCalbration", "frmTrockenMessung"), MessageBoxButtons.OK, MessageBoxIcon.Stop);

                                //reset gui
                                enableGUIElements(true);
                                // Puts the button back into its idle colour and localized start
                                // caption, replacing any Stop look it carried before.
                                setButtonStatus(btnStartEinmessen_A, false);
                                btnStartEinmessen_A.BackColor = colorOK;
                                btnStartEinmessen_A.Text = Program.Sprache.getText("frmTrockenMessung.btnStart", "frmTrockenMessung");
                            }
                        }
                        else
                        {
                            //repeat last value
                            AktualisiereEinmessen();
            

                            // Reached when the worker is idle but the flag is still set.
                            // AktualisiereEinmessen above redisplays the last state held in
                            // Program.hAutoCaliState, and clearing the flag here keeps the finally
                            // block from restyling the button as Stop.
                            bAutoCalibrationStarted_A = false;

                            //send stop
                            stopAutoCalibration(comm);
                            enableGUIElements(true);
                            setButtonStatus(btnStartEinmessen_A, false);
                            btnStartEinmessen_A.BackColor = colorOK;
                            btnStartEinmessen_A.Text = Program.Sprache.getText("frmTrockenMessung.btnStart", "frmTrockenMessung");

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                //make sure always all flags are set to normal state
                bAutoCalibrationStarted_A = false;

                // Any exception from the device calls or the GUI updates is logged with its stack
                // trace and shown. The flag was cleared first, so the finally block leaves the
                // button in its idle look.
                Program.writeLog(ex.Message + Environment.NewLine + ex.StackTrace, true);
                MessageBox.Show(ex.Message, Program.Sprache.getText("frmTrockenMessung.Titel", "frmTrockenMessung"),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);

                enableGUIElements(true);
                setButtonStatus(btnStartEinmessen_A, false);
            }
            finally
            {
                // Runs on every exit inside the try, including the return for missing selections.
                // Only a run that actually started gets the running colour and the fixed caption
                // "Stop".
                if (bAutoCalibrationStarted_A)
                {
                    setButtonStatus(btnStartEinmessen_A, false);
                    btnStartEinmessen_A.BackColor = colorRunning;
                    btnStartEinmessen_A.Text = "Stop";

                }
            }
        }

        /// <summary>
        /// Sends the stop request and writes the outcome to the status label of the side chosen by
        /// sSelectedSite: "Stopped" when the request returned true, otherwise "Not started". It is
        /// called from the UI thread and from thCalib_DoWork, so the label is written either
        /// directly or through setStatus with Invoke. Once the label reads "Stopped",
        /// AktualisiereEinmessen no longer overwrites it.
        /// </summary>
        private void stopAutoCalibration(CommunicationManager com)
        {
           
            string sStatus = "Not started";

            if(com.sendStopAutoCaliRequest())
                sStatus = "Stopped";


            // Any value other than "a" addresses side B.
            if(sSelectedSite.Equals("a"))
            {
                if (lblStatusEinmessen_Value_A.InvokeRequired)
                {
                    // On the worker thread the label can't be set directly. setStatus runs on the
                    // UI thread and looks up the side from sSelectedSite again.
                    setStatusInvoker d = new setStatusInvoker(setStatus);
                    this.Invoke(d, new object[] { sStatus });
                }
                else
                {
                    lblStatusEinmessen_Value_A.Text = sStatus;
                }
            }
            else
            {
                if (lblStatusEinmessen_Value_B.InvokeRequired)
                {
                    setStatusInvoker d = new setStatusInvoker(setStatus);
                    this.Invoke(d, new object[] { sStatus });
                }
                else
                {
                    lblStatusEinmessen_Value_B.Text = sStatus;
                }
            }
        }

        /// <summary>
        /// Polls the device on the background thread until the run ends. One state read happens
        /// before the loop. Each pass then checks for cancellation and checks whether the map is
        /// non-empty with a "state" other than "running"; if neither applies, it reports progress,
        /// sleeps 500 ms and reads the state again. e.Result is the number of progress reports,
        /// e.g. a run that stops reporting "running" after ten waits returns 10.
        /// </summary>
        private void thCalib_DoWork(object sender, DoWorkEventArgs e)
        {

            int i = 0;

            // If cancellation was requested before the first poll, the run is only marked
            // cancelled; this path sends no stop request.
            if (thCalib.CancellationPending)
            {
                e.Cancel = true;

            }
            else
            {
                int nAbort = 0;
               


                // Program.hAutoCaliState is shared with the UI thread, which reads it in
                // AktualisiereEinmessen during ProgressChanged and RunWorkerCompleted.
                Program.hAutoCaliState = comm.sendStateAutoCaliRequest();
                
	
                // Setting nAbort only ends the loop after the current pass, so after a cancel the
                // state check below still runs in that same pass.
                while (nAbort == 0)
                {
                    //Abort
                    if (thCalib.CancellationPending)
                    {
                        // The stop request goes out from the worker thread, while re-enabling the
                        // GUI is marshalled to the UI thread with Invoke, which waits until the
                        // delegate has run.
                        nAbort = 1;
                        stopAutoCalibration(comm);
                        this.Invoke((MethodInvoker)delegate
                        {
                        enableGUIElements(true);
                        if (bAutoCalibrationStarted_A == true)
                        {
                            setButtonStatus(btnStartEinmessen_A, false);
                        }
                          if (bAutoCalibrationStarted_B == true)
                        {
                       setButtonStatus(btnStartEinmessen_B, false);
                        }
                        });
                    }

                    //check for finished flag
                    if (Program.hAutoCaliState.Count > 0 && !Program.hAutoCaliState["state"].Equals("running"))
                    {
                        // The device reports something other than "running", so the run has ended
                        // on its own, and the same stop and GUI reset as for a cancel follow. An
                        // empty map does not count as finished; the loop keeps polling.
                        nAbort = 1;
                        stopAutoCalibration(comm);
                        this.Invoke((MethodInvoker)delegate
                        {
                        enableGUIElements(true);
                        if (bAutoCalibrationStarted_A == true)
                        {
                            setButtonStatus(btnStartEinmessen_A, false);
                        }
                        if (bAutoCalibrationStarted_B == true)
                        {
                            setButtonStatus(btnStartEinmessen_B, false);
                        }
                        });
                    
                    }

                    else
                    {
                        // ReportProgress raises thCalib_ProgressChanged on the UI thread, which
                        // refreshes the labels; the counter itself serves only as the progress
                        // value and the result.
                        i++;
                        thCalib.ReportProgress(i);
                        // The sleep sets the polling rate: one state request every half second
                        // while the run is active.
                        Thread.Sleep(500);

                        //Calibration running
                        Program.hAutoCaliState = comm.sendStateAutoCaliRequest();
                       

                    }

                } //while
                
                e.Result = i;

            }
            
        }

        /// <summary>
        /// Runs on the UI thread for each progress report. It refreshes the side's labels from the
        /// latest state and sets the parent form's status-bar progress to marquee style with the
        /// localized running text. The parent form must be an ST_VarecoPro; for any other parent,
        /// the as-cast yields null.
        /// </summary>
        private void thCalib_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
           
            AktualisiereEinmessen();

            //set progressbar in mainform
            ST_VarecoPro MainForm;

            MainForm = this.ParentForm as ST_VarecoPro;
            MainForm.toolStripProgressBar1.Style = ProgressBarStyle.Marquee;
            MainForm.toolStripStatusLabel1.Text = Program.Sprache.getText("AutoCalibrationRunning", "frmTrockenMessung");

        }

        /// <summary>
        /// Runs on the UI thread once the worker ends, whether by cancel or by finishing. It resets
        /// the parent's progress bar and status text and reads the state once more so the final
        /// values appear. It then clears both started flags and releases the side's inputs. Finally
        /// the setpoint label gets sLastFlowRate and the actual-value label is emptied.
        /// </summary>
        private void thCalib_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //kill progressbar on mainform
            ST_VarecoPro MainForm;

            MainForm = this.ParentForm as ST_VarecoPro;
            MainForm.toolStripProgressBar1.Value = 0;
            MainForm.toolStripProgressBar1.Style = ProgressBarStyle.Continuous;
            MainForm.toolStripStatusLabel1.Text = ""; 

            //final read to be sure, last value is there
            Program.hAutoCaliState = comm.sendStateAutoCaliRequest();
            AktualisiereEinmessen();

            // Both flags are cleared because the worker is shared; after this, either start button
            // can begin a new run.
            if(bAutoCalibrationStarted_A) 
                bAutoCalibrationStarted_A = false;
            if(bAutoCalibrationStarted_B) 
                bAutoCalibrationStarted_B = false;

            enableGUIElements(true);
            if (sSelectedSite.Equals("a"))
            {
                // Replaces whatever setpoint the final read just wrote with the value saved while
                // the state was still "running".
                lblStatusEinmessenSollwert_Value_A.Text = sLastFlowRate;
                lblStatusEinmessenIstwert_Value_A.Text = "";
                setButtonStatus(btnStartEinmessen_A, false);
            }
            else
            {
                lblStatusEinmessenSollwert_Value_B.Text = sLastFlowRate;
                lblStatusEinmessenIstwert_Value_B.Text = "";
                setButtonStatus(btnStartEinmessen_B, false);
            }

        }



        #endregion

        #region "Functions"

        /// <summary>
        /// Helper to set Labels via Invoker (thread-conform)
        /// </summary>
        /// <param name="text"></param>
        private void setStatus(string text)
        {
            // The side is looked up from sSelectedSite when the delegate runs on the UI thread,
            // not when it was created.
            if (sSelectedSite.Equals("a"))
            {
                lblStatusEinmessen_Value_A.Text = text;
            }
            else
            {
                lblStatusEinmessen_Value_B.Text = text;
            }
        }


        /// <summary>
        /// Helper to set Labels via Invoker (thread-conform)
        /// </summary>
        /// <param name="text"></param>
        private void setSollwert(string text)
        {

             // Picks the side the same way as setStatus and serves as the target of
             // setSollwertInvoker.
             if (sSelectedSite.Equals("a"))
            {
                lblStatusEinmessenSollwert_Value_A.Text = text;
            }
            else
            {
                lblStatusEinmessenSollwert_Value_B.Text = text;
            }

        }


        /// <summary>
        /// Helper to set Labels via Invoker (thread-conform)
        /// </summary>
        /// <param name="text"></param>
        private void setIstwert(string text, Label lbl)
        {

            // Unlike setStatus and setSollwert, this takes the label from the caller, so there is
            // no side lookup here.
            lbl.Text = text;
  
        }


        /// <summary>
        /// Actual data of auto-calibration
        /// </summary>
        private void AktualisiereEinmessen()
        {
            try
            {
                if (sSelectedSite.Equals("a"))
                {
                    // Shows nothing before the first state read. Once stopAutoCalibration has
                    // written "Stopped", the labels stay as they are, so neither later polls nor
                    // the completion read overwrite them.
                    if (Program.hAutoCaliState.Count == 0 ||
                         lblStatusEinmessen_Value_A.Text.Equals("Stopped"))
                    {
                        return;
                    }

                    // The finished check below reads this label back, so the state must be written
                    // first. Invoke waits for setStatus, so both paths have set the text before
                    // the check runs.
                    if (lblStatusEinmessen_Value_A.InvokeRequired)
                    {
                        setStatusInvoker d = new setStatusInvoker(setStatus);
                        this.Invoke(d, new object[] { Program.hAutoCaliState["state"].ToString() });
                    }
                    else
                    {
                        lblStatusEinmessen_Value_A.Text = Program.hAutoCaliState["state"].ToString();
                    }

                    //check for finished flag
                    if (lblStatusEinmessen_Value_A.Text.Equals("not started"))
                    {


                        //RefFlowRate is not automatically set to zero at the 
                        //end of the Auto-Calibration with VARECO PLUS
                        //to avoid substantial waiting time
                        //therefore we stop it here

                        stopAutoCalibration(comm);
                        // The side's inputs are released right after the stop request. The started
                        // flag is left for thCalib_RunWorkerCompleted or the button handler to
                        // clear.
                        enableGUIElements(true);

                        if (bAutoCalibrationStarted_A == true)
                        {
                            setButtonStatus(btnStartEinmessen_A, false);
                        }
                    }


                    double dValue = Convert.ToDouble(Program.hAutoCaliState["cali_flow_rate"].ToString());
                    dValue = dValue / 1000;



                    if (lblStatusEinmessenSollwert_Value_A.InvokeRequired)
                    {
                        setSollwertInvoker d = new setSollwertInvoker(setSollwert);
                        this.Invoke(d, new object[] { string.Format("{0:0.00}", dValue) });
                    }
                    else
                    {
                        lblStatusEinmessenSollwert_Value_A.Text = string.Format("{0:0.00}", dValue);
                    }
                    lblStatusEinmessenSollwert_Value_A.Invalidate();

                    // Only setpoints read while the state is "running" are kept in sLastFlowRate,
                    // which thCalib_RunWorkerCompleted writes back into the setpoint label at the
                    // end.
                    if (Program.hAutoCaliState["state"].ToString().Equals("running"))
                    {
                        //We need the last speciffied value if there will be a NAK
                        //because of setting RefFlowRate to zero
                        //to avoid a sudden drop to zero in the GUI                        
                        sLastFlowRate = string.Format("{0:0.00}", dValue);
                    }

                    // The actual reference flow uses the same scaling, e.g. 9876 becomes 9.876 and
                    // shows as "9.88" because the "0.00" format keeps two places.
                    dValue = Convert.ToDouble(Program.hAutoCaliState["ref_flow_rate"].ToString());
                    dValue = dValue / 1000;
                    if (lblStatusEinmessenIstwert_Value_A.InvokeRequired)
                    {
                        setIstwertInvoker d = new setIstwertInvoker(setIstwert);
                        this.Invoke(d, new object[] { string.Format("{0:0.00}", dValue), lblStatusEinmessenIstwert_Value_A });
                    }
                    else
                    {
                        lblStatusEinmessenIstwert_Value_A.Text = string.Format("{0:0.00}", dValue); 
                    }

                    lblStatusEinmessenIstwert_Value_A.Invalidate();
                }
                else
                {
                    // Side B repeats the side-A steps with the B labels and
                    // bAutoCalibrationStarted_B, and keeps the same early return on an empty map
                    // or a "Stopped" status.
                    if (Program.hAutoCaliState.Count == 0 || 
                        lblStatusEinmessen_Value_B.Text.Equals("Stopped"))
                    {
                        return;
                    }

                    if (lblStatusEinmessen_Value_B.InvokeRequired)
                    {
                        setStatusInvoker d = new setStatusInvoker(setStatus);
                        this.Invoke(d, new object[] { Program.hAutoCaliState["state"].ToString() });
                    }
                    else
                    {
                        lblStatusEinmessen_Value_B.Text = Program.hAutoCaliState["state"].ToString();
                    }
                    //check for finished flag
                    if (lblStatusEinmessen_Value_B.Text.Equals("not started"))
                    {


                        //RefFlowRate is not automatically set to zero at the 
                        //end of the Auto-Calibration with VARECO PLUS
                        //to avoid substantial waiting time
                        //therefore we stop it here

                        stopAutoCalibration(comm);
                        enableGUIElements(true);

                        if (bAutoCalibrationStarted_B == true)
                        {
                            setButtonStatus(btnStartEinmessen_B, false);
                        }
                    }


                    double dValue = Convert.ToDouble(Program.hAutoCaliState["cali_flow_rate"].ToString());
                    dValue = dValue / 1000;

                    if (lblStatusEinmessenSollwert_Value_B.InvokeRequired)
                    {
                        setSollwertInvoker d = new setSollwertInvoker(setSollwert);
                        this.Invoke(d, new object[] { string.Format("{0:0.00}", dValue) });
                    }
                    else
                    {
                        lblStatusEinmessenSollwert_Value_B.Text = string.Format("{0:0.00}", dValue);
                    }
                    lblStatusEinmessenSollwert_Value_B.Invalidate();


                    if (Program.hAutoCaliState["state"].ToString().Equals("running"))
                    {
                        //We need the last speciffied value if there will be a NAK
                        //because of setting RefFlowRate to zero
                        //to avoid a sudden drop to zero in the GUI                        
                        sLastFlowRate = string.Format("{0:0.00}",dValue);
                    }

                    dValue = Convert.ToDouble(Program.hAutoCaliState["ref_flow_rate"].ToString());
                    dValue = dValue / 1000;
                    if (lblStatusEinmessenIstwert_Value_B.InvokeRequired)
                    {
                        setIstwertInvoker d = new setIstwertInvoker(setIstwert);
                        this.Invoke(d, new object[] { string.Format("{0:0.00}", dValue), lblStatusEinmessenIstwert_Value_B });
                    }
                    else
                    {
                        lblStatusEinmessenIstwert_Value_B.Text = string.Format("{0:0.00}",dValue);
                    }

                    lblStatusEinmessenIstwert_Value_B.Invalidate();

                }

            }
            catch (Exception ex)
            {
                Program.writeLog(ex.Message, true);
            }



        }

        #endregion

        /// <summary>
        /// Side-B counterpart of btnStartEinmessen_A_Click. It sends the start request for site "b"
        /// and uses bAutoCalibrationStarted_B and the B controls in the same branches. While the
        /// worker is busy for side A, a press here neither starts nor cancels anything.
        /// </summary>
        private void btnStartEinmessen_B_Click(object sender, EventArgs e)
        {
            if(!Program.bDeviceConnected)
                return;
            
            try
            {
                int nFlowRateStart = cbFlowrateStart_B.SelectedIndex;
                int nFlowRateEnd = cbFlowrateEnd_B.SelectedIndex;

                if (nFlowRateStart < 0 || nFlowRateEnd < 0)
                {                    
                    MessageBox.Show(Program.Sprache.getText("InputStatEndFlowrate", "frmTrockenMessung"));
                    return;
                }
                else
                {
                    enableGUIElements(false);
                    setButtonStatus(btnStartEinmessen_B, true);


                    lblStatusEinmessen_Value_B.Text = "";
                    lblStatusEinmessenSollwert_Value_B.Text = "";
                    lblStatusEinmessenIstwert_Value_B.Text = "";

                    //thread stop?
                    if (thCalib != null && thCalib.IsBusy)
                    {
                        // Only a run started from side B is cancelled from this button.
                        if (bAutoCalibrationStarted_B == true)
                        {
                            thCalib.CancelAsync();
                        }
                    }
                    else
                    {
                        //thread start?
                        if (bAutoCalibrationStarted_B == false)
                        {
                            bool bCommand = comm.sendStartAutoCaliRequest("b", 
                                                                            nFlowRateStart.ToString(), 
                                                                            nFlowRateEnd.ToString());

                            // The flag is set before the worker starts, so the finally block turns
                            // this button into Stop.
                            if (bCommand)
                            {
                                //set flag
                                bAutoCalibrationStarted_B = true;

                                //start 
                                thCalib.RunWorkerAsync();
                            }
                            else
                            //Auto-Calibration could not be started
                            {
                                if (bAutoCalibrationStarted_B == false)
                                {
                                    //send stop
                                    stopAutoCalibration(comm);
                                    enableGUIElements(true);

                                    if (bAutoCalibrationStarted_B == true)
                                    {
                                        setButtonStatus(btnStartEinmessen_B, false);
                                    }
                                }
                                //reset flag anyway
                                bAutoCalibrationStarted_B = false;

                                //show error
                                Program.writeLog(Program.Sprache.getText("AutoCalbrationNotStarted", "frmTrockenMessung"), true);
                                MessageBox.Show(Program.Sprache.getText("AutoCalbrationNotStarted", "frmTrockenMessung"), Program.Sprache.getText("TitleAutoCalbration", "frmTrockenMessung"), MessageBoxButtons.OK, MessageBoxIcon.Stop);

                                //reset gui
                                enableGUIElements(true);
                                setButtonStatus(btnStartEinmessen_B, false);
                                btnStartEinmessen_B.BackColor = colorOK;
                                btnStartEinmessen_B.Text = Program.Sprache.getText("frmTrockenMessung.btnStart", "frmTrockenMessung");
                            }
                        }
                        else
                        {
                            //repeat last value
                            AktualisiereEinmessen();
  

                            // Worker idle with the flag still set: the flag is cleared first so
                            // the finally block leaves the button in its idle look.
                            bAutoCalibrationStarted_B = false;

                            //send stop
                            stopAutoCalibration(comm);
                            enableGUIElements(true);
                            setButtonStatus(btnStartEinmessen_B, false);
                            btnStartEinmessen_B.BackColor = colorOK;
                            btnStartEinmessen_B.Text = Program.Sprache.getText("frmTrockenMessung.btnStart", "frmTrockenMessung");

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                //make sure always all flags are set to normal state
                bAutoCalibrationStarted_B = false;

                Program.writeLog(ex.Message + Environment.NewLine + ex.StackTrace, true);
                MessageBox.Show(ex.Message, Program.Sprache.getText("frmTrockenMessung.Titel", "frmTrockenMessung"),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);

                enableGUIElements(true);
                setButtonStatus(btnStartEinmessen_B, false);
            }
            finally
            {
                // Runs on every exit inside the try and gives only a run that actually started the
                // running colour and the "Stop" caption.
                if (bAutoCalibrationStarted_B)
                {
                    setButtonStatus(btnStartEinmessen_B, false);
                    btnStartEinmessen_B.BackColor = colorRunning;
                    btnStartEinmessen_B.Text = "Stop";
                }
           }
        }

        /// <summary>
        /// Enables or disables the six input controls of the side chosen by sSelectedSite,
        /// including that side's calibration button; the other side's controls are left unchanged.
        /// </summary>
        private void enableGUIElements(bool bValue)
        {
            if (sSelectedSite.Equals("a"))
            {

                cbFlowRate_A.Enabled = bValue;
                btnStartA.Enabled = bValue;
                cbFlowrateStart_A.Enabled = bValue;
                cbFlowrateEnd_A.Enabled = bValue;
                btnStartEinmessen_A.Enabled = bValue;
                cbMeasureTime_A.Enabled = bValue;
            }
            else
            {
                cbFlowRate_B.Enabled = bValue;
                btnStartB.Enabled = bValue;
                cbFlowrateStart_B.Enabled = bValue;
                cbFlowrateEnd_B.Enabled = bValue;
                btnStartEinmessen_B.Enabled = bValue;
                cbMeasureTime_B.Enabled = bValue;


            }
        }

        /// <summary>
        /// Keeps the start index at or below the end index: if end is moved below start, start
        /// follows it, e.g. start 5 with end changed to 3 leaves both at 3.
        /// </summary>
        private void cbFlowrateEnd_B_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbFlowrateEnd_B.SelectedIndex < cbFlowrateStart_B.SelectedIndex)
                cbFlowrateStart_B.SelectedIndex = cbFlowrateEnd_B.SelectedIndex;
        }

        /// <summary>
        /// If start is moved above end, it is pulled back to end, e.g. with end at 4, picking start
        /// 6 sets start to 4.
        /// </summary>
        private void cbFlowrateStart_B_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbFlowrateEnd_B.SelectedIndex < cbFlowrateStart_B.SelectedIndex)
                cbFlowrateStart_B.SelectedIndex = cbFlowrateEnd_B.SelectedIndex;
        }

        /// <summary>
        /// Side-A version of the same rule: an end index below start drags start down to it.
        /// </summary>
        private void cbFlowrateEnd_A_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbFlowrateEnd_A.SelectedIndex < cbFlowrateStart_A.SelectedIndex)
                cbFlowrateStart_A.SelectedIndex = cbFlowrateEnd_A.SelectedIndex;
        }

        /// <summary>
        /// Side-A version: a start above end is pulled back down to the end index.
        /// </summary>
        private void cbFlowrateStart_A_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbFlowrateEnd_A.SelectedIndex < cbFlowrateStart_A.SelectedIndex)
                cbFlowrateStart_A.SelectedIndex = cbFlowrateEnd_A.SelectedIndex; 
        }

        /// <summary>
        /// Both sides share one measure time: changing either combo sets the other to the same
        /// index.
        /// </summary>
        private void cbMeasureTime_B_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbMeasureTime_A.SelectedIndex = cbMeasureTime_B.SelectedIndex; 
        }

        /// <summary>
        /// Mirror of the side-B handler, so both combos always show the same index.
        /// </summary>
        private void cbMeasureTime_A_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbMeasureTime_B.SelectedIndex = cbMeasureTime_A.SelectedIndex; 
        }

        /// <summary>
        /// Accepts 50 to 150 inclusive. The text must parse as an Int16; otherwise the range
        /// message is shown.
        /// </summary>
        private void txtKFaktor_A_Leave(object sender, EventArgs e)
        {
            short nKFaktor;
            if (!Int16.TryParse(txtKFaktor_A.Text, out nKFaktor) || nKFaktor < 50 || nKFaktor > 150)
            {
                // Rejected input only shows the message; the stored factor and the text in the box
                // stay as they are.
                MessageBox.Show(Program.Sprache.getText("Errors.WrongMF_K", "Errors"), Program.Sprache.getText("frmTrockenMessung.Titel", "frmTrockenMessung"),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // The value is stored in Program.hCorrFactorsA under the key chosen by the
                // selected flow-rate index, e.g. index 3 writes "dry_corr_25". With no selection
                // (-1) or an index above 9, nothing is stored. This handler sends nothing to the
                // device.
                int nCase = cbFlowRate_A.SelectedIndex;

                switch (nCase)
                {
                    case 0:
                        // Convert.ToInt16 parses the text a second time, which succeeds because
                        // TryParse already accepted the same text.
                        Program.hCorrFactorsA["dry_corr_15"] = Convert.ToInt16(txtKFaktor_A.Text);
                        break;
                    case 1:
                        Program.hCorrFactorsA["dry_corr_19"] = Convert.ToInt16(txtKFaktor_A.Text);
                        break;
                    case 2:
                        Program.hCorrFactorsA["dry_corr_22"] = Convert.ToInt16(txtKFaktor_A.Text);
                        break;
                    case 3:
                        Program.hCorrFactorsA["dry_corr_25"] = Convert.ToInt16(txtKFaktor_A.Text);
                        break;
                    case 4:
                        Program.hCorrFactorsA["dry_corr_28"] = Convert.ToInt16(txtKFaktor_A.Text);
                        break;
                    case 5:
                        Program.hCorrFactorsA["dry_corr_31"] = Convert.ToInt16(txtKFaktor_A.Text);
                        break;
                    case 6:
                        Program.hCorrFactorsA["dry_corr_35"] = Convert.ToInt16(txtKFaktor_A.Text);
                        break;
                    case 7:
                        Program.hCorrFactorsA["dry_corr_40"] = Convert.ToInt16(txtKFaktor_A.Text);
                        break;
                    case 8:
                        Program.hCorrFactorsA["dry_corr_45"] = Convert.ToInt16(txtKFaktor_A.Text);
                        break;
                    case 9:
                        Program.hCorrFactorsA["dry_corr_45"] = Convert.ToInt16(txtKFaktor_A.Text);
                        break;
                }
            }
        }

        private void txtKFaktor_B_Leave(object sender, EventArgs e)
        {
            short nKFaktor;
            // Same check as for side A: e.g. "49" or "abc" is rejected and "120" is accepted.
            if (!Int16.TryParse(txtKFaktor_B.Text, out nKFaktor) || nKFaktor < 50 || nKFaktor > 150)
            {
                MessageBox.Show(Program.Sprache.getText("Errors.WrongMF_K", "Errors"), Program.Sprache.getText("frmTrockenMessung.Titel", "frmTrockenMessung"),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // Stores into Program.hCorrFactorsB using the same index-to-key mapping as side A.
                int nCase = cbFlowRate_B.SelectedIndex;

                switch (nCase)
                {
                    case 0:
                        Program.hCorrFactorsB["dry_corr_15"] = Convert.ToInt16(txtKFaktor_B.Text);
                        break;
                    case 1:
                        Program.hCorrFactorsB["dry_corr_19"] = Convert.ToInt16(txtKFaktor_B.Text);
                        break;
                    case 2:
                        Program.hCorrFactorsB["dry_corr_22"] = Convert.ToInt16(txtKFaktor_B.Text);
                        break;
                    case 3:
                        Program.hCorrFactorsB["dry_corr_25"] = Convert.ToInt16(txtKFaktor_B.Text);
                        break;
                    case 4:
                        Program.hCorrFactorsB["dry_corr_28"] = Convert.ToInt16(txtKFaktor_B.Text);
                        break;
                    case 5:
                        Program.hCorrFactorsB["dry_corr_31"] = Convert.ToInt16(txtKFaktor_B.Text);
                        break;
                    case 6:
                        Program.hCorrFactorsB["dry_corr_35"] = Convert.ToInt16(txtKFaktor_B.Text);
                        break;
                    case 7:
                        Program.hCorrFactorsB["dry_corr_40"] = Convert.ToInt16(txtKFaktor_B.Text);
                        break;
                    case 8:
                        Program.hCorrFactorsB["dry_corr_45"] = Convert.ToInt16(txtKFaktor_B.Text);
                        break;
                    case 9:
                        Program.hCorrFactorsB["dry_corr_45"] = Convert.ToInt16(txtKFaktor_B.Text);
                        break;
                }
            }
        }

        /// <summary>
        /// Applies the same 50 to 150 rule and writes the value into Program.hSettings1 under
        /// "mf_a_k_dry". It also sets Program.Saved to false and enables btnSaveKFaktorA; the
        /// device only receives the value when that button is pressed.
        /// </summary>
        private void txt_mf_a_k_dry_Leave(object sender, EventArgs e)
        {
            short nKFaktor;
            if (!Int16.TryParse(txt_mf_a_k_dry.Text, out nKFaktor) || nKFaktor < 50 || nKFaktor > 150)
            {
                MessageBox.Show(Program.Sprache.getText("Errors.WrongMF_K", "Errors"), Program.Sprache.getText("frmG_Info.Admin.Title", "frmG_Info"),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                Program.hSettings1["mf_a_k_dry"] = Convert.ToInt16(txt_mf_a_k_dry.Text);
                Program.Saved = false;
                btnSaveKFaktorA.Enabled = true;
            }
        }

        private void txt_mf_a_k_dry_MouseHover(object sender, EventArgs e)
        {
            // Each hover builds a new balloon tooltip with no initial delay.
            ToolTip ldToolTip = new System.Windows.Forms.ToolTip();
            ldToolTip.IsBalloon = true;
            ldToolTip.InitialDelay = 0;
            ldToolTip.ShowAlways = false;
            ldToolTip.SetToolTip(txt_mf_a_k_dry, Program.Sprache.getText("frmG_Info.Admin.ToolTip_MF_K", "frmG_Info"));
        }

        /// <summary>
        /// Same validation and storage for "fc_a_k", which shares btnSaveKFaktorA with
        /// "mf_a_k_dry".
        /// </summary>
        private void txt_fc_a_k_Leave(object sender, EventArgs e)
        {
            short nKFaktor;
            if (!Int16.TryParse(txt_fc_a_k.Text, out nKFaktor) || nKFaktor < 50 || nKFaktor > 150)
            {
                MessageBox.Show(Program.Sprache.getText("Errors.WrongMF_K", "Errors"), Program.Sprache.getText("frmG_Info.Admin.Title", "frmG_Info"),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                Program.hSettings1["fc_a_k"] = Convert.ToInt16(txt_fc_a_k.Text);
                Program.Saved = false;
                btnSaveKFaktorA.Enabled = true;
            }
        }

        private void txt_fc_a_k_MouseHover(object sender, EventArgs e)
        {
            ToolTip ldToolTip = new System.Windows.Forms.ToolTip();
            ldToolTip.IsBalloon = true;
            ldToolTip.InitialDelay = 0;
            ldToolTip.ShowAlways = false;
            ldToolTip.SetToolTip(txt_fc_a_k, Program.Sprache.getText("frmG_Info.Admin.ToolTip_MF_K", "frmG_Info"));
        }

        /// <summary>
        /// Sends the whole Program.hSettings1 map, so pending A and B values go out together. The
        /// button is disabled whatever the request returns.
        /// </summary>
        private void btnSaveKFaktorA_Click(object sender, EventArgs e)
        {
            comm.sendSetSettings1Request(Program.hSettings1);
            btnSaveKFaktorA.Enabled = false;
        }

        /// <summary>
        /// Side-B version for "mf_b_k_dry", enabling btnSaveKFaktorB.
        /// </summary>
        private void txt_mf_b_k_dry_Leave(object sender, EventArgs e)
        {
            short nKFaktor;
            if (!Int16.TryParse(txt_mf_b_k_dry.Text, out nKFaktor) || nKFaktor < 50 || nKFaktor > 150)
            {
                MessageBox.Show(Program.Sprache.getText("Errors.WrongMF_K", "Errors"), Program.Sprache.getText("frmG_Info.Admin.Title", "frmG_Info"),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                Program.hSettings1["mf_b_k_dry"] = Convert.ToInt16(txt_mf_b_k_dry.Text);
                Program.Saved = false;
                btnSaveKFaktorB.Enabled = true;
            }
        }

        private void txt_mf_b_k_dry_MouseHover(object sender, EventArgs e)
        {
            ToolTip ldToolTip = new System.Windows.Forms.ToolTip();
            ldToolTip.IsBalloon = true;
            ldToolTip.InitialDelay = 0;
            ldToolTip.ShowAlways = false;
            ldToolTip.SetToolTip(txt_mf_b_k_dry, Program.Sprache.getText("frmG_Info.Admin.ToolTip_MF_K", "frmG_Info"));
        }

        /// <summary>
        /// Side-B version for "fc_b_k", sharing btnSaveKFaktorB with "mf_b_k_dry".
        /// </summary>
        private void txt_fc_b_k_Leave(object sender, EventArgs e)
        {
            short nKFaktor;
            if (!Int16.TryParse(txt_fc_b_k.Text, out nKFaktor) || nKFaktor < 50 || nKFaktor > 150)
            {
                MessageBox.Show(Program.Sprache.getText("Errors.WrongMF_K", "Errors"), Program.Sprache.getText("frmG_Info.Admin.Title", "frmG_Info"),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                Program.hSettings1["fc_b_k"] = Convert.ToInt16(txt_fc_b_k.Text);
                Program.Saved = false;
                btnSaveKFaktorB.Enabled = true;
            }
        }

        private void txt_fc_b_k_MouseHover(object sender, EventArgs e)
        {
            ToolTip ldToolTip = new System.Windows.Forms.ToolTip();
            ldToolTip.IsBalloon = true;
            ldToolTip.InitialDelay = 0;
            ldToolTip.ShowAlways = false;
            ldToolTip.SetToolTip(txt_fc_b_k, Program.Sprache.getText("frmG_Info.Admin.ToolTip_MF_K", "frmG_Info"));

        }

        /// <summary>
        /// Same as the side-A save: the full settings map is sent and the button is disabled.
        /// </summary>
        private void btnSaveKFaktorB_Click(object sender, EventArgs e)
        {
            comm.sendSetSettings1Request(Program.hSettings1);
            btnSaveKFaktorB.Enabled = false;
        }

        /// <summary>
        /// Enables saving on every edit; the typed value only reaches Program.hSettings1 through
        /// txt_mf_a_k_dry_Leave after its range check.
        /// </summary>
        private void txt_mf_a_k_dry_TextChanged(object sender, EventArgs e)
        {
            btnSaveKFaktorA.Enabled = true;

        }

        /// <summary>
        /// Any edit of the "fc_a_k" box enables btnSaveKFaktorA; the value is stored only in
        /// txt_fc_a_k_Leave.
        /// </summary>
        private void txt_fc_a_k_TextChanged(object sender, EventArgs e)
        {
            btnSaveKFaktorA.Enabled = true;
        }

        /// <summary>
        /// Any edit of the "mf_b_k_dry" box enables btnSaveKFaktorB; the value is stored only in
        /// txt_mf_b_k_dry_Leave.
        /// </summary>
        private void txt_mf_b_k_dry_TextChanged(object sender, EventArgs e)
        {
            btnSaveKFaktorB.Enabled = true;
        }

    }
}
