using System;
using System.Drawing;
using System.Windows.Forms;

namespace LantaNor
{
    /// <summary>
    /// Settings of the frequency response measurement (same layout as PSD_Tji_guiSET). The combos
    /// hold eSystemNo, eBandWidthNo and eCouplingpoint in value order, so an index is the value
    /// sent to the drive. The caller wires btnStart and the combo events.
    /// </summary>
    public class PSD_Ssa_guiSET : UserControl
    {
        public ToolStripButton btnStart;
        public ToolStripLabel lblSSaStatus;
        public ComboBox cbxSystemNo;
        public ComboBox cbxBandwidth;
        public ComboBox cbxCouplingPoint;
        public TextBox edtInputObject;
        public TextBox edtOutputObject;
        public NumericUpDown edtSamples;
        public NumericUpDown edtAmplitude;

        public eSystemNo SystemNo { get { return (eSystemNo)Math.Max(0, cbxSystemNo.SelectedIndex); } }
        public int BandWidth { get { return Math.Max(0, cbxBandwidth.SelectedIndex); } }
        public int CouplingPoint { get { return Math.Max(0, cbxCouplingPoint.SelectedIndex); } }
        public int Samples { get { return (int)Typed(edtSamples); } }
        public int Amplitude { get { return (int)Typed(edtAmplitude); } }
        public string InputObjAdr { get { return edtInputObject.Text; } }
        public string OutputObjAdr { get { return edtOutputObject.Text; } }

        // the typed text (Mono drops a one-keystroke edit from Value), held to the control's range; no number keeps Value
        public static decimal Typed(NumericUpDown num)
        {
            decimal d;
            return decimal.TryParse(num.Text, out d) ? Math.Max(num.Minimum, Math.Min(num.Maximum, d)) : num.Value;
        }

        private int rowY = 40;

        public PSD_Ssa_guiSET()
        {
            Name = "PSD_Ssa_guiSET";
            Size = new Size(538, 401); // before the rows, which anchor to it
            ToolStrip tsTop = new ToolStrip { RenderMode = ToolStripRenderMode.System };
            btnStart = new ToolStripButton("Start measure") { Font = new Font("Segoe UI", 11.25F) };
            lblSSaStatus = new ToolStripLabel("");
            tsTop.Items.AddRange(new ToolStripItem[] { btnStart, lblSSaStatus });

            cbxSystemNo = AddRow("System", NewCombo(typeof(eSystemNo)));
            cbxBandwidth = AddRow("Bandwidth", NewCombo(typeof(eBandWidthNo)));
            cbxCouplingPoint = AddRow("Coupling point", NewCombo(typeof(eCouplingpoint)));
            edtInputObject = AddRow("Input object", new TextBox());
            edtOutputObject = AddRow("Output object", new TextBox());
            edtSamples = AddRow("Samples (16 .. 8192)", new NumericUpDown { Minimum = 16, Maximum = 8192, Value = 1000 });
            edtAmplitude = AddRow("Amplitude (1% .. 100%)", new NumericUpDown { Minimum = 1, Maximum = 100, Value = 10 });

            Controls.Add(tsTop);
        }

        private static ComboBox NewCombo(Type e)
        {
            ComboBox c = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            foreach (object v in Enum.GetValues(e))
                c.Items.Add(v);
            return c;
        }

        private T AddRow<T>(string text, T ctl) where T : Control
        {
            Controls.Add(new Label { Text = text, AutoSize = true, Location = new Point(17, rowY + 3) });
            ctl.Location = new Point(217, rowY);
            ctl.Size = new Size(300, 21);
            ctl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(ctl);
            rowY += 28;
            return ctl;
        }
    }
}
