namespace ERPView.Report
{
    partial class ModRptPiutangDagangBulanan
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
            this.panelGroup1 = new ControlLibs.Tombol.PanelGroup();
            this.gvData = new System.Windows.Forms.DataGridView();
            this.pnMain = new System.Windows.Forms.Panel();
            this.pnTop = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.btnView = new System.Windows.Forms.Button();
            this.dtpAwal = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpAkhir = new System.Windows.Forms.DateTimePicker();
            this.btnExpToExcel = new System.Windows.Forms.Button();
            this.cmbSalesman = new System.Windows.Forms.ComboBox();
            this.chkSalesman = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).BeginInit();
            this.pnMain.SuspendLayout();
            this.pnTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGroup1
            // 
            this.panelGroup1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelGroup1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGroup1.Location = new System.Drawing.Point(0, 0);
            this.panelGroup1.Name = "panelGroup1";
            this.panelGroup1.Size = new System.Drawing.Size(756, 40);
            this.panelGroup1.TabIndex = 20;
            this.panelGroup1.TitleGroup = "Laporan Piutang Dagang Bulanan";
            // 
            // gvData
            // 
            this.gvData.AllowUserToAddRows = false;
            this.gvData.AllowUserToDeleteRows = false;
            this.gvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvData.Location = new System.Drawing.Point(3, 70);
            this.gvData.Name = "gvData";
            this.gvData.ReadOnly = true;
            this.gvData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvData.Size = new System.Drawing.Size(750, 478);
            this.gvData.TabIndex = 0;
            // 
            // pnMain
            // 
            this.pnMain.Controls.Add(this.gvData);
            this.pnMain.Controls.Add(this.pnTop);
            this.pnMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnMain.Location = new System.Drawing.Point(0, 40);
            this.pnMain.Name = "pnMain";
            this.pnMain.Padding = new System.Windows.Forms.Padding(3);
            this.pnMain.Size = new System.Drawing.Size(756, 551);
            this.pnMain.TabIndex = 22;
            // 
            // pnTop
            // 
            this.pnTop.Controls.Add(this.chkSalesman);
            this.pnTop.Controls.Add(this.cmbSalesman);
            this.pnTop.Controls.Add(this.btnExpToExcel);
            this.pnTop.Controls.Add(this.dtpAkhir);
            this.pnTop.Controls.Add(this.label2);
            this.pnTop.Controls.Add(this.dtpAwal);
            this.pnTop.Controls.Add(this.btnView);
            this.pnTop.Controls.Add(this.label1);
            this.pnTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnTop.Location = new System.Drawing.Point(3, 3);
            this.pnTop.Name = "pnTop";
            this.pnTop.Size = new System.Drawing.Size(750, 67);
            this.pnTop.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(16, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "Tgl Invoice :";
            // 
            // btnView
            // 
            this.btnView.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnView.Location = new System.Drawing.Point(503, 28);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(76, 29);
            this.btnView.TabIndex = 1;
            this.btnView.Text = "Tampil";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // dtpAwal
            // 
            this.dtpAwal.CustomFormat = "dd/MM/yyyy";
            this.dtpAwal.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpAwal.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpAwal.Location = new System.Drawing.Point(19, 31);
            this.dtpAwal.Name = "dtpAwal";
            this.dtpAwal.Size = new System.Drawing.Size(114, 22);
            this.dtpAwal.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(138, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(27, 14);
            this.label2.TabIndex = 3;
            this.label2.Text = "s/d";
            // 
            // dtpAkhir
            // 
            this.dtpAkhir.CustomFormat = "dd/MM/yyyy";
            this.dtpAkhir.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpAkhir.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpAkhir.Location = new System.Drawing.Point(174, 31);
            this.dtpAkhir.Name = "dtpAkhir";
            this.dtpAkhir.Size = new System.Drawing.Size(114, 22);
            this.dtpAkhir.TabIndex = 4;
            // 
            // btnExpToExcel
            // 
            this.btnExpToExcel.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExpToExcel.Location = new System.Drawing.Point(585, 28);
            this.btnExpToExcel.Name = "btnExpToExcel";
            this.btnExpToExcel.Size = new System.Drawing.Size(76, 29);
            this.btnExpToExcel.TabIndex = 5;
            this.btnExpToExcel.Text = "Excel";
            this.btnExpToExcel.UseVisualStyleBackColor = true;
            this.btnExpToExcel.Click += new System.EventHandler(this.btnExpToExcel_Click);
            // 
            // cmbSalesman
            // 
            this.cmbSalesman.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSalesman.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSalesman.FormattingEnabled = true;
            this.cmbSalesman.Location = new System.Drawing.Point(303, 32);
            this.cmbSalesman.Name = "cmbSalesman";
            this.cmbSalesman.Size = new System.Drawing.Size(181, 22);
            this.cmbSalesman.TabIndex = 6;
            // 
            // chkSalesman
            // 
            this.chkSalesman.AutoSize = true;
            this.chkSalesman.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSalesman.Location = new System.Drawing.Point(303, 12);
            this.chkSalesman.Name = "chkSalesman";
            this.chkSalesman.Size = new System.Drawing.Size(87, 18);
            this.chkSalesman.TabIndex = 7;
            this.chkSalesman.Text = "Salesman";
            this.chkSalesman.UseVisualStyleBackColor = true;
            this.chkSalesman.CheckedChanged += new System.EventHandler(this.chkSalesman_CheckedChanged);
            // 
            // ModRptPiutangDagangBulanan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnMain);
            this.Controls.Add(this.panelGroup1);
            this.Name = "ModRptPiutangDagangBulanan";
            this.Size = new System.Drawing.Size(756, 591);
            this.Load += new System.EventHandler(this.ModRptPiutangDagangBulanan_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).EndInit();
            this.pnMain.ResumeLayout(false);
            this.pnTop.ResumeLayout(false);
            this.pnTop.PerformLayout();
            this.ResumeLayout(false);

        }

        private ControlLibs.Tombol.PanelGroup panelGroup1;
        private System.Windows.Forms.DataGridView gvData;
        private System.Windows.Forms.Panel pnMain;
        private System.Windows.Forms.Panel pnTop;
        private System.Windows.Forms.DateTimePicker dtpAwal;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtpAkhir;
        private System.Windows.Forms.Button btnExpToExcel;
        private System.Windows.Forms.ComboBox cmbSalesman;
        private System.Windows.Forms.CheckBox chkSalesman;
    }
}
