/*
 * Lets the user build the receive and transmit process-data mappings for one axis of a fieldbus
 * drive, then writes them back into the axis metadata. On construction, INIT_FieldBus picks the
 * first matching bus type (PROFINET, EtherCAT, then EtherNet/IP). It fills two 32-row list views
 * from the axis R_PDO/T_PDO slots and loads two object trees from per-profile list files, falling
 * back to default mapping files when a list maps nothing. Clicking a row starts an edit: the
 * matching tree replaces the opposite list, and double-clicking a tree node stores its mapping
 * object in the row's Tag. Every change recomputes cached byte and word totals shared through
 * fields, and accepting checks them against a word limit, pads PROFINET lists to equal size and
 * copies the rows back.
 */
#define DEBUG

using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;
using DorveRel.Properties;

namespace DorveRel
{
public class PSDgui_FB_MappingWizard : Form
{
    #region locals

    /// <summary>
    /// Source and destination of the mapping: axis number, device flags, the axis Fieldbus
    /// R_PDO/T_PDO slots and the core used for online commands.
    /// </summary>
    private PSD_CFG_WizMetaData metadata;
    /// <summary>
    /// Row index last reported by the RPDO list's ItemSelectionChanged, or -1 before any selection;
    /// MouseClick and the delete button act on it.
    /// </summary>
    private int rPDO_selItem;
    private int tPDO_selItem;
    /// <summary>
    /// Row currently being edited (highlighted yellow), or -1 when no edit is open;
    /// GUI_Reset_PDOMappingMode clears it back to -1.
    /// </summary>
    private int rPDO_selItemEdit;
    private int tPDO_selItemEdit;
    /// <summary>
    /// Axis number copied from metadata in INIT_FieldBus; it selects the per-axis object indexes
    /// and the word limit.
    /// </summary>
    private int workingAxis;
    /// <summary>
    /// Upper limit for each direction in 16-bit words, set per bus init: 32 normally, 10 or 12 on
    /// multi-axis devices.
    /// </summary>
    private int max16BitWords;
    /// <summary>
    /// Cached RPDO size in words and (rpdoB) in bytes, refreshed only by GUI_GetPdoRem;
    /// RPDO_MappingOK and the dummy padding read these cached values.
    /// </summary>
    private int rpdoW;
    private int tpdoW;
    private int rpdoB;
    private int tpdoB;
    /// <summary>
    /// Number of leading RPDO rows that hold a mapping, set by PDO_GetMappingBytes; it is also the
    /// index of the first empty row, where padding writes.
    /// </summary>
    private int rpdoCountObj;
    private int tpdoCountObj;
    /// <summary>
    /// Most recent category node added to a tree; parameters from the list file and the dummy
    /// entries are attached under it, and while it is null they go to the tree root.
    /// </summary>
    private TreeNode tnp;

    #endregion

    #region construction

    /// <summary>
    /// Builds the form, resets all selection and edit indexes to -1 and loads the mapping for the
    /// axis given by the metadata.
    /// </summary>
    public PSDgui_FB_MappingWizard(PSD_CFG_WizMetaData metaData)
    {
        InitializeComponent();

        metadata = metaData;

        rPDO_selItem = -1;
        tPDO_selItem = -1;
        rPDO_selItemEdit = -1;
        tPDO_selItemEdit = -1;

        // reset GUI
        tvRPDO.Dock = DockStyle.Fill;
        // Each tree is moved into the opposite split panel, so the RPDO object tree later covers
        // the TPDO list while an RPDO row is edited, and the reverse.
        tvRPDO.Parent = lvTPDO.Parent;
        tvRPDO.BringToFront();
        lvRPDO.Visible = true;
        lvRPDO.Dock = DockStyle.Fill;
        tvTPDO.Dock = DockStyle.Fill;
        tvTPDO.Parent = lvRPDO.Parent;
        tvTPDO.BringToFront();
        lvTPDO.Visible = true;
        lvTPDO.Dock = DockStyle.Fill;

        // Ready...

        INIT_FieldBus();
    }

    /// <summary>
    /// Clears both lists and lets the first bus init whose device flag is set fill them; if no flag
    /// matches, both lists stay empty.
    /// </summary>
    private void INIT_FieldBus()
    {
        lvRPDO.Items.Clear();
        lvTPDO.Items.Clear();
        workingAxis = metadata.AxisNo;

        if (INIT_ProfiNet()) return;
        if (INIT_EtherCat()) return;
        if (INIT_EthernetIP()) return;
    }

    /// <summary>
    /// Path of the object tree file, e.g. profile "X" gives PATH_DB\FieldBus\X.rpdolist for RPDO or
    /// X.tpdolist for TPDO.
    /// </summary>
    private string LoadMappingListFileName(bool isrpdo)
    {
        string filePath = "";
        string ext = "t";

        if (isrpdo)
        {
            ext = "r";
        }

        filePath = Path.Combine(PSD_core.PATH_DB, "FieldBus", $"{GET_DriveProfile()}.{ext}pdolist");
        return filePath;
    }

    /// <summary>
    /// Like LoadMappingListFileName, but the name also carries the operation mode, so each mode has
    /// its own default mapping.
    /// </summary>
    private string PDO_GetDefaultFileName(bool isrpdo)
    {
        string filePath = "";
        string ext = "t";

        if (isrpdo)
        {
            ext = "r";
        }

        //"PN_DSP402_OP2Default.rpdolist"
        filePath = Path.Combine(PSD_core.PATH_DB, "FieldBus", $"{GET_DriveProfile()}_OP{GET_OperationMode()}Default.{ext}pdolist");
        return filePath;
    }

    /// <summary>
    /// Profile name reported by the axis fieldbus for this device's bus type; it names the list
    /// files and is shown in lblOpMode.
    /// </summary>
    private string GET_DriveProfile()
    {
        return metadata.GetAxis.Fieldbus.DriveProfile(metadata.GetDevice.FB_Type);
    }

    private int GET_OperationMode()
    {
        return (int)metadata.GetAxis.Fieldbus.OperationMode;
    }

    /// <summary>
    /// Runs only for PROFINET devices and returns true when it did. It loads both trees and sets
    /// the word limit (single axis 32; multi-axis 10, or 12 for axis 1). It then adds one row per
    /// slot 1..32 to each list, loads defaults into a list that maps less than one byte, and
    /// refreshes the totals.
    /// </summary>
    private bool INIT_ProfiNet()
    {
        if (!metadata.GetDevice.FB_IsProfiNet) return false;

        GUI_LoadImage("profinet_H");

        this.Text = string.Format("Edit PROFINET mapping Axis{0} - {1}", workingAxis, metadata.OperationModeStr);
        lblOpMode.Text = string.Format("Axis{0}:    {1}", workingAxis, GET_DriveProfile());

        tsTPDO2.Visible = false;
        tsRPDO2.Visible = false;

        // Trees must exist before the rows are read, and rows must exist before defaults are
        // written, because GUI_AddParameter only fills rows that are already there.
        LOAD_MappingList(tvRPDO, LoadMappingListFileName(true));
        LOAD_MappingList(tvTPDO, LoadMappingListFileName(false));

        max16BitWords = 32; // max 64 byte
        if (metadata.GetDevice.PSD_IsMultiAxis_M)
        {
            max16BitWords = 10; //  max  20 byte
            if (workingAxis == 1) max16BitWords = 12; //max  24 byte
        }

        for (int n = 1; n <= 32; n++)
        {
            GUI_GetMapping(n, lvRPDO, true);
            GUI_GetMapping(n, lvTPDO, false);
        }

        // A list that maps under 8 bits in total counts as empty here, since PDO_GetMappingBytes
        // truncates to whole bytes.
        if (PDO_GetMappingBytes(true) < 1)
        {
            GUI_LoadDefaultMapping(lvRPDO, PDO_GetDefaultFileName(true));
        }

        if (PDO_GetMappingBytes(false) < 1)
        {
            GUI_LoadDefaultMapping(lvTPDO, PDO_GetDefaultFileName(false));
        }

        GUI_Update_xPDOrem();

        return true;
    }

    /// <summary>
    /// Same sequence as INIT_ProfiNet, for EtherNet/IP devices.
    /// </summary>
    private bool INIT_EthernetIP()
    {
        if (!metadata.GetDevice.FB_IsEthernetIP) return false;

        GUI_LoadImage("ethernetip_H");

        this.Text = string.Format("Edit EthernetIP mapping Axis{0} - {1}", workingAxis, metadata.OperationModeStr);
        lblOpMode.Text = string.Format("Axis{0}:    {1}", workingAxis, GET_DriveProfile());


        tsTPDO2.Visible = false;
        tsRPDO2.Visible = false;

        LOAD_MappingList(tvRPDO, LoadMappingListFileName(true));
        LOAD_MappingList(tvTPDO, LoadMappingListFileName(false));

        max16BitWords = 32; // max 64 byte
        if (metadata.GetDevice.PSD_IsMultiAxis_M)
        {
            max16BitWords = 10; //  max  20 byte
            if (workingAxis == 1) max16BitWords = 12; //max  24 byte
        }

        for (int n = 1; n <= 32; n++)
        {
            GUI_GetMapping(n, lvRPDO, true);
            GUI_GetMapping(n, lvTPDO, false);
        }

        if (PDO_GetMappingBytes(true) < 1)
        {
            GUI_LoadDefaultMapping(lvRPDO, PDO_GetDefaultFileName(true));
        }

        if (PDO_GetMappingBytes(false) < 1)
        {
            GUI_LoadDefaultMapping(lvTPDO, PDO_GetDefaultFileName(false));
        }

        GUI_Update_xPDOrem();

        return true;
    }

