/*
 * Runs a servo signal analysis on a connected drive from the GUI thread and turns the returned
 * scope samples into scaled input and output series for an FFT view. ONL_DO_SsaStateMachine is
 * called repeatedly and acts on TheSSA.TheStatus.ActionState. toRUN writes the measurement
 * settings and starts the run, and Running polls the status until new data appears.
 * SSA_PreReadingValues then reads the sample count, the channel objects and the scaling exponents,
 * and allocates buffers. In HasDone, each tick pulls up to 30 samples per channel; the raw samples
 * are decoded by data type from big-endian frame bytes, multiplied by per-system factors and
 * copied into the math object.
 */
using System;
using System.Diagnostics;
using System.Linq;
using DorveRel;
using LantaNor;

namespace LormeVel
{
    public class PSD_ServoSignalAnalyzer
    {
        /// <summary>
        /// The constructor sets this to selectAndReady, but the state machine reads and writes
        /// TheSSA.TheStatus.ActionState instead.
        /// </summary>
        public eSsaActionState ActionState { get; set; }
        private PSD_OPT_MainView theOptView;
        private PSD_Tcp_Core theTcpCore;

        private PSD_Tcp_Do_SendFrameCmd stmRdChValues;

        /// <summary>
        /// Device objects sampled by channel 1 and channel 2, resolved from the cache in
        /// SSA_PreReadingValues; their data type flags choose the decoder used in
        /// AddNewArrayValues.
        /// </summary>
        private PSD_Object CH1Obj;
        private PSD_Object CH2Obj;

        /// <summary>
        /// Total sample count of the current measurement. It is kept so the final scaling loop
        /// knows how many slots to copy after valuesToRead has counted down to zero.
        /// </summary>
        private int MeasureValues;

        /// <summary>
        /// Samples still to fetch; set from the device in SSA_PreReadingValues and reduced in
        /// chunks by GetNextValuesToRead.
        /// </summary>
        private uint valuesToRead;

        /// <summary>
        /// Read from the device and passed with the sample count to CreateMathe or ResetArrays.
        /// </summary>
        private int SRD;
        /// <summary>
        /// Exponents read from the device that feed the power-of-two scaling factors; cvtInt yields
        /// -1 when a value cannot be parsed.
        /// </summary>
        private int obj3820_32;
        private int obj3810_32;

        /// <summary>
        /// Factors applied to every output and input sample when copying into theMath; they stay 1
        /// unless the selected SystemNo has its own scaling.
        /// </summary>
        private double k_OutSSA;
        private double k_InSSA;

        /// <summary>
        /// Created for the first measurement and reused afterwards, with its arrays resized through
        /// ResetArrays.
        /// </summary>
        private PSD_Ssa_Math theMath;

        /// <summary>
        /// Raw decoded samples for channel 1 (input) and channel 2 (output), written at ValueArrPtr
        /// and scaled only after all chunks have arrived.
        /// </summary>
        private double[] smpIN;
        private double[] smpOUT;

        /// <summary>
        /// CTOR
        /// </summary>
        /// <param name="thetcpCore"></param>
        public PSD_ServoSignalAnalyzer(PSD_Tcp_Core thetcpCore)
        {
            theTcpCore = thetcpCore;
            // The view is taken from the core's settings, so the core must already carry a view
            // when this object is built.
            theOptView = theTcpCore.Settings.theOptView;
            ActionState = eSsaActionState.selectAndReady;
            theOptView.GUI_ActivateInternalScope(true);
        }

        /// <summary>
        /// GUI Thread ticker
        /// </summary>
        /// <returns></returns>
        private uint GetNextValuesToRead()
        {
            // Hands out the remaining count in chunks of at most 30 and subtracts what it returns.
            // With 75 pending, the calls return 30, 30, 15, then 0, and 0 tells
            // TCP_PSD_RdScopeValues that reading is finished.
            if (valuesToRead < 1)
                return 0;

            uint tmp = valuesToRead;

            if (tmp > 30)
                tmp = 30;

            valuesToRead -= tmp;
            return tmp;
        }

