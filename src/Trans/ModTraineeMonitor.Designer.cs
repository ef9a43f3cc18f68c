namespace ERPView.Trans
{
    partial class ModTraineeMonitor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModTraineeMonitor));
            this.btnCloseFilter = new System.Windows.Forms.Button();
            this.pnFlowFilter = new System.Windows.Forms.FlowLayoutPanel();
            this.txtFilter = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCari = new System.Windows.Forms.Button();
            this.pnMain = new System.Windows.Forms.Panel();
            this.gvData = new System.Windows.Forms.DataGridView();
            this.label2 = new System.Windows.Forms.Label();
            this.pnFilter = new System.Windows.Forms.Panel();
            this.cmbTahun = new System.Windows.Forms.ComboBox();
            this.tbExportExcel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tbUpdate = new System.Windows.Forms.ToolStripButton();
            this.tbFilter = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButton = new System.Windows.Forms.ToolStrip();
            this.tbDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tbAssignOrder = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tbRefresh = new System.Windows.Forms.ToolStripButton();
            this.panelGroup1 = new ControlLibs.Tombol.PanelGroup();
            this.pnFlowFilter.SuspendLayout();
            this.pnMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).BeginInit();
            this.pnFilter.SuspendLayout();
            this.toolButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCloseFilter
            // 
            this.btnCloseFilter.Location = new System.Drawing.Point(212, 3);
            this.btnCloseFilter.Name = "btnCloseFilter";
            this.btnCloseFilter.Size = new System.Drawing.Size(35, 23);
            this.btnCloseFilter.TabIndex = 3;
            this.btnCloseFilter.Text = "X";
            this.btnCloseFilter.UseVisualStyleBackColor = true;
            this.btnCloseFilter.Click += new System.EventHandler(this.btnCloseFilter_Click);
            // 
            // pnFlowFilter
            // 
            this.pnFlowFilter.BackColor = System.Drawing.SystemColors.Highlight;
            this.pnFlowFilter.Controls.Add(this.btnCloseFilter);
            this.pnFlowFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnFlowFilter.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnFlowFilter.Location = new System.Drawing.Point(0, 0);
            this.pnFlowFilter.Name = "pnFlowFilter";
            this.pnFlowFilter.Size = new System.Drawing.Size(250, 28);
            this.pnFlowFilter.TabIndex = 4;
            // 
            // txtFilter
            // 
            this.txtFilter.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFilter.Location = new System.Drawing.Point(11, 71);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(222, 23);
            this.txtFilter.TabIndex = 2;
            this.txtFilter.TextChanged += new System.EventHandler(this.txtFilter_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "Filter :";
            // 
            // btnCari
            // 
            this.btnCari.Location = new System.Drawing.Point(11, 160);
            this.btnCari.Name = "btnCari";
            this.btnCari.Size = new System.Drawing.Size(75, 23);
            this.btnCari.TabIndex = 0;
            this.btnCari.Text = "Tampil";
            this.btnCari.UseVisualStyleBackColor = true;
            this.btnCari.Click += new System.EventHandler(this.btnCari_Click);
            // 
            // pnMain
            // 
            this.pnMain.Controls.Add(this.gvData);
            this.pnMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnMain.Location = new System.Drawing.Point(250, 78);
            this.pnMain.Name = "pnMain";
            this.pnMain.Padding = new System.Windows.Forms.Padding(3);
            this.pnMain.Size = new System.Drawing.Size(829, 438);
            this.pnMain.TabIndex = 22;
            // 
            // gvData
            // 
            this.gvData.AllowUserToAddRows = false;
            this.gvData.AllowUserToDeleteRows = false;
            this.gvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvData.Location = new System.Drawing.Point(3, 3);
            this.gvData.Name = "gvData";
            this.gvData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvData.Size = new System.Drawing.Size(823, 432);
            this.gvData.TabIndex = 0;
            this.gvData.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gvData_CellFormatting);
            this.gvData.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.gvData_CellPainting);
            this.gvData.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvData_CellValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 104);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 15);
            this.label2.TabIndex = 16;
            this.label2.Text = "Tahun :";
            // 
            // pnFilter
            // 
            this.pnFilter.Controls.Add(this.label2);
            this.pnFilter.Controls.Add(this.cmbTahun);
            this.pnFilter.Controls.Add(this.pnFlowFilter);
            this.pnFilter.Controls.Add(this.txtFilter);
            this.pnFilter.Controls.Add(this.label1);
            this.pnFilter.Controls.Add(this.btnCari);
            this.pnFilter.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnFilter.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnFilter.Location = new System.Drawing.Point(0, 78);
            this.pnFilter.Name = "pnFilter";
            this.pnFilter.Size = new System.Drawing.Size(250, 438);
            this.pnFilter.TabIndex = 23;
            // 
            // cmbTahun
            // 
            this.cmbTahun.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTahun.FormattingEnabled = true;
            this.cmbTahun.Location = new System.Drawing.Point(10, 122);
            this.cmbTahun.Name = "cmbTahun";
            this.cmbTahun.Size = new System.Drawing.Size(223, 23);
            this.cmbTahun.TabIndex = 15;
            // 
            // tbExportExcel
            // 
            this.tbExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("tbExportExcel.Image")));
            this.tbExportExcel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbExportExcel.Name = "tbExportExcel";
            this.tbExportExcel.Size = new System.Drawing.Size(37, 35);
            this.tbExportExcel.Text = "Excel";
            this.tbExportExcel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbExportExcel.Click += new System.EventHandler(this.tbExportExcel_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 38);
            // 
            // tbUpdate
            // 
            this.tbUpdate.Image = ((System.Drawing.Image)(resources.GetObject("tbUpdate.Image")));
            this.tbUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbUpdate.Name = "tbUpdate";
            this.tbUpdate.Size = new System.Drawing.Size(49, 35);
            this.tbUpdate.Text = "Update";
            this.tbUpdate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbUpdate.Click += new System.EventHandler(this.tbUpdate_Click);
            // 
            // tbFilter
            // 
            this.tbFilter.Image = ((System.Drawing.Image)(resources.GetObject("tbFilter.Image")));
            this.tbFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbFilter.Name = "tbFilter";
            this.tbFilter.Size = new System.Drawing.Size(37, 35);
            this.tbFilter.Text = "Filter";
            this.tbFilter.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbFilter.Click += new System.EventHandler(this.tbFilter_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 38);
            this.toolStripSeparator1.Visible = false;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 38);
            this.toolStripSeparator2.Visible = false;
            // 
            // toolButton
            // 
            this.toolButton.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolButton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.tbUpdate,
            this.toolStripSeparator2,
            this.tbDelete,
            this.toolStripSeparator3,
            this.tbAssignOrder,
            this.toolStripSeparator4,
            this.tbRefresh,
            this.tbFilter,
            this.toolStripSeparator5,
            this.tbExportExcel});
            this.toolButton.Location = new System.Drawing.Point(0, 40);
            this.toolButton.Name = "toolButton";
            this.toolButton.Size = new System.Drawing.Size(1079, 38);
            this.toolButton.TabIndex = 21;
            this.toolButton.Text = "toolStrip1";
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
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 38);
            this.toolStripSeparator3.Visible = false;
            // 
            // tbAssignOrder
            // 
            this.tbAssignOrder.Image = ((System.Drawing.Image)(resources.GetObject("tbAssignOrder.Image")));
            this.tbAssignOrder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbAssignOrder.Name = "tbAssignOrder";
            this.tbAssignOrder.Size = new System.Drawing.Size(41, 35);
            this.tbAssignOrder.Text = "Order";
            this.tbAssignOrder.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbAssignOrder.Visible = false;
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 38);
            this.toolStripSeparator4.Visible = false;
            // 
            // tbRefresh
            // 
            this.tbRefresh.Image = ((System.Drawing.Image)(resources.GetObject("tbRefresh.Image")));
            this.tbRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbRefresh.Name = "tbRefresh";
            this.tbRefresh.Size = new System.Drawing.Size(50, 35);
            this.tbRefresh.Text = "Refresh";
            this.tbRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbRefresh.Visible = false;
            // 
            // panelGroup1
            // 
            this.panelGroup1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelGroup1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGroup1.Location = new System.Drawing.Point(0, 0);
            this.panelGroup1.Name = "panelGroup1";
            this.panelGroup1.Size = new System.Drawing.Size(1079, 40);
            this.panelGroup1.TabIndex = 20;
            this.panelGroup1.TitleGroup = "Daftar Trainee";
            // 
            // ModTraineeMonitor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnMain);
            this.Controls.Add(this.pnFilter);
            this.Controls.Add(this.toolButton);
            this.Controls.Add(this.panelGroup1);
            this.Name = "ModTraineeMonitor";
            this.Size = new System.Drawing.Size(1079, 516);
            this.Load += new System.EventHandler(this.ModTraineeMonitor_Load);
            this.pnFlowFilter.ResumeLayout(false);
            this.pnMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).EndInit();
            this.pnFilter.ResumeLayout(false);
            this.pnFilter.PerformLayout();
            this.toolButton.ResumeLayout(false);
            this.toolButton.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnCloseFilter;
        private System.Windows.Forms.FlowLayoutPanel pnFlowFilter;
        private System.Windows.Forms.TextBox txtFilter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCari;
        private System.Windows.Forms.Panel pnMain;
        private System.Windows.Forms.DataGridView gvData;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnFilter;
        private System.Windows.Forms.ComboBox cmbTahun;
        private System.Windows.Forms.ToolStripButton tbExportExcel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton tbUpdate;
        private System.Windows.Forms.ToolStripButton tbFilter;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStrip toolButton;
        private System.Windows.Forms.ToolStripButton tbDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tbAssignOrder;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tbRefresh;
        private ControlLibs.Tombol.PanelGroup panelGroup1;
    }
}
