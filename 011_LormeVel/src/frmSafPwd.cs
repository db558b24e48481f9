/*
 * Collects a user slot number, a name and a password and passes them to the safety functions in
 * one call per click of Change, reporting success or failure in a message box.
 */
using System;
using System.Windows.Forms;

namespace LormeVel
{
    /// <summary>
    /// Safety user management: writes a new user name and password into a user slot of the
    /// safety unit through PSD_SafetyFunctions.DO_ChangeUserNamepassword (which asks for the login
    /// first). Names and passwords hold at most 7 characters on the unit.
    /// </summary>
    public class frmSafPwd : Form
    {
        PSD_SafetyFunctions theSaf;
        NumericUpDown numUser = new NumericUpDown();
        TextBox edtUser = new TextBox();
        TextBox edtPassword = new TextBox();
        Button btnChange = new Button();
        Button btnClose = new Button();

        public frmSafPwd(PSD_SafetyFunctions saf, string title)
        {
            theSaf = saf;
            Text = title;
            // Caps the slot at 255 so the byte cast in the Change handler cannot wrap; the minimum
            // stays at the control's default of 0.
            numUser.Maximum = 255;
            // MaxLength limits only what the user types or pastes, not text set from code.
            edtUser.MaxLength = 7;
            edtPassword.MaxLength = 7;
            edtPassword.PasswordChar = '*';
            btnChange.Text = "Change";
            btnClose.Text = "Close";
            // Together with CancelButton, Escape and this button close the form when it is shown
            // as a dialog.
            btnClose.DialogResult = DialogResult.Cancel;
            btnChange.Click += (s, e) =>
            {
                bool ok = theSaf.DO_ChangeUserNamepassword((byte)LantaNor.PSD_Ssa_guiSET.Typed(numUser), edtUser.Text, edtPassword.Text);
                // The form stays open after each attempt, so several slots can be changed in a
                // row.
                MessageBox.Show(ok ? "Username and password changed" : "Changing username and password failed", Text);
            };
            TableLayoutPanel tbl = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            tbl.Controls.Add(new Label { Text = "User no.", AutoSize = true });
            tbl.Controls.Add(numUser);
            tbl.Controls.Add(new Label { Text = "Username", AutoSize = true });
            tbl.Controls.Add(edtUser);
            tbl.Controls.Add(new Label { Text = "Password", AutoSize = true });
            tbl.Controls.Add(edtPassword);
            tbl.Controls.Add(btnChange);
            tbl.Controls.Add(btnClose);
            Controls.Add(tbl);
            CancelButton = btnClose;
            ClientSize = new System.Drawing.Size(300, 150);
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
