/*
 * Lists sales in a grid, filtered by an optional date range and invoice-number text, and opens
 * dialogs for the selected row. Load reads the access flags from Tag, sets the toolbar images and
 * enabled states, and may change column widths for one role. btnView_Click queries the service,
 * binds the result through a reused DataView and styles the grid from fidArray. The shipment and
 * invoice handlers copy the current row into a SaleMaster for their dialogs, and they depend on a
 * search having run first because dtSale is only set by btnView_Click.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

using ERPService.Entity;
using ERPService.Service;
using ERPService.Utils;

using ControlLibs.Utils;

using ERPView.Utils;

namespace ERPView.Trans
{
    public partial class ModProductSale : UserControl
    {
        /// <summary>
        /// Read from Tag in Load and handed to the dialogs; Load reads its flags at once, so Tag
        /// must hold an AccessControl before the control loads.
        /// </summary>
        AccessControl acl;
        SaleService _saleSrv;
        /// <summary>
        /// Last search result; null until btnView_Click first runs.
        /// </summary>
        System.Data.DataTable dtSale;
        /// <summary>
        /// One view object for the life of the control; each search swaps its Table instead of
        /// creating a new view.
        /// </summary>
        System.Data.DataView dvSale;
        /// <summary>
        /// Each row is {column name, header text, width}, passed to GridStyle.SetStyleGrid; the id,
        /// address and U/P columns carry width 0.
        /// </summary>
        object[,] fidArray;

        public ModProductSale()
        {
            dvSale = new System.Data.DataView();

            fidArray = new object[,] { 
                { "sale_id", "Id", 0 },
                { "invoice_id", "Inv ID", 0 },
                { "invoice_no", "No Invoice", 150 },
                { "sale_date", "Tgl Penjualan", 120 },
                { "customer_id", "Cust ID", 0 },
                { "customer_name", "Customer/Toko", 200 },
                { "customer_address", "Alamat Toko", 0 },
                { "customer_up", "U/P", 0 },
                { "due_date", "Tgl.Jatuh Tempo", 120 },
                { "due_days", "Jatuh Tempo(hari)", 120 },
                { "total_price", "Total Penjualan", 100 },
                { "charge_amount", "Total Tagihan", 100 },
                { "invoice_balance", "Sisa Tagihan", 100 },
                { "tgl_kirim", "Tgl Kirim", 100 },
                { "salesman_name", "Nama Sales", 130 }
            };

            InitializeComponent();
        }

        private void ModProductSale_Load(object sender, EventArgs e)
        {
            // A direct cast, so a Tag of another type throws here.
            acl = (AccessControl)this.Tag;

            ModUtils.SetToolBarMenuStyle(toolButton);

            //menu
            tbAddNew.Image = (Image)MyResource.GetImageByName("add_new");
            tbDetailInv.Image = (Image)MyResource.GetImageByName("edit");
            tbInvoice.Image = (Image)MyResource.GetImageByName("invoice");
            tbShipment.Image = (Image)MyResource.GetImageByName("shipment");
            tbShipment.Width = 70;

            tbAddNew.Enabled = acl.AllowSave;
            tbInvoice.Enabled = acl.AllowEdit;
            tbShipment.Enabled = acl.AllowPrint;

            // CheckedChanged fires only on a change, so the pickers are synced with the checkbox's
            // starting state here.
            dtpAwal.Enabled = chkTanggal.Checked;
            dtpAkhir.Enabled = chkTanggal.Checked;

            // Runs at Load, before any search, so the first styling of the grid already uses the
            // changed widths.
            if (SessionInfo.user.RoleName == "GUDANG") 
            {
                SetInfoForRoleGudang();
            }
        }

        /// <summary>
        /// Changes fidArray in place for the life of the control: total_price, charge_amount and
        /// invoice_balance go from width 100 to 0, matching the id columns.
        /// </summary>
        private void SetInfoForRoleGudang() 
        {
            string[] fldHiddenArr = { "total_price", "charge_amount", "invoice_balance" };
            for (int inx = 0; inx < fidArray.GetLength(0); inx++)
            {
                // Contains here compares as object, and string's Equals compares the text, so the
                // names match by value.
                if (fldHiddenArr.Contains(fidArray[inx, 0])) 
                {
                    fidArray[inx, 2] = 0;
                }
            }
        }

        /// <summary>
        /// Checks run in this order: DataSource null means no search yet, and dtSale is then null
        /// too, so it must be tested before dtSale.Rows.
        /// </summary>
        private void tbShipment_Click(object sender, EventArgs e)
        {
            if (gvData.DataSource == null) { return; }

            if (dtSale.Rows.Count == 0) { return; }

            if (gvData.CurrentRow == null)
            {
                MessageBox.Show("Pilih data penjualan !", "Pesan",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DlgShipmentAdd dlg = new DlgShipmentAdd();
            dlg.acl = acl;
            dlg.viewType = "SHIPMENT";

            SaleMaster smy = new SaleMaster();

            // Cells are looked up by column name; ids and numbers go through the ModUtils
            // converters, while text fields use ToString on the cell value.
            smy.SaleId = ModUtils.GetFieldForLong(gvData.CurrentRow.Cells["sale_id"].Value);
            smy.InvoiceId = ModUtils.GetFieldForLong(gvData.CurrentRow.Cells["invoice_id"].Value);
            smy.SaleCode = gvData.CurrentRow.Cells["invoice_no"].Value.ToString();
            smy.SaleDate = gvData.CurrentRow.Cells["sale_date"].Value.ToString();
            smy.CustomerName = gvData.CurrentRow.Cells["customer_name"].Value.ToString();
            smy.CustomerAddress = gvData.CurrentRow.Cells["customer_address"].Value.ToString();
            smy.CustomerUP = gvData.CurrentRow.Cells["customer_up"].Value.ToString();
            smy.SalesmanName = gvData.CurrentRow.Cells["salesman_name"].Value.ToString();
            smy.DueDate = gvData.CurrentRow.Cells["due_date"].Value.ToString();
            smy.DueDays = ModUtils.GetFieldForInt(gvData.CurrentRow.Cells["due_days"].Value);
            smy.TotalPrice = ModUtils.GetFieldForNum(gvData.CurrentRow.Cells["total_price"].Value);
            smy.Discount = ModUtils.GetFieldForNum(gvData.CurrentRow.Cells["discount"].Value);

            dlg.saleData = smy;
            // On OK the search reruns with the current filter settings so the grid shows the
            // change.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                btnView_Click(sender, e);
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            dlg.Dispose();
            dlg = null;
        }

        private void tbDetailInv_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds a SQL fragment of clauses that each start with AND, plus one LIKE pattern, and
        /// passes both to the service.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            //filter
            StringBuilder sbFilter = new StringBuilder();
            //filter date
            if (chkTanggal.Checked)
            {
                // Both dates are sent as yyyy-MM-dd text and turned into midnight timestamps, so a
                // sale_date later than midnight on the end day falls outside the range.
                sbFilter.Append(string.Format(@"
                AND sls.sale_date BETWEEN 
                    to_timestamp('{0}', 'YYYY-MM-DD') AND to_timestamp('{1}', 'YYYY-MM-DD') 
                ", dtpAwal.Value.ToString("yyyy-MM-dd"), dtpAkhir.Value.ToString("yyyy-MM-dd")));
            }
            //filter no faktur
            if (txtFilterNoFaktur.Text.Trim() != string.Empty)
            {
                // The @1 pattern is always sent as the second argument, even when this clause is
                // left out; typing "123" gives "%123%", which matches anywhere in sale_no.
                sbFilter.Append(" AND sls.sale_no LIKE @1");
            }

            this.Cursor = Cursors.AppStarting;
            _saleSrv = new SaleService();
            dtSale = _saleSrv.SaleListByRangeDate(sbFilter.ToString(), "%" + txtFilterNoFaktur.Text.Trim() + "%");
            _saleSrv = null;
            this.Cursor = Cursors.Default;

            // The grid is bound again after each search and restyled from fidArray, so the widths
            // and headers apply to the new columns.
            dvSale.Table = dtSale;
            gvData.DataSource = dvSale;
            GridStyle.SetStyleGrid(gvData, dtSale, fidArray);

            if (dtSale.Rows.Count == 0)
            {
                MessageBox.Show("Data tidak ditemukan !", "Pesan",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Opens the new-sale dialog and reruns the search after OK.
        /// </summary>
        private void tbAddNew_Click(object sender, EventArgs e)
        {
            DlgSaleProductAdd dlg = new DlgSaleProductAdd();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                btnView_Click(sender, e);
            }
            dlg.Dispose();
            dlg = null;
        }

        /// <summary>
        /// The pickers are only enabled while the date filter is on; btnView_Click ignores their
        /// values when the box is unchecked.
        /// </summary>
        private void chkTanggal_CheckedChanged(object sender, EventArgs e)
        {
            dtpAwal.Enabled = chkTanggal.Checked;
            dtpAkhir.Enabled = chkTanggal.Checked;
        }

        /// <summary>
        /// Same guards and row copy as the shipment handler, but the dialog result is ignored and
        /// the grid is not refreshed.
        /// </summary>
        private void tbInvoice_Click(object sender, EventArgs e)
        {
            if (gvData.DataSource == null) { return; }

            if (dtSale.Rows.Count == 0) { return; }

            if (gvData.CurrentRow == null)
            {
                MessageBox.Show("Pilih data penjualan !", "Pesan",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            SaleMaster smy = new SaleMaster();

            smy.SaleId = ModUtils.GetFieldForLong(gvData.CurrentRow.Cells["sale_id"].Value);
            smy.InvoiceId = ModUtils.GetFieldForLong(gvData.CurrentRow.Cells["invoice_id"].Value);
            smy.SaleCode = gvData.CurrentRow.Cells["invoice_no"].Value.ToString();
            smy.SaleDate = gvData.CurrentRow.Cells["sale_date"].Value.ToString();
            smy.CustomerName = gvData.CurrentRow.Cells["customer_name"].Value.ToString();
            smy.CustomerAddress = gvData.CurrentRow.Cells["customer_address"].Value.ToString();
            smy.CustomerUP = gvData.CurrentRow.Cells["customer_up"].Value.ToString();
            smy.SalesmanName = gvData.CurrentRow.Cells["salesman_name"].Value.ToString();
            smy.DueDate = gvData.CurrentRow.Cells["due_date"].Value.ToString();
            smy.DueDays = ModUtils.GetFieldForInt(gvData.CurrentRow.Cells["due_days"].Value);
            smy.TotalPrice = ModUtils.GetFieldForNum(gvData.CurrentRow.Cells["total_price"].Value);
            smy.Discount = ModUtils.GetFieldForNum(gvData.CurrentRow.Cells["discount"].Value);

            DlgInvoiceDetail dlg = new DlgInvoiceDetail();
            dlg.acl = acl;
            dlg.saleData = smy;
            dlg.ShowDialog();
            dlg.Dispose();
            dlg = null;
        }
    }
}
