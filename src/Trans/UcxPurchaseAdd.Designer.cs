namespace ERPView.Trans
{
    partial class UcxPurchaseAdd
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
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelGroup1 = new ControlLibs.Tombol.PanelGroup();
            this.pnInputHeader = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.txtHppLast = new System.Windows.Forms.TextBox();
            this.btnHapus = new System.Windows.Forms.Button();
            this.btnTambah = new System.Windows.Forms.Button();
            this.txtQty = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtNamaBarang = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnLookBarang = new System.Windows.Forms.Button();
            this.txtKodeBarang = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtFaktur = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpPembelian = new System.Windows.Forms.DateTimePicker();
            this.btnLookSupplier = new System.Windows.Forms.Button();
            this.txtSupplier = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnRight = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pnFooter = new System.Windows.Forms.Panel();
            this.btnBaru = new System.Windows.Forms.Button();
            this.pnTotalBeli = new System.Windows.Forms.Panel();
            this.txtTotalPembelian = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.btnSimpan = new System.Windows.Forms.Button();
            this.gvData = new System.Windows.Forms.DataGridView();
            this.pnInputHeader.SuspendLayout();
            this.pnRight.SuspendLayout();
            this.pnFooter.SuspendLayout();
            this.pnTotalBeli.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).BeginInit();
            this.SuspendLayout();
            // 
            // panelGroup1
            // 
            this.panelGroup1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelGroup1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGroup1.Location = new System.Drawing.Point(0, 0);
            this.panelGroup1.Name = "panelGroup1";
            this.panelGroup1.Size = new System.Drawing.Size(1072, 40);
            this.panelGroup1.TabIndex = 18;
            this.panelGroup1.TitleGroup = "Input Pembelian";
            // 
            // pnInputHeader
            // 
            this.pnInputHeader.Controls.Add(this.label7);
            this.pnInputHeader.Controls.Add(this.txtHppLast);
            this.pnInputHeader.Controls.Add(this.btnHapus);
            this.pnInputHeader.Controls.Add(this.btnTambah);
            this.pnInputHeader.Controls.Add(this.txtQty);
            this.pnInputHeader.Controls.Add(this.label6);
            this.pnInputHeader.Controls.Add(this.txtNamaBarang);
            this.pnInputHeader.Controls.Add(this.label5);
            this.pnInputHeader.Controls.Add(this.btnLookBarang);
            this.pnInputHeader.Controls.Add(this.txtKodeBarang);
            this.pnInputHeader.Controls.Add(this.label4);
            this.pnInputHeader.Controls.Add(this.txtFaktur);
            this.pnInputHeader.Controls.Add(this.label3);
            this.pnInputHeader.Controls.Add(this.label2);
            this.pnInputHeader.Controls.Add(this.dtpPembelian);
            this.pnInputHeader.Controls.Add(this.btnLookSupplier);
            this.pnInputHeader.Controls.Add(this.txtSupplier);
            this.pnInputHeader.Controls.Add(this.label1);
            this.pnInputHeader.Controls.Add(this.pnRight);
            this.pnInputHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnInputHeader.Location = new System.Drawing.Point(0, 40);
            this.pnInputHeader.Name = "pnInputHeader";
            this.pnInputHeader.Size = new System.Drawing.Size(1072, 201);
            this.pnInputHeader.TabIndex = 19;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Verdana", 9F);
            this.label7.Location = new System.Drawing.Point(609, 113);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(95, 14);
            this.label7.TabIndex = 8;
            this.label7.Text = "HPP Terakhir :";
            // 
            // txtHppLast
            // 
            this.txtHppLast.Font = new System.Drawing.Font("Verdana", 9F);
            this.txtHppLast.Location = new System.Drawing.Point(612, 131);
            this.txtHppLast.Name = "txtHppLast";
            this.txtHppLast.ReadOnly = true;
            this.txtHppLast.Size = new System.Drawing.Size(90, 22);
            this.txtHppLast.TabIndex = 9;
            this.txtHppLast.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnHapus
            // 
            this.btnHapus.Font = new System.Drawing.Font("Verdana", 9F);
            this.btnHapus.Location = new System.Drawing.Point(93, 161);
            this.btnHapus.Name = "btnHapus";
            this.btnHapus.Size = new System.Drawing.Size(68, 27);
            this.btnHapus.TabIndex = 16;
            this.btnHapus.Text = "Hapus";
            this.btnHapus.UseVisualStyleBackColor = true;
            this.btnHapus.Click += new System.EventHandler(this.btnHapus_Click);
            // 
            // btnTambah
            // 
            this.btnTambah.Font = new System.Drawing.Font("Verdana", 9F);
            this.btnTambah.Location = new System.Drawing.Point(16, 161);
            this.btnTambah.Name = "btnTambah";
            this.btnTambah.Size = new System.Drawing.Size(68, 27);
            this.btnTambah.TabIndex = 15;
            this.btnTambah.Text = "Tambah";
            this.btnTambah.UseVisualStyleBackColor = true;
            this.btnTambah.Click += new System.EventHandler(this.btnTambah_Click);
            // 
            // txtQty
            // 
            this.txtQty.Font = new System.Drawing.Font("Verdana", 9F);
            this.txtQty.Location = new System.Drawing.Point(556, 131);
            this.txtQty.Name = "txtQty";
            this.txtQty.Size = new System.Drawing.Size(48, 22);
            this.txtQty.TabIndex = 14;
            this.txtQty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtQty_KeyDown);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Verdana", 9F);
            this.label6.Location = new System.Drawing.Point(553, 113);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(38, 14);
            this.label6.TabIndex = 13;
            this.label6.Text = "Qty :";
            // 
            // txtNamaBarang
            // 
            this.txtNamaBarang.Font = new System.Drawing.Font("Verdana", 9F);
            this.txtNamaBarang.Location = new System.Drawing.Point(205, 131);
            this.txtNamaBarang.Name = "txtNamaBarang";
            this.txtNamaBarang.ReadOnly = true;
            this.txtNamaBarang.Size = new System.Drawing.Size(344, 22);
            this.txtNamaBarang.TabIndex = 12;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Verdana", 9F);
            this.label5.Location = new System.Drawing.Point(227, 114);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(101, 14);
            this.label5.TabIndex = 11;
            this.label5.Text = "Nama barang :";
            // 
            // btnLookBarang
            // 
            this.btnLookBarang.Font = new System.Drawing.Font("Verdana", 9F);
            this.btnLookBarang.Location = new System.Drawing.Point(153, 130);
            this.btnLookBarang.Name = "btnLookBarang";
            this.btnLookBarang.Size = new System.Drawing.Size(45, 23);
            this.btnLookBarang.TabIndex = 10;
            this.btnLookBarang.Text = "...";
            this.btnLookBarang.UseVisualStyleBackColor = true;
            this.btnLookBarang.Click += new System.EventHandler(this.btnLookBarang_Click);
            // 
            // txtKodeBarang
            // 
            this.txtKodeBarang.Font = new System.Drawing.Font("Verdana", 9F);
            this.txtKodeBarang.Location = new System.Drawing.Point(16, 130);
            this.txtKodeBarang.Name = "txtKodeBarang";
            this.txtKodeBarang.ReadOnly = true;
            this.txtKodeBarang.Size = new System.Drawing.Size(131, 22);
            this.txtKodeBarang.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Verdana", 9F);
            this.label4.Location = new System.Drawing.Point(13, 113);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(97, 14);
            this.label4.TabIndex = 8;
            this.label4.Text = "Kode Barang :";
            // 
            // txtFaktur
            // 
            this.txtFaktur.Font = new System.Drawing.Font("Verdana", 9F);
            this.txtFaktur.Location = new System.Drawing.Point(16, 31);
            this.txtFaktur.Name = "txtFaktur";
            this.txtFaktur.Size = new System.Drawing.Size(255, 22);
            this.txtFaktur.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Verdana", 9F);
            this.label3.Location = new System.Drawing.Point(13, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(76, 14);
            this.label3.TabIndex = 6;
            this.label3.Text = "No Faktur :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Verdana", 9F);
            this.label2.Location = new System.Drawing.Point(486, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 14);
            this.label2.TabIndex = 5;
            this.label2.Text = "Tgl Pembelian :";
            // 
            // dtpPembelian
            // 
            this.dtpPembelian.CustomFormat = "dd-MMM-yyyy";
            this.dtpPembelian.Enabled = false;
            this.dtpPembelian.Font = new System.Drawing.Font("Verdana", 9F);
            this.dtpPembelian.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpPembelian.Location = new System.Drawing.Point(489, 77);
            this.dtpPembelian.Name = "dtpPembelian";
            this.dtpPembelian.Size = new System.Drawing.Size(136, 22);
            this.dtpPembelian.TabIndex = 4;
            // 
            // btnLookSupplier
            // 
            this.btnLookSupplier.Font = new System.Drawing.Font("Verdana", 9F);
            this.btnLookSupplier.Location = new System.Drawing.Point(277, 76);
            this.btnLookSupplier.Name = "btnLookSupplier";
            this.btnLookSupplier.Size = new System.Drawing.Size(45, 23);
            this.btnLookSupplier.TabIndex = 3;
            this.btnLookSupplier.Text = "...";
            this.btnLookSupplier.UseVisualStyleBackColor = true;
            this.btnLookSupplier.Click += new System.EventHandler(this.btnLookSupplier_Click);
            // 
            // txtSupplier
            // 
            this.txtSupplier.Font = new System.Drawing.Font("Verdana", 9F);
            this.txtSupplier.Location = new System.Drawing.Point(16, 76);
            this.txtSupplier.Name = "txtSupplier";
            this.txtSupplier.ReadOnly = true;
            this.txtSupplier.Size = new System.Drawing.Size(255, 22);
            this.txtSupplier.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 9F);
            this.label1.Location = new System.Drawing.Point(13, 59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "Supplier :";
            // 
            // pnRight
            // 
            this.pnRight.Controls.Add(this.groupBox1);
            this.pnRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnRight.Location = new System.Drawing.Point(800, 0);
            this.pnRight.Name = "pnRight";
            this.pnRight.Size = new System.Drawing.Size(272, 201);
            this.pnRight.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Font = new System.Drawing.Font("Verdana", 9F);
            this.groupBox1.Location = new System.Drawing.Point(9, 14);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(251, 174);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Info harga";
            this.groupBox1.Visible = false;
            // 
            // pnFooter
            // 
            this.pnFooter.BackColor = System.Drawing.SystemColors.Info;
            this.pnFooter.Controls.Add(this.btnBaru);
            this.pnFooter.Controls.Add(this.pnTotalBeli);
            this.pnFooter.Controls.Add(this.btnSimpan);
            this.pnFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnFooter.Location = new System.Drawing.Point(0, 541);
            this.pnFooter.Name = "pnFooter";
            this.pnFooter.Size = new System.Drawing.Size(1072, 103);
            this.pnFooter.TabIndex = 20;
            // 
            // btnBaru
            // 
            this.btnBaru.Font = new System.Drawing.Font("Verdana", 9F);
            this.btnBaru.Location = new System.Drawing.Point(15, 14);
            this.btnBaru.Name = "btnBaru";
            this.btnBaru.Size = new System.Drawing.Size(94, 34);
            this.btnBaru.TabIndex = 18;
            this.btnBaru.Text = "Baru";
            this.btnBaru.UseVisualStyleBackColor = true;
            this.btnBaru.Click += new System.EventHandler(this.btnBaru_Click);
            // 
            // pnTotalBeli
            // 
            this.pnTotalBeli.Controls.Add(this.txtTotalPembelian);
            this.pnTotalBeli.Controls.Add(this.label8);
            this.pnTotalBeli.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnTotalBeli.Location = new System.Drawing.Point(761, 0);
            this.pnTotalBeli.Name = "pnTotalBeli";
            this.pnTotalBeli.Size = new System.Drawing.Size(311, 103);
            this.pnTotalBeli.TabIndex = 17;
            // 
            // txtTotalPembelian
            // 
            this.txtTotalPembelian.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold);
            this.txtTotalPembelian.Location = new System.Drawing.Point(176, 11);
            this.txtTotalPembelian.Name = "txtTotalPembelian";
            this.txtTotalPembelian.ReadOnly = true;
            this.txtTotalPembelian.Size = new System.Drawing.Size(128, 27);
            this.txtTotalPembelian.TabIndex = 11;
            this.txtTotalPembelian.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold);
            this.label8.Location = new System.Drawing.Point(18, 14);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(160, 18);
            this.label8.TabIndex = 10;
            this.label8.Text = "Total Pembelian :";
            // 
            // btnSimpan
            // 
            this.btnSimpan.Font = new System.Drawing.Font("Verdana", 9F);
            this.btnSimpan.Location = new System.Drawing.Point(115, 14);
            this.btnSimpan.Name = "btnSimpan";
            this.btnSimpan.Size = new System.Drawing.Size(94, 34);
            this.btnSimpan.TabIndex = 16;
            this.btnSimpan.Text = "Simpan";
            this.btnSimpan.UseVisualStyleBackColor = true;
            this.btnSimpan.Click += new System.EventHandler(this.btnSimpan_Click);
            // 
            // gvData
            // 
            this.gvData.AllowUserToAddRows = false;
            this.gvData.AllowUserToDeleteRows = false;
            this.gvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvData.Location = new System.Drawing.Point(0, 241);
            this.gvData.Name = "gvData";
            this.gvData.Size = new System.Drawing.Size(1072, 300);
            this.gvData.TabIndex = 21;
            this.gvData.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvData_CellValueChanged);
            // 
            // UcxPurchaseAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gvData);
            this.Controls.Add(this.pnFooter);
            this.Controls.Add(this.pnInputHeader);
            this.Controls.Add(this.panelGroup1);
            this.Name = "UcxPurchaseAdd";
            this.Size = new System.Drawing.Size(1072, 644);
            this.Load += new System.EventHandler(this.UcxPurchaseAdd_Load);
            this.pnInputHeader.ResumeLayout(false);
            this.pnInputHeader.PerformLayout();
            this.pnRight.ResumeLayout(false);
            this.pnFooter.ResumeLayout(false);
            this.pnTotalBeli.ResumeLayout(false);
            this.pnTotalBeli.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ControlLibs.Tombol.PanelGroup panelGroup1;
        private System.Windows.Forms.Panel pnInputHeader;
        private System.Windows.Forms.Panel pnFooter;
        private System.Windows.Forms.DataGridView gvData;
        private System.Windows.Forms.Panel pnRight;
        private System.Windows.Forms.Button btnLookSupplier;
        private System.Windows.Forms.TextBox txtSupplier;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtpPembelian;
        private System.Windows.Forms.TextBox txtFaktur;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnLookBarang;
        private System.Windows.Forms.TextBox txtKodeBarang;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtNamaBarang;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtQty;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnHapus;
        private System.Windows.Forms.Button btnTambah;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtHppLast;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnSimpan;
        private System.Windows.Forms.Panel pnTotalBeli;
        private System.Windows.Forms.TextBox txtTotalPembelian;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnBaru;
    }
}
