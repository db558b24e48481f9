/*
 * Runs an identification or auto-tuning sequence on a device over TCP as a polling state machine
 * held in theTji.StateMachine. Each call to ONL_DO_StateMachine first refreshes the status objects
 * and checks for a firmware error, then does the step for the current state and usually moves to
 * the next one. The start step writes the measurement parameters into subindices of the main
 * object, can run a commutation sequence on the axis, and then starts control. Later states poll
 * the status, read result values, and download scope channels into theTji. The caller assigns
 * theTji, which the constructor leaves null, and calls the state machine repeatedly.
 */
using DorveRel;
using LantaNor;
using System;
using System.Diagnostics;

namespace LormeVel
{
    public class PSD_Tcp_Do_TJIndentification
    {
        /// <summary>
        /// Supplies the working axis number that the start step writes.
        /// </summary>
        PSD_OPT_MainView theOptView;

        // for actions
        PSD_Tcp_Core theTcpCore;
        PSD_Tcp_Do_SendFrameCmd stmRdChValues;

        // for ACTION XY, CHX ..
        public PSD_Tji_guiSET theTji;

        /// <summary>
        /// Counts failed writes and reads during the start step; the step resets it to zero each
        /// time it runs.
        /// </summary>
        int errorCnt;
        /// <summary>
        /// Set once auto-tuning leaves the identifying state; it decides whether the
        /// wait-for-result state goes on to write-flash.
        /// </summary>
        bool activateWrFlashButton;


        // ********************************************************************
        public PSD_Tcp_Do_TJIndentification(PSD_Tcp_Core thetcpCore)
        {
            theTcpCore = thetcpCore;
            theOptView = theTcpCore.Settings.theOptView;
            activateWrFlashButton = false;
        }


        // ********************************************************************
        public void ONL_DO_StateMachine()
        {
            // idle or not initialized - do nothing
            if (theTji.StateMachine == eTJIStatemachine.TJI_SM_idle) return;

            // ERROR 
            if (ONL_FirmwareError())
                return;

            // error occurred
            if (theTji.StateMachine == eTJIStatemachine.TJI_SM_error)
                return;

            // On success the start step moves to TJI_SM_start_d_2_1. No branch here handles that
            // state, so later calls only repeat the status reads.
            if (theTji.StateMachine == eTJIStatemachine.TJI_SM_start_d_1)
            {
                ONL_Do_S01_StartMeasure1();
            }
            // waiting for identifying
            else if (theTji.StateMachine == eTJIStatemachine.TJI_SM_identifying)
            {
                // Only refreshes the status while identifying; this method never leaves the state
                // from here.
                ONL_RdTjiState();
            }
            else if (theTji.StateMachine == eTJIStatemachine.TJI_SM_wait_for_result)
            {
                ONL_RdTjiState();
                ONL_RdTjiValues();
                // Moves to done after a single read pass. The bool from ONL_RdTjiValues does not
                // affect the next state.
                theTji.StateMachine = eTJIStatemachine.TJI_SM_done;
            }
            else if (theTji.StateMachine == eTJIStatemachine.TJI_SM_downloadScope)
            {
                ONL_RdTjiState();
                // Each call reads one batch from the four scope channels until scopeValuesToRead
                // is zero or less.
                ONL_RdScopeValues();
            }
            else if (theTji.StateMachine == eTJIStatemachine.TJN_SM_pushBtn)
            {
                //7.0.10
                ONL_RdTjiState();
                // Writes "3" to subindex 1 of the main object and moves on even when the write
                // fails.
                theTcpCore.TCP_DoWrObj2((int)eTJIIndex.TJI_MAIN, 1, "3", "Set Jext");
                Debug.WriteLine("BTN JEXT pushed");
                theTji.StateMachine = eTJIStatemachine.TJN_SM_waitVC1;
            }
            else if (theTji.StateMachine == eTJIStatemachine.TJN_SM_waitVC1)
            {
                //7.0.10
                ONL_RdTjiState();
                Debug.WriteLine("Waiting BIT10 ... ");
                // Stays in this state until status bit 10 is set. A failed write also leaves the
                // state unchanged, so the next call tries again.
                if (theTji.PDT_Status_B10)
                {
                    if (theTcpCore.TCP_DoWrObj2(12370, 1, "1", "Do VC"))
                    {
                        Debug.WriteLine("VC OK");
                        theTji.StateMachine = eTJIStatemachine.TJN_SM_waitVC2;
                    }
                    else
                    {
                        Debug.WriteLine("Fehler ");
                    }
                }
            }
            else if (theTji.StateMachine == eTJIStatemachine.TJN_SM_waitVC2)
            {
                //7.0.10
                ONL_RdTjiState();
                // Moves on only when the status equals exactly 128. Any other value keeps polling.
                if (theTji.PDT_Status == 128) theTji.StateMachine = eTJIStatemachine.TJN_SM_wait_for_result;
            }
            // ********************************************************************************
            // AUTO TUNING
            else if (theTji.StateMachine == eTJIStatemachine.TAT_SM_start_d_1)
            {
                ONL_RdTjiState();
                // Writes "7" to subindex 1 of the main object and moves to identifying without
                // checking the write result.
                theTcpCore.TCP_DoWrObj2((int)eTJIIndex.TJI_MAIN, 1, "7", "Set AutoTuning");
                theTji.StateMachine = eTJIStatemachine.TAT_SM_identifying;
            }
            else if (theTji.StateMachine == eTJIStatemachine.TAT_SM_identifying)
            {
                ONL_RdTjiState();
                // A status of 0 ends identifying and arms the write-flash path.
                if (theTji.PDT_Status == 0)
                {
                    theTji.StateMachine = eTJIStatemachine.TAT_SM_wait_for_result;
                    activateWrFlashButton = true;
                }
            }
            else if (theTji.StateMachine == eTJIStatemachine.TAT_SM_wait_for_result)
            {
                ONL_RdTjiState();


                // quit ONL_ACTION if state is not 0 ( if state not idle )
                theTcpCore.TCP_DoWrObj2((int)eTJIIndex.TJI_MAIN, 1, "0", "Stop PDT Control");


                // In this class the flag is only ever set to true on the way into this state, so
                // write-flash is chosen once it has been set.
                if (activateWrFlashButton)
                {
                    theTji.StateMachine = eTJIStatemachine.TAT_SM_write_flash;
                }
                else
                    theTji.StateMachine = eTJIStatemachine.TAS_SM_wait_state_idle2;
            }

        }

