/*
 * Drives a device-side scope through the TCP core, one step per call of ONL_DO_Scope. The scope
 * state kept in the shared settings decides what that step is: configure and start a recording,
 * poll status and upload samples, or shut the scope down. A full start writes the sweep, trigger,
 * timing and channel objects in a fixed order and sends the start command last. STM mode skips
 * those writes and instead reads all channel values in one prebuilt frame per tick. Uploaded bytes
 * are decoded by each channel's data type and appended to that channel's buffer. The settings
 * object comes from the option view's scope, so the view and this class see the same state and
 * sample buffers.
 */
using System;

using System.Diagnostics;

using DorveRel;

namespace LormeVel
{
    public class PSD_InternalScope
    {
        /// <summary>
        /// Taken from the option view's scope in the constructor; all scope state, status and
        /// channel buffers are read and written through it.
        /// </summary>
        private DorveRel.PSDScope_Settings settings;
        private DorveRel.PSD_OPT_MainView theOptView;
        private PSD_Tcp_Core theTcpCore;

        /// <summary>
        /// Status request frame built once in the constructor and resent unchanged on every status
        /// poll.
        /// </summary>
        PSD_Tcp_Do_SendFrameCmd sfScopeStatus;
        /// <summary>
        /// Built in ONL_DoStart_STM from the channel selection of that start; DO_STM_Scope resends
        /// it each tick, so it must be built before STM polling begins.
        /// </summary>
        private PSD_Tcp_Do_SendFrameCmd stmRdChValues;

        /// <summary>
        /// Copied from the settings when a start begins and used as the inclusive, 1-based upper
        /// bound of every channel loop until the next start.
        /// </summary>
        private int usedChannels;
        /// <summary>
        /// Start command saved at the end of a full start; NORMAL mode resends it to rearm the
        /// scope without writing the configuration again.
        /// </summary>
        private int LastStartCommand;

        private int ErrorNo;
        private string ErrorNoText;

        public PSD_InternalScope(PSD_Tcp_Core thetcpCore)
        {
            theTcpCore = thetcpCore;
            theOptView = theTcpCore.Settings.theOptView;
            settings = theOptView.TheScope.Settings;
            // The internal-scope part of the view is enabled as soon as this object is created.
            theOptView.GUI_ActivateInternalScope(true);

            // Scope 
            usedChannels = 0;

            sfScopeStatus = new PSD_Tcp_Do_SendFrameCmd();
            sfScopeStatus.FRAME_BuildRdScopeStatusFrame();
        }

        private void ErrorReset()
        {
            ErrorSet(0, "");
        }
        private void ErrorSet(int errno, string errtxt)
        {
            ErrorNo = errno;
            ErrorNoText = errtxt;
        }

        // Scope
        public bool TCP_RdScopeStatus()
        {
            PSD_Tcp_Do_SendFrameCmd cmd = theTcpCore.TCP_DoSendFrame(sfScopeStatus);
            if (cmd.AnswerIsValid)
            {
                // The answer holds three 32-bit fields, read from offsets 2, 6 and 10.
                settings.SCOPE_Status.Status = PSD_core.CONV_BUFFER_TO_Int32(cmd.ReceiveData, 2);
                settings.SCOPE_Status.SweepPos = PSD_core.CONV_BUFFER_TO_Int32(cmd.ReceiveData, 6);
                settings.SCOPE_Status.SampleCounter = PSD_core.CONV_BUFFER_TO_Int32(cmd.ReceiveData, 10);
                settings.SCOPE_Status.ValuesValid = true;
            }
            else
            {
                settings.SCOPE_Status.ValuesValid = false;
                settings.SCOPE_Status.COMM_ERROR = true;
            }
            // Success does not touch COMM_ERROR, so the return reflects whatever that flag already
            // holds; on an invalid answer the flag is set and the call returns false.
            return !settings.SCOPE_Status.COMM_ERROR;
        }

        private void LOG_AddLine(string line)
        {
            // Lines are kept only while a log list exists, and DO_StartScope creates one at each
            // start; a null line is stored as an empty string.
            if (PSD_core.LOG_StartScope != null)
            {
                if (string.IsNullOrEmpty(line))
                {
                    line = "";
                }
                PSD_core.LOG_StartScope.Add(line);
            }
        }

