/*
 * A dialog for reading, editing and writing back a device's TCP/IP port settings through online
 * identification requests. On load it sends an extended identification request, then GUI_ShowOdi
 * uses the command given to the constructor to choose an object index, and copies that index's
 * subindexed objects from the reply into fields and edit boxes. TextChanged handlers color each
 * box, and GUI_CheckValues enables the submit button only while none of the four checked boxes is
 * OrangeRed. On submit, GUI_DoOK converts the texts back to numbers, asks for confirmation and
 * sends a second request carrying the objects to write. The DEBUG symbol keeps the Debug.WriteLine
 * call in OBJ_GetObject compiled in.
 */
#define DEBUG

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DorveRel;
using LormeVel.Properties;

namespace LormeVel
{
    public class frmTcpIpSettings : Form
    {
        /// <summary>
        /// Used to build both identification requests and to read the developer-mode setting that
        /// unlocks the port box.
        /// </summary>
        private PSD_Tcp_Core theTcpCore;
        /// <summary>
        /// Chooses the object index through the MODE_ properties and is printed in both error
        /// messages.
        /// </summary>
        private eExecuteCmds theCmd;


        /// <summary>
        /// The form keeps the core and command but sends no request until it loads.
        /// </summary>
        public frmTcpIpSettings(PSD_Tcp_Core thetcpcore, eExecuteCmds thecmd)
        {
            InitializeComponent();

            theTcpCore = thetcpcore;
            theCmd = thecmd;


        }

        /// <summary>
        /// Holds the reply from the load request, which OBJ_GetObject searches; GUI_DoOK replaces
        /// it with the reply from the write request.
        /// </summary>
        private PSD_Online_Identification odi;
        /// <summary>
        /// Set once in GUI_ShowOdi and reused in GUI_DoOK as the index of every settings object
        /// written.
        /// </summary>
        private int idx;

        /// <summary>
        /// Control word from subindex 1; it stays 0 when that object is absent, so only bit 12 can
        /// then end up set.
        /// </summary>
        private ushort _Control;
        private ushort _Control_wr;

        private String _HostName_wr;

        private UInt32 _IpAdr;
        private UInt32 _IpAdr_wr;

        private UInt32 _SubNetMask;
        private UInt32 _SubNetMask_wr;

        private UInt32 _Gateway;
        private UInt32 _Gateway_wr;

        private UInt16 _Port;
        private UInt16 _Port_wr;


        /// <summary>
        /// Value from object 0x2380 subindex 0; it is shown in hex and used as the last IP octet in
        /// the preview.
        /// </summary>
        private int _SwAdr;

        /// <summary>
        /// Mask for bit 12 of the control word, the only bit the checkbox reads or changes.
        /// </summary>
        private const ushort bit12 = 0x1000;

