#define DEBUG
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Xml.Linq;
using DorveRel;

namespace PSDErrViewer
{
    public class Core
    {
        frmMain theMain;
        public string PATH_DB;
        public string PATH_DB_LUT;
        public string PATH_Binary;
        public string PATH_ObjectDatabase;
        public bool RTF_FilterON;
        public string[] args;
        public int AxisNo;
        public int CanOpenID;

        public Core(frmMain themain)
        {
            theMain = themain;
            GUI_Status("");
            args = Environment.GetCommandLineArgs();

            PATH_Binary = Path.GetDirectoryName(Application.ExecutablePath);

            if (PATH_FindDBpath() == false) return;

            try
            {
                foreach (string s in args)
                {
                    string[] ss = s.Split('=');
                    if (ss[0] == "CANOPENID" && ss.Length > 1) CanOpenID = Str2Int(ss[1]);
                    if (ss[0] == "AXIS" && ss.Length > 1) AxisNo = Str2Int(ss[1].ToString());
                }
            }
            catch
            {
            }

            string s1 = "PSD Error-/Warning- Viewer  v" + Application.ProductVersion; ;
            if (AxisNo > 0) s1 = string.Format("{0} Axis{1} CanOpen error: 0x{2}", s1, AxisNo, CanOpenID.ToString("X"));
            INIT_LUT_Mode(theMain.lvErr);
            theMain.Text = s1;
            theMain.toolTip.SetToolTip(theMain.lblInfo3, "Default error reaction");
            theMain.toolTip.SetToolTip(theMain.rtf, string.Format("{0} [ctrl]+scroll for zoom in / out", Environment.NewLine));
        }

        public void LV_SelectFirstNode()
        {
            try
            {
                if (CanOpenID > 0) GUI_ShowErrorInfo(CanOpenID);
                else
                {
                    theMain.lvErr.Items[0].Selected = true;
                    theMain.lvErr.Select();
                }
            }
            catch (Exception e)
            {
#if DEBUG
                Debug.WriteLine(e.Message);
#endif
            }
        }

        private void INIT_LUT_Mode(ListView lv)
        {
            if (PSD_Fill_ErrorItemLUT(lv))
            {
                RTF_FilterON = true;
                AxisNo = 0;
            }
        }

        private string PATH_LutErrorList()
        {
            return Path.Combine(PATH_DB_LUT, "lutErrorList.psd");
        }

        private bool PSD_Fill_ErrorItemLUT(TreeView tv)
        {
            string filepath = PATH_LutErrorList();
            if (!File.Exists(filepath))
            {
#if DEBUG
                System.Diagnostics.Debug.WriteLine("ERR: File not found: ", filepath);
#endif
                return false;
            }

            string[] txt = File.ReadAllLines(filepath);
            if (txt.Length < 3)
            {
#if DEBUG
                System.Diagnostics.Debug.WriteLine("ERR: invalid content: ", filepath);
#endif
                return false;
            }

            int counter = 0;
            foreach (string s in txt)
            {
                string[] x = s.Split(';');
                if (x.Length > 13)
                {
                    PSD_ErrorItem ei = new PSD_ErrorItem();

                    ei.SetId(Str2Int(x[0]));
                    ei.ForceDefaultReaction = Str2Bool(x[1]);
                    int i = 0;
                    if (Int32.TryParse(x[2], out i)) ei.CanOpenID = i;
                    ei.errText = x[3];
                    ei.errRem = x[4];
                    if (Int32.TryParse(x[5], out i)) ei.errCat = i;
                    if (Int32.TryParse(x[6], out i)) ei.errWord = i;
                    ei.errNipple = Byte.Parse(x[7]);
                    if (Int32.TryParse(x[8], out i)) ei.DefaultErrorReaction = (eErrorReaction)i;
                    if (Int32.TryParse(x[9], out i)) ei.errPrioMin = i;
                    ei.Implemented = Str2Bool(x[10]);
                    ei.NotQuittable = Str2Bool(x[11]);
                    if (Int32.TryParse(x[12], out i)) ei.EventID = i;

                    TreeNode tn = tv.Nodes.Add(ei.errText2);
                    tn.Tag = ei;
                    counter++;
                }
            }
            System.Diagnostics.Debug.WriteLine(string.Format("{0} error items imported", counter)); 
            return true;
        }

