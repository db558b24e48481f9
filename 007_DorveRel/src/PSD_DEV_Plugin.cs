/*
 * Holds one CODESYS plugin device: its fixed EtherCAT id, axis count, caption and description,
 * plus its EoE network settings. Settings arrive as id/value string pairs through
 * TcpEoE_SetParameter, which matches the numeric id and stores the value in a bool, a string or a
 * byte array. Byte values are parsed by HexConvert from a bracketed list of 16#-prefixed hex
 * items. The getters render those arrays back either in the same 16# list form through Byte2Str or
 * as dotted decimal text through Byte2IpStr. CodesysStatus and the nested parameter struct only
 * hold values that callers fill and read.
 */
using System;
using System.Linq;

namespace DorveRel
{
    /// <summary>
    /// Class for codesys plugin
    /// </summary>
    public class PSD_DEV_Plugin
    {
        /// <summary>
        /// Klasse TcpEoeParams
        /// </summary>
        public PSD_TcpEoe_Params TcpEoeParams;

        /// <summary>
        /// Codesys Status
        /// </summary>
        public struct CODESYS_Status
        {
            public uint ApplicationState; // 1 = run, 2 = stop
            public string PAC_IP;
            public bool IsLoggedIn;       // CODESYS_ISLOGGEDON
            public bool OPT_NeedsShutdown;  // OPTION - RUNTIME SHUTSDOWN

            /// <summary>
            /// Each of these two tests a single code, so a state of 0 or any unknown value makes
            /// both of them false.
            /// </summary>
            public bool ApplicationRunning { get { return ApplicationState == 0x01; } }
            public bool ApplicationStopped { get { return ApplicationState == 0x02; } }
            /// <summary>
            /// Setup may start when the state is 0 or 2 (stopped); running (1) and any other value
            /// give false.
            /// </summary>
            public bool SetupModeCanStart
            {
                get
                {
                    if (ApplicationState == 0x00) return true;
                    if (ApplicationState == 0x02) return true;
                    return false;
                }
            }
        }

        /// <summary>
        /// Codesys-Status
        /// </summary>
        public CODESYS_Status CodesysStatus;

        /// <summary>
        /// These four values are set only by the constructor and exposed only through getters, so
        /// they do not change during the object's life.
        /// </summary>
        private int ethercatID;       // EtherCat ID
        private int axisCnt;          // configured CODESYS - AxisCnt
        private string codesysCaption;   // CODESYS Caption
        private string codesysDescription; // CODESYS Description

        /// <summary>
        /// Eoe enabled
        /// </summary>
        public bool EoE_enabled;

        /// <summary>
        /// Eoe check status
        /// </summary>
        public bool EoE_IPPortenabled;

        private byte[] EoE_IpAdress;
        private byte[] EoE_SubnetMask;
        private byte[] EoE_DefaultGateway;
        private byte[] EoE_DNSServer;
        private byte[] EoE_VirtualMacID;

        // EoE-Parameter
        private long idEoeEnabled = 1611726848;       // 0x60110000
        /// <summary>
        /// These ids, together with idEoeEnabled above, are matched exactly in TcpEoE_SetParameter;
        /// each one selects the field that receives a string value, and any other id makes that
        /// method return false.
        /// </summary>
        private long idEoEVirtualMacId = 1611726849;  // 0x60110001
        private long idIpPortEnabled = 1611726850;    // 0x60110002
        private long idEoEIpAddress = 1611726864;     // 0x60110010
        private long idEoESubNetMask = 1611726865;    // 0x60110011
        private long idEoEDefaultGateway = 1611726866;// 0x60110012
        private long idEoEDNSServer = 1611726867;     // 0x60110013
        private long idEoEDNSName = 1611726868;       // 0x60110014

        /// <summary>
        /// EoE Paramter
        /// </summary>
        public struct PSD_TcpEoe_Params
        {
            /// <summary>
            /// Plain value holder; nothing in this class writes these fields, so the caller
            /// supplies their contents.
            /// </summary>
            public bool EoeEnabled;
            public string VirtualMacId;
            public bool IpPortEnabled;
            public string IpAddress;
            public string SubNetMask;
            public string DefaultGateway;
            public string DnsServer;
            public string DnsName;

            public bool IsEoeOnline;

