/*
 * Creates or edits one user in a modal dialog. The caller sets IsNew and user before showing it.
 * In edit mode, Load copies user into the fields. The role is chosen only through the lookup,
 * which keeps its id in txtRole.Tag. Simpan confirms, validates, writes the fields into user and
 * calls AccessService.UserAddUpdate, then closes with DialogResult.OK only when that call returns
 * an empty string.
 */
namespace ERPView.Cpanel
{
    using ControlLibs.Utils;
    using ERPService.Entity;
    using ERPService.Service;
    using ERPView.Utils;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class DlgUserAddUpdate : Form
    {
        /// <summary>
        /// Created just before each service call and set to null right after, so it holds nothing
        /// between clicks.
        /// </summary>
        private AccessService accSrv;
        private ControlLibs.Tombol.CButton btnLkRole;
        private CheckBox chkAktif;
        private IContainer components;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private ToolStripButton tbBatal;
        private ToolStripButton tbSimpan;
        private ToolStrip toolStrip1;
        private ToolStripSeparator toolStripSeparator1;
        private TextBox txtFullName;
        private TextBox txtPwd1;
        private TextBox txtPwd2;
        private TextBox txtRole;
        private TextBox txtUserLogin;

        public DlgUserAddUpdate()
        {
            this.InitializeComponent();
        }

        private void btnLkRole_Click(object sender, EventArgs e)
        {
            // The lookup is keyed on id, and after OK its ReturnRow supplies both the id kept in
            // Tag and the name shown.
            ControlLibs.Utils.DlgLookUp lookUp = new ControlLibs.Utils.DlgLookUp
            {
                Fields = new string[] { "role_name" },
                KeyField = "id",
                FidArray = new object[,] { { "id", "Role ID", 0 }, { "role_name", "Role Name", 300 } }
            };
            this.accSrv = new AccessService();
            lookUp.dt = this.accSrv.GetRoleList();
            // The first row of the returned role table is dropped before display, so the table
            // must have at least one row.
            lookUp.dt.Rows.RemoveAt(0);
            lookUp.Lebar = 400;
            this.accSrv = null;
            if (lookUp.ShowDialog() == DialogResult.OK)
            {
                this.txtRole.Tag = lookUp.ReturnRow["id"];
                this.txtRole.Text = lookUp.ReturnRow["role_name"].ToString();
            }
            lookUp.Dispose();
            lookUp = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void DlgUserAddUpdate_Load(object sender, EventArgs e)
        {
            this.tbSimpan.Image = ControlLibs.Resource1.save;
            this.tbBatal.Image = ControlLibs.Resource1.Delete;
            // Only edit mode reads from user; in new mode the fields keep their designer values.
            if (!this.IsNew)
            {
                this.txtUserLogin.Text = this.user.Login;
                this.txtFullName.Text = this.user.FullName;
                this.txtRole.Tag = this.user.RoleId;
                this.txtRole.Text = this.user.RoleName;
                // The same placeholder in both boxes lets the empty and match checks in
                // validateForm pass when the password is left alone, and tbSimpan_Click looks for
                // this exact text.
                this.txtPwd1.Text = "XXXXX";
                this.txtPwd2.Text = "XXXXX";
                this.chkAktif.Checked = this.user.IsActive == "Y";
            }
        }

        /// <summary>
        /// Tab order runs login 0, full name 1, password 2, confirm 3, role 4, and txtRole is
        /// read-only so only btnLkRole can change it.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DlgUserAddUpdate));
            this.txtUserLogin = new TextBox();
            this.label5 = new Label();
            this.txtRole = new TextBox();
            this.label4 = new Label();
            this.txtPwd2 = new TextBox();
            this.label3 = new Label();
            this.txtPwd1 = new TextBox();
            this.label2 = new Label();
            this.tbSimpan = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tbBatal = new ToolStripButton();
            this.txtFullName = new TextBox();
            this.label1 = new Label();
            this.toolStrip1 = new ToolStrip();
            this.chkAktif = new CheckBox();
            this.btnLkRole = new ControlLibs.Tombol.CButton();
            this.toolStrip1.SuspendLayout();
            base.SuspendLayout();
            this.txtUserLogin.BorderStyle = BorderStyle.FixedSingle;
            this.txtUserLogin.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtUserLogin.Location = new Point(150, 53);
            this.txtUserLogin.Name = "txtUserLogin";
            this.txtUserLogin.Size = new Size(210, 25);
            this.txtUserLogin.TabIndex = 0;
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label5.Location = new Point(16, 54);
            this.label5.Name = "label5";
            this.label5.Size = new Size(82, 19);
            this.label5.TabIndex = 20;
            this.label5.Text = "User Login :";
            this.txtRole.BorderStyle = BorderStyle.FixedSingle;
            this.txtRole.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtRole.Location = new Point(150, 177);
            this.txtRole.Name = "txtRole";
            this.txtRole.ReadOnly = true;
            this.txtRole.Size = new Size(210, 25);
            this.txtRole.TabIndex = 4;
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label4.Location = new Point(16, 178);
            this.label4.Name = "label4";
            this.label4.Size = new Size(42, 19);
            this.label4.TabIndex = 19;
            this.label4.Text = "Role :";
            this.txtPwd2.BorderStyle = BorderStyle.FixedSingle;
            this.txtPwd2.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtPwd2.Location = new Point(150, 146);
            this.txtPwd2.Name = "txtPwd2";
            this.txtPwd2.PasswordChar = '*';
            this.txtPwd2.Size = new Size(210, 25);
            this.txtPwd2.TabIndex = 3;
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label3.Location = new Point(16, 147);
            this.label3.Name = "label3";
            this.label3.Size = new Size(131, 19);
            this.label3.TabIndex = 18;
            this.label3.Text = "Confirm Paswword :";
            this.txtPwd1.BorderStyle = BorderStyle.FixedSingle;
            this.txtPwd1.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtPwd1.Location = new Point(150, 115);
            this.txtPwd1.Name = "txtPwd1";
            this.txtPwd1.PasswordChar = '*';
            this.txtPwd1.Size = new Size(210, 25);
            this.txtPwd1.TabIndex = 2;
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label2.Location = new Point(16, 116);
            this.label2.Name = "label2";
            this.label2.Size = new Size(74, 19);
            this.label2.TabIndex = 15;
            this.label2.Text = "Password :";
            this.tbSimpan.Image = (Image) resources.GetObject("tbSimpan.Image");
            this.tbSimpan.ImageScaling = ToolStripItemImageScaling.None;
            this.tbSimpan.ImageTransparentColor = Color.Magenta;
            this.tbSimpan.Name = "tbSimpan";
            this.tbSimpan.Size = new Size(61, 22);
            this.tbSimpan.Text = "Simpan";
            this.tbSimpan.Click += new EventHandler(this.tbSimpan_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            this.tbBatal.Image = (Image) resources.GetObject("tbBatal.Image");
            this.tbBatal.ImageScaling = ToolStripItemImageScaling.None;
            this.tbBatal.ImageTransparentColor = Color.Magenta;
            this.tbBatal.Name = "tbBatal";
            this.tbBatal.Size = new Size(51, 22);
            this.tbBatal.Text = "Batal";
            this.tbBatal.Click += new EventHandler(this.tbBatal_Click);
            this.txtFullName.BorderStyle = BorderStyle.FixedSingle;
            this.txtFullName.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtFullName.Location = new Point(150, 84);
            this.txtFullName.Name = "txtFullName";
            this.txtFullName.Size = new Size(210, 25);
            this.txtFullName.TabIndex = 1;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(16, 85);
            this.label1.Name = "label1";
            this.label1.Size = new Size(77, 19);
            this.label1.TabIndex = 13;
            this.label1.Text = "Full Name :";
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.tbSimpan, this.toolStripSeparator1, this.tbBatal });
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(420, 25);
            this.toolStrip1.TabIndex = 10;
            this.toolStrip1.Text = "toolStrip1";
            this.chkAktif.AutoSize = true;
            this.chkAktif.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.chkAktif.Location = new Point(150, 211);
            this.chkAktif.Name = "chkAktif";
            this.chkAktif.Size = new Size(77, 19);
            this.chkAktif.TabIndex = 22;
            this.chkAktif.Text = "Aktif User";
            this.chkAktif.UseVisualStyleBackColor = true;
            this.btnLkRole.BackColor = Color.LemonChiffon;
            this.btnLkRole.BackgroundImage = (Image) resources.GetObject("btnLkRole.BackgroundImage");
            this.btnLkRole.BackgroundImageLayout = ImageLayout.Center;
            this.btnLkRole.Location = new Point(364, 177);
            this.btnLkRole.Margin = new Padding(1);
            this.btnLkRole.Name = "btnLkRole";
            this.btnLkRole.Size = new Size(30, 25);
            this.btnLkRole.TabIndex = 23;
            this.btnLkRole.TipeIcon = ControlLibs.Tombol.CButton.IconType.Search;
            this.btnLkRole.UseVisualStyleBackColor = false;
            this.btnLkRole.Warna = Color.LemonChiffon;
            this.btnLkRole.Click += new EventHandler(this.btnLkRole_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(229, 229, 232);
            base.ClientSize = new Size(420, 264);
            base.Controls.Add(this.btnLkRole);
            base.Controls.Add(this.chkAktif);
            base.Controls.Add(this.txtUserLogin);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.txtRole);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.txtPwd2);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.txtPwd1);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.txtFullName);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.toolStrip1);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.MaximizeBox = false;
            base.Name = "DlgUserAddUpdate";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "User";
            base.Load += new EventHandler(this.DlgUserAddUpdate_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public bool IsNew { get; set; }

        /// <summary>
        /// Must be non-null before Simpan is clicked, even when IsNew is true, because the save
        /// handler writes into this object.
        /// </summary>
        public ERPService.Entity.UserLogin user { get; set; }

        private void tbBatal_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void tbSimpan_Click(object sender, EventArgs e)
        {
            // Any answer other than Cancel goes on, and validation runs only after confirmation.
            if (MessageBox.Show("Data akan disimpan, Anda Yakin ?", "Konfirmasi", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.Cancel)
            {
                string str = this.validateForm();
                if (str.Trim() != string.Empty)
                {
                    MessageBox.Show(str, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    this.user.Login = this.txtUserLogin.Text.Trim();
                    // The trimmed password is hashed first. In edit mode an untouched placeholder
                    // then replaces the hash with an empty string.
                    this.user.Password = AppFactory.MD5Hash(this.txtPwd1.Text.Trim());
                    if (!this.IsNew && this.txtPwd1.Text == "XXXXX")
                    {
                        this.user.Password = string.Empty;
                    }
                    this.user.FullName = this.txtFullName.Text.Trim();
                    // Unboxes the id stored by the lookup or by Load; validateForm checks only the
                    // role text, so Tag must already hold a boxed int.
                    this.user.RoleId = (int) this.txtRole.Tag;
                    this.user.IsActive = this.chkAktif.Checked ? "Y" : "N";
                    base.Cursor = Cursors.AppStarting;
                    this.accSrv = new AccessService();
                    str = this.accSrv.UserAddUpdate(this.user);
                    this.accSrv = null;
                    base.Cursor = Cursors.Default;
                    // An empty reply means success; other text is shown and the dialog stays open
                    // for correction.
                    if (str.Trim() == string.Empty)
                    {
                        MessageBox.Show("Data berhasil disimpan", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        base.DialogResult = DialogResult.OK;
                        base.Close();
                    }
                    else
                    {
                        MessageBox.Show(str, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first failing message, or an empty string; a login of three spaces trims to
        /// empty and stops at the username check.
        /// </summary>
        private string validateForm()
        {
            if (this.txtUserLogin.Text.Trim() == string.Empty)
            {
                return "Username masih kosong !";
            }
            if (this.txtFullName.Text.Trim() == string.Empty)
            {
                return "Nama Lengkap masih kosong !";
            }
            if (this.txtPwd1.Text.Trim() == string.Empty)
            {
                return "Password masih kosong !";
            }
            if (this.txtPwd2.Text.Trim() == string.Empty)
            {
                return "Password masih kosong !";
            }
            if (this.txtPwd1.Text.Trim() != this.txtPwd2.Text.Trim())
            {
                return "Password harus sama !";
            }
            if (this.txtRole.Text.Trim() == string.Empty)
            {
                return "Role masih kosong !";
            }
            return string.Empty;
        }
    }
}
