/*
 * Talks to one device over TCP using a line-based ASCII protocol: each command is sent with a
 * trailing carriage return, and the reply is read up to the next carriage return. The caller
 * stores the address and port first. After that, either DO_AsciiCmd opens a connection, sends one
 * command and closes it, or the caller calls Connect, issues several DO_SendCmd calls on the open
 * socket, and ends with DisConnect. Every send replaces lastAsciiCmd, so each reply must be read
 * from it before the next command. Object reads and writes address entries by index and subindex,
 * and the higher-level helpers decode the developer-mode bit and identification data from the
 * replies.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;


namespace FenteZa
{
    public enum TimerMode
    {
        ShowSavedList01 = 1,
        ScanAgain = 2
    }

    public class LANRAVO_TcpAlib
    {
        /// <summary>
        /// Socket of the current connection. Each Connect replaces it with a new socket, and it
        /// stays set after DisConnect closes it.
        /// </summary>
        private Socket srv;
        /// <summary>
        /// Both timeouts are milliseconds for connect and receive, but IsConnected passes the
        /// connect value to Poll, which counts in microseconds.
        /// </summary>
        private int srv_ReceiveTimeOut;
        private int srv_ConnectTimeOut;
        private IPEndPoint theEndpoint;
        private string theLanravoDeviceIP;
        private int theLanravoDevicePort;
        /// <summary>
        /// Holds the command and reply of the latest DO_SendCmd. Every method that reads Answer
        /// relies on no other send happening between its send and its read.
        /// </summary>
        private PSD_AsciiCmd lastAsciiCmd;

        /// <summary>
        /// Sets a default endpoint and one-second timeouts, so Connect works before any
        /// SetTcpAdress call.
        /// </summary>
        public LANRAVO_TcpAlib()
        {
            SetTcpAdress("192.168.10.4", 44821);
            srv_ReceiveTimeOut = 1000;
            srv_ConnectTimeOut = 1000;
        }
       
        public void SetTcpAdress(string newTcpAdr)
        {
            theLanravoDeviceIP = newTcpAdr;
        }
        public void SetTcpAdress(string newTcpAdr, int newPort)
        {
            theLanravoDeviceIP = newTcpAdr;
            theLanravoDevicePort = newPort;
        }
        /// <summary>
        /// Port text that int.Parse rejects leaves the previous port unchanged.
        /// </summary>
        public void SetTcpPort(string newPort)
        {
            try
            {
                theLanravoDevicePort = int.Parse(newPort);
            }
            catch
            { }
        }
       

        public bool Connect(string lanravoDeviceIP)
        {
            theLanravoDeviceIP = lanravoDeviceIP;
            return Connect();
        }
        public bool Connect()
        {
            bool isConnected = false;
            try
            {
                srv = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                theEndpoint = new IPEndPoint(IPAddress.Parse(theLanravoDeviceIP), theLanravoDevicePort);

                // Waits at most srv_ConnectTimeOut ms for the asynchronous connect. A malformed
                // address string throws in IPAddress.Parse instead, and the catch reports that
                // through lastAsciiCmd.ErrorMessage.
                IAsyncResult result = srv.BeginConnect(theEndpoint, null, null);
                if (result.AsyncWaitHandle.WaitOne(srv_ConnectTimeOut, true) && srv.Connected)
                    isConnected = true;
            }
            catch (Exception ex)
            {
                lastAsciiCmd.ErrorMessage = string.Format("Connect {1} failed: {0}", ex.Message, theLanravoDeviceIP);
                System.Diagnostics.Debug.WriteLine(lastAsciiCmd.ErrorMessage);
            }

            return isConnected;
        }

        /// <summary>
        /// Always returns false, meaning the socket is not connected after the call.
        /// </summary>
        public bool DisConnect()
        {
            bool isConnected = false;
            if (srv != null)
                srv.Close();
            return isConnected;
        }

        /// <summary>
        /// If Poll reports the socket readable while no data is available, the peer has closed the
        /// connection, so that case returns false. Otherwise Socket.Connected decides.
        /// </summary>
        public bool IsConnected()
        {
            if (srv == null)
                return false;
            bool part1 = false;
            bool part2 = false;

            part1 = srv.Poll(srv_ConnectTimeOut, SelectMode.SelectRead);//1000，[微秒]秒
            part2 = (srv.Available == 0);            
            if ((part1 && part2))
                return false;
            else
                return srv.Connected;
        }

        /// <summary>
        /// Opens its own connection for each call, so it must not run while a socket from Connect
        /// is open: Connect would replace srv, and the earlier socket would no longer be reachable.
        /// </summary>
        public bool DO_AsciiCmd(string acmd)
        {
            if (Connect() == false)
            {
                return false;
            }
            bool ok = DO_SendCmd(acmd);
            DisConnect();
            return ok;
        }

        private int calcExecutionTime()
        {
            // Elapsed ms since the command's StartTick. Environment.TickCount wraps, but the int
            // subtraction still gives the right difference across the wrap.
            lastAsciiCmd.ExecutionTime = Environment.TickCount - lastAsciiCmd.StartTick;
            return lastAsciiCmd.ExecutionTime;
        }
        //true wenn execution time länger als receive timeout
        private bool TO_IsReceiveTimeout()
        {
            return calcExecutionTime() > srv_ReceiveTimeOut;
        }
        /// <summary>
        /// Needs an open socket from Connect. Returns true only after a carriage return ends the
        /// reply; on timeout or socket error it returns false and puts the reason in
        /// lastAsciiCmd.ErrorMessage.
        /// </summary>
        public bool DO_SendCmd(string acmd)
        {
            lastAsciiCmd = new PSD_AsciiCmd(acmd);
            bool ReplyIsTerminated = false;
            byte[] updata = new byte[1024];
            try
            {
                // Each single Receive blocks at most this long. Reaching the limit throws a
                // SocketException, which the catch below reports.
                srv.ReceiveTimeout = srv_ReceiveTimeOut;
                int len = srv.Send(convertToByteArrayCR(acmd));
                while (!ReplyIsTerminated)
                {
                    calcExecutionTime();
                    int length = srv.Receive(updata);
                    for (int i = 0; i < length; i++)
                    {
                        byte b0 = updata[i];
                        // Printable ASCII 32 to 126 builds the answer, CR (13) ends it and marks
                        // it valid, and every other byte, such as LF, is only logged. Any bytes
                        // after the CR in the same buffer are dropped.
                        if ((b0 >= 32) && (b0 <= 126))
                        {
                            lastAsciiCmd.AddAnswerByte(b0);
                        }
                        else if (b0 == 13)//end of answer
                        {
                            lastAsciiCmd.SetAnswerIsValid();
                            ReplyIsTerminated = true;
                            break; //we terminates this function
                        }
                        else
                        { System.Diagnostics.Debug.WriteLine(b0); }//nops
                    }

                    // Checked after each chunk, so a device that keeps sending without a CR is cut
                    // off once the total time passes srv_ReceiveTimeOut, even when each single
                    // Receive finishes within its own timeout.
                    if (TO_IsReceiveTimeout())
                    {
                        lastAsciiCmd.ErrorMessage = string.Format("ascii send Timeout {0}ms", lastAsciiCmd.ExecutionTime);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                lastAsciiCmd.ErrorMessage = ex.Message;
                System.Diagnostics.Debug.WriteLine(ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Sends the index in hex and the subindex in decimal, so 9480, 1 becomes O$2508.1. From
        /// subindex 10 upward this differs from the all-hex form that DO_RdObj uses.
        /// </summary>
        public bool DO_SendCmd(int index, int subindex)
        {
            string acmd = string.Format("O${0}.{1}", index.ToString("X"), subindex.ToString());
            return DO_SendCmd(acmd);
        }
            

        /// <summary>
        /// Appends the CR terminator. ASCIIEncoding turns any non-ASCII character into '?'.
        /// </summary>
        public byte[] convertToByteArrayCR(string cmd)
        {
            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
            return asciiEncoding.GetBytes(cmd + '\r');
        }
        public PSD_AsciiCmd GetLastAsciiCmd { get { return lastAsciiCmd; } }
        public string Get_TCP_IpAdr { get { return theLanravoDeviceIP; } }
        public int Get_TCP_Port { get { return theLanravoDevicePort; } }


        /// <summary>
        /// Sends both index and subindex in hex, so 0x2020, 0xA becomes O$2020.A, on a connection
        /// of its own.
        /// </summary>
        public bool DO_RdObj(int index, int subindex)
        {
            string cmd = string.Format("O${0}.{1}", index.ToString("X"), subindex.ToString("X"));
            return DO_AsciiCmd(cmd);
        }
        /// <summary>
        /// Uses the already open connection, so the caller must call Connect first.
        /// </summary>
        public bool DO_RdObj2(int index, int subindex)
        {
            return DO_SendCmd(index, subindex);
        }

        /// <summary>
        /// The value text goes after '=' unchanged, on a connection of its own.
        /// </summary>
        public bool DO_WrObj(int index, int subindex, string value)
        {
            string cmd = string.Format("O${0}.{1}={2}", index.ToString("X"), subindex.ToString("X"), value);
            return DO_AsciiCmd(cmd);
        }
        public bool DO_WrObj2(int index, int subindex, string value)
        {
            string cmd = string.Format("O${0}.{1}={2}", index.ToString("X"), subindex.ToString("X"), value);
            return DO_SendCmd(cmd);
        }

        public bool DO_HelloWorld()
        {
            return DO_AsciiCmd("_?");
        }
        public bool DO_EnaDisPrintf()
        {
            return DO_AsciiCmd("_+");
        }
        public bool DO_SystemReset()
        {
            return DO_AsciiCmd("_~");
        }
        public bool DO_EnaDisE2PromWrAccess()
        {
            return DO_AsciiCmd("_#x");
        }
        /// <summary>
        /// Read-modify-write of object 9480.1 (0x2508.1) on one connection. Enabling ORs in bit 13
        /// (0x2000); disabling masks with 0xdfff, which clears bit 13 and also every bit above 15.
        /// For example, answer 8193 with enable false writes 1. A non-numeric answer skips the
        /// write and returns false.
        /// </summary>
        public bool DO_EnaDisDeveloperMode(bool enable)
        {
            bool ret = false;
            if (!Connect())
            {
                return ret;
            }
            if (DO_RdObj2(9480, 1))
            {
                try
                {
                    uint val = uint.Parse(lastAsciiCmd.Answer);
                    if (enable)
                    {
                        val = val | 0x2000;
                    }
                    else
                    {
                        val = val & 0xdfff;
                    }

                    if (DO_WrObj2(9480, 1, val.ToString()))
                    {
                        ret = true;
                    }

                }
                catch { }
            }
            DisConnect();
            return ret;
        }

        /// <summary>
        /// Sends the plain command and then its suffixed variants on one connection. Each send
        /// overwrites lastAsciiCmd, so only the last reply, for suffix R, remains. Returns true
        /// whenever the connection opened.
        /// </summary>
        public bool DO_ObjInfo(string cmd)
        {
            if (!Connect())
            {
                return false;
            }
            if (DO_SendCmd(cmd))
            {//wert des objects
            }
            if (DO_SendCmd(cmd + "N"))
            {//Name des objects
            }
            if (DO_SendCmd(cmd + "T"))
            {//logischer data type
            }
            if (DO_SendCmd(cmd + "N"))
            {//Name des objects
            }

            if (DO_SendCmd(cmd + "F"))
            {
            }

            DO_SendCmd(cmd + "L");

            DO_SendCmd(cmd + "A");

            DO_SendCmd(cmd + "I");

            DO_SendCmd(cmd + "R");

            DisConnect();
            return true;
        }

        /// <summary>
        /// Uses DO_RdObj, which makes its own connection, so it must not be called while a Connect
        /// socket is open. Returns true when bit 13 of the parsed answer is set.
        /// </summary>
        public bool DO_IsDeveloperMode()
        {
            if (!DO_RdObj(9480, 1))
                return false;
            try
            {
                uint val = uint.Parse(lastAsciiCmd.Answer);
                return ((val & 0x2000) == 0x2000);
            }
            catch { }
            return false;
        }

        public PsdIpInfo DO_LANRAVO_DeviceIndentification(PsdIpInfo psdin)
        {
            bool ret = false;
            if (!Connect(psdin.IpAdr.ToString()))
            {
                return null;
            }
            // Fields whose read fails keep what PsdIpInfo(psdin) set. The method returns null
            // only when the connection cannot be made.
            PsdIpInfo psdipinfo = new PsdIpInfo(psdin);
            //Order code : Main.Device Identification.Product code(0x2020 subindex 0x1)
            if (DO_SendCmd(0x2020, 0x1))
            {
                psdipinfo.OrderCode = lastAsciiCmd.Answer;
            }
            //Serial number:Main.Device Identification.Serial number(0x2020 subindex0x2)
            if (DO_SendCmd(0x2020, 0x2))
            {
                psdipinfo.SerialNumber = lastAsciiCmd.Answer;
            }
            //Customer specific inscription : Main.Device Identification.Batch number (0x2020 subindex0x3)
            if (DO_SendCmd(0x2020, 0x3))
            {
            }
            if (DO_SendCmd(0x2188, 0x0))
            {
            }
            if (DO_SendCmd(0x2189, 0x0))
            {
            }

            //Host name : (0x2605 subindex 8)
            if (DO_SendCmd(0x2605, 0x8))
            {
                psdipinfo.HostName = lastAsciiCmd.Answer;
            }

            string out_value2 = "";
            // Each version word packs three bytes, printed in the order bits 16-23, bits 8-15,
            // bits 0-7, so 66051 (0x010203) becomes 1.2.3. If a read or parse fails, the bytes and
            // build text from the step before are kept, so the bootloader string can repeat the
            // firmware's numbers.
            uint big = 0;
            uint val = 0;
            uint bi1 = 0;
            uint bi2 = 0;

            //FPGA-Firwmare-Version Main.Mainboard Version(0x2020 subindex0x4)
            if (DO_SendCmd(0x2020, 0x4))
            {
                try
                {
                    big = uint.Parse(lastAsciiCmd.Answer);
                    val = big & 0xff;
                    bi1 = (big & 0xff00) >> 8;
                    bi2 = (big & 0xff0000) >> 16;
                }
                catch { }
            }
            if (DO_SendCmd(0x2020, 0x5))
            {
                out_value2 = lastAsciiCmd.Answer;
            }
            psdipinfo.FwVersion = string.Format("{0}.{1}.{2} build: {3}", bi2, bi1, val, out_value2);

            //Bootloader version: Main.Mainboard Version(0x2020 subindex0x9)
            if (DO_SendCmd(0x2020, 0x9))
            {
                try
                {
                    big = uint.Parse(lastAsciiCmd.Answer);
                    val = big & 0xff;
                    bi1 = (big & 0xff00) >> 8;
                    bi2 = (big & 0xff0000) >> 16;
                }
                catch { }
            }
            if (DO_SendCmd(0x2020, 0xA))
            {
                out_value2 = lastAsciiCmd.Answer;
            }
            psdipinfo.BlVersion = string.Format("{0}.{1}.{2} build: {3}", bi2, bi1, val, out_value2);

            if (DO_SendCmd(0x2020, 0x8))
            {
            }
            DisConnect();
            return psdipinfo;
        }
    }

}
