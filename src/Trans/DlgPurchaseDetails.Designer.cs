namespace ERPView.Trans
{
    partial class DlgPurchaseDetails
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

        #region Windows Form Designer generated code

        private System.Windows.Forms.Panel pnHeader;
        private System.Windows.Forms.DataGridView gvData;
        private System.Windows.Forms.TextBox txtHeaderInfo;
        private System.Windows.Forms.Button btnCetak;
        private System.Windows.Forms.Button btnChangeSupplier;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnHeader = new System.Windows.Forms.Panel();
            this.btnCetak = new System.Windows.Forms.Button();
            this.txtHeaderInfo = new System.Windows.Forms.TextBox();
            this.gvData = new System.Windows.Forms.DataGridView();
            this.btnChangeSupplier = new System.Windows.Forms.Button();
            this.pnHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).BeginInit();
            this.SuspendLayout();
            // 
            // pnHeader
            // 
            this.pnHeader.Controls.Add(this.btnChangeSupplier);
            this.pnHeader.Controls.Add(this.btnCetak);
            this.pnHeader.Controls.Add(this.txtHeaderInfo);
            this.pnHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnHeader.Location = new System.Drawing.Point(0, 0);
            this.pnHeader.Name = "pnHeader";
            this.pnHeader.Size = new System.Drawing.Size(761, 100);
            this.pnHeader.TabIndex = 1;
            // 
            // btnCetak
            // 
            this.btnCetak.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCetak.Location = new System.Drawing.Point(410, 12);
            this.btnCetak.Name = "btnCetak";
            this.btnCetak.Size = new System.Drawing.Size(107, 31);
            this.btnCetak.TabIndex = 1;
            this.btnCetak.Text = "Cetak";
            this.btnCetak.UseVisualStyleBackColor = true;
            this.btnCetak.Click += new System.EventHandler(this.btnCetak_Click);
            // 
            // txtHeaderInfo
            // 
            this.txtHeaderInfo.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtHeaderInfo.Location = new System.Drawing.Point(8, 8);
            this.txtHeaderInfo.Multiline = true;
            this.txtHeaderInfo.Name = "txtHeaderInfo";
            this.txtHeaderInfo.ReadOnly = true;
            this.txtHeaderInfo.Size = new System.Drawing.Size(396, 81);
            this.txtHeaderInfo.TabIndex = 0;
            // 
            // gvData
            // 
            this.gvData.AllowUserToAddRows = false;
            this.gvData.AllowUserToDeleteRows = false;
            this.gvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvData.Location = new System.Drawing.Point(0, 100);
            this.gvData.Name = "gvData";
            this.gvData.ReadOnly = true;
            this.gvData.Size = new System.Drawing.Size(761, 391);
            this.gvData.TabIndex = 0;
            // 
            // btnChangeSupplier
            // 
            this.btnChangeSupplier.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnChangeSupplier.Location = new System.Drawing.Point(410, 49);
            this.btnChangeSupplier.Name = "btnChangeSupplier";
            this.btnChangeSupplier.Size = new System.Drawing.Size(107, 31);
            this.btnChangeSupplier.TabIndex = 2;
            this.btnChangeSupplier.Text = "Ubah Supplier";
            this.btnChangeSupplier.UseVisualStyleBackColor = true;
            this.btnChangeSupplier.Click += new System.EventHandler(this.btnChangeSupplier_Click);
            // 
            // DlgPurchaseDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(761, 491);
            this.Controls.Add(this.gvData);
            this.Controls.Add(this.pnHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "DlgPurchaseDetails";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Detail Pembelian";
            this.Load += new System.EventHandler(this.DlgPurchaseDetails_Load);
            this.pnHeader.ResumeLayout(false);
            this.pnHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
