/*
 * Asks for a login and password, checks them with AccessService, and accepts only users whose role
 * is in ROLE_ADMIN. The password is trimmed and MD5-hashed before the check. A failed check or a
 * wrong role shows a warning and leaves the dialog open for another try. Success sets DialogResult
 * to OK, which ends ShowDialog, so the caller goes on only when ShowDialog returns OK.
 */
namespace ERPView.Utils
{
    using ERPService.Entity;
    using ERPService.Service;
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Asks a SUPERVISOR or ADMINISTRATOR to log in (checked like the login form) before a
    /// process (ProsesName) goes on; OK when one did.
    /// </summary>
    public class DlgPermitAccess : Form
    {
        /// <summary>
        /// Contains compares exactly, so role names must match in case and spelling; any other role
        /// is refused even with a correct password.
        /// </summary>
        private static readonly string[] ROLE_ADMIN = { "SUPERVISOR", "ADMINISTRATOR" };
        private Button btnLogin;
        private Label lblProses;
        private TextBox txtLogin;
        private TextBox txtPassword;

        /// <summary>
        /// Must be set before the dialog is shown; Load copies it into lblProses.
        /// </summary>
        public string ProsesName;

        public DlgPermitAccess()
        {
            this.lblProses = new Label();
            this.txtLogin = new TextBox();
            this.txtPassword = new TextBox();
            this.btnLogin = new Button();
            base.SuspendLayout();
            this.lblProses.Location = new Point(16, 12);
            this.lblProses.Name = "lblProses";
            this.lblProses.Size = new Size(300, 36);
            base.Controls.Add(new Label { AutoSize = true, Location = new Point(16, 55), Text = "User Login :" });
            this.txtLogin.Location = new Point(110, 52);
            this.txtLogin.Name = "txtLogin";
            this.txtLogin.Size = new Size(200, 23);
            base.Controls.Add(new Label { AutoSize = true, Location = new Point(16, 85), Text = "Password :" });
            this.txtPassword.Location = new Point(110, 82);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(200, 23);
            this.btnLogin.Location = new Point(110, 114);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new Size(90, 27);
            this.btnLogin.Text = "Login";
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            // Pressing Enter in either text box runs btnLogin_Click.
            base.AcceptButton = this.btnLogin;
            this.BackColor = Color.FromArgb(0xe5, 0xe5, 0xe8);
            base.ClientSize = new Size(330, 156);
            base.Controls.Add(this.btnLogin);
            base.Controls.Add(this.txtPassword);
            base.Controls.Add(this.txtLogin);
            base.Controls.Add(this.lblProses);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "DlgPermitAccess";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Otorisasi";
            base.Load += new EventHandler(this.DlgPermitAccess_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void DlgPermitAccess_Load(object sender, EventArgs e)
        {
            this.lblProses.Text = this.ProsesName;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            UserLogin user;
            // An empty result means the login was accepted and user was filled; any other text is
            // the message to show. Trimming means leading or trailing spaces in the typed password
            // are ignored.
            string str = new AccessService().UserLoginCheck(this.txtLogin.Text.Trim(), AppFactory.MD5Hash(this.txtPassword.Text.Trim()), out user);
            // The && stops the role check unless the login succeeded, because user is only read
            // when str is empty.
            if (str == string.Empty && !ROLE_ADMIN.Contains(user.RoleName)) str = "User tidak mempunyai hak akses !";
            if (str != string.Empty)
            {
                MessageBox.Show(str, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Setting DialogResult on a modal form closes it; closing it any other way returns
            // Cancel instead.
            base.DialogResult = DialogResult.OK;
        }
    }
}