        /// <summary>
        /// Returns false outside STM mode so that DO_StartScope goes on with the object-write
        /// start; in STM mode no device objects are written at start.
        /// </summary>
        private bool ONL_DoStart_STM()
        {
            //STM startup recording
            if (!settings.SCOPE_RunModeIsSTM) return false;
            LOG_AddLine("Start STM mode");

            stmRdChValues = new PSD_Tcp_Do_SendFrameCmd();
            // The frame carries the used-channel count together with all four index/subindex
            // pairs, so one request serves every channel.
            stmRdChValues.FRAME_STM_BuildRdScopeValuesFrame(usedChannels,
                settings.CH1.ObjIndex, settings.CH1.ObjSubIndex,
                settings.CH2.ObjIndex, settings.CH2.ObjSubIndex,
                settings.CH3.ObjIndex, settings.CH3.ObjSubIndex,
                settings.CH4.ObjIndex, settings.CH4.ObjSubIndex);

            for (int i = 1; i <= usedChannels; i++)
            {
                // The cached object descriptions give each channel the data type that DO_STM_Scope
                // hands to the decoder.
                settings.CHx(i).TheObject = theTcpCore.GLOBAL_PSD_GetObjFromCache(settings.CHx(i).ObjIndex, settings.CHx(i).ObjSubIndex);
            }
            return true;
        }

        private bool DO_STM_Scope()
        {
            //STM running
            if (!settings.SCOPE_RunModeIsSTM) return false;
            // In STM mode this returns true even when the answer is invalid, so ONL_DO_Scope never
            // falls through to the status poll; a failed read simply adds no sample on that tick.
            PSD_Tcp_Do_SendFrameCmd cmd = theTcpCore.TCP_DoSendFrame(stmRdChValues);
            if (cmd.AnswerIsValid)
            {
                // Values start at offset 2; ptr is passed by reference and shared by the channels
                // in order, CH1 first.
                int ptr = 2;
                for (int i = 1; i <= usedChannels; i++)
                {
                    settings.CHx(i).AddValue(PSD_core.PSD_GetDoubleFromByteArray2(settings.CHx(i).TheObject, cmd.ReceiveData, ref ptr));
                }
                // Each successful tick counts as one sample for all channels and gets a timestamp.
                settings.CTRL_IncrCntValues(1);
                settings.SetTimeStamp();
            }
            else
            {
                //COMM_ERROR, try again next times
            }
            return true;
        }

        public void ONL_DO_Scope()
        {
            // Called repeatedly; each call handles one step of the state held in the settings, and
            // the Off state ends the call at once.
            if (theOptView.TheScope.Settings.SCOPE_StateIsOff) return;
            if (theOptView.TheScope.Settings.State == eScopeState.Running)
            {
                // In STM mode the tick ends here and no status frame is sent.
                if (DO_STM_Scope())
                {
                    return;
                }
                // Other modes need a fresh status first, because the mode handlers below work from
                // SCOPE_Status.
                if (TCP_RdScopeStatus())
                {
                    settings.ERR_ResetState();
                    // IRM handles the tick on its own; otherwise each of the three handlers
                    // returns at once unless its own run-mode flag is set.
                    if (DO_IRM_Scope())
                        return;
                    DO_SINGLE_Scope();
                    DO_AUTO_Scope();
                    DO_NORMAL_Scope();
                    return;
                }
                else
                {
                    //COMM_ERROR, try again
                    theOptView.TheScope.Settings.STATE__SET_CLOSING1();
                    return;
                }
            }
            if (theOptView.TheScope.Settings.State == eScopeState.PreStart)
            {
                // A successful start switches to Running, so the next call begins polling, and
                // reports the scope enabled over IPC; a failed start raises the start-error
                // request and moves to closing state 1.
                if (DO_StartScope())
                {
                    theOptView.TheScope.Settings.STATE__SET_RUNNING();
                    theTcpCore.IPC.Scope_IsEnabled(true);
                    return;
                }
                theOptView.ActionRequest.SHOW_ScopeStartErrorInfo = true;
                theOptView.TheScope.Settings.STATE__SET_CLOSING1();
            }
            if (theOptView.TheScope.Settings.State == eScopeState.Closing0)
            {
                // DO_Closing moves the state on to Closing2, so the next call does not repeat the
                // stop.
                DO_Closing();
                return;
            }
            if (theOptView.TheScope.Settings.State == eScopeState.Inactive)
            {
                return;
            }
        }

