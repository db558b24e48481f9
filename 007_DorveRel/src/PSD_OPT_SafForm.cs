/*
 * Shows a monospaced text report of the safety module values from the online device state: system
 * state, all states and error code in hex, an error text when SMC____ErrCode is positive, and one
 * line per axis that exists. The report is rebuilt on each call and written only when it changed.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace DorveRel
{
    /// <summary>
    /// Safety diagnosis window of the OPT view: the safety module's (SMC) states and error code
    /// of the online device data, per axis, with the error text from DB/LUT/lutSafErrors.psd.
    /// The main view refreshes it through GUI__UpdateForm on every status tick.
    /// </summary>
    public class PSD_OPT_SafForm : Form
    {
        private readonly PSD_OPT_Status actualStatus;
        private readonly PSD_OPT_MainView theMainView;
        private readonly TextBox edtInfo;

        public PSD_OPT_SafForm(PSD_OPT_Status status, PSD_OPT_MainView mainView)
        {
            actualStatus = status;
            theMainView = mainView;
            Text = "Safety diagnosis";
            ClientSize = new Size(460, 260);
            StartPosition = FormStartPosition.CenterScreen;
            edtInfo = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9f) };
            Controls.Add(edtInfo);
            // Filled once here, so the window shows data before the first refresh.
            GUI__UpdateForm();
        }

        public void GUI__UpdateForm()
        {
            PSD_Online_Identification odi = actualStatus.DeviceState;
            // Without device state, the previous text stays as it is.
            if (odi == null) return;
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Format("SMC system state : 0x{0:X8}", odi.SMC_SysState));
            sb.AppendLine(string.Format("SMC all states   : 0x{0:X8}", odi.SMC_AllStates));
            sb.AppendLine(string.Format("SMC error code   : 0x{0:X8}", odi.SMC_ErrCode));
            if (odi.SMC____ErrCode > 0)
                sb.AppendLine("  " + new LUT_SafErrorInfo(odi.SMC____ErrCode).GUI_Text(odi.SMC_ErrCode));
            AxisLine(sb, 1, odi.A1);
            AxisLine(sb, 2, odi.A2);
            AxisLine(sb, 3, odi.A3);
            string txt = sb.ToString();
            // Skipping an unchanged text avoids resetting the box's selection and scroll position
            // on every tick.
            if (edtInfo.Text != txt) edtInfo.Text = txt;
        }

        private static void AxisLine(StringBuilder sb, int axisNo, PSD_DEV_Online_Ax ax)
        {
            if (ax == null) return;
            // X2 pads the code to two hex digits: code 5 prints "error 0x05".
            sb.AppendLine(string.Format("Axis {0}: {1}", axisNo, ax.SMC_IsAxisErr ? string.Format("error 0x{0:X2}", ax.SMC_ErrCode) : "no error"));
        }
    }
}
