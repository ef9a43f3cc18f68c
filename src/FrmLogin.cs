/*
 * Login dialog. Both fields must be non-empty after trimming. AccessService.UserLoginCheck then
 * gets the trimmed login and AppFactory.MD5Hash of the trimmed password, and returns an empty
 * string plus the user on success. Batal closes with DialogResult.Cancel and leaves
 * SessionInfo.user unchanged.
 */
namespace ERPView
{
    using ERPService.Entity;
    using ERPService.Service;
    using ERPService.Utils;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Checks the login and password against the users table; OK puts the user in SessionInfo.
    /// </summary>
    public class FrmLogin : Form
    {
        private Button btnBatal;
        private Button btnLogin;
        private Label label1;
        private Label label2;
        private TextBox txtLogin;
        private TextBox txtPassword;

        public FrmLogin()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.txtLogin = new TextBox();
            this.label2 = new Label();
            this.txtPassword = new TextBox();
            this.btnLogin = new Button();
            this.btnBatal = new Button();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 24);
            this.label1.Text = "User Login :";
            this.txtLogin.Location = new Point(110, 21);
            this.txtLogin.Name = "txtLogin";
            this.txtLogin.Size = new Size(180, 23);
            this.txtLogin.TabIndex = 0;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(20, 56);
            this.label2.Text = "Password :";
            this.txtPassword.Location = new Point(110, 53);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(180, 23);
            this.txtPassword.TabIndex = 1;
            this.btnLogin.Location = new Point(110, 90);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new Size(85, 27);
            this.btnLogin.TabIndex = 2;
            this.btnLogin.Text = "Login";
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            this.btnBatal.DialogResult = DialogResult.Cancel;
            this.btnBatal.Location = new Point(205, 90);
            this.btnBatal.Name = "btnBatal";
            this.btnBatal.Size = new Size(85, 27);
            this.btnBatal.TabIndex = 3;
            this.btnBatal.Text = "Batal";
            base.AcceptButton = this.btnLogin;
            base.CancelButton = this.btnBatal;
            this.BackColor = Color.FromArgb(0xe5, 0xe5, 0xe8);
            base.ClientSize = new Size(320, 135);
            base.Controls.Add(this.btnBatal);
            base.Controls.Add(this.btnLogin);
            base.Controls.Add(this.txtPassword);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.txtLogin);
            base.Controls.Add(this.label1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmLogin";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ERPView - Login";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            if (this.txtLogin.Text.Trim() == string.Empty)
            {
                MessageBox.Show("User login masih kosong !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (this.txtPassword.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Password masih kosong !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            UserLogin user;
            string str = new AccessService().UserLoginCheck(this.txtLogin.Text.Trim(), AppFactory.MD5Hash(this.txtPassword.Text.Trim()), out user);
            if (str != string.Empty)
            {
                MessageBox.Show(str, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The user is stored before DialogResult is set, because FrmMain_Load reads
            // SessionInfo.user for the status bar and for the role's menu rows.
            SessionInfo.user = user;
            base.DialogResult = DialogResult.OK;
        }
    }
}