        public void DO_Closing()
        {
            // Stops the device scope, then the stopwatch, moves the state to Closing2 and reports
            // the scope disabled over IPC.
            theTcpCore.TCP_Do_StopScope();
            theOptView.TheScope.Settings.Stop_Watch();
            theOptView.TheScope.Settings.STATE__SET_CLOSING2();
            theTcpCore.IPC.Scope_IsEnabled(false);
        }


        private bool DO_StartScope()
        {
            // Each start gets a new log list, so the log holds only the steps of the latest start
            // attempt.
            PSD_core.LOG_StartScope = new System.Collections.ArrayList();
            LOG_AddLine("PSD Prepare Start Scope " + settings.SCOPE_GetRunModeStr());
            // The channel count and the stopwatch are set before either start path, so STM and the
            // object-write start both use them.
            usedChannels = settings.SCOPE_UsedChannels;
            settings.Start_Watch();

            // STM
            if (ONL_DoStart_STM())
            {
                // The STM start ends here, and none of the configuration objects below are
                // written.
                return true;
            }

            // Subindex 1 of 0x2480 receives 0 first and the start command last, so every
            // configuration write below falls between the two.
            LOG_AddLine("Logic aus 0x2480.1 = 0");
            if (theTcpCore.TCP_DoWrObj(0x2480, 1, "0").AnswerError) return false;

            LOG_AddLine("Sweeplen 0x2480.3 = " + settings.SCOPE__SweepLen.ToString());
            // Each failed write ends the start with false; values already written stay on the
            // device and nothing is rolled back.
            if (theTcpCore.TCP_DoWrObj(0x2480, 3, settings.SCOPE__SweepLen.ToString()).AnswerError) return false;

            // A trigger failure aborts the start here, but DO_PrepareTriggerStart has still
            // attempted all of its writes.
            if (!DO_PrepareTriggerStart())
            {
                LOG_AddLine(" Trigger settings failed");
                return false;
            }

            // k *125us
            LOG_AddLine("* k * 125us (0x2480.4) = " + settings.SCOPE__k_x_125us.ToString());
            if (theTcpCore.TCP_DoWrObj(0x2480, 4, settings.SCOPE__k_x_125us.ToString()).AnswerError) return false;

            // CHannels 
            for (int i = 1; i <= usedChannels; i++)
            {
                // Channel i's object selection, as CH_IdxSidx gives it, goes to subindex i of
                // 0x248A; for example, CH2 is written to 0x248A.2.
                int CHobjidxsubidx = settings.CHx(i).CH_IdxSidx();
                LOG_AddLine(string.Format(" * CH{0} 0x248A.{0} = {1}", i, CHobjidxsubidx));
                var cmd = theTcpCore.TCP_DoWrObj(0x248A, i, CHobjidxsubidx.ToString());
                if (cmd.AnswerError)
                {
                    LOG_AddLine(string.Format(" --> Failed {0}", cmd.ErrorMessage));
                    // The error text stays on the channel, and a successful write clears any text
                    // left from an earlier start.
                    settings.CHx(i).StartWrError = cmd.ErrorMessage;
                    return false;
                }
                else
                    settings.CHx(i).StartWrError = "";

                LOG_AddLine(string.Format(" * CH{0} RdPtr = 0", i));
                // Each channel's read pointer is its own object, 0x2490 + i - 1, at subindex 1:
                // CH1 uses 0x2490 and CH4 uses 0x2493.
                cmd = theTcpCore.TCP_DoWrObj(0x2490 + i - 1, 1, "0");
                if (cmd.AnswerError)
                {
                    LOG_AddLine(string.Format(" --> Failed {0}", cmd.ErrorMessage));
                    return false;
                }

                //for CH Values
                settings.CHx(i).TheObject = theTcpCore.GLOBAL_PSD_GetObjFromCache(settings.CHx(i).ObjIndex, settings.CHx(i).ObjSubIndex);
                settings.CHx(i).ObjAxisNo = PSD_core.PSD_GetAxisNo(settings.CHx(i).ObjIndex);
                settings.CHx(i).ObjUUnit = theOptView.ActualStatus.Axis_UserUnit(settings.CHx(i).ObjIndex).Get_UserUnit(true, settings.CHx(i).TheObject.UU_GetUserUnitType);
                settings.CHx(i).UU_RefreshValues(theOptView.ActualStatus);
            }

            // Channels anzahl
            LOG_AddLine(" count channels 0x2480.5 = " + settings.SCOPE_UsedChannels.ToString());
            if (theTcpCore.TCP_DoWrObj(0x2480, 5, settings.SCOPE_UsedChannels.ToString()).AnswerError) return false;
            // The start command is saved before it is sent, so a NORMAL rearm uses the same value.
            LastStartCommand = settings.SCOPE__StartCommand;
            return DO_ExecuteStartScope();
        }