        /// <summary>
        /// GUI Thread read
        /// </summary>
        /// <returns></returns>
        public bool TCP_RdSsaStatus()
        {
            PSD_Tcp_Do_RdObjCmd tmpObj3880_1 = theTcpCore.TCP_DoRdObj(9377, 1);
            // Validity depends only on subindex 1. If it answers, the status is marked valid even
            // when subindex 2 or 3 fail, and those fields then keep their previous values.
            if (tmpObj3880_1.AnswerIsValid)
            {
                theOptView.TheSSA.TheStatus.Status = (uint)tmpObj3880_1.TheObj.Value;

                tmpObj3880_1 = theTcpCore.TCP_DoRdObj(9377, 2);
                if (tmpObj3880_1.AnswerIsValid)
                    theOptView.TheSSA.TheStatus.State = (uint)tmpObj3880_1.TheObj.Value;

                tmpObj3880_1 = theTcpCore.TCP_DoRdObj(9377, 3);
                if (tmpObj3880_1.AnswerIsValid)
                {
                    theOptView.TheSSA.TheStatus.Progress = (uint)tmpObj3880_1.TheObj.Value;
                    Debug.WriteLine(theOptView.TheSSA.TheStatus.Progress);
                }

                theOptView.TheSSA.TheStatus.StatusValuesAreValid = true;
            }
            else
            {
                theOptView.TheSSA.TheStatus.StatusValuesAreValid = false;
            }

            return theOptView.TheSSA.TheStatus.StatusValuesAreValid;
        }

        /// <summary>
        /// GUI Thread Statemachine
        /// </summary>
        public void ONL_DO_SsaStateMachine()
        {
            // Each call performs at most one step for the current state, and that step sets the
            // next state, so progress needs repeated calls.
            if (theOptView.TheSSA.TheStatus.ActionState == eSsaActionState.selectAndReady)
            {
                //Do nothing
            }
            else if (theOptView.TheSSA.TheStatus.ActionState == eSsaActionState.Running)
            {
                //Status aktualisieren
                if (TCP_RdSsaStatus())
                {
                    // When new data is present, the pre-read runs and moves the state to HasDone,
                    // so the stop-button check below is reached only while still waiting.
                    if (STATE_Wait_HasNewData() == false)
                    {
                        if (theOptView.TheSSA.TheStatus.IsStopOrRaus)
                        {
                            theOptView.TheSSA.TheStatus.ActionState = eSsaActionState.Stop;
                            //Abbruch via Stop-Button
                        }
                    }
                }
                else
                {
                    // A failed status read is treated like a stop request, so the measurement on
                    // the device is switched off.
                    Debug.WriteLine("_SSA    Forcing Stop");
                    theOptView.TheSSA.TheStatus.ActionState = eSsaActionState.Stop;
                }
            }
            else if (theOptView.TheSSA.TheStatus.ActionState == eSsaActionState.HasDone)
            {
                // Returns true while chunks remain. Only when the count reaches zero are the raw
                // samples scaled and handed over, so theMath never receives a half-filled series.
                if (TCP_PSD_RdScopeValues() == false)
                {
                    Debug.WriteLine("_SSA    Reading Scope values from device finished");

                    if (theMath != null)
                    {
                        // Copies MeasureValues samples; the math arrays were sized to the same
                        // count in SSA_PreReadingValues.
                        for (int i = 0; i < MeasureValues; i++)
                        {
                            theMath.SamplesIN[i] = smpIN[i] * k_InSSA;
                            theMath.SamplesOUT[i] = smpOUT[i] * k_OutSSA;
                        }
                    }

                    Debug.WriteLine("_SSA    Transfer Scope values to FFT chart finished");
                    theOptView.TheSSA.TheStatus.ActionState = eSsaActionState.Has_ValuesTransfered;
                }
            }
            else if (theOptView.TheSSA.TheStatus.ActionState == eSsaActionState.toRUN)
            {
                // Starting needs a powered axis; otherwise the request falls back to
                // selectAndReady without writing anything to the device.
                if (!theOptView.ActualStatus.AxisState.AxisPowered)
                {
                    theOptView.TheSSA.TheStatus.ActionState = eSsaActionState.selectAndReady;
                    Debug.WriteLine("_SSA    ERROR - Axis not powered");
                }
                else
                    SSA_StartFunction();
            }
            else if (theOptView.TheSSA.TheStatus.ActionState == eSsaActionState.ForceStop)
            {
                Debug.WriteLine("SSA    STOP 1");
                SSA_StopFunction();
            }
            else if (theOptView.TheSSA.TheStatus.ActionState == eSsaActionState.Stop)
            {
                Debug.WriteLine("_SSA    STOP 2");
                // Both stop states write the stop command and return to selectAndReady.
                SSA_StopFunction();
            }
            else if (theOptView.TheSSA.TheStatus.ActionState == eSsaActionState.Has_ValuesTransfered)
            {
                // Nothing in this class leaves this state, so results stay in theMath until the
                // state is changed elsewhere.
                return;
            }
            else
            {
                Debug.WriteLine("_SSA - ERROR WRONG STATE !!");
            }
        }

