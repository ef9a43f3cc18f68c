namespace ERPView.Master
{
    partial class ModSetupProduct
    {
        /// <summary> 
        /// Variabel designer yang diperlukan.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Membersihkan semua sumber daya yang digunakan.
        /// </summary>
        /// <param name="disposing">true jika sumber daya terkelola harus dibuang; false jika tidak.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Metode yang diperlukan untuk mendukung Designer - jangan ubah 
        /// konten metode ini dengan editor kode.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModSetupProduct));
            this.panelGroup1 = new ControlLibs.Tombol.PanelGroup();
            this.tbAddNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbEdit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolTxtFilter = new System.Windows.Forms.ToolStripTextBox();
            this.toolButton = new System.Windows.Forms.ToolStrip();
            this.gvData = new System.Windows.Forms.DataGridView();
            this.pnMain = new System.Windows.Forms.Panel();
            this.tbRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).BeginInit();
            this.pnMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGroup1
            // 
            this.panelGroup1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelGroup1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGroup1.Location = new System.Drawing.Point(0, 0);
            this.panelGroup1.Name = "panelGroup1";
            this.panelGroup1.Size = new System.Drawing.Size(1004, 40);
            this.panelGroup1.TabIndex = 14;
            this.panelGroup1.TitleGroup = "Data Produk";
            // 
            // tbAddNew
            // 
            this.tbAddNew.Image = ((System.Drawing.Image)(resources.GetObject("tbAddNew.Image")));
            this.tbAddNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbAddNew.Name = "tbAddNew";
            this.tbAddNew.Size = new System.Drawing.Size(53, 35);
            this.tbAddNew.Text = "Tambah";
            this.tbAddNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbAddNew.Click += new System.EventHandler(this.tbAddNew_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 38);
            // 
            // tbEdit
            // 
            this.tbEdit.Image = ((System.Drawing.Image)(resources.GetObject("tbEdit.Image")));
            this.tbEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbEdit.Name = "tbEdit";
            this.tbEdit.Size = new System.Drawing.Size(31, 35);
            this.tbEdit.Text = "Edit";
            this.tbEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbEdit.Click += new System.EventHandler(this.tbEdit_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 38);
            // 
            // tbDelete
            // 
            this.tbDelete.Image = ((System.Drawing.Image)(resources.GetObject("tbDelete.Image")));
            this.tbDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbDelete.Name = "tbDelete";
            this.tbDelete.Size = new System.Drawing.Size(44, 35);
            this.tbDelete.Text = "Delete";
            this.tbDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbDelete.Click += new System.EventHandler(this.tbDelete_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(39, 35);
            this.toolStripLabel1.Text = "Filter :";
            // 
            // toolTxtFilter
            // 
            this.toolTxtFilter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolTxtFilter.Name = "toolTxtFilter";
            this.toolTxtFilter.Size = new System.Drawing.Size(200, 38);
            this.toolTxtFilter.TextChanged += new System.EventHandler(this.toolTxtFilter_TextChanged);
            // 
            // toolButton
            // 
            this.toolButton.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolButton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbAddNew,
            this.toolStripSeparator1,
            this.tbEdit,
            this.toolStripSeparator2,
            this.tbRefresh,
            this.tbDelete,
            this.toolStripLabel1,
            this.toolTxtFilter});
            this.toolButton.Location = new System.Drawing.Point(0, 40);
            this.toolButton.Name = "toolButton";
            this.toolButton.Size = new System.Drawing.Size(1004, 38);
            this.toolButton.TabIndex = 15;
            this.toolButton.Text = "toolStrip1";
            // 
            // gvData
            // 
            this.gvData.AllowUserToAddRows = false;
            this.gvData.AllowUserToDeleteRows = false;
            this.gvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvData.Location = new System.Drawing.Point(3, 3);
            this.gvData.Name = "gvData";
            this.gvData.ReadOnly = true;
            this.gvData.Size = new System.Drawing.Size(998, 503);
            this.gvData.TabIndex = 0;
            // 
            // pnMain
            // 
            this.pnMain.Controls.Add(this.gvData);
            this.pnMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnMain.Location = new System.Drawing.Point(0, 78);
            this.pnMain.Name = "pnMain";
            this.pnMain.Padding = new System.Windows.Forms.Padding(3);
            this.pnMain.Size = new System.Drawing.Size(1004, 509);
            this.pnMain.TabIndex = 16;
            // 
            // tbRefresh
            // 
            this.tbRefresh.Image = ((System.Drawing.Image)(resources.GetObject("tbRefresh.Image")));
            this.tbRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbRefresh.Name = "tbRefresh";
            this.tbRefresh.Size = new System.Drawing.Size(50, 35);
            this.tbRefresh.Text = "Refresh";
            this.tbRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbRefresh.Click += new System.EventHandler(this.tbRefresh_Click);
            // 
            // ModSetupProduct
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnMain);
            this.Controls.Add(this.toolButton);
            this.Controls.Add(this.panelGroup1);
            this.Name = "ModSetupProduct";
            this.Size = new System.Drawing.Size(1004, 587);
            this.Load += new System.EventHandler(this.ModSetupProduct_Load);
            this.toolButton.ResumeLayout(false);
            this.toolButton.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).EndInit();
            this.pnMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ControlLibs.Tombol.PanelGroup panelGroup1;
        private System.Windows.Forms.ToolStripButton tbAddNew;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tbEdit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tbDelete;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox toolTxtFilter;
        private System.Windows.Forms.ToolStrip toolButton;
        private System.Windows.Forms.DataGridView gvData;
        private System.Windows.Forms.Panel pnMain;
        private System.Windows.Forms.ToolStripButton tbRefresh;
    }
}