    /// <summary>
    /// Same sequence as INIT_ProfiNet, for EtherCAT devices; it is tried before EtherNet/IP.
    /// </summary>
    private bool INIT_EtherCat()
    {
        if (!metadata.GetDevice.FB_IsEtherCat) return false;

        GUI_LoadImage("EtherCAT_H");

        this.Text = string.Format("Edit EtherCAT mapping Axis{0} - {1}", workingAxis, metadata.OperationModeStr);
        lblOpMode.Text = string.Format("Axis{0}:    {1}", workingAxis, GET_DriveProfile());

        tsTPDO2.Visible = false;
        tsRPDO2.Visible = false;

        LOAD_MappingList(tvRPDO, LoadMappingListFileName(true));
        LOAD_MappingList(tvTPDO, LoadMappingListFileName(false));

        max16BitWords = 32; // max 64 byte
        if (metadata.GetDevice.PSD_IsMultiAxis_M)
        {
            max16BitWords = 10; //  max  20 byte
            if (workingAxis == 1) max16BitWords = 12; //max  24 byte
        }

        for (int n = 1; n <= 32; n++)
        {
            GUI_GetMapping(n, lvRPDO, true);
            GUI_GetMapping(n, lvTPDO, false);
        }

        if (PDO_GetMappingBytes(true) < 1)
        {
            GUI_LoadDefaultMapping(lvRPDO, PDO_GetDefaultFileName(true));
        }

        if (PDO_GetMappingBytes(false) < 1)
        {
            GUI_LoadDefaultMapping(lvTPDO, PDO_GetDefaultFileName(false));
        }

        GUI_Update_xPDOrem();

        return true;
    }

    /// <summary>
    /// Shows the bus logo only if the picture file exists; otherwise the current image is kept.
    /// </summary>
    public void GUI_LoadImage(string picname)
    {
        string newPath = PSD_core.Hlp.REM_PicFilePath(picname);

        if (System.IO.File.Exists(newPath))
        {
            picLogo.Image = Image.FromFile(newPath);
        }
    }

    /// <summary>
    /// Appends the row for slot n (1-based) from R_PDO or T_PDO, so row n-1 mirrors slot n; an
    /// empty slot gives a row with blank text and no Tag.
    /// </summary>
    private void GUI_GetMapping(int n, ListView lv, bool isRpdo)
    {
        PSD_FB_MappingObj mapObj = metadata.GetAxis.Fieldbus.T_PDO[n];

        if (isRpdo)
        {
            mapObj = metadata.GetAxis.Fieldbus.R_PDO[n];
        }

        ListViewItem li = lv.Items.Add(n.ToString());

        if (mapObj == null)
        {
            li.SubItems.Add("");
        }
        else
        {
            li.SubItems.Add(GUI_GetMappingObjName(mapObj));
            li.Tag = mapObj;
        }
    }

    /// <summary>
    /// Looks up the object behind a mapping in the cache and, when the mapping has no name of its
    /// own but the cached object has one, calls ChangeParameter with the object's bit size before
    /// building the display text.
    /// </summary>
    private string GUI_GetMappingObjName(PSD_FB_MappingObj theMobj)
    {
        PSD_Object obj = PSD_core.PSD_GetObjFromCache(theMobj.Index, theMobj.SubIndex);

        if (theMobj.Name == "" && obj.Name != "")
        {
            theMobj.ChangeParameter(theMobj.Name, PSD_core.PSD_GetBitSize(obj));
        }

        return metadata.GetAxis.Fieldbus.PDO_GetMappingDisplayName(theMobj);
    }

    private void PSDguiFbMappingWizard_Load(object sender, EventArgs e)
    {
    }

    #endregion

    #region events

    /// <summary>
    /// Selection events fire before MouseClick, so the click handlers see the row just clicked.
    /// </summary>
    private void lvRPDO_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
    {
        rPDO_selItem = e.ItemIndex;
    }

    private void lvTPDO_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
    {
        tPDO_selItem = e.ItemIndex;
    }

    /// <summary>
    /// Left click starts editing the selected row, right click clears it and every row after it,
    /// and any click while an edit is open only cancels that edit.
    /// </summary>
    private void lvRPDO_MouseClick(object sender, MouseEventArgs e)
    {
        if (rPDO_selItem < 0) return;

        // A row whose predecessor is empty is ignored, so mappings stay contiguous from row 0; the
        // byte count stops at the first empty Tag and would miss later rows.
        if (rPDO_selItem > 0)
        {
            if (lvRPDO.Items[rPDO_selItem - 1].SubItems[1].Text == "")
            {
                return;
            }
        }

        // break ongoing edit action
        if (rPDO_selItemEdit >= 0)
        {
            BreakSetMapping_xPDO();
            return;
        }


        if (e.Button == MouseButtons.Right)
        {
            // delete item and all following items...
            GUI_DeleteMapping(lvRPDO, rPDO_selItem);
        }
        else
        {
            // start edit row
            rPDO_selItemEdit = rPDO_selItem;
            lvRPDO.Enabled = true;
            lvRPDO.Items[rPDO_selItemEdit].BackColor = Color.Yellow;
            tsRPDO2.Visible = true;
            // Entries are shown 1-based, so row index 4 appears as Entry 5.
            int entryNo = rPDO_selItemEdit + 1;
            lblTPDO.Text = string.Format("Select object for RPDO Entry {0}", entryNo);
            lblTPDO.BackColor = PSD_core.colSeldelioGold;
            btnDelEntryRPDO.Text = string.Format("Delete RPDO Entry {0} and all after", entryNo);

            // The TPDO list is hidden and the RPDO tree, which sits in that panel, is shown in its
            // place; accepting stays disabled until a node is chosen or the edit is broken off.
            lvTPDO.Visible = false;
            tvRPDO.Visible = true;
            tvRPDO.BringToFront();
            btnBreakSetMappingTPDO.Visible = true;

            GUI_DisableAcceptBtn();
        }
    }

    /// <summary>
    /// Mirror of lvRPDO_MouseClick for TPDO: the TPDO tree replaces the RPDO list and the RPDO-side
    /// label and button carry the prompt.
    /// </summary>
    private void lvTPDO_MouseClick(object sender, MouseEventArgs e)
    {
        if (tPDO_selItem < 0) return;

        if (tPDO_selItem > 0)
        {
            if (lvTPDO.Items[tPDO_selItem - 1].SubItems[1].Text == "")
            {
                return;
            }
        }

        // break ongoing edit action
        if (tPDO_selItemEdit >= 0)
        {
            BreakSetMapping_xPDO();
            return;
        }

        if (e.Button == MouseButtons.Right)
        {
            GUI_DeleteMapping(lvTPDO, tPDO_selItem);
        }
        else
        {
            // start edit row
            tPDO_selItemEdit = tPDO_selItem;
            lvRPDO.Enabled = true;
            lvTPDO.Items[tPDO_selItemEdit].BackColor = Color.Yellow;
            tsTPDO2.Visible = true;
            int entryNo = tPDO_selItemEdit + 1;
            lblRPDO.Text = string.Format("Select object for TPDO Entry {0}", entryNo);
            lblRPDO.BackColor = PSD_core.colSeldelioGold;
            btnDelEntryTPDO.Text = string.Format("Delete TPDO Entry {0} and all after", entryNo);
            lvRPDO.Visible = false;

            tvTPDO.Visible = true;
            tvTPDO.BringToFront();
            btnBreakSetMappingRPDO.Visible = true;
            GUI_DisableAcceptBtn();
        }
    }

    /// <summary>
    /// Puts the mapping object of the double-clicked tree node into the selected RPDO row. Nodes
    /// without a mapping object, such as categories, are ignored. The refresh then ends edit mode
    /// and recomputes the totals.
    /// </summary>
    private void tvRPDO_MouseDoubleClick(object sender, MouseEventArgs e)
    {
        PSD_FB_MappingObj thismap = GetTheMObj(tvRPDO);

        if (thismap == null) return;

        lvRPDO.Items[rPDO_selItem].SubItems[1].Text = metadata.GetAxis.Fieldbus.PDO_GetMappingDisplayName(thismap);
        lvRPDO.Items[rPDO_selItem].Tag = thismap;

        GUI_Update_xPDOrem();
        GUI_EnableAcceptBtn();
    }

    private void btnBreakSetMappingRPDO_Click(object sender, EventArgs e)
    {
        BreakSetMapping_xPDO();
    }

    private void btnBreakSetMappingTPDO_Click(object sender, EventArgs e)
    {
        BreakSetMapping_xPDO();
    }

    /// <summary>
    /// Cancelling needs no own state handling: GUI_Update_xPDOrem calls GUI_Reset_PDOMappingMode,
    /// which restores the lists and clears both edit indexes.
    /// </summary>
    private void BreakSetMapping_xPDO()
    {
        GUI_Update_xPDOrem();
        GUI_EnableAcceptBtn();
    }

