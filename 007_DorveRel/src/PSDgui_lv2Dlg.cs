using System;
using System.Drawing;
using System.Windows.Forms;

namespace DorveRel
{
    /// <summary>
    /// Selects the encoder of the advanced safety (P272 enabled, P275 type name) of one axis.
    /// With an online feedback type (read from the drive) that type is taken over at once and no
    /// list is needed; without one, ShowDialog lists the drive's feedback types and OK takes the
    /// selected one. The values are written into the given PSD_Ax_SafetyAdvanced.
    /// </summary>
    public class PSDgui_lv2Dlg : Form
    {
        private readonly PSD_Ax_SafetyAdvanced safetyAdv;
        private readonly ListBox lbxEncoder;

        public PSDgui_lv2Dlg(PSD_Ax_SafetyAdvanced safetyAdv, int axisNo, string onlineFeedbacktype)
        {
            this.safetyAdv = safetyAdv;
            Text = string.Format("Axis{0} safety encoder", axisNo);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(320, 260);

            lbxEncoder = new ListBox { Location = new Point(12, 12), Size = new Size(296, 200) };
            foreach (string name in Enum.GetNames(typeof(eOneAxisFeedbackType)))
            {
                if (name != eOneAxisFeedbackType.NoFeedBack.ToString())
                    lbxEncoder.Items.Add(name);
            }
            lbxEncoder.SelectedItem = safetyAdv.P275_encoderTypeName;
            Button btnOK = new Button { Text = "OK", Location = new Point(136, 224), Size = new Size(80, 26) };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(228, 224), Size = new Size(80, 26) };
            btnOK.Click += (s, e) =>
            {
                if (lbxEncoder.SelectedItem == null) return;
                SetEncoder((string)lbxEncoder.SelectedItem);
                DialogResult = DialogResult.OK;
            };
            lbxEncoder.DoubleClick += (s, e) => btnOK.PerformClick();
            Controls.AddRange(new Control[] { lbxEncoder, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            if (!string.IsNullOrEmpty(onlineFeedbacktype))
                SetEncoder(onlineFeedbacktype);
        }

        private void SetEncoder(string typeName)
        {
            safetyAdv.P272_encoderEnabled = true;
            safetyAdv.P275_encoderTypeName = typeName;
        }
    }
}
