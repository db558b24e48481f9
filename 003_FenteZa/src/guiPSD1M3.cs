/*
 * Renders one PsdIpInfo record in a docked user control. At construction it fills the top button,
 * its tooltip and a three-line list from the record. A button click passes the record's IP
 * address, as text, to the delegate in btnPressedmethod. The string properties read and write
 * fields of the stored record.
 */
using System;
using System.Windows.Forms;

namespace FenteZa
{
    public partial class guiPSD1M3 : UserControl
    {
        public LANRAVO_NetFunctions.BtnPressed btnPressedmethod;
        public guiPSD1M3(PsdIpInfo thepsdinfo)
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
            thePsdInfo = thepsdinfo;
            btnIP.Text = String.Format("{0}: {1}", thePsdInfo.PSD_Type, thePsdInfo.IpAdr);
            // Reads btnIP.Text, so the label must be set first. The tooltip is the label, a
            // newline, "MACadr: " with the MAC, then a trailing newline.
            toolTip.SetToolTip(btnIP, String.Format("{1}{0}MACadr: {2}{0}", Environment.NewLine, btnIP.Text, thePsdInfo.MacAdr));
            lbxInfo.Items.Add(String.Format("FW: {0}", thePsdInfo.FwVersion));
            lbxInfo.Items.Add(String.Format("BL: {0}", thePsdInfo.BlVersion));
            lbxInfo.Items.Add(String.Format("HostName: {0}", thePsdInfo.HostName));
        }
        public Button PSD_IpInfo
        {
            get { return btnIP; }
        }
        public ListBox PSD_DeviceInfo
        {
            get { return lbxInfo; }
        }
        /// <summary>
        /// Kept for the click handler and the three pass-through properties.
        /// </summary>
        private PsdIpInfo thePsdInfo;
        private void btnIP_Click(object sender, EventArgs e)
        {
            if (btnPressedmethod != null)
            {
                this.btnPressedmethod.Invoke(thePsdInfo.IpAdr.ToString());
            }
        }
        public string OrderCode
        {
            get { return thePsdInfo.OrderCode; }
            set { thePsdInfo.OrderCode = value; }
        }
        public string PSD_Name
        {
            get { return thePsdInfo.Name; }
            set { thePsdInfo.Name = value; }
        }
        public string SerialNumber
        {
            get { return thePsdInfo.SerialNumber; }
            set { thePsdInfo.SerialNumber = value; }
        }


    }
}