        private bool PSD_Fill_ErrorItemLUT(ListView lv)
        {
            string filepath = PATH_LutErrorList();
            if (!File.Exists(filepath))
            {
#if DEBUG
                System.Diagnostics.Debug.WriteLine("ERR: File not found: ", filepath);
#endif
                return false;
            }

            string[] txt = File.ReadAllLines(filepath);
            if (txt.Length < 3)
            {
#if DEBUG
                System.Diagnostics.Debug.WriteLine("ERR: invalid content: ", filepath);
#endif
                return false;
            }

            int counter = 0;
            lv.Items.Clear();
            lv.FullRowSelect = true;
            lv.Columns.Add("Err no");
            lv.Columns.Add("Err text");
            lv.Columns[0].Width = 50;
            lv.Columns[1].Width = 250;

            foreach (string s in txt)
            {
                string[] x = s.Split(';');
                if (x.Length > 13)
                {
                    PSD_ErrorItem ei = new PSD_ErrorItem();

                    ei.SetId(Str2Int(x[0]));
                    ei.ForceDefaultReaction = Str2Bool(x[1]);
                    int i = 0;
                    if (Int32.TryParse(x[2], out i)) ei.CanOpenID = i;
                    ei.errText = x[3];
                    ei.errRem = x[4];
                    if (Int32.TryParse(x[5], out i)) ei.errCat = i;
                    if (Int32.TryParse(x[6], out i)) ei.errWord = i;
                    ei.errNipple = Byte.Parse(x[7]);
                    if (Int32.TryParse(x[8], out i)) ei.DefaultErrorReaction = (eErrorReaction)i;
                    if (Int32.TryParse(x[9], out i)) ei.errPrioMin = i;
                    ei.Implemented = Str2Bool(x[10]);
                    ei.NotQuittable = Str2Bool(x[11]);
                    if (Int32.TryParse(x[12], out i)) ei.EventID = i;
                    if (ei.CanOpenID > 0)
                    {
                        ListViewItem lvi = lv.Items.Add(ei.CANopen_ID());
                        lvi.SubItems.Add(ei.errText);
                        lvi.Tag = ei;
                        counter++;
                    }
                }
            }
            System.Diagnostics.Debug.WriteLine(string.Format("{0} error items imported", counter));
            return true;
        }

        public bool Str2Bool(string s)
        {
            return s.ToUpper() == "TRUE";
        }


        public void CloseCore()
        {
            try
            {

            }
            catch (Exception ex)
            {
#if DEBUG
                System.Diagnostics.Debug.WriteLine(ex.Message);
#endif
            }

        }

        private bool PATH_FindDBpath()
        {
            PATH_Binary = Path.GetDirectoryName(Application.ExecutablePath);
            PATH_DB = @"d:\_PSD\PSD_DevTool_TEST\DB\";

            if (Directory.Exists(PATH_DB))
            {
                PATH_DB_LUT = Path.Combine(PATH_DB, "LUT");
                return true;
            }
            PATH_DB = Path.Combine(PATH_Binary, "DB");
            if (Directory.Exists(PATH_DB))
            {
                PATH_DB_LUT = Path.Combine(PATH_DB, "LUT");
                return true;
            }
            PATH_DB = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Seldelio Fennotor\PSD1_TOOL\DB");
            if (Directory.Exists(PATH_DB))
            {
                PATH_DB_LUT = Path.Combine(PATH_DB, "LUT");
                return true;
            }
            return false;
        }

        public void GUI_CopyList2ClipBoard()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Format("PSD - Errorlist {0}", DateTime.Now.ToString()));
            sb.AppendLine("");

            foreach (ListViewItem lvi in theMain.lvErr.Items)
            {
                if (lvi.Tag != null)
                {
                    try
                    {
                        PSD_ErrorItem ei = (PSD_ErrorItem)lvi.Tag;
                        sb.AppendLine(ei.errText2);

                    }
                    catch
                    {

                    }
                }
            }