        private bool DO_ExecuteStartScope()
        {
            LOG_AddLine("PSD Start Scope 0x2480.1: " + LastStartCommand.ToString());
            // Writing the start command to 0x2480.1 is the last step of a full start and the only
            // step that a NORMAL rearm repeats.
            if (theTcpCore.TCP_DoWrObj(0x2480, 1, LastStartCommand.ToString()).AnswerError) return false;
            return true;
        }

        public bool DO_PrepareTriggerStart()
        {
            // All six trigger writes are attempted even after one fails, and ret only records that
            // at least one failed. Subindex 5 is not written here; SINGLE and NORMAL modes read it
            // back as the trigger event.
            bool ret = true;
            if (settings.SCOPE_TriggerIsUsed)
            {
                LOG_AddLine(" * PSD  WR Trigger Settings: ");

                LOG_AddLine(string.Format(" TriggerChannel: 0x2482.1 = {0}",settings.StartValue_TriggerChannel));
                if (theTcpCore.TCP_DoWrObj(0x2482, 1, settings.StartValue_TriggerChannel.ToString()).AnswerError) ret = false;

                LOG_AddLine(string.Format(" TriggerMode   : 0x2482.2 = {0} ",settings.StartValue_TriggerMode) );
                if (theTcpCore.TCP_DoWrObj(0x2482, 2, settings.StartValue_TriggerMode.ToString()).AnswerError) ret = false;

                LOG_AddLine(string.Format(" TriggerEdge   : 0x2482.3 = {0}",settings.StartValue_TriggerEdge) );
                if (theTcpCore.TCP_DoWrObj(0x2482, 3, settings.StartValue_TriggerEdge.ToString()).AnswerError) ret = false;

                LOG_AddLine(string.Format(" Triggerlevel : 0x2482.4 = {0}",settings.StartValue_TriggerLevel) );
                if (theTcpCore.TCP_DoWrObj(0x2482, 4, settings.StartValue_TriggerLevel).AnswerError) ret = false;

                LOG_AddLine(string.Format(" TriggerDelay  : 0x2482.6 = {0}",settings.SCOPE__TriggerDelay) );
                if (theTcpCore.TCP_DoWrObj(0x2482, 6, settings.SCOPE__TriggerDelay.ToString()).AnswerError) ret = false;

                LOG_AddLine(string.Format(" TriggerMask  : 0x2482.7 = {0}",settings.SCOPE__TriggerMask) );
                if (theTcpCore.TCP_DoWrObj(0x2482, 7, settings.SCOPE__TriggerMask).AnswerError) ret = false;

                LOG_AddLine(" TRIGGER finished !");
            }
            else
            {
                LOG_AddLine("No Scope trigger used !");
            }
            // The trigger info is rebuilt whether or not the trigger is used and whether or not
            // the writes succeeded.
            settings.Build_TriggerInfo(settings.SCOPE_TriggerIsUsed);
            return ret;
        }


        /// <summary>
        /// Compares the device sample counter with the count already read and uploads at most 30
        /// samples per channel per tick. Example: SampleCounter 145 and IRM_RollCounter 100 give 45
        /// new samples; 30 are read, IRM_RollOverflow becomes 15, the roll counter becomes 130, and
        /// the next tick reads the remaining 15.
        /// </summary>
        private bool DO_IRM_Scope()
        {
            //IRM running
            if (!settings.SCOPE_RunModeIsIRM) return false;
            PSDScopeStatus st = settings.SCOPE_Status;
            settings.IRM_DiffSamples = st.SampleCounter - settings.IRM_RollCounter;
            // When the device counter is below the roll counter, the difference is taken the other
            // way round: a counter of 40 against a roll counter of 100 gives 60.
            if (st.SampleCounter < settings.IRM_RollCounter)
            { //Rollover
                settings.IRM_DiffSamples = settings.IRM_RollCounter - st.SampleCounter;
            }
            // Equal counters mean nothing is new; the method still returns true, so the other mode
            // handlers are skipped on this tick.
            if (settings.IRM_DiffSamples < 1)
            {
                return true;
            }
            int rdvalues = settings.IRM_DiffSamples;
            // The limit of 30 also keeps the count inside the byte that TCP_PSD_RdScopeValues puts
            // in its frame.
            if (rdvalues>30)
            {
                rdvalues = 30;
                settings.IRM_RollOverflow = settings.IRM_DiffSamples - rdvalues;
            }
            for (int k = 1; k <= usedChannels; k++)
            {
                TCP_PSD_RdScopeValues(k, rdvalues);
            }
            settings.IRM_RollCounter += rdvalues;
            settings.CTRL_IncrCntValues((uint)rdvalues);
            return true;
        }

