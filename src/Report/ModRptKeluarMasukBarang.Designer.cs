namespace ERPView.Report
{
    partial class ModRptKeluarMasukBarang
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
            this.btnExpToExcel = new System.Windows.Forms.Button();
            this.gvData = new System.Windows.Forms.DataGridView();
            this.dtpPeriode = new System.Windows.Forms.DateTimePicker();
            this.btnView = new System.Windows.Forms.Button();
            this.pnMain = new System.Windows.Forms.Panel();
            this.pnTop = new System.Windows.Forms.Panel();
            this.lblPeriode = new System.Windows.Forms.Label();
            this.panelGroup1 = new ControlLibs.Tombol.PanelGroup();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).BeginInit();
            this.pnMain.SuspendLayout();
            this.pnTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnExpToExcel
            // 
            this.btnExpToExcel.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExpToExcel.Location = new System.Drawing.Point(364, 26);
            this.btnExpToExcel.Name = "btnExpToExcel";
            this.btnExpToExcel.Size = new System.Drawing.Size(76, 29);
            this.btnExpToExcel.TabIndex = 5;
            this.btnExpToExcel.Text = "Excel";
            this.btnExpToExcel.UseVisualStyleBackColor = true;
            this.btnExpToExcel.Click += new System.EventHandler(this.btnExpToExcel_Click);
            // 
            // gvData
            // 
            this.gvData.AllowUserToAddRows = false;
            this.gvData.AllowUserToDeleteRows = false;
            this.gvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvData.Location = new System.Drawing.Point(3, 90);
            this.gvData.Name = "gvData";
            this.gvData.ReadOnly = true;
            this.gvData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvData.Size = new System.Drawing.Size(703, 467);
            this.gvData.TabIndex = 0;
            // 
            // dtpPeriode
            // 
            this.dtpPeriode.CustomFormat = "dd MMM yyyy";
            this.dtpPeriode.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpPeriode.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpPeriode.Location = new System.Drawing.Point(19, 31);
            this.dtpPeriode.Name = "dtpPeriode";
            this.dtpPeriode.Size = new System.Drawing.Size(149, 22);
            this.dtpPeriode.TabIndex = 2;
            this.dtpPeriode.ValueChanged += new System.EventHandler(this.dtpPeriode_ValueChanged);
            // 
            // btnView
            // 
            this.btnView.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnView.Location = new System.Drawing.Point(282, 26);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(76, 29);
            this.btnView.TabIndex = 1;
            this.btnView.Text = "Tampil";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // pnMain
            // 
            this.pnMain.Controls.Add(this.gvData);
            this.pnMain.Controls.Add(this.pnTop);
            this.pnMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnMain.Location = new System.Drawing.Point(0, 40);
            this.pnMain.Name = "pnMain";
            this.pnMain.Padding = new System.Windows.Forms.Padding(3);
            this.pnMain.Size = new System.Drawing.Size(709, 560);
            this.pnMain.TabIndex = 24;
            // 
            // pnTop
            // 
            this.pnTop.Controls.Add(this.btnExpToExcel);
            this.pnTop.Controls.Add(this.dtpPeriode);
            this.pnTop.Controls.Add(this.btnView);
            this.pnTop.Controls.Add(this.lblPeriode);
            this.pnTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnTop.Location = new System.Drawing.Point(3, 3);
            this.pnTop.Name = "pnTop";
            this.pnTop.Size = new System.Drawing.Size(703, 87);
            this.pnTop.TabIndex = 1;
            // 
            // lblPeriode
            // 
            this.lblPeriode.AutoSize = true;
            this.lblPeriode.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPeriode.Location = new System.Drawing.Point(18, 58);
            this.lblPeriode.Name = "lblPeriode";
            this.lblPeriode.Size = new System.Drawing.Size(73, 14);
            this.lblPeriode.TabIndex = 0;
            this.lblPeriode.Text = "[PERIODE]";
            // 
            // panelGroup1
            // 
            this.panelGroup1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelGroup1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGroup1.Location = new System.Drawing.Point(0, 0);
            this.panelGroup1.Name = "panelGroup1";
            this.panelGroup1.Size = new System.Drawing.Size(709, 40);
            this.panelGroup1.TabIndex = 23;
            this.panelGroup1.TitleGroup = "Laporan Barang Masuk-Keluar Bulanan";
            // 
            // ModRptKeluarMasukBarang
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnMain);
            this.Controls.Add(this.panelGroup1);
            this.Name = "ModRptKeluarMasukBarang";
            this.Size = new System.Drawing.Size(709, 600);
            this.Load += new System.EventHandler(this.ModRptKeluarMasukBarang_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).EndInit();
            this.pnMain.ResumeLayout(false);
            this.pnTop.ResumeLayout(false);
            this.pnTop.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnExpToExcel;
        private System.Windows.Forms.DataGridView gvData;
        private System.Windows.Forms.DateTimePicker dtpPeriode;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.Panel pnMain;
        private System.Windows.Forms.Panel pnTop;
        private System.Windows.Forms.Label lblPeriode;
        private ControlLibs.Tombol.PanelGroup panelGroup1;
    }
}