            Clipboard.SetText(sb.ToString());

        }

        public PSD_ErrorItem GUI_ShowSelectedErrorInfo()
        {
            ListView lv = theMain.lvErr;
            if (lv.SelectedItems == null) return null;
            if (lv.SelectedItems.Count < 1) return null;
            if (lv.SelectedItems[0].Tag == null) return null;
            PSD_ErrorItem ei = (PSD_ErrorItem)lv.SelectedItems[0].Tag;
            GUI_ShowErrorInfo(ei);
            return ei;
        }


        private string REM_ErrDescDevFilePath(int canOpenID, string subfolder)
        {
            return string.Format("{0}/DOC/ERR/{2}/ERR0x{1}.rtf", PATH_DB, canOpenID.ToString("X4"), subfolder);
        }

        private string PATH_MetaInfo()
        {
            return string.Format("{0}/DOC/meta/metainfo.rtf", PATH_DB);
        }
        private string PATH_Infotable()
        {
            return string.Format("{0}/DOC/meta/infotable.rtf", PATH_DB);
        }


        private string GUI_BuildInfo4(PSD_ErrorItem ei)
        {
            return string.Format(" EventID: {0}  Warning Word Number (0x3c35../PNU953 ..)/ Error Word Number (0x32fb..): {1}  Bit: {2}", ei.EventID, ei.WarningWordNumber, ei.Bit);
        }
        private string EI_GetDefaultErrorReaction(PSD_ErrorItem ei)
        {
            string s = ei.DefaultErrorReaction.ToString().Replace("__", " - ");
            s = s.Replace("_", " ");
            return s;
        }

        private void GUI_ShowErrorInfo(PSD_ErrorItem ei)
        {
            if (ei == null) return;
            if (ei.CanOpenID == 1)
            {
                GUI_Info1(string.Format("QUIT: 0x{0}", ei.CanOpenID.ToString("X4")), Color.LightGreen);
                GUI_Info2();
                GUI_Info3();
                GUI_Info4();
            }
            else
            {
                GUI_Info1(string.Format("Error: 0x{0} {1}", ei.CanOpenID.ToString("X4"), ei.errText), Color.Yellow);
                if (ei.NotQuittable)
                {
                    GUI_Info2("Error is NOT quittable", Color.Yellow);
                }
                else
                {
                    GUI_Info2("Error is quittable", Color.LightGreen);
                }

                if (ei.ForceDefaultReaction)
                {
                    GUI_Info3(string.Format("Error Reaction:   NOT Configurable{0}Default: {1}", Environment.NewLine, EI_GetDefaultErrorReaction(ei)), Color.Yellow);
                }
                else
                {
                    GUI_Info3(string.Format("Error Reaction:   Configurable{0}Default: {1}", Environment.NewLine, EI_GetDefaultErrorReaction(ei)), Color.LightGreen);
                }

                GUI_Info4(GUI_BuildInfo4(ei), Color.Yellow);

            }

            GUI_ShowErrorInfoRTF(ei);
        }

        private void GUI_ShowErrorInfoRTF(PSD_ErrorItem ei)
        {
            string filepath = REM_ErrDescDevFilePath(ei.CanOpenID, "DEV");
            theMain.rtf.Clear();
            if (File.Exists(filepath))
            {
                theMain.rtf.LoadFile(filepath, RichTextBoxStreamType.RichText);

                if (RTF_FilterON) GUI_FilterRtfContent();

                theMain.rtf.ZoomFactor = 1.0f;
                theMain.rtf.BackColor = theMain.BackColor;
                theMain.rtf.SelectionStart = 0;
                theMain.lblError.Text = "";
            }
            else
            {
                theMain.lblError.Text = string.Format("No error description found for ERR 0x{1}", Environment.NewLine, ei.CanOpenID.ToString("X4"));
            }

        }

        private void GUI_FilterRtfContent()
        {
            RTF_BlankLine(0);
            RTF_Eliminate_InternalRegion();
        }

        private void RTF_BlankLine(int lineno)
        {
            try
            {
                string s = theMain.rtf.Lines[lineno];
                theMain.rtf.ReadOnly = false;
                int startindex = theMain.rtf.Find(s);
                theMain.rtf.Select(startindex, s.Length);
                theMain.rtf.SelectedText = "";
                theMain.rtf.ReadOnly = true;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
        }

        private void RTF_BlankLine(RichTextBox rtf, int lineno)
        {
            string s = rtf.Lines[lineno];
            int startindex = rtf.Find(s);
            rtf.Select(startindex, s.Length);
            rtf.SelectedText = string.Empty;
        }

        public void GUI_ShowErrorInfo(int CanOpenID)
        {
            foreach (ListViewItem lvi in theMain.lvErr.Items)
            {
                if (lvi.Tag != null)
                {
                    try
                    {
                        PSD_ErrorItem ei = (PSD_ErrorItem)lvi.Tag;
                        if (ei.CanOpenID == CanOpenID)
                        {
                            theMain.lvErr.Items[lvi.Index].Selected = true;
                            theMain.lvErr.Select();
                            return;
                        }

                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Debug.WriteLine(ex.Message);
                    }
                }
            }
        }

        public int Str2Int(string s)
        {
            int i;
            try
            {
                i = Int32.Parse(s);
            }
            catch (Exception e)
            {
#if DEBUG
                Debug.WriteLine("#Str2Int(): " + e.Message + " -> " + s);
#endif
                i = 0;
            }
            return i;
        }

        public void RTF_MouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (Control.ModifierKeys == Keys.Control)
                {
                    RTF_FilterON = !RTF_FilterON;
                    GUI_ShowSelectedErrorInfo();
                    return;
                }
                if (Control.ModifierKeys == Keys.LShiftKey)
                {
                    return;
                }
                if (Control.ModifierKeys == Keys.Alt)
                {
                    return;
                }
            }

            if (e.Button == MouseButtons.Left)
            {
                if (Control.ModifierKeys == Keys.Control)
                {
                    return;
                }
                if (Control.ModifierKeys == Keys.LShiftKey)
                {
                    return;
                }
                if (Control.ModifierKeys == Keys.Alt)
                {
                    return;
                }
            }
        }
        public bool GUI_Export_ErrorList_RTF_Description()
        {
            theMain.UseWaitCursor = true;
            GUI_Status("Export error list (rich text format rtf) ..");
            theMain.rtf.ReadOnly = false;

            RTF_InsertMetaInfo();
            theMain.GUI_PB_SetMax(theMain.lvErr.Items.Count);


            foreach (ListViewItem lvi in theMain.lvErr.Items)
            {
                if (lvi.Tag != null)
                {
                    RTF_Append_RTFfile((PSD_ErrorItem)lvi.Tag);
                    theMain.GUI_PB_SetNextValue();
                }
            }
            theMain.GUI_PB_Reset();

            string filename = RTF_SaveFile("Export rtf error list to");

            GUI_Status("");
            theMain.UseWaitCursor = false;
            theMain.rtf.ReadOnly = true;

            LV_SelectFirstNode();

            return File.Exists(filename);
        }

        internal void RTF_InsertMetaInfo()
        {
            string filename = PATH_MetaInfo();
            if (File.Exists(filename))
            {
                theMain.rtf.LoadFile(filename, RichTextBoxStreamType.RichText);
                RTF_Replace("#date#", DateTime.Now.ToString());
                RTF_Replace("#errcnt#", theMain.lvErr.Items.Count.ToString());
                RTF_Replace("#user#", Environment.UserName);
                RTF_Replace("#machine#", Environment.MachineName);
            }
        }



        internal string RTF_SaveFile(string title)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.FileName = string.Format("ErrorList_Export2.rtf");
            sfd.Filter = "rtf files (*.rtf)|*.rtf|All files (*.*)|*.*";
            sfd.DefaultExt = "rtf";
            sfd.Title = title;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    theMain.rtf.SaveFile(sfd.FileName, RichTextBoxStreamType.RichText);
                    if (Environment.OSVersion.Platform == PlatformID.Unix) System.Diagnostics.Process.Start("xdg-open", "\"" + sfd.FileName + "\""); else System.Diagnostics.Process.Start(sfd.FileName);
                    return sfd.FileName;
                }
                catch
                {

                }
            }
            return string.Empty;
        }

        internal void RTF_AppendNewPage()
        {
            theMain.rtf.Rtf = theMain.rtf.Rtf.Substring(0, theMain.rtf.Rtf.Length - 3) + @"\page";
        }


        internal bool RTF_Append_RTFfile(string filepath)
        {
            if (File.Exists(filepath))
            {
                RichTextBox rtf = new RichTextBox();
                rtf.ReadOnly = false;
                rtf.LoadFile(filepath, RichTextBoxStreamType.RichText);
                theMain.rtf.Rtf = theMain.rtf.Rtf.Substring(0, theMain.rtf.Rtf.Length - 3) + rtf.Rtf.Substring(1, rtf.Rtf.Length - 1);
                return true;
            }
            return false;
        }
        internal bool RTF_Append_RTFfile(PSD_ErrorItem ei)
        {
            string filepath = REM_ErrDescDevFilePath(ei.CanOpenID, "DEV");

            if (File.Exists(filepath))
            {
                int len;
                RichTextBox rtf = new RichTextBox();
                rtf.LoadFile(filepath, RichTextBoxStreamType.RichText);
                RTF_BlankLine(rtf, 0);
                len = theMain.rtf.Lines.Length;
                // Append
                theMain.rtf.Rtf = theMain.rtf.Rtf.Substring(0, theMain.rtf.Rtf.Length - 3) + rtf.Rtf.Substring(1, rtf.Rtf.Length - 1);
                RTF_Eliminate_InternalRegion();

                RTF_InsertAdditionalInfo(ei);
                return true;
            }
            return false;
        }

        internal int RTF_Find(string s)
        {
            int i;
            try
            {
                i = theMain.rtf.Find(s);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                i = -1;
            }
            return i;
        }

        private void RTF_Delete_Metainfo()
        {
            int startpos = theMain.rtf.Find("METAINFO:", 1, RichTextBoxFinds.None);
            int endpos = theMain.rtf.Find("]", startpos, RichTextBoxFinds.None);
            if (endpos > startpos)
            {
                theMain.rtf.ReadOnly = false;
                theMain.rtf.Select(startpos, endpos - startpos);
                theMain.rtf.SelectedRtf = string.Format("");
                theMain.rtf.ReadOnly = true;
            }

        }

        public const string internalstr = "{@internal}";
        private void RTF_Eliminate_InternalRegion()
        {
            int startpos = RTF_Find(internalstr);
            int length = theMain.rtf.Rtf.Length;
            if (startpos > 10)
            {
                theMain.rtf.ReadOnly = false;
                theMain.rtf.Select(startpos, length - startpos);
                theMain.rtf.SelectedText = ""; // Mono: setting SelectedRtf to "" throws after the delete
                theMain.rtf.ReadOnly = true;
            }
        }

        public void GUI_Status(string s)
        {
            theMain.lblStatus.Text = s;
            theMain.Update();
        }

        public void GUI_Info1(string s, Color backcolor)
        {
            theMain.lblInfo1.Text = s;
            theMain.lblInfo1.BackColor = backcolor;
        }

        public void GUI_Info2()
        {
            GUI_Info2("", theMain.BackColor);
        }
        public void GUI_Info2(string s, Color backcolor)
        {
            theMain.lblInfo2.Text = s;
            theMain.lblInfo2.BackColor = backcolor;
        }

        public void GUI_Info3()
        {
            GUI_Info3("", theMain.BackColor);
        }
        public void GUI_Info3(string s, Color backcolor)
        {
            theMain.lblInfo3.Text = s;
            theMain.lblInfo3.BackColor = backcolor;
        }

        public void GUI_Info4()
        {
            GUI_Info4("", theMain.BackColor);
        }
        public void GUI_Info4(string s, Color backcolor)
        {
            theMain.lblEventID.Text = s;
            theMain.lblEventID.BackColor = backcolor;
        }

        private void GUI_Export_AddLine(StringBuilder sb, PSD_ErrorItem ei)
        {
            char c = ';';
            string s1 = string.Format("{0}{3}0x{1}{3}{2}{3}", ei.CanOpenID, ei.CanOpenID.ToString("X4"), ei.errText, c);
            s1 = s1 + ei.GUI_ErrorReactionStr() + c.ToString();
            s1 = s1 + ei.ForceDefaultReaction.ToString() + c.ToString();
            s1 = s1 + ei.GUI_QuittableStr() + c.ToString();
            s1 = s1 + EI_GetDefaultErrorReaction(ei) + c.ToString();
            s1 = s1 + GUI_BuildInfo4(ei);
            sb.AppendLine(s1);
        }

        public void GUI_Export_ErrorList_to_CSV()
        {
            GUI_Status("Export CSV");
            StringBuilder sb = new StringBuilder();
            theMain.GUI_PB_SetMax(theMain.lvErr.Items.Count);

            // Create Header
            sb.AppendLine(string.Format(" ID;ID<hex>;Errorname;ErrorReaction;Force Errorreaction;Quit;Default Error Reaction;Event ID"));

            PSD_ErrorItem ei;
            int counter = 0;
            foreach (ListViewItem lvi in theMain.lvErr.Items)
            {
                if (lvi.Tag != null)
                {
                    try
                    {
                        ei = (PSD_ErrorItem)lvi.Tag;
                        GUI_Export_AddLine(sb, ei);

                    }
                    catch (Exception e)
                    {
                        Debug.WriteLine(e.Message);
                    }
                    theMain.GUI_PB_SetNextValue();
                    counter++;
                }
            }
            sb.AppendLine(";;;;");
            sb.AppendLine(";;;;");
            theMain.GUI_PB_Reset();


            SaveFileDialog sfd = new SaveFileDialog();
            sfd.FileName = string.Format("ErrorList_Export.csv");
            sfd.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
            sfd.DefaultExt = "CSV";
            sfd.Title = "Export error list to";

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    File.WriteAllText(sfd.FileName, sb.ToString());
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.Message);
                }
            }

            GUI_Status("");
        }

        public void MetaInfo_Test()
        {
            string filename = PATH_MetaInfo();
            if (File.Exists(filename))
            {
                theMain.rtf.LoadFile(filename, RichTextBoxStreamType.RichText);
            }

        }

        private void RTF_InsertAdditionalInfo(PSD_ErrorItem ei)
        {
            if (ei.ID == 1) return;

            if (RTF_Append_RTFfile(PATH_Infotable()))
            {
                RTF_Replace("###I01###", EI_Info(ei, 1));
                RTF_Replace("###I02###", EI_Info(ei, 2));
                RTF_Replace("###I03###", EI_Info(ei, 3));
                RTF_Replace("###I04###", EI_Info(ei, 4));
                RTF_Replace("###I05###", EI_Info(ei, 5));
            }
        }


        private void RTF_DeleteEmptyEndLines()
        {
            int l = theMain.rtf.Lines.Count() - 1; ;

            while (l >= 0 && theMain.rtf.Lines[l] == string.Empty)
            {
                theMain.rtf.SelectionStart = theMain.rtf.GetFirstCharIndexFromLine(l);
                theMain.rtf.SelectionLength = theMain.rtf.Lines[l].Length + 1;
                theMain.rtf.SelectedText = string.Empty;
                l--;
            }
        }

        public bool RTF_Replace(string s1, string s2)
        {
            int i = RTF_Find(s1);
            if (i >= 0)
            {
                theMain.rtf.Select(i, s1.Length);
                theMain.rtf.SelectedText = s2;
            }
            else return false;
            return true;
        }

        public string EI_Info(PSD_ErrorItem ei, int infoID)
        {
            if (ei == null) return string.Format("no info {0}", infoID);
            if (infoID == 0)
            {
                return string.Format("Error: 0x{0} {1}", ei.CanOpenID.ToString("X4"), ei.errText);
            }
            if (infoID == 1)
            {
                if (ei.NotQuittable)
                {
                    return string.Format("Error is NOT quittable");
                }
                else
                {
                    return string.Format("Error is quittable");
                }
            }
            if (infoID == 2)
            {
                if (ei.ForceDefaultReaction)
                {
                    return string.Format("Error is NOT Configurable");
                }
                else
                {
                    return string.Format("Error is Configurable");
                }
            }
            if (infoID == 3) return string.Format(EI_GetDefaultErrorReaction(ei));
            if (infoID == 4) return ei.EventID.ToString();
            if (infoID == 5)
            {
                return string.Format("Warning Word Number (0x3c35 .. / PNU953 ..): {0}  Bit: {1}", ei.WarningWordNumber, ei.Bit);
            }
            return string.Format("wrong info id {0}", infoID);
        }

    }
}