    private void tvTPDO_MouseDoubleClick(object sender, MouseEventArgs e)
    {
        PSD_FB_MappingObj thismap = GetTheMObj(tvTPDO);

        if (thismap == null) return;

        lvTPDO.Items[tPDO_selItem].SubItems[1].Text = metadata.GetAxis.Fieldbus.PDO_GetMappingDisplayName(thismap);
        lvTPDO.Items[tPDO_selItem].Tag = thismap;

        GUI_Update_xPDOrem();
        GUI_EnableAcceptBtn();
    }
    #endregion

    #region treeview

    /// <summary>
    /// Fills a tree from a list file, then adds recipe tables, a "Dummy objects" group and removes
    /// absent IO-board groups. A missing or empty file yields one yellow error node and none of the
    /// later groups.
    /// </summary>
    private void LOAD_MappingList(TreeView tv, string filepath)
    {
        tv.Nodes.Clear();

        if (!File.Exists(filepath))
        {
            tv.Nodes.Add(string.Format("ERR 1: File not found {0}", filepath)).BackColor = Color.Yellow;
            return;
        }
        string[] fileString = File.ReadAllLines(filepath, Encoding.Default);
        int nn = fileString.Length;

        if (nn < 1)
        {
            tv.Nodes.Add(string.Format("ERR 2: File has no content {0}", filepath)).BackColor = Color.Yellow;
            return;
        }

        foreach (string thiss in fileString)
        {
            DO_InterpretOptLine(tv, thiss);
        }

        LOAD_MappingList_AddRecipeTable(tv);

        // tnp is reassigned here so the three dummy entries go under the new group.
        tnp = tv.Nodes.Add("Dummy objects");

        PSD_FB_MappingObj dummyObj = new PSD_FB_MappingObj(eDummyObject.do8Bit);
        string dummyStr = metadata.GetAxis.Fieldbus.PDO_GetMappingDisplayName(dummyObj);

        if (tnp != null)
        {
            tnp.Nodes.Add(dummyStr).Tag = dummyObj;
        }

        dummyObj = new PSD_FB_MappingObj(eDummyObject.do16Bit);
        dummyStr = metadata.GetAxis.Fieldbus.PDO_GetMappingDisplayName(dummyObj);
        if (tnp != null)
        {
            tnp.Nodes.Add(dummyStr).Tag = dummyObj;
        }

        dummyObj = new PSD_FB_MappingObj(eDummyObject.do32Bit);
        dummyStr = metadata.GetAxis.Fieldbus.PDO_GetMappingDisplayName(dummyObj);
        if (tnp != null)
        {
            tnp.Nodes.Add(dummyStr).Tag = dummyObj;
        }

        DO_RemoveIOBoardObjects(tv, metadata.GetDevice.PSD_HasIOBoard1, metadata.GetDevice.PSD_HasIOBoard2);
    }

    /// <summary>
    /// Only top-level nodes are checked. If several start with the same "OPTION IO 1" or "OPTION IO
    /// 2" prefix, the last one is the one removed when that board is missing.
    /// </summary>
    public void DO_RemoveIOBoardObjects(TreeView tv, bool hasIOB1, bool hasIOB2)
    {
        TreeNode iob1Node = null;
        TreeNode iob2Node = null;

        foreach (TreeNode node in tv.Nodes)
        {
            if (node.Text.ToUpper().StartsWith("OPTION IO"))
            {
                if (node.Text.ToUpper().StartsWith("OPTION IO 1"))
                {
                    iob1Node = node;
                }
                if (node.Text.ToUpper().StartsWith("OPTION IO 2"))
                {
                    iob2Node = node;
                }
            }
        }

        if (iob1Node != null && !hasIOB1)
        {
            tv.Nodes.Remove(iob1Node);
        }
        if (iob2Node != null && !hasIOB2)
        {
            tv.Nodes.Remove(iob2Node);
        }
    }

    /// <summary>
    /// Adds 10 "Recipe Table" groups of 32 entries each, but only when the PLC is active.
    /// </summary>
    private void LOAD_MappingList_AddRecipeTable(TreeView tv)
    {
        if (metadata.GetDevice.PLC_NotActive) return;

        TreeNode myNode;

        for (int n = 1; n <= 10; n++)
        {
            myNode = tv.Nodes.Add($"Recipe Table {PSD_Ax_PLC.getColHead(n)}");
            LOAD_MappingList_Add_PlcRecipe_Objects(myNode, n, PSD_Ax_PLC.getColIndex(workingAxis, n));
        }
    }

    /// <summary>
    /// One node per row 1..32 of recipe column col, with object index idx and row number as
    /// subindex. The bit size comes from the cached object and scale and base are 0.
    /// </summary>
    private void LOAD_MappingList_Add_PlcRecipe_Objects(TreeNode cat, int col, int idx)
    {
        string value = "";
        TreeNode item;
        for (int n = 1; n <= 32; n++)
        {
            PSD_Object obj = PSD_core.PSD_GetObjFromCache(idx, n);
            value = string.Format("Col_{2} Row{3} ({4})", idx.ToString("X4"), n.ToString("X2"), col.ToString("D2"), n.ToString("D2"), PSD_Ax_PLC.getColDataType(col));
            PSD_FB_MappingObj mapobj = new PSD_FB_MappingObj(idx, n, value, PSD_core.PSD_GetBitSize(obj), 0, 0);

            string tt = metadata.GetAxis.Fieldbus.PDO_GetMappingDisplayName(mapobj);

            item = cat.Nodes.Add(tt);
            item.Tag = mapobj;
        }
    }

    /// <summary>
    /// Blank lines and lines starting with "//" are skipped; a trailing "//" comment is cut off
    /// only when it starts at position 2 or later; then only "#" lines are passed on, first as
    /// category, then as parameter.
    /// </summary>
    private void DO_InterpretOptLine(TreeView tv, string line)
    {
        string myline = line.Trim();
        if (myline == string.Empty) return;
        if (myline.StartsWith("//")) return;    //Comment row

        int n = myline.IndexOf("//");
        if (n > 1)
        {
            myline = myline.Substring(0, n).Trim();
        }

        if (myline.StartsWith("#"))
        {
            if (DO_AddCategory(tv, myline)) return;
            if (DO_AddParameter(tv, myline)) return;
        }
    }

    /// <summary>
    /// "#CAT name;...;..." needs at least three ';' fields; it returns true even when it has too
    /// few fields, so such a line is consumed without adding a node.
    /// </summary>
    private bool DO_AddCategory(TreeView tv, string line)
    {
        if (!line.ToUpper().StartsWith("#CAT")) return false;

        string myline = line.Substring(4);
        myline = myline.Trim();

        string[] splLine = myline.Split(';');

        if (splLine.Count() < 3) return true;

        tnp = tv.Nodes.Add(splLine[0]);

        return true;
    }

    /// <summary>
    /// "#PAR name;index;subindex;x[;scale[;base]]" needs at least four fields; fewer are consumed
    /// silently. The index is turned into this axis' index by PSD_CalcAxisObjIdx, and the bit size
    /// comes from the cached object.
    /// </summary>
    private bool DO_AddParameter(TreeView tv, string line)
    {
        if (!line.ToUpper().StartsWith("#PAR")) return false;

        string myline = line.Substring(4);
        myline = myline.Trim();

        string[] splLine = myline.Split(';');

        int n = splLine.Count();
        if (n < 4) return true;

        int idx = PSD_CFG_Core.PSD_CalcAxisObjIdx(workingAxis, PSD_core.Str2Int(splLine[1]));
        int subidx = PSD_core.Str2Int(splLine[2]);

        PSD_Object obj = PSD_core.PSD_GetObjFromCache(idx, subidx);

        int size = obj.SizeOf;

        uint scale = 0;
        if (n > 4) scale = PSD_core.Str2UInt(splLine[4]);

        uint showbas = 0;
        if (n > 5) showbas = PSD_core.Str2UInt(splLine[5]);

        PSD_FB_MappingObj mapobj = new PSD_FB_MappingObj(idx, subidx, splLine[0], PSD_core.PSD_GetBitSize(obj), scale, showbas);
        string txt = metadata.GetAxis.Fieldbus.PDO_GetMappingDisplayName(mapobj);

        if (tnp != null)
        {
            tnp.Nodes.Add(txt).Tag = mapobj;
        }
        else
        {
            tv.Nodes.Add(txt).Tag = mapobj;
        }

        return true;
    }

    #endregion

    #region GuiFunctions

    /// <summary>
    /// Shifts an axis-1 object index to the working axis. For 0x1000–0x3FFF it adds 0x1000 for axis
    /// 2, otherwise 0x2000; for 0x6000–0x67FF it adds 0x800 for axis 2, otherwise 0x1000. Example:
    /// 0x6040 becomes 0x6840 on axis 2 and 0x7040 on axis 3. Other indexes and axis 1 are returned
    /// unchanged.
    /// </summary>
    private int IDX_UseWorkingAxis(int idx)
    {
        if (workingAxis == 1) return idx;

        if (idx >= 0x1000 && idx <= 0x2FFF)  //4096 12287
        {
            if (workingAxis == 2) return idx + 0x1000;
            return idx + 0x2000;
        }
        else if (idx >= 0x3000 && idx <= 0x3FFF) // 12288 16383
        {
            if (workingAxis == 2) return idx + 0x1000;
            return idx + 0x2000;
        }
        else if (idx >= 0x6000 && idx <= 0x67FF) // 24576 26623
        {
            if (workingAxis == 2) return idx + 0x800;
            return idx + 0x1000;
        }
        return idx;
    }


