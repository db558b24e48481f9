using System;
using System.Windows.Forms;
using ValreTro;
using System.ComponentModel;
using LantaNor;


namespace DorveRel
{
    public class PSDTcpSettings
    {
        private int tcpPort;
        private String tcpAdr;
        private const string cat01 = "TCP Settings";

        public PSDTcpSettings()
        {
            // default settings
            tcpPort = 44821;
            tcpAdr = "192.168.10.2";
        }
        /// <summary>
        /// Values are stored as given, without checking the address format or port range.
        /// </summary>
        public PSDTcpSettings( String tcpadr, int tcpport )
        {
            tcpPort = tcpport;
            tcpAdr = tcpadr;
        }


        // etwas Hilfe..
        [CategoryAttribute(cat01),
        DescriptionAttribute("TCP adress (default = 192.168.10.2)")]
        public String Adr
        {
            get { return tcpAdr; }
            set { tcpAdr = value; }
        }
        /// <summary>
        /// Hidden from browsing, so the grid shows only the read-only PortInfo for the same value.
        /// </summary>
        [CategoryAttribute(cat01),
        BrowsableAttribute(false),
        DescriptionAttribute("TCP port (default = 44821)")]
        public Int32 Port
        {
            get { return tcpPort; }
            set { tcpPort = value; }
        }
        [CategoryAttribute(cat01),
        DescriptionAttribute("TCP port (default = 44821)")]
        public Int32 PortInfo
        {
            get { return tcpPort;  }
        }

    } // class
}
