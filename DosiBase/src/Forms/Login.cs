/*
 * A modal sign-in dialog that only collects a user name and a password; no checking is done here.
 * The caller reads UserName and Password after ShowDialog returns. Both buttons carry a
 * DialogResult, so either one closes the dialog, and Enter and Escape act as OK and Cancel.
 */
using System.Windows.Forms;

namespace DosiBase.Forms
{
    /// <summary>Asks for the database user name and password.</summary>
    public class Login : Form
    {
        internal TextBox tbUser = new TextBox { Left = 110, Top = 15, Width = 170 };
        internal TextBox tbPassword = new TextBox { Left = 110, Top = 45, Width = 170, UseSystemPasswordChar = true };

        /// <summary>
        /// Surrounding spaces are trimmed from the user name, but the password is returned exactly
        /// as typed.
        /// </summary>
        public string UserName { get { return tbUser.Text.Trim(); } }
        public string Password { get { return tbPassword.Text; } }

        public Login()
        {
            Text = Program.Translate("Sign in");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new System.Drawing.Size(300, 120);
            var bOK = new Button { Text = Program.Translate("OK"), Left = 110, Top = 80, DialogResult = DialogResult.OK };
            var bCancel = new Button { Text = Program.Translate("Cancel"), Left = 205, Top = 80, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] {
                new Label { Text = Program.Translate("User"), Left = 15, Top = 18, Width = 90 }, tbUser,
                new Label { Text = Program.Translate("Password"), Left = 15, Top = 48, Width = 90 }, tbPassword,
                bOK, bCancel });
            AcceptButton = bOK;
            CancelButton = bCancel;
        }
    }
}