    /// <summary>
    /// Returns null when nothing is selected, the node carries no Tag, or the Tag is not a mapping
    /// object.
    /// </summary>
    private PSD_FB_MappingObj GetTheMObj(TreeView tv)
    {
        PSD_FB_MappingObj retVal;

        if (tv.SelectedNode == null)
            retVal = null;
        else if (tv.SelectedNode.Tag == null)
            retVal = null;
        else
        {
            try
            {
                retVal = (PSD_FB_MappingObj)tv.SelectedNode.Tag;
            }
            catch
            {
                retVal = null;
            }
        }

        return retVal;
    }

    /// <summary>
    /// Leaves edit mode: trees hidden, both lists shown and enabled, the edited row's highlight
    /// restored and both edit indexes set back to -1.
    /// </summary>
    private void GUI_Reset_PDOMappingMode()
    {
        tsTPDO2.Visible = false;
        tsRPDO2.Visible = false;
        tvRPDO.Visible = false;
        tvTPDO.Visible = false;
        lvRPDO.Visible = true;
        lvTPDO.Visible = true;
        lvRPDO.Enabled = true;
        lvTPDO.Enabled = true;

        if (rPDO_selItemEdit >= 0)
        {
            lvRPDO.Items[rPDO_selItemEdit].BackColor = lvRPDO.BackColor;
            rPDO_selItemEdit = -1;
        }

        if (tPDO_selItemEdit >= 0)
        {
            lvTPDO.Items[tPDO_selItemEdit].BackColor = lvTPDO.BackColor;
            tPDO_selItemEdit = -1;
        }

        btnBreakSetMappingRPDO.Visible = false;
        btnBreakSetMappingTPDO.Visible = false;
    }

    /// <summary>
    /// Reads the cached word count, so it is only current after GUI_Update_xPDOrem; exactly
    /// max16BitWords words is still allowed.
    /// </summary>
    bool RPDO_MappingOK
    {
        get { return rpdoW <= max16BitWords; }
    }

    bool TPDO_MappingOK
    {
        get { return tpdoW <= max16BitWords; }
    }


    /// <summary>
    /// Central refresh after every change: ends edit mode, recomputes bytes and words for both
    /// lists, and shows yellow labels within the limit or red with an overflow tooltip beyond it.
    /// </summary>
    private void GUI_Update_xPDOrem()
    {
        GUI_Reset_PDOMappingMode();

        lblRPDO.Text = GUI_GetPdoRem(true);
        lblTPDO.Text = GUI_GetPdoRem(false);

        pBarRPDO.Maximum = max16BitWords;
        pBarTPDO.Maximum = max16BitWords;


        if (RPDO_MappingOK)
        {
            pBarRPDO.Value = rpdoW;
            lblRPDO.BackColor = Color.Yellow;
            lblRPDO.ToolTipText = "";
        }
        else
        {
            // The bar is pinned to its maximum on overflow, because setting a ProgressBar value
            // above Maximum throws.
            pBarRPDO.Value = pBarRPDO.Maximum;
            lblRPDO.BackColor = Color.Red;
            lblRPDO.ToolTipText = "Mapping overflow !!";
        }

        if (TPDO_MappingOK)
        {
            pBarTPDO.Value = tpdoW;
            lblTPDO.BackColor = Color.Yellow;
            lblTPDO.ToolTipText = "";
        }
        else
        {
            pBarTPDO.Value = pBarTPDO.Maximum;
            lblTPDO.BackColor = Color.Red;
            lblTPDO.ToolTipText = "Mapping overflow !!";
        }

        tsRPDO.Update();
        tsTPDO.Update();
    }

    /// <summary>
    /// Besides building the label text, this updates the cached byte and word fields that the OK
    /// properties and the dummy padding depend on.
    /// </summary>
    private string GUI_GetPdoRem(bool isrpdo)
    {
        if (isrpdo)
        {
            rpdoB = PDO_GetMappingBytes(isrpdo);
            rpdoW = PDO_GetMappingWords(isrpdo);

            return string.Format("RPDO - Mapping: {0}/{1} words", rpdoW, max16BitWords);
        }
        else
        {
            tpdoB = PDO_GetMappingBytes(isrpdo);
            tpdoW = PDO_GetMappingWords(isrpdo);
            return string.Format("TPDO - Mapping: {0}/{1} words ", tpdoW, max16BitWords);
        }
    }

    /// <summary>
    /// Clears text and Tag from startid to the end of the list, keeping rows contiguous; the
    /// refresh also closes any open edit.
    /// </summary>
    private void GUI_DeleteMapping(ListView lv, int startid)
    {
        for (int n = startid; n < lv.Items.Count; n++)
        {
            lv.Items[n].SubItems[1].Text = "";
            lv.Items[n].Tag = null;
        }
        lv.Update();

        GUI_Update_xPDOrem();
        GUI_EnableAcceptBtn();
    }

    /// <summary>
    /// A missing default file leaves the list as it is. Each valid "#PAR" line fills the next row
    /// from row 0, so the order in the file becomes the order of the entries.
    /// </summary>
    private void GUI_LoadDefaultMapping(ListView lv, string filepath)
    {
        if (!File.Exists(filepath)) return;

        string[] fileString = File.ReadAllLines(filepath, Encoding.Default);

        int startline = 0;
        foreach (string thiss in fileString)
        {
            startline = GUI_AddParameter(lv, startline, thiss);
        }

        GUI_EnableAcceptBtn();
    }

    /// <summary>
    /// Returns the row index for the next line: unchanged for skipped lines or when row n does not
    /// exist, n + 1 after a row is filled. The index is shifted by IDX_UseWorkingAxis and an empty
    /// name falls back to the object's name.
    /// </summary>
    private int GUI_AddParameter(ListView lv, int n, string line)
    {
        if (!line.ToUpper().StartsWith("#PAR")) return n;

        string myline = line.Substring(4);
        myline = myline.Trim();

        string[] splLine = myline.Split(';');

        int fieldCount = splLine.Count();
        if (fieldCount < 4) return n;

        int idx = IDX_UseWorkingAxis(PSD_core.Str2Int(splLine[1]));
        int subidx = PSD_core.Str2Int(splLine[2]);
        string dispName = splLine[0];

        PSD_Object obj = PSD_core.PSD_GetObjFromCache(idx, subidx);

        if (dispName == "")
        {
            dispName = obj.Name;
        }

        int size = obj.SizeOf;

        uint scale = 0;
        if (fieldCount > 4) scale = PSD_core.Str2UInt(splLine[4]);

        uint showbas = 0;
        if (fieldCount > 5) showbas = PSD_core.Str2UInt(splLine[5]);

        PSD_FB_MappingObj mapobj = new PSD_FB_MappingObj(idx, subidx, dispName, PSD_core.PSD_GetBitSize(obj), scale, showbas);

        int ll = lv.Items.Count;
        if (ll <= n)
            return n;

        if (lv.Items[n].SubItems.Count < 2)
        {
            lv.Items[n].SubItems.Add("");
        }

        lv.Items[n].SubItems[1].Text = metadata.GetAxis.Fieldbus.PDO_GetMappingDisplayName(mapobj);
        lv.Items[n].Tag = mapobj;

        return n + 1;
    }

    /// <summary>
    /// Sums BitSize over the leading rows that carry a mapping, stopping at the first empty or
    /// non-mapping Tag. It also stores that row count and returns whole bytes, e.g. 8 + 16 + 12
    /// bits = 36 bits gives 4 bytes.
    /// </summary>
    private int PDO_GetMappingBytes(bool rpdo)
    {
        int quDataBits = 0;
        int countObj = 0;
        PSD_FB_MappingObj mapobj;
        ListView lv = lvTPDO;
        if (rpdo) lv = lvRPDO;

        foreach (ListViewItem li in lv.Items)
        {
            if (li.Tag == null)
            {
                break;
            }

            try
            {
                mapobj = (PSD_FB_MappingObj)li.Tag;
                quDataBits += mapobj.BitSize;
                countObj++;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                break;
            }
        }

        if (rpdo)
        {
            rpdoCountObj = countObj;
        }
        else
        {
            tpdoCountObj = countObj;
        }

        return quDataBits / 8;
    }

    /// <summary>
    /// Rounds bytes up to 16-bit words: 5 bytes gives 5 / 2 = 2, and since 5 &gt; 4 the result is
    /// 3.
    /// </summary>
    private int PDO_GetMappingWords(bool rpdo)
    {
        int quByte = PDO_GetMappingBytes(rpdo);
        int qu16BitWords = quByte / 2;
        if (quByte > qu16BitWords * 2) qu16BitWords++;
        return qu16BitWords;
    }

    /// <summary>
    /// Clears both lists completely before loading the defaults, so no stale rows remain past the
    /// end of the default set.
    /// </summary>
    private void menResetMappingToDefault_Click(object sender, EventArgs e)
    {
        GUI_DeleteMapping(lvRPDO, 0);
        GUI_DeleteMapping(lvTPDO, 0);

        GUI_LoadDefaultMapping(lvRPDO, PDO_GetDefaultFileName(true));
        GUI_LoadDefaultMapping(lvTPDO, PDO_GetDefaultFileName(false));

        GUI_Update_xPDOrem();
        GUI_EnableAcceptBtn();
    }

    #endregion


    #region butttons

    /// <summary>
    /// The form closes only when the mapping passed the limit checks and was written back;
    /// otherwise it stays open.
    /// </summary>
    private void btnAcceptMapping_Click(object sender, EventArgs e)
    {
        if (!ACTION_AcceptMapping()) return;

        this.Close();
    }

