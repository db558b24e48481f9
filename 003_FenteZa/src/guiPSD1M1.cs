/*
 * Renders one PsdIpInfo record in a docked user control. The constructor fills the top button, its
 * tooltip and the list box from the record. A click hands the record's IP address, as text, to the
 * delegate in btnPressedmethod. GUI_SetButton relabels the button later, and the string properties
 * read and write fields of the stored record.
 */
using System;
using System.Windows.Forms;

namespace FenteZa
{
    public partial class guiPSD1M1 : UserControl
    {
        public LANRAVO_NetFunctions.BtnPressed btnPressedmethod;
        public guiPSD1M1(PsdIpInfo thepsdinfo)
        {
            // Runs first because it creates btnIP, toolTip and lbxInfo, which the lines below use.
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
        private PsdIpInfo thePsdInfo;

        public void GUI_SetButton(String txt, String tooltiptext)
        {
            btnIP.Text = txt;
            toolTip.SetToolTip(btnIP, tooltiptext);
        }
        private void btnIP_Click(object sender, EventArgs e)
        {
            // With no delegate assigned, a click does nothing.
            if(btnPressedmethod != null)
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
