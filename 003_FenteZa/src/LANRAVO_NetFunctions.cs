/*
 * Finds devices on a local IPv4 subnet by checking each address's hardware (MAC) address against a
 * fixed prefix. NET_BuildIpAdrRang builds the list of candidate addresses. NET_DoPing pings one
 * address and, if the ping succeeds, looks up its MAC address through the Windows SendARP call
 * before applying the prefix test. NET_DoPing2 skips the ping and decides from the ARP lookup
 * alone. Matches come back as PsdIpInfo objects; misses and errors come back as null, and a
 * separate path writes averaged ping round-trip times to the debug output.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace FenteZa
{
    public class LANRAVO_NetFunctions
    {
        [DllImport("iphlpapi.dll", ExactSpelling = true)]
        public static extern int SendARP(int DestIP, int SrcIP, [Out] byte[] pMacAddr, ref int PhyAddrLen);

        public delegate void BtnPressed(string message);
        /// <summary>
        /// Record for one device: its address and MAC text, the local interface it was reached
        /// through, and its reply time.
        /// </summary>
        public struct LANRAVO_NetDevice
        {
            public IPAddress IpAdr;
            public string MacId;
            public string OrderCode;
            public string Remark;
            public bool Valid;
            public long RoundTripTime;
            public IPAddress InterfaceIpAdr;
            public string InterfaceStr;
        }
        /// <summary>
        /// Compares, case-sensitively, against the start of the dash-separated uppercase text that
        /// BitConverter.ToString produces. Null or empty input gives false.
        /// </summary>
        public static bool CHECK_IsLANRAVO_MacId(string MacId)
        {
            if (string.IsNullOrEmpty(MacId))
                return false;

            if (MacId.StartsWith("00-0D-AB"))
                return true;            
            return false;
        }
        public static string NET_getMACadr(IPAddress ip)
        {
            try
            {
                // Six bytes give text in the form AA-BB-CC-DD-EE-FF, which is the form
                // CHECK_IsLANRAVO_MacId compares against.
                byte[] macAddr = new byte[6];
                int macAddrLength = macAddr.Length;
                // (int)ip.Address gives the IPv4 address in the byte order SendARP takes, and a
                // source of 0 leaves the choice of interface to Windows. An IPv6 address makes the
                // Address property throw, and the catch turns that into an empty string.
                int retVal = SendARP((int)ip.Address, 0, macAddr, ref macAddrLength);
                string macAddress = BitConverter.ToString(macAddr, 0, 6);
                return macAddress;
            }
            catch (Exception) { }
            return "";
        }

        /// <summary>
        /// Returns null if the ping fails, times out or throws, or if the replying device's MAC
        /// lacks the prefix. The reply's own RoundtripTime goes into the result, not the tick
        /// difference.
        /// </summary>
        public static PsdIpInfo NET_DoPing(IPAddress ipadr, int timeout)
        {
            Ping pingSender = new Ping();
            PingReply reply;
            int ExecutionTime = Environment.TickCount;
            try
            {
                reply = pingSender.Send(ipadr, timeout);
                if (reply.Status == IPStatus.Success)
                {
                    ExecutionTime = Environment.TickCount - ExecutionTime;
                    string MacId = NET_getMACadr(ipadr);
                    if (CHECK_IsLANRAVO_MacId(MacId))
                    {
                        PsdIpInfo psdip = new PsdIpInfo(ipadr, MacId, reply.RoundtripTime);
                        return psdip;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Decides from the ARP lookup alone, with no ping sent, so the recorded round-trip time is
        /// 0.
        /// </summary>
        public static PsdIpInfo NET_DoPing2(IPAddress ipadr, int timeout)
        {
            Ping pingSender = new Ping();
            PingReply reply;
            int ExecutionTime = Environment.TickCount;
            try
            {
                string MacId = NET_getMACadr(ipadr);
                if (CHECK_IsLANRAVO_MacId(MacId))
                {
                    PsdIpInfo psdip = new PsdIpInfo(ipadr, MacId, 0);
                    return psdip;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
            }
            return null;
        }



        /// <summary>
        /// Pings each address ten times in parallel and writes the address and its mean round-trip
        /// time to the debug output.
        /// </summary>
        public static List<LANRAVO_NetDevice> NET_getPSDdevicelist(List<IPAddress> ipadrs)
        {
            List<LANRAVO_NetDevice> lpsddevice = new List<LANRAVO_NetDevice>();
            double ct ;
            foreach (IPAddress ipadr in ipadrs)
            {
                ct = AverageRoundTripTime(ipadr, 10);
                System.Diagnostics.Debug.WriteLine(ipadr.ToString() + " " + ct.ToString());
            }
            return lpsddevice;
        }
        static double AverageRoundTripTime(IPAddress ipadr, int sampleSize)
        {
            var values = new ConcurrentBag<double>();
            // The samples run on the thread pool, so a thread-safe ConcurrentBag collects them. An
            // exception in any Ping call comes out of Parallel.For as an AggregateException.
            Parallel.For(0, sampleSize, (x, y) =>
                   values.Add(Ping(ipadr)));
            // Divides by sampleSize, not by the number of successful replies, and a failed ping
            // reports RoundtripTime 0. For example, replies of 4, 4 and 0 ms over three samples
            // give 2.67.
            return values.Sum(x => x) / sampleSize;
        }
        static double Ping(IPAddress ipadr)
        {
            var reply = new Ping().Send(ipadr);
            if (reply != null)
                return reply.RoundtripTime;
            throw new Exception("denied");
        }


        /// <summary>
        /// Appends each number from ipStart to ipEnd, inclusive, as the last octet: prefix P with
        /// 1..3 gives P.1, P.2 and P.3. If ipStart is above ipEnd the list is empty, and an octet
        /// over 255 makes IPAddress.Parse throw.
        /// </summary>
        public static List<IPAddress> NET_BuildIpAdrRang(string _xxx_xxx_xxx, int ipStart, int ipEnd)
        {
            List<IPAddress> lips = new List<IPAddress>();
            string strip;
            for (int i = ipStart; i <= ipEnd; i++)
            {
                strip = _xxx_xxx_xxx + "." + i.ToString();
                lips.Add(IPAddress.Parse(strip));
            }
            return lips;
        }
    }
}
