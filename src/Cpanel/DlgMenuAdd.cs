/*
 * Adds a menu row under tgm or edits tgm itself through MenuService. Load fills the parent list
 * from MenuList, puts a root row with id 0 first and preselects a parent. Simpan builds a fresh
 * MenuData and sends it to MenuAddUpdate with IsNew. The caller must set tgm before the form
 * loads, because both modes read it.
 */
namespace ERPView.Cpanel
{
    using ERPService.Entity;
    using ERPService.Service;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Adds a menu under tgm (IsNew) or edits tgm itself: caption, parent, dll_name and
    /// module_name (assembly and class of the module; both empty for a group).
    /// </summary>
    public class DlgMenuAdd : Form
    {
        private ComboBox cmbParent;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private ToolStripButton tbBatal;
        private ToolStripButton tbSimpan;
        private ToolStrip toolStrip1;
        private TextBox txtCaption;
        private TextBox txtDllName;
        private TextBox txtModuleName;

        public MenuData tgm;
        public bool IsNew;

        public DlgMenuAdd()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.toolStrip1 = new ToolStrip();
            this.tbSimpan = new ToolStripButton();
            this.tbBatal = new ToolStripButton();
            this.label1 = new Label();
            this.txtCaption = new TextBox();
            this.label2 = new Label();
            this.cmbParent = new ComboBox();
            this.label3 = new Label();
            this.txtDllName = new TextBox();
            this.label4 = new Label();
            this.txtModuleName = new TextBox();
            this.toolStrip1.SuspendLayout();
            base.SuspendLayout();
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.tbSimpan, this.tbBatal });
            this.toolStrip1.Name = "toolStrip1";
            this.tbSimpan.Name = "tbSimpan";
            this.tbSimpan.Text = "Simpan";
            this.tbSimpan.Click += new EventHandler(this.tbSimpan_Click);
            this.tbBatal.Name = "tbBatal";
            this.tbBatal.Text = "Batal";
            this.tbBatal.Click += new EventHandler(this.tbBatal_Click);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(16, 40);
            this.label1.Text = "Caption :";
            this.txtCaption.Location = new Point(130, 37);
            this.txtCaption.Name = "txtCaption";
            this.txtCaption.Size = new Size(260, 23);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(16, 70);
            this.label2.Text = "Parent :";
            this.cmbParent.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbParent.Location = new Point(130, 67);
            this.cmbParent.Name = "cmbParent";
            this.cmbParent.Size = new Size(260, 23);
            this.label3.AutoSize = true;
            this.label3.Location = new Point(16, 100);
            this.label3.Text = "Dll Name :";
            this.txtDllName.Location = new Point(130, 97);
            this.txtDllName.Name = "txtDllName";
            this.txtDllName.Size = new Size(260, 23);
            this.label4.AutoSize = true;
            this.label4.Location = new Point(16, 130);
            this.label4.Text = "Module Name :";
            this.txtModuleName.Location = new Point(130, 127);
            this.txtModuleName.Name = "txtModuleName";
            this.txtModuleName.Size = new Size(260, 23);
            this.BackColor = Color.FromArgb(229, 229, 232);
            base.ClientSize = new Size(410, 170);
            base.Controls.Add(this.txtModuleName);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.txtDllName);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.cmbParent);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.txtCaption);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.toolStrip1);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "DlgMenuAdd";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Menu";
            base.Load += new EventHandler(this.DlgMenuAdd_Load);
            this.toolStrip1.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void DlgMenuAdd_Load(object sender, EventArgs e)
        {
            this.tbSimpan.Image = ControlLibs.Resource1.save;
            this.tbBatal.Image = ControlLibs.Resource1.Delete;
            DataTable dt = new MenuService().MenuList();
            // For a new menu the default parent is tgm itself, so the new row goes under the menu
            // it was added from.
            int parentId = this.tgm.Id;
            if (!this.IsNew)
            {
                this.Text = "Menu : " + this.tgm.Caption;
                DataRow[] self = dt.Select("id = " + this.tgm.Id);
                // In edit mode the parent comes from the row's parent_id, and falls back to 0, the
                // root, when tgm's id is not in the list.
                parentId = self.Length > 0 ? (int)self[0]["parent_id"] : 0;
                // A menu cannot be its own parent.
                foreach (DataRow r in self) dt.Rows.Remove(r);
                this.txtCaption.Text = this.tgm.Caption;
                this.txtDllName.Text = this.tgm.DllName;
                this.txtModuleName.Text = this.tgm.ModuleName;
            }
            // Id 0 is the top level. Choosing "Menu" saves ParentId 0, the level at which
            // FrmMain.AddNodes starts its tree.
            DataRow top = dt.NewRow();
            top["id"] = 0;
            top["caption"] = "Menu";
            dt.Rows.InsertAt(top, 0);
            this.cmbParent.DataSource = dt;
            this.cmbParent.DisplayMember = "caption";
            this.cmbParent.ValueMember = "id";
            this.cmbParent.SelectedValue = parentId;
        }

        private void tbBatal_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void tbSimpan_Click(object sender, EventArgs e)
        {
            if (this.txtCaption.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Caption masih kosong !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            MenuData m = new MenuData();
            // New rows go out with Id 0. MenuAddUpdate returns an empty string on success, or a
            // message that is shown while the dialog stays open for correction.
            m.Id = this.IsNew ? 0 : this.tgm.Id;
            m.ParentId = (int)this.cmbParent.SelectedValue;
            m.Caption = this.txtCaption.Text.Trim();
            m.DllName = this.txtDllName.Text.Trim();
            m.ModuleName = this.txtModuleName.Text.Trim();
            string str = new MenuService().MenuAddUpdate(m, this.IsNew);
            if (str == string.Empty)
            {
                MessageBox.Show("Data berhasil disimpan", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Setting DialogResult closes a modally shown dialog and reports OK only after a
                // successful save.
                base.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(str, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