        /// <summary>
        /// Returns true when the freshly read error status is non-zero. It then writes 0 to
        /// subindex 3 of the status object and switches to firmware_error. A failed error read
        /// stores 0, so it never triggers this path.
        /// </summary>
        bool ONL_FirmwareError()
        {
            ONL_RdTjiState();

            if (theTji.PDT_ErrorStatus != 0)
            {
                theTcpCore.TCP_DoWrObj2(9426, 3, "0", "");
                theTji.StateMachine = eTJIStatemachine.TJI_SM_firmware_error;
                Debug.WriteLine("TJI ERROR: " + theTji.PDT_ErrorStatus.ToString());
                return true;
            }

            return false;
        }

        // ********************************************************************
        void ONL_Do_S01_StartMeasure1()
        {
            // Mode is written first. If that write fails, the method stops before any other write
            // and reports the error.
            errorCnt = 0;

            if (theTcpCore.TCP_DoWrObj2((int)eTJIIndex.TJI_MAIN, 2, theTji.tcpMode.ToString(), "Mode") == false) errorCnt++;

            if (errorCnt > 0)
            {
                // error
                theTji.ERR_SetTcpError("Err TJI not implement");
                return;
            }

            if (theTcpCore.TCP_DoWrObj2((int)eTJIIndex.TJI_MAIN, 3, theTji.tcpConfig.ToString(), "Config") == false) errorCnt++;
            if (theTcpCore.TCP_DoWrObj2((int)eTJIIndex.TJI_MAIN, 4, theTji.tcpAmplitude.ToString(), "Amplitude") == false) errorCnt++;
            if (theTcpCore.TCP_DoWrObj2((int)eTJIIndex.TJI_MAIN, 5, theTji.tcpBandwidth.ToString(), "Bandwidth") == false) errorCnt++;


            if (theTcpCore.TCP_DoWrObj2((int)eTJIIndex.TJI_MAIN, 7, theTji.tcpLambda.ToString(), "Lambda") == false) errorCnt++;

            if (theTcpCore.TCP_DoWrObj2((int)eTJIIndex.TJI_MAIN, 8, theTji.tcpCumulation.ToString(), "AxisNo") == false) errorCnt++;

            // Subindex 9 takes the axis currently selected in the option view, not a value from
            // theTji.
            if (theTcpCore.TCP_DoWrObj2((int)eTJIIndex.TJI_MAIN, 9, theOptView.ActualStatus.WorkingAxis.ToString(), "AxisNo") == false) errorCnt++;
            if (theTcpCore.TCP_DoWrObj2((int)eTJIIndex.TJI_MAIN, 10, theTji.tcpPositioningTime.ToString(), "PositioningTime") == false) errorCnt++;

            // if n_abs is unknown ( equals FFFF FFFF ) - make VCOS COMMUTATION on all Axes !
            if(theTji.tcpJextUnknown)
            {
                // The commutation sequence runs only when tcpJextUnknown is set. Its failures add
                // to the same counter that blocks the start write.
                uint absPos = 0;
                if (theTcpCore.Settings.theOptimization.TCP_RdAxisObjUInt(
                        12434, 0, out absPos) == false)
                    errorCnt++;

                // pre-calc !
                uint dest = 100u * absPos;

                if (theTcpCore.Settings.theOptimization.TCP_WrAxisObj(
                        12576, 1, "0") == false)
                    errorCnt++;

                if (theTcpCore.Settings.theOptimization.TCP_WrAxisObj(
                        12576, 2,
                        dest.ToString()) == false)
                    errorCnt++;

                if (theTcpCore.Settings.theOptimization.TCP_WrAxisObj(
                        12376, 0, "0") == false)
                    errorCnt++;

                // Do VCOS works only on one single Axis !!!!!
                if (theTcpCore.Settings.theOptimization.TCP_WrAxisObj(
                    12370, 1, "1") == false)
                    errorCnt++;

                // WAIT FOR AXIS RDY !
                // wait till ready bit is activated
                bool ready = false;
                // Polls with no delay, up to 1001 reads. Readiness comes from the text of the last
                // read object compared with "TRUE" ignoring case, not from stat. Running past 1000
                // iterations counts as an error and leaves the loop.
                uint stat = 0;
                int ctr = 0;
                do
                {
                    if (theTcpCore.Settings.theOptimization.TCP_RdAxisObjUInt(
                        12376, 0, out stat) == false)
                        errorCnt++;

                    ready = theTcpCore.Settings.LastRdObj.TheObj.Value.ToString().ToUpper() == "TRUE" ? true : false;
                    ctr++;
                    if (ctr > 1000)
                    {
                        errorCnt++;
                        break;
                    }
                } while (!ready);

                // SECOND ACTIVATE INPUT PROVIDER ( indexer )
                if (theTcpCore.Settings.theOptimization.TCP_WrAxisObj(
                    12368, 1, "1") == false)
                    errorCnt++;
            }

            // Control is started only when every earlier write and read succeeded. Otherwise no
            // start command is sent.
            if (errorCnt == 0)
            {
                // ********1. Start TJI measurement 
                if (theTcpCore.TCP_DoWrObj2((int)eTJIIndex.TJI_MAIN, 1, "1", "Start PDT Control") == false) errorCnt++;

                if (errorCnt == 0)
                {
                    theTji.StateMachine = eTJIStatemachine.TJI_SM_start_d_2_1;
                }
                else
                {
                    // error
                    theTji.ERR_SetTcpError("Err Wr TJI start control");
                }
            }
            else
            {
                // error
                theTji.ERR_SetTcpError("Err Wr TJI start control");
            }
        }