    /// <summary>
    /// Null for rows past the end of the list, empty rows and Tags that are not mapping objects, so
    /// unused slots are written back as null.
    /// </summary>
    private PSD_FB_MappingObj GetMappingObj(ListView lv, int n)
    {
        if (lv.Items.Count <= n) return null;
        if (lv.Items[n] == null) return null;
        if (lv.Items[n].Tag == null) return null;

        PSD_FB_MappingObj retVal = null;
        try
        {
            retVal = (PSD_FB_MappingObj)lv.Items[n].Tag;
        }
        catch (Exception ex)
        {
            Debug.WriteLine(ex.Message);
        }

        return retVal;
    }

    private void GUI_EnableAcceptBtn()
    {
        this.btnAcceptMapping.Enabled = true;
    }

    private void GUI_DisableAcceptBtn()
    {
        this.btnAcceptMapping.Enabled = false;
    }

    /// <summary>
    /// Uploads the mapping from the drive for this axis and then rebuilds the whole form from the
    /// metadata.
    /// </summary>
    private void btnUpload_MouseDown(object sender, MouseEventArgs e)
    {
        metadata.Core.ExecuteCmdArgs(eExecuteCmds.onl_UL_FieldBusMapping, "wiz;" + metadata.AxisNo.ToString());
        INIT_FieldBus();
    }

    /// <summary>
    /// Writes the current mapping into the metadata before the download command; the download is
    /// sent even when the limit check fails.
    /// </summary>
    private void btnDownload_MouseDown(object sender, MouseEventArgs e)
    {
        ACTION_AcceptMapping();

        metadata.Core.ExecuteCmdArgs(eExecuteCmds.onl_DL_FieldBusMapping, "wiz;" + metadata.AxisNo.ToString());
    }

    /// <summary>
    /// Clears from the selected row to the end; GUI_DeleteMapping already refreshes, so the second
    /// refresh only repeats it.
    /// </summary>
    private void btnDelEntryRPDO_Click(object sender, EventArgs e)
    {
        GUI_DeleteMapping(lvRPDO, rPDO_selItem);
        GUI_Update_xPDOrem();
    }

    private void btnDelEntryTPDO_Click(object sender, EventArgs e)
    {
        GUI_DeleteMapping(lvTPDO, tPDO_selItem);
        GUI_Update_xPDOrem();
    }

    private void menONL_DeleteMapping_Click(object sender, EventArgs e)
    {
        metadata.Core.ExecuteCmdArgs(eExecuteCmds.onl_ActionRequest_Cmd, "_#m" + metadata.AxisNo.ToString());
    }

    #endregion

    #region result

    /// <summary>
    /// Checks both limits, pads PROFINET lists to equal byte counts, and checks again because
    /// padding can push a list over the limit. Only then does it write all 32 slots back.
    /// </summary>
    private bool ACTION_AcceptMapping()
    {
        if (!RPDO_MappingOK || !TPDO_MappingOK)
        {
            return false;
        }

        if (!PDO_FillWithDummyObjects())
        {
            return false;
        }

        if (!RPDO_MappingOK || !TPDO_MappingOK)
        {
            return false;
        }

        // Every slot 1..32 is overwritten, so rows left empty clear the matching slots in the axis
        // metadata.
        for (int n = 1; n <= 32; n++)
        {
            // List start at 0
            metadata.GetAxis.Fieldbus.R_PDO[n] = GetMappingObj(lvRPDO, n - 1);
            metadata.GetAxis.Fieldbus.T_PDO[n] = GetMappingObj(lvTPDO, n - 1);
        }
		
		return true;
    }

    #endregion

    #region dummyObjects

    /// <summary>
    /// Positive when RPDO maps more bytes than TPDO; uses the cached byte counts.
    /// </summary>
    private int RPDO_GET_ByteGap()
    {
        return rpdoB - tpdoB;
    }

    private int TPDO_GET_ByteGap()
    {
        return tpdoB - rpdoB;
    }

    /// <summary>
    /// Add dummy objects to even out the byte count
    /// </summary>
    /// <returns></returns>
    private bool PDO_FillWithDummyObjects()
    {
        // Each pass writes a dummy into the first empty row of the smaller list, chosen by the gap
        // (>= 4, >= 2, >= 1). The totals are then refreshed and the gap read again until it is
        // zero. For a gap of 5 the 32-bit dummy is tried first, then the loop continues with
        // whatever gap remains.
        if (!metadata.GetDevice.FB_IsProfiNet)
        {
            // only PROFINET needs equal byte counts
            return true;
        }

        int gap;

        if (rpdoB > tpdoB)
        {
            gap = RPDO_GET_ByteGap();

            while (gap > 0)
            {
                if (gap >= 4)
                {
                    lvTPDO.Items[tpdoCountObj].Tag = new PSD_FB_MappingObj(eDummyObject.do32Bit);
                }
                else
                if (gap >= 2)
                {
                    lvTPDO.Items[tpdoCountObj].Tag = new PSD_FB_MappingObj(eDummyObject.do16Bit);
                }
                else
                    if (gap >= 1)
                {
                    lvTPDO.Items[tpdoCountObj].Tag = new PSD_FB_MappingObj(eDummyObject.do8Bit);
                }

                // Without this refresh tpdoB and tpdoCountObj would stay stale, and the loop would
                // keep overwriting the same row.
                GUI_Update_xPDOrem();
                gap = RPDO_GET_ByteGap();
            }

        }

        if (tpdoB > rpdoB)
        {
            gap = TPDO_GET_ByteGap();

            while (gap > 0)
            {
                if (gap >= 4)
                {
                    lvRPDO.Items[rpdoCountObj].Tag = new PSD_FB_MappingObj(eDummyObject.do32Bit);
                }
                else
                if (gap >= 2)
                {
                    lvRPDO.Items[rpdoCountObj].Tag = new PSD_FB_MappingObj(eDummyObject.do16Bit);
                }
                else
                    if (gap >= 1)
                {
                    lvRPDO.Items[rpdoCountObj].Tag = new PSD_FB_MappingObj(eDummyObject.do8Bit);
                }

                GUI_Update_xPDOrem();
                gap = TPDO_GET_ByteGap();
            }
        }
		
		return true;
    }


    #endregion

    #region interaction

    /// <summary>
    /// Clicking the RPDO label collapses the RPDO tree with the left button and expands it fully
    /// with the right.
    /// </summary>
    private void lblRPDO_MouseDown(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            tvRPDO.CollapseAll();
        }
        if (e.Button == MouseButtons.Right)
        {
            tvRPDO.ExpandAll();
        }
    }