        private void DO_SINGLE_Scope()
        {
            // When the init flag is set, the trigger event is read from 0x2482.5 and every channel
            // read pointer is moved to the trigger position; otherwise a batch of
            // SCOPE__get_RdValues samples is read per channel.
            if (!settings.SCOPE_RunModeIsSingle) return;
            //Single
            if (settings.SCOPE_Status.SINGLE_ValuesAreReadyForUploadFRANKY)
            {
                if (settings.SCOPE__do_InitValueUpload)
                {
                    var c = theTcpCore.TCP_DoRdObj(0x2482, 5);
                    if (c.AnswerIsValid)
                    {
                        settings.SCOPE_SetTriggerEvent(int.Parse(c.TheObj.Value.ToString()));
                        TCP_PSD_SetChRdPtr_to(settings.SCOPE_GetTriggerRdPtr);
                        settings.SCOPE__smp_RdPtr = 0;
                    }
                }
                else
                {
                    int rdvalues = 0;
                    if (settings.SCOPE__do_RdValues)
                    {
                        rdvalues = settings.SCOPE__get_RdValues;
                        for (int k = 1; k <= usedChannels; k++)
                        {
                            TCP_PSD_RdScopeValues(k, rdvalues);
                        }
                        settings.SCOPE__smp_RdPtr += rdvalues;

                        // do_RdValues is checked again after the pointer has advanced; once it
                        // turns false the upload is complete, and SINGLE mode closes instead of
                        // rearming.
                        if (!settings.SCOPE__do_RdValues)
                        {
                            settings.SCOPE_Status.ValueUploadFinished = true;
                            settings.STATE__SET_CLOSING1();
                        }
                    }
                }
            }
            // A scope error closes the session in any phase of the upload.
            if (settings.SCOPE_Status.ScopeError)
            {
                settings.STATE__SET_CLOSING1();
            }
        }

        private void DO_AUTO_Scope()
        {
            if (!settings.SCOPE_RunModeIsAuto) return;
            //Auto
            if (settings.SCOPE_Status.AUTO_ValuesAreReadyForUpload)
            {
                if (settings.SCOPE__do_InitValueUpload)
                {
                    // AUTO mode reads from position 0, not from a trigger position.
                    TCP_PSD_SetChRdPtr_to(0);
                    settings.SCOPE__smp_RdPtr = 0;
                }
                else
                {
                    int rdvalues = 0;
                    if (settings.SCOPE__do_RdValues)
                    {
                        rdvalues = settings.SCOPE__get_RdValues;
                        for (int k = 1; k <= usedChannels; k++)
                        {
                            TCP_PSD_RdScopeValues(k, rdvalues);
                        }
                        settings.SCOPE__smp_RdPtr += rdvalues;
                    }
                    // This check sits outside the read block, so it also fires on a tick that read
                    // nothing; pointers and the sample counter are reset and the state returns to
                    // PreStart, so the next call runs the full DO_StartScope again.
                    if (!settings.SCOPE__do_RdValues)
                    {
                        TCP_PSD_SetChRdPtr_to(0);
                        settings.SCOPE__Reset_smp_rdptr();
                        settings.STATE__SET_PreStart();
                    }
                }
            }
            if (settings.SCOPE_Status.ScopeError)
            {
                settings.STATE__SET_CLOSING1();
            }
        }