        // *****************************************************************************************
        bool ONL_RdTjiValues()
        {
            // This local counter hides the errorCnt field. Values are still parsed from answers
            // that are not valid, and the method returns true only when all four reads succeeded.
            int errorCnt = 0;
            PSD_Tcp_Do_RdObjCmd reg;

            reg = theTcpCore.TCP_DoRdObj(9425, 1);
            if (reg.AnswerIsValid == false) errorCnt++;

            // cvt2Double turns unparsable text into 0.0, so a bad reply is stored as zero.
            theTji.resInertia = cvt2Double(reg.TheObj.Value.ToString());

            reg = theTcpCore.TCP_DoRdObj(9425, 2);
            if (reg.AnswerIsValid == false) errorCnt++;
            theTji.resCoulombFriction = cvt2Double(reg.TheObj.Value.ToString());

            reg = theTcpCore.TCP_DoRdObj(9425, 3);
            if (reg.AnswerIsValid == false) errorCnt++;
            theTji.resViscousFriction = cvt2Double(reg.TheObj.Value.ToString());

            reg = theTcpCore.TCP_DoRdObj(9425, 4);
            if (reg.AnswerIsValid == false) errorCnt++;
            theTji.resOffset = cvt2Double(reg.TheObj.Value.ToString());

            // Runs the scope setup after the results, so it happens on every result read.
            ONL_PreReadingValues();

            return errorCnt == 0;
        }

        // kann ggf in CORE objeckt rein !
        PSD_Object OBJ_GetObjFromCache(PSD_Tcp_Do_RdObjCmd oIn)
        {
            // Treats the read value as a packed object address: the upper 16 bits are the index
            // and the low byte is the subindex. For example, 0x12340005 gives idx 0x1234 and sidx
            // 5; bits 8 to 15 are ignored. Any exception, including a failed cast, returns null.
            uint longValue;
            int idx, sidx;

            PSD_Object retObj;

            try
            {
                longValue = (uint)oIn.TheObj.Value;
                idx = (int)(longValue / (256 * 256));
                sidx = (int)longValue & 0x0FF;
                retObj = theTcpCore.GLOBAL_PSD_GetObjFromCache(idx, sidx);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                return null;
            }

            return retObj;
        }

