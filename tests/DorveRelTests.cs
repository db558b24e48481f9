using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DorveRel;
using VisualHint.SmartPropertyGrid;
using Grid = VisualHint.SmartPropertyGrid.PropertyGrid;
using Xunit;
using static PSD.Tests.Ui;

namespace PSD.Tests
{
    public class DorveRelTests
    {
        const string OrderCode = "PSD1MW3630C1100000";   // multi-axis drive, 3 axes

        // The test host's exe lies in the SDK folder, where PSD_core.InitializeCore (run by PSD_CFG_Core's
        // constructor) finds no DB beside it: its portable-install set-up is made here, with the build's bin/
        // as the exe folder; InitializeCore then returns at once, as on a second call. The temporary project
        // folder is 011's project container's (PSD_ProjectContainer sets it in the program).
        static DorveRelTests()
        {
            if (Directory.Exists(TmpRoot)) Directory.Delete(TmpRoot, true);
            string bin = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "bin"));
            PSD_core.PATH_BIN = bin;
            PSD_core.PATH_DB = Path.Combine(bin, "DB");
            PSD_core.PATH_DB_LUT = Path.Combine(PSD_core.PATH_DB, "LUT");
            PSD_core.PATH_DB_MOTOR = Path.Combine(PSD_core.PATH_DB, "MOTOR");
            PSD_core.PATH_PSD_ToolData = Tmp();
            PSD_core.PATH_TempProjectFolder = Tmp();
            PSD_core.PSD_ServoManager = new PSD_inifile(Path.Combine(PSD_core.PATH_PSD_ToolData, "PSD-ServoManager.INI"));
            PSD_core.Hlp = new PSD_mscHelp();
            PSD_core.RngChk = new PSD_mscRangeCheck();
        }

        static readonly string TmpRoot = Path.Combine(Path.GetTempPath(), "dorveltests");

        static string Tmp()
        {
            string d = Path.Combine(TmpRoot, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        static string Data(string f, [CallerFilePath] string src = "") => Path.Combine(Path.GetDirectoryName(src), "data", "dorverel", f);

        // The core as frmMain.CreateCoreSettings makes it, for a device.
        static PSD_CFG_Core NewCore()
        {
            var core = new PSD_CFG_Core(false, false);
            core.thePSDdevice.SetOrderCode(OrderCode);
            return core;
        }

        // Every number and switch of o and its parts (depth levels down) gets a value of its own.
        static int seed = 3;
        static void Fill(object o, int depth)
        {
            foreach (var m in o.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
            {
                var f = m as FieldInfo;
                var p = m as PropertyInfo;
                if (f == null && (p == null || p.GetIndexParameters().Length > 0 || p.GetSetMethod() == null && p.PropertyType.IsValueType)) continue;
                Type t = f != null ? f.FieldType : p.PropertyType;
                Action<object> set = v => { if (f != null) f.SetValue(o, v); else p.SetValue(o, v); };
                if (new[] { typeof(int), typeof(uint), typeof(ushort), typeof(short), typeof(byte) }.Contains(t)) set(Convert.ChangeType(seed++ % 100 + 1, t));
                else if (t == typeof(bool)) set(seed++ % 2 == 0);
                else if (depth > 0 && t.Namespace == "DorveRel" && t.IsClass)
                {
                    object part = f != null ? f.GetValue(o) : p.GetValue(o);
                    if (part != null) Fill(part, depth - 1);
                }
            }
        }

        static void FillAxis(PSD_Ax ax)
        {
            Fill(ax, 2);
            ax.Motor.Set_NewMotorType(10);              // a motor, rated point and user unit the loader keeps as they are
            ax.Motor.Extension1.RP_Active = true;
            ax.UserUnit.ResetValues_UserUnit(true);
        }

        // An INI file's values by [section]key, without the MetaInfo block (date of writing, file id).
        static Dictionary<string, string> Ini(string file)
        {
            var r = new Dictionary<string, string>();
            string sec = "";
            foreach (string l in File.ReadAllLines(file))
            {
                if (l.StartsWith("[")) sec = l;
                else if (l.Contains("=") && sec != "[MetaInfo]") r[sec + l.Substring(0, l.IndexOf('='))] = l.Substring(l.IndexOf('=') + 1);
            }
            return r;
        }


        // The core's message boxes are modal: the one titled so is closed when it comes up; its texts are given.
        static List<string> Answer(string title)
        {
            var seen = new List<string>();
            var t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                Form dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Text == title && x.Visible);
                if (dlg == null) return;
                t.Stop();
                seen.AddRange(All(dlg).OfType<Label>().Select(l => l.Text));
                dlg.Close();
            };
            t.Start();
            return seen;
        }

        static void Invoke(Control c, string method, EventArgs e) =>
            c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });

        // ---------------------------------------------------------------- configuration

        // A new project's axis has the default reaction, quick down ramp, for every sin/cos feedback error,
        // feedback temperature (0xFFBE) and unknown encoder type (0xFFD5) too, as its project file says.
        [Fact]
        public void NewProjectSinCosErrorReactionsRampDown()
        {
            var core = NewCore();
            string f = Path.Combine(Tmp(), "wizard.PSDcfg");
            core.FSW_WR_ProjectFile(f);
            var ini = Ini(f);
            foreach (string code in new[] { "FFA8", "FFAB", "FFBB", "FFBD", "FFBE", "FFC0", "FFC1", "FFD5" })
                Assert.Equal("1", ini["[A1ErrorReactions]ERx" + code]);
        }

        // Project file write (FSW_WR_ProjectFile) then read (PRJ_Load_ProjectFile): a fresh core gets the
        // device, and every value of the three axes (motor, limits, ramps, homing, fieldbus, error reactions, safety ...) and of
        // the device safety, each one distinct: written again, it gives the same file.
        [Fact]
        public void ProjectFileWriteThenRead()
        {
            var a = NewCore();
            FillAxis(a.thePSDAxis1); FillAxis(a.thePSDAxis2); FillAxis(a.thePSDAxis3);
            // a user-defined motor choke as typed into the motor page's choke dialog: 500 uH, 120 mOhm
            var choke = new PSDgui_BrakingResistor(a.thePSDAxis1.Motor.Choke);
            All(choke).Single(c => c.Name == "edtResistor").Text = "500";
            All(choke).Single(c => c.Name == "edtRatedPower").Text = "120";
            a.thePSDAxis1.Motor.Choke = choke.SelectedMotorChoke;
            a.thePSDAxis1.ErrorReactions.SetValue(0x7311, eErrorReaction.Ramp_down_with_slow_down_ramp__Stay_controlled);
            Fill(a.thePSDdevice.Safety, 0); Fill(a.thePSDdevice.PLC, 0); Fill(a.thePSDdevice.GearingSource1, 0); Fill(a.thePSDdevice.FieldBus, 0);
            a.thePSDdevice.MainsVoltageVAC = eMainsVoltageVAC._200VAC;
            a.thePSDdevice.Remark = "line 4";
            a.thePSDdevice.TcpSettings.Adr = "127.0.0.1";
            a.thePSDdevice.TcpSettings.Port = 44830;
            string f1 = Path.Combine(Tmp(), "wizard.PSDcfg"), f2 = Path.Combine(Tmp(), "wizard.PSDcfg");
            a.FSW_WR_ProjectFile(f1);

            var b = new PSD_CFG_Core(false, false);
            b.PRJ_Load_ProjectFile(f1);
            Assert.Equal(OrderCode, b.thePSDdevice.OrderCode);
            Assert.Equal(3, b.thePSDdevice.AxisCount);
            Assert.Equal("line 4", b.thePSDdevice.Remark);
            Assert.Equal(44830, b.thePSDdevice.TcpSettings.Port);
            Assert.Equal(a.thePSDAxis2.Limits.SWLimitPos, b.thePSDAxis2.Limits.SWLimitPos);
            Assert.Equal(a.thePSDAxis3.Fieldbus.SelDriveProfile, b.thePSDAxis3.Fieldbus.SelDriveProfile);
            Assert.Equal(eErrorReaction.Ramp_down_with_slow_down_ramp__Stay_controlled, b.thePSDAxis1.ErrorReactions.GetValue(0x7311));
            b.FSW_WR_ProjectFile(f2);
            var d1 = Ini(f1); var d2 = Ini(f2);
            Assert.Equal(new[] { "500", "120" }, new[] { "Px30A6_1", "Px30A6_2" }.Select(k => d1.Single(kv => kv.Key.EndsWith(k)).Value));
            Assert.Empty(d1.Where(kv => d2[kv.Key] != kv.Value).Select(kv => kv.Key + "=" + kv.Value + " read as " + d2[kv.Key]));
        }

        // A file that is no project file is refused before anything changes.
        [Fact]
        public void ProjectFileLoadRefusesOtherFiles()
        {
            var a = NewCore();
            string ax = Path.Combine(Tmp(), "a.PSDaxcfg");
            a.PSD_Export_Axis_CFG(ax, "1");
            var b = new PSD_CFG_Core(false, false);
            var msg = Answer("No valid PSD project file");
            b.PRJ_Load_ProjectFile(ax);
            Assert.Equal(ax, msg.Last());
            Assert.False(b.thePSDdevice.ValidOrderCode);
        }

        // Axis export then import (AxisInfo page links): axis 2 exported and imported as axis 3 gives axis 3
        // the values of axis 2. A file of another motor feedback, or a project file, is refused and axis 3
        // stays as it was.
        [Fact]
        public void AxisExportImport()
        {
            var c = NewCore();
            FillAxis(c.thePSDAxis2);
            c.thePSDAxis2.Motor.FeedbackType = c.thePSDdevice.DeviceFeedbackType;
            string dir = Tmp(), f2 = Path.Combine(dir, "a2.PSDaxcfg"), f3 = Path.Combine(dir, "a3.PSDaxcfg"), prj = Path.Combine(dir, "wizard.PSDcfg");
            c.PSD_Export_Axis_CFG(f2, "2");
            Assert.True(c.PSD_Import_Axis_CFG(f2, "3"));
            c.PSD_Export_Axis_CFG(f3, "3");
            Assert.Equal(Ini(f2), Ini(f3));

            c.FSW_WR_ProjectFile(prj);
            var msg = Answer("No valid axis CFG file (wrong fileID)");
            Assert.False(c.PSD_Import_Axis_CFG(prj, "1"));
            Assert.Equal(prj, msg.Last());

            var d = new PSD_CFG_Core(false, false);
            d.thePSDdevice.SetOrderCode("PSD1MW3630C1400000");   // resolver feedback
            d.PSD_Export_Axis_CFG(f3, "3");
            msg = Answer("Axis CFG file has wrong motor feedback: " + c.thePSDdevice.DeviceFeedbackType);
            Assert.False(d.PSD_Import_Axis_CFG(f2, "3"));
            Assert.NotEmpty(msg);
            d.PSD_Export_Axis_CFG(prj, "3");
            Assert.Equal(Ini(f3), Ini(prj));
        }

        // The wizard as frmMain builds it (PSDgui_CfgWiz on the core, pages from the device), shown on a page of axis 1
        // (or of the device).
        static (Form, Grid) Page(PSD_CFG_Core core, eWizardIds page, bool device = false)
        {
            var f = new Form { Width = 1100, Height = 900 };
            var wiz = new PSDgui_CfgWiz(core) { Parent = f, Dock = DockStyle.Fill };
            PSD_core.TheWizardGUI = wiz;
            core.WIZ_InitPages();
            f.Show();
            wiz.WIZ_SetNavigatorMode(device ? eWizNavigatorMode.DeviceCfg : eWizNavigatorMode.Axis1Cfg, false);
            wiz.WIZ_SelectNewWizardPage((int)page + (device ? 0 : 10000));
            Application.DoEvents();
            return (f, All(wiz).OfType<Grid>().Single());
        }

        static List<Property> Rows(Grid g)
        {
            var l = new List<Property>();
            for (var e = g.FirstProperty; e.Property != null; e = e.MoveNext()) l.Add(e.Property);
            return l;
        }

        // A click on the row's value cell (on a link row: its link).
        static void Click(Grid g, string row)
        {
            int i = Rows(g).FindIndex(p => p.DisplayName == row), h = g.Font.Height + 6;
            Invoke(g, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, g.ClientSize.Width - 30, i * h + h / 2, 0));
        }

        // A user's edit: a click on the row's value cell, the text typed, Enter.
        static void Edit(Grid g, string row, string text)
        {
            Click(g, row);
            TextBox box = g.Controls.OfType<TextBox>().Single(t => t.Visible);
            box.Text = text;
            Invoke(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
        }

        // A wizard page built by PSDgui_CfgGrid for the device lists the axis's properties with their values;
        // an edit through the grid reaches the device model.
        [Fact]
        public void WizardPageListsPropertiesAndEditReachesModel()
        {
            var core = NewCore();
            core.thePSDAxis1.Supervision.CurrentMax = 1500;
            var (f, g) = Page(core, eWizardIds.AxisLimits);
            var rows = Rows(g);
            Assert.Contains(rows, p => p.DisplayName == "Software Limits (SW)");
            Assert.Equal("1500", rows.Single(p => p.DisplayName == "pos. Current [‰ of rated current]").Value.DisplayString);

            Edit(g, "pos. Current [‰ of rated current]", "1800");
            Assert.Equal(1800, core.thePSDAxis1.Supervision.CurrentMax);
            f.Close();
        }

        // An EtherNet/IP drive (fieldbus digit 3 of the order code) gets its EtherNet/IP fieldbus page.
        [Fact]
        public void EthernetIpDriveGetsItsFieldbusPage()
        {
            var core = new PSD_CFG_Core(false, false);
            core.thePSDdevice.SetOrderCode("PSD1MW3630C3100000");
            var (f, g) = Page(core, eWizardIds.AxisFieldbusEthernetIP);
            Assert.Contains(Rows(g), p => p.DisplayName == "Acyclic Parameter Access (APA)");
            Assert.Equal("EthernetIP", core.thePSDdevice.FB_TypeStr);
            f.Close();
        }

        // The range check: a value outside the object's min/max (its description file) is refused with a
        // message and the model keeps its value; so is a text that is no number.
        [Fact]
        public void RangeCheckRefusesValueOutOfRange()
        {
            var hlp = PSD_core.Hlp;
            string db = PSD_core.PATH_DB;
            PSD_core.PATH_DB = Data("DB");
            PSD_core.Hlp = new PSD_mscHelp();
            PSD_core.PATH_DB = db;
            try
            {
                var core = NewCore();
                core.thePSDAxis1.Supervision.CurrentMax = 1500;
                var (f, g) = Page(core, eWizardIds.AxisLimits);
                const string row = "Positive current limit [‰]";
                Assert.StartsWith("Upper current limit", Rows(g).Single(p => p.DisplayName == row).Comment);

                var msg = Answer("Value out of range");
                Edit(g, row, "3500");
                Assert.Contains("valid range: 0 .. 3000", msg.Single(s => s.Contains("valid range")));
                Assert.Equal(1500, core.thePSDAxis1.Supervision.CurrentMax);

                msg = Answer("Value Validation");
                Edit(g, row, "lots");
                Assert.NotEmpty(msg);
                Assert.Equal(1500, core.thePSDAxis1.Supervision.CurrentMax);
                f.Close();
            }
            finally { PSD_core.Hlp = hlp; }

            // a row with no description file (none in the shipped DB): refused by its type's bounds
            var c2 = NewCore();
            var (f2, g2) = Page(c2, eWizardIds.AxisHoming);
            var msg2 = Answer("Value out of range");
            Edit(g2, "Homing multiturn emulation window", "3000000000");
            Assert.Contains("your value: 3000000000", msg2.Single(s => s.Contains("valid range")));
            Assert.Equal(180u, c2.thePSDAxis1.Homing.MultiTurnEmulationWindow);
            f2.Close();
        }

        // Motor selection (motor page link "Load Seldelio motor"): the dialog lists the shipped DB's motors
        // that fit the device's feedback (DSL); the one picked becomes the axis's motor.
        [Fact]
        public void MotorSelectionFromDbSetsAxisMotor()
        {
            var core = NewCore();
            core.thePSDdevice.MainsVoltageVAC = eMainsVoltageVAC._400VAC;
            var (f, g) = Page(core, eWizardIds.AxisMotor);
            var listed = new List<string>();
            int ticks = 0;
            var t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                Form dlg = Application.OpenForms.OfType<PSDgui_MotManager>().FirstOrDefault(x => x.Visible);
                if (dlg == null) return;
                var motors = All(dlg).OfType<TreeView>().Single().Nodes.Cast<TreeNode>()   // type / category / motor
                    .SelectMany(n => n.Nodes.Cast<TreeNode>()).SelectMany(n => n.Nodes.Cast<TreeNode>()).ToList();
                if (motors.Count == 0 && ++ticks < 30) return;
                t.Stop();
                if (motors.Count == 0) { dlg.Close(); return; }
                listed.AddRange(motors.Select(n => n.Text));
                motors[0].TreeView.SelectedNode = motors[0];
                All(dlg).OfType<Button>().Single(b => b.Name == "btnSelectMotor").PerformClick();
            };
            t.Start();
            Click(g, "Load Seldelio motor");
            Assert.Equal(new[] { "Example rotary motor DSL" }, listed);
            Assert.Equal("Example rotary motor DSL", core.thePSDAxis1.Motor.MotorName);
            Assert.True(core.thePSDAxis1.Motor.MotorTypeIsRotative);
            f.Close();
            // a motor file with its reference point off, read without a device as the dialog lists it,
            // keeps its rated values
            string mot = Path.Combine(Tmp(), "off.PSDmot");
            File.WriteAllText(mot, "[Motor]\nx3084_00=off\nx6402_00=10\nx6075_00=2800\n[MotorExtension1]\nx308B_00=0\n");
            Assert.Equal(2800u, PSD_core.PSD_ImportMotorFromFile2(mot, null).RatedCurrent);
        }

        // IO board 1's encoder link (device I/O board page) opens board 1's encoder page.
        [Fact]
        public void IoBoard1EncoderLinkOpensBoard1Page()
        {
            var core = new PSD_CFG_Core(false, false);
            core.thePSDdevice.SetOrderCode("PSD1MW1600C2220000");   // I/O board 1 (with multi fieldbus and feedback)
            var (f, g) = Page(core, eWizardIds.DeviceIOBoard, true);
            var seen = new List<string>();
            var t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                Form dlg = Application.OpenForms.OfType<PSDgui_IO_Wizard>().FirstOrDefault(x => x.Visible);
                if (dlg == null) return;
                t.Stop();
                seen.Add(dlg.Text);
                seen.AddRange(All(dlg).OfType<TabControl>().Single().TabPages.Cast<TabPage>().Select(p => p.Text));
                dlg.Close();
            };
            t.Start();
            Click(g, "Encoder config");
            Assert.Equal(new[] { "I/O-Board 1", "Encoder configuration" }, seen);
            f.Close();
        }

        // IO board 1's external setpoint dialog, opened and accepted unchanged, keeps the stored analog range.
        [Fact]
        public void IoBoardExternalSetpointKeepsAnalogRange()
        {
            var core = new PSD_CFG_Core(false, false);
            core.thePSDdevice.SetOrderCode("PSD1MW1600C2220000");   // I/O board 1
            core.thePSDdevice.IOboard(1).ExternalSetpoint.AnalogRange = 3;
            var (f, g) = Page(core, eWizardIds.DeviceIOBoard, true);
            var t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                Form dlg = Application.OpenForms.OfType<PSDgui_IO_Wizard>().FirstOrDefault(x => x.Visible);
                if (dlg == null) return;
                t.Stop();
                All(dlg).OfType<ToolStrip>().SelectMany(b => b.Items.OfType<ToolStripButton>()).Single(b => b.Name == "btnAccept").PerformClick();
            };
            t.Start();
            Click(g, "External setpoint config");
            Assert.Equal(3, core.thePSDdevice.IOboard(1).ExternalSetpoint.AnalogRange);
            f.Close();
        }

        // The user units dialog (world page link) opens on a new project's axis with a motor of the DB.
        [Fact]
        public void UserUnitDialogOpens()
        {
            var core = NewCore();
            core.thePSDdevice.MainsVoltageVAC = eMainsVoltageVAC._400VAC;
            core.thePSDAxis1.Motor = PSD_core.PSD_ImportMotorFromCSV(File.ReadLines(Path.Combine(PSD_core.PATH_DB_MOTOR, "RotMotors.csv")).First());
            var (f, g) = Page(core, eWizardIds.AxisWorld);
            var seen = new List<string>();
            var t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                Form dlg = Application.OpenForms.OfType<PSDgui_UserUnit_dlg>().FirstOrDefault(x => x.Visible);
                if (dlg == null) return;
                t.Stop();
                seen.Add(dlg.Text);
                dlg.Close();
            };
            t.Start();
            Click(g, Rows(g).First(p => p.DisplayName.Contains("User Units")).DisplayName);
            Assert.Equal(new[] { "Edit User Unit axis 1 rot. motor" }, seen);
            f.Close();
        }

        // ---------------------------------------------------------------- scope and optimization

        // Scope settings saved (context menu: save to project set 1) then loaded give the same channels and trigger.
        [Fact]
        public void ScopeSettingsSaveThenLoad()
        {
            var view = new PSD_OPT_MainView(NewCore());
            PSDScope_Settings s = view.TheScope.Settings;
            var sv = view.TheScope.TheSettingsView;
            sv.cbxRunMode.SelectedIndex = (int)eScopeMode.ScopeNormal;
            sv.cbxSamplingRate.SelectedIndex = 2;
            s.CHx(2).SetSourceObj(0x606C, 0, "Actual velocity");
            s.CHx(3).LineWidth = 3;
            s.CHx(4).BitMask = 0x00F0;
            s.CH_SetColor(1, System.Drawing.Color.Orange);
            sv.cbxTriggerChannel.SelectedIndex = 1;
            sv.cbxTriggerEdge.SelectedIndex = 1;
            sv.cbxTriggerDelay.SelectedIndex = 3;
            sv.edtTriggerLevel.Text = "250";
            string file = s.GET_Project_Settings_Path(1);
            s.Set_SaveSettings();
            Assert.True(s.SAVE_ScopeSettings(file));

            var back = new PSD_OPT_MainView(NewCore());
            Assert.True(back.TheScope.Settings.LOAD_ScopeSettings(file, false));
            PSDScope_Settings r = back.TheScope.Settings;
            var rv = back.TheScope.TheSettingsView;
            Assert.Equal(eScopeMode.ScopeNormal, r.ScopeRunMode);
            Assert.Equal(2, rv.cbxSamplingRate.SelectedIndex);
            Assert.Equal(0x606C, r.CHx(2).ObjIndex);
            Assert.Equal("Actual velocity", r.CHx(2).ObjName);
            Assert.Equal(3, r.CHx(3).LineWidth);
            Assert.Equal(0x00F0u, r.CHx(4).BitMask);
            Assert.Equal(System.Drawing.Color.Orange.ToArgb(), r.CHx(1).LineColor.ToArgb());
            Assert.Equal(1, rv.cbxTriggerChannel.SelectedIndex);
            Assert.Equal(1, rv.cbxTriggerEdge.SelectedIndex);
            Assert.Equal(3, rv.cbxTriggerDelay.SelectedIndex);
            Assert.Equal("250", rv.edtTriggerLevel.Text);
        }

        // The scope started (its Start button) at the first time/DIV item, "0,5" ms: 500 us per division,
        // 4 samples of 125 us each, a sweep of 40.
        [Fact]
        public void ScopeStartAtHalfMillisecondPerDiv()
        {
            var view = new PSD_OPT_MainView(NewCore());
            PSDScope_Settings s = view.TheScope.Settings;
            view.TheScope.TheSettingsView.cbxRunMode.SelectedIndex = (int)eScopeMode.ScopeAuto;
            view.TheScope.TheSettingsView.cbxSamplingRate.SelectedIndex = 0;
            s.CHx(1).SetSourceObj(0x6064, 0, "Actual position");
            s.DO_StartScope(view);
            Assert.Equal(500u, s.SCOPE_TimePerDivinUs);
            Assert.Equal(40, s.SCOPE__SweepLen);
        }

        // A .measure file saved by the scope (Save measurement, its file dialog) is read by EvmeLin's parser
        // with the same channels and samples.
        [Fact]
        public void MeasureFileIsReadByEvmeLin()
        {
            var view = new PSD_OPT_MainView(NewCore());
            PSDScope_Settings s = view.TheScope.Settings;
            view.TheScope.TheSettingsView.cbxRunMode.SelectedIndex = (int)eScopeMode.ScopeSingle;
            s.CHx(1).SetSourceObj(0x6079, 0, "DC link voltage [mV]");
            s.CHx(2).SetSourceObj(0x606C, 0, "Actual velocity [rpm]");
            double[] v1 = { 0, 12.5, 300, -4, 7 }, v2 = { 1, 2, 3, 4, 5 };
            s.CHx(1).SCOPE_StartChannel(5);
            s.CHx(2).SCOPE_StartChannel(5);
            foreach (double v in v1) s.CHx(1).AddValue(v);
            foreach (double v in v2) s.CHx(2).AddValue(v);
            string file = Path.Combine(Tmp(), "run.measure");
            SaveAs("Save scope measuring to file", file, n => n.EndsWith(".measure"));
            s.SaveMeasurement("mm");

            using (var evm = new EvmeLin.frmMain(new[] { file }))
            {
                evm.Show();
                Application.DoEvents();
                EvmeLin.Core core = evm.TheCore;
                Assert.Equal("mm", core.ScopeData.UserUnit);
                Assert.Equal(v1, core.TheScopeView.CHx(1).dblValueArray.Take(5));
                Assert.Equal(v2, core.TheScopeView.CHx(2).dblValueArray.Take(5));
                Assert.Equal(5u, core.TheScopeView.CHx(2).SamplingSize);
                Assert.Equal("[rpm]", core.TheChView.lblCH2unit.Text);
            }
        }

        // The optimization parameter list (button "Show optimization page"): the tree built from
        // DB/OptTree/Standard.optlist lists its categories and parameters and asks the drive for each value.
        [Fact]
        public void OptTreeListsParametersOfOptlist()
        {
            var view = new PSD_OPT_MainView(NewCore());
            view.GUI_SetOptShowMode(eOptShowMode.OptListMode);
            PSD_OPT_PGrid grid = All(view).OfType<PSD_OPT_OptView>().Single().Grid;
            var rows = Rows(grid).Select(p => p.DisplayName).ToList();
            Assert.Equal("Standard optimization  Axis 1", rows[0]);
            Assert.Contains("Jog", rows);
            Assert.Contains("0x346A.0  Jog velocity [Incr/s]", rows);
            Assert.Equal(5, rows.Count(n => n.StartsWith("0x")));
            Assert.Contains(0x346A * 1000, view.ActualStatus.ONL_RD_OptPar_Request.Keys);
        }

        // ---------------------------------------------------------------- hand-offs

        // The list FenteZa "#AUTOSCAN#" leaves in PSD_TOOLDATA/Upload is shown when the net scanner opens.
        [Fact]
        public void NetScannerShowsTheScannedList()
        {
            string up = Path.Combine(PSD_core.PATH_PSD_ToolData, "Upload");
            Directory.CreateDirectory(up);
            File.WriteAllText(Path.Combine(up, "ScannedIpList.txt"),
                "[META]\nCount=1\n[ITEM1]\nDeviceType=PSD1MW2\nIP=198.18.78.2\nPort=44821\nMacId=00-0D-AB-00-00-02\nOrderCode=PSD1MW2-0400\n");
            using (var frm = new PSDgui_NetPsdScanner(NewCore()))
            {
                ListViewItem row = Assert.Single(frm.listView.Items.Cast<ListViewItem>());
                Assert.Equal("198.18.78.2", row.SubItems[1].Text);
                Assert.Equal("PSD1MW2-0400", row.SubItems[4].Text);
            }
        }
    }
}
