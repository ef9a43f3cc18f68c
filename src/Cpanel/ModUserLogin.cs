/*
 * Shows the list of user logins in a grid, lets the user filter it by text, opens DlgUserAddUpdate
 * to add or edit a user, and asks AccessService to remove one. The Load handler reads an
 * AccessControl from Tag to enable the add, delete and edit buttons, then fills the grid through
 * LoadUserList. Each action that changes data reloads the whole list from AccessService
 * afterwards. Filtering only changes the RowFilter of the shared DataView that sits between the
 * table and the grid.
 */
namespace ERPView.Cpanel
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using ERPService.Entity;
    using ERPService.Service;
    using ControlLibs.Utils;

    public class ModUserLogin : UserControl
    {
        private AccessService accSrv;
        private DataTable dtUsers;
        /// <summary>
        /// Kept for the life of the control so the grid stays bound to one view; LoadUserList only
        /// swaps the table behind it.
        /// </summary>
        private DataView dvUser;
        private AccessControl acl;
        /// <summary>
        /// Rows of column name, caption and number handed to GridStyle.SetStyleGrid on each load;
        /// the names must match the columns that GetUserLoginList returns and that the edit and
        /// delete handlers read by name.
        /// </summary>
        private object[,] fidArray;
        private System.ComponentModel.IContainer components;
        private DataGridView gv;
        private FlowLayoutPanel pnHead;
        private ControlLibs.Tombol.CTextBox txtFilter;
        private ControlLibs.Tombol.CButton btnFind;
        private ControlLibs.Tombol.PanelGroup panelGroup1;
        private Panel panel1;
        private Panel pMain;
        private ControlLibs.Tombol.CButton btnAdd;
        private ControlLibs.Tombol.CButton btnDelete;
        private ControlLibs.Tombol.CButton btnEdit;
        private ControlLibs.Tombol.CButton btnRefresh;

        public ModUserLogin()
        {
            this.dvUser = new DataView();
            this.fidArray = new object[,] { 
                { "id", "Id", 0 }, { "login", "User Login", 100 }, { "pwd", "", 0 }, { "full_name", "Full Name", 200 }, { "role_id", "Role ID", 0 }, 
                { "role_name", "Role Name", 160 }, { "is_active", "Aktif", 40 }
             };
            this.InitializeComponent();
        }

        private void ModUserLogin_Load(object sender, EventArgs e)
        {
            // The host must put an AccessControl in Tag before the control loads; any other type
            // makes this cast throw, and a null Tag fails on the next line. Refresh and find stay
            // enabled whatever the rights.
            this.acl = (AccessControl)base.Tag;
            this.btnAdd.Enabled = this.acl.AllowSave;
            this.btnDelete.Enabled = this.acl.AllowDelete;
            this.btnEdit.Enabled = this.acl.AllowEdit;
            this.LoadUserList();
        }

        private void LoadUserList()
        {
            this.accSrv = new AccessService();
            this.dtUsers = this.accSrv.GetUserLoginList();
            this.accSrv = null;
            this.dvUser.Table = this.dtUsers;
            this.gv.DataSource = this.dvUser;
            GridStyle.SetStyleGrid(this.gv, this.dtUsers, this.fidArray);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            DlgUserAddUpdate dlg = new DlgUserAddUpdate();
            dlg.user = new UserLogin();
            dlg.IsNew = true;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.LoadUserList();
            }
            dlg.Dispose();
            dlg = null;
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (this.gv.CurrentRow == null) return;
            DlgUserAddUpdate dlg = new DlgUserAddUpdate();
            dlg.IsNew = false;
            // A new entity is filled from the current grid row; the pwd column is not copied, and
            // is_active is turned into a "Y" or "N" flag.
            dlg.user = new UserLogin();
            // The unboxing casts need id and role_id to hold ints and
            // is_active a bool; DBNull throws.
            dlg.user.Id = (int)this.gv.CurrentRow.Cells["id"].Value;
            dlg.user.Login = this.gv.CurrentRow.Cells["login"].Value.ToString();
            dlg.user.FullName = this.gv.CurrentRow.Cells["full_name"].Value.ToString();
            dlg.user.RoleId = (int)this.gv.CurrentRow.Cells["role_id"].Value;
            dlg.user.RoleName = this.gv.CurrentRow.Cells["role_name"].Value.ToString();
            dlg.user.IsActive = (bool)this.gv.CurrentRow.Cells["is_active"].Value ? "Y" : "N";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.LoadUserList();
            }
            dlg.Dispose();
            dlg = null;
        }

        /// <summary>
        /// Also wired to txtFilter.TextChanged, so the grid narrows on every keystroke as well as
        /// on a click.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            try
            {
                // Each single quote is doubled so it stays inside the string literal: for O'Brien
                // the filter becomes login LIKE '%O''Brien%' OR full_name LIKE '%O''Brien%'. Any
                // exception from the expression is discarded.
                this.dvUser.RowFilter = string.Format("login LIKE '%{0}%' OR full_name LIKE '%{0}%'", this.txtFilter.Text.Trim().Replace("'", "''"));
            }
            catch (Exception) { }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            base.Cursor = Cursors.AppStarting;
            System.Threading.Thread.Sleep(400);
            this.LoadUserList();
            base.Cursor = Cursors.Default;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.gv.CurrentRow != null)
            {
                if (this.gv.CurrentRow.Cells != null)
                {
                    if (MessageBox.Show(string.Format("User : '{0}' akan dihapus, Anda Yakin ?", this.gv.CurrentRow.Cells["login"].Value), "Konfirmasi", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                    {
                        return;
                    }
                    base.Cursor = Cursors.AppStarting;
                    this.accSrv = new AccessService();
                    // The id is read through GetFieldForInt rather than an unboxing cast; the
                    // success message follows whenever RemoveUser returns without throwing.
                    this.accSrv.RemoveUser(this.gv.CurrentRow.Cells["id"].Value.GetFieldForInt());
                    this.accSrv = null;
                    base.Cursor = Cursors.Default;
                    MessageBox.Show("User berhasil dihapus", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.LoadUserList();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires each button's Click, the Load event, and
        /// txtFilter.TextChanged to the find handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModUserLogin));
            this.gv = new DataGridView();
            this.pnHead = new FlowLayoutPanel();
            this.btnAdd = new ControlLibs.Tombol.CButton();
            this.btnDelete = new ControlLibs.Tombol.CButton();
            this.btnEdit = new ControlLibs.Tombol.CButton();
            this.btnRefresh = new ControlLibs.Tombol.CButton();
            this.txtFilter = new ControlLibs.Tombol.CTextBox();
            this.btnFind = new ControlLibs.Tombol.CButton();
            this.panel1 = new Panel();
            this.pMain = new Panel();
            this.panelGroup1 = new ControlLibs.Tombol.PanelGroup();
            ((System.ComponentModel.ISupportInitialize)this.gv).BeginInit();
            this.pnHead.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pMain.SuspendLayout();
            base.SuspendLayout();
            this.gv.AllowUserToAddRows = false;
            this.gv.BackgroundColor = SystemColors.Control;
            this.gv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gv.Dock = DockStyle.Fill;
            this.gv.Location = new System.Drawing.Point(3, 39);
            this.gv.Name = "gv";
            this.gv.Size = new System.Drawing.Size(778, 396);
            this.gv.TabIndex = 7;
            this.pnHead.Controls.Add(this.btnAdd);
            this.pnHead.Controls.Add(this.btnDelete);
            this.pnHead.Controls.Add(this.btnEdit);
            this.pnHead.Controls.Add(this.btnRefresh);
            this.pnHead.Controls.Add(this.txtFilter);
            this.pnHead.Controls.Add(this.btnFind);
            this.pnHead.Dock = DockStyle.Top;
            this.pnHead.Location = new System.Drawing.Point(3, 3);
            this.pnHead.Name = "pnHead";
            this.pnHead.Padding = new Padding(2);
            this.pnHead.Size = new System.Drawing.Size(778, 36);
            this.pnHead.TabIndex = 8;
            this.btnAdd.BackColor = System.Drawing.Color.LemonChiffon;
            this.btnAdd.BackgroundImage = (Image)resources.GetObject("btnAdd.BackgroundImage");
            this.btnAdd.BackgroundImageLayout = ImageLayout.Center;
            this.btnAdd.Location = new System.Drawing.Point(3, 3);
            this.btnAdd.Margin = new Padding(1);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(30, 25);
            this.btnAdd.TabIndex = 11;
            this.btnAdd.TipeIcon = ControlLibs.Tombol.CButton.IconType.New;
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Warna = System.Drawing.Color.LemonChiffon;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.btnDelete.BackColor = System.Drawing.Color.LemonChiffon;
            this.btnDelete.BackgroundImage = (Image)resources.GetObject("btnDelete.BackgroundImage");
            this.btnDelete.BackgroundImageLayout = ImageLayout.Center;
            this.btnDelete.Location = new System.Drawing.Point(35, 3);
            this.btnDelete.Margin = new Padding(1);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(30, 25);
            this.btnDelete.TabIndex = 12;
            this.btnDelete.TipeIcon = ControlLibs.Tombol.CButton.IconType.Delete;
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Warna = System.Drawing.Color.LemonChiffon;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.btnEdit.BackColor = System.Drawing.Color.LemonChiffon;
            this.btnEdit.BackgroundImage = (Image)resources.GetObject("btnEdit.BackgroundImage");
            this.btnEdit.BackgroundImageLayout = ImageLayout.Center;
            this.btnEdit.Location = new System.Drawing.Point(67, 3);
            this.btnEdit.Margin = new Padding(1);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(30, 25);
            this.btnEdit.TabIndex = 13;
            this.btnEdit.TipeIcon = ControlLibs.Tombol.CButton.IconType.Edit;
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Warna = System.Drawing.Color.LemonChiffon;
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            this.btnRefresh.BackColor = System.Drawing.Color.LemonChiffon;
            this.btnRefresh.BackgroundImage = (Image)resources.GetObject("btnRefresh.BackgroundImage");
            this.btnRefresh.BackgroundImageLayout = ImageLayout.Center;
            this.btnRefresh.Location = new System.Drawing.Point(99, 3);
            this.btnRefresh.Margin = new Padding(1);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(30, 25);
            this.btnRefresh.TabIndex = 14;
            this.btnRefresh.TipeIcon = ControlLibs.Tombol.CButton.IconType.Refresh;
            this.btnRefresh.UseVisualStyleBackColor = false;
            this.btnRefresh.Warna = System.Drawing.Color.LemonChiffon;
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            this.txtFilter.BackColor = System.Drawing.Color.FromArgb(255, 255, 253);
            this.txtFilter.BorderStyle = BorderStyle.FixedSingle;
            this.txtFilter.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.txtFilter.Location = new System.Drawing.Point(133, 5);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(201, 23);
            this.txtFilter.TabIndex = 9;
            this.btnFind.BackColor = System.Drawing.Color.LemonChiffon;
            this.btnFind.BackgroundImage = (Image)resources.GetObject("btnFind.BackgroundImage");
            this.btnFind.BackgroundImageLayout = ImageLayout.Center;
            this.btnFind.Location = new System.Drawing.Point(338, 3);
            this.btnFind.Margin = new Padding(1);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(30, 25);
            this.btnFind.TabIndex = 10;
            this.btnFind.TipeIcon = ControlLibs.Tombol.CButton.IconType.Search;
            this.btnFind.UseVisualStyleBackColor = false;
            this.btnFind.Warna = System.Drawing.Color.LemonChiffon;
            this.btnFind.Click += new EventHandler(this.btnFind_Click);
            this.txtFilter.TextChanged += new EventHandler(this.btnFind_Click);
            this.panel1.Controls.Add(this.pMain);
            this.panel1.Controls.Add(this.panelGroup1);
            this.panel1.Dock = DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new Padding(3);
            this.panel1.Size = new System.Drawing.Size(792, 507);
            this.panel1.TabIndex = 10;
            this.pMain.BorderStyle = BorderStyle.FixedSingle;
            this.pMain.Controls.Add(this.gv);
            this.pMain.Controls.Add(this.pnHead);
            this.pMain.Dock = DockStyle.Top;
            this.pMain.Location = new System.Drawing.Point(3, 43);
            this.pMain.Name = "pMain";
            this.pMain.Padding = new Padding(3);
            this.pMain.Size = new System.Drawing.Size(786, 440);
            this.pMain.TabIndex = 10;
            this.panelGroup1.BorderStyle = BorderStyle.FixedSingle;
            this.panelGroup1.Dock = DockStyle.Top;
            this.panelGroup1.Location = new System.Drawing.Point(3, 3);
            this.panelGroup1.Name = "panelGroup1";
            this.panelGroup1.Size = new System.Drawing.Size(786, 40);
            this.panelGroup1.TabIndex = 9;
            this.panelGroup1.TitleGroup = "User Master";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(229, 229, 232);
            base.Controls.Add(this.panel1);
            base.Name = "ModUserLogin";
            base.Padding = new Padding(3);
            base.Size = new System.Drawing.Size(942, 513);
            base.Load += new EventHandler(this.ModUserLogin_Load);
            ((System.ComponentModel.ISupportInitialize)this.gv).EndInit();
            this.pnHead.ResumeLayout(false);
            this.pnHead.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.pMain.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
