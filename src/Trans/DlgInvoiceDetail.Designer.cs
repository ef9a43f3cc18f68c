namespace ERPView.Trans
{
    partial class DlgInvoiceDetail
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnHeaderData = new System.Windows.Forms.Panel();
            this.txtSalesman = new System.Windows.Forms.TextBox();
            this.lblSalesman = new System.Windows.Forms.Label();
            this.btnDiscountRev = new System.Windows.Forms.Button();
            this.btnCetakInvoice = new System.Windows.Forms.Button();
            this.txtDueDate = new System.Windows.Forms.TextBox();
            this.txtJmlHariDueDate = new System.Windows.Forms.TextBox();
            this.pnHeaderRight = new System.Windows.Forms.Panel();
            this.lblTotalAmount = new System.Windows.Forms.Label();
            this.txtCustomerData = new System.Windows.Forms.TextBox();
            this.txtInvoiceDate = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabUtama = new System.Windows.Forms.TabControl();
            this.pageItems = new System.Windows.Forms.TabPage();
            this.pageReturSale = new System.Windows.Forms.TabPage();
            this.pagePayment = new System.Windows.Forms.TabPage();
            this.lblCustomer = new System.Windows.Forms.Label();
            this.lblDueDate = new System.Windows.Forms.Label();
            this.pnHeaderData.SuspendLayout();
            this.pnHeaderRight.SuspendLayout();
            this.tabUtama.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnHeaderData
            // 
            this.pnHeaderData.BackColor = System.Drawing.SystemColors.Info;
            this.pnHeaderData.Controls.Add(this.lblDueDate);
            this.pnHeaderData.Controls.Add(this.lblCustomer);
            this.pnHeaderData.Controls.Add(this.txtSalesman);
            this.pnHeaderData.Controls.Add(this.lblSalesman);
            this.pnHeaderData.Controls.Add(this.btnDiscountRev);
            this.pnHeaderData.Controls.Add(this.btnCetakInvoice);
            this.pnHeaderData.Controls.Add(this.txtDueDate);
            this.pnHeaderData.Controls.Add(this.txtJmlHariDueDate);
            this.pnHeaderData.Controls.Add(this.pnHeaderRight);
            this.pnHeaderData.Controls.Add(this.txtCustomerData);
            this.pnHeaderData.Controls.Add(this.txtInvoiceDate);
            this.pnHeaderData.Controls.Add(this.label2);
            this.pnHeaderData.Controls.Add(this.txtInvoiceNo);
            this.pnHeaderData.Controls.Add(this.label1);
            this.pnHeaderData.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnHeaderData.Location = new System.Drawing.Point(3, 3);
            this.pnHeaderData.Name = "pnHeaderData";
            this.pnHeaderData.Size = new System.Drawing.Size(1251, 212);
            this.pnHeaderData.TabIndex = 0;
            // 
            // txtSalesman
            // 
            this.txtSalesman.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSalesman.Location = new System.Drawing.Point(463, 177);
            this.txtSalesman.Name = "txtSalesman";
            this.txtSalesman.ReadOnly = true;
            this.txtSalesman.Size = new System.Drawing.Size(162, 22);
            this.txtSalesman.TabIndex = 14;
            // 
            // lblSalesman
            // 
            this.lblSalesman.AutoSize = true;
            this.lblSalesman.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSalesman.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSalesman.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblSalesman.Location = new System.Drawing.Point(460, 160);
            this.lblSalesman.Name = "lblSalesman";
            this.lblSalesman.Size = new System.Drawing.Size(77, 14);
            this.lblSalesman.TabIndex = 13;
            this.lblSalesman.Text = "Salesman :";
            this.lblSalesman.Click += new System.EventHandler(this.lblSalesman_Click);
            // 
            // btnDiscountRev
            // 
            this.btnDiscountRev.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDiscountRev.Location = new System.Drawing.Point(112, 155);
            this.btnDiscountRev.Name = "btnDiscountRev";
            this.btnDiscountRev.Size = new System.Drawing.Size(82, 44);
            this.btnDiscountRev.TabIndex = 12;
            this.btnDiscountRev.Text = "Revisi Discount";
            this.btnDiscountRev.UseVisualStyleBackColor = true;
            this.btnDiscountRev.Click += new System.EventHandler(this.btnDiscountRev_Click);
            // 
            // btnCetakInvoice
            // 
            this.btnCetakInvoice.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCetakInvoice.Location = new System.Drawing.Point(18, 155);
            this.btnCetakInvoice.Name = "btnCetakInvoice";
            this.btnCetakInvoice.Size = new System.Drawing.Size(86, 44);
            this.btnCetakInvoice.TabIndex = 11;
            this.btnCetakInvoice.Text = "Cetak Invoice";
            this.btnCetakInvoice.UseVisualStyleBackColor = true;
            this.btnCetakInvoice.Click += new System.EventHandler(this.btnCetakInvoice_Click);
            // 
            // txtDueDate
            // 
            this.txtDueDate.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDueDate.Location = new System.Drawing.Point(463, 34);
            this.txtDueDate.Name = "txtDueDate";
            this.txtDueDate.ReadOnly = true;
            this.txtDueDate.Size = new System.Drawing.Size(162, 22);
            this.txtDueDate.TabIndex = 10;
            // 
            // txtJmlHariDueDate
            // 
            this.txtJmlHariDueDate.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtJmlHariDueDate.Location = new System.Drawing.Point(367, 34);
            this.txtJmlHariDueDate.Name = "txtJmlHariDueDate";
            this.txtJmlHariDueDate.ReadOnly = true;
            this.txtJmlHariDueDate.Size = new System.Drawing.Size(90, 22);
            this.txtJmlHariDueDate.TabIndex = 10;
            // 
            // pnHeaderRight
            // 
            this.pnHeaderRight.BackColor = System.Drawing.Color.Ivory;
            this.pnHeaderRight.Controls.Add(this.lblTotalAmount);
            this.pnHeaderRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnHeaderRight.Location = new System.Drawing.Point(917, 0);
            this.pnHeaderRight.Name = "pnHeaderRight";
            this.pnHeaderRight.Size = new System.Drawing.Size(334, 212);
            this.pnHeaderRight.TabIndex = 9;
            // 
            // lblTotalAmount
            // 
            this.lblTotalAmount.AutoSize = true;
            this.lblTotalAmount.Font = new System.Drawing.Font("Courier New", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalAmount.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblTotalAmount.Location = new System.Drawing.Point(36, 17);
            this.lblTotalAmount.Name = "lblTotalAmount";
            this.lblTotalAmount.Size = new System.Drawing.Size(144, 17);
            this.lblTotalAmount.TabIndex = 11;
            this.lblTotalAmount.Text = "LABEL INFO AMOUNT";
            // 
            // txtCustomerData
            // 
            this.txtCustomerData.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCustomerData.Location = new System.Drawing.Point(19, 81);
            this.txtCustomerData.Multiline = true;
            this.txtCustomerData.Name = "txtCustomerData";
            this.txtCustomerData.ReadOnly = true;
            this.txtCustomerData.Size = new System.Drawing.Size(606, 68);
            this.txtCustomerData.TabIndex = 8;
            // 
            // txtInvoiceDate
            // 
            this.txtInvoiceDate.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInvoiceDate.Location = new System.Drawing.Point(187, 34);
            this.txtInvoiceDate.Name = "txtInvoiceDate";
            this.txtInvoiceDate.ReadOnly = true;
            this.txtInvoiceDate.Size = new System.Drawing.Size(162, 22);
            this.txtInvoiceDate.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(184, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 14);
            this.label2.TabIndex = 5;
            this.label2.Text = "Tgl Invoice :";
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInvoiceNo.Location = new System.Drawing.Point(19, 34);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.ReadOnly = true;
            this.txtInvoiceNo.Size = new System.Drawing.Size(162, 22);
            this.txtInvoiceNo.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(16, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "No Invoice :";
            // 
            // tabUtama
            // 
            this.tabUtama.Controls.Add(this.pageItems);
            this.tabUtama.Controls.Add(this.pageReturSale);
            this.tabUtama.Controls.Add(this.pagePayment);
            this.tabUtama.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabUtama.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabUtama.Location = new System.Drawing.Point(3, 215);
            this.tabUtama.Name = "tabUtama";
            this.tabUtama.SelectedIndex = 0;
            this.tabUtama.Size = new System.Drawing.Size(1251, 430);
            this.tabUtama.TabIndex = 1;
            // 
            // pageItems
            // 
            this.pageItems.Location = new System.Drawing.Point(4, 23);
            this.pageItems.Name = "pageItems";
            this.pageItems.Padding = new System.Windows.Forms.Padding(3);
            this.pageItems.Size = new System.Drawing.Size(1243, 403);
            this.pageItems.TabIndex = 0;
            this.pageItems.Text = "Items";
            this.pageItems.UseVisualStyleBackColor = true;
            // 
            // pageReturSale
            // 
            this.pageReturSale.Location = new System.Drawing.Point(4, 23);
            this.pageReturSale.Name = "pageReturSale";
            this.pageReturSale.Padding = new System.Windows.Forms.Padding(3);
            this.pageReturSale.Size = new System.Drawing.Size(1243, 403);
            this.pageReturSale.TabIndex = 1;
            this.pageReturSale.Text = "Retur";
            this.pageReturSale.UseVisualStyleBackColor = true;
            // 
            // pagePayment
            // 
            this.pagePayment.Location = new System.Drawing.Point(4, 23);
            this.pagePayment.Name = "pagePayment";
            this.pagePayment.Padding = new System.Windows.Forms.Padding(3);
            this.pagePayment.Size = new System.Drawing.Size(1243, 403);
            this.pagePayment.TabIndex = 3;
            this.pagePayment.Text = "Pembayaran";
            this.pagePayment.UseVisualStyleBackColor = true;
            // 
            // lblCustomer
            // 
            this.lblCustomer.AutoSize = true;
            this.lblCustomer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCustomer.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCustomer.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblCustomer.Location = new System.Drawing.Point(16, 64);
            this.lblCustomer.Name = "lblCustomer";
            this.lblCustomer.Size = new System.Drawing.Size(77, 14);
            this.lblCustomer.TabIndex = 15;
            this.lblCustomer.Text = "Customer :";
            this.lblCustomer.Click += new System.EventHandler(this.lblCustomer_Click);
            // 
            // lblDueDate
            // 
            this.lblDueDate.AutoSize = true;
            this.lblDueDate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDueDate.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDueDate.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblDueDate.Location = new System.Drawing.Point(364, 17);
            this.lblDueDate.Name = "lblDueDate";
            this.lblDueDate.Size = new System.Drawing.Size(122, 14);
            this.lblDueDate.TabIndex = 16;
            this.lblDueDate.Text = "N-Hari Jth Tempo :";
            this.lblDueDate.Click += new System.EventHandler(this.lblDueDate_Click);
            // 
            // DlgInvoiceDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1257, 648);
            this.Controls.Add(this.tabUtama);
            this.Controls.Add(this.pnHeaderData);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DlgInvoiceDetail";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Text = "Invoice";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.DlgInvoiceDetail_Load);
            this.pnHeaderData.ResumeLayout(false);
            this.pnHeaderData.PerformLayout();
            this.pnHeaderRight.ResumeLayout(false);
            this.pnHeaderRight.PerformLayout();
            this.tabUtama.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnHeaderData;
        private System.Windows.Forms.TabControl tabUtama;
        private System.Windows.Forms.TabPage pageItems;
        private System.Windows.Forms.TabPage pageReturSale;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage pagePayment;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtInvoiceDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtCustomerData;
        private System.Windows.Forms.TextBox txtDueDate;
        private System.Windows.Forms.TextBox txtJmlHariDueDate;
        private System.Windows.Forms.Panel pnHeaderRight;
        private System.Windows.Forms.Label lblTotalAmount;
        private System.Windows.Forms.Button btnCetakInvoice;
        private System.Windows.Forms.Button btnDiscountRev;
        private System.Windows.Forms.TextBox txtSalesman;
        private System.Windows.Forms.Label lblSalesman;
        private System.Windows.Forms.Label lblCustomer;
        private System.Windows.Forms.Label lblDueDate;

    }
}
