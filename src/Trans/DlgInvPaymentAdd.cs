/*
 * Records one payment against an invoice passed in through invData. On load it fills the
 * payment-method list from PaymentService, shows the invoice code, and shows the customer's
 * balance from CustomerService. Saving validates the form, asks for confirmation, builds a Payment
 * from the invoice, the inputs and the session user, and sends it to PaymentService.PaymentAdd. A
 * non-empty RetMsg keeps the dialog open; otherwise it closes with DialogResult.OK.
 */
namespace ERPView.Trans
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using ERPService.Entity;
    using ERPService.Service;
    using ERPService.Utils;
    using ControlLibs.Utils;


    public class DlgInvPaymentAdd : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
         private System.ComponentModel.IContainer components = null;
        private Button btnSimpan;
        private Label label1;
        private TextBox txtJmlBayar;
        private ComboBox cmbPayMethod;
        private DateTimePicker dtpPayment;
        private Label label2;
        private TextBox txtInvoiceNo;
        private Label label3;
        private Label label4;
        private TextBox txtRemarks;
        private Label label5;
        private Label lblSaldoInfo;
        /// <summary>
        /// Must be set, together with its custData, before the dialog is shown; both Load and save
        /// read from it.
        /// </summary>
        public Invoice invData;

        private PaymentService _paySrv;
        private CustomerService _custSrv;
        /// <summary>
        /// Built fresh on each save attempt that passes validation and confirmation.
        /// </summary>
        private Payment payData;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSimpan = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtJmlBayar = new System.Windows.Forms.TextBox();
            this.cmbPayMethod = new System.Windows.Forms.ComboBox();
            this.dtpPayment = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lblSaldoInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnSimpan
            // 
            this.btnSimpan.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSimpan.Location = new System.Drawing.Point(16, 270);
            this.btnSimpan.Name = "btnSimpan";
            this.btnSimpan.Size = new System.Drawing.Size(95, 26);
            this.btnSimpan.TabIndex = 4;
            this.btnSimpan.Text = "Simpan";
            this.btnSimpan.UseVisualStyleBackColor = true;
            this.btnSimpan.Click += new System.EventHandler(this.btnSimpan_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(13, 157);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(105, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "Jml Bayar (Rp) :";
            // 
            // txtJmlBayar
            // 
            this.txtJmlBayar.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtJmlBayar.Location = new System.Drawing.Point(16, 174);
            this.txtJmlBayar.Name = "txtJmlBayar";
            this.txtJmlBayar.Size = new System.Drawing.Size(304, 22);
            this.txtJmlBayar.TabIndex = 2;
            this.txtJmlBayar.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtJmlBayar_KeyPress);
            // 
            // cmbPayMethod
            // 
            this.cmbPayMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPayMethod.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbPayMethod.FormattingEnabled = true;
            this.cmbPayMethod.Location = new System.Drawing.Point(16, 86);
            this.cmbPayMethod.Name = "cmbPayMethod";
            this.cmbPayMethod.Size = new System.Drawing.Size(304, 22);
            this.cmbPayMethod.TabIndex = 1;
            // 
            // dtpPayment
            // 
            this.dtpPayment.CustomFormat = "dd/MM/yyyy";
            this.dtpPayment.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpPayment.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpPayment.Location = new System.Drawing.Point(196, 32);
            this.dtpPayment.Name = "dtpPayment";
            this.dtpPayment.Size = new System.Drawing.Size(124, 22);
            this.dtpPayment.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(13, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 14);
            this.label2.TabIndex = 5;
            this.label2.Text = "No Invoice :";
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInvoiceNo.Location = new System.Drawing.Point(16, 32);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.ReadOnly = true;
            this.txtInvoiceNo.Size = new System.Drawing.Size(162, 22);
            this.txtInvoiceNo.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(193, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(73, 14);
            this.label3.TabIndex = 7;
            this.label3.Text = "Tgl Bayar :";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(13, 69);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(86, 14);
            this.label4.TabIndex = 8;
            this.label4.Text = "Cara Bayar :";
            // 
            // txtRemarks
            // 
            this.txtRemarks.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRemarks.Location = new System.Drawing.Point(16, 231);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(304, 22);
            this.txtRemarks.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(13, 214);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 14);
            this.label5.TabIndex = 9;
            this.label5.Text = "Keterangan :";
            // 
            // lblSaldoInfo
            // 
            this.lblSaldoInfo.AutoSize = true;
            this.lblSaldoInfo.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSaldoInfo.Location = new System.Drawing.Point(17, 117);
            this.lblSaldoInfo.Name = "lblSaldoInfo";
            this.lblSaldoInfo.Size = new System.Drawing.Size(122, 14);
            this.lblSaldoInfo.TabIndex = 11;
            this.lblSaldoInfo.Text = "Saldo Pelanggan :";
            // 
            // DlgInvPaymentAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(348, 318);
            this.Controls.Add(this.lblSaldoInfo);
            this.Controls.Add(this.txtRemarks);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtInvoiceNo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtpPayment);
            this.Controls.Add(this.cmbPayMethod);
            this.Controls.Add(this.txtJmlBayar);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSimpan);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "DlgInvPaymentAdd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pembayaran Invoice";
            this.Load += new System.EventHandler(this.DlgInvPaymentAdd_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public DlgInvPaymentAdd()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        private void DlgInvPaymentAdd_Load(object sender, EventArgs e)
        {
            _paySrv = new PaymentService();
            var dt = _paySrv.GetPaymentMethodList();
            _paySrv = null;
            this.cmbPayMethod.DataSource = dt;
            // The pay_method_code column is what SelectedValue returns when the payment is saved.
            this.cmbPayMethod.ValueMember = "pay_method_code";
            this.cmbPayMethod.DisplayMember = "pay_method_desc";
            this.txtInvoiceNo.Text = this.invData.SaleCode;

            //LOAD CUSTOMER DETAIL
            _custSrv = new CustomerService();
            dt = _custSrv.CustomerDetailById(invData.custData.CustomerId);
            _custSrv = null;
            // When the customer lookup returns no row, the label keeps its designer text. The
            // balance is formatted with grouping and no decimals, so 1500000 shows as Rp 1,500,000
            // under a culture that groups with commas.
            if (dt.Rows.Count > 0)
            {
                this.lblSaldoInfo.Text = string.Format("Saldo Pelanggan: Rp {0}", dt.Rows[0]["saldo_balance"].GetFieldForNum().ToString("#,##0"));
            }
        }

        private void txtJmlBayar_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Typed characters other than digits are dropped; control characters such as backspace
            // still pass.
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }

        /// <summary>
        /// Returns the first error message, or an empty string when the form is valid; the payment
        /// method is checked before the amount.
        /// </summary>
        private string ValidateForm()
        {
            // Index 0, the first entry of the bound list, counts as no method chosen.
            if (this.cmbPayMethod.SelectedIndex == 0)
                return "Pilih cara bayar !";

            if (this.txtJmlBayar.Text.GetFieldForNum() <= 0)
                return "Nilai pembayaran tidak valid !";
            else
                return string.Empty;
        }

        private void btnSimpan_Click(object sender, EventArgs e)
        {
            var err = this.ValidateForm();
            if (err.Trim() != string.Empty)
            {
                MessageBox.Show(err, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (MessageBox.Show(string.Format("Pembayaran akan di simpan, anda Yakin ?"), "Konfirmasi", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                return;

            //SIMPAN DATA
            payData = new Payment();
            payData.InvoiceId = invData.InvoiceId;
            payData.CustomerId = invData.custData.CustomerId;
            // The date is sent as text in yyyy-MM-dd form, with no time part.
            payData.PayDate = this.dtpPayment.Value.ToString("yyyy-MM-dd");
            payData.PayGroup = "MX"; //SALES
            payData.PayMethodTypeCode = this.cmbPayMethod.SelectedValue.ToString();
            // Parsed again with the same helper ValidateForm used, so it is above zero here.
            payData.Amount = this.txtJmlBayar.Text.GetFieldForNum();
            payData.Remarks = this.txtRemarks.Text.Trim();
            payData.NamaPembayar = invData.custData.Name;
            // Needs SessionInfo.user to be set by a prior login.
            payData.CreateBy = SessionInfo.user.Id;

            this.Cursor = Cursors.AppStarting;
            _paySrv = new PaymentService();
            var ret = _paySrv.PaymentAdd(payData);
            _paySrv = null;
            this.Cursor = Cursors.Default;
            // A non-empty RetMsg is treated as failure: the message is shown and the dialog stays
            // open for another try.
            if (ret.RetMsg.Trim() != string.Empty)
            {
                MessageBox.Show(ret.RetMsg, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            MessageBox.Show(string.Format("Pembayaran berhasil di simpan"), "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // OK tells the caller that a payment was stored.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
    }

}