        private void frmTcpIpSettings_Load(object sender, EventArgs e)
        {
            // Paints the form before the identification request, which runs synchronously on the
            // UI thread.
            this.Update();
            
            var calcTcp = new PSD_Tcp_UL_OnlineDeviceIdenfication(theTcpCore);
            odi = calcTcp.DO_OnlineDeviceIdentification(true, eODI_ExtensionMode.ExtendedIP);
            if (odi.ODI_DataValid)
            {
                GUI_ShowOdi();
            }
            else
            {
                PSD_core.GUI_ShowError(
                    "Couldn't execute LANRAVO online function",
                    $"{Environment.NewLine}{theCmd}{Environment.NewLine}{Environment.NewLine}{odi.ERR_FailedReason}");

                this.Update();

                // On a failed read the dialog closes from its own Load handler with Cancel, so the
                // caller sees no settings.
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The dialog stays open whenever GUI_DoOK returns false, so the user can correct input
            // or retry.
            if (GUI_DoOK())
            {
                DialogResult = DialogResult.OK;
                Close();
            } 
        }

        private void edtGateway_TextChanged(object sender, EventArgs e)
        {
            GUI_CheckIp(edtGateway);
        }

        private void chkBit12Control_CheckedChanged(object sender, EventArgs e)
        {
            GUI_Bit12Modified();

        }

        /// <summary>
        /// Refreshes the checkbox caption and the read-only switch line; e.g. with _SwAdr = 10, the
        /// unchecked state shows "switch has 0x0A".
        /// </summary>
        private void GUI_Bit12Modified()
        {
            string txt1;
            string txt2;
            
            if (chkBit12Control.Checked)
            {
                txt1 = $"use address switch as last part  range: 1..240";
                txt2 = $"IP address: {CVT_IpStr2SWStr(edtIpAdr.Text)}  (last part from switch)";
            }
            else
            {
                txt1 = $"use address switch as last part";
                txt2 = $"switch has 0x{_SwAdr.ToString("X2")}";
            }

            chkBit12Control.Text = txt1;
            edtSW.Text = txt2; 
        }

        private void edtIpAdr_TextChanged(object sender, EventArgs e)
        {
            GUI_CheckIp(edtIpAdr);
            // The preview reuses the first three octets of the IP box, so it is rebuilt on each
            // edit.
            GUI_Bit12Modified();
        }
        private void edtHostname_TextChanged(object sender, EventArgs e)
        {
        }

        private void edtSubNetMask_TextChanged(object sender, EventArgs e)
        {
            GUI_CheckIp(edtSubNetMask);
        }

        private bool MODE_is_ConfigPort
        {
            get
            {
                return (theCmd == eExecuteCmds.tcpChangePsdConfigPortDlg);
            }
        }

        private bool MODE_is_FBIEthernetPort
        {
            get
            {
                return (theCmd == eExecuteCmds.tcpChangePsdFBIEthernetPortDlg);
            }
        }


        /// <summary>
        /// Commands other than the two dialog modes give index 0, so lookups then match only
        /// objects under index 0.
        /// </summary>
        private int OBJ_GetIndex()
        {
            if (MODE_is_ConfigPort)
                return 0x2500;
            else if (MODE_is_FBIEthernetPort)
                return 0x2605;
            else
                return 0x0000;
        }

        /// <summary>
        /// Each lookup is optional, and a missing object leaves its box unchanged; setting box
        /// texts raises the TextChanged validators, which color the boxes and update the submit
        /// button.
        /// </summary>
        private void GUI_ShowOdi()
        {
            // The group box caption is cleared and the mode and index go into the window title
            // instead.
            gbx.Text = "";

            idx = OBJ_GetIndex();


            if (MODE_is_ConfigPort)
            {
                Text = $"Config port settings 0x{idx.ToString("X")}. ";
            }
            if (MODE_is_FBIEthernetPort)
            {
                Text = $"FBI ethernet port settings 0x{idx.ToString("X")}. ";
            }

            PSD_Object obj;
            obj = OBJ_GetObject(idx, 1);
            if (obj != null)
            {
                _Control = (ushort)obj.Value;
            }


            obj = OBJ_GetObject(idx, 2);
            if (obj != null)
            {
                lblMacID2.Text = (string)obj.Value;
            }

            obj = OBJ_GetObject(idx, 3);
            if (obj != null)
            {
                edtHostname.Text = (string)obj.Value;
            }

            obj = OBJ_GetObject(idx, 4);
            if (obj != null)
            {
                _IpAdr = (uint)obj.Value;
                edtIpAdr.Text = CVT_Uint2IpStr(_IpAdr);
            }

            obj = OBJ_GetObject(idx, 5);
            if (obj != null)
            {
                _SubNetMask = (uint)obj.Value;
                edtSubNetMask.Text = CVT_Uint2IpStr(_SubNetMask);
            }

            obj = OBJ_GetObject(idx, 6);
            if (obj != null)
            {
                _Gateway = (uint)obj.Value;
                edtGateway.Text = CVT_Uint2IpStr(_Gateway);
            }

            obj = OBJ_GetObject(idx, 7);
            if (obj != null)
            {
                _Port = (ushort)obj.Value;
                if (_Port == 0)
                {
                    // A stored port of 0 is replaced by 44821 before display, so submitting
                    // unchanged writes 44821.
                    _Port = 44821;
                }

                edtPort.Text = _Port.ToString();
                // The port can be edited only while developer mode is active in the configuration
                // core.
                edtPort.ReadOnly = !(theTcpCore.Settings.theCfgCore.USER_DevModeActive);
            }

            chkBit12Control.Checked = ((_Control & bit12) > 0);
            // Called directly because assigning Checked its current value raises no CheckedChanged
            // event.
            chkBit12Control_CheckedChanged(null, null);



            // Subindexes 8 to 11 fill read-only boxes beside the editable ones and are never
            // written back.
            obj = OBJ_GetObject(idx, 9);
            if (obj != null)
            {
                edtActualIpAdr.Text = CVT_Uint2IpStr((uint)obj.Value);
            }

            obj = OBJ_GetObject(idx, 8);
            if (obj != null)
            {
                edtActualHostname.Text = (string)obj.Value;
            }

            obj = OBJ_GetObject(idx, 10);
            if (obj != null)
            {
                edtActualSubNetMask.Text = CVT_Uint2IpStr((uint)obj.Value);
            }

            obj = OBJ_GetObject(idx, 11);
            if (obj != null)
            {
                edtActualGateway.Text = CVT_Uint2IpStr((uint)obj.Value);
            }

            obj = OBJ_GetObject(0x2380, 0);
            if (obj != null)
            {
                // _SwAdr is read after the checkbox refresh above, so GUI_Bit12Modified runs again
                // to show the switch value.
                _SwAdr = (int)obj.Value;
            }

            GUI_Bit12Modified();
        }


        /// <summary>
        /// Linear scan returning the first object whose index and subindex both match, or null when
        /// none does; an element that fails the cast is logged and skipped.
        /// </summary>
        private PSD_Object OBJ_GetObject(int index, int subindex)
        {
            foreach (var lobj in odi.Extensions.Objects)

            {
                try
                {
                    var calcobj = (PSD_Object)lobj;

                    if (calcobj.Index != index)
                    {
                        continue;
                    }

                    if (calcobj.SubIndex != subindex)
                    {
                        continue;
                    }

                    return calcobj;
                }
                catch(Exception e)
                {
                    Debug.WriteLine(e.Message);
                }
            }

            return null;

        }

        private string CVT_Uint2IpStr(uint n)
        {
            byte b0 = (byte)((n & 0xff000000) >> 24);
            byte b1 = (byte)((n & 0x00ff0000) >> 16);
            byte b2 = (byte)((n & 0x0000ff00) >> 8);
            byte b3 = (byte) (n & 0x000000ff);

            return $"{b0}.{b1}.{b2}.{b3}";
        }

        private uint CVT_IpStr2UInt32(string ipstr, uint defvalue)
        {
            uint retVal = defvalue;

            var teile = ipstr.Split('.');
            try
            {
                uint b0 = byte.Parse(teile[0]);
                uint b1 = byte.Parse(teile[1]);
                uint b2 = byte.Parse(teile[2]);
                uint b3 = byte.Parse(teile[3]);
                retVal = ((b0 * 0x1000000) + (b1 <<16) + (b2 << 8) + b3);
            }
            catch
            {
                convertError = true;
            }

            return retVal;


        }

        private string CVT_IpStr2SWStr(string ipstr)
        {
            
            string retVal;
            var teile = ipstr.Split('.');
            try
            {
                uint b0 = byte.Parse(teile[0]);
                uint b1 = byte.Parse(teile[1]);
                uint b2 = byte.Parse(teile[2]);

                if (_SwAdr > 240)
                {
                    retVal = $"{b0}.{b1}.{b2}.xxx";
                }
                else
                {
                    retVal = $"{b0}.{b1}.{b2}.{_SwAdr}";
                }
            }
            catch
            {
                retVal = ""; 
            }
            
            
            return retVal;
        }

        /// <summary>
        /// Empty, non-numeric or out-of-range text sets convertError and returns 0.
        /// </summary>
        private UInt16 CVT_Str2Uint16(string s)
        {
            UInt16 retVal = 0;

            try
            {
                retVal = UInt16.Parse(s);
            }
            catch
            {
                convertError = true;
            }

            return retVal;
        }

        /// <summary>
        /// Cleared by GUI_DoOK before its conversions and set by any converter that fails, so one
        /// check covers all four fields.
        /// </summary>
        bool convertError = false;

        /// <summary>
        /// Validity comes from frmTcpIpSelection.TCPIP_ValidateIPv4; the color it sets is what
        /// GUI_CheckValues later reads.
        /// </summary>
        private void GUI_CheckIp(Control c)
        {
            bool wrong;

            wrong = !frmTcpIpSelection.TCPIP_ValidateIPv4(c.Text);

            if (wrong)
            {
                c.BackColor = Color.OrangeRed;
            }
            else
            {
                c.BackColor = Color.LightGreen;
            }

            GUI_CheckValues();
        }

        /// <summary>
        /// The button starts disabled and is enabled only if no box is OrangeRed; a yellow port or
        /// a box never colored still counts as valid.
        /// </summary>
        private void GUI_CheckValues()
        {
            btnOK.Enabled = false;

            if (GUI_ValueIsNotOK(edtIpAdr))
                return;
            if (GUI_ValueIsNotOK(edtSubNetMask))
                return;
            if (GUI_ValueIsNotOK(edtGateway))
                return;
            if (GUI_ValueIsNotOK(edtPort))
                return;

            btnOK.Enabled = true;
        }

        /// <summary>
        /// Accepts 1 to 65535; 44821 turns green and any other valid port yellow, which still
        /// allows submitting.
        /// </summary>
        private void edtPort_TextChanged(object sender, EventArgs e)
        {
            Boolean wrong = false;
            int wert = 0;

            try
            {
                wert = int.Parse(edtPort.Text);
                if (wert < 1)
                    wrong = true;
                if (wert > 65535)
                    wrong = true;
            }
            catch
            {
                wrong = true;
            }

            if (wrong)
            {
                edtPort.BackColor = Color.OrangeRed;
            }
            else
            {
                if (wert == 44821)
                {
                    edtPort.BackColor = Color.LightGreen;
                }
                else
                {
                    edtPort.BackColor = Color.Yellow;
                }
            }

            GUI_CheckValues();
        }

        /// <summary>
        /// The background color is the only record of a failed check; no separate flag is kept.
        /// </summary>
        private bool GUI_ValueIsNotOK(Control c)
        {
            if (c.BackColor == Color.OrangeRed)
                return true;

            return false;
        }

        /// <summary>
        /// Every value is passed as text in ValueToWrite; the numeric fields are formatted as
        /// decimal with ToString.
        /// </summary>
        private void OBJ_AddObjToWr(int idx, int subindex, string value, List<object> olist)
        {
            var x = new PSD_Object(idx, subindex);
            if (x != null)
            {
                x.ValueToWrite = value;
                olist.Add(x);
            }
        }
        /// <summary>
        /// Returns false, keeping the dialog open, on a conversion error, when the user declines or
        /// when the write run finds no valid drive identification (the error is shown).
        /// Only bit 12 of the control word changes; e.g. a read 0x0003 with the box checked writes
        /// 0x1003.
        /// </summary>
        private bool GUI_DoOK()
        {
            // Adds an extra condition to the confirmation text when the address switch is not
            // used.
            string hint1;
            if (chkBit12Control.Checked)
            {
                _Control_wr = (ushort)(_Control | bit12);
                hint1 = "";
            }
            else
            {
                // Clears only bit 12; e.g. a read 0x1003 with the box unchecked writes 0x0003.
                _Control_wr = (ushort)(_Control & ~bit12);
                hint1 = $" address switch = 0 and";
            }




            // Reset so a conversion failure from an earlier attempt cannot block this one.
            convertError = false;
            _HostName_wr = edtHostname.Text;
            _IpAdr_wr = CVT_IpStr2UInt32(edtIpAdr.Text, _IpAdr);
            _SubNetMask_wr = CVT_IpStr2UInt32(edtSubNetMask.Text, _SubNetMask);
            _Gateway_wr = CVT_IpStr2UInt32(edtGateway.Text, _Gateway);
            _Port_wr = CVT_Str2Uint16(edtPort.Text);

            if (convertError)
            {
                return false;
            }

            var caption = $"Change settings";
            var msg = $"{Environment.NewLine}new port settings will be valid if{Environment.NewLine}{hint1}{Environment.NewLine}{Environment.NewLine}LANRAVO Power OFF / ON{Environment.NewLine}{Environment.NewLine}Do you want to proceed";

            if (PSD_core.GUI_ShowConfirmation(caption, msg) != DialogResult.Yes)
            {
                return false;
            }

            // A new identification request carries the write list; the settings are not written
            // one by one.
            var calcTcp = new PSD_Tcp_UL_OnlineDeviceIdenfication(theTcpCore);

            var l = new List<object>();
            OBJ_AddObjToWr(idx, 1, _Control_wr.ToString(), l);
            OBJ_AddObjToWr(idx, 3, _HostName_wr, l);
            OBJ_AddObjToWr(idx, 4, _IpAdr_wr.ToString(), l);
            OBJ_AddObjToWr(idx, 5, _SubNetMask_wr.ToString(), l);
            OBJ_AddObjToWr(idx, 6, _Gateway_wr.ToString(), l);
            OBJ_AddObjToWr(idx, 7, _Port_wr.ToString(), l);
            // Object 0x2064 subindex 1 with value "1" is added after the settings, in the same
            // request.
            OBJ_AddObjToWr(0x2064, 1, "1", l);

            // The reply replaces odi, so later lookups would see this reply rather than the one
            // read on load.
            odi = calcTcp.DO_OnlineDeviceIdentification(true, l);
            if (!odi.ODI_DataValid)
            {
                PSD_core.GUI_ShowError(
                    "Couldn't execute LANRAVO online function",
                    $"{Environment.NewLine}{theCmd}{Environment.NewLine}{Environment.NewLine}{odi.ERR_FailedReason}");
                return false;
            }

            return true;
   
        }

        /// <summary>
        /// Designer-created controls; the edt boxes and the checkbox carry the values, and the
        /// labels are static.
        /// </summary>
        private ToolStrip tsBottom;
        private ToolStripButton btnCancel;
        private GroupBox gbx;
        private TextBox edtGateway;
        private Label label4;
        private TextBox edtSubNetMask;
        private Label lblSubNetMask;
        private TextBox edtHostname;
        private Label lblHostname;
        private CheckBox chkBit12Control;
        private TextBox edtIpAdr;
        private Label lblIpAdr;
        private Label lblMacID2;
        private Label lblMacId;
        private Label lblPort;
        private ToolStripButton btnOK;
        private CheckBox chkReboot;
        private TextBox edtPort;
        private TextBox edtActualHostname;
        private TextBox edtActualGateway;
        private TextBox edtActualSubNetMask;
        private TextBox edtActualIpAdr;
        private TextBox edtSW;
        private Label lblSW;

        private IContainer components = null;

        /// <summary>
        /// Releases the designer container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls and wires the handlers; the three read-only actual boxes share
        /// edtIpAdr's TextChanged handler, so filling them also reruns the IP check and the
        /// preview.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmTcpIpSettings));
            this.tsBottom = new ToolStrip();
            this.btnCancel = new ToolStripButton();
            this.btnOK = new ToolStripButton();
            this.gbx = new GroupBox();
            this.chkReboot = new CheckBox();
            this.lblPort = new Label();
            this.lblMacID2 = new Label();
            this.lblMacId = new Label();
            this.edtGateway = new TextBox();
            this.label4 = new Label();
            this.edtSubNetMask = new TextBox();
            this.lblSubNetMask = new Label();
            this.edtHostname = new TextBox();
            this.lblHostname = new Label();
            this.chkBit12Control = new CheckBox();
            this.edtIpAdr = new TextBox();
            this.lblIpAdr = new Label();
            this.edtPort = new TextBox();
            this.edtActualHostname = new TextBox();
            this.edtActualIpAdr = new TextBox();
            this.edtActualSubNetMask = new TextBox();
            this.edtActualGateway = new TextBox();
            this.edtSW = new TextBox();
            this.lblSW = new Label();
            this.tsBottom.SuspendLayout();
            this.gbx.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsBottom
            // 
            this.tsBottom.Dock = DockStyle.Bottom;
            this.tsBottom.Items.AddRange(new ToolStripItem[] {
                this.btnCancel,
                this.btnOK});
            this.tsBottom.Location = new Point(0, 404);
            this.tsBottom.Name = "tsBottom";
            this.tsBottom.RenderMode = ToolStripRenderMode.System;
            this.tsBottom.Size = new Size(439, 25);
            this.tsBottom.TabIndex = 6;
            this.tsBottom.Text = "toolStrip1";
            // 
            // btnCancel
            // 
            this.btnCancel.Alignment = ToolStripItemAlignment.Right;
            this.btnCancel.Image = Resources.close;
            this.btnCancel.ImageTransparentColor = Color.Magenta;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(63, 22);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Alignment = ToolStripItemAlignment.Right;
            this.btnOK.Image = ((Image)(resources.GetObject("btnOK.Image")));
            this.btnOK.ImageTransparentColor = Color.Magenta;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(109, 22);
            this.btnOK.Text = "Submit settings";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // gbx
            // 
            this.gbx.Controls.Add(this.edtSW);
            this.gbx.Controls.Add(this.lblSW);
            this.gbx.Controls.Add(this.edtActualHostname);
            this.gbx.Controls.Add(this.edtPort);
            this.gbx.Controls.Add(this.chkReboot);
            this.gbx.Controls.Add(this.lblPort);
            this.gbx.Controls.Add(this.lblMacID2);
            this.gbx.Controls.Add(this.lblMacId);
            this.gbx.Controls.Add(this.edtGateway);
            this.gbx.Controls.Add(this.label4);
            this.gbx.Controls.Add(this.edtSubNetMask);
            this.gbx.Controls.Add(this.lblSubNetMask);
            this.gbx.Controls.Add(this.edtHostname);
            this.gbx.Controls.Add(this.lblHostname);
            this.gbx.Controls.Add(this.chkBit12Control);
            this.gbx.Controls.Add(this.edtActualGateway);
            this.gbx.Controls.Add(this.edtActualSubNetMask);
            this.gbx.Controls.Add(this.edtActualIpAdr);
            this.gbx.Controls.Add(this.edtIpAdr);
            this.gbx.Controls.Add(this.lblIpAdr);
            this.gbx.Dock = DockStyle.Fill;
            this.gbx.Location = new Point(0, 0);
            this.gbx.Name = "gbx";
            this.gbx.Size = new Size(439, 404);
            this.gbx.TabIndex = 2;
            this.gbx.TabStop = false;
            this.gbx.Text = "Config Port settngs";
            // 
            // chkReboot
            // 
            this.chkReboot.AutoSize = true;
            this.chkReboot.Location = new Point(137, 358);
            this.chkReboot.Name = "chkReboot";
            this.chkReboot.Size = new Size(159, 17);
            this.chkReboot.TabIndex = 13;
            this.chkReboot.Text = "Reboot after write and  flash";
            this.chkReboot.UseVisualStyleBackColor = true;
            this.chkReboot.Visible = false;
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new Point(31, 318);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new Size(26, 13);
            this.lblPort.TabIndex = 11;
            this.lblPort.Text = "Port";
            // 
            // lblMacID2
            // 
            this.lblMacID2.AutoSize = true;
            this.lblMacID2.Location = new Point(134, 128);
            this.lblMacID2.Name = "lblMacID2";
            this.lblMacID2.Size = new Size(16, 13);
            this.lblMacID2.TabIndex = 10;
            this.lblMacID2.Text = "---";
            // 
            // lblMacId
            // 
            this.lblMacId.AutoSize = true;
            this.lblMacId.Location = new Point(31, 128);
            this.lblMacId.Name = "lblMacId";
            this.lblMacId.Size = new Size(39, 13);
            this.lblMacId.TabIndex = 9;
            this.lblMacId.Text = "MacID";
            // 
            // edtGateway
            // 
            this.edtGateway.Location = new Point(137, 276);
            this.edtGateway.Name = "edtGateway";
            this.edtGateway.Size = new Size(121, 20);
            this.edtGateway.TabIndex = 4;
            this.edtGateway.TextChanged += new EventHandler(this.edtGateway_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(31, 279);
            this.label4.Name = "label4";
            this.label4.Size = new Size(89, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Gateway address";
            // 
            // edtSubNetMask
            // 
            this.edtSubNetMask.Location = new Point(137, 241);
            this.edtSubNetMask.Name = "edtSubNetMask";
            this.edtSubNetMask.Size = new Size(121, 20);
            this.edtSubNetMask.TabIndex = 3;
            this.edtSubNetMask.TextChanged += new EventHandler(this.edtSubNetMask_TextChanged);
            // 
            // lblSubNetMask
            // 
            this.lblSubNetMask.AutoSize = true;
            this.lblSubNetMask.Location = new Point(31, 244);
            this.lblSubNetMask.Name = "lblSubNetMask";
            this.lblSubNetMask.Size = new Size(69, 13);
            this.lblSubNetMask.TabIndex = 5;
            this.lblSubNetMask.Text = "SubNetMask";
            // 
            // edtHostname
            // 
            this.edtHostname.Location = new Point(137, 52);
            this.edtHostname.MaxLength = 40;
            this.edtHostname.Name = "edtHostname";
            this.edtHostname.Size = new Size(290, 20);
            this.edtHostname.TabIndex = 0;
            this.edtHostname.TextChanged += new EventHandler(this.edtHostname_TextChanged);
            // 
            // lblHostname
            // 
            this.lblHostname.AutoSize = true;
            this.lblHostname.Location = new Point(31, 55);
            this.lblHostname.Name = "lblHostname";
            this.lblHostname.Size = new Size(55, 13);
            this.lblHostname.TabIndex = 3;
            this.lblHostname.Text = "Hostname";
            // 
            // chkBit12Control
            // 
            this.chkBit12Control.AutoSize = true;
            this.chkBit12Control.Location = new Point(137, 152);
            this.chkBit12Control.Name = "chkBit12Control";
            this.chkBit12Control.Size = new Size(170, 17);
            this.chkBit12Control.TabIndex = 1;
            this.chkBit12Control.Text = "use address switch as last part";
            this.chkBit12Control.UseVisualStyleBackColor = true;
            this.chkBit12Control.CheckedChanged += new EventHandler(this.chkBit12Control_CheckedChanged);
            // 
            // edtIpAdr
            // 
            this.edtIpAdr.Location = new Point(137, 175);
            this.edtIpAdr.Name = "edtIpAdr";
            this.edtIpAdr.Size = new Size(121, 20);
            this.edtIpAdr.TabIndex = 2;
            this.edtIpAdr.TextChanged += new EventHandler(this.edtIpAdr_TextChanged);
            // 
            // lblIpAdr
            // 
            this.lblIpAdr.AutoSize = true;
            this.lblIpAdr.Location = new Point(31, 178);
            this.lblIpAdr.Name = "lblIpAdr";
            this.lblIpAdr.Size = new Size(57, 13);
            this.lblIpAdr.TabIndex = 0;
            this.lblIpAdr.Text = "IP address";
            // 
            // edtPort
            // 
            this.edtPort.Location = new Point(137, 311);
            this.edtPort.MaxLength = 5;
            this.edtPort.Name = "edtPort";
            this.edtPort.Size = new Size(121, 20);
            this.edtPort.TabIndex = 14;
            this.edtPort.TextChanged += new EventHandler(this.edtPort_TextChanged);
            // 
            // edtActualHostname
            // 
            this.edtActualHostname.BorderStyle = BorderStyle.None;
            this.edtActualHostname.Location = new Point(137, 78);
            this.edtActualHostname.MaxLength = 40;
            this.edtActualHostname.Name = "edtActualHostname";
            this.edtActualHostname.ReadOnly = true;
            this.edtActualHostname.Size = new Size(290, 13);
            this.edtActualHostname.TabIndex = 15;
            this.edtActualHostname.TabStop = false;
            // 
            // edtActualIpAdr
            // 
            this.edtActualIpAdr.BorderStyle = BorderStyle.None;
            this.edtActualIpAdr.Location = new Point(264, 175);
            this.edtActualIpAdr.Name = "edtActualIpAdr";
            this.edtActualIpAdr.ReadOnly = true;
            this.edtActualIpAdr.Size = new Size(121, 13);
            this.edtActualIpAdr.TabIndex = 2;
            this.edtActualIpAdr.TabStop = false;
            this.edtActualIpAdr.TextChanged += new EventHandler(this.edtIpAdr_TextChanged);
            // 
            // edtActualSubNetMask
            // 
            this.edtActualSubNetMask.BorderStyle = BorderStyle.None;
            this.edtActualSubNetMask.Location = new Point(264, 244);
            this.edtActualSubNetMask.Name = "edtActualSubNetMask";
            this.edtActualSubNetMask.ReadOnly = true;
            this.edtActualSubNetMask.Size = new Size(121, 13);
            this.edtActualSubNetMask.TabIndex = 2;
            this.edtActualSubNetMask.TabStop = false;
            this.edtActualSubNetMask.TextChanged += new EventHandler(this.edtIpAdr_TextChanged);
            // 
            // edtActualGateway
            // 
            this.edtActualGateway.BorderStyle = BorderStyle.None;
            this.edtActualGateway.Location = new Point(264, 279);
            this.edtActualGateway.Name = "edtActualGateway";
            this.edtActualGateway.ReadOnly = true;
            this.edtActualGateway.Size = new Size(121, 13);
            this.edtActualGateway.TabIndex = 2;
            this.edtActualGateway.TabStop = false;
            this.edtActualGateway.TextChanged += new EventHandler(this.edtIpAdr_TextChanged);
            // 
            // edtSW
            // 
            this.edtSW.BorderStyle = BorderStyle.None;
            this.edtSW.Location = new Point(137, 207);
            this.edtSW.Name = "edtSW";
            this.edtSW.ReadOnly = true;
            this.edtSW.Size = new Size(290, 13);
            this.edtSW.TabIndex = 17;
            // 
            // lblSW
            // 
            this.lblSW.AutoSize = true;
            this.lblSW.Location = new Point(31, 210);
            this.lblSW.Name = "lblSW";
            this.lblSW.Size = new Size(0, 13);
            this.lblSW.TabIndex = 16;
            // 
            // frmTcpIpSettings
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ClientSize = new Size(439, 429);
            this.Controls.Add(this.gbx);
            this.Controls.Add(this.tsBottom);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTcpIpSettings";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "frmTcpIpSettings";
            this.Load += new EventHandler(this.frmTcpIpSettings_Load);
            this.tsBottom.ResumeLayout(false);
            this.tsBottom.PerformLayout();
            this.gbx.ResumeLayout(false);
            this.gbx.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
