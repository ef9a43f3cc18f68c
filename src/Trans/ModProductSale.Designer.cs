namespace ERPView.Trans
{
    partial class ModProductSale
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModProductSale));
            this.gvData = new System.Windows.Forms.DataGridView();
            this.pnFilterDate = new System.Windows.Forms.Panel();
            this.txtFilterNoFaktur = new System.Windows.Forms.TextBox();
            this.chkTanggal = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnView = new System.Windows.Forms.Button();
            this.dtpAkhir = new System.Windows.Forms.DateTimePicker();
            this.dtpAwal = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.pnMain = new System.Windows.Forms.Panel();
            this.panelGroup1 = new ControlLibs.Tombol.PanelGroup();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolTxtFilter = new System.Windows.Forms.ToolStripTextBox();
            this.tbDetailInv = new System.Windows.Forms.ToolStripButton();
            this.tbShipment = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButton = new System.Windows.Forms.ToolStrip();
            this.tbAddNew = new System.Windows.Forms.ToolStripButton();
            this.tbInvoice = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).BeginInit();
            this.pnFilterDate.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnMain.SuspendLayout();
            this.toolButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // gvData
            // 
            this.gvData.AllowUserToAddRows = false;
            this.gvData.AllowUserToDeleteRows = false;
            this.gvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvData.Location = new System.Drawing.Point(308, 3);
            this.gvData.Name = "gvData";
            this.gvData.ReadOnly = true;
            this.gvData.Size = new System.Drawing.Size(622, 514);
            this.gvData.TabIndex = 0;
            // 
            // pnFilterDate
            // 
            this.pnFilterDate.BackColor = System.Drawing.SystemColors.Info;
            this.pnFilterDate.Controls.Add(this.txtFilterNoFaktur);
            this.pnFilterDate.Controls.Add(this.chkTanggal);
            this.pnFilterDate.Controls.Add(this.panel1);
            this.pnFilterDate.Controls.Add(this.label2);
            this.pnFilterDate.Controls.Add(this.btnView);
            this.pnFilterDate.Controls.Add(this.dtpAkhir);
            this.pnFilterDate.Controls.Add(this.dtpAwal);
            this.pnFilterDate.Controls.Add(this.label1);
            this.pnFilterDate.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnFilterDate.Location = new System.Drawing.Point(3, 3);
            this.pnFilterDate.Name = "pnFilterDate";
            this.pnFilterDate.Size = new System.Drawing.Size(305, 514);
            this.pnFilterDate.TabIndex = 1;
            // 
            // txtFilterNoFaktur
            // 
            this.txtFilterNoFaktur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFilterNoFaktur.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFilterNoFaktur.Location = new System.Drawing.Point(15, 124);
            this.txtFilterNoFaktur.Name = "txtFilterNoFaktur";
            this.txtFilterNoFaktur.Size = new System.Drawing.Size(273, 22);
            this.txtFilterNoFaktur.TabIndex = 7;
            // 
            // chkTanggal
            // 
            this.chkTanggal.AutoSize = true;
            this.chkTanggal.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkTanggal.Location = new System.Drawing.Point(15, 44);
            this.chkTanggal.Name = "chkTanggal";
            this.chkTanggal.Size = new System.Drawing.Size(110, 18);
            this.chkTanggal.TabIndex = 6;
            this.chkTanggal.Text = "Tgl Penjualan";
            this.chkTanggal.UseVisualStyleBackColor = true;
            this.chkTanggal.CheckedChanged += new System.EventHandler(this.chkTanggal_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Goldenrod;
            this.panel1.Controls.Add(this.label3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(305, 34);
            this.panel1.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.label3.Location = new System.Drawing.Point(12, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(108, 14);
            this.label3.TabIndex = 1;
            this.label3.Text = "Pencarian Data";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(137, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(27, 14);
            this.label2.TabIndex = 4;
            this.label2.Text = "s/d";
            // 
            // btnView
            // 
            this.btnView.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnView.Location = new System.Drawing.Point(15, 164);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(76, 24);
            this.btnView.TabIndex = 3;
            this.btnView.Text = "Tampil";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // dtpAkhir
            // 
            this.dtpAkhir.CustomFormat = "dd/MM/yyyy";
            this.dtpAkhir.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpAkhir.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpAkhir.Location = new System.Drawing.Point(170, 65);
            this.dtpAkhir.Name = "dtpAkhir";
            this.dtpAkhir.Size = new System.Drawing.Size(113, 22);
            this.dtpAkhir.TabIndex = 2;
            // 
            // dtpAwal
            // 
            this.dtpAwal.CustomFormat = "dd/MM/yyyy";
            this.dtpAwal.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpAwal.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpAwal.Location = new System.Drawing.Point(15, 65);
            this.dtpAwal.Name = "dtpAwal";
            this.dtpAwal.Size = new System.Drawing.Size(112, 22);
            this.dtpAwal.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 106);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "No Faktur :";
            // 
            // pnMain
            // 
            this.pnMain.Controls.Add(this.gvData);
            this.pnMain.Controls.Add(this.pnFilterDate);
            this.pnMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnMain.Location = new System.Drawing.Point(0, 78);
            this.pnMain.Name = "pnMain";
            this.pnMain.Padding = new System.Windows.Forms.Padding(3);
            this.pnMain.Size = new System.Drawing.Size(933, 520);
            this.pnMain.TabIndex = 22;
            // 
            // panelGroup1
            // 
            this.panelGroup1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelGroup1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGroup1.Location = new System.Drawing.Point(0, 0);
            this.panelGroup1.Name = "panelGroup1";
            this.panelGroup1.Size = new System.Drawing.Size(933, 40);
            this.panelGroup1.TabIndex = 20;
            this.panelGroup1.TitleGroup = "Daftar Penjualan";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 38);
            // 
            // toolTxtFilter
            // 
            this.toolTxtFilter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolTxtFilter.Name = "toolTxtFilter";
            this.toolTxtFilter.Size = new System.Drawing.Size(200, 38);
            this.toolTxtFilter.Visible = false;
            // 
            // tbDetailInv
            // 
            this.tbDetailInv.Image = ((System.Drawing.Image)(resources.GetObject("tbDetailInv.Image")));
            this.tbDetailInv.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbDetailInv.Name = "tbDetailInv";
            this.tbDetailInv.Size = new System.Drawing.Size(41, 35);
            this.tbDetailInv.Text = "Detail";
            this.tbDetailInv.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbDetailInv.Visible = false;
            this.tbDetailInv.Click += new System.EventHandler(this.tbDetailInv_Click);
            // 
            // tbShipment
            // 
            this.tbShipment.Image = ((System.Drawing.Image)(resources.GetObject("tbShipment.Image")));
            this.tbShipment.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbShipment.Name = "tbShipment";
            this.tbShipment.Size = new System.Drawing.Size(67, 35);
            this.tbShipment.Text = "Surat Jalan";
            this.tbShipment.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbShipment.Click += new System.EventHandler(this.tbShipment_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(39, 35);
            this.toolStripLabel1.Text = "Filter :";
            this.toolStripLabel1.Visible = false;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 38);
            // 
            // toolButton
            // 
            this.toolButton.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolButton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbAddNew,
            this.toolStripSeparator1,
            this.tbDetailInv,
            this.tbInvoice,
            this.toolStripSeparator2,
            this.tbShipment,
            this.toolStripLabel1,
            this.toolTxtFilter});
            this.toolButton.Location = new System.Drawing.Point(0, 40);
            this.toolButton.Name = "toolButton";
            this.toolButton.Size = new System.Drawing.Size(933, 38);
            this.toolButton.TabIndex = 21;
            this.toolButton.Text = "toolStrip1";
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
            // tbInvoice
            // 
            this.tbInvoice.Image = ((System.Drawing.Image)(resources.GetObject("tbInvoice.Image")));
            this.tbInvoice.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbInvoice.Name = "tbInvoice";
            this.tbInvoice.Size = new System.Drawing.Size(49, 35);
            this.tbInvoice.Text = "Invoice";
            this.tbInvoice.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbInvoice.Click += new System.EventHandler(this.tbInvoice_Click);
            // 
            // ModProductSale
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnMain);
            this.Controls.Add(this.toolButton);
            this.Controls.Add(this.panelGroup1);
            this.Name = "ModProductSale";
            this.Size = new System.Drawing.Size(933, 598);
            this.Load += new System.EventHandler(this.ModProductSale_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).EndInit();
            this.pnFilterDate.ResumeLayout(false);
            this.pnFilterDate.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnMain.ResumeLayout(false);
            this.toolButton.ResumeLayout(false);
            this.toolButton.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView gvData;
        private System.Windows.Forms.Panel pnFilterDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.DateTimePicker dtpAkhir;
        private System.Windows.Forms.DateTimePicker dtpAwal;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnMain;
        private ControlLibs.Tombol.PanelGroup panelGroup1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripTextBox toolTxtFilter;
        private System.Windows.Forms.ToolStripButton tbDetailInv;
        private System.Windows.Forms.ToolStripButton tbShipment;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStrip toolButton;
        private System.Windows.Forms.ToolStripButton tbAddNew;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkTanggal;
        private System.Windows.Forms.TextBox txtFilterNoFaktur;
        private System.Windows.Forms.ToolStripButton tbInvoice;
    }
}
