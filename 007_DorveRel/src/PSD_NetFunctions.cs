/*
 * Pings a device, looks up its MAC address through ARP and reports the outcome as text or in
 * message boxes. NET_DoPing sends the echo, stores the reply in the static PingResult and, on
 * success, fills a PSD_NetDevice with the MAC from NET_getMACadr and the round-trip time.
 * PING_GetResult formats whichever reply was stored last, from any thread. NET_DoPingGUI runs up
 * to two attempts on a worker thread and waits for it before returning.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using System.Diagnostics;
using System.Net.NetworkInformation;


namespace DorveRel
{
    /// <summary>
    /// contains some functions to ping, get ip- and macadr
    /// </summary>
    public class PSD_NetFunctions
    {

        #region GetMacByIp
        /// <summary>
        /// WINDLL Function to get the MAC address
        /// </summary>
        /// <param name="DestIP"></param>
        /// <param name="SrcIP"></param>
        /// <param name="pMacAddr"></param>
        /// <param name="PhyAddrLen"></param>
        /// <returns></returns>
        [DllImport("iphlpapi.dll", ExactSpelling = true)]
        public static extern int SendARP(int DestIP, int SrcIP, [Out] byte[] pMacAddr, ref int PhyAddrLen);

        /// <summary>
        /// Gets MacId of Device with known IP-Adress
        /// </summary>
        /// <param name="ip">IP-Adress</param>
        /// <returns></returns>
        public static string NET_getMACadr(IPAddress ip)
            {
            try
                {
                byte[] macAddr = new byte[6];
                int macAddrLen = macAddr.Length;
                // The IPv4 address bytes are passed as one int in their original byte order, and a
                // source of 0 leaves the choice of interface to the system.
                int b = SendARP(BitConverter.ToInt32(ip.GetAddressBytes(), 0), 0, macAddr, ref macAddrLen);
                // The six bytes become hyphen-separated hex pairs, e.g. 00,1A,2B,3C,4D,5E gives
                // "00-1A-2B-3C-4D-5E".
                string macAddress = BitConverter.ToString(macAddr, 0, 6);
                return macAddress;
                }
            catch (Exception)
                {
                // Any exception, e.g. from a null ip, gives an empty string instead of
                // propagating.
                return "";
                }
            }

        #endregion

        #region Ping management
        /// <summary>
        /// Stores results of a ping request
        /// </summary>
        private static PingReply PingResult = null;
        /// <summary>
        /// Returns a string representation of ping result
        /// </summary>
        /// <param name="ipa"></param>
        /// <param name="newline"></param>
        /// <returns></returns>
        public static string PING_GetResult(IPAddress ipa, bool newline)
            {
            if (ipa == null) return "n/a";
            // PingResult stays null until the first Send returns; if a later Send throws, the
            // earlier reply remains and is reported.
            if (PingResult == null)
                {
                return "n/a";
                }
            string ret = "";
            string e = "";
            if (newline) { e = Environment.NewLine; };
            ret = string.Format("PING {0} {3} result: {1}   rt: {2}ms",
                                ipa.ToString(), PingResult.Status.ToString(), PingResult.RoundtripTime, e);
            return ret;
            }
        #endregion

        #region New Pinging
        /// <summary>
        /// Pings the device in a separate thread and shows the result
        /// </summary>
        /// <param name="ipadr"></param>
        public static void NET_DoPingGUI(IPAddress ipadr)
            {
            ThreadStart parentThread = new ThreadStart(() => { NET__DoPingGUI(ipadr); });
            Thread XX = new Thread(parentThread);
            XX.Start();
            // The caller spins here until both ping attempts and the message box call on the
            // worker thread have returned.
            while (XX.IsAlive)
                {
                }
            }

        static void NET__GuiShowResult(PSD_NetDevice pnd)
            {
            string titel = "Device Responds !";
            string con = string.Format("IP:     {1}{0}MacID: {2}{0}Roundtriptime: {3}ms", Environment.NewLine,
                                       pnd.IpAdr.ToString(), pnd.MacId, pnd.RoundTripTime);
            PSD_core.GUI_ShowInformation(titel, con, 5);
            }

        static void NET__DoPingGUI(IPAddress ipadr)
            {
            PSD_NetDevice pnd = NET_DoPing(ipadr, 3000);
            // A second attempt uses the same 3000 ms timeout, so an unreachable device takes up to
            // about six seconds.
            if (!pnd.Valid)
                {
                pnd = NET_DoPing(ipadr, 3000);
                }
            if (pnd.Valid)
                {
                NET__GuiShowResult(pnd);
                }
            else
                {
                // The appended status text comes from the shared PingResult, normally the second
                // attempt's reply.
                string con = string.Format("{1}{0}{2}", Environment.NewLine, "No device responds after two attempts",PING_GetResult(ipadr,true));
                PSD_core.GUI_ShowError(ipadr.ToString(), con,5);
                }
            }

        public static PSD_NetDevice NET_DoPing(IPAddress ipadr, int timeout)
            {
            Ping p = new Ping();
            PSD_NetDevice ret = new PSD_NetDevice();
            ret.IpAdr = ipadr;
            ret.Valid = false;
            try
                {
                // Kept in the static field so PING_GetResult can format it later.
                PingResult = p.Send(ipadr, timeout);
                if (PingResult.Status == IPStatus.Success)
                    {
                    // The MAC is only resolved for devices that answered; otherwise MacId stays
                    // null.
                    ret.MacId = NET_getMACadr(ret.IpAdr);
                    ret.RoundTripTime = PingResult.RoundtripTime;
                    ret.Valid = true;
                    }
                else
                    {
                    Debug.WriteLine(PING_GetResult(ret.IpAdr, true));
                    }
                }
            catch (Exception h)
                {
                // On an exception Valid stays false and the message is kept in Remark for the
                // caller.
                ret.Remark = h.Message;
                }
            return ret;
            }

        /// <summary>
        /// PsdDevice struct
        /// </summary>
        public struct PSD_NetDevice
            {
            public IPAddress IpAdr;
            public string MacId;
            public string OrderCode;
            public string Remark;
            public bool Valid;
            /// <summary>
            /// Milliseconds, copied from PingReply.RoundtripTime.
            /// </summary>
            public long RoundTripTime;
            public IPAddress InterfaceIpAdr;
            public string InterfaceStr;
            }

        #endregion

    }
}