        private void DO_NORMAL_Scope()
        {
            if (!settings.SCOPE_RunModeIsNormal) return;
            //NORMAL
            if (settings.SCOPE_Status.SINGLE_ValuesAreReadyForUploadFRANKY)
            {
                if (settings.SCOPE__do_InitValueUpload)
                {
                    // Unlike SINGLE, success is judged here by a non-null object rather than by
                    // AnswerIsValid.
                    PSD_Object obj = theTcpCore.TCP_DoRdObj(0x2482, 5).TheObj;
                    if (obj != null)
                    {
                        settings.SCOPE_SetTriggerEvent(int.Parse(obj.Value.ToString()));
                        TCP_PSD_SetChRdPtr_to(settings.SCOPE_GetTriggerRdPtr);
                        settings.SCOPE__smp_RdPtr = 0;
                    }
                }
                else
                {
                    int rdvalues = 0;
                    if (settings.SCOPE__do_RdValues)
                    {
                        rdvalues = settings.SCOPE__get_RdValues;
                        for (int k = 1; k <= usedChannels; k++)
                        {
                            TCP_PSD_RdScopeValues(k, rdvalues);
                        }
                        settings.SCOPE__smp_RdPtr += rdvalues;
                        if (!settings.SCOPE__do_RdValues)
                        {
                            settings.SCOPE_Status.ValueUploadFinished = true;
                            // After a full upload, smp_RdPtr is set to -1 and the scope is rearmed
                            // with the saved start command alone, keeping the configuration of the
                            // first start; if that write fails, the session closes.
                            settings.SCOPE__smp_RdPtr = -1;
                            if (!DO_ExecuteStartScope())
                            {
                                settings.STATE__SET_CLOSING1();
                            }
                        }
                    }
                }
            }
            if (settings.SCOPE_Status.ScopeError)
            {
                settings.STATE__SET_CLOSING1();
            }
        }

        // other routines
        public bool TCP_PSD_RdScopeValues(int chx, int rdvalues)
        {
            PSD_Tcp_Do_SendFrameCmd cmd = new PSD_Tcp_Do_SendFrameCmd();
            // rdvalues is cast to byte, so only counts from 0 to 255 fit; IRM stays within this by
            // capping at 30.
            cmd.FRAME_BuildRdScopeValuesFrame(chx, settings.CHx(chx).TheObject.DataType_is_8BYTE, (byte)rdvalues);
            PSD_Tcp_Do_SendFrameCmd result = theTcpCore.TCP_DoSendFrame(cmd);
            if (result.AnswerIsValid)
            {
                AddNewArrayValues(result, chx, rdvalues);
                settings.ERR_ResetState();
                return true;
            }
            else
            {
                // On a failed read, rdvalues zeros are appended instead, so the channel grows by
                // the same count either way and stays level with the other channels; the settings
                // error state is then set.
                AddNewDummyArrayValues(chx, rdvalues);
                settings.ERR_SetState();
                return false;
            }
        }

        /// <summary>
        /// Writes the same read-pointer value to each channel's 0x2490 + i - 1 object and stops at
        /// the first failed write, leaving later channels unchanged; the trace goes through Debug,
        /// so it appears only in debug builds.
        /// </summary>
        private bool TCP_PSD_SetChRdPtr_to(int newvalue)
        {
            for (int i = 1; i <= usedChannels; i++)
            {
                Debug.WriteLine(string.Format(" * CH{0} RdPtr = {1}", i, newvalue));
                if (theTcpCore.TCP_DoWrObj(0x2490 + i - 1, 1, newvalue.ToString()).AnswerError)
                {
                    return false;
                }
            }
            return true;
        }

        public void AddNewDummyArrayValues(int chno, int cnt)
        {
            //add dummy values to CH settings array
            PSDScope_ChInfo ch = settings.CHx(chno);
            for (int i = 0; i < cnt; i++)
            {
                ch.AddValue(0.0); 
            }
        }

