/*
 * Shows how much an invoice was overpaid and, on confirmation, asks PaymentService to move that
 * amount into the customer's balance. The caller sets invData with SaleId and InvoiceId. On Load
 * the label is built from a fresh read of the invoice by SaleId. The refund call sends only
 * InvoiceId and the current user. A non-empty RetMsg is shown and keeps the dialog open; success
 * sets DialogResult to OK.
 */
namespace ERPView.Trans
{
    using ERPService.Entity;
    using ERPService.Service;
    using ERPService.Utils;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Puts the overpayment of an invoice (invData) back into the customer's balance.
    /// </summary>
    public class DlgInvRefund : Form
    {
        private Button btnProses;
        private Label lblInfo;

        public Invoice invData;

        public DlgInvRefund()
        {
            this.lblInfo = new Label();
            this.btnProses = new Button();
            base.SuspendLayout();
            this.lblInfo.Location = new Point(16, 16);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(330, 60);
            this.btnProses.Location = new Point(16, 84);
            this.btnProses.Name = "btnProses";
            this.btnProses.Size = new Size(160, 28);
            this.btnProses.Text = "Kembalikan ke Saldo";
            this.btnProses.Click += new EventHandler(this.btnProses_Click);
            this.BackColor = Color.FromArgb(229, 229, 232);
            base.ClientSize = new Size(360, 126);
            base.Controls.Add(this.btnProses);
            base.Controls.Add(this.lblInfo);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "DlgInvRefund";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Refund ke Saldo";
            base.Load += new EventHandler(this.DlgInvRefund_Load);
            base.ResumeLayout(false);
        }

        private void DlgInvRefund_Load(object sender, EventArgs e)
        {
            Invoice inv = new SaleService().InvoiceDataBySaleId(this.invData.SaleId);
            // A negative InvoiceBalance means more was paid than owed, and negating it gives the
            // excess; for example, -250000 is shown as 250000 with group separators. Max turns any
            // positive balance into 0.
            this.lblInfo.Text = string.Format("Invoice : {0}\nKelebihan bayar : Rp {1:#,##0}", inv.SaleCode, Math.Max(0, -inv.InvoiceBalance));
        }

        private void btnProses_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Kelebihan bayar akan dikembalikan ke saldo pelanggan, Anda Yakin ?", "Konfirmasi", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                return;
            // The amount shown on screen is not sent; only the invoice id and the creating user go
            // to the service.
            ResultValue ret = new PaymentService().PaymentRefund(new Invoice { InvoiceId = this.invData.InvoiceId, CreateBy = SessionInfo.user.Id });
            if (ret.RetMsg != string.Empty)
            {
                MessageBox.Show(ret.RetMsg, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            MessageBox.Show("Kelebihan bayar berhasil dikembalikan ke saldo pelanggan", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Information);
            base.DialogResult = DialogResult.OK;
        }
    }
}