            /// <summary>
            /// Prueft ob der PAC IpAdress gesetzt ist, oder
            /// ob IP 192.168.10.2 verwendet werden soll
            /// </summary>
            /// <returns></returns>
            public string Get_IpAdress()
            {
                // A null or empty IpAddress falls back to the fixed default, so this method never
                // returns an empty string.
                if (string.IsNullOrEmpty(this.IpAddress))
                {
                    return "192.168.10.2";
                }
                else
                    return this.IpAddress;
            }

        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="ethercatid">EtherCat ID-Nummer (bei bestimmten Referenzmaschinen notwendig)</param>
        /// <param name="axiscnt"></param>
        /// <param name="caption"></param>
        /// <param name="desc"></param>
        public PSD_DEV_Plugin(int ethercatid, int axiscnt, string caption, string desc)
        {
            // Only the identity values are stored here; the EoE flags stay false and the EoE
            // arrays stay null until TcpEoE_SetParameter sets them.
            this.ethercatID = ethercatid;
            this.codesysCaption = caption;
            this.codesysDescription = desc;
            this.axisCnt = axiscnt;
        }

        /// <summary>
        /// EtherCat ID holen
        /// </summary>
        public int EtherCatID
        {
            // Returns the same field as CODESYS__EtherCatID.
            get { return this.ethercatID; }
        }

        /// <summary>
        /// EtherCat EoE enabled
        /// </summary>
        public string EoEEnabled
        {
            // bool.ToString gives "True" or "False". TcpEoE_SetParameter lower-cases its input
            // before the check, so this text can be passed back to it unchanged.
            get { return this.EoE_enabled.ToString(); }
        }

        /// <summary>
        /// EtherCat EoE Virtual MAC-ID
        /// </summary>
        public string EoEVirtualMACID
        {
            // Gives the bracketed 16# form that HexConvert parses, so the value round-trips;
            // {0x00,0x40} becomes "[16#00,16#40]".
            get { return Byte2Str(this.EoE_VirtualMacID); }
        }

        /// <summary>
        /// EtherCat EoE IPPort enabled
        /// </summary>
        public string EoEIPPortEnabled
        {
            get { return this.EoE_IPPortenabled.ToString(); }
        }

        /// <summary>
        /// EtherCat EoE IP-Adress
        /// </summary>
        public string EoEIpAddress
        {
            get { return Byte2Str(this.EoE_IpAdress); }
        }

        /// <summary>
        /// EtherCat EoE SubnetMask
        /// </summary>
        public string EoESubnetMask
        {
            get { return Byte2Str(this.EoE_SubnetMask); }
        }

        /// <summary>
        /// EtherCat EoE DefaultGateway
        /// </summary>
        public string EoEDefaultGateway
        {
            get { return Byte2Str(this.EoE_DefaultGateway); }
        }

        /// <summary>
        /// EtherCat EoE DNSServer
        /// </summary>
        public string EoEDNSServer
        {
            get { return Byte2Str(this.EoE_DNSServer); }
        }

        /// <summary>
        /// EtherCat EoE DNSName
        /// </summary>
        public string EoEDNSName { get; set; }

        /// <summary>
        /// Writes every byte except the last with a trailing comma, then the last byte without one,
        /// so no separator trails. For example, {192,168} gives "[16#C0,16#A8]".
        /// </summary>
        private string Byte2Str(byte[] b)
        {
            if (b == null)
                return "";

            int cnt = b.Count() - 1;
            string bytestr = "";

            for (int i = 0; i < cnt; i++)
            {
                bytestr += string.Format("16#{0},", b[i].ToString("X2"));
            }
            bytestr += string.Format("16#{0}", b[cnt].ToString("X2"));

            return "[" + bytestr + "]";
        }

        /// <summary>
        /// Byte string to IP-string
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        public string Byte2IpStr(byte[] b)
        {
            string ip = "0.0.0.0";

            if (b == null)
                return ip;

            try
            {
                ip = string.Format("{0}.{1}.{2}.{3}", b[0].ToString(), b[1].ToString(), b[2].ToString(), b[3].ToString());
            }
            catch
            {
                ip = "0.0.0.0";
            }

            return ip;
        }


        private byte[] IPnew(byte b0, byte b1, byte b2, byte b3)
        {
            byte[] b = new byte[4];

            b[0] = b0;
            b[1] = b1;
            b[2] = b2;
            b[3] = b3;

            return b;
        }

        private byte[] MACIDnew(byte b0, byte b1, byte b2, byte b3, byte b4, byte b5)
        {
            byte[] b = new byte[6];

            b[0] = b0;
            b[1] = b1;
            b[2] = b2;
            b[3] = b3;
            b[4] = b4;
            b[5] = b5;

            return b;
        }

        private bool byteArrayIsZeroOrNull(byte[] ba)
        {
            if (ba == null)
                return true;

            int cnt = 0;
            foreach (byte b in ba)
            {
                if (b == 0)
                    cnt++;
            }
            if (cnt == 4)
                return true;

            return false;
        }


