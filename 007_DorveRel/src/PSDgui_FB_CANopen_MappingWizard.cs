/*
 * Edits a CANopen PDO mapping for the device held by the wizard metadata. The constructor builds
 * the form and the pop-up editor uc1, and INIT_CANopen puts a SwallowCopy of the device mapping
 * into co, loads the Rx and Tx selection trees from pdolist files and builds both lists. Every
 * list row carries a string tag (---, ROBJ, RADD, TOBJ, TADD or TIME followed by digits), and the
 * mouse handlers pass it through uc1.TAGID to co and uc1 to decide what to edit or delete. uc1
 * reports the user's choice through GUI_ExecuteCmdargs, which changes co and calls GUI_RefreshList
 * to rebuild both lists. btnAcceptMapping_Click assigns co.SwallowCopy() back to the device and
 * closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace DorveRel
{
    public partial class PSDgui_FB_CANopen_MappingWizard : Form
    {
        /// <summary>
        /// Supplies the device, the axis with its fieldbus helper, and the core used for import
        /// checks.
        /// </summary>
        private PSD_CFG_WizMetaData md;
        /// <summary>
        /// Working mapping that every list, edit, import, export and clear in this form reads or
        /// changes.
        /// </summary>
        private PSD_DEV_FB_CANopen co;
        /// <summary>
        /// Created in CO_FillRxSelectionList and never added to this form's controls; it only
        /// appears through uc1.GUI_Show.
        /// </summary>
        private TreeView tvRXSelectionList;
        private TreeView tvTXSelectionList;
        private PSDgui_UC1 uc1;
        /// <summary>
        /// Last category node made by DO_AddCategory; DO_AddParameter puts parameters under it, and
        /// it is shared by both list loads.
        /// </summary>
        TreeNode tnp;

        /// <summary>
        /// InitializeComponent must run first because INIT_CANopen touches picLogo and the list
        /// views, and uc1 must exist before INIT_CANopen hooks its handlers to the trees.
        /// </summary>
        public PSDgui_FB_CANopen_MappingWizard(PSD_CFG_WizMetaData metaData)
        {
            InitializeComponent();
            md = metaData;
            uc1 = new PSDgui_UC1();
            uc1.ExecuteCmdArgs = GUI_ExecuteCmdargs;
            INIT_CANopen();
        }

        /// <summary>
        /// Always returns true.
        /// </summary>
        private bool INIT_CANopen()
        {
            GUI_LoadImage("canopen");

            // local var co to minimize napping writings, getting mapping parameter, displaying screen and storing the mapping settins finally...
            co = new PSD_DEV_FB_CANopen(md.GetDevice);
            // Makes sure the device has a mapping object so the SwallowCopy below has something to
            // copy.
            if (md.GetDevice.FB_CANopen == null) 
            {
                md.GetDevice.FB_CANopen = new PSD_DEV_FB_CANopen(md.GetDevice);
            }
            // Replaces the co created two lines above, so only this copy is edited.
            co = md.GetDevice.FB_CANopen.SwallowCopy();  // get currently edited mapping from axis configuration
            co.Tag = "Cloned";

            this.Text = string.Format("Edit CANopen mapping");

            // The fill methods create the TreeView instances, so they must run before the event
            // hookups below.
            CO_FillRxSelectionList();
            CO_FillTxSelectionList();
            GUI_RefreshList();

            // event handler for selecting another possible mapping entry
            tvRXSelectionList.AfterSelect += new TreeViewEventHandler(uc1.tvRxPDO_AfterSelect);
            tvTXSelectionList.AfterSelect += new TreeViewEventHandler(uc1.tvTxPDO_AfterSelect);

            // setting mapping now be mouse double click
            tvRXSelectionList.MouseDoubleClick += new MouseEventHandler(uc1.tvRxPDO_MouseDoubleClick);
            tvTXSelectionList.MouseDoubleClick += new MouseEventHandler(uc1.tvTxPDO_MouseDoubleClick);

            return true;
        }

 

        /// <summary>
        /// Hides uc1 first, then rebuilds both lists and the header labels. An invalid mapping
        /// turns the label orange-red; otherwise it shows the bytes in use against 32, so if
        /// Get_used_Bytes_PDOs(true) returns 12 the text is "RPDO 12 from 32 Bytes".
        /// </summary>
        public void GUI_RefreshList()
        {
            uc1.Hide();

            CO_Build_RPDO_List();
            CO_Build_TPDO_List();

            if (co.ERR_Invalid_RPDO_Mapping)
            {
                lblRPDO.Text = "Invalid RPDO Mapping !";
                lblRPDO.BackColor = Color.OrangeRed;
            }
            else
            {
                lblRPDO.Text = string.Format("RPDO {0} from {1} Bytes", co.Get_used_Bytes_PDOs(true), 32);
                lblRPDO.BackColor = BackColor;
            }

            if (co.ERR_Invalid_TPDO_Mapping)
            {
                lblTPDO.Text = "Invalid TPDO Mapping !";
                lblTPDO.BackColor = Color.OrangeRed;
            }
            else
            {
                lblTPDO.Text = string.Format("TPDO {0} from {1} Bytes", co.Get_used_Bytes_PDOs(false), 32);
                lblTPDO.BackColor = BackColor;
            }
            
        }
    
        /// <summary>
        /// If the picture file is missing, picLogo is left unchanged, and no error is raised.
        /// </summary>
        public void GUI_LoadImage(string picname)
        {
            string picPath = PSD_core.Hlp.REM_PicFilePath(picname);
            if (File.Exists(picPath))
            {
                picLogo.Image = Image.FromFile(picPath);
            }
        }

        /// <summary>
        /// When the mapping object has an empty name and the cached object has one, it copies that
        /// name and its bit size in before asking the fieldbus helper for the display text.
        /// </summary>
        private string GUI_GetMappingObjName(PSD_FB_MappingObj theMobj)
        {
            PSD_Object psdObj = PSD_core.PSD_GetObjFromCache( theMobj.Index, theMobj.SubIndex);
            if ((theMobj.Name == "") && (psdObj.Name != ""))
            {
                theMobj.ChangeParameter(psdObj.Name, PSD_core.PSD_GetBitSize(psdObj));
            }

            
            return md.GetAxis.Fieldbus.PDO_GetMappingDisplayName(theMobj);
        }


        /// <summary>
        /// Callback set as uc1.ExecuteCmdArgs. The enum values are distinct, so at most one branch
        /// runs. For SET_RxPDO and SET_TxPDO the selected tree node's Tag must be a mapping object;
        /// category and error nodes have no Tag and are ignored. args is passed on unchanged to co.
        /// </summary>
        public void GUI_ExecuteCmdargs(PSDgui_UC1.eCmdArgs cmdif, string args)
        {
            if (cmdif == PSDgui_UC1.eCmdArgs.SET_RxPDO)
            {
                object tg = tvRXSelectionList.SelectedNode.Tag;
                if (tg != null)
                {
                    PSD_FB_MappingObj mobj = (PSD_FB_MappingObj)tg;
                    co.Set_XxPDOn_si(true, args, mobj);
                    GUI_RefreshList();
                }
            }

            if (cmdif == PSDgui_UC1.eCmdArgs.SET_TxPDO)
            {
                object tg = tvTXSelectionList.SelectedNode.Tag;
                if (tg != null)
                {
                    PSD_FB_MappingObj mobj = (PSD_FB_MappingObj)tg;
                    co.Set_XxPDOn_si(false, args, mobj);
                    GUI_RefreshList();
                }
            }

            if (cmdif == PSDgui_UC1.eCmdArgs.SetTxTime)
            {
                // The TxPDO number, time value and inhibit flag are all read back from uc1.
                co.SetValue_TxPDO_Time(uc1.Get_Txn, uc1.Get_TimeValue);
                co.USE_Inhibit_TxPDO(uc1.Get_Txn, uc1.Get_UseInhibitTime);
                GUI_RefreshList();
            }
        }

        /// <summary>
        /// Clears the list, then adds RxPDO 1 to 4 in order, and finally updates the progress bar.
        /// </summary>
        private void CO_Build_RPDO_List()
        {
            lvRPDO.Items.Clear();
            // this will totally override the settings made by the designer
            lvRPDO.Columns[0].Width = 100;
            lvRPDO.Columns[1].Width = 350;


            CO_Build_RPDO_List(1);
            CO_Build_RPDO_List(2);
            CO_Build_RPDO_List(3);
            CO_Build_RPDO_List(4);

            GUI_ShowUsedBytes(true);
            GUI_ShowRxMapping();
        }

        /// <summary>
        /// Sets Maximum to 32 and writes Value only when the sum is not above it, since a Value
        /// above Maximum throws ArgumentOutOfRangeException. With a sum of 40 the bar keeps its
        /// previous value.
        /// </summary>
        private void GUI_ShowUsedBytes(bool rx)
        { 
            int sum = co.Get_used_Bytes_PDOs(rx);

            if (rx) 
            {
                pBarRPDO.Maximum = 32;
                if (!(sum > pBarRPDO.Maximum)) 
                {
                    pBarRPDO.Value = sum;
                }
            }
            else 
            {
                pBarTPDO.Maximum = 32;
                if (!(sum > pBarTPDO.Maximum)) 
                {
                    pBarTPDO.Value = sum;
                }
            }
        }

        /// <summary>
        /// Adds a header row tagged "---", one row per mapped object, and possibly one add row. A
        /// header over 8 bytes is shown orange-red as an overload.
        /// </summary>
        private void CO_Build_RPDO_List(int n)
        {
            int mapCnt = co.Get_used_PDOs(true, n);
            int sum = co.Get_used_Bytes_PDOs(true, n);

            // RPDO List
            ListViewItem lvi = lvRPDO.Items.Add(string.Format("RxPDO {0}", n));
            string s3 = string.Format("{0} from 8 bytes", sum);

            if (sum > 8) 
            {
                lvi.SubItems.Add(string.Format("PDO overload: {0}", s3));
                lvi.BackColor = Color.OrangeRed;
            }
            else 
            {
                lvi.SubItems.Add(s3);
                lvi.BackColor = Color.Yellow; 
            }
            lvi.Tag = "---";
 

            // list the current mapping objects
           
            for (int i = 1; i <= mapCnt;i++ )
            {
                PSD_FB_MappingObj mobj = co.Get_RTxPDOn_si(true, n, i);
                lvi = lvRPDO.Items.Add(co.PDO_BuildObjIdxSidx(true, n, i));
                lvi.SubItems.Add(co.PDO_GetMappingDisplayName(mobj));
                // Tag joins the PDO number and the entry number with no separator: PDO 2, entry 3
                // gives "ROBJ23".
                lvi.Tag = string.Format("ROBJ{0}{1}", n, i);
            }

            // next index for adding new mapping object
            int nextObj = mapCnt + 1;
            // The add row appears only with fewer than 4 objects and fewer than 8 bytes. With 3
            // objects using 6 bytes it is tagged "RADD24"; with 4 objects or 8 bytes it is left
            // out.
            if ((mapCnt < 4) && (sum < 8))
            {
                lvi = lvRPDO.Items.Add("");
                lvi.SubItems.Add(string.Format("Add new mapping object RxPDO{0}.{1}", n, nextObj));
                lvi.Tag = string.Format("RADD{0}{1}", n, nextObj);
                lvi.BackColor = Color.Lime;
            }
        }

        private void CO_Build_TPDO_List()
        {
            lvTPDO.Items.Clear();
            // this will totally override the settings made by the designer
            lvTPDO.Columns[0].Width = 100;
            lvTPDO.Columns[1].Width = 350;
            CO_Build_TPDO_List(1);
            CO_Build_TPDO_List(2);
            CO_Build_TPDO_List(3);
            CO_Build_TPDO_List(4);
            GUI_ShowUsedBytes(false);
            GUI_ShowTxMapping();
        }
        /// <summary>
        /// Same layout as CO_Build_RPDO_List(int), but the header is never marked as overloaded,
        /// and each TxPDO ends with a time row.
        /// </summary>
        private void CO_Build_TPDO_List(int n)
        {
            int mapCnt = co.Get_used_PDOs(false, n);
            int sum = co.Get_used_Bytes_PDOs(false, n);

            // TPDO List
            ListViewItem lvi = lvTPDO.Items.Add(string.Format("TxPDO {0}", n));
            lvi.SubItems.Add(string.Format("{0} from 8 bytes", sum));

            lvi.BackColor = Color.Yellow;
            lvi.Tag = "---";


            // list the current mapping objects     

            for (int i = 1; i <= mapCnt; i++)
            {
                PSD_FB_MappingObj mobj = co.Get_RTxPDOn_si(false, n, i);
                lvi = lvTPDO.Items.Add(co.PDO_BuildObjIdxSidx(false, n, i));
                lvi.SubItems.Add(co.PDO_GetMappingDisplayName(mobj));
                lvi.Tag = string.Format("TOBJ{0}{1}", n, i);
            }

            // next index for adding new mapping object
            int nextObj = mapCnt + 1;
            if ((mapCnt < 4) && (sum < 8))
            {
                lvi = lvTPDO.Items.Add("");
                lvi.SubItems.Add(string.Format("Add new mapping object TxPDO{0}.{1}", n, nextObj));
                lvi.Tag = string.Format("TADD{0}{1}", n, nextObj);
                lvi.BackColor = Color.Lime;
            }

            // add time parameters 
            lvi = lvTPDO.Items.Add(co.GUI_GetUseInhibitText(1,n));
            lvi.SubItems.Add(co.GUI_GetUseInhibitText(2, n));
            lvi.Tag = string.Format("TIME{0}", n);

        }

        /// <summary>
        /// Works on the first selected row only; co.DELETE_XxPDO decides from the tag what to
        /// remove, and the lists are rebuilt only when it returns true.
        /// </summary>
        private void MBO_Delete(ListView lv)
        {
            if (lv == null) return;
            if (lv.SelectedItems.Count < 1) return;

            ListViewItem lvi = lv.SelectedItems[0];
            string tag_Nmobj = (string)lvi.Tag;

            if ( co.DELETE_XxPDO(tag_Nmobj) )
            {
                GUI_RefreshList();
            }

        }

        /// <summary>
        /// Stores the row tag in uc1.TAGID so uc1 knows which TxPDO to edit, then opens the time
        /// input with lvRPDO and SetTxTime; the result comes back through GUI_ExecuteCmdargs.
        /// </summary>
        private void TPDO_EditTimeSettings(ListView lv)
        {
            if (lv == null) return;
            if (lv.SelectedItems.Count < 1) return;

            ListViewItem lvi = lv.SelectedItems[0];
            uc1.TAGID = (string)lvi.Tag;
            uc1.GUI_ShowTimeInput(lvRPDO, co, PSDgui_UC1.eCmdArgs.SetTxTime);

        }





        /// <summary>
        /// Stores the selected row's tag in uc1.TAGID, then opens uc1 with the matching tree and
        /// command. In each case the list view passed is the one on the other side. uc1 is opened
        /// only when GUI_Hide() returns false.
        /// </summary>
        private void MBO_AddorReplace(ListView lv) 
        {
           if (lv == null) return;
            if (lv.SelectedItems.Count < 1) return;
            
            // store last selected item into vars (here minimal data will have to copy)
            ListViewItem lvi = lv.SelectedItems[0];
            uc1.TAGID = (string)lvi.Tag;

            if (co.TAGID_IsEditableRx(uc1.TAGID))
            {
                if ( !uc1.GUI_Hide()) {
                    uc1.GUI_Show(tvRXSelectionList, lvTPDO, co, PSDgui_UC1.eCmdArgs.SET_RxPDO);
                }
             }
            if (co.TAGID_IsEditableTx(uc1.TAGID))
            {
                if (!uc1.GUI_Hide())
                {
                    uc1.GUI_Show(tvTXSelectionList, lvRPDO, co, PSDgui_UC1.eCmdArgs.SET_TxPDO);
                }
            }
        }

        private void  CO_FillRxSelectionList()
        {
            tvRXSelectionList = new TreeView();
            LOAD_MappingList(tvRXSelectionList, Mapping_ListFileName(true));
        }

        private void CO_FillTxSelectionList()
        {
            tvTXSelectionList = new TreeView();
            LOAD_MappingList (tvTXSelectionList, Mapping_ListFileName(false) );
        }
 
        private void GUI_ShowRxMapping() 
        {
            lvRPDO.Dock = DockStyle.Fill;
            lvRPDO.Visible = true;
            return;
        }
        private void GUI_ShowTxMapping()
        {
            lvTPDO.Dock = DockStyle.Fill;
            lvTPDO.Visible = true;
            return;
        }

        string GET_DriveProfile() 
        {
            return md.GetAxis.Fieldbus.DriveProfile(md.GetDevice.FB_Type);
        }

        /// <summary>
        /// For drive profile P the Rx file is PATH_DB\FieldBus\P.rpdolist and the Tx file is
        /// P.tpdolist.
        /// </summary>
        string Mapping_ListFileName( bool rx) 
        {
            string result = "";
            string rtx = "t";
            if (rx) rtx = "r";
            result = Path.Combine(PSD_core.PATH_DB, "FieldBus", string.Format("{0}.{1}pdolist", GET_DriveProfile(), rtx));
            return result;
        }

        /// <summary>
        /// Returns "" for null. Index 0x2001, subindex 10, name Name and 32 bits give "0x2001.A
        /// Name  [32b]".
        /// </summary>
        private string PDO_GetMappingDisplayName(PSD_FB_MappingObj o) 
        {
            if (o == null) return "";
            return string.Format("0x{0}.{1}  {2}  [{3}b]", o.Index.ToString("X4"), o.SubIndex.ToString("X"), o.Name, o.BitSize);
        }

        /// <summary>
        /// Clears the tree first. A missing file or a file with no lines leaves a single yellow ERR
        /// node instead of entries. The file is read with Encoding.Default, the system code page on
        /// .NET Framework.
        /// </summary>
        private void LOAD_MappingList(TreeView tv, string filepath)
        {

            tv.Nodes.Clear();

            if (!File.Exists(filepath))
            {
                tv.Nodes.Add(string.Format("ERR 1: File not found {0}", filepath)).BackColor = Color.Yellow;
                return;
            }

            

            // load File
            string[] lines = File.ReadAllLines(filepath, Encoding.Default);
            int cnt = lines.Length;
            if (cnt < 1)
            {
                tv.Nodes.Add(string.Format("ERR 2: File has no content {0}", filepath)).BackColor = Color.Yellow;
                return;
            } 
            else 
            {
                foreach (string l in lines)
                {    
                     DO_InterpretOptLine(tv, l);
                }
                tv.ExpandAll();
            }
        }

        /// <summary>
        /// Skips blank lines and lines starting with "//". A trailing comment is cut only when "//"
        /// is at index 2 or later, so "#PAR a;1;2;3 // x" becomes "#PAR a;1;2;3". Only lines
        /// starting with "#" are read; a category is tried before a parameter, and any other "#"
        /// line is ignored.
        /// </summary>
        private void DO_InterpretOptLine(TreeView tv, string line) 
        {
            string trimStr = line.Trim();
            if (trimStr == string.Empty) return;
            if (trimStr.StartsWith("//")) return;
            int ti = trimStr.IndexOf("//");
            if (ti > 1) { trimStr = trimStr.Substring(0, ti).Trim();}
            if (trimStr.StartsWith("#"))
            {
               if (DO_AddCategory(tv, trimStr)) return;
               if (DO_AddParameter(tv, trimStr)) return;
            }
        }

        /// <summary>
        /// Matches "#CAT" in any case. A line with fewer than 3 fields still returns true, so it is
        /// consumed without adding a node; otherwise the first field becomes a top-level node and
        /// the new tnp, so "#CAT Motion;a;b" adds "Motion".
        /// </summary>
        private bool  DO_AddCategory(TreeView tv, string line) 
        {
            if (!line.ToUpper().StartsWith("#CAT")) return false;
            string cs = line.Substring(4);
            cs = cs.Trim();

            string[] items = cs.Split(';');
            if ( items.Count() < 3) return true;
            

            // interpret command contenbt
            tnp = tv.Nodes.Add(items[0]);
            return true;
        }

        /// <summary>
        /// Matches "#PAR" in any case; the fields are name;index;subindex;x with optional fifth and
        /// sixth values that default to 0. A line with fewer than 4 fields is consumed without
        /// adding a node. The fourth field is not read here.
        /// </summary>
        private bool  DO_AddParameter(TreeView tv, string line) 
        {
            if (!line.ToUpper().StartsWith("#PAR")) return false;
            string ps = line.Substring(4); 
            ps = ps.Trim();

            string[] items = ps.Split(';');
            int dim = items.Count();
            if (dim < 4) return true;

            // interpret command content
            int tgIdx = PSD_CFG_Core.PSD_CalcAxisObjIdx(1, PSD_core.Str2Int(items[1]));
            int tgSidx = PSD_core.Str2Int(items[2]);
            PSD_Object psdObj = PSD_core.PSD_GetObjFromCache(tgIdx, tgSidx);



            int tg = tgIdx * 1000 + tgSidx;
            int opCode = psdObj.SizeOf;
            uint sf = 0;
            if (dim > 4) sf = PSD_core.Str2UInt(items[4]);
            uint mv = 0;
            if (dim > 5) mv = PSD_core.Str2UInt(items[5]);
            PSD_FB_MappingObj mobj = new PSD_FB_MappingObj(tgIdx, tgSidx, items[0], PSD_core.PSD_GetBitSize(psdObj), sf, mv);
            string desc = md.GetAxis.Fieldbus.PDO_GetMappingDisplayName(mobj);
            // Before any #CAT line has been read, the parameter goes at the top level; afterwards
            // it goes under the last category. The node's Tag is the mapping object that
            // GUI_ExecuteCmdargs later reads.
            if (tnp != null)
            {
                tnp.Nodes.Add(desc).Tag = mobj;
            }
            else 
            {
                tv.Nodes.Add(desc).Tag = mobj;
            }

            return true;
        }




        /// <summary>
        /// Left click: only when GUI_Hide() returns false and uc1.TAGID, as last stored, is an
        /// editable Rx tag does MBO_AddorReplace run, which then stores the selected row's tag.
        /// Right click deletes the selected row under the same GUI_Hide() test.
        /// </summary>
        private void lvRPDO_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (!uc1.GUI_Hide())
                {
                    if (co.TAGID_IsEditableRx(uc1.TAGID))
                    {
                        MBO_AddorReplace(lvRPDO);
                    }
                }
            }

            if (e.Button == MouseButtons.Right)
            {
                if (!uc1.GUI_Hide())
                {
                    MBO_Delete(lvRPDO);
                } 
            }
        }

        /// <summary>
        /// Both the edit test and the time test read uc1.TAGID, and both can run on one click.
        /// </summary>
        private void lvTPDO_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (!uc1.GUI_Hide())
                {
                    if (co.TAGID_IsEditableTx(uc1.TAGID))
                    {
                        MBO_AddorReplace(lvTPDO);
                    }

                    if (co.TAGID_IsTimex(uc1.TAGID))
                    {
                        TPDO_EditTimeSettings(lvTPDO);    
                    }
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                if (!uc1.GUI_Hide())
                {
                    MBO_Delete(lvTPDO);
                } 
            }
        }

        /// <summary>
        /// Passes the tag of the row whose selection changed to uc1.GUI_Hide.
        /// </summary>
        private void lvRPDO_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            uc1.GUI_Hide((string)e.Item.Tag);
        }

        private void lvTPDO_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            uc1.GUI_Hide((string)e.Item.Tag);
        }

        /// <summary>
        /// assigns co.SwallowCopy() to the device; this is the only place in this form that writes
        /// the mapping back.
        /// </summary>
        private void btnAcceptMapping_Click(object sender, EventArgs e)
        {
            md.GetDevice.FB_CANopen = co.SwallowCopy();
            Close();
        }

        /// <summary>
        /// The file is imported only if PSD_CheckMetaInfo accepts it for co.CANopenStr(1);
        /// otherwise an error naming the file is shown and co is left unchanged.
        /// </summary>
        private void menImportMapping_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.DefaultExt = "." + co.CANopen;
            openFileDlg.Title = this.menImportMapping.Text;
            if (openFileDlg.ShowDialog() == DialogResult.OK)
            {
                if (md.Core.PSD_CheckMetaInfo(openFileDlg.FileName, co.CANopenStr(1))) 
                {
                    co.Import_Config(openFileDlg.FileName);
                    GUI_RefreshList();
                }
                else 
                {
                    PSD_core.GUI_ShowError("No CANopen mapping export file", openFileDlg.FileName);    
                }
               
            }
        }

        /// <summary>
        /// Suggests "ExportCANopenMapping" with the CANopen extension and writes co together with
        /// the metadata.
        /// </summary>
        private void menExportMapping_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDlg = new SaveFileDialog();
            saveFileDlg.Title = this.menExportMapping.Text;
            saveFileDlg.DefaultExt = "." + co.CANopen;
            saveFileDlg.FileName = "ExportCANopenMapping";
            if (saveFileDlg.ShowDialog() == DialogResult.OK)
            {
                co.Export_Config( saveFileDlg.FileName, md);
            }
        }

        /// <summary>
        /// Replaces co's contents with an empty mapping and redraws both lists.
        /// </summary>
        private void menClearMapping_Click(object sender, EventArgs e)
        {
            co.ACT_CreateNewEmptyMapping();
            GUI_RefreshList();
        }

        /// <summary>
        /// Left click collapses and right click expands the Tx selection tree.
        /// </summary>
        private void lblTPDO_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                tvTXSelectionList.CollapseAll();
            }
            if (e.Button == MouseButtons.Right)
            {
                tvTXSelectionList.ExpandAll();
            }
        }

        /// <summary>
        /// Left click collapses and right click expands the Rx selection tree.
        /// </summary>
        private void lblRPDO_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                tvRXSelectionList.CollapseAll();
            }
            if (e.Button == MouseButtons.Right)
            {
                tvRXSelectionList.ExpandAll();
            }
        }
    }
}
