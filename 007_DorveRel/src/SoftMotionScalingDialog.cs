/*
 * Edits the six scaling values and the direction flag of a PSD_Ax_UserUnit that the caller assigns
 * to scal before the form loads. Load copies scal into the boxes. Submit converts each box through
 * ConvertString and writes back to scal only when all six pass, then marks the settings for
 * submission to Softmotion. Cancel closes without touching scal.
 */
using System;
using System.Windows.Forms;

namespace DorveRel
{
    public partial class SoftMotionScalingDialog : Form
    {
        /// <summary>
        /// Must be set before Load; if it is null, the boxes stay empty.
        /// </summary>
        public PSD_Ax_UserUnit scal;
        private uint newval5000;
        private uint newval5001;
        private uint newval5002;
        private uint newval5003;
        private uint newval5004;
        private uint newval5005;
        /// <summary>
        /// Result of the latest ConvertString call, checked by btnSubmit_Click after each
        /// conversion.
        /// </summary>
        private bool ConvertOK;
        private string ConvertError;

        public SoftMotionScalingDialog()
        {
            this.InitializeComponent();
        }

        private void SoftMotionScalingDialog_Load(object sender, EventArgs e)
        {
            if (this.scal == null)
                return;
            this.Text = string.Format("PSD Softmotion scaling parameter Axis{0}", this.scal.SM_AxisNo);
            this.chkInvertDirection.Checked = this.scal.SM_InvertDirection;
            this.edt5000.Text = this.scal.SM_ScalingIncs.ToString();
            this.edt5001.Text = this.scal.SM_ScalingMotorTurns1.ToString();
            this.edt5002.Text = this.scal.SM_ScalingMotorTurns2.ToString();
            this.edt5003.Text = this.scal.SM_ScalingGearOutput1.ToString();
            this.edt5004.Text = this.scal.SM_ScalingGearOutput2.ToString();
            this.edt5005.Text = this.scal.SM_ScalingUnits.ToString();
        }

        private void Cancel_Click(object sender, EventArgs e) => this.Close();

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // The boxes are checked in order. The first one that fails stops the submit with its
            // error icon shown, and scal is left unchanged.
            this.newval5000 = this.ConvertString(this.edt5000);
            if (!this.ConvertOK) return;
            this.newval5001 = this.ConvertString(this.edt5001);
            if (!this.ConvertOK) return;
            this.newval5002 = this.ConvertString(this.edt5002);
            if (!this.ConvertOK) return;
            this.newval5003 = this.ConvertString(this.edt5003);
            if (!this.ConvertOK) return;
            this.newval5004 = this.ConvertString(this.edt5004);
            if (!this.ConvertOK) return;
            this.newval5005 = this.ConvertString(this.edt5005);
            if (!this.ConvertOK) return;

            scal.SM_InvertDirection = chkInvertDirection.Checked;
            this.scal.SM_ScalingIncs = this.newval5000;
            this.scal.SM_ScalingMotorTurns1 = this.newval5001;
            this.scal.SM_ScalingMotorTurns2 = this.newval5002;
            this.scal.SM_ScalingGearOutput1 = this.newval5003;
            this.scal.SM_ScalingGearOutput2 = this.newval5004;
            this.scal.SM_ScalingUnits = this.newval5005;
            // The flag and the cleared message are left on scal for the caller; nothing in this
            // form sends the values.
            this.scal.SM_SubmitSettingsToSoftMotion = true;
            this.scal.SM_SubmitSettingsToSoftMotion_ErrMsg = "";
            this.Close();
        }

        /// <summary>
        /// Parses the box as a uint and records success in ConvertOK; every failure returns 0. For
        /// example, "12" returns 12 and clears the box's error. "0" parses but is flagged as zero
        /// not allowed. "-5", "abc" or a value above 4294967295 throw, and the exception message is
        /// shown.
        /// </summary>
        private uint ConvertString(TextBox tb)
        {
            uint num;
            try
            {
                num = uint.Parse(tb.Text);
                if (num < 1U)
                {
                    this.errorProvider1.SetError(tb, "zero not allowed");
                    this.ConvertOK = false;
                }
                else
                {
                    this.ConvertOK = true;
                    this.errorProvider1.SetError(tb, "");
                }
                return num;
            }
            catch (Exception ex)
            {
                this.ConvertError = ex.Message;
            }
            this.ConvertOK = false;
            this.errorProvider1.SetError(tb, this.ConvertError);
            num = 0U;
            return num;
        }
    }
}