    private void lblTPDO_MouseDown(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            tvTPDO.CollapseAll();
        }
        if (e.Button == MouseButtons.Right)
        {
            tvTPDO.ExpandAll();
        }
    }

    #endregion

    #region designer

    private IContainer components = null;
    private ToolStrip tsTop;
    private ToolStrip tsBottom;
    private Panel pnlTop;
    private PictureBox picLogo;
    private SplitContainer splitContainer1;
    private ListView lvRPDO;
    private ColumnHeader colNo;
    private ColumnHeader colRPDO;
    private ListView lvTPDO;
    private ColumnHeader colNoTPDO;
    private ColumnHeader colTPDO;
    private Label lblOpMode;
    private TreeView tvRPDO;
    private TreeView tvTPDO;
    private ToolStrip tsRPDO;
    private ToolStrip tsTPDO;
    private ToolStripLabel lblRPDO;
    private ToolStripLabel lblTPDO;
    private ToolStripButton btnUpload;
    private ToolStripButton btnDownload;
    private ToolStripDropDownButton toolStripDropDownButton1;
    private ToolStripMenuItem menResetMappingToDefault;
    private ToolStripButton btnBreakSetMappingRPDO;
    private ToolStripButton btnBreakSetMappingTPDO;
    private ToolStripButton btnAcceptMapping;
    private ToolStripProgressBar pBarRPDO;
    private ToolStripProgressBar pBarTPDO;
    private ToolStrip tsTPDO2;
    private ToolStripButton btnDelEntryTPDO;
    private ToolStrip tsRPDO2;
    private ToolStripButton btnDelEntryRPDO;
    private ToolStripSeparator toolStripMenuItem1;
    private ToolStripMenuItem menONL_DeleteMapping;
    private ToolStripMenuItem toolStripMenuItem2;
    private ToolStripMenuItem toolStripMenuItem3;
    private ToolStripMenuItem toolStripMenuItem4;
    private ToolStripMenuItem toolStripMenuItem5;
    private ToolStripMenuItem toolStripMenuItem6;
    private ToolStripMenuItem toolStripMenuItem7;
    private ContextMenuStrip cmMapping;
    private ContextMenuStrip cmRpdo;
    private ToolStripMenuItem expandAllToolStripMenuItem;
    private ToolStripMenuItem closeAllToolStripMenuItem;

    /// <summary>
    /// Releases the container that owns the context menus, then the form's own resources.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. The placeholder tree nodes and the single TPDO list item are replaced at
    /// runtime, because LOAD_MappingList clears the trees and INIT_FieldBus clears the lists. The
    /// top tool strip and its upload button start hidden.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        TreeNode treeNode1 = new TreeNode("Knoten0");
        TreeNode treeNode2 = new TreeNode("Knoten1");
        TreeNode treeNode3 = new TreeNode("Knoten2");
        TreeNode treeNode4 = new TreeNode("Knoten3");
        TreeNode treeNode5 = new TreeNode("Knoten4");
        TreeNode treeNode6 = new TreeNode("Knoten5");
        TreeNode treeNode7 = new TreeNode("Knoten6");
        TreeNode treeNode8 = new TreeNode("Knoten7");
        TreeNode treeNode9 = new TreeNode("Knoten8");
        TreeNode treeNode10 = new TreeNode("Knoten9");
        TreeNode treeNode11 = new TreeNode("Knoten10");
        TreeNode treeNode12 = new TreeNode("Knoten11");
        TreeNode treeNode13 = new TreeNode("Knoten12");
        TreeNode treeNode14 = new TreeNode("Knoten10");
        TreeNode treeNode15 = new TreeNode("Knoten11");
        TreeNode treeNode16 = new TreeNode("Knoten12");
        TreeNode treeNode17 = new TreeNode("Knoten13");
        TreeNode treeNode18 = new TreeNode("Knoten14");
        TreeNode treeNode19 = new TreeNode("Knoten15");
        TreeNode treeNode20 = new TreeNode("Knoten16");
        TreeNode treeNode21 = new TreeNode("Knoten17");
        TreeNode treeNode22 = new TreeNode("Knoten18");
        TreeNode treeNode23 = new TreeNode("Knoten19");
        TreeNode treeNode24 = new TreeNode("Knoten20");
        TreeNode treeNode25 = new TreeNode("Knoten21");
        TreeNode treeNode26 = new TreeNode("Knoten22");
        TreeNode treeNode27 = new TreeNode("Knoten23");
        ListViewItem listViewItem1 = new ListViewItem("");
        tsTop = new ToolStrip();
        btnUpload = new ToolStripButton();
        btnDownload = new ToolStripButton();
        toolStripDropDownButton1 = new ToolStripDropDownButton();
        menResetMappingToDefault = new ToolStripMenuItem();
        toolStripMenuItem1 = new ToolStripSeparator();
        menONL_DeleteMapping = new ToolStripMenuItem();
        tsBottom = new ToolStrip();
        btnAcceptMapping = new ToolStripButton();
        pnlTop = new Panel();
        lblOpMode = new Label();
        picLogo = new PictureBox();
        splitContainer1 = new SplitContainer();
        tsTPDO2 = new ToolStrip();
        btnDelEntryTPDO = new ToolStripButton();
        tsRPDO = new ToolStrip();
        lblRPDO = new ToolStripLabel();
        btnBreakSetMappingRPDO = new ToolStripButton();
        pBarRPDO = new ToolStripProgressBar();
        lvRPDO = new ListView();
        colNo = new ColumnHeader();
        colRPDO = new ColumnHeader();
        tvTPDO = new TreeView();
        cmRpdo = new ContextMenuStrip(components);
        expandAllToolStripMenuItem = new ToolStripMenuItem();
        closeAllToolStripMenuItem = new ToolStripMenuItem();
        tsRPDO2 = new ToolStrip();
        btnDelEntryRPDO = new ToolStripButton();
        tsTPDO = new ToolStrip();
        lblTPDO = new ToolStripLabel();
        btnBreakSetMappingTPDO = new ToolStripButton();
        pBarTPDO = new ToolStripProgressBar();
        tvRPDO = new TreeView();
        lvTPDO = new ListView();
        colNoTPDO = new ColumnHeader();
        colTPDO = new ColumnHeader();
        toolStripMenuItem2 = new ToolStripMenuItem();
        toolStripMenuItem3 = new ToolStripMenuItem();
        toolStripMenuItem4 = new ToolStripMenuItem();
        toolStripMenuItem5 = new ToolStripMenuItem();
        toolStripMenuItem6 = new ToolStripMenuItem();
        toolStripMenuItem7 = new ToolStripMenuItem();
        cmMapping = new ContextMenuStrip(components);
        tsTop.SuspendLayout();
        tsBottom.SuspendLayout();
        pnlTop.SuspendLayout();
        ((ISupportInitialize)picLogo).BeginInit();
        ((ISupportInitialize)splitContainer1).BeginInit();
        splitContainer1.Panel1.SuspendLayout();
        splitContainer1.Panel2.SuspendLayout();
        splitContainer1.SuspendLayout();
        tsTPDO2.SuspendLayout();
        tsRPDO.SuspendLayout();
        cmRpdo.SuspendLayout();
        tsRPDO2.SuspendLayout();
        tsTPDO.SuspendLayout();
        cmMapping.SuspendLayout();
        this.SuspendLayout();
        // 
        // tsTop
        // 
        tsTop.ImageScalingSize = new Size(20, 20);
        tsTop.Items.AddRange(new ToolStripItem[] { btnUpload, btnDownload, toolStripDropDownButton1 });
        tsTop.Location = new Point(0, 0);
        tsTop.Name = "tsTop";
        tsTop.RenderMode = ToolStripRenderMode.System;
        tsTop.Size = new Size(1268, 33);
        tsTop.TabIndex = 0;
        tsTop.Text = "toolStrip1";
        tsTop.Visible = false;
        // 
        // btnUpload
        // 
        btnUpload.Image = Resources.Upload1;
        btnUpload.ImageTransparentColor = Color.Magenta;
        btnUpload.Name = "btnUpload";
        btnUpload.Size = new Size(146, 30);
        btnUpload.Text = "Upload Mapping";
        btnUpload.Visible = false;
        btnUpload.MouseDown += new MouseEventHandler(btnUpload_MouseDown);
        // 
        // btnDownload
        // 
        btnDownload.Image = Resources.Download1;
        btnDownload.ImageTransparentColor = Color.Magenta;
        btnDownload.Name = "btnDownload";
        btnDownload.Size = new Size(166, 30);
        btnDownload.Text = "Download Mapping";
        btnDownload.MouseDown += new MouseEventHandler(btnDownload_MouseDown);
        // 
        // toolStripDropDownButton1
        // 
        toolStripDropDownButton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
        toolStripDropDownButton1.DropDownItems.AddRange(new ToolStripItem[] { menResetMappingToDefault, toolStripMenuItem1, menONL_DeleteMapping });
        toolStripDropDownButton1.Image = Resources.Tools2;
        toolStripDropDownButton1.ImageTransparentColor = Color.Magenta;
        toolStripDropDownButton1.Name = "toolStripDropDownButton1";
        toolStripDropDownButton1.Size = new Size(34, 30);
        toolStripDropDownButton1.Text = "toolStripDropDownButton1";
        // 
        // menResetMappingToDefault
        // 
        menResetMappingToDefault.Name = "menResetMappingToDefault";
        menResetMappingToDefault.Size = new Size(387, 26);
        menResetMappingToDefault.Text = "Reset Mapping to default";
        menResetMappingToDefault.Click += new EventHandler(menResetMappingToDefault_Click);
        // 
        // toolStripMenuItem1
        // 
        toolStripMenuItem1.Name = "toolStripMenuItem1";
        toolStripMenuItem1.Size = new Size(384, 6);
        // 
        // menONL_DeleteMapping
        // 
        menONL_DeleteMapping.Name = "menONL_DeleteMapping";
        menONL_DeleteMapping.Size = new Size(387, 26);
        menONL_DeleteMapping.Text = "Online: Delete mapping n device (temporay)";
        menONL_DeleteMapping.Click += new EventHandler(menONL_DeleteMapping_Click);
        // 
        // tsBottom
        // 
        tsBottom.Dock = DockStyle.Bottom;
        tsBottom.ImageScalingSize = new Size(20, 20);
        tsBottom.Items.AddRange(new ToolStripItem[] { btnAcceptMapping });
        tsBottom.Location = new Point(0, 742);
        tsBottom.Name = "tsBottom";
        tsBottom.Size = new Size(1268, 31);
        tsBottom.TabIndex = 1;
        tsBottom.Text = "toolStrip2";
        // 
        // btnAcceptMapping
        // 
        btnAcceptMapping.Alignment = ToolStripItemAlignment.Right;
        btnAcceptMapping.Image = Resources.choiceyes;
        btnAcceptMapping.ImageTransparentColor = Color.Magenta;
        btnAcceptMapping.Name = "btnAcceptMapping";
        btnAcceptMapping.Size = new Size(170, 28);
        btnAcceptMapping.Text = "Accept this mapping";
        btnAcceptMapping.Click += new EventHandler(btnAcceptMapping_Click);
        // 
        // pnlTop
        // 
        pnlTop.CausesValidation = false;
        pnlTop.Controls.Add(lblOpMode);
        pnlTop.Controls.Add(picLogo);
        pnlTop.Dock = DockStyle.Top;
        pnlTop.Location = new Point(0, 0);
        pnlTop.Margin = new Padding(4, 4, 4, 4);
        pnlTop.Name = "pnlTop";
        pnlTop.Size = new Size(1268, 102);
        pnlTop.TabIndex = 2;
        // 
        // lblOpMode
        // 
        lblOpMode.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblOpMode.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
        lblOpMode.Location = new Point(195, 36);
        lblOpMode.Margin = new Padding(4, 0, 4, 0);
        lblOpMode.Name = "lblOpMode";
        lblOpMode.Size = new Size(1057, 31);
        lblOpMode.TabIndex = 1;
        lblOpMode.Text = "----";
        lblOpMode.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // picLogo
        // 
        picLogo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        picLogo.Location = new Point(16, 15);
        picLogo.Margin = new Padding(4, 4, 4, 4);
        picLogo.Name = "picLogo";
        picLogo.Size = new Size(171, 71);
        picLogo.SizeMode = PictureBoxSizeMode.StretchImage;
        picLogo.TabIndex = 0;
        picLogo.TabStop = false;
        // 
        // splitContainer1
        // 
        splitContainer1.Dock = DockStyle.Fill;
        splitContainer1.Location = new Point(0, 102);
        splitContainer1.Margin = new Padding(4, 4, 4, 4);
        splitContainer1.Name = "splitContainer1";
        splitContainer1.Panel1.Controls.Add(tsTPDO2);
        splitContainer1.Panel1.Controls.Add(tsRPDO);
        splitContainer1.Panel1.Controls.Add(lvRPDO);
        splitContainer1.Panel1.Controls.Add(tvTPDO);
        splitContainer1.Panel2.Controls.Add(tsRPDO2);
        splitContainer1.Panel2.Controls.Add(tsTPDO);
        splitContainer1.Panel2.Controls.Add(tvRPDO);
        splitContainer1.Panel2.Controls.Add(lvTPDO);
        splitContainer1.Size = new Size(1268, 640);
        splitContainer1.SplitterDistance = 624;
        splitContainer1.SplitterWidth = 5;
        splitContainer1.TabIndex = 3;
        // 
        // tsTPDO2
        // 
        tsTPDO2.ImageScalingSize = new Size(20, 20);
        tsTPDO2.Items.AddRange(new ToolStripItem[] { btnDelEntryTPDO });
        tsTPDO2.Location = new Point(0, 33);
        tsTPDO2.Name = "tsTPDO2";
        tsTPDO2.Size = new Size(624, 31);
        tsTPDO2.TabIndex = 5;
        tsTPDO2.Text = "toolStrip3";
        // 
        // btnDelEntryTPDO
        // 
        btnDelEntryTPDO.Image = Resources.choiceno;
        btnDelEntryTPDO.ImageTransparentColor = Color.Magenta;
        btnDelEntryTPDO.Name = "btnDelEntryTPDO";
        btnDelEntryTPDO.Size = new Size(47, 28);
        btnDelEntryTPDO.Text = "xx";
        btnDelEntryTPDO.Click += new EventHandler(btnDelEntryTPDO_Click);
        // 
        // tsRPDO
        // 
        tsRPDO.ImageScalingSize = new Size(20, 20);
        tsRPDO.Items.AddRange(new ToolStripItem[] { lblRPDO, btnBreakSetMappingRPDO, pBarRPDO });
        tsRPDO.Location = new Point(0, 0);
        tsRPDO.Name = "tsRPDO";
        tsRPDO.RenderMode = ToolStripRenderMode.System;
        tsRPDO.Size = new Size(624, 33);
        tsRPDO.TabIndex = 2;
        tsRPDO.Text = "toolStrip3";
        // 
        // lblRPDO
        // 
        lblRPDO.Name = "lblRPDO";
        lblRPDO.Size = new Size(48, 30);
        lblRPDO.Text = "RPDO";
        lblRPDO.MouseDown += new MouseEventHandler(lblRPDO_MouseDown);
        // 
        // btnBreakSetMappingRPDO
        // 
        btnBreakSetMappingRPDO.DisplayStyle = ToolStripItemDisplayStyle.Image;
        btnBreakSetMappingRPDO.Image = Resources.choiceno;
        btnBreakSetMappingRPDO.ImageTransparentColor = Color.Magenta;
        btnBreakSetMappingRPDO.Name = "btnBreakSetMappingRPDO";
        btnBreakSetMappingRPDO.Size = new Size(29, 30);
        btnBreakSetMappingRPDO.Text = "toolStripButton1";
        btnBreakSetMappingRPDO.ToolTipText = "Break set Mapping";
        btnBreakSetMappingRPDO.Visible = false;
        btnBreakSetMappingRPDO.Click += new EventHandler(btnBreakSetMappingRPDO_Click);
        // 
        // pBarRPDO
        // 
        pBarRPDO.Alignment = ToolStripItemAlignment.Right;
        pBarRPDO.BackColor = Color.Black;
        pBarRPDO.ForeColor = Color.FromArgb(255, 128, 0);
        pBarRPDO.Name = "pBarRPDO";
        pBarRPDO.Size = new Size(133, 30);
        pBarRPDO.Style = ProgressBarStyle.Continuous;
        pBarRPDO.Value = 55;
        // 
        // lvRPDO
        // 
        lvRPDO.AllowColumnReorder = true;
        lvRPDO.Columns.AddRange(new ColumnHeader[] { colNo, colRPDO });
        lvRPDO.FullRowSelect = true;
        lvRPDO.GridLines = true;
        lvRPDO.HideSelection = false;
        lvRPDO.Location = new Point(63, 182);
        lvRPDO.Margin = new Padding(4, 4, 4, 4);
        lvRPDO.Name = "lvRPDO";
        lvRPDO.ShowItemToolTips = true;
        lvRPDO.Size = new Size(196, 170);
        lvRPDO.TabIndex = 0;
        lvRPDO.UseCompatibleStateImageBehavior = false;
        lvRPDO.View = View.Details;
        lvRPDO.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(lvRPDO_ItemSelectionChanged);
        lvRPDO.MouseClick += new MouseEventHandler(lvRPDO_MouseClick);
        // 
        // colNo
        // 
        colNo.Text = "No";
        colNo.Width = 50;
        // 
        // colRPDO
        // 
        colRPDO.Text = "RPDO Mapping";
        colRPDO.Width = 400;
        // 
        // tvTPDO
        // 
        tvTPDO.ContextMenuStrip = cmRpdo;
        tvTPDO.Location = new Point(344, 208);
        tvTPDO.Margin = new Padding(4, 4, 4, 4);
        tvTPDO.Name = "tvTPDO";
        treeNode1.Name = "Knoten0";
        treeNode1.Text = "Knoten0";
        treeNode2.Name = "Knoten1";
        treeNode2.Text = "Knoten1";
        treeNode3.Name = "Knoten2";
        treeNode3.Text = "Knoten2";
        treeNode4.Name = "Knoten3";
        treeNode4.Text = "Knoten3";
        treeNode5.Name = "Knoten4";
        treeNode5.Text = "Knoten4";
        treeNode6.Name = "Knoten5";
        treeNode6.Text = "Knoten5";
        treeNode7.Name = "Knoten6";
        treeNode7.Text = "Knoten6";
        treeNode8.Name = "Knoten7";
        treeNode8.Text = "Knoten7";
        treeNode9.Name = "Knoten8";
        treeNode9.Text = "Knoten8";
        treeNode10.Name = "Knoten9";
        treeNode10.Text = "Knoten9";
        treeNode11.Name = "Knoten10";
        treeNode11.Text = "Knoten10";
        treeNode12.Name = "Knoten11";
        treeNode12.Text = "Knoten11";
        treeNode13.Name = "Knoten12";
        treeNode13.Text = "Knoten12";
        tvTPDO.Nodes.AddRange(new TreeNode[] { treeNode1, treeNode2, treeNode3, treeNode4, treeNode5, treeNode6, treeNode7, treeNode8, treeNode9, treeNode10, treeNode11, treeNode12, treeNode13 });
        tvTPDO.ShowLines = false;
        tvTPDO.ShowNodeToolTips = true;
        tvTPDO.Size = new Size(129, 144);
        tvTPDO.TabIndex = 2;
        tvTPDO.Visible = false;
        tvTPDO.MouseDoubleClick += new MouseEventHandler(tvTPDO_MouseDoubleClick);
        // 
        // cmRpdo
        // 
        cmRpdo.ImageScalingSize = new Size(20, 20);
        cmRpdo.Items.AddRange(new ToolStripItem[] { expandAllToolStripMenuItem, closeAllToolStripMenuItem });
        cmRpdo.Name = "cmRpdo";
        cmRpdo.Size = new Size(148, 52);
        // 
        // expandAllToolStripMenuItem
        // 
        expandAllToolStripMenuItem.Name = "expandAllToolStripMenuItem";
        expandAllToolStripMenuItem.Size = new Size(147, 24);
        expandAllToolStripMenuItem.Text = "Expand all";
        // 
        // closeAllToolStripMenuItem
        // 
        closeAllToolStripMenuItem.Name = "closeAllToolStripMenuItem";
        closeAllToolStripMenuItem.Size = new Size(147, 24);
        closeAllToolStripMenuItem.Text = "Close all";
        // 
        // tsRPDO2
        // 
        tsRPDO2.ImageScalingSize = new Size(20, 20);
        tsRPDO2.Items.AddRange(new ToolStripItem[] { btnDelEntryRPDO });
        tsRPDO2.Location = new Point(0, 33);
        tsRPDO2.Name = "tsRPDO2";
        tsRPDO2.Size = new Size(639, 31);
        tsRPDO2.TabIndex = 4;
        tsRPDO2.Text = "toolStrip3";
        // 
        // btnDelEntryRPDO
        // 
        btnDelEntryRPDO.Image = Resources.choiceno;
        btnDelEntryRPDO.ImageTransparentColor = Color.Magenta;
        btnDelEntryRPDO.Name = "btnDelEntryRPDO";
        btnDelEntryRPDO.Size = new Size(47, 28);
        btnDelEntryRPDO.Text = "xx";
        btnDelEntryRPDO.Click += new EventHandler(btnDelEntryRPDO_Click);
        // 
        // tsTPDO
        // 
        tsTPDO.ImageScalingSize = new Size(20, 20);
        tsTPDO.Items.AddRange(new ToolStripItem[] { lblTPDO, btnBreakSetMappingTPDO, pBarTPDO });
        tsTPDO.Location = new Point(0, 0);
        tsTPDO.Name = "tsTPDO";
        tsTPDO.RenderMode = ToolStripRenderMode.System;
        tsTPDO.Size = new Size(639, 33);
        tsTPDO.TabIndex = 3;
        tsTPDO.Text = "toolStrip4";
        // 
        // lblTPDO
        // 
        lblTPDO.Name = "lblTPDO";
        lblTPDO.Size = new Size(47, 30);
        lblTPDO.Text = "TPDO";
        lblTPDO.MouseDown += new MouseEventHandler(lblTPDO_MouseDown);
        // 
        // btnBreakSetMappingTPDO
        // 
        btnBreakSetMappingTPDO.DisplayStyle = ToolStripItemDisplayStyle.Image;
        btnBreakSetMappingTPDO.Image = Resources.choiceno;
        btnBreakSetMappingTPDO.ImageTransparentColor = Color.Magenta;
        btnBreakSetMappingTPDO.Name = "btnBreakSetMappingTPDO";
        btnBreakSetMappingTPDO.Size = new Size(29, 30);
        btnBreakSetMappingTPDO.Text = "toolStripButton1";
        btnBreakSetMappingTPDO.ToolTipText = "Break set Mapping";
        btnBreakSetMappingTPDO.Visible = false;
        btnBreakSetMappingTPDO.Click += new EventHandler(btnBreakSetMappingTPDO_Click);
        // 
        // pBarTPDO
        // 
        pBarTPDO.Alignment = ToolStripItemAlignment.Right;
        pBarTPDO.BackColor = Color.Black;
        pBarTPDO.ForeColor = Color.FromArgb(255, 128, 0);
        pBarTPDO.Name = "pBarTPDO";
        pBarTPDO.Size = new Size(133, 30);
        pBarTPDO.Style = ProgressBarStyle.Continuous;
        pBarTPDO.Value = 44;
        // 
        // tvRPDO
        // 
        tvRPDO.ContextMenuStrip = cmRpdo;
        tvRPDO.Location = new Point(317, 208);
        tvRPDO.Margin = new Padding(4, 4, 4, 4);
        tvRPDO.Name = "tvRPDO";
        treeNode14.Name = "Knoten10";
        treeNode14.Text = "Knoten10";
        treeNode15.Name = "Knoten11";
        treeNode15.Text = "Knoten11";
        treeNode16.Name = "Knoten12";
        treeNode16.Text = "Knoten12";
        treeNode17.Name = "Knoten13";
        treeNode17.Text = "Knoten13";
        treeNode18.Name = "Knoten14";
        treeNode18.Text = "Knoten14";
        treeNode19.Name = "Knoten15";
        treeNode19.Text = "Knoten15";
        treeNode20.Name = "Knoten16";
        treeNode20.Text = "Knoten16";
        treeNode21.Name = "Knoten17";
        treeNode21.Text = "Knoten17";
        treeNode22.Name = "Knoten18";
        treeNode22.Text = "Knoten18";
        treeNode23.Name = "Knoten19";
        treeNode23.Text = "Knoten19";
        treeNode24.Name = "Knoten20";
        treeNode24.Text = "Knoten20";
        treeNode25.Name = "Knoten21";
        treeNode25.Text = "Knoten21";
        treeNode26.Name = "Knoten22";
        treeNode26.Text = "Knoten22";
        treeNode27.Name = "Knoten23";
        treeNode27.Text = "Knoten23";
        tvRPDO.Nodes.AddRange(new TreeNode[] { treeNode14, treeNode15, treeNode16, treeNode17, treeNode18, treeNode19, treeNode20, treeNode21, treeNode22, treeNode23, treeNode24, treeNode25, treeNode26, treeNode27 });
        tvRPDO.ShowLines = false;
        tvRPDO.ShowNodeToolTips = true;
        tvRPDO.Size = new Size(261, 144);
        tvRPDO.TabIndex = 1;
        tvRPDO.Visible = false;
        tvRPDO.MouseDoubleClick += new MouseEventHandler(tvRPDO_MouseDoubleClick);
        // 
        // lvTPDO
        // 
        lvTPDO.AllowColumnReorder = true;
        lvTPDO.Columns.AddRange(new ColumnHeader[] { colNoTPDO, colTPDO });
        lvTPDO.FullRowSelect = true;
        lvTPDO.GridLines = true;
        lvTPDO.HideSelection = false;
        lvTPDO.Items.AddRange(new ListViewItem[] { listViewItem1 });
        lvTPDO.Location = new Point(40, 182);
        lvTPDO.Margin = new Padding(4, 4, 4, 4);
        lvTPDO.Name = "lvTPDO";
        lvTPDO.ShowItemToolTips = true;
        lvTPDO.Size = new Size(181, 212);
        lvTPDO.TabIndex = 1;
        lvTPDO.UseCompatibleStateImageBehavior = false;
        lvTPDO.View = View.Details;
        lvTPDO.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(lvTPDO_ItemSelectionChanged);
        lvTPDO.MouseClick += new MouseEventHandler(lvTPDO_MouseClick);
        // 
        // colNoTPDO
        // 
        colNoTPDO.Text = "No";
        colNoTPDO.Width = 50;
        // 
        // colTPDO
        // 
        colTPDO.Text = "TPDO Mapping";
        colTPDO.Width = 400;
        // 
        // toolStripMenuItem2
        // 
        toolStripMenuItem2.Name = "toolStripMenuItem2";
        toolStripMenuItem2.Size = new Size(211, 24);
        toolStripMenuItem2.Text = "toolStripMenuItem2";
        // 
        // toolStripMenuItem3
        // 
        toolStripMenuItem3.Name = "toolStripMenuItem3";
        toolStripMenuItem3.Size = new Size(211, 24);
        toolStripMenuItem3.Text = "toolStripMenuItem3";
        // 
        // toolStripMenuItem4
        // 
        toolStripMenuItem4.Name = "toolStripMenuItem4";
        toolStripMenuItem4.Size = new Size(211, 24);
        toolStripMenuItem4.Text = "toolStripMenuItem4";
        // 
        // toolStripMenuItem5
        // 
        toolStripMenuItem5.Name = "toolStripMenuItem5";
        toolStripMenuItem5.Size = new Size(211, 24);
        toolStripMenuItem5.Text = "toolStripMenuItem5";
        // 
        // toolStripMenuItem6
        // 
        toolStripMenuItem6.Name = "toolStripMenuItem6";
        toolStripMenuItem6.Size = new Size(211, 24);
        toolStripMenuItem6.Text = "toolStripMenuItem6";
        // 
        // toolStripMenuItem7
        // 
        toolStripMenuItem7.Name = "toolStripMenuItem7";
        toolStripMenuItem7.Size = new Size(211, 24);
        toolStripMenuItem7.Text = "toolStripMenuItem7";
        // 
        // cmMapping
        // 
        cmMapping.ImageScalingSize = new Size(20, 20);
        cmMapping.ImeMode = ImeMode.NoControl;
        cmMapping.Items.AddRange(new ToolStripItem[] { toolStripMenuItem2, toolStripMenuItem3, toolStripMenuItem4, toolStripMenuItem5, toolStripMenuItem6, toolStripMenuItem7 });
        cmMapping.Name = "cmMapping";
        cmMapping.RenderMode = ToolStripRenderMode.System;
        cmMapping.Size = new Size(212, 148);
        // 
        // PSDgui_FB_MappingWizard
        // 
        this.AutoScaleDimensions = new SizeF(8f, 16f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(1268, 773);
        this.Controls.Add(splitContainer1);
        this.Controls.Add(pnlTop);
        this.Controls.Add(tsBottom);
        this.Controls.Add(tsTop);
        this.Margin = new Padding(4, 4, 4, 4);
        this.Name = "PSDgui_FB_MappingWizard";
        this.ShowIcon = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "PSDguiFbMappingWizard";
        this.Load += new EventHandler(PSDguiFbMappingWizard_Load);
        tsTop.ResumeLayout(false);
        tsTop.PerformLayout();
        tsBottom.ResumeLayout(false);
        tsBottom.PerformLayout();
        pnlTop.ResumeLayout(false);
        ((ISupportInitialize)picLogo).EndInit();
        splitContainer1.Panel1.ResumeLayout(false);
        splitContainer1.Panel1.PerformLayout();
        splitContainer1.Panel2.ResumeLayout(false);
        splitContainer1.Panel2.PerformLayout();
        ((ISupportInitialize)splitContainer1).EndInit();
        splitContainer1.ResumeLayout(false);
        tsTPDO2.ResumeLayout(false);
        tsTPDO2.PerformLayout();
        tsRPDO.ResumeLayout(false);
        tsRPDO.PerformLayout();
        cmRpdo.ResumeLayout(false);
        tsRPDO2.ResumeLayout(false);
        tsRPDO2.PerformLayout();
        tsTPDO.ResumeLayout(false);
        tsTPDO.PerformLayout();
        cmMapping.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion
}
}
