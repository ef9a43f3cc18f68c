namespace ERPView.Cpanel
{
    partial class FrmMenuControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && (cmnu != null))
            {
                cmnu.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMenuControl));
            this.toolMenu = new System.Windows.Forms.ToolStrip();
            this.tbUpdate = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbDelete = new System.Windows.Forms.ToolStripButton();
            this.Trv = new System.Windows.Forms.TreeView();
            this.gv = new System.Windows.Forms.DataGridView();
            this.pnLeft = new System.Windows.Forms.Panel();
            this.pnRole = new System.Windows.Forms.Panel();
            this.cmbRoles = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.toolMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gv)).BeginInit();
            this.pnLeft.SuspendLayout();
            this.pnRole.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolMenu
            // 
            this.toolMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbUpdate,
            this.toolStripSeparator1,
            this.tbDelete});
            this.toolMenu.Location = new System.Drawing.Point(0, 51);
            this.toolMenu.Name = "toolMenu";
            this.toolMenu.Size = new System.Drawing.Size(868, 25);
            this.toolMenu.TabIndex = 0;
            this.toolMenu.Text = "toolStrip1";
            // 
            // tbUpdate
            // 
            this.tbUpdate.Image = ((System.Drawing.Image)(resources.GetObject("tbUpdate.Image")));
            this.tbUpdate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tbUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbUpdate.Name = "tbUpdate";
            this.tbUpdate.Size = new System.Drawing.Size(54, 22);
            this.tbUpdate.Text = "Apply";
            this.tbUpdate.Click += new System.EventHandler(this.tbUpdate_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tbDelete
            // 
            this.tbDelete.Image = ((System.Drawing.Image)(resources.GetObject("tbDelete.Image")));
            this.tbDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbDelete.Name = "tbDelete";
            this.tbDelete.Size = new System.Drawing.Size(58, 22);
            this.tbDelete.Text = "Delete";
            this.tbDelete.Visible = false;
            // 
            // Trv
            // 
            this.Trv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Trv.Location = new System.Drawing.Point(0, 45);
            this.Trv.Name = "Trv";
            this.Trv.Size = new System.Drawing.Size(331, 337);
            this.Trv.TabIndex = 1;
            this.Trv.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.Trv_AfterSelect);
            this.Trv.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.Trv_NodeMouseClick);
            // 
            // gv
            // 
            this.gv.AllowUserToAddRows = false;
            this.gv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gv.Location = new System.Drawing.Point(331, 76);
            this.gv.Name = "gv";
            this.gv.Size = new System.Drawing.Size(537, 382);
            this.gv.TabIndex = 2;
            this.gv.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gv_CellValueChanged);
            // 
            // pnLeft
            // 
            this.pnLeft.Controls.Add(this.Trv);
            this.pnLeft.Controls.Add(this.pnRole);
            this.pnLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnLeft.Location = new System.Drawing.Point(0, 76);
            this.pnLeft.Name = "pnLeft";
            this.pnLeft.Size = new System.Drawing.Size(331, 382);
            this.pnLeft.TabIndex = 3;
            // 
            // pnRole
            // 
            this.pnRole.Controls.Add(this.cmbRoles);
            this.pnRole.Controls.Add(this.label1);
            this.pnRole.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnRole.Location = new System.Drawing.Point(0, 0);
            this.pnRole.Name = "pnRole";
            this.pnRole.Size = new System.Drawing.Size(331, 45);
            this.pnRole.TabIndex = 2;
            // 
            // cmbRoles
            // 
            this.cmbRoles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRoles.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbRoles.FormattingEnabled = true;
            this.cmbRoles.Location = new System.Drawing.Point(56, 11);
            this.cmbRoles.Name = "cmbRoles";
            this.cmbRoles.Size = new System.Drawing.Size(259, 23);
            this.cmbRoles.TabIndex = 1;
            this.cmbRoles.SelectedIndexChanged += new System.EventHandler(this.cmbRoles_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Roles :";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panel1.Controls.Add(this.label2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(868, 51);
            this.panel1.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.label2.Location = new System.Drawing.Point(12, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(119, 21);
            this.label2.TabIndex = 0;
            this.label2.Text = "Access Controls";
            // 
            // FrmMenuControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gv);
            this.Controls.Add(this.pnLeft);
            this.Controls.Add(this.toolMenu);
            this.Controls.Add(this.panel1);
            this.Name = "FrmMenuControl";
            this.Size = new System.Drawing.Size(868, 458);
            this.Load += new System.EventHandler(this.FrmMenuControl_Load);
            this.toolMenu.ResumeLayout(false);
            this.toolMenu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gv)).EndInit();
            this.pnLeft.ResumeLayout(false);
            this.pnRole.ResumeLayout(false);
            this.pnRole.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolMenu;
        private System.Windows.Forms.ToolStripButton tbUpdate;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tbDelete;
        private System.Windows.Forms.TreeView Trv;
        private System.Windows.Forms.DataGridView gv;
        private System.Windows.Forms.Panel pnLeft;
        private System.Windows.Forms.Panel pnRole;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbRoles;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
    }
}