        /// <summary>
        /// Returns false while the device reports no new data; otherwise it runs the pre-read and
        /// returns true.
        /// </summary>
        private bool STATE_Wait_HasNewData()
        {
            if (theOptView.TheSSA.TheStatus.HasNewData == false)
                return false;

            SSA_PreReadingValues();
            return true;
        }

        private void SSA_PreReadingValues()
        {
            Debug.WriteLine("_SSA    STATUS -> Has New Data");
            // The measurement is stopped before its results are read. This also sets the state to
            // selectAndReady, which is overwritten with HasDone at the end of this method.
            SSA_StopFunction();

            //Anzahl der Messwerte abrufen
            PSD_Tcp_Do_RdObjCmd tmpObj3880_6 = theTcpCore.TCP_DoRdObj(9376, 6);
            // The count comes from subindex 6, the same subindex SSA_StartFunction writes the
            // Samples setting to. It sizes both sample arrays and the math object.
            valuesToRead = (uint)tmpObj3880_6.TheObj.Value;
            MeasureValues = (int)valuesToRead;
            Debug.WriteLine("  Count Values: {0}", valuesToRead);

            //Input- und Outputobjekte abrufen
            PSD_Tcp_Do_RdObjCmd tmpObj3354_1 = theTcpCore.TCP_DoRdObj(9354, 1);
            // The answer packs an object address: the upper 16 bits are the index and the low 8
            // bits the subindex, with bits 8 to 15 dropped. For example, 0x12340005 gives index
            // 0x1234 and subindex 5.
            uint o = (uint)tmpObj3354_1.TheObj.Value;
            int index = (int)(o / 65536);
            int subidx = (int)(o & 0xFF);
            CH1Obj = theTcpCore.GLOBAL_PSD_GetObjFromCache(index, subidx);
            Debug.WriteLine("0x{0}.{1} : {2}", index.ToString("X4"), subidx.ToString("X2"), CH1Obj.Name);

            PSD_Tcp_Do_RdObjCmd tmpObj3354_2 = theTcpCore.TCP_DoRdObj(9354, 2);
            o = (uint)tmpObj3354_2.TheObj.Value;
            index = (int)(o / 65536);
            subidx = (int)(o & 0xFF);
            // Channel 2 is resolved the same way; channel 1 feeds smpIN and channel 2 feeds
            // smpOUT.
            CH2Obj = theTcpCore.GLOBAL_PSD_GetObjFromCache(index, subidx);
            Debug.WriteLine("  0x{0}.{1} : {2}", index.ToString("X4"), subidx.ToString("X2"), CH2Obj.Name);

            //SRD auslesen, konst in ms
            PSD_Tcp_Do_RdObjCmd tmpObj3344_4 = theTcpCore.TCP_DoRdObj(9344, 4);
            SRD = cvtInt(tmpObj3344_4.TheObj);

            Debug.WriteLine("  SDR: {0}", SRD);

            // New arrays start at zero, so any slot whose chunk is never stored stays zero.
            smpIN = new Double[valuesToRead];
            smpOUT = new Double[valuesToRead];

            //mit 2^32 multiplizieren, um die Einheit zu erhalten
            PSD_Tcp_Do_RdObjCmd tmpObj3820_32 = theTcpCore.TCP_DoRdObj(14368, 32);
            // Both exponents go through cvtInt, so an unparseable value becomes -1 and still
            // enters the factors below.
            obj3820_32 = cvtInt(tmpObj3820_32.TheObj);

            PSD_Tcp_Do_RdObjCmd tmpObj3810_32 = theTcpCore.TCP_DoRdObj(14352, 32);
            obj3810_32 = cvtInt(tmpObj3810_32.TheObj);

            //Multiplikatoren
            k_InSSA = 1;
            k_OutSSA = 1;

            eSystemNo tmpSystemNo = theOptView.TheSSA.TheSettings.SystemNo;
            try
            {
                // Example for this group: obj3810_32 = 2 gives k_InSSA = 2^(4-2)/1000 = 0.004,
                // while k_OutSSA is 2^-32 regardless of the exponents.
                if (tmpSystemNo == eSystemNo.Current2_KIN0_State4 || tmpSystemNo == eSystemNo.InternalCurrents_p461)
                {
                    //Speed (Int32)(def. rev) => Ulong => Single
                    k_OutSSA = 1 * Math.Pow(2, -32);
                    //Torque (%) => Single
                    k_InSSA = 1 * Math.Pow(2, (4 - obj3810_32)) / 1000;
                }

                // Example for this group: obj3820_32 = 0 gives k_OutSSA = 16000 / 2^32, about
                // 3.73e-6, and each step up in the exponent halves it. SystemNo values outside
                // both groups keep factors of 1.
                if (tmpSystemNo == eSystemNo.InternalTorque_p871 || tmpSystemNo == eSystemNo.MotorVoltage)
                {
                    //Out: Benutzereinheit =  1/s = rpm / 60 
                    k_OutSSA = 16000 * Math.Pow(2, (-32 - obj3820_32));
                    //Torque (%) => Single
                    k_InSSA = 1 * Math.Pow(2, (4 - obj3810_32)) / 1000;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                k_OutSSA = 1;
                k_InSSA = 1;
            }

            // Resets the write position so the chunked reads fill the new arrays from slot 0.
            theOptView.TheSSA.TheStatus.ValueArrPtr = 0;
                       
            // The math object is created once and then resized for each later measurement.
            if (theMath == null)
            {
                Debug.WriteLine("  instantiate GUI");
                theMath = theOptView.TheSSA.CreateMathe(SRD, (int)valuesToRead);
            }
            else
            {
                Debug.WriteLine("  reset GUI");
                theMath.ResetArrays(SRD, (int)valuesToRead);
            }

            theOptView.TheSSA.TheStatus.CH1_DataType = "";           
            
            theOptView.TheSSA.TheStatus.CH1_Object = OBJ_GetName(CH1Obj);
            theOptView.TheSSA.TheStatus.CH2_DataType = "";
            theOptView.TheSSA.TheStatus.CH2_Object = OBJ_GetName(CH2Obj);

            theOptView.TheSSA.TheStatus.ActionState = eSsaActionState.HasDone;
            Debug.WriteLine("_SSA    Pre Reading Values Finished");
        }

        private string OBJ_GetName(PSD_Object o)
        {
            // Formats the address as four and two hex digits; for example, index 0x1234 with
            // subindex 5 gives "0x1234.05 : name  <type>".
            return string.Format("0x{0}.{1} : {2}  <{3}>", o.Index.ToString("X4"), o.SubIndex.ToString("X2"), o.Name, o.Datatype, this.ToString());
        }

        private void SSA_StartFunction()
        {
            //3880:1 = 0 - stop
            theTcpCore.TCP_DoWrObj(9376, 1, "0");

            //Channel No.
            theTcpCore.TCP_DoWrObj(9376, 10, theOptView.ActualStatus.WorkingAxis.ToString());

            //SSA What to measure
            int ssaWhat = (int)theOptView.TheSSA.TheSettings.SystemNo;
            // The numeric value of SystemNo is sent as the measurement selector. Only the value 0
            // also sends the coupling point and the input and output object addresses below.
            theTcpCore.TCP_DoWrObj(9376, 9, ssaWhat.ToString());

            // Subindices 7, 6 and 5 receive amplitude, sample count and bandwidth number as
            // decimal strings.
            theTcpCore.TCP_DoWrObj(9376, 7, theOptView.TheSSA.TheSettings.Amplitude.ToString());
            theTcpCore.TCP_DoWrObj(9376, 6, theOptView.TheSSA.TheSettings.Samples.ToString());
            theTcpCore.TCP_DoWrObj(9376, 5, theOptView.TheSSA.TheSettings.BandWidthNo.ToString());

            if (ssaWhat == 0)
            {
                theTcpCore.TCP_DoWrObj(9376, 2, theOptView.TheSSA.TheSettings.CouplingPoint.ToString());
                theTcpCore.TCP_DoWrObj(9376, 3, theOptView.TheSSA.TheSettings.InputObjAdr);
                theTcpCore.TCP_DoWrObj(9376, 4, theOptView.TheSSA.TheSettings.OutputObjAdr);
            }

            Debug.WriteLine("_SSA  SystemNo:      " + theOptView.TheSSA.TheSettings.SystemNo.ToString());
            Debug.WriteLine("_SSA  CouplingPoint: " + theOptView.TheSSA.TheSettings.CouplingPoint.ToString());
            Debug.WriteLine("_SSA  Amplitude [%]: " + theOptView.TheSSA.TheSettings.Amplitude.ToString());
            Debug.WriteLine("_SSA  Samples:       " + theOptView.TheSSA.TheSettings.Samples.ToString());
            Debug.WriteLine("_SSA  Bandwidth:     " + theOptView.TheSSA.TheSettings.BandWidthNo.ToString());
            Debug.WriteLine("_SSA  Input obj:     " + theOptView.TheSSA.TheSettings.InputObjAdr);
            Debug.WriteLine("_SSA  Output obj:    " + theOptView.TheSSA.TheSettings.OutputObjAdr);

            //3880:1 = 1 - init data
	        theTcpCore.TCP_DoWrObj(9376, 1, "1");

            // The state becomes Running without checking the answers to the writes above.
            theOptView.TheSSA.TheStatus.ActionState = eSsaActionState.Running;
            Debug.WriteLine("_SSA    Start");
            Debug.WriteLine("");
        }
        
        /// <summary>
        /// Writing 0 to subindex 1 of object 9376 halts the measurement, and the state always
        /// returns to selectAndReady.
        /// </summary>
        private void SSA_StopFunction()
        {
            //Stop
            theTcpCore.TCP_DoWrObj(9376, 1, "0");           
            theOptView.TheSSA.TheStatus.ActionState = eSsaActionState.selectAndReady;
            Debug.WriteLine("_SSA STOPPED !!");
        }

        private bool TCP_PSD_SetChRdPtr_to(int newvalue)
        {
            // Writes newvalue to subindex 1 of object 9360 and then of object 9361, and returns
            // false at the first error answer.
            for (int i = 1; i <= 2; i++)
            {
                Debug.WriteLine(" * CH{0} RdPtr = {1}", i, newvalue);
                PSD_Tcp_Do_WrObjCmd CH1RdPtr = theTcpCore.TCP_DoWrObj(9360 + (i - 1), 1, newvalue.ToString());
                if (CH1RdPtr.AnswerError)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// GUI ticker
        /// </summary>
        /// <returns></returns>
        public bool TCP_PSD_RdScopeValues()
        {
            // Chunks never exceed 30, so the cast to byte cannot truncate.
            byte valuesThis2Read = (byte)GetNextValuesToRead();

            if (valuesThis2Read > 0)
            {
                PSD_Tcp_Do_SendFrameCmd stmRdTestChValues20 = new PSD_Tcp_Do_SendFrameCmd();
                PSD_Tcp_Do_SendFrameCmd stmRdChValues2 = new PSD_Tcp_Do_SendFrameCmd();

                // Both frames request the same chunk size, one for channel 1 and one for channel
                // 2, and they are sent one after the other.
                stmRdTestChValues20.FRAME_BuildRdScopeValuesFrame(1, CH1Obj.DataType_is_8BYTE, valuesThis2Read);
                stmRdChValues2.FRAME_BuildRdScopeValuesFrame(2, CH2Obj.DataType_is_8BYTE, valuesThis2Read);

                PSD_Tcp_Do_SendFrameCmd frameCH1 = theTcpCore.TCP_DoSendFrame(stmRdTestChValues20);
                PSD_Tcp_Do_SendFrameCmd frameCH2 = theTcpCore.TCP_DoSendFrame(stmRdChValues2);

                // Samples are stored only when both answers are valid, but the pointer advances
                // either way. A failed chunk therefore leaves its slots unchanged, and later
                // chunks stay at their proper positions.
                if (frameCH1.AnswerIsValid && frameCH2.AnswerIsValid)
                {
                    AddNewArrayValues(smpIN, theOptView.TheSSA.TheStatus.ValueArrPtr, frameCH1, CH1Obj, 1, valuesThis2Read);
                    AddNewArrayValues(smpOUT, theOptView.TheSSA.TheStatus.ValueArrPtr, frameCH2, CH2Obj, 2, valuesThis2Read);                               
                }

                theOptView.TheSSA.TheStatus.ValueArrPtr = theOptView.TheSSA.TheStatus.ValueArrPtr + valuesThis2Read;
                return true;
            }
            else
                return false;
        }

        public bool AddNewArrayValues(double[] arr, int startptr, PSD_Tcp_Do_SendFrameCmd frame, PSD_Object obj, int chno, int cnt)
        {
            // Byte 1 of the answer plus one gives the payload length, and the frame is expected to
            // total that plus 4 bytes. A mismatch only writes a debug marker, and decoding
            // continues.
            int datalen = frame.ReceiveData[1] + 1;
            if (frame.ReceivedBytes != datalen + 4)
            {
                Debug.WriteLine("*** - - - - - ***");
            }

            // The first matching type flag selects the decoder, which writes cnt values from
            // startptr onward. An object with no matching flag leaves the array untouched and
            // returns false.
            if (obj.DataType_is_DOUBLE)
            {
                for (int i = 0; i < cnt; i++)
                {
                    arr[startptr + i] = cvtDouble(frame, i);
                }
                return true;
            }

            if (obj.DataType_is_FLOAT)
            {
                for (int i = 0; i < cnt; i++)
                {
                    arr[startptr + i] = cvtSingle(frame, i);
                }
                return true;
            }

            if (obj.DataType_is_INT16)
            {
                for (int i = 0; i < cnt; i++)
                {
                    arr[startptr + i] = cvtInt16(frame, i);
                }
                return true;
            }

            if (obj.DataType_is_UINT16 || obj.DataType_is_WORD)
            {
                for (int i = 0; i < cnt; i++)
                {
                    arr[startptr + i] = cvtUInt16(frame, i);
                }
                return true;
            }

            if (obj.DataType_is_INT32)
            {
                for (int i = 0; i < cnt; i++)
                {
                    arr[startptr + i] = cvtInt32(frame, i);
                }
                return true;
            }

            if (obj.DataType_is_UINT32 || obj.DataType_is_DWORD)
            {
                for (int i = 0; i < cnt; i++)
                {
                    arr[startptr + i] = cvtUInt32(frame, i);
                }
                return true;
            }

            if (obj.DataType_is_INT64)
            {
                for (int i = 0; i < cnt; i++)
                {
                    arr[startptr + i] = cvtInt64(frame, i);
                }
                return true;
            }

            if (obj.DataType_is_UINT64 || obj.DataType_is_LWORD)
            {
                for (int i = 0; i < cnt; i++)
                {
                    arr[startptr + i] = cvtUInt64(frame, i);
                }
                return true;
            }

            if (obj.DataType_is_1BYTE)
            {
                for (int i = 0; i < cnt; i++)
                {
                    arr[startptr + i] = cvtByte(frame, i);
                }
                return true;
            }

            return false;
        }

        private double cvtInt16(PSD_Tcp_Do_SendFrameCmd frame, int cnt)
        {
            // Samples sit in 4-byte slots starting at byte 2, and a 16-bit value uses the last two
            // bytes of its slot. Sample 0 comes from bytes 4 and 5, sample 1 from bytes 8 and 9,
            // and the swap makes the first byte the high byte on little-endian hosts.
            int idx = (cnt * 4) + 2;
            byte[] tmp = new byte[2];
            tmp[1] = frame.ReceiveData[idx + 0 + 2];
            tmp[0] = frame.ReceiveData[idx + 1 + 2];

            return BitConverter.ToInt16(tmp, 0);
        }

        private double cvtUInt16(PSD_Tcp_Do_SendFrameCmd frame, int cnt)
        {
            int idx = (cnt * 4) + 2;
            byte[] tmp = new byte[2];
            tmp[1] = frame.ReceiveData[idx + 0 + 2];
            tmp[0] = frame.ReceiveData[idx + 1 + 2];

            return BitConverter.ToUInt16(tmp, 0);
        }

        private double cvtInt32(PSD_Tcp_Do_SendFrameCmd frame, int cnt)
        {
            // Sample n occupies bytes 4n+2 to 4n+5, most significant first. Reversing them into
            // tmp lets BitConverter, which reads in host order, decode the value on a
            // little-endian machine; sample 1 comes from bytes 6 to 9.
            int idx = (cnt * 4) + 2;
            byte[] tmp = new byte[4];
            tmp[3] = frame.ReceiveData[idx + 0];
            tmp[2] = frame.ReceiveData[idx + 1];
            tmp[1] = frame.ReceiveData[idx + 2];
            tmp[0] = frame.ReceiveData[idx + 3];

            return BitConverter.ToInt32(tmp, 0);
        }

        private double cvtUInt32(PSD_Tcp_Do_SendFrameCmd frame, int cnt)
        {
            int idx = (cnt * 4) + 2;
            byte[] tmp = new byte[4];
            tmp[3] = frame.ReceiveData[idx + 0];
            tmp[2] = frame.ReceiveData[idx + 1];
            tmp[1] = frame.ReceiveData[idx + 2];
            tmp[0] = frame.ReceiveData[idx + 3];

            return BitConverter.ToUInt32(tmp, 0);
        }

        private double cvtInt64(PSD_Tcp_Do_SendFrameCmd frame, int cnt)
        {
            // 64-bit samples use 8-byte slots starting at byte 2, and idx is the slot's last byte
            // (9 for sample 0, 17 for sample 1). The loop copies backwards, so the first frame
            // byte ends up most significant.
            int idx = (cnt * 8) + 9;
            byte[] tmp = new byte[8];
            for (int i = 0; i <= 7; i++)
                tmp[i] = frame.ReceiveData[idx - i];

            return BitConverter.ToInt64(tmp, 0);
        }

        private double cvtUInt64(PSD_Tcp_Do_SendFrameCmd frame, int cnt)
        {
            int idx = (cnt * 8) + 9;
            byte[] tmp = new byte[8];
            for (int i = 0; i <= 7; i++)
                tmp[i] = frame.ReceiveData[idx - i];

            return BitConverter.ToUInt64(tmp, 0);
        }

        private double cvtDouble(PSD_Tcp_Do_SendFrameCmd frame, int cnt)
        {
            // Same slot layout and byte reversal as cvtInt64, with the bytes read as an IEEE
            // double.
            int idx = (cnt * 8) + 9;
            byte[] tmp = new byte[8];
            for (int i = 0; i <= 7; i++)
                tmp[i] = frame.ReceiveData[idx - i];

            return BitConverter.ToDouble(tmp, 0);
        }

        private double cvtSingle(PSD_Tcp_Do_SendFrameCmd frame, int cnt)
        {
            // Uses the 4-byte slot starting at byte 4n+2, with idx at its last byte (5 for sample
            // 0), copied backwards like the 64-bit decoders.
            int idx = (cnt * 4) + 5;
            byte[] tmp = new byte[4];
            for (int i = 0; i <= 3; i++)
                tmp[i] = frame.ReceiveData[idx - i];

            return BitConverter.ToSingle(tmp, 0);
        }

        private double cvtByte(PSD_Tcp_Do_SendFrameCmd frame, int cnt)
        {
            // Reads the whole 4-byte slot as a signed 32-bit value, in the same way as cvtInt32.
            int idx = (cnt * 4) + 2;
            byte[] tmp = new byte[4];
            tmp[3] = frame.ReceiveData[idx + 0];
            tmp[2] = frame.ReceiveData[idx + 1];
            tmp[1] = frame.ReceiveData[idx + 2];
            tmp[0] = frame.ReceiveData[idx + 3];

            return BitConverter.ToInt32(tmp, 0);
        }

        private double cvtInt8(PSD_Tcp_Do_SendFrameCmd frame, int cnt)
        {
            // Takes only the last byte of the slot and maps 128 to 255 to negative values; for
            // example, 200 becomes -56.
            int idx = (cnt * 4) + 5;

            int tmp = frame.ReceiveData[idx];

            return (tmp > 127 ? tmp -= 256 : tmp);            
        }

        private int cvtInt(PSD_Object o)
        {
            int tmp = 0;

            // Parses the value's string form. Any failure gives -1, which callers then use as SRD
            // or as a scaling exponent.
            try
            {
                tmp = int.Parse(o.Value.ToString());
            }
            catch(Exception ex)
            {
                tmp = -1;
                Debug.WriteLine(ex.Message);
            }

            return tmp;
        }
    }
}
