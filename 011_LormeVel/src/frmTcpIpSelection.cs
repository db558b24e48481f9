/*
 * Shows a dialog for choosing a device address from a list that is saved to a semicolon-separated
 * file in the tool data folder. Loading fills the list from that file, or from fallback rows, and
 * selects the address the caller passed in. Picking a row or typing a valid IPv4 address sets
 * selectedIpAdr and shows both closing buttons. Callers read GetSelectedIpAdr and UploadCFG after
 * the dialog returns OK. The shared field reply is overwritten by every TCPIP_Ping call, so it is
 * read only right after a call that returned true.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Drawing;


namespace LormeVel
{
    public partial class frmTcpIpSelection : Form
    {
        /// <summary>
        /// Set by row selection or valid typed text; null after a selected row is neither valid
        /// IPv4 nor answers a ping.
        /// </summary>
        string selectedIpAdr;
        string usedIpAdr;
        /// <summary>
        /// Each line is written by LIST_Save as "address;remark;", and LIST_Load reads only the
        /// first two fields.
        /// </summary>
        string GetFilePath { get { return Path.Combine(DorveRel.PSD_core.PATH_PSD_ToolData, "tcpipadrlist.csv"); } }
        const string defaultIpStr = "192.168.10.2";
        /// <summary>
        /// Holds the reply from the latest Send; if Send throws, the earlier reply stays in place.
        /// </summary>
        PingReply reply;

        /// <summary>
        /// True when the dialog closes through the upload button, false when it closes through the
        /// select button.
        /// </summary>
        public bool UploadCFG;

        public frmTcpIpSelection(string usedipadr)
        {
            InitializeComponent();
            usedIpAdr = usedipadr;
        }

        private void frmTcpIpSelection_Load(object sender, EventArgs e)
        {
            Text = "Select TCP/IP adr from list or add new";
            // Index 1 is the "IP Adr´" entry, so the dialog starts with Mode_isIPadress true.
            cbIpHoistName.SelectedIndex = 1;
            LIST_Load();
        }

        private void lvTcpIpAdr_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void lvTcpIpAdr_DoubleClick(object sender, EventArgs e)
        {
            // Double-click only acts once a valid address has made the select button visible.
            if (btnOK.Visible) btnOK_Click(sender, e);
        }

        private void LIST_Load()
        {
            string file = GetFilePath;

            if (System.IO.File.Exists(file))
            {
                lvTcpIpAdr.Items.Clear();
                string[] alllines = System.IO.File.ReadAllLines(file);
                foreach (var line in alllines)
                {
                    string[] strarr = line.Split(';');
                    // Lines without a ';' are skipped, and the empty field after the trailing ';'
                    // is ignored.
                    if (strarr.Length > 1)
                    {
                        lvTcpIpAdr.Items.Add(strarr[0]).SubItems.Add(strarr[1]);
                    }
                }
            }

            // The list is only empty if the file exists but gives no usable line; without the
            // file, the item added in the designer stays.
            if (lvTcpIpAdr.Items.Count < 1)
            {
                if (usedIpAdr != defaultIpStr) lvTcpIpAdr.Items.Add(defaultIpStr).SubItems.Add("LANRAVO with default ip adress");
                lvTcpIpAdr.Items.Add(usedIpAdr).SubItems.Add("used ip adr");
            }

            foreach (ListViewItem item in lvTcpIpAdr.Items)
            {
                // Selecting a row raises ItemSelectionChanged, which fills the text boxes and
                // shows the buttons; only the first match is selected.
                if (item.Text == usedIpAdr) { item.Selected = true; break; }
            }

        }


        public static bool TCPIP_ValidateIPv4(string ipString)
        {
            byte tempForParsing;

            if (String.IsNullOrWhiteSpace(ipString))
                return false;

            string[] splitValues = ipString.Split('.');
            if (splitValues.Length != 4)
                return false;

            return splitValues.All(r => byte.TryParse(r, out tempForParsing));
        }


        private void btnAdd_Click(object sender, EventArgs e)
        {
            // IP mode adds only valid, unlisted addresses and saves them; host-name mode appends
            // with an "HN: " remark and does not save.
            if (Mode_isIPadress)
            {
                string ipme = edtIpAdr.Text;
                if (!TCPIP_ValidateIPv4(ipme)) return;
                if (!IsNewIpAdr(ipme)) return;

                TCPIP_AddtoList(ipme, edtDevice.Text);
            }
            else
            {
                lvTcpIpAdr.Items.Add(edtIpAdr.Text).SubItems.Add($"HN: {edtDevice.Text}");
            }
        }

        private void TCPIP_AddtoList(string newipadr, string remark)
        {
            // The newest entry goes on top, and the whole list is rewritten to the file.
            lvTcpIpAdr.Items.Insert(0, newipadr).SubItems.Add(remark);
            LIST_Save();
        }


        /// <summary>
        /// Pings the rows one after another with a 3 s timeout each; Update repaints after each row
        /// so results appear as they arrive.
        /// </summary>
        private void TCPIP_doPingTestList()
        {
            string result;
            foreach (ListViewItem lvi in lvTcpIpAdr.Items)
            {
                result = $"Failed";
                // Example: a 12 ms round trip gives "OK 12 ms".
                if (TCPIP_Ping(lvi.Text)) result = $"OK {reply.RoundtripTime} ms";
                // Rows loaded or added have two subitems, so the first test adds the third column
                // and later tests overwrite it.
                if (lvi.SubItems.Count < 3)
                {
                    lvi.SubItems.Add(result);
                }
                else
                {
                    lvi.SubItems[2].Text = result;
                }
                this.Update();
            }
        }

        private void LIST_Save()
        {
            List<string> strListforFile = new List<string>();

            foreach (ListViewItem item in lvTcpIpAdr.Items)
            {
                // Relies on every row having a remark subitem, which every add path supplies.
                strListforFile.Add(String.Format("{0};{1};", item.Text, item.SubItems[1].Text));
            }
            System.IO.File.WriteAllLines(GetFilePath, strListforFile);
        }

        bool IsNewIpAdr(string ipadr)
        {
            foreach (ListViewItem lvi in lvTcpIpAdr.Items)
            {
                if (ipadr == lvi.Text) return false;
            }
            return true;
        }

        private void GUI_SetBtnOK(string newipadr)
        {
            btnOK.Visible = true;
            btnOK.Text = "Select ip adr: " + newipadr;

            btnUpload.Visible = true;
            btnUpload.Text = "Upload config from ip adr: " + newipadr;
        }

        private void lvTcpIpAdr_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (TCPIP_ValidateIPv4(e.Item.Text))
            {
                selectedIpAdr = e.Item.Text;
                edtIpAdr.Text = selectedIpAdr;
                edtDevice.Text = e.Item.SubItems[1].Text;
                GUI_SetBtnOK(selectedIpAdr);
            }
            else
            {
                // Non-IPv4 text is treated as a host name and resolved by ping, and the reply
                // address becomes the selection.
                if (TCPIP_Ping(e.Item.Text))
                {
                    if (reply.Status == IPStatus.Success)
                    {
                        selectedIpAdr = reply.Address.ToString();
                        edtIpAdr.Text = selectedIpAdr;
                        edtDevice.Text = e.Item.SubItems[1].Text;
                        GUI_SetBtnOK(selectedIpAdr);
                        return;
                    }
                }
                // The buttons are hidden, so the dialog cannot return OK with this row.
                btnOK.Visible = false;
                btnUpload.Visible = false;
                selectedIpAdr = null;
            }
        }
        public string GetSelectedIpAdr
        {
            get { return selectedIpAdr; }
        }

        private void menDeleteSelectedIpAdr_Click(object sender, EventArgs e)
        {
            try
            {
                // Throws when no row is selected; the empty catch ignores it.
                ListViewItem itm = lvTcpIpAdr.SelectedItems[0];
                lvTcpIpAdr.Items.Remove(itm);
                LIST_Save();
            }
            catch { }
        }

        private void deleteSavedIpadrListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                System.IO.File.Delete(GetFilePath);
                lvTcpIpAdr.Items.Clear();
                // The file is gone and the list is empty, so LIST_Load adds the fallback rows.
                LIST_Load();
            }
            catch { }
        }

        bool Mode_isIPadress => (cbIpHoistName.SelectedIndex == 1);

        private void edtIpAdr_TextChanged(object sender, EventArgs e)
        {
            if (Mode_isIPadress)
            {
                if (TCPIP_ValidateIPv4(edtIpAdr.Text))
                {
                    edtIpAdr.BackColor = Color.LightGreen;
                    // A valid typed address becomes the selection even if it is not in the list;
                    // Add stays disabled for addresses already listed.
                    selectedIpAdr = edtIpAdr.Text;
                    btnAdd.Enabled = IsNewIpAdr(selectedIpAdr);
                    GUI_SetBtnOK(selectedIpAdr);
                }
                else
                {
                    // Invalid text leaves the earlier selection and button visibility unchanged.
                    edtIpAdr.BackColor = Color.OrangeRed;
                    btnAdd.Enabled = false;
                }
            }
            else
            {

            }

        }


        private void btnPingTest_Click(object sender, EventArgs e)
        {
            TCPIP_doPingTestList();
        }

        public bool TCPIP_Ping(string nameOrAddress)
        {
            bool pingable = false;
            Ping pinger = null;

            try
            {
                pinger = new Ping();
                // Waits up to 3000 ms. A PingException yields false, other exceptions reach the
                // caller, and the Ping object is always disposed.
                reply = pinger.Send(nameOrAddress, 3000);
                pingable = (reply.Status == IPStatus.Success);
            }
            catch (PingException)
            {
                // Discard PingExceptions and return false;
            }
            finally
            {
                if (pinger != null)
                {
                    pinger.Dispose();
                }
            }
            return pingable;
        }


        private void lvTcpIpAdr_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Column 2 is the "PING test" header.
            if (e.Column == 2)
            {
                TCPIP_doPingTestList();
            }
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            UploadCFG = true;
            DialogResult = DialogResult.OK;
            Close();

        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Differs from upload only in UploadCFG; both close with OK.
            UploadCFG = false;
            DialogResult = DialogResult.OK;
            Close();
        }

    

        private void menPingSelectedIPadr_Click(object sender, EventArgs e)
        {
            if (lvTcpIpAdr.SelectedItems.Count < 1) return;
            string ipadr = lvTcpIpAdr.SelectedItems[0].Text;
            if (TCPIP_Ping(ipadr))
            {
                // reply is safe to read here because TCPIP_Ping just returned true.
                DorveRel.PSD_core.GUI_ShowInformation($"Ping to {ipadr} succesfull", $"IPADR: {reply.Address.ToString()}{Environment.NewLine} Roundtriptime {reply.RoundtripTime}ms{Environment.NewLine}", 5);
            }
            else

            {
                DorveRel.PSD_core.GUI_ShowError("",$"Ping to {ipadr} failed",5);
            }
        }
    }
}