        /// <summary>
        /// EtherCat EoE IP-Adress
        /// </summary>
        public string EoE__IPaddress
        {
            // These double-underscore getters show the same arrays as the EoE getters above, but
            // as dotted decimal text rather than as a 16# list.
            get { return Byte2IpStr(this.EoE_IpAdress);  }
        }

        /// <summary>
        /// EtherCat EoE SubnetMask
        /// </summary>
        public string EoE__SubnetMask
        {
            get { return Byte2IpStr(this.EoE_SubnetMask); }
        }

        /// <summary>
        /// EtherCat EoE DefaultGateway
        /// </summary>
        public string EoE__DefaultGateway
        {
            get { return Byte2IpStr(this.EoE_DefaultGateway); }
        }

        /// <summary>
        /// EtherCat EoE DNSServer
        /// </summary>
        public string EoE__DNS_Server
        {
            get { return Byte2IpStr(this.EoE_DNSServer); }
        }

        /// <summary>
        /// Codesys Caption
        /// </summary>
        public string CODESYS__Caption
        {
            get { return this.codesysCaption; }
        }

        /// <summary>
        /// Codesys Description
        /// </summary>
        public string CODESYS__Description
        {
            get { return this.codesysDescription; }
        }

        /// <summary>
        /// EtherCat EtherCatID
        /// </summary>
        public int CODESYS__EtherCatID
        {
            get { return this.ethercatID; }
        }

        /// <summary>
        /// EtherCat AxisCnt
        /// </summary>
        public int CODESYS__AxisCnt
        {
            // The axis count is returned exactly as it was passed to the constructor; nothing here
            // checks its range.
            get { return this.axisCnt; }
        }

        /// <summary>
        /// EoE-Parameters setzen
        /// </summary>
        /// <param name="id"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool TcpEoE_SetParameter(long id, string value)
        {
            // The ids are tested in turn, and the first match stores the value and returns true. A
            // flag becomes true only when the lower-cased text starts with "true", so "TRUE" or
            // "true1" set it, while "1" or "yes" clear it.
            if (id == idEoeEnabled)
            {
                this.EoE_enabled = value.ToLower().StartsWith("true");
                return true;
            }
            else if (id == idEoEVirtualMacId)
            {
                // The array length follows the number of comma-separated items in the text, not a
                // fixed 4 or 6, so the IP getters then read only its first four bytes.
                this.EoE_VirtualMacID = this.HexConvert(value);
                return true;
            }
            else if (id == idIpPortEnabled)
            {
                this.EoE_IPPortenabled = value.ToLower().StartsWith("true");
                return true;
            }
            else if (id == idEoEIpAddress)
            {
                this.EoE_IpAdress = this.HexConvert(value);
                return true;
            }
            else if (id == idEoESubNetMask)
            {
                this.EoE_SubnetMask = this.HexConvert(value);
                return true;
            }
            else if (id == idEoEDefaultGateway)
            {
                this.EoE_DefaultGateway = this.HexConvert(value);
                return true;
            }
            else if (id == idEoEDNSServer)
            {
                this.EoE_DNSServer = this.HexConvert(value);
                return true;
            }
            else if (id == idEoEDNSName)
            {
                // The DNS name is stored as given, with no parsing or trimming.
                this.EoEDNSName = value;
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Strips one leading "[" and one trailing "]", splits at commas, removes a "16#" prefix
        /// from each item and parses the rest as hex. An item that fails to parse becomes 0 instead
        /// of stopping the parse, so "[16#C0,zz,16#01]" gives {0xC0,0x00,0x01}.
        /// </summary>
        public byte[] HexConvert(string hexstr)
        {
            //Eingabe: [16#00,16#40,16#00,16#01,16#00,16#00]

            if (hexstr.StartsWith("["))
            {
                hexstr = hexstr.Substring(1);
            }
            if (hexstr.EndsWith("]"))
            {
                hexstr = hexstr.Substring(0, hexstr.Length - 1);
            }

            string[] b = hexstr.Split(new[] { (','), });

            int cnt = b.Count();
            // The array is sized before parsing, so every item keeps its position even when it is
            // replaced by 0.
            byte[] bb = new byte[cnt];

            string sh;
            int idx = 0;
            foreach (string s in b)
            {
                sh = s;
                if (s.StartsWith("16#"))
                {
                    sh = s.Substring(3);
                }
                try
                {
                    // Base-16 parsing accepts at most FF; "16#100" overflows a byte and is caught,
                    // which stores 0 at that position.
                    bb[idx] = Convert.ToByte(sh, 16);
                }
                catch
                {
                    bb[idx] = 0;
                }
                idx++;
            }
            return bb;
        }

    }
}