        public bool AddNewArrayValues(PSD_Tcp_Do_SendFrameCmd frame, int chno, int cnt)
        {
            // The decoder is chosen from the channel object's data type: types are tested in the
            // order below and the first match wins. If no type matches, nothing is added and the
            // method returns false.
            int len = frame.ReceiveData[1] + 1;
            PSD_Object obj = settings.CHx(chno).TheObject;
            PSDScope_ChInfo ch = settings.CHx(chno);

            if (frame.ReceivedBytes != len + 4)
            {
                //ERROR STATUS..
            }
            if (obj.DataType_is_DOUBLE)
            {
                for (int i = 0; i < cnt; i++)
                {
                    ch.AddValue(cvtDouble(frame, i));
                }
                return true;
            }
            if (obj.DataType_is_FLOAT)
            {
                for (int i = 0; i < cnt; i++)
                {
                    ch.AddValue(cvtSingle(frame, i));
                }
                return true;
            }
            if (obj.DataType_is_INT16)
            {
                for (int i = 0; i < cnt; i++)
                {
                    ch.AddValue(cvtInt16(frame, i));
                }
                return true;
            }
            if (obj.DataType_is_UINT16 || obj.DataType_is_WORD)
            {
                for (int i = 0; i < cnt; i++)
                {
                    ch.AddValue(cvtUInt16(frame, i));
                }
                return true;
            }
            if (obj.DataType_is_INT32)
            {
                for (int i = 0; i < cnt; i++)
                {
                    ch.AddValue(cvtInt32(frame, i));
                }
                return true;
            }
            if (obj.DataType_is_UINT32 || obj.DataType_is_DWORD)
            {
                for (int i = 0; i < cnt; i++)
                {
                    ch.AddValue(cvtUInt32(frame, i));
                }
                return true;
            }
            if (obj.DataType_is_INT64)
            {
                for (int i = 0; i < cnt; i++)
                {
                    ch.AddValue(cvtInt64(frame, i));
                }
                return true;
            }
            if (obj.DataType_is_UINT64 || obj.DataType_is_LWORD)
            {
                for (int i = 0; i < cnt; i++)
                {
                    ch.AddValue(cvtUInt64(frame, i));
                }
                return true;
            }
            // 1-byte values are decoded from a whole 32-bit slot, the same way as BOOL and BOOLU8.
            if (obj.DataType_is_1BYTE)
            {
                for (int i = 0; i < cnt; i++)
                {
                    ch.AddValue(cvtByte(frame, i));
                }
                return true;
            }
            if (obj.DataType_is_BOOL)
            {
                for (int i = 0; i < cnt; i++)
                {
                    ch.AddValue(cvtBool(frame, i));
                }
                return true;
            }
            if (obj.DataType_is_BOOLU8)
            {
                for (int i = 0; i < cnt; i++)
                {
                    ch.AddValue(cvtByte(frame, i));
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 16-bit samples sit in 4-byte slots starting at offset 2, with the value in the last two
        /// bytes, most significant byte first. For cnt 0, byte 4 is the high byte and byte 5 the
        /// low byte; the reversed copy suits BitConverter on a little-endian host.
        /// </summary>
        private double cvtInt16(PSD_Tcp_Do_SendFrameCmd frame, int cnt)
        {
            int ptr = 4 * cnt + 2;
            byte[] bufferdbl = new byte[2];
            bufferdbl[1] = frame.ReceiveData[ptr + 2];
            bufferdbl[0] = frame.ReceiveData[ptr + 3];
            return System.BitConverter.ToInt16(bufferdbl, 0);
        }
        private double cvtUInt16(PSD_Tcp_Do_SendFrameCmd frame, int cnt)
        {
            int ptr = 4 * cnt + 2;
            byte[] bufferdbl = new byte[2];
            bufferdbl[1] = frame.ReceiveData[ptr + 2];
            bufferdbl[0] = frame.ReceiveData[ptr + 3];
            return System.BitConverter.ToUInt16(bufferdbl, 0);
        }
        /// <summary>
        /// Slot cnt covers bytes 4*cnt+2 to 4*cnt+5, most significant byte first; cnt 1 reads bytes
        /// 6 to 9, and byte 6 becomes the top byte of the value.
        /// </summary>
        private double cvtInt32(PSD_Tcp_Do_SendFrameCmd frame, int cnt)
        {
            int ptr = 4 * cnt + 2;
            byte[] bufferdbl = new byte[4];
            bufferdbl[3] = frame.ReceiveData[ptr];
            bufferdbl[2] = frame.ReceiveData[ptr + 1];
            bufferdbl[1] = frame.ReceiveData[ptr + 2];
            bufferdbl[0] = frame.ReceiveData[ptr + 3];
            return System.BitConverter.ToInt32(bufferdbl, 0);
        }
        /// <summary>
        /// Same layout as cvtInt32, but read as unsigned, so a slot with every bit set gives
        /// 4294967295 instead of -1.
        /// </summary>
        private double cvtUInt32(PSD_Tcp_Do_SendFrameCmd frame, int cnt)
        {
            int ptr = 4 * cnt + 2;
            byte[] bufferdbl = new byte[4];
            bufferdbl[3] = frame.ReceiveData[ptr];
            bufferdbl[2] = frame.ReceiveData[ptr + 1];
            bufferdbl[1] = frame.ReceiveData[ptr + 2];
            bufferdbl[0] = frame.ReceiveData[ptr + 3];
            return System.BitConverter.ToUInt32(bufferdbl, 0);
        }
        /// <summary>
        /// 8-byte values use 8-byte slots from offset 2, and ptr is the last byte of slot cnt (9
        /// for cnt 0); copying ptr-0 down to ptr-7 into buffer positions 0 to 7 reverses bytes 2 to
        /// 9 into host order.
        /// </summary>
        private double cvtInt64(PSD_Tcp_Do_SendFrameCmd frame, int cnt)
        {
            int ptr = 8 * cnt + 9;
            byte[] bufferdbl = new byte[8];
            for (int i = 0; i <= 7; i++)
                bufferdbl[i] = frame.ReceiveData[ptr - i];
            return System.BitConverter.ToInt64(bufferdbl, 0);
        }
        private double cvtUInt64(PSD_Tcp_Do_SendFrameCmd frame, int cnt)
        {
            int ptr = 8 * cnt + 9;
            byte[] bufferdbl = new byte[8];
            for (int i = 0; i <= 7; i++)
                bufferdbl[i] = frame.ReceiveData[ptr - i];
            return System.BitConverter.ToUInt64(bufferdbl, 0);
        }
        /// <summary>
        /// Same 8-byte slot layout and byte reversal as cvtInt64.
        /// </summary>
        private double cvtDouble(PSD_Tcp_Do_SendFrameCmd frame, int cnt)
        {
            int ptr = 8 * cnt + 9;
            byte[] bufferdbl = new byte[8];
            for (int i = 0; i <= 7; i++) bufferdbl[i] = frame.ReceiveData[ptr - i];
            return System.BitConverter.ToDouble(bufferdbl, 0);
        }
        private double cvtSingle(PSD_Tcp_Do_SendFrameCmd frame, int cnt)
        {
            // ptr = 4*cnt+5 is the last byte of the same 4-byte slot the 32-bit integers use, so
            // cnt 0 reads bytes 5 down to 2.
            int ptr = 4 * cnt + 5;
            byte[] bufferdbl = new byte[4];
            for (int i = 0; i <= 3; i++) bufferdbl[i] = frame.ReceiveData[ptr - i];
            return System.BitConverter.ToSingle(bufferdbl, 0);
        }
        /// <summary>
        /// The whole 4-byte slot is read as a signed 32-bit value, exactly as cvtInt32 does.
        /// </summary>
        private double cvtByte(PSD_Tcp_Do_SendFrameCmd frame, int cnt)
        {
            int ptr = 4 * cnt + 2;
            byte[] bufferdbl = new byte[4];
            bufferdbl[3] = frame.ReceiveData[ptr];
            bufferdbl[2] = frame.ReceiveData[ptr + 1];
            bufferdbl[1] = frame.ReceiveData[ptr + 2];
            bufferdbl[0] = frame.ReceiveData[ptr + 3];
            return System.BitConverter.ToInt32(bufferdbl, 0);
        }
        /// <summary>
        /// Any non-zero slot gives a non-zero value; the result is not reduced to 0 or 1.
        /// </summary>
        private double cvtBool(PSD_Tcp_Do_SendFrameCmd frame, int cnt)
        {
            int ptr = 4 * cnt + 2;
            byte[] bufferdbl = new byte[4];
            bufferdbl[3] = frame.ReceiveData[ptr];
            bufferdbl[2] = frame.ReceiveData[ptr + 1];
            bufferdbl[1] = frame.ReceiveData[ptr + 2];
            bufferdbl[0] = frame.ReceiveData[ptr + 3];
            return System.BitConverter.ToInt32(bufferdbl, 0);
        }
        /// <summary>
        /// Reads only the last byte of slot cnt and maps it into the signed range: 200 becomes -56
        /// and 127 stays 127.
        /// </summary>
        private double cvtInt8(PSD_Tcp_Do_SendFrameCmd frame, int cnt)
        {
            int ptr = 4 * cnt + 5;
            int zint8 = frame.ReceiveData[ptr];
            if (zint8 > 127)
            {
                zint8 = zint8 - 256;
            }
            return zint8;
        }


        // Properties
        public DorveRel.PSDScope_Settings TheSettings
        {
            get { return settings; }
        }
    }
}
