/*
 * Covers purchase entry, purchase and sale returns and the stock they move, through the purchase
 * and return modules. Buy and Retur build reusable dialog scripts. Buy acts directly on the input
 * panel. Retur returns handlers for Ui.Modal, which can be joined so one dialog tries several
 * saves in a row. After each save the checks read the newest trans_mutasi row per product, the
 * invoice totals, the list grids, the printed report text and the exported workbook.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using ERPService;
using Xunit;

namespace Tests
{
    public class PurchaseReturTests : UiTest
    {
        /// <summary>
        /// Returns an action for the input panel. It picks supplier and product through lookups,
        /// types the quantity, adds the line, then sets unit_cost on the grid's last row, which is
        /// the line just added.
        /// </summary>
        static Action<Control> Buy(string supplier, string product, int qty, decimal cost) => add =>
        {
            Ui.Modal(() => Ui.Click(add, "btnLookSupplier"), Ui.Pick(supplier));
            Ui.Modal(() => Ui.Click(add, "btnLookBarang"), Ui.Pick(product));
            Ui.Set(add, "txtQty", qty.ToString());
            Ui.Click(add, "btnTambah");
            var gv = Ui.Get<DataGridView>(add, "gvData");
            gv.CurrentCell = gv.Rows[gv.Rows.Count - 1].Cells["unit_cost"];
            gv.CurrentCell.Value = cost;
        };

        [Fact]
        public void PurchaseEntryListDetailSupplierChangeAndFaktur()
        {
            Data.Supplier("CV SUMBER JAYA"); Data.Supplier("PT LAIN");
            int p = Data.Product("PIPA PVC");
            Data.Product("KRAN AIR");
            var main = Ui.Login();
            var mod = Ui.Open<ERPView.Trans.ModPurchase>(main, "Pembelian");
            mod.GotoInputPanel();
            Application.DoEvents();
            var add = mod.pgAdd;
            // Saving without a supplier is refused before anything else is checked.
            Ui.Modal(() => Ui.Click(add, "btnSimpan"), Ui.Msg("Pilih supplier !"));
            string tgl = DateTime.Today.ToString("dd/MM/yyyy");
            Buy("SUMBER", "PIPA PVC", 10, 100)(add);

            // With the grid sorted by name, Hapus deletes the line selected; a cleared quantity
            // counts as 0.
            Buy("SUMBER", "KRAN AIR", 2, 50)(add);
            var lines = Ui.Get<DataGridView>(add, "gvData");
            lines.Sort(lines.Columns["product_name"], System.ComponentModel.ListSortDirection.Ascending);
            // Sorted by name, row 0 is KRAN AIR, so the delete must remove that line and not the
            // first one added.
            lines.CurrentCell = lines.Rows[0].Cells["qty"];
            Ui.Click(add, "btnHapus");
            Assert.Equal("PIPA PVC", lines.Rows.Cast<DataGridViewRow>().Single().Cells["product_name"].Value);
            lines.CurrentCell = lines.Rows[0].Cells["qty"];
            lines.CurrentCell.Value = DBNull.Value;
            // A null quantity gives a subtotal of 0. Quantity 10 at cost 100 gives 1000.
            Assert.Equal(0m, lines.Rows[0].Cells["sub_total"].Value);
            lines.CurrentCell.Value = 10m;
            Assert.Equal(1000m, Ui.Get<DataGridView>(add, "gvData").Rows[0].Cells["sub_total"].Value);
            Ui.Modal(() => Ui.Click(add, "btnSimpan"), Ui.Msg("Pembelian barang tgl: '" + tgl + "' akan disimpan, anda Yakin ?"),
                Ui.Msg("Data pembelian berhasil disimpan dengan No Faktur: PB" + DateTime.Today.ToString("yyMM") + "0001"));
            Buy("SUMBER", "PIPA PVC", 10, 130)(add);
            Ui.Modal(() => Ui.Click(add, "btnSimpan"), Ui.Msg("Pembelian barang tgl: '" + tgl + "' akan disimpan, anda Yakin ?"),
                Ui.Msg("Data pembelian berhasil disimpan dengan No Faktur: PB" + DateTime.Today.ToString("yyMM") + "0002"));
            var mv = DbAccess.Query("SELECT trans_type_code, io_flag, qty_saldo, total_cost_saldo, hpp_avg FROM trans_mutasi WHERE product_id = @1 ORDER BY trans_id DESC LIMIT 1", p).Rows[0];
            // The average cost is (10 × 100 + 10 × 130) / 20 = 2300 / 20 = 115. The product keeps
            // 115 as its average cost and 130, the latest cost, as hpp_unit_real.
            Assert.Equal(new object[] { "BELI", "I", 20m, 2300m, 115m }, mv.ItemArray);
            Assert.Equal(new object[] { 115m, 130m }, DbAccess.Query("SELECT hpp_unit_cost, hpp_unit_real FROM ms_product WHERE product_id = @1", p).Rows[0].ItemArray);

            mod.GotoListPanel();
            Application.DoEvents();
            var list = mod.pgList;
            Ui.Click(list, "btnView");
            var gv = Ui.Get<DataGridView>(list, "gvData");
            gv.CurrentCell = gv.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["purchase_no"].Value == "PB" + DateTime.Today.ToString("yyMM") + "0001").Cells["purchase_no"];
            Ui.Click(list, "tbLihat");
            // Viewing a saved purchase switches to the input tab. There saving is disabled and the
            // first line's cost of 100 is shown.
            Assert.Equal(1, mod.tabUtama.SelectedIndex);
            Assert.False(Ui.Get<Button>(add, "btnSimpan").Enabled);
            Assert.Equal(100m, Ui.Get<DataGridView>(add, "gvData").Rows[0].Cells["unit_cost"].Value);

            // In order: change supplier through a lookup, give a reason, confirm, get the success
            // message, print, read and print the report, then close the report and the detail
            // dialog.
            Ui.Modal(() => Ui.Click(list, "tbDetail"),
                dlg => { Assert.Contains("CV SUMBER JAYA", Ui.Get<TextBox>(dlg, "txtHeaderInfo").Text); Ui.Click(dlg, "btnChangeSupplier"); },
                Ui.Pick("PT LAIN"),
                Ui.Input("salah supplier"),
                Ui.Msg("Supplier akan diubah ke : 'PT LAIN' , Anda yakin ?"),
                Ui.Msg("Data supplier berhasil di update"),
                dlg => { Assert.Contains("PT LAIN", Ui.Get<TextBox>(dlg, "txtHeaderInfo").Text); Ui.Click(dlg, "btnCetak"); },
                rpt =>
                {
                    Assert.Contains("PRM_SUPPLIER : PT LAIN", Ui.Get<CrystalDecisions.Windows.Forms.CrystalReportViewer>(rpt, "Crv").Controls[0].Text);
                    Ui.Click(rpt, "btnCetak");
                },
                Ui.Print(),
                rpt => rpt.Close(),
                dlg => dlg.Close());
            // The print output holds the line product with its quantity 10.
            Assert.Contains("PIPA PVC | 10", File.ReadAllText(CrystalDecisions.CrystalReports.Engine.ReportDocument.LastPrintFile));
            string log = (string)DbAccess.Scalar("SELECT content_log FROM audit_log WHERE log_type_code = 'CHSPL' ORDER BY audit_log_id DESC LIMIT 1");
            Assert.Contains("\"to_supplier_name\":\"PT LAIN\"", log);
            // The audit log records the new supplier name, the user and the reason typed in.
            Assert.Contains("updateBy:super, salah supplier", log);
            Assert.Equal("PT LAIN", DbAccess.Scalar("SELECT s.supplier_name FROM purchase p JOIN ms_supplier s ON s.supplier_id = p.supplier_id WHERE p.purchase_no = @1", "PB" + DateTime.Today.ToString("yyMM") + "0001"));
        }

        static ERPView.Trans.ModReturBarang OpenRetur(ERPView.FrmMain main, string caption)
        {
            return Ui.Open<ERPView.Trans.ModReturBarang>(main, caption);
        }

        /// <summary>
        /// Handlers for the return dialog: choose the invoice, set the first line's return
        /// quantity, save, then the given follow-up handlers. Joining two results lets one dialog
        /// retry after a refused save.
        /// </summary>
        static Action<Form>[] Retur(string faktur, int qty, params Action<Form>[] then)
        {
            return new Action<Form>[] {
                dlg => Ui.Click(dlg, "btnFaktur"),
                Ui.Pick(faktur),
                dlg =>
                {
                    var gv = Ui.Get<DataGridView>(dlg, "gvItems");
                    gv.CurrentCell = gv.Rows[0].Cells["qty_retur"];
                    gv.CurrentCell.Value = qty;
                    Ui.Click(dlg, "tbSimpan");
                } }.Concat(then).ToArray();
        }

        [Fact]
        public void SaleReturnBringsStockBackLowersTheInvoiceAndPrints()
        {
            int p = Data.Product("KRAN AIR", 20000);
            Data.Move(p, "BELI", "I", 10, 12000, 0, DateTime.Today.ToString("yyyy-MM-dd 06:00"));
            var sale = Data.Sale(Data.Customer("TOKO RETUR"), Data.Salesman("SALES RETUR"), (p, 4, 20000m));
            var main = Ui.Login();
            var mod = OpenRetur(main, "Retur penjualan");
            Ui.Modal(() => Ui.Click(mod, "tbAddNew"),
                Retur(sale.SaleCode, 5, Ui.Msg("Qty retur KRAN AIR melebihi sisa yang bisa diretur !")).Concat(
                Retur(sale.SaleCode, 3, Ui.Msg("Data retur akan disimpan, Anda Yakin ?"),
                    f => { Assert.StartsWith("Data retur berhasil disimpan dengan No Retur: RJ", Ui.MessageText(f)); f.DialogResult = DialogResult.OK; })).ToArray());
            var mv = DbAccess.Query("SELECT trans_type_code, io_flag, qty, unit_cost, qty_saldo FROM trans_mutasi WHERE product_id = @1 ORDER BY trans_id DESC LIMIT 1", p).Rows[0];
            // The returned stock comes back at the purchase cost of 12000. The balance is 10 - 4 +
            // 3 = 9.
            Assert.Equal(new object[] { "RTJL", "I", 3m, 12000m, 9m }, mv.ItemArray);
            // The total return is 3 × 20000 = 60000. The charge of 4 × 20000 = 80000 less 60000
            // leaves 20000.
            Assert.Equal(new object[] { 60000m, 20000m, 20000m }, DbAccess.Query("SELECT total_retur, charge_amount, invoice_balance FROM invoice WHERE invoice_id = @1", sale.InvoiceId).Rows[0].ItemArray);

            Ui.Set(mod, "txtFilterNoFaktur", sale.SaleCode);
            Ui.Click(mod, "btnView");
            var gv = Ui.Get<DataGridView>(mod, "gvData");
            // total_hpp here is 3 × 20000 = 60000, the sale price and not the 12000 cost.
            Assert.Equal(60000m, gv.Rows[0].Cells["total_hpp"].Value);
            gv.CurrentCell = gv.Rows[0].Cells["retur_no"];
            Ui.Modal(() => Ui.Click(mod, "tbDetail"),
                dlg => { Assert.Equal(3m, Ui.Get<DataGridView>(dlg, "gvData").Rows[0].Cells["qty"].Value); Ui.Click(dlg, "btnCetak"); },
                rpt =>
                {
                    string text = Ui.Get<CrystalDecisions.Windows.Forms.CrystalReportViewer>(rpt, "Crv").Controls[0].Text;
                    // The report parameter holds the 60000 total in words.
                    Assert.Contains("PRM_TERBILANG : Enam puluh ribu rupiah", text);
                    Assert.Contains("PRM_SHIPMENT_NO : " + sale.SaleCode, text);
                    rpt.Close();
                },
                dlg => dlg.Close());

            Ui.Modal(() => Ui.Click(mod, "tbExportExl"), Ui.Msg("Export Excel ?"),
                Ui.SavedWorkbook(ws => Assert.Contains(ws.CellsUsed(), c => c.GetString() == sale.SaleCode)));
            // Every window is closed before InvoiceTests.WithInvoice opens the invoice for the
            // return tab.
            Ui.CloseAll();
            InvoiceTests.WithInvoice(sale, dlg =>
            {
                Ui.Get<TabControl>(dlg, "tabUtama").SelectedIndex = 1;
                Application.DoEvents();
                Assert.Equal(60000m, Ui.Get<DataGridView>(Ui.Get<ERPView.Trans.UcxInvRetur>(dlg, "pgInvRetur"), "gvData").Rows[0].Cells["total_hpp"].Value);
            });
        }

        [Fact]
        public void PurchaseReturnTakesStockOut()
        {
            int p = Data.Product("LAMPU LED");
            int s = Data.Supplier("PT TERANG");
            // The purchase line's id is passed to the stock-in movement so the movement refers to
            // that line.
            long line = Data.PurchaseLine(s, "PB-RETUR-1", p, 10, 5000);
            Data.Move(p, "BELI", "I", 10, 5000, line, DateTime.Today.ToString("yyyy-MM-dd 06:00"));
            var main = Ui.Login();
            var mod = OpenRetur(main, "Retur Pembelian");
            Ui.Modal(() => Ui.Click(mod, "tbAddNew"), Retur("PB-RETUR-1", 4, Ui.Msg("Data retur akan disimpan, Anda Yakin ?"),
                f => { Assert.StartsWith("Data retur berhasil disimpan dengan No Retur: RB", Ui.MessageText(f)); f.DialogResult = DialogResult.OK; }));
            var mv = DbAccess.Query("SELECT trans_type_code, io_flag, qty, qty_saldo FROM trans_mutasi WHERE product_id = @1 ORDER BY trans_id DESC LIMIT 1", p).Rows[0];
            // The return goes out as RTBL. The balance is 10 - 4 = 6.
            Assert.Equal(new object[] { "RTBL", "O", 4m, 6m }, mv.ItemArray);
            Ui.Click(mod, "btnView");
            Assert.Contains(Ui.Get<DataGridView>(mod, "gvData").Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["faktur_no"].Value == "PB-RETUR-1");
        }
    }
}
