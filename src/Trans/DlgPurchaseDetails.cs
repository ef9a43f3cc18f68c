/*
 * Shows one purchase's item lines and header, lets the user print them as an invoice report, and
 * lets the user move the purchase to another supplier. The caller must set pm before the form
 * loads, because Load reads its id and header fields. Load fetches the items through
 * PurchaseService, binds them to the grid styled by fidArray, and fills the read-only header box.
 * A supplier change needs a lookup pick, a non-blank reason and a confirmation. It then hands an
 * audit entry and a change record to PurchaseService, updates pm and reruns Load to refresh the
 * view.
 */
using ControlLibs.Utils;
using ERPService.Entity;
using ERPService.Service;
using ERPService.Utils;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace ERPView.Trans
{
    public partial class DlgPurchaseDetails : Form
    {
        public PurchaseMaster pm;

        private PurchaseService _purchSrv;
        private AccessService _accSrv;
        private DataTable dtItems;
        private object[,] fidArray;

        public DlgPurchaseDetails()
        {
            // Each row gives the data column name, its grid header text and its width, which
            // GridStyle.SetStyleGrid applies at load; product_id gets width 0.
            this.fidArray = new object[6, 3]
            {
                {"product_id", "Id", 0},
                {"product_sku", "Kode Barang", 100},
                {"product_name", "Nama Barang",  300},
                {"qty", "Qty",  70},
                {"unit_cost", "@Hrg Beli", 120},
                {"total_cost", "Total",  120},
            };

            InitializeComponent();
        }

        private void DlgPurchaseDetails_Load(object sender, EventArgs e)
        {
            _purchSrv = new PurchaseService();
            // pm must already be assigned; a null pm throws here before anything is shown.
            dtItems = _purchSrv.PurchaseDetailListByPurchaseId(pm.PurchaseId);
            _purchSrv = null;

            gvData.DataSource = dtItems;
            GridStyle.SetStyleGrid(gvData, dtItems, fidArray);

            // header :
            StringBuilder sbHeader = new StringBuilder();
            sbHeader.AppendLine(string.Format("No Pembelian  : {0}", pm.PurchaseNo));
            sbHeader.AppendLine(string.Format("Tgl Pembelian : {0}", pm.PurchaseDate));
            sbHeader.AppendLine(string.Format("Supplier      : {0}", pm.SupplierName));

            txtHeaderInfo.Text = sbHeader.ToString();
        }

        private void btnCetak_Click(object sender, EventArgs e)
        {
            RptPurchaseFaktur dlg = new RptPurchaseFaktur();
            // The report dialog gets this form's item table and purchase before it is shown
            // modally; after it closes, its report object and then the dialog itself are disposed.
            dlg.dtItems = this.dtItems;
            dlg.pm = this.pm;

            dlg.ShowDialog();

            dlg.rpt.Dispose();
            dlg.rpt = null;
            dlg.Dispose();
            dlg = null;
        }

        private void btnChangeSupplier_Click(object sender, EventArgs e)
        {
            DlgLookUp dlg = new DlgLookUp();
            _purchSrv = new PurchaseService();
            dlg.dt = _purchSrv.SupplierList();
            _purchSrv = null;

            // header :
            object[,] fidArray = new object[3, 3]
             {
                {"supplier_id", "Id", 0},
                {"supplier_name", "Nama",  150},
                {"supplier_address", "Alamat", 200},
             };

            dlg.Fields = new string[] { "supplier_name", "supplier_address" };
            dlg.KeyField = "supplier_id";
            dlg.FidArray = fidArray;
            dlg.Width = 350;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string alasan = string.Empty;
                // InputBox returns an empty string when cancelled, so cancelling and entering only
                // spaces both end at the message below.
                alasan = Interaction.InputBox("Masukkan alasan ubah supplier ?", "Alasan", "", -1, -1);
                if (alasan.Trim() == string.Empty)
                {
                    MessageBox.Show("Alasan tidak boleh kosong !");
                    dlg.Dispose();
                    return;
                }

                // Choosing Cancel here disposes the lookup and leaves the purchase unchanged.
                if (MessageBox.Show(string.Format("Supplier akan diubah ke : '{0}' , Anda yakin ?",
                    dlg.ReturnRow["supplier_name"].ToString()),
                    "Konfirmasi", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    dlg.Dispose();
                    return;
                }
                this.Cursor = Cursors.AppStarting;

                AuditLog al = new AuditLog();
                al.LogTypeCode = "CHSPL";
                SupplierChangePurchase obj = new SupplierChangePurchase();
                obj.trx_id = pm.PurchaseId;
                obj.from_supplier_id = pm.SupplierId;
                obj.from_supplier_name = pm.SupplierName;
                obj.to_supplier_id = ModUtils.GetFieldForInt(dlg.ReturnRow["supplier_id"]);
                obj.to_supplier_name = dlg.ReturnRow["supplier_name"].ToString();
                // The reason becomes "updateBy:<login>, <typed text>" and passes through
                // CleanSQLInjectStr; obj is serialized only after it is complete, so the audit
                // content matches the change record.
                obj.reason = Utils.StringUtils.CleanSQLInjectStr(string.Format("updateBy:{0}, {1}", SessionInfo.user.Login, alasan));
                al.ContentLog = JsonConvert.SerializeObject(obj);

                _purchSrv = new PurchaseService();
                _purchSrv.SupplierChangeTrans(al, obj);
                _purchSrv = null;

                this.Cursor = Cursors.Default;
                MessageBox.Show("Data supplier berhasil di update", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // pm is updated only after SupplierChangeTrans returns, so the refreshed header
                // shows the new supplier.
                pm.SupplierId = obj.to_supplier_id;
                pm.SupplierName = obj.to_supplier_name;

                // Rerunning Load fetches the items again and rebuilds the header text from the
                // updated pm.
                DlgPurchaseDetails_Load(sender, e);
            }

            dlg.Dispose();
            dlg = null;
        }
    }
}
