/*
 * Describes one discovered device by IP address, MAC address and identity strings. An instance is
 * built in one of three ways: from a ping result, by copying another instance's addressing fields,
 * or by parsing a semicolon-separated line in the field order that EXPORT_GetCsvLine writes.
 * IsValidInfo checks the required fields and sets PSD_Type from the order-code prefix, so PSD_Type
 * is only filled after that call. The remaining properties format the fields for a node list, a
 * tooltip, a "#IPA:" command string and a button caption.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;

namespace FenteZa
{
    // all info 
    public class PsdIpInfo
    {
        public System.Net.IPAddress IpAdr;
        public string MacAdr;
        public string PSD_Type;
        public string OrderCode;
        public string Name;
        public string SerialNumber;
        public string HostName;
        public string FwVersion;
        public string BlVersion;
        public long RoundTripTime;
        /// <summary>
        /// Set true only by the CSV constructor; the ping and copy constructors set it false.
        /// </summary>
        public bool DeviceIndentification;


        // ctor from pings
        public PsdIpInfo(System.Net.IPAddress ipadr, string macadr, long roundtriptime)
        {
            IpAdr          = ipadr;
            MacAdr         = macadr;
            RoundTripTime  = roundtriptime;
            DeviceIndentification = false;
        }

        // ctor from previous scan results
        public PsdIpInfo(PsdIpInfo psdin)
        {
            // Only IP, MAC and round-trip time are copied, so OrderCode stays null and IsValidInfo
            // returns false on the copy until it is filled.
            IpAdr = psdin.IpAdr;
            MacAdr = psdin.MacAdr;
            RoundTripTime = psdin.RoundTripTime;
            DeviceIndentification = false;
        }

        // ctor csv line import
        public PsdIpInfo(string cvsline)
        {
            string[] arr = cvsline.Split(';');
            int count = arr.Count<string>();
            if(count < 1)
                return; //sollte aber nicht sein; ignore

            if(count > 0)
                IpAdr = ConvertIpAdr(arr[0]);
            try
            {
                MacAdr = "";
                if(count > 1)
                    MacAdr = arr[1];

                OrderCode = "";
                if(count > 2)
                    OrderCode = arr[2];

                SerialNumber = "";
                if(count > 3)
                    SerialNumber = arr[3];

                FwVersion = "";
                if(count > 4)
                    FwVersion = arr[4];

                BlVersion = "";
                if(count > 5)
                    BlVersion = arr[5];

                HostName = "";
                if(count > 6)
                    HostName = arr[6];
            }
            catch
            {
                ;
            }
            // Set even when the IP field failed to parse.
            DeviceIndentification = true;
        }



        // safety
        System.Net.IPAddress ConvertIpAdr(string ipadr)
        {
            // IPAddress.Parse throws on bad text; catching it turns that case into a null return.
            System.Net.IPAddress ip = null;

            try 
            { 
                ip = System.Net.IPAddress.Parse(ipadr); 
            } 
            catch 
            { 
                ; 
            }

            return ip ;
        }


        // ordername .. interpretation
        public bool IsPSD1S   { get { if (string.IsNullOrEmpty(OrderCode)) return false; return OrderCode.StartsWith("PSD1S"); } }
        public bool IsPSD1MW1 { get { if (string.IsNullOrEmpty(OrderCode)) return false; return OrderCode.StartsWith("PSD1MW1"); } }
        public bool IsPSD1MW2 { get { if (string.IsNullOrEmpty(OrderCode)) return false; return OrderCode.StartsWith("PSD1MW2"); } }
        public bool IsPSD1MW3 { get { if (string.IsNullOrEmpty(OrderCode)) return false; return OrderCode.StartsWith("PSD1MW3"); } }

        public bool IsValidInfo()
        {
            if (IpAdr == null)  return false;
            if(string.IsNullOrEmpty(MacAdr)) return false;
            if(string.IsNullOrEmpty(OrderCode)) return false;
            // The PSD1S prefix maps to the type "PSD1SW1", not to the prefix itself; "PSD1S-ABC"
            // yields PSD1SW1.
            if (IsPSD1S)
            {
                PSD_Type = "PSD1SW1";
                return true;
            }
            if (IsPSD1MW1)
            {
                PSD_Type = "PSD1MW1";
                return true;
            }
            if (IsPSD1MW2)
            {
                PSD_Type = "PSD1MW2";
                return true;
            }
            if (IsPSD1MW3)
            {
                PSD_Type = "PSD1MW3";
                return true;
            }

            // Any other order code marks the type "No".
            PSD_Type = "No";
            return false;
        }


        // currently for csv 
        public string EXPORT_GetCsvLine
        {
            get
            {
                // Null fields render as empty text, and the field order matches the CSV
                // constructor's indices 0 to 6.
                return $"{IpAdr};{MacAdr};{OrderCode};{SerialNumber};{FwVersion};{BlVersion};{HostName}";
            }
        }

        // combobox
        public string NODE_Info
        {
            get
            {
                return $"IP:{IpAdr,-15} {OrderCode,-20}Hostname: {HostName}";
            }
        }
        public string NODE_ToolTipInfo
        {
            get
            {
                return $"PSD Device Info:{System.Environment.NewLine}{System.Environment.NewLine}Ordercode: {OrderCode}{System.Environment.NewLine}Hostname: {HostName}{System.Environment.NewLine}Firmware: {FwVersion}{System.Environment.NewLine}Bootloader: {BlVersion}{System.Environment.NewLine}SerialNo: {SerialNumber}{System.Environment.NewLine}";
            }
        }

        // buttonset in plugin
        public string CB_SetIpAdr
        {
            get
            {
                return $"#IPA:{IpAdr}";
            }
        }
        public string AcceptButtonInfo
        {
            get
            {
                return $"Accept: {IpAdr} -> {OrderCode}";
            }
        }

    }
}
