/*
 * Keeps the state of one TCP link to a PSD and runs commands over it. EP_Set fills SRV_EndPoint.
 * SRV_Connect2 or SRV_ConnectWithPing then pings that address, opens a new IPv4 socket in srv and
 * connects it within SRV_ConnectTimeOut. Each SRV_Send overload stamps SRV_StartTick, writes a
 * request and polls for the answer until it is complete or SRV_ReceiveTimeOut has passed, then
 * calls theTcpCore.PLC_Sleep(). SRV_DisConnect closes srv and sets it back to null unless
 * SRV_DoNotDisconnectAfterAction is set. The timeouts and the error text are shared by all of
 * these steps.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.Net.NetworkInformation;

using DorveRel;
namespace LormeVel
{
    // PSD_Tcp_MetaData deklariert
    // * die allgemeinen Daten und
    // * Daten, die für das Thread-Control benötigt werden

    public class PSD_Tcp_MetaData
   {

        // testing
        private ulong binSendFrames = 0;
        /// <summary>
        /// ResetValues sets these statistics back to their start values, and the read-only testing
        /// properties below expose them.
        /// </summary>
        private uint maxBinSendTime = 0;
        private uint meanBinSendTime = 3;
        private string maxBinCommand = "";
        private uint maxAscSendTime = 0;
        private uint lastBinTime = 0;
        private uint meanvalues = 0;
        private uint meancnt = 0;
        private int lastAscTime = 0;

        /// <summary>
        /// ResetValues sets these back to 50 and 0.
        /// </summary>
        public uint WarnLevel = 50;
        public uint WarnLevelEvents = 0;


        // srv Parameter
        public int SRV_ReceiveTimeOut;
        /// <summary>
        /// Holds the receive timeout saved by SRV_SetTmpReceiveTimeout, which
        /// SRV_ResetTmpReceiveTimeout restores.
        /// </summary>
        private int SRV_defReceiveTimeOut;
        private int SRV_recTimeOut;
        public int SRV_SendTimeOut;
        public int SRV_ConnectTimeOut;
        public int SRV_LastConnectTimeMS;

        /// <summary>
        /// While this is true, SRV_DisConnect returns without closing the socket;
        /// SRV_FORCE_DisConnect clears it.
        /// </summary>
        public bool SRV_DoNotDisconnectAfterAction;   //  do not disconnect TCP after next action=command

        //  Get IP-Adr from Camera Parameter
        public System.Net.IPEndPoint SRV_EndPoint = null;  // the EndPoint of the PSD
        public System.Net.IPEndPoint SRV_LocalPoint = null; // the EndPoint for this local PC

        /// <summary>
        /// Null while no connection exists. SRV_CreateNewSocket replaces it on every connect
        /// attempt, and SRV_DisConnect sets it back to null.
        /// </summary>
        public System.Net.Sockets.Socket srv = null;         // the TCP Socket
        private PSD_Tcp_Core theTcpCore;                     // object pointer to the PSD_Tcp_Core object

        // Dient der Time-out Überwachung in SRV_Send  --> TO_IsReceiveTimeout()
        private int SRV_StartTick = 0;                 // TCP start tick to calc receive timeout
        /// <summary>
        /// Last value computed by calc_ExecutionTime, in milliseconds since SRV_StartTick.
        /// </summary>
        private int srv_ExecutionTime = 0;

        public string SRV_AsciiAnswer = null;           // Response of ascii command

        public string SRV_ConnectErrorStr;              // Ergebnis-Text für SRV_connect(..)
        public string SRV_ConnectActionStr;

        /// <summary>
        /// Set after a successful connect; SRV_DisConnect uses it to compute SRV_LastConnectTimeMS.
        /// </summary>
        private int SRV_ConnectStartTick;
        /// <summary>
        /// PING_To_PSD fills these with the last reply and a readable result line.
        /// </summary>
        public System.Net.NetworkInformation.PingReply SRV_PingReply;
        public string SRV_PingResultText;              // Ergebnis-Text für SRV_PingWithDlg(..)

        public System.DateTime SRV_LastConnectTime;           // time of last TCP connection
        public System.DateTime SRV_LastErrorTime;             // time of last error

        // OBSOLETE //
        // Control for GUI processing
        public bool IPC_cmdAktiv = false;            // ConsolControl: is another command is in progress ?
        public bool IPC_CloseSocket = false;         // S: close socket if possible
        public rsIPCcmd IPC_cmd;                       // ipc_cmd to be processes for this obj

        // common
        private bool srv_ConnectError = false;
        /// <summary>
        /// Set by every failed step of SRV__doConnect; cleared by a successful connect or by
        /// ResetValues.
        /// </summary>
        public bool SRV_ConnectError
        { get { return srv_ConnectError; } }

        /// <summary>
        /// Only reports SRV_IsConnected(), so it is true exactly while srv exists and reports
        /// Connected.
        /// </summary>
        public bool SRV_OnlineCommandActive   // das macht eigentlich das gleiche wie die ExecModulVar
        { get { return SRV_IsConnected(); } }

        public int PLC_Sleep_ms = 0;          // Wartezeit nach jedem SPS Lesezugriff in ms
        public bool PLC_ForceSleep = false;   // erzwingen der PLC_Sleep_ms Wartezeit 

        /// <summary>
        /// Windows IP Helper SendARP: resolves DestIP to a hardware address written into pMacAddr,
        /// with PhyAddrLen giving the buffer length in and the address length out; it returns 0 on
        /// success.
        /// </summary>
        [DllImport("iphlpapi.dll", EntryPoint = "SendARP", ExactSpelling = true)]
        public static extern int SendARP(int DestIP, int SrcIP, [Out] byte[] pMacAddr, ref int PhyAddrLen);


        /// <summary>
        /// ResetValues runs first, so the timeouts are already loaded from the PSD_core defaults
        /// before the core reference is stored.
        /// </summary>
        public PSD_Tcp_MetaData(PSD_Tcp_Core thecore)
        {
            ResetValues();
            theTcpCore = thecore;
        }


        /// <summary>
        /// Besides the local counters, this drops the socket reference without closing it and
        /// copies the PLC_RD_* settings into the PLC__* fields of PSD_core. PLC__Divider_Value is
        /// copied from PLC__Divider after that field has been set, so those two lines must stay in
        /// this order.
        /// </summary>
        public void ResetValues()
        {
            IPC_cmdAktiv = false;
            binSendFrames = 0;
            maxBinSendTime = 0;
            lastBinTime = 0;
            meanBinSendTime = 3;
            meanvalues = 0;
            meancnt = 0;

            WarnLevel = 50;
            WarnLevelEvents = 0;

            srv = null;
            srv_ConnectError = false;

            SRV_ReceiveTimeOut = PSD_core.TCP_ReceiveTimeout;
            SRV_SendTimeOut = PSD_core.TCP_SendTimeout;
            SRV_ConnectTimeOut = PSD_core.TCP_ConnectTimeout;

            PSD_core.PLC__Sleep_ms = PSD_core.PLC_RD_Sleep_ms;
            PSD_core.PLC__ForceSleep = PSD_core.PLC_RD_ForceSleep;
            PSD_core.PLC__SleepIsOFF = PSD_core.PLC_RD_SleepIsOFF;
            PSD_core.PLC__Divider = PSD_core.PLC_RD_Divider;
            PSD_core.PLC__Divider_Value = PSD_core.PLC__Divider;

        }


        // Liste der Endpoints (IP+port) für jede Kamera einzeln

        // lese String: IP : Port     in einen IP-Adr Typ
        public bool EP_Set(string ipadrport)
        {
            // Skips the first two characters, removes all spaces and splits at ':'. Two characters
            // followed by "host : 1234" gives { "host", "1234" }. Any other part count returns
            // false. Input shorter than two characters throws here, outside the try.
            string[] test = ipadrport.Substring(2).Replace(" ", "").Split(':');

            if (test.Length == 2)
            {
                try
                {
                    // A port that is not a number is caught below and shown as an error.
                    // EP_Set(ip, port) catches its own errors, so an unparsable IP still returns
                    // true, and SRV_EndPoint keeps its previous value.
                    int port = int.Parse(test[1]);
                    EP_Set(test[0], port);
                    return (true);
                }
                catch (Exception ex)
                {
                    PSD_core.GUI_ShowError(ex.Message, String.Format("ERR: EP_SET {0}", ipadrport), 5);
                }
            }
            return (false);
        }

        // Endpoint set
        public void EP_Set(string ipadr, int port)
        {
            // IPAddress.Parse errors and ports outside 0..65535, which the IPEndPoint constructor
            // rejects, are both caught; SRV_EndPoint then stays unchanged.
            try
            {
                SRV_EndPoint = new IPEndPoint(IPAddress.Parse(ipadr), port);                // eine neue Endpoint Instanz

            }
            catch (Exception ex)
            {
                PSD_core.GUI_ShowError(ex.Message, String.Format("EP_SET {0}  port {1}", ipadr, port), 5);
            }
        }

        /// <summary>
        /// Saves the current timeout before replacing it. A second call before the reset overwrites
        /// the saved value with the temporary one. TO_IsReceiveTimeout reads the new value at once,
        /// but srv.ReceiveTimeout only changes for sockets created afterwards.
        /// </summary>
        public void SRV_SetTmpReceiveTimeout(int tmpReceiveTimeout)
        {
            SRV_defReceiveTimeOut = SRV_ReceiveTimeOut;
            SRV_ReceiveTimeOut = tmpReceiveTimeout;
        }

        /// <summary>
        /// If SRV_SetTmpReceiveTimeout was never called, the saved field is still 0 and the timeout
        /// becomes 0.
        /// </summary>
        public void SRV_ResetTmpReceiveTimeout()
        {
            SRV_ReceiveTimeOut = SRV_defReceiveTimeOut;
        }

        // testing
        public ulong GetBinFrameCount => binSendFrames;

        public uint LastBinaryTime => lastBinTime;

        public uint MaxBinaryTime => maxBinSendTime;

        public string LastMaxBinCmd => maxBinCommand;

        /// <summary>
        /// The mean is returned as text, not as a number.
        /// </summary>
        public string MeanBinaryTime => meanBinSendTime.ToString();

        /// <summary>
        /// Not changed anywhere in this class.
        /// </summary>
        public int ErrorCounter { get; set; } = 0;

        // SRV_* Funktionen

        // Is connected ?
        public bool SRV_IsConnected()  // hier wird geprüft, ob eine Verbindung aktiv ist
        {
            // Socket.Connected reflects the last send, receive or connect on the socket; it does
            // not probe the peer.
            if (srv == null) return (false);
            else return (srv.Connected);
        }

        // SetConnectError
        private void SRV_SetConnectError(string msg)
        {
            // Sets the error flag and the text used by SRV_GUI_ShowConnectError, and writes the
            // same text to the error log.
            srv_ConnectError = true;
            SRV_ConnectErrorStr = msg;

            PSD_core.LOG_AddErrLine("SRV Connect Error", msg);
        }



        // Connect  (ohne Ping und Error Message Box)
        private bool SRV__doConnect()
        {
            // Connects srv to SRV_EndPoint within SRV_ConnectTimeOut milliseconds. Every failed
            // step goes through SRV_SetConnectError; success clears the error state.
            bool asyncResult = false;

            if (srv == null)
            {
                SRV_SetConnectError("srv == null ! #1");
                return (asyncResult);
            }

            IAsyncResult ar;
            try
            {
                ar = srv.BeginConnect(SRV_EndPoint, null, null);      // ! but ASYNC 
                // WaitOne returns false if the attempt has not finished within the timeout. A
                // signalled handle only means the attempt ended, so the Connected check below
                // decides success.
                asyncResult = ar.AsyncWaitHandle.WaitOne(SRV_ConnectTimeOut, true);

                // für Testausgaben: bindende lokale EndPoint IP
                PSD_core.TCP_LastLocalEndpoint = srv.LocalEndPoint.ToString();
            }
            catch (Exception ex)
            {
                SRV_SetConnectError(ex.Message);
                return (asyncResult);
            }

            if (asyncResult == false)
            {
                SRV_SetConnectError("ConnectRes == false !");
                return (asyncResult);
            }

            // check if connection is valid
            if (srv == null)
            {
                SRV_SetConnectError("srv == null ! #2");
                return (asyncResult);
            }

            // At this point asyncResult is already true, so this branch returns true;
            // SRV_Connect's final SRV_IsConnected() check yields false for it.
            if (srv.Connected == false)
            {
                SRV_SetConnectError(String.Format("NOT CONNECTED: {0}", ar.ToString()));
                return (asyncResult);
            }

            // else :
            srv_ConnectError = false;
            SRV_ConnectErrorStr = "";
            return (asyncResult);
        }

        // Create a new Socket
        private void SRV_CreateNewSocket()
        {
            // A fresh IPv4 stream socket, so SRV_EndPoint must be an IPv4 address. The blocking
            // Send and Receive calls in SRV_Send use these timeouts.
            srv = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            srv.ReceiveTimeout = SRV_ReceiveTimeOut;
            srv.SendTimeout = SRV_SendTimeOut;
        }

        // wrapper for redundant connection
        public bool SRV_Connect2(string action)
        {
            // Makes up to 5 tries, or 2 when OPT_ThreadActive, sleeping i*300 ms after each
            // failure: 300+600+900+1200+1500 = 4500 ms for five failures, 900 ms for two. Each try
            // pings and may connect twice. The error dialog is attempted only once, after the last
            // try.
            int retrycnt = 5;

            if (PSD_core.WT.OPT_ThreadActive)
            { retrycnt = 2; }

            for (int i = 1; i <= retrycnt; i++)
            {
                if (SRV_Connect(action, false))
                { return (true); }

                PSD_core.PRC_Sleep(i * 300);
            }

            // ERROR CONECTION
            SRV_GUI_ShowConnectError();
            return (false);

        }


        // Connect to PSD
        private bool SRV_Connect(string action, bool showErrorDlg)
        {
            // Kept for the error dialog text.
            SRV_ConnectActionStr = action;

            if (SRV_EndPoint == null)
            {
                PSD_core.LOG_AddErrLine(String.Format("Connect: Endpoint == null ! [{0}]", action));
                return (false);
            }

            // TCP Connection needs IP to be set: SRV_EndPoint
            if (!PING_To_PSD(SRV_ConnectTimeOut))
            {    // if not wait for Answer bevor Connect()
                return (false);
            }


            SRV_CreateNewSocket();

            if (!SRV__doConnect())
            {
                // The retry uses a freshly created socket. SRV_DisConnect returns early while
                // SRV_DoNotDisconnectAfterAction is set.
                SRV_DisConnect();
                SRV_CreateNewSocket();         // !! new Socket erstellen einer anderen funktioniert nicht
                if (!SRV__doConnect())
                {
                    SRV_DisConnect();

                    if (showErrorDlg)
                    { SRV_GUI_ShowConnectError(); }

                    return (false);
                }
            }

            // Start of the connection duration that SRV_DisConnect measures.
            SRV_ConnectStartTick = Environment.TickCount;
            return (SRV_IsConnected());

        }

        // Show CONNECTION-ERROR
        private void SRV_GUI_ShowConnectError()
        {
            string outtxt1 = String.Format("TCP sock connect failed: {0}", SRV_ConnectActionStr);
            string outtxt2 = String.Format("ConnectTimeout: {0}ms", SRV_ConnectTimeOut);

            // show message only if one process has finished
            if (!IPC_cmdAktiv && !PSD_core.WT.OPT_ThreadActive)
            {
                // {0} is the line break, so the dialog body shows endpoint, timeout and last error
                // on three lines.
                string outtxt3 = String.Format("{1}{0}{2}{0}{3}", Environment.NewLine, SRV_EndPoint, outtxt2, SRV_ConnectErrorStr);

                // Shown only when neither a GUI command nor the worker thread is active; otherwise
                // the failure appears only in the log.
                theTcpCore.GUI_ShowError(outtxt1, outtxt3, 5);
            }
        }

        // DisConnect from PSD
        public void SRV_DisConnect()
        {
            if (srv == null) return;   // no connection active

            // Socket will not be closed after some special commands, which fill a large portion of data into srv.tmpBuffer 
            if (SRV_DoNotDisconnectAfterAction)
            { return; }

            try
            {
                // Close(2000) lets queued data be sent for up to 2 s before the socket closes. The
                // elapsed time uses int subtraction of TickCount values, which still gives the
                // right difference after TickCount wraps.
                srv.Close(2000);
                srv.Dispose();

                SRV_LastConnectTimeMS = Environment.TickCount - SRV_ConnectStartTick;
            }
            catch (Exception ex)
            {
                PSD_core.LOG_AddErrLine("ERR TCP_DISCONNECT ", ex.Message);
            }

            // Cleared even if closing threw, so the next connect always starts with a new socket.
            srv = null;
        }

        public void SRV_FORCE_DisConnect()
        {
            // The flag stays false afterwards, so later SRV_DisConnect calls close normally again.
            SRV_DoNotDisconnectAfterAction = false;
            SRV_DisConnect();

        }

        // Send ICMP ping from PC to PSD
        public bool PING_To_PSD(int timeout)
        {
            System.Net.NetworkInformation.Ping pingSender = new System.Net.NetworkInformation.Ping();
            // SRV_EndPoint must be set: this line is outside the try.
            string pingadr = SRV_EndPoint.Address.ToString();

            try
            {
                // Send the ping
                SRV_PingReply = pingSender.Send(pingadr, timeout);

                // Any other status, such as a timeout, falls through to the failure text, the log
                // entry and a 50 ms pause.
                if (SRV_PingReply.Status == System.Net.NetworkInformation.IPStatus.Success)
                {
                    SRV_PingResultText = String.Format("Ping to {0} OK ! {1}ms", pingadr, SRV_PingReply.RoundtripTime);
                    return (true);
                }

                // Ping "network error"
                SRV_PingResultText = String.Format("Ping failed: ->{0}  {1} Timeout: {2}", pingadr, SRV_PingReply.Status.ToString(), timeout);
            }
            catch (Exception ex)
            {
                SRV_PingResultText = String.Format("Ping ERR: ->{0}  {1} Timeout {2}", pingadr, ex.Message, timeout);
            }

            PSD_core.LOG_AddErrLine(SRV_PingResultText);
            PSD_core.PRC_Sleep(50);
            return (false);
        }


        // Connect on BOOT
        public bool SRV_ConnectWithPing(int maxWaitTime)
        {
            // Pings with a 1 s timeout until a reply arrives, more than maxWaitTime ms have
            // passed, or the user confirms an abort while CTRL+ALT is held. falseTime is
            // maxWaitTime in whole seconds for the messages, e.g. 30000 gives 30.
            int tick1 = Environment.TickCount;
            int tdif = 0;
            bool pingsuccess = false;

            int falseTime = maxWaitTime / 1000;
            int cnt = 0;
            while (!pingsuccess)
            {
                cnt++;
                tdif = Environment.TickCount - tick1;
                PSD_core.GUI_SetStatusGUI1(String.Format(" Ping[{1}] -> PSD   {0}s", tdif / 1000, cnt));

                if (PING_To_PSD(1000))
                {
                    PSD_core.GUI_SetStatusGUI1(String.Format("  ## PSD IS ALIVE ! ## {0}s ", tdif / 1000, cnt));
                    pingsuccess = true;
                    break;
                }

                tdif = Environment.TickCount - tick1;
                // Checked after the ping, so at least one ping is always sent, even when
                // maxWaitTime is 0.
                if (tdif > maxWaitTime)
                {
                    PSD_core.LOG_AddErrLine(String.Format("Maximum ping attempts reached !  {0}s", falseTime));

                    PSD_core.GUI_ResetStatus();
                    return (false);
                }

                if (PSD_core.KEY_CTRL_ALT_pressed)
                {
                    if (PSD_core.GUI_ShowConfirmation(String.Format("Do you want to terminate current Ping process ?"), "" + Environment.NewLine + String.Format("Try to Ping PSD max Time : {0}s", falseTime)) == DialogResult.Yes)
                    {
                        PSD_core.GUI_ResetStatus();
                        return (false);
                    }
                }
            }

            // SRV_Connect pings once more with SRV_ConnectTimeOut before opening the socket, and
            // shows no dialog on failure.
            PSD_core.GUI_ResetStatus();

            // after succesful Ping => connect
            return (SRV_Connect("SRV_ConnectWithPing", false));

        }


        // Dient der Time-out Überwachung in SRV_Send  --> TO_IsReceiveTimeout()
        private int calc_ExecutionTime()
        {
            // SRV_StartTick is set at the start of most SRV_Send overloads; a write command with a
            // null frame leaves it unchanged.
            srv_ExecutionTime = Environment.TickCount - SRV_StartTick;
            return srv_ExecutionTime;
        }

        private bool TO_IsReceiveTimeout()
        {
            // Strictly greater, and SRV_ReceiveTimeOut is read on every call, so a temporary
            // timeout applies at once.
            return (calc_ExecutionTime() > SRV_ReceiveTimeOut);
        }


        // SRV_SEND für ASCII-Commands
        public bool SRV_Send(PSD_Tcp_Do_AsciiCmd acmd)
        {
            // Answer is cleared first, so it only ever holds text from this exchange.
            SRV_StartTick = Environment.TickCount;
            acmd.Answer = "";

            // Send Response
            int recbts = 0;
            bool contreceive = false;
            bool validStringReceived = false;
            byte[] askdata = new byte[1024];

            try
            {
                // recbts first holds the byte count sent and is then reused for received counts.
                // If srv is null, the exception lands in the catch below and the method returns
                // false.
                recbts = srv.Send(PSD_core.ToByteArrayCR(acmd.Cmd));

                while (!contreceive)
                {
                    // Blocks for up to srv.ReceiveTimeout; a socket timeout throws into the catch.
                    // A return of 0 adds nothing, and the loop goes on until TO_IsReceiveTimeout.
                    recbts = srv.Receive(askdata);
                    for (int i = 0; i < recbts; i++)
                    {
                        byte b = askdata[i];
                        // CR wird im String Result ergänzt, deshalb hier nur ascii Bereich einlesen
                        if ((b >= 0x20) && (b <= 0x7E))
                        {
                            acmd.Answer += ((char)b).ToString();
                        }
                        else if (b == (byte)0x0d)  //  ASCII Command received ? 
                        {
                            // A second CR in the same buffer calls SetAnswerIsValid again with a
                            // later time.
                            contreceive = true;
                            validStringReceived = true;

                            acmd.SetAnswerIsValid(calc_ExecutionTime());
                        }
                    }

                    // no happy end: receive timeout
                    if (TO_IsReceiveTimeout())
                    {
                        acmd.ExecutionTime = calc_ExecutionTime();
                        acmd.ErrorMessage = String.Format("ascii send Timeout {0}ms answer={1}", acmd.ExecutionTime.ToString(), acmd.Answer);
                        PSD_core.LOG_AddErrLine(acmd.ErrorMessage);

                        contreceive = true;
                    }

                }
            }
            catch (Exception ex)
            {
                // Leaves validStringReceived false, so the caller gets false along with the
                // exception text.
                acmd.ErrorMessage = ex.Message;
                PSD_core.LOG_AddErrLine(ex.Message);
            }


            // Runs after every exchange, including failed ones, before the result is returned.
            theTcpCore.PLC_Sleep();
            return (validStringReceived);
        }

        // SRV_SEND read object  PSD_Tcp_Do_RdObjCmd
        public bool SRV_Send(PSD_Tcp_Do_RdObjCmd rdobj)
        {
            // SetAnswer receives from srv itself and returns true once it accepts a complete
            // answer; until then this loop keeps calling it until TO_IsReceiveTimeout.
            SRV_StartTick = Environment.TickCount;

            // Send Response
            bool contSend = false;
            bool allOK = false;

            try
            {
                // Send BuildCmd
                rdobj.SendedBytes = srv.Send(rdobj.SendFrame.array);

                while (!contSend)
                {
                    if (rdobj.SetAnswer(srv))
                    {
                        contSend = true;
                        allOK = true;
                    }
                    // Timeout ? Abbruch
                    else if (TO_IsReceiveTimeout())
                    {
                        // A timeout is reported as ERR_SendFtoPSD; a socket exception below as
                        // ERR_SendTCP_B.
                        rdobj.ErrorNo = PSD_core.ERR_SendFtoPSD;
                        rdobj.ExecutionTime = calc_ExecutionTime();
                        rdobj.ErrorMessage = String.Format("Send {0} Timeout {1}ms", rdobj.RdObjStr, rdobj.ExecutionTime);
                        PSD_core.LOG_AddErrLine(rdobj.ErrorMessage);

                        contSend = true;
                    }
                }
            }
            catch (Exception ex)
            {
                rdobj.ErrorMessage = String.Format("{0} {1}", rdobj.RdObjStr, ex.Message);
                rdobj.ErrorNo = PSD_core.ERR_SendTCP_B;

                PSD_core.LOG_AddErrLine(rdobj.ErrorMessage);
                // Read errors also open an error dialog, which the other overloads do not.
                PSD_core.GUI_ShowError(rdobj.RdObjStr, ex.Message, 3);
            }

            // Overwrites the value set on timeout with a slightly later reading, so ExecutionTime
            // always covers the whole call.
            rdobj.ExecutionTime = calc_ExecutionTime();
            theTcpCore.PLC_Sleep();

            return (allOK);
        }

        // SRV_SEND write object  PSD_Tcp_Do_WrObjCmd
        public bool SRV_Send(PSD_Tcp_Do_WrObjCmd wrobj)
        {
            bool contSend = false;  // fortsetzen nach send, wenn empfang abgeschlossen : 
            bool allOK = false;

            // Returns before the start tick, the send and PLC_Sleep, with ExecutionTime 0 and
            // ERR_SndFrmCtrlM.
            if (wrobj.SendFrame.array == null)
            {
                wrobj.ErrorNo = PSD_core.ERR_SndFrmCtrlM;
                wrobj.ExecutionTime = 0;
                wrobj.ErrorMessage = String.Format($"Sendframe = null ");
                return (allOK);
            }

            SRV_StartTick = Environment.TickCount;

            try
            {
                // Send BuildCmd
                wrobj.SendedBytes = srv.Send(wrobj.SendFrame.array);

                while (!contSend)
                {
                    if (wrobj.SetAnswer(srv))
                    {
                        contSend = true;
                        allOK = true;

                    }
                    // Timeout ? Abbruch
                    else if (TO_IsReceiveTimeout())
                    {
                        wrobj.ErrorNo = PSD_core.ERR_SendFtoPSD;
                        wrobj.ExecutionTime = calc_ExecutionTime();
                        wrobj.ErrorMessage = String.Format("Timeout {0}ms", wrobj.ExecutionTime);
                        // The object text is logged next to the timeout message.
                        PSD_core.LOG_AddErrLine(wrobj.ErrorMessage, wrobj.WrObjStr);

                        contSend = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and stored in the object only; no dialog is shown.
                PSD_core.LOG_AddErrLine(ex.Message, wrobj.WrObjStr);
                wrobj.ErrorMessage = ex.Message;
                wrobj.ErrorNo = PSD_core.ERR_SendTCP_B;

            }

            wrobj.ExecutionTime = calc_ExecutionTime();
            theTcpCore.PLC_Sleep();

            return (allOK);
        }





        // SRV_SEND für Send-Frames  (Ausgang,IO,MUX,Trigger)
        public bool SRV_Send(PSD_Tcp_Do_SendFrameCmd sfcmd)
        {
            // Sends Bytes2Send and waits for SetAnswer in the same way as the object commands.
            SRV_StartTick = Environment.TickCount;

            // Send Response
            bool contSend = false;  // fortsetzen nach send, wenn empfang abgeschlossen : 
            bool allOK = false;

            try
            {
                sfcmd.SendedBytes = srv.Send(sfcmd.Bytes2Send);

                while (!contSend)
                {
                    if (sfcmd.SetAnswer(srv))
                    {
                        contSend = true;
                        allOK = true;
                    }
                    // Timeout ? Abbruch
                    else if (TO_IsReceiveTimeout())
                    {
                        sfcmd.ErrorNo = PSD_core.ERR_SendFtoPSD;
                        sfcmd.ExecutionTime = calc_ExecutionTime();
                        sfcmd.ErrorMessage = String.Format("Send frame timeout {0}ms", sfcmd.ExecutionTime);
                        PSD_core.LOG_AddErrLine(sfcmd.ErrorMessage);

                        contSend = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Only logged: ErrorNo and ErrorMessage are left unchanged, and ExecutionTime is
                // set only on a timeout.
                PSD_core.LOG_AddErrLine("Send frame", ex.Message);
            }

            theTcpCore.PLC_Sleep();

            return (allOK);
        }
    }
}
