/*
 * Hosts a user control for the working axis. It shows a configurable list of monitored device
 * objects, a 32-line error history and lamp strips for drive inputs and outputs, STO channels,
 * DC-link voltage, cycle and RTOS times and two IO boards. The statusItems array has one slot per
 * list row, and a null slot means an empty row. Rows are filled by the parameter tree, by
 * CMD_Interpreter or by loading a .set ini file, and cleared by nulling their slot. Outside
 * callers take items round-robin through GetNextStatusItem and GetNextErrorItem, and then call
 * GUI_DoStatusView, GUI_DoGeneral and GUI_Do_Update_IoBoards to copy state onto the controls.
 * Public row numbers are 1-based, while array and ListView indices are 0-based.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DorveRel
{
    public partial class PSD_OPT_StatusView : UserControl
    {
        /// <summary>
        /// Selects which of the two list views is visible and refreshed; GUI_SetViewMode handles
        /// both values.
        /// </summary>
        public enum eMode
        {
            StatusView,
            ErrorView
        }

        /// <summary>
        /// Owning main view; supplies ActualStatus (working axis, user mode, device state), the
        /// command box, the command handler and the safety form.
        /// </summary>
        private PSD_OPT_MainView TheMainView;

        /// <summary>
        /// One slot per status row, index 0..Max_OptStatusItems-1, so list row i always belongs to
        /// statusItems[i]; CreateStatusItems replaces the whole array.
        /// </summary>
        private PSD_onl_StatusItem[] statusItems;
        /// <summary>
        /// Fixed 32 error slots, each numbered 1..32 at creation; a slot is drawn into lvError only
        /// when its ErrTime is nonzero.
        /// </summary>
        private PSD_onl_ErrorItem[] errorItems;
        /// <summary>
        /// Parameter picker created in code; its nodes carry PSD_onl_StatusItem tags that a
        /// double-click assigns to the row in selStatusItem.
        /// </summary>
        private TreeView selTree;
        /// <summary>
        /// 0-based row the parameter tree will fill, captured when the tree is opened; it holds -1
        /// if no row was selected at that moment.
        /// </summary>
        private int selStatusItem;
        /// <summary>
        /// Round-robin cursors for GetNextStatusItem and GetNextErrorItem; each wraps to 0 after
        /// its last slot.
        /// </summary>
        private int onlStatusPtr;
        private int onlErrorPtr;
        /// <summary>
        /// Path of the last loaded .set file; emptied only by CreateStatusItems(true).
        /// </summary>
        private string filepathStatus;
        /// <summary>
        /// Row index from the last ItemSelectionChanged event, read by the display-format menu
        /// entries.
        /// </summary>
        private int selectedItem;

        /// <summary>
        /// optmainview and its ActualStatus must already exist, because the tooltip set-up below
        /// reads the working axis from them.
        /// </summary>
        public PSD_OPT_StatusView(PSD_OPT_MainView optmainview)
        {
            InitializeComponent();
            TheMainView = optmainview;

            // The parameter tree lies over lvStatus (beside it: Mono draws a ListView's own parts
            // over its children) and stays hidden until a line is being assigned.
            selTree = new TreeView();
            selTree.Parent = lvStatus.Parent;
            selTree.DoubleClick += TREE_DoubleClick;
            selTree.Hide();

            // Both cursors start at the first slot.
            onlStatusPtr = 0;
            onlErrorPtr = 0;

            // Sets theMode before any refresh can run, since GUI_DoStatusView branches on it.
            GUI_SetViewMode(eMode.StatusView);

            // true also forgets any earlier file path; all status slots start null, while the
            // error slots are filled with numbered items.
            CreateStatusItems(true);
            CreateErrorItems();

            toolTip.SetToolTip(tsIOBoard1, "Input status for IO Option Board 1 (bottom)");
            toolTip.SetToolTip(tsIOBoard2, "Input status for IO Option Board 2 (top)");

            lvStatus.DoubleBuffered(true);
            lvError.DoubleBuffered(true);

            // The wheel changes nothing until the pointer enters the cycle-time label; the
            // MouseEnter and MouseLeave handlers switch this mode.
            theMouseWheelMode = eMouseWheelMode.off;
            MouseWheel += MOUSE_EventWheel;

            // Argument 0 is the line break, so arguments 1 and 2 appear on two tooltip lines.
            btnStatusMode.ToolTipText = string.Format("{1}{0}{2}", Environment.NewLine,
                "Select Status View",
                "load / save status sets");

            // The working axis number is fixed into the tooltip here; in this file the text is set
            // only once.
            btnErrorMode.ToolTipText = string.Format("{1}{0}{2}", Environment.NewLine,
                string.Format("Select Error History View Axis{0}", TheMainView.ActualStatus.WorkingAxis),
                "");

            btnCopyClipboard.ToolTipText = string.Format("{1}{0}{2}", Environment.NewLine,
                "Copy selected View to clipboard",
                "");
        }

        /// <summary>
        /// Records what the mouse wheel adjusts, switched by the pointer entering and leaving the
        /// cycle-time label and the RTOS bar.
        /// </summary>
        public enum eMouseWheelMode
        {
            off,
            RTOS_ProgressBar,
            OPT_CycleTime
        };

        private eMouseWheelMode theMouseWheelMode = eMouseWheelMode.off;

        /// <summary>
        /// Only OPT_CycleTime mode changes values. With Ctrl held the wheel steps PLC__Sleep_ms,
        /// and without it the wheel steps PLC__Divider_Value. RTOS_ProgressBar mode has no branch
        /// here, so it behaves like off.
        /// </summary>
        private void MOUSE_EventWheel(object sender, MouseEventArgs e)
        {
            if (theMouseWheelMode == eMouseWheelMode.off) return;

            // A Delta of exactly 0 counts as an up step.
            bool isUP = (e.Delta >= 0);
            if (theMouseWheelMode == eMouseWheelMode.OPT_CycleTime)
            {
                if (PSD_core.KEY_CTRL_pressed)
                {
                    if (isUP)
                    {
                        PSD_core.PLC__Sleep_ms++;
                    }
                    else
                    {
                        // Down steps stop at 1: from 2 it goes to 1, and from 1 it stays 1.
                        if (PSD_core.PLC__Sleep_ms > 1)
                        {
                            PSD_core.PLC__Sleep_ms--;
                        }
                    }
                }
                else
                {
                    if (isUP)
                    {
                        PSD_core.PLC__Divider_Value++;
                    }
                    else
                    {
                        // A down step from 0 sets the divider to 1 instead of going negative; e.g.
                        // 2 -> 1 -> 0 -> 1.
                        if (PSD_core.PLC__Divider_Value > 0)
                        {
                            PSD_core.PLC__Divider_Value--;
                        }
                        else
                        {
                            PSD_core.PLC__Divider_Value = 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends a row numbered Count+1 with name s and empty Value and Remark cells, so every
        /// status row has the four cells that GUI_DoStatusView and GUI_ClearLine index as 0..3.
        /// </summary>
        private void LV_AddNewStatusItem(string s)
        {
            ListViewItem lvi;
            int n = lvStatus.Items.Count + 1;
            lvi = lvStatus.Items.Add(n.ToString());
            lvi.SubItems.Add(s);
            lvi.SubItems.Add(string.Empty);
            lvi.SubItems.Add(string.Empty);
        }

        /// <summary>
        /// Error rows get three cells: number, operation time and error text.
        /// </summary>
        private void LV_AddNewErrorItem()
        {
            ListViewItem lvi;
            int n = lvError.Items.Count + 1;
            lvi = lvError.Items.Add(n.ToString());
            lvi.SubItems.Add(string.Empty);
            lvi.SubItems.Add(string.Empty);
        }

        /// <summary>
        /// Rebuilds the list with Max_OptStatusItems empty rows and a new all-null item array,
        /// keeping rows and slots aligned. The round-robin cursor onlStatusPtr is left unchanged.
        /// </summary>
        public void CreateStatusItems(bool resetfile)
        {
            if (resetfile)
            {
                filepathStatus = string.Empty;
            }

            lvStatus.Items.Clear();
            statusItems = new PSD_onl_StatusItem[PSD_core.Max_OptStatusItems];
            for (int i = 0; i < PSD_core.Max_OptStatusItems; i++)
            {
                LV_AddNewStatusItem(string.Empty);
            }
        }

        /// <summary>
        /// Creates 32 error slots numbered 1..32, each with a matching empty row.
        /// </summary>
        public void CreateErrorItems()
        {
            lvError.Items.Clear();
            errorItems = new PSD_onl_ErrorItem[32];

            for (int i = 0; i < 32; i++)
            {
                errorItems[i] = new PSD_onl_ErrorItem(i + 1);
                LV_AddNewErrorItem();
            }
        }

        /// <summary>
        /// Returns the slot at the cursor, which may be null for an empty row, then advances with
        /// wrap-around; e.g. with 20 slots the call after index 19 returns slot 0.
        /// </summary>
        public PSD_onl_StatusItem GetNextStatusItem()
        {
            PSD_onl_StatusItem itm = statusItems[onlStatusPtr];
            onlStatusPtr++;
            if (onlStatusPtr >= statusItems.Count())
            {
                onlStatusPtr = 0;
            }
            return itm;
        }

        /// <summary>
        /// Returns null only when errorItems was never created; otherwise it cycles through 0..31.
        /// </summary>
        public PSD_onl_ErrorItem GetNextErrorItem()
        {
            if (errorItems != null)
            {
                PSD_onl_ErrorItem itm = errorItems[onlErrorPtr];
                onlErrorPtr++;
                if (onlErrorPtr >= errorItems.Count())
                {
                    onlErrorPtr = 0;
                }
                return itm;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Assigns an object to 1-based row n and returns true when the row was filled. Rows
        /// outside 1..Max_OptStatusItems return false. An empty name nulls the slot, leaves the
        /// list text as it was and also returns false. Otherwise the item is stored, flagged and
        /// its name written at once; e.g. n=1 fills statusItems[0] and list row 0.
        /// </summary>
        public bool STATUS_SetParameter(int n, int idx, int sidx, string name, string fstr, string remark)
        {
            // n ist line-Index
            n -= 1;
            if (n >= PSD_core.Max_OptStatusItems) return false;

            if (n < 0) return false;

            // The item is built before the name test and is discarded when the name is empty.
            PSD_onl_StatusItem s = new PSD_onl_StatusItem(idx, sidx, name, fstr, remark);
            if (name == string.Empty)
            {
                statusItems[n] = null;
            }
            else
            {
                statusItems[n] = s;
                // GUI_RefreshName on the next line clears this flag again when the item has a user
                // unit type; otherwise the flag stays set and GUI_DoStatusView rewrites the name
                // on every pass.
                statusItems[n].UU_RefreshName = true; // fuer ersten test
                GUI_UpdateName(n, GUI_RefreshName(statusItems[n]));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Variant taking a combined index value; values below 1000 and rows outside
        /// 1..Max_OptStatusItems are ignored. The name cell is updated later on the control's UI
        /// thread through BeginInvoke.
        /// </summary>
        public void STATUS_SetParameter(int n, int idxsidx, string name)
        {
            // n ist line-Index
            n -= 1;
            if (n >= PSD_core.Max_OptStatusItems) return;
            if (n < 0) return;

            if (idxsidx < 1000) return;
            statusItems[n] = new PSD_onl_StatusItem(idxsidx, name);
            // The delegate reads statusItems[n] when it runs, so whatever the slot holds at that
            // time is what gets displayed.
            BeginInvoke((MethodInvoker)delegate ()
            {
                GUI_UpdateName(n, GUI_RefreshName(statusItems[n]));
            });
        }

        /// <summary>
        /// Empties 1-based row n in both the array and the list; out-of-range n, including 0, is
        /// ignored.
        /// </summary>
        public void ClearStatusParameter(int n)
        {
            // n ist line-Index
            n -= 1;
            if (n >= PSD_core.Max_OptStatusItems) return;
            if (n < 0) return;

            statusItems[n] = null;
            GUI_ClearLine(n);
        }

        /// <summary>
        /// Writes the display name into cell 1 of 0-based row and tags that cell with the 1-based
        /// row number as its Name key.
        /// </summary>
        public void GUI_UpdateName(int row, string newName)
        {
            if (lvStatus.Items.Count< row)
            {
                return;
            }

            ListViewItem lvi = lvStatus.Items[row];
            if (lvi != null)
            {
                lvi.SubItems[1].Name = (row + 1).ToString();
                lvi.SubItems[1].Text = newName;
            }
        }

        /// <summary>
        /// Colors a row only when the index lies inside the list; an exception is written to debug
        /// output.
        /// </summary>
        public void GUI_UpdateBackColor(int row, Color BackColor)
        {
            if (lvStatus.Items.Count > row)
            {
                ListViewItem lvi = null;

                try
                {
                    lvi = lvStatus.Items[row];
                    lvi.BackColor = BackColor;
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine(ex.Message);
                    lvi.BackColor = SystemColors.Control;
                }
            }
        }

        /// <summary>
        /// Returns the row's back color, or Color.Empty when the ListView indexer throws for an
        /// index outside the list.
        /// </summary>
        public Color GUI_ItemBackColor(int row)
        {
            ListViewItem lvi=null;
            try
            {
                lvi = lvStatus.Items[row];
                return lvi.BackColor;
            }
            catch
            {
                return Color.Empty;
            }
        }

        /// <summary>
        /// Refreshes the status strips from one status snapshot: the input and output lamps, the
        /// voltage text, the cycle time label, the RTOS period display and the STO lamps.
        /// </summary>
        public void GUI_DoGeneral(PSD_OPT_Status ActualStatus)
        {
            // ZUSatzInfo :: DC-Link-Voltage
            // Input 0 
            // Input 1 
            // Input 2 
            // Input 3
            // Output 0
            // Output 1

            lblI0.BackColor = GUI_GetIoColor(ActualStatus.AxisState.InputStatus, 1, ActualStatus.DeviceState.Ax(ActualStatus.WorkingAxis).Inputx_GetLowActive(1));
            // Lamp k (0..3) tests bit mask 1<<k of InputStatus together with the low-active
            // setting of 1-based input k+1 on the working axis.
            lblI1.BackColor = GUI_GetIoColor(ActualStatus.AxisState.InputStatus, 2, ActualStatus.DeviceState.Ax(ActualStatus.WorkingAxis).Inputx_GetLowActive(2));
            lblI2.BackColor = GUI_GetIoColor(ActualStatus.AxisState.InputStatus, 4, ActualStatus.DeviceState.Ax(ActualStatus.WorkingAxis).Inputx_GetLowActive(3));
            lblI3.BackColor = GUI_GetIoColor(ActualStatus.AxisState.InputStatus, 8, ActualStatus.DeviceState.Ax(ActualStatus.WorkingAxis).Inputx_GetLowActive(4));

            // Outputs have no low-active option, so a set bit is always yellow.
            lblO0.BackColor = GUI_GetIoColor(ActualStatus.AxisState.OutputStatus, 1, false);
            lblO1.BackColor = GUI_GetIoColor(ActualStatus.AxisState.OutputStatus, 2, false);

            lblVoltage.Text = string.Format("{0} V", ActualStatus.DeviceState.DClinkCircuitVoltage);

            // With PLC sleep on, the label turns yellow and appends the sleep time and divider
            // that the mouse wheel adjusts; e.g. cycle 4, max 12, sleep 2, divider 1 gives
            // "4/012ms [2ms/1]".
            if (PSD_core.PLC__Sleep_is_ON)
            {
                lblCycleTime.BackColor = System.Drawing.Color.Yellow;
                lblCycleTime.Text = string.Format("{0}/{1}ms [{2}ms/{3}]", ActualStatus.CycleTime.ToString(), ActualStatus.MaxCycleTime.ToString("D3"), PSD_core.PLC__Sleep_ms, PSD_core.PLC__Divider_Value);
            }
            else
            {
                    lblCycleTime.BackColor = System.Drawing.SystemColors.Control;
                    lblCycleTime.Text = string.Format("{0}/{1}ms", ActualStatus.CycleTime.ToString(), ActualStatus.MaxCycleTime.ToString("D3"));
            }

            // The RTOS and STO parts are refreshed on every call as well.
            GUI_Set_RTOS_PeriodState(ActualStatus);
            GUI_STO__IO_State();
        }

        /// <summary>
        /// Derives both displayed numbers by integer division by 1000 (e.g. 123456 becomes 123).
        /// Only the current value is clamped to the bar maximum of 250; the maximum is shown
        /// unclamped.
        /// </summary>
        private void GUI_Set_RTOS_PeriodState(PSD_OPT_Status ActualStatus)
        {
            int x = (int)(ActualStatus.DeviceState.RTOS100msTaskPeriod / 1000);
            int max = (int)(ActualStatus.DeviceState.RTOS100msTaskPeriodMax / 1000);

            if (x>pbRTOSTime.Maximum)
            {
                x = pbRTOSTime.Maximum;
            }
            lblRTOSPeriodtime.Text = string.Format("{0} [{1}]ms", x, max);

            // The color comes from the value the bar already holds, before the new value is
            // stored: above 140 and below 250 gives yellow, 250 gives orange-red, and anything
            // else light green.
            if (pbRTOSTime.Value > 140)
            {
                if (pbRTOSTime.Value < 250)
                {
                    pbRTOSTime.ForeColor = Color.Yellow;
                } else
                {
                    pbRTOSTime.ForeColor = Color.OrangeRed;
                }
            }
            else
            {
                pbRTOSTime.ForeColor = Color.LightGreen;
            }
            // The period label copies the bar's color so both read alike.
            pbRTOSTime.Value = x;
            lblRTOSPeriodtime.BackColor = pbRTOSTime.ForeColor;
        }

        /// <summary>
        /// A signal counts as set only when every bit of filter is present in valx. Low-active
        /// inputs show set as Beige and clear as LightGreen. Other signals show set as Yellow and
        /// clear as the control's own back color. E.g. valx=5, filter=4, not low-active: 5&amp;4=4,
        /// so the result is Yellow.
        /// </summary>
        private Color GUI_GetIoColor(int valx, int filter, bool isLowActive)
        {
            if (isLowActive)
            {
                if ((valx & filter) == filter)
                    return Color.Beige;
                return Color.LightGreen;
            }

            if ((valx & filter) == filter)
                return Color.Yellow;

            return BackColor;
        }

        /// <summary>
        /// Used for the STO lamps: a set bit gives LightGreen and a clear bit gives Yellow, with no
        /// neutral color.
        /// </summary>
        private Color GUI_GetIoColorSMC(int valx, int filter)
        {
            if ((valx & filter) == filter)
                return Color.LightGreen;

            return Color.Yellow;
        }

        /// <summary>
        /// Copies current values into whichever list is active. In status mode every row is
        /// rewritten on each call. In error mode a slot is written only when its ErrTime is
        /// nonzero, and ErrTime is then reset to 0, so each new entry is drawn once and stays until
        /// its slot is written again.
        /// </summary>
        public void GUI_DoStatusView()
        {
            if (GUI_ModeIsStatus)
            {
                // Status
                for (int iX = 0; iX < PSD_core.Max_OptStatusItems; iX++)
                {
                    PSD_onl_StatusItem itm = statusItems[iX];
                    if (itm != null)
                    {
                        // A slot that holds an item that is not a valid parameter is shown blank,
                        // but the item stays in the slot.
                        if (itm.IsValidParameter)
                        {
                            ListViewItem lvi = lvStatus.Items[iX];
                            lvi.SubItems[2].Text = itm.Value;
                            lvi.SubItems[3].Text = itm.IdxSixHex;

                            // The number and name cells are rewritten only while the flag is set.
                            if (itm.UU_RefreshName)
                            {
                                int x = iX + 1;
                                lvi.SubItems[0].Text = x.ToString();
                                lvi.SubItems[1].Text = GUI_RefreshName(itm);
                            }
                        }
                        else
                        {
                            GUI_ClearLine(iX);
                        }
                    }
                    else
                    {
                        GUI_ClearLine(iX);
                    }
                }
            }
            else
            {
                // Error
                for (int iX = 0; iX < 32; iX++)
                {
                    PSD_onl_ErrorItem itm = errorItems[iX];
                    if (itm != null)
                    {
                        // ErrTime also serves as the new-data marker for this slot.
                        if (itm.ErrTime > 0)
                        {
                            ListViewItem lvi = lvError.Items[iX];
                            lvi.SubItems[1].Text = Time_ms_to_hhmmss(itm.ErrTime);
                            // Looks up the catalog entry for the code to get text and color; the
                            // cell reads like "0x00AB text  [internal]", with the code as four hex
                            // digits.
                            var errItem = PSD_core.PSD_GetErrorItem(itm.ErrCode);
                            lvi.SubItems[2].Text = string.Format("0x{0} {1}  [{2}]", itm.ErrCode.ToString("X4"), errItem.errText, itm.InternalError);
                            itm.ErrTime = 0;
                            lvi.BackColor = GetErrorColor(errItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Colors an error row by the CanOpenID of its catalog entry: one ID gives light green, a
        /// second gives green, and all others get the control color.
        /// </summary>
        private Color GetErrorColor(PSD_ErrorItem ei)
        {
            if (ei.CanOpenID == 0x0001)
            {
                return Color.LightGreen;
            }
            else if (ei.CanOpenID == 0x60C4)
            {
                return Color.Green;
            }
            else
            {
                return SystemColors.Control;
            }

        }

        /// <summary>
        /// Splits milliseconds into days, hours, minutes and seconds and drops the leftover
        /// milliseconds. Example: 90,061,000 ms gives h=25, m=1 and s=1, then d=1 and h=1, shown as
        /// "1d - 01:01:01".
        /// </summary>
        private string Time_ms_to_hhmmss(ulong ui64)
        {
            ulong h = ui64 / (60 * 60 * 1000);
            ulong rest = ui64 - (h * (60 * 60 * 1000));

            ulong m = rest / (60 * 1000);
            rest = ui64 - (h * (60 * 60 * 1000)) - (m * (60 * 1000));

            ulong s = rest / 1000;

            ulong d = h / 24;
            h -= (d * 24);

            return string.Format("{3}d - {0:D2}:{1:D2}:{2:D2}", h, m, s, d);
        }

        /// <summary>
        /// Returns the plain object name, or, when the item has a user unit type and the main view
        /// shows user units, a name built with the user unit of the item's axis. Items with a user
        /// unit type get their refresh flag cleared here even while units are hidden.
        /// </summary>
        public string GUI_RefreshName(PSD_onl_StatusItem itm)
        {
            string dsp = itm.ObjName;
            if (itm.UserUnitType > 0)
            {
                itm.UU_RefreshName = false;
                if (TheMainView.ActualStatus.Show_UserUnit)
                {
                    dsp = itm.ObjUUName(TheMainView.ActualStatus.Axis_UserUnit(itm.Idx).Get_UserUnit(TheMainView.ActualStatus.Show_UserUnit, itm.UserUnitType));
                }
            }
            return dsp;
        }

        /// <summary>
        /// Blanks the name, value and remark of 0-based row n and restores its 1-based number; the
        /// row's back color is kept.
        /// </summary>
        public void GUI_ClearLine(int n)
        {
            if (lvStatus.Items.Count > n)
            {
                ListViewItem lvi = lvStatus.Items[n];
                n++;
                lvi.Text = n.ToString();
                lvi.SubItems[1].Text = string.Empty;
                lvi.SubItems[2].Text = string.Empty;
                lvi.SubItems[3].Text = string.Empty;
            }
        }

        // Dateiverwaltung

        private void cLEARSStatusViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Empties all rows while keeping the remembered file path.
            STATUS_ClearAll();
        }

        /// <summary>
        /// Trims the name and appends ".set"; an empty name becomes "default.set", and a null name
        /// formats as ".set". E.g. " Project1 " becomes "Project1.set".
        /// </summary>
        private string STATUS_CheckFilename(string filename)
        {
            if (filename != null)
            {
                filename = filename.Trim();
            }

            if (filename == string.Empty)
            {
                return "default.set";
            }

            return string.Format("{0}.set",filename);
        }

        /// <summary>
        /// Saves the rows to "A&lt;axis&gt;session.set" in the status folder and returns that path.
        /// When every slot is null or unnamed, nothing is written and an empty string is returned.
        /// </summary>
        public string STATUS_SaveLastSessionSettings()
        {
            // check if empty
            bool empty = true;

            foreach (PSD_onl_StatusItem itm in statusItems)
            {
                // An exception while checking one slot is reported, and the scan goes on with the
                // next slot.
                try
                {
                    if (itm != null)
                    {
                        if (itm.ObjName != string.Empty)
                        {
                            empty = false;
                            break;
                        }
                    }
                }
                catch (Exception x)
                {
                    PSD_core.GUI_ShowError("STATUS_SaveLastSessionSettings()", x.Message);
                }
            }

            if (empty)
                return string.Empty;

            return STATUS_SaveSettings(PSD_core.PATH_PSD_StatusFolder, string.Format("A{0}session", TheMainView.ActualStatus.WorkingAxis));
        }

        /// <summary>
        /// Joins the folder with the name as normalized by STATUS_CheckFilename.
        /// </summary>
        public string STATUS_SaveSettings(string targetpath, string filename)
        {
            return STATUS_SaveSettings(Path.Combine(targetpath, STATUS_CheckFilename(filename)));
        }

        /// <summary>
        /// Writes a META group (saved by, when, application and library versions), then one LINEn
        /// group per slot. Each group starts with a call that names the section and continues with
        /// key-only calls; the load code reads in the same grouped order. Filled slots store OBJ,
        /// NAME, OBJX, LASTVALUE, FORMAT and BackColor, and empty slots store OBJ "0" with empty
        /// NAME and LASTVALUE.
        /// </summary>
        public string STATUS_SaveSettings(string filepath)
        {
            PSD_inifile s = new PSD_inifile(filepath);
            s.INI_WrStr("META", "SAVED", string.Empty);
            s.INI_WrStr("WHO", string.Format("{0}/{1} on {2} [{3}]",
                Environment.UserDomainName,
                Environment.UserName,
                Environment.MachineName,
                PSD_core.OS_Version_String));

            s.INI_WrStr("WHEN", PSD_core.DateTime_GetNowString());
            s.INI_WrStr("APPLv", Application.ProductVersion.ToString());
            s.INI_WrStr("DLLv", PSD_core.DLL_GUILIB_GetVersion);

            // n is the 1-based line number placed into each section name.
            int n = 1;
            // Write all streamlines
            foreach (PSD_onl_StatusItem itm in statusItems)
            {
                if (itm != null)
                {
                    s.INI_WrStr("LINE" + n.ToString(), "OBJ", itm.IdxSidx.ToString());
                    s.INI_WrStr("NAME", itm.Name);
                    s.INI_WrStr("OBJX", itm.IdxSixHex);
                    s.INI_WrStr("LASTVALUE", itm.Value);
                    s.INI_WrStr("FORMAT", itm.ValueFormat);
                    s.INI_WrColor("BackColor", GUI_ItemBackColor(n));
                }
                else
                {
                    s.INI_WrStr("LINE" + n.ToString(), "OBJ", "0");
                    s.INI_WrStr("NAME", string.Empty);
                    s.INI_WrStr("LASTVALUE", string.Empty);
                }
                n++;
            }

            System.Diagnostics.Debug.WriteLine(" ## Save Status settings: " + filepath);
            // Returns the full path that was written.
            return filepath;
        }

        /// <summary>
        /// Loads the per-axis session file without an error box and without axis mapping; it
        /// returns false when the file is missing, so callers can fall back.
        /// </summary>
        public bool STATUS_LoadLastSessionSettings()
        {
            return STATUS_LoadSettings(PSD_core.PATH_PSD_StatusFolder, string.Format("A{0}session",TheMainView.ActualStatus.WorkingAxis), false, false);
        }

        /// <summary>
        /// An empty name and a null folder are replaced before the name goes through
        /// STATUS_CheckFilename.
        /// </summary>
        public bool STATUS_LoadSettings(string targetpath, string filename, bool showError, bool doAxisMapping)
        {
            if (filename == string.Empty)
            {
                filename = "default.set";
            }

            if (targetpath == null)
            {
                targetpath = string.Empty;
            }
            return STATUS_LoadSettings(Path.Combine(targetpath, STATUS_CheckFilename(filename)), showError, doAxisMapping);
        }

        /// <summary>
        /// Load STA
        /// </summary>
        /// <param name="fps"></param>
        /// <param name="showError"></param>
        /// <returns></returns>
        public bool STATUS_LoadSettings(string fps, bool showError, bool doAxisMapping)
        {
            // A missing file returns false and leaves the current rows untouched; the error box
            // appears only when showError is set.
            if (!File.Exists(fps))
            {
                if (showError)
                {
                    PSD_core.GUI_ShowError("Couldn't load status settings", "File didn't exist: " + fps);
                }
                return false;
            }

            // Rows are cleared and the path remembered only after the file is known to exist; a
            // LINEn group is then read for each slot, with n counting from 1.
            STATUS_ClearAll();
            filepathStatus = fps;
            System.Diagnostics.Debug.WriteLine(" # Load STA from " + filepathStatus);

            PSD_inifile s = new PSD_inifile(filepathStatus);
            int n = 1;

            foreach (PSD_onl_StatusItem itm in statusItems)
            {
                // OBJX is "index.subindex" text; its default "0.0" still splits into two parts, so
                // a missing line reaches the index test below with index 0 and is skipped.
                string ObjStr = s.INI_RdStr("LINE" + n.ToString(), "OBJX", "0.0");
                string oName = s.INI_RdStr("NAME", string.Empty);
                string fstr = s.INI_RdStr("FORMAT", string.Empty);
                string remark = s.INI_RdStr("REM", string.Empty);
                GUI_UpdateBackColor(n, s.INI_RdColor("BackColor", BackColor));

                string[] pastr = ObjStr.Split('.');
                if (pastr.Count() > 1)
                {
                    // Only lines whose index exceeds 4096 are restored. With doAxisMapping, that
                    // index is first recalculated for the working axis.
                    int pidx = PSD_core.Str2Int(pastr[0]);
                    int psidx = PSD_core.Str2Int(pastr[1]);
                    // prüfen ob pidx und psidx NICHT an der Axis bzw NDriveAxis gesetzt sind !
                    if (pidx > 4096)
                    {
                        // am NDriveAxis wird idx auf die richtige Achse umgerechnet
                        if (doAxisMapping)
                        {
                            pidx = PSD_CFG_Core.PSD_CalcAxisObjIdx(TheMainView.ActualStatus.WorkingAxis, pidx);
                        }

                        // Goes through the 1-based setter, which rejects rows beyond the slot
                        // count and leaves the slot null when the stored name is empty.
                        STATUS_SetParameter(n, pidx, psidx, oName, fstr, remark);
                    }
                }
                n++;
            }
            // Flags every loaded item, so the next GUI_DoStatusView rewrites all names.
            GUI_RefreshAllNames();
            System.Diagnostics.Debug.WriteLine(" # END Load STA ");
            return true;
        }

        /// <summary>
        /// Loads the chosen file with errors shown and no axis mapping; unlike saving, the chosen
        /// folder is not stored back under "LastStatus".
        /// </summary>
        private void menLoadStatus_Click(object sender, EventArgs e)
        {
            // Create an instance of the open file dialog box.
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            // Set filter options and filter index.
            openFileDialog1.InitialDirectory = PSD_core.PATH_GetInitialDir("LastStatus");
            openFileDialog1.Title = string.Format("Open Status file");
            openFileDialog1.Filter = "Status files (*.set)|*.set|All files (*.*)|*.*";

            // Call the ShowDialog method to show the dialog box.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                STATUS_LoadSettings(openFileDialog1.FileName, true, false);
            }
        }

        /// <summary>
        /// Opens the normalized .set file with the system's default handler, through xdg-open on
        /// Unix; nothing happens when the file is missing.
        /// </summary>
        public void STATUS_EditSettings(string targetpath, string filename)
        {
            // öffnet reges File mit der Windows-Anwendung
            string fps = Path.Combine(targetpath, STATUS_CheckFilename(filename));
            if (File.Exists(fps))
            {
                if (Environment.OSVersion.Platform == PlatformID.Unix) System.Diagnostics.Process.Start("xdg-open", "\"" + fps + "\""); else System.Diagnostics.Process.Start(fps);
            }
        }

        /// <summary>
        /// false keeps filepathStatus while all rows are rebuilt empty.
        /// </summary>
        public void STATUS_ClearAll()
        {
            // löscht alle Statuszeilen
            CreateStatusItems(false);
        }

        /// <summary>
        /// Dispatches text commands by prefix and returns true for a recognized one.
        /// SETST&lt;n&gt;;&lt;idx&gt;;&lt;sidx&gt; fills 1-based row n with the cached object,
        /// named with a trailing " [??]". CLRST&lt;n&gt; clears one row, and CLEARSTALL clears all
        /// rows. SAVEST, LOADST and EDITST take a file name in the status folder.
        /// SETFORST&lt;row&gt;;&lt;format&gt; sets a row's value format. SETST returns true even
        /// when it has fewer than three fields and changes nothing.
        /// </summary>
        public bool CMD_Interpreter(string cmd)
        {
            if (cmd.StartsWith("SETST"))
            {
                string[] pastr = cmd.Substring(5).Split(';');
                if (pastr.Count() >= 3)
                {
                    int n = PSD_core.Str2Int(pastr[0]);
                    int pidx = PSD_core.Str2Int(pastr[1]);
                    int psidx = PSD_core.Str2Int(pastr[2]);
                    // The global object cache supplies the visual name used as the row label.
                    PSD_Object o2 = PSD_core.PSD_Get_PSD_Object2FromGlobalCache(pidx, psidx);
                    string oName = string.Format("{0} [??]", o2.VisualName);
                    STATUS_SetParameter(n, pidx, psidx, oName, string.Empty, string.Empty);
                }
                return true;
            }

            if (cmd.StartsWith("CLRST"))
            {
                // E.g. "CLRST3" clears 1-based row 3.
                ClearStatusParameter(PSD_core.Str2Int(cmd.Substring(5)));
                return true;
            }

            if (cmd.StartsWith("SAVEST"))
            {
                // SAVEST<file>
                STATUS_SaveSettings(PSD_core.PATH_PSD_StatusFolder, cmd.Substring(6).Trim());
                return true;
            }

            if (cmd.StartsWith("LOADST"))
            {
                // LOADST<file>
                STATUS_LoadSettings(PSD_core.PATH_PSD_StatusFolder, cmd.Substring(6).Trim(), true, false);
                return true;
            }

            if (cmd.StartsWith("EDITST"))
            {
                // EDITST<file>
                STATUS_EditSettings(PSD_core.PATH_PSD_StatusFolder, cmd.Substring(6).Trim());
                return true;
            }

            if (cmd.StartsWith("CLEARSTALL"))
            {
                STATUS_ClearAll();
                return true;
            }

            // E.g. "SETFORST2;X4" sets format X4 on statusItems[1]; it returns true only when the
            // number is below the slot count.
            if (cmd.StartsWith("SETFORST"))
            {
                // Set Format an Status
                string[] pastr = cmd.Substring(8).Split(';');
                if (pastr.Count() >= 2)
                {
                    int i = PSD_core.Str2Int(pastr[0].Trim());
                    try
                    {
                        if (i < statusItems.Count())
                        {
                            statusItems[i-1].ValueFormat = pastr[1].Trim();
                            return true;
                        }
                    }
                    catch(Exception ex)
                    {
                        System.Diagnostics.Debug.WriteLine(ex.Message);
                        statusItems[i].ValueFormat = string.Empty;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Moves this control into c, fills it and raises it above its siblings.
        /// </summary>
        public void GUI_DockToParent(Control c)
        {
            Parent = c;
            Dock = DockStyle.Fill;
            Show();
            BringToFront();
        }

        /// <summary>
        /// The project sets live in the temporary project folder as Project1.set and Project2.set,
        /// and they are loaded with errors shown and no axis mapping.
        /// </summary>
        private void loadProjectSet1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            STATUS_LoadSettings(PSD_core.PATH_TempProjectFolder, "Project1", true, false);
        }

        private void loadProjectSet2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            STATUS_LoadSettings(PSD_core.PATH_TempProjectFolder, "Project2", true, false);
        }

        private void saveProjectSet1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            STATUS_SaveSettings(PSD_core.PATH_TempProjectFolder, "Project1");
        }

        private void saveProjectSet2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            STATUS_SaveSettings(PSD_core.PATH_TempProjectFolder, "Project2");
        }

        /// <summary>
        /// Unlike the project sets, the default set is loaded with axis mapping, so indices above
        /// 4096 are recalculated for the working axis.
        /// </summary>
        private void loadDefaultSetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            /// am ende mit default setting probieren
            STATUS_LoadSettings(PSD_core.PATH_PSD_StatusFolder, "default", true, true);
        }

        /// <summary>
        /// Proposes "Status_&lt;now&gt;.set"; on OK it saves the file and stores the folder under
        /// "LastStatus", which both file dialogs start from.
        /// </summary>
        private void menSaveStatus_Click(object sender, EventArgs e)
        {
            // Create an instance of the open file dialog box.
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            // Set filter options and filter index.
            saveFileDialog1.InitialDirectory = PSD_core.PATH_GetInitialDir("LastStatus");
            saveFileDialog1.Title = string.Format("Save Status file");
            string sx = string.Format("Status_{0}.set", PSD_core.DateTime_GetNowString());
            saveFileDialog1.Filter = "Status files (*.set)|*.set|All files (*.*)|*.*";
            saveFileDialog1.FileName = sx;

            // Call the ShowDialog method to show the dialog box.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                STATUS_SaveSettings(saveFileDialog1.FileName);
                PSD_core.PATH_SetInitialDir("LastStatus", saveFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Returns the first selected row, or -1 when none is selected; MultiSelect is off, so at
        /// most one row is ever selected.
        /// </summary>
        public int GUI_GetSelectedIndex()
        {
            ListView.SelectedIndexCollection lvsic = lvStatus.SelectedIndices;
            if (lvsic == null)
                return -1;

            if (lvsic.Count < 1)
                return -1;

            return lvsic[0];
        }
        /// <summary>
        /// Double-clicking the list opens the parameter tree for the selected row.
        /// </summary>
        private void lv_DoubleClick(object sender, EventArgs e)
        {
            if (GUI_GetSelectedIndex() > PSD_core.Max_OptStatusItems)
                return;

            GUI_SelectNewParameter();
        }

        /// <summary>
        /// Selektiert die Zeile in der Status-Box
        /// </summary>
        public void GUI_SelectNewParameter()
        {
            GUI_ShowParameterTree(true);
        }

        /// <summary>
        /// The current user mode text shown in the hint label.
        /// </summary>
        private string GUI_ShowStAdMode()
        {
            return TheMainView.ActualStatus.UserMode.ToString();
        }

        /// <summary>
        /// show=true records the selected row, writes the hint, and fills and raises the tree.
        /// show=false clears the hint, hides the tree, raises the list again and flags all names
        /// for refresh. The Back and Clear line buttons are visible exactly while the tree is
        /// shown.
        /// </summary>
        public void GUI_ShowParameterTree(bool show)
        {
            if (show)
            {
                selStatusItem = GUI_GetSelectedIndex();
                lblHint.Text = string.Format("Select parameter for line {0}  [{1}]", selStatusItem + 1, GUI_ShowStAdMode());
                GUI_LoadParameterListToSelTree();
            }
            else
            {
                lblHint.Text = string.Empty;
                selTree.Hide();
                lvStatus.Show();
                lvStatus.BringToFront();
                GUI_RefreshAllNames();
            }
            btnBack.Visible = show;
            btnClearLine.Visible = show;
        }

        /// <summary>
        /// The tree is docked and raised first, and then its nodes are rebuilt.
        /// </summary>
        public void GUI_LoadParameterListToSelTree()
        {
            selTree.Dock = DockStyle.Fill;
            selTree.Show();
            selTree.BringToFront();
            GUI_LoadSelList();
        }

        /// <summary>
        /// Builds the tree from Standard.stalist, or from Advanced.stalist in Advanced user mode,
        /// for the device's axis count. Only after a successful build are PLC recipe nodes added
        /// for PLC devices and IO board objects removed according to which boards the device
        /// reports.
        /// </summary>
        private bool GUI_LoadSelList()
        {
            string stafilename = "Standard.stalist";
            if (TheMainView.ActualStatus.UserMode == eUserMode.Advanced)
            {
                stafilename = "Advanced.stalist";
            }
            var doc = new PSDoptLoadStaParFile(PSD_core.PATH_OptTree(stafilename));
            bool ok = doc.StatusTree_BuildNew(selTree, TheMainView.ActualStatus.CntAxis);
            if (ok)
            {
                if (TheMainView.ActualStatus.PSD_isPLC)
                {
                    doc.StatusTree_Add_PlcRecipe(selTree, TheMainView.ActualStatus.CntAxis);
                }

                doc.DO_RemoveIOBoardObjects(TheMainView.ActualStatus.DeviceState.PSD_HasIOBoard1, TheMainView.ActualStatus.DeviceState.PSD_HasIOBoard2);
            }
            return ok;
        }

        /// <summary>
        /// Only nodes whose Tag is a PSD_onl_StatusItem can be assigned, and other nodes are
        /// ignored. The node's item is stored by reference in the row, then its name is written and
        /// the list is shown again.
        /// </summary>
        private void TREE_DoubleClick(object sender, EventArgs e)
        {
            if (selTree.SelectedNode == null) return;
            if (selTree.SelectedNode.Tag == null) return;

            // Tag handling
            object tagObj = selTree.SelectedNode.Tag;
            if (tagObj is PSD_onl_StatusItem)
            {
                PSD_onl_StatusItem itm = (PSD_onl_StatusItem)selTree.SelectedNode.Tag;
                statusItems[selStatusItem] = itm;
                GUI_UpdateName(selStatusItem, GUI_RefreshName(itm));
                GUI_ShowParameterTree(false);
            }
        }

        /// <summary>
        /// Leaves the tree without changing the row.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            GUI_ShowParameterTree(false);
        }

        /// <summary>
        /// Clears the row the tree was opened for (0-based selStatusItem, hence +1 for the 1-based
        /// clearer) and returns to the list.
        /// </summary>
        private void btnClearLine_Click(object sender, EventArgs e)
        {
            ClearStatusParameter(selStatusItem + 1);
            GUI_ShowParameterTree(false);
        }

        /// <summary>
        /// Clears the selected row; with no selection, -1+1 gives 0, which ClearStatusParameter
        /// ignores.
        /// </summary>
        private void menClearLine_Click(object sender, EventArgs e)
        {
            selStatusItem = GUI_GetSelectedIndex();
            ClearStatusParameter(selStatusItem + 1);
        }

        private void btnErrorHistory_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Colors both channels of an STO pair at once; the setters below color one label each.
        /// </summary>
        public void GUI_SetSTO1_BackColor(Color c)
        {
            lblSTO1A.BackColor = c;
            lblSTO1B.BackColor = c;
        }

        public void GUI_SetSTO2_BackColor(Color c)
        {
            lblSTO2A.BackColor = c;
            lblSTO2B.BackColor = c;
        }
        public void GUI_SetSTO1A_BackColor(Color c)
        {
            lblSTO1A.BackColor = c;
        }

        public void GUI_SetSTO1B_BackColor(Color c)
        {
            lblSTO1B.BackColor = c;
        }

        public void GUI_SetSTO2A_BackColor(Color c)
        {
            lblSTO2A.BackColor = c;
        }

        public void GUI_SetSTO2B_BackColor(Color c)
        {
            lblSTO2B.BackColor = c;
        }

        /// <summary>
        /// Only the A labels of each pair receive tooltips.
        /// </summary>
        public void GUI_SetSTOtoolTip(string tooltipp1, string tooltipp2)
        {
            lblSTO1A.ToolTipText = tooltipp1;
            lblSTO2A.ToolTipText = tooltipp2;
        }

        /// <summary>
        /// Shows the firmware version and build. It restores the per-axis session rows, or the
        /// default set with axis mapping when no session file exists. It then enables the controls
        /// that GUI_CloseStatus disables.
        /// </summary>
        public void GUI_LoadDefaultStatus()
        {
            lblFirmware.Text = string.Format("v{0}  b{1}", TheMainView.TheCore.thePSDdevice.Online.FW_VersionSTR, TheMainView.TheCore.thePSDdevice.Online.FW_Build);
            lblFirmware.BackColor = Color.Yellow;

            if (!STATUS_LoadLastSessionSettings())
            {
                STATUS_LoadSettings(PSD_core.PATH_PSD_StatusFolder, "default",false, true);
            }

            btnStatusMode.Enabled = true;
            btnErrorMode.Enabled = true;
            lvStatus.Enabled = true;
            btnCopyClipboard.Enabled = true;
        }

        /// <summary>
        /// Resets lamps and texts to neutral and disables the status controls. When stopOptMode is
        /// set, it saves the current rows as the axis session. Update() then repaints at once
        /// instead of waiting for the message loop.
        /// </summary>
        public void GUI_CloseStatus(bool stopOptMode)
        {
            GUI_SetSTO1_BackColor(BackColor);
            GUI_SetSTO2_BackColor(BackColor);

            lblI0.BackColor = BackColor;
            lblI1.BackColor = BackColor;
            lblI2.BackColor = BackColor;
            lblI3.BackColor = BackColor;

            lblO0.BackColor = BackColor;
            lblO1.BackColor = BackColor;

            lblVoltage.Text = string.Empty;

            lblFirmware.Text = string.Empty;

            btnStatusMode.Enabled = false;
            btnErrorMode.Enabled = false;
            btnCopyClipboard.Enabled = false;
            lvStatus.Enabled = false;

            lblCycleTime.BackColor = SystemColors.Control;

            pbRTOSTime.BackColor = SystemColors.Control;
            pbRTOSTime.Value = 0;
            lblRTOSPeriodtime.BackColor = SystemColors.Control;
            lblRTOSPeriodtime.Text = string.Empty;

            if (stopOptMode)
            {
                STATUS_SaveLastSessionSettings();
            }
            Update();
        }

        /// <summary>
        /// Takes the four STO lamps from bits 24, 25, 28 and 29 of DigitalDriveInputs; the cast to
        /// int keeps those bit positions unchanged.
        /// </summary>
        public void GUI_STO__IO_State()
        {
            uint ui32 = TheMainView.ActualStatus.DeviceState.DigitalDriveInputs;
            lblSTO1A.BackColor = GUI_GetIoColorSMC((int)ui32, 1 << 24);
            lblSTO1B.BackColor = GUI_GetIoColorSMC((int)ui32, 1 << 25);
            lblSTO2A.BackColor = GUI_GetIoColorSMC((int)ui32, 1 << 28);
            lblSTO2B.BackColor = GUI_GetIoColorSMC((int)ui32, 1 << 29);
        }

        /// <summary>
        /// A left click resets the maximum cycle time that appears after the slash.
        /// </summary>
        private void lblCycleTime_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                TheMainView.ActualStatus.MaxCycleTime = 0;
            }
        }

        /// <summary>
        /// The write-value entry is shown only when PSD_core.DEV_Mode_Active or the core's user
        /// flag is set.
        /// </summary>
        private void cmStatusList_Opening(object sender, CancelEventArgs e)
        {
            menWrObjValue.Visible = PSD_core.DEV_Mode_Active || PSD_core.UserIsPrinorex;
        }

        /// <summary>
        /// The event also fires on deselection, so selectedItem is the last row touched, not
        /// necessarily a selected one.
        /// </summary>
        private void lv_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            selectedItem = e.ItemIndex;
            System.Diagnostics.Debug.WriteLine(selectedItem);
        }

        /// <summary>
        /// Sets the format string of 0-based row n; an empty slot or a bad index throws, and the
        /// exception is only logged.
        /// </summary>
        private void GUI_SetFormatStr(int n, string valueFormat)
        {
            try
            {
                statusItems[n].ValueFormat = valueFormat;
            }
            catch (Exception x)
            {
                System.Diagnostics.Debug.WriteLine(x.Message);
            }
        }

        /// <summary>
        /// These handlers set .NET format strings on the row last touched: X, X2 and X4 give
        /// hexadecimal with a minimum digit count, and D2 and D4 give zero-padded decimal.
        /// </summary>
        private void menFrmHex_Click(object sender, EventArgs e)
        {
            GUI_SetFormatStr(selectedItem, "X");
        }

        private void withoutToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            GUI_SetFormatStr(selectedItem, string.Empty);
        }

        private void menFrmHex2_Click(object sender, EventArgs e)
        {
            GUI_SetFormatStr(selectedItem, "X2");
        }

        private void menFrmDec2_Click(object sender, EventArgs e)
        {
            GUI_SetFormatStr(selectedItem, "D2");
        }

        private void menFrmDec4_Click(object sender, EventArgs e)
        {
            GUI_SetFormatStr(selectedItem, "D4");
        }

        private void menFrmHex4_Click(object sender, EventArgs e)
        {
            GUI_SetFormatStr(selectedItem, "X4");
        }

        /// <summary>
        /// The custom format "0.00" keeps exactly two decimals, e.g. 3.14159 shows as 3.14; the dp5
        /// and dp6 entries use six and eight places, as their menu texts say.
        /// </summary>
        private void menFrmdp2_Click(object sender, EventArgs e)
        {
            GUI_SetFormatStr(selectedItem, "0.00");
        }

        private void menFrmdp3_Click(object sender, EventArgs e)
        {
            GUI_SetFormatStr(selectedItem, "0.000");
        }

        private void menFrmdp4_Click(object sender, EventArgs e)
        {
            GUI_SetFormatStr(selectedItem, "0.0000");
        }

        private void menFrmdp5_Click(object sender, EventArgs e)
        {
            GUI_SetFormatStr(selectedItem, "0.000000");
        }

        private void menFrmdp6_Click(object sender, EventArgs e)
        {
            GUI_SetFormatStr(selectedItem, "0.00000000");
        }

        /// <summary>
        /// Does nothing on devices without safety; otherwise it creates the safety form on first
        /// use and brings it forward.
        /// </summary>
        public void GUI_SHOW_SafDiag()
        {
            if (!TheMainView.ActualStatus.DeviceState.PSD_HasSafety)
                return;

            if (TheMainView.TheSafetyForm == null)
            {
                TheMainView.SAF_CreateForm();
            }

            TheMainView.TheSafetyForm.Show();
            TheMainView.TheSafetyForm.BringToFront();
        }

        /// <summary>
        /// Hides and destroys the form, so the next show creates a new one.
        /// </summary>
        public void GUI_Hide_SafDiag()
        {
            if (TheMainView.TheSafetyForm != null)
            {
                TheMainView.TheSafetyForm.Hide();
                TheMainView.SAF_DestroyForm();
            }
        }
        /// <summary>
        /// The left button shows the safety diagnosis and the right button closes it.
        /// </summary>
        private void btnSafDiag_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button==MouseButtons.Left)
            {
                GUI_SHOW_SafDiag();
            }
            else if (e.Button == MouseButtons.Right)
			{
                GUI_Hide_SafDiag();
            }
        }

        /// <summary>
        /// Taking focus on mouse enter lets this control receive MouseWheel events, which WinForms
        /// routes to the focused control.
        /// </summary>
        private void PSD_OPT_StatusView_MouseEnter(object sender, EventArgs e)
        {
            Focus();
        }

        private void tsUp_MouseEnter(object sender, EventArgs e)
        {
            Focus();
        }

        // setzt Update in der statusItemList für alle
        // bei Einheitenänderung
        public void GUI_RefreshAllNames()
        {
            // Only sets flags, and GUI_DoStatusView rewrites the names; any exception during the
            // pass is ignored.
            try
            {
                foreach (PSD_onl_StatusItem itm in statusItems)
                {
                    if (itm != null)
                    {
                        itm.UU_RefreshName = true;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Tooltips show the configuration of 1-based inputs 1..4 and outputs 1..2 on the given
        /// axis.
        /// </summary>
        public void GUI_SetIO_ToolTyps(PSD_DEV_Online_Ax ax)
        {
            lblI0.ToolTipText = ax.GET_Input_CFG(1);
            lblI1.ToolTipText = ax.GET_Input_CFG(2);
            lblI2.ToolTipText = ax.GET_Input_CFG(3);
            lblI3.ToolTipText = ax.GET_Input_CFG(4);

            lblO0.ToolTipText = ax.GET_Output_CFG(1, false);
            lblO1.ToolTipText = ax.GET_Output_CFG(2, false);
        }

        private void menSelect_Click(object sender, EventArgs e)
        {
            GUI_SelectNewParameter();
        }

        private void menBackColor_Click(object sender, EventArgs e)
        {
            GUI_SelectBackColor();
        }

        /// <summary>
        /// Resets every row to the list's own background; only colors change, not cell text.
        /// </summary>
        private void menResetAllBackColors_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in lvStatus.Items)
            {
                lvi.BackColor = lvStatus.BackColor;
            }
        }

        /// <summary>
        /// Opens a color picker with the row's current color and applies the result only when it is
        /// a named color.
        /// </summary>
        private void GUI_SelectBackColor()
        {
            int row = GUI_GetSelectedIndex();
            if (row < 0)
                return;
            Color c = lvStatus.Items[row].BackColor;
            Color nc = PSD_core.GUI_SelectColor(c);
            if (nc.IsNamedColor)
            {
                GUI_UpdateBackColor(row, nc);
            }
        }

        /// <summary>
        /// Each board strip is refreshed only while it is visible; both boards fill the same layout
        /// of eight digital lamps, four analog texts and a status label.
        /// </summary>
        public void GUI_Do_Update_IoBoards(PSD_OPT_Status ActualStatus)
        {
            PSD_DEV_Online_IOBoard iob;

            if (tsIOBoard1.Visible)
            {
                iob = ActualStatus.DeviceState.IOB1;
                IOB1Status.Text = iob.IOBoardStatus;
                IOB1Status.BackColor = iob.StateBkColor;
                IOB1DIO0.BackColor = IOB_GetStateColor(0, iob);
                IOB1DIO1.BackColor = IOB_GetStateColor(1, iob);
                IOB1DIO2.BackColor = IOB_GetStateColor(2, iob);
                IOB1DIO3.BackColor = IOB_GetStateColor(3, iob);
                IOB1DIO4.BackColor = IOB_GetStateColor(4, iob);
                IOB1DIO5.BackColor = IOB_GetStateColor(5, iob);
                IOB1DIO6.BackColor = IOB_GetStateColor(6, iob);
                IOB1DIO7.BackColor = IOB_GetStateColor(7, iob);

                AIN1.Text = iob.AIn_Status(1);
                AIN2.Text = iob.AIn_Status(2);
                AIN3.Text = iob.AIn_Status(3);
                AIN4.Text = iob.AIn_Status(4);
            }
            if (tsIOBoard2.Visible)
            {
                iob = ActualStatus.DeviceState.IOB2;
                IOB2Status.Text = iob.IOBoardStatus;
                IOB2Status.BackColor = iob.StateBkColor;
                IOB2DIO0.BackColor = IOB_GetStateColor(0, iob);
                IOB2DIO1.BackColor = IOB_GetStateColor(1, iob);
                IOB2DIO2.BackColor = IOB_GetStateColor(2, iob);
                IOB2DIO3.BackColor = IOB_GetStateColor(3, iob);
                IOB2DIO4.BackColor = IOB_GetStateColor(4, iob);
                IOB2DIO5.BackColor = IOB_GetStateColor(5, iob);
                IOB2DIO6.BackColor = IOB_GetStateColor(6, iob);
                IOB2DIO7.BackColor = IOB_GetStateColor(7, iob);

                AIN1_2.Text = iob.AIn_Status(1);
                AIN2_2.Text = iob.AIn_Status(2);
                AIN3_2.Text = iob.AIn_Status(3);
                AIN4_2.Text = iob.AIn_Status(4);
            }
        }

        /// <summary>
        /// Gray when the board's digital state is off. Otherwise: set and not inverted is
        /// LightGreen, set and inverted Yellow, clear and inverted LightGreen, and clear and not
        /// inverted Beige.
        /// </summary>
        private Color IOB_GetStateColor(int n, PSD_DEV_Online_IOBoard iob)
        {
            if (!iob.DIOstate)
                return Color.Gray;

            bool ist = iob.StatusInput_Bit(n);
            bool inverted = iob.InvertMask_Bit(n);

            if (ist)
            {
                return (inverted) ? Color.Yellow : Color.LightGreen;
            }
            else
            {
                return (inverted) ? Color.LightGreen : Color.Beige;
            }
        }

        /// <summary>
        /// Prefills the main command box with a write command for the row's object, index as four
        /// hex digits, e.g. index 0x1234 sub 2 gives "O$1234.2= ..", and leaves the value to the
        /// user.
        /// </summary>
        private void menWrObjValue_Click(object sender, EventArgs e)
        {
            int row = GUI_GetSelectedIndex();
            if (row < 0 || statusItems[row] == null)
                return;
            PSD_onl_StatusItem itm = statusItems[row];
            TheMainView.edtCommand.Text = string.Format("O${0}.{1}= ..", itm.Idx.ToString("X4"), itm.Sidx);
        }

        /// <summary>
        /// The wheel adjusts the cycle settings only while the pointer is over this label.
        /// </summary>
        private void lblCycleTime_MouseEnter(object sender, EventArgs e)
        {
            theMouseWheelMode = eMouseWheelMode.OPT_CycleTime;
        }

        private void lblCycleTime_MouseLeave(object sender, EventArgs e)
        {
            theMouseWheelMode = eMouseWheelMode.off;
        }

        /// <summary>
        /// Both RTOS bar events set RTOS_ProgressBar mode, for which MOUSE_EventWheel has no
        /// branch.
        /// </summary>
        private void pbRTOSTime_MouseEnter(object sender, EventArgs e)
        {
            theMouseWheelMode = eMouseWheelMode.RTOS_ProgressBar;
        }

        private void pbRTOSTime_MouseLeave(object sender, EventArgs e)
        {
            theMouseWheelMode = eMouseWheelMode.RTOS_ProgressBar;
        }

        private void pbRTOSTime_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clicking the period label sends a fixed object write command through the main view's
        /// command handler.
        /// </summary>
        private void lblRTOSPeriodtime_Click(object sender, EventArgs e)
        {
            TheMainView.CMD_DoCMD("o$2057.4=0");
        }

        /// <summary>
        /// True while the status list is the active view; GUI_DoStatusView uses it to choose which
        /// list to refresh.
        /// </summary>
        public bool GUI_ModeIsStatus
        {
            get
            {
                return theMode == eMode.StatusView;
            }
        }

        eMode theMode = eMode.StatusView;

        /// <summary>
        /// Shows exactly one list and marks its button lime, while the other button returns to the
        /// control color.
        /// </summary>
        public void GUI_SetViewMode(eMode newmode)
        {
            theMode = newmode;

            if (theMode == eMode.StatusView)
            {
                lvError.Visible = false;
                lvStatus.Visible = true;

                btnStatusMode.BackColor = Color.Lime;
                btnErrorMode.BackColor = SystemColors.Control;
            }
            else if (theMode == eMode.ErrorView)
            {
                lvError.Visible = true;
                lvStatus.Visible = false;

                btnStatusMode.BackColor = SystemColors.Control;
                btnErrorMode.BackColor = Color.Lime;
            }
        }

        /// <summary>
        /// Clicking the Status drop-down button itself also switches back to the status list.
        /// </summary>
        private void btnModeSelector_Click(object sender, EventArgs e)
        {
            GUI_SetViewMode(eMode.StatusView);
        }

        private void btnErrorMode_Click(object sender, EventArgs e)
        {
            GUI_SetViewMode(eMode.ErrorView);
        }

        /// <summary>
        /// Adds "No;Name;Value" only for rows whose second cell has text; in the error list that
        /// cell is the time, so unfilled error rows are skipped.
        /// </summary>
        private void ADD_SB_Line(System.Text.StringBuilder sb, ListViewItem lvi)
        {
            if (!string.IsNullOrEmpty(lvi.SubItems[1].Text))
            {
                sb.AppendLine(string.Format("{0};{1};{2}", lvi.SubItems[0].Text, lvi.SubItems[1].Text, lvi.SubItems[2].Text));
            }
        }

        /// <summary>
        /// Copies the active list as semicolon lines under a header with mode, local time, machine
        /// and user. Clipboard.SetText rejects an empty string, but the header keeps the text
        /// non-empty.
        /// </summary>
        private void btnCopyClipboard_Click(object sender, EventArgs e)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            if (theMode == eMode.StatusView)
            {
                sb.AppendLine(string.Format("STATUS: {0}  {1} {2}", DateTime.Now.ToString(), Environment.MachineName, Environment.UserName));
                foreach (ListViewItem lvi in lvStatus.Items)
                {
                    ADD_SB_Line(sb, lvi);
                }
            }
            else
            {
                sb.AppendLine(string.Format("ERROR: {0}  {1} {2}", DateTime.Now.ToString(), Environment.MachineName, Environment.UserName));
                foreach (ListViewItem lvi in lvError.Items)
                {
                    ADD_SB_Line(sb, lvi);
                }
            }

            Clipboard.SetText(sb.ToString());
        }
    }
}
