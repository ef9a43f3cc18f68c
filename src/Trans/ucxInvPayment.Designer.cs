namespace ERPView.Trans
{
    partial class ucxInvPayment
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucxInvPayment));
            this.toolButton = new System.Windows.Forms.ToolStrip();
            this.tbBayar = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbHapus = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.gvData = new System.Windows.Forms.DataGridView();
            this.tbRefundToBalance = new System.Windows.Forms.ToolStripButton();
            this.toolButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).BeginInit();
            this.SuspendLayout();
            // 
            // toolButton
            // 
            this.toolButton.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolButton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbBayar,
            this.toolStripSeparator1,
            this.tbRefundToBalance,
            this.toolStripSeparator2,
            this.tbHapus});
            this.toolButton.Location = new System.Drawing.Point(3, 3);
            this.toolButton.Name = "toolButton";
            this.toolButton.Size = new System.Drawing.Size(632, 38);
            this.toolButton.TabIndex = 22;
            this.toolButton.Text = "toolStrip1";
            // 
            // tbBayar
            // 
            this.tbBayar.Image = ((System.Drawing.Image)(resources.GetObject("tbBayar.Image")));
            this.tbBayar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbBayar.Name = "tbBayar";
            this.tbBayar.Size = new System.Drawing.Size(40, 35);
            this.tbBayar.Text = "Bayar";
            this.tbBayar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbBayar.Click += new System.EventHandler(this.tbBayar_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 38);
            // 
            // tbHapus
            // 
            this.tbHapus.Image = ((System.Drawing.Image)(resources.GetObject("tbHapus.Image")));
            this.tbHapus.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbHapus.Name = "tbHapus";
            this.tbHapus.Size = new System.Drawing.Size(45, 35);
            this.tbHapus.Text = "Hapus";
            this.tbHapus.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbHapus.Click += new System.EventHandler(this.tbHapus_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 38);
            // 
            // gvData
            // 
            this.gvData.AllowUserToAddRows = false;
            this.gvData.AllowUserToDeleteRows = false;
            this.gvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvData.Location = new System.Drawing.Point(3, 41);
            this.gvData.Name = "gvData";
            this.gvData.ReadOnly = true;
            this.gvData.Size = new System.Drawing.Size(632, 483);
            this.gvData.TabIndex = 23;
            // 
            // tbRefundToBalance
            // 
            this.tbRefundToBalance.Image = ((System.Drawing.Image)(resources.GetObject("tbRefundToBalance.Image")));
            this.tbRefundToBalance.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbRefundToBalance.Name = "tbRefundToBalance";
            this.tbRefundToBalance.Size = new System.Drawing.Size(95, 35);
            this.tbRefundToBalance.Text = "Refund-Balance";
            this.tbRefundToBalance.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbRefundToBalance.Click += new System.EventHandler(this.tbRefundToBalance_Click);
            // 
            // ucxInvPayment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gvData);
            this.Controls.Add(this.toolButton);
            this.Name = "ucxInvPayment";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(638, 527);
            this.Load += new System.EventHandler(this.ucxInvPayment_Load);
            this.toolButton.ResumeLayout(false);
            this.toolButton.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolButton;
        private System.Windows.Forms.ToolStripButton tbBayar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tbHapus;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.DataGridView gvData;
        private System.Windows.Forms.ToolStripButton tbRefundToBalance;
    }
}