        #region MEASUREMENT_READING_VALUES
        void ONL_PreReadingValues()
        {
            PSD_Tcp_Do_RdObjCmd retCmd;

            retCmd = theTcpCore.TCP_DoRdObj(9344, 3);
            // The first read sets the size of the scope values, and the second sets scopeSRD.
            // cvtInt stores -1 if that value cannot be parsed.
            theTji.SCP_SetValueSize((int)retCmd.TheObj.Value);

            retCmd = theTcpCore.TCP_DoRdObj(9344, 4);
            theTji.scopeSRD = cvtInt(retCmd.TheObj);

            Debug.WriteLine(string.Format("  SDR: {0}", theTji.scopeSRD));

            // OBJ 0 to ALL SCOPE CHANNELs for right STM
            int errCnt = 0;
            // Writes 0 to subindex 1 of each of the four scope channel objects before they are
            // read.
            if (theTcpCore.TCP_DoWrObj2(9360, 1, "0") == false) errCnt++;
            if (theTcpCore.TCP_DoWrObj2(9361, 1, "0") == false) errCnt++;
            if (theTcpCore.TCP_DoWrObj2(9362, 1, "0") == false) errCnt++;
            if (theTcpCore.TCP_DoWrObj2(9363, 1, "0") == false) errCnt++;
        }


        /// <summary>
        /// State is read only after Status reads successfully. A failed Status read switches to the
        /// error state. The error status is always read, and 0 is stored if that read fails.
        /// </summary>
        void ONL_RdTjiState()
        {
            PSD_Tcp_Do_RdObjCmd retCmd;

            retCmd = theTcpCore.TCP_DoRdObj(9426, 1);
            if (retCmd.AnswerIsValid)
            {
                theTji.PDT_Status = (uint)retCmd.TheObj.Value;

                retCmd = theTcpCore.TCP_DoRdObj(9426, 2);
                if (retCmd.AnswerIsValid)
                {
                    theTji.PDT_State = (uint)retCmd.TheObj.Value;
                }
            }
            else
            {
                // go to ERROR state
                theTji.StateMachine = eTJIStatemachine.TJI_SM_error;
            }

            // Error value
            retCmd = theTcpCore.TCP_DoRdObj(9426, 3);
            if (retCmd.AnswerIsValid)
            {
                theTji.PDT_ErrorStatus = (uint)retCmd.TheObj.Value;
            }
            else
            {
                theTji.PDT_ErrorStatus = 0;
            }
        }


        /// <summary>
        /// This method does not decrease scopeValuesToRead. The download ends only when the value
        /// is zero or less on entry.
        /// </summary>
        void ONL_RdScopeValues()
        {
            if (theTji.scopeValuesToRead <= 0)
            {
                theTji.StateMachine = eTJIStatemachine.TJI_SM_scope_done;
                return;
            }

            PSD_Tcp_Do_RdObjCmd retCmd;

            retCmd = theTcpCore.TCP_DoRdObj(9360, 3);
            PSD_Tcp_Do_RdObjCmd retCmd2 = theTcpCore.TCP_DoRdObj(9361, 3);
            PSD_Tcp_Do_RdObjCmd retCmd3 = theTcpCore.TCP_DoRdObj(9362, 3);
            PSD_Tcp_Do_RdObjCmd retCmd4 = theTcpCore.TCP_DoRdObj(9363, 3);

            // Passes the subindex 3 values of all four channels in one call, in channel order.
            theTji.SCP_SetChxValues(retCmd.TheObj.Value, retCmd2.TheObj.Value,
                retCmd3.TheObj.Value, retCmd4.TheObj.Value);
        }

        #endregion MEASUREMENT_READING_VALUES
        /// <summary>
        /// Returns 0.0 on any parse failure. double.Parse uses the current culture, so the decimal
        /// separator depends on the system.
        /// </summary>
        double cvt2Double(String value)
        {
            double ret = 0.0;

            try
            {
                ret = double.Parse(value);
            }
            catch
            {
            }

            return ret;
        }

        /// <summary>
        /// Returns -1 on any failure, including a null object, because o.Value is evaluated inside
        /// the try.
        /// </summary>
        int cvtInt(PSD_Object o)
        {
            int ret = 0;

            try
            {
                ret = int.Parse(o.Value.ToString());
            }
            catch { ret = -1; }

            return ret;
        }



    }   // class

}   // namespace
