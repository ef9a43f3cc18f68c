/*
 * Shows the payments of one invoice in a read-only grid and lets the user add a payment, refund to
 * balance, or delete a payment. invData must be set before the control loads, and parentForm
 * before any change succeeds. LoadDataDetail fetches the payments for invData.InvoiceId through
 * PaymentService and restyles the grid from FidArray. Each successful change reloads this grid and
 * then calls parentForm.LoadHeaderInfo, so the owning dialog's header stays in step.
 */
using ControlLibs.Utils;
using ERPService.Entity;
using ERPService.Service;
using ERPService.Utils;
using System;
using System.Data;
using System.Windows.Forms;

namespace ERPView.Trans
{
    public partial class ucxInvPayment : UserControl
    {
        public DlgInvoiceDetail parentForm;
        public Invoice invData ;
        public AccessControl acl;

        private SaleService _saleSrv;
        private PaymentService _paySrv;
        private DataTable dtItems;
        /// <summary>
        /// Each row gives the field name, the header text and a value for GridStyle.SetStyleGrid;
        /// payment_id and invoice_id carry 0.
        /// </summary>
        object[,] FidArray = new object[,]{
                {"payment_id","Id",0},
                {"payment_no","No Pembayaran",100},
                {"invoice_id","Inv ID",0},
                {"payment_date","Tgl Bayar",100},
                {"create_at","Tgl Input",130},
                {"pay_method_desc","Cara Bayar",150},
                {"pay_amount","Jml Bayar",100}
            };

        public ucxInvPayment()
        {
            InitializeComponent();
        }

        private void ucxInvPayment_Load(object sender, EventArgs e)
        {
            LoadDataDetail();
        }

        public void LoadDataDetail()
        {
            // The toolbar style and icons are applied again on every reload, not only the first.
            // The refund button is widened to 100 after its icon is set.
            ModUtils.SetToolBarMenuStyle(toolButton);
            tbBayar.Image = MyResource.GetImageByName("cash");
            tbRefundToBalance.Image = MyResource.GetImageByName("deposit"); 
            tbHapus.Image = MyResource.GetImageByName("delete");
            tbRefundToBalance.Width = 100;

            _paySrv = new PaymentService();
            // The lookup uses only the invoice id; a null invData throws here before anything is
            // bound.
            dtItems = _paySrv.PaymentListByInvoiceId(invData.InvoiceId);
            _paySrv = null;
            gvData.DataSource = dtItems;
            GridStyle.SetStyleGrid(gvData, dtItems, FidArray);
        }

        private void tbBayar_Click(object sender, EventArgs e)
        {
            // The payment and refund dialogs both receive the same invData and trigger the same
            // two refreshes on OK. Each is disposed whatever its result.
            DlgInvPaymentAdd _payFrm = new DlgInvPaymentAdd();
            _payFrm.invData = this.invData;
            if (_payFrm.ShowDialog() == DialogResult.OK)
            { 
                LoadDataDetail();
                parentForm.LoadHeaderInfo();
            }
            _payFrm.Dispose();
            _payFrm = null;
            
        }

        private void tbHapus_Click(object sender, EventArgs e)
        {
            // With an unbound grid or no payments, the click is ignored silently.
            if (gvData.DataSource == null)
            {
                return;
            }

            if (dtItems.Rows.Count == 0)
            {
                return;
            }

            if (gvData.CurrentRow == null)
            {
                MessageBox.Show("Pilih Pembayaran yang akan di hapus !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Payment _pay = new Payment();
            _pay.PayRefNo = gvData.CurrentRow.Cells["payment_no"].Value.ToString();
            // A reason is requested first. An empty or blank reply, which is also what Cancel
            // returns, stops the delete before the confirmation appears.
            _pay.Remarks = Microsoft.VisualBasic.Interaction.InputBox("Masukkan alasan hapus pembayaran !", "Hapus Pembayaran", string.Empty, 100, 100);
            if (_pay.Remarks.Trim() == string.Empty)
            {
                MessageBox.Show("Alasan hapus harus di isi !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (MessageBox.Show(string.Format("Pembayaran: '{0}' akan di hapus, anda Yakin ?", _pay.PayRefNo), 
                "Konfirmasi", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                return;
            }

            //Data Pembayaran
            _pay.PaymentId = ModUtils.GetFieldForLong(gvData.CurrentRow.Cells["payment_id"].Value);
            _pay.InvoiceId = invData.InvoiceId;
            _pay.CreateBy = SessionInfo.user.Id;

            this.Cursor = Cursors.AppStarting;
            _paySrv = new PaymentService();
            string msg = _paySrv.PaymentDelete(_pay);
            _paySrv = null;
            this.Cursor = Cursors.Default;
            // PaymentDelete returns blank text on success. Any other text is shown, and both
            // refreshes are skipped.
            if (msg.Trim() != string.Empty)
            {
                MessageBox.Show(msg, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                MessageBox.Show(string.Format("Pembayaran berhasil di hapus"), "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Information);
                LoadDataDetail();
                parentForm.LoadHeaderInfo();
            }
        }

        private void tbRefundToBalance_Click(object sender, EventArgs e)
        {

            DlgInvRefund _payFrm = new DlgInvRefund();
            _payFrm.invData = this.invData;
            if (_payFrm.ShowDialog() == DialogResult.OK)
            {
                LoadDataDetail();
                parentForm.LoadHeaderInfo();
            }
            _payFrm.Dispose();
            _payFrm = null;
        }


    }
}
