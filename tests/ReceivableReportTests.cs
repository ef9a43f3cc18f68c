/*
 * UI tests drive three receivable and sales report forms end to end. Each test seeds customers,
 * salesmen, products and sales through Data, logs in, opens the form from the main menu and sets
 * its filters. It then checks the bound DataTable or grid, the workbook saved on export and the
 * text shown in the report viewer. The handlers passed to Ui.Modal after the click are listed in
 * the order the form shows its dialogs, so that order must match the form's messages. Amounts
 * asserted below are traced from the quantities and prices seeded at the top of each test.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using ERPService;
using ERPService.Entity;
using ERPService.Service;
using Xunit;

namespace Tests
{
    public class ReceivableReportTests : UiTest
    {
        /// <summary>
        /// Records a cash payment dated today against the sale's invoice, with the customer taken
        /// from the sale. The returned message goes to Data.Assert, as with the other service calls
        /// in these tests.
        /// </summary>
        static void Pay(SaleMaster sale, decimal amount)
        {
            Data.Assert(new PaymentService().PaymentAdd(new Payment { InvoiceId = sale.InvoiceId, CustomerId = sale.CustomerId, PayDate = DateTime.Today.ToString("yyyy-MM-dd"),
                PayGroup = "MX", PayMethodTypeCode = "TUNAI", Amount = amount, CreateBy = 1 }).RetMsg);
        }

        [Fact]
        public void PiutangBulananListsTheInvoicesAndTotalsUnderTheirColumns()
        {
            int s1 = Data.Salesman("SALES BULAN A"), s2 = Data.Salesman("SALES BULAN B");
            var a = Data.Sale(Data.Customer("TOKO BULAN A"), s1, (Data.Product("BESI A"), 2, 50000m));
            var b = Data.Sale(Data.Customer("TOKO BULAN B"), s1, (Data.Product("BESI B"), 1, 30000m));
            // The sale for s2 is the one the salesman filter must drop, leaving sales a and b as
            // the two expected rows.
            Data.Sale(Data.Customer("TOKO BULAN C"), s2, (Data.Product("BESI C"), 1, 10000m));
            // Sale a totals 2 × 50000 = 100000, and paying 40000 leaves a balance of 60000. Sale b
            // stays unpaid at 30000.
            Pay(a, 40000);
            // Moving the due date of a lets the export check that the stored date is written as it
            // is.
            DbAccess.Execute("UPDATE invoice SET due_date = '2027-01-05' WHERE invoice_id = @1", a.InvoiceId);
            var main = Ui.Login();
            var mod = Ui.Open<ERPView.Report.ModRptPiutangDagangBulanan>(main, "Piutang Dagang Bulanan");
            // The check box and the combo are set together to restrict the view to s1.
            Ui.Get<CheckBox>(mod, "chkSalesman").Checked = true;
            Ui.Get<ComboBox>(mod, "cmbSalesman").SelectedValue = s1;
            Ui.Click(mod, "btnView");
            var dt = (DataTable)Ui.Get<DataGridView>(mod, "gvData").DataSource;
            Assert.Equal(2, dt.Rows.Count);
            DataRow ra = dt.Rows.Cast<DataRow>().Single(r => (string)r["invoice_no"] == a.SaleCode);
            // For sale a, total, pelunasan_amount and saldo hold 100000, 40000 and 60000.
            Assert.Equal(new object[] { 100000m, 40000m, 60000m }, new[] { ra["total"], ra["pelunasan_amount"], ra["saldo"] });
            Ui.Modal(() => Ui.Click(mod, "btnExpToExcel"), Ui.Msg("Export Excel ?"), Ui.SavedWorkbook(ws =>
            {
                // Row 4 holds the headers and the two invoices take rows 5 and 6, so row 7 is the
                // totals row checked below.
                Assert.Equal("JML PELUNASAN", ws.Cell(4, 10).GetString());
                // The due date stays 5 January, not 1 May.
                Assert.Equal("05/01/2027", ws.Column(3).CellsUsed().Single(x => x.GetString() == a.SaleCode).WorksheetRow().Cell(9).GetString());
                // Totals are 100000 + 30000 = 130000 billed, 40000 paid and 130000 − 40000 = 90000
                // still owed. The due date column 9 stays empty on the totals row, and the balance
                // uses a thousands format with no decimals.
                Assert.Equal(130000, ws.Cell(7, 6).GetDouble());
                Assert.Equal(40000, ws.Cell(7, 10).GetDouble());
                Assert.Equal(90000, ws.Cell(7, 12).GetDouble());
                Assert.True(ws.Cell(7, 9).IsEmpty());
                Assert.Equal("#,##0", ws.Cell(7, 12).Style.NumberFormat.Format);
            }));
        }

        [Fact]
        public void CollectorRefusesNoTickAndTwoSalesmenThenExportsAndPrints()
        {
            // Sale a is 5 × 2000 = 10000 and b is 7000, both for s1, while x is 3000 for s2. Sale
            // b is paid in full below.
            int s1 = Data.Salesman("KOLEKTOR A"), s2 = Data.Salesman("KOLEKTOR B");
            int c = Data.Customer("TOKO TAGIH");
            var a = Data.Sale(c, s1, (Data.Product("KAWAT"), 5, 2000m));
            var b = Data.Sale(c, s1, (Data.Product("KAWAT 2"), 1, 7000m));
            var x = Data.Sale(c, s2, (Data.Product("KAWAT 3"), 1, 3000m));
            Pay(b, 7000);
            var main = Ui.Login();
            var mod = Ui.Open<ERPView.Report.ModRptCollectorPiutangDagang>(main, "Collector Piutang");
            Ui.Modal(() => Ui.Click(mod, "btnCustLook"), Ui.Pick("TOKO TAGIH"));
            Ui.Click(mod, "btnView");
            var gv = Ui.Get<DataGridView>(mod, "gvData");
            Func<string, DataGridViewRow> row = no => gv.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["invoice_no"].Value == no);
            // Only a and x are listed after picking the customer, since b has no balance left.
            Assert.Equal(2, gv.Rows.Count);
            // Exporting with no invoice ticked is refused with a message.
            Ui.Modal(() => Ui.Click(mod, "btnExpToExcel"), Ui.Msg("Pilih invoice yang akan dicetak !"));
            row(a.SaleCode).Cells["cek"].Value = true;
            row(x.SaleCode).Cells["cek"].Value = true;
            gv.EndEdit();
            // With invoices of two different salesmen ticked, printing is refused.
            Ui.Modal(() => Ui.Click(mod, "btnCetak"), Ui.Msg("Pastikan hanya 1 salesman yang akan di cetak !"));
            // Filtering on the second salesman leaves x alone in the grid so it can be unticked,
            // which leaves only a ticked.
            Ui.Set(mod, "txtFilter", "KOLEKTOR B");
            Assert.Equal(1, gv.Rows.Count);
            gv.Rows[0].Cells["cek"].Value = false;
            gv.EndEdit();
            // The export still holds a although the filter hides it, so it is built from the
            // ticked invoices rather than the visible rows. The title is in A1, a is in row 5 and
            // its 10000 is in the row below.
            Ui.Modal(() => Ui.Click(mod, "btnExpToExcel"), Ui.Msg("Export Excel ?"), Ui.SavedWorkbook(ws =>
            {
                Assert.Equal("COLLECTOR PIUTANG DAGANG", ws.Cell(1, 1).GetString());
                Assert.Equal(a.SaleCode, ws.Cell(5, 3).GetString());
                Assert.Equal(10000, ws.Cell(6, 6).GetDouble());
            }));
            // The printed report names s1's salesman and lists a but not x.
            Ui.Modal(() => Ui.Click(mod, "btnCetak"), f =>
            {
                string text = Ui.Get<CrystalDecisions.Windows.Forms.CrystalReportViewer>(f, "Crv").Controls[0].Text;
                Assert.Contains("SALESMAN : Salesman : KOLEKTOR A", text);
                Assert.Contains(a.SaleCode, text);
                Assert.DoesNotContain(x.SaleCode, text);
                f.Close();
            });
        }

        [Fact]
        public void PenjualanBarangPerProductWithReturnsDiscountsSalesmanAndFilter()
        {
            // Product p sells 3 at 1000 and 2 at 1500 for s1, and 10 at 100 for s2. Sale a also
            // holds 2 of q at 500.
            int s1 = Data.Salesman("SALES PRODUK A"), s2 = Data.Salesman("SALES PRODUK B");
            int c = Data.Customer("TOKO PRODUK");
            int p = Data.Product("ZZ KABEL PRODUK"), q = Data.Product("ZZ SAKLAR PRODUK");
            var a = Data.Sale(c, s1, (p, 3, 1000m), (q, 2, 500m));
            Data.Sale(c, s1, (p, 2, 1500m));
            Data.Sale(c, s2, (p, 10, 100m));
            // Sale a then gets an invoice discount of 250 and a sales return of one q; the return
            // and discount grids list these.
            Data.Assert(new SaleService().InvoiceDiscountChange(new Invoice { InvoiceId = a.InvoiceId, Discount = 250 }));
            Data.Assert(new ReturService().ReturAdd(new ReturMaster { ReturTypeCode = "JUAL", TransRefId = a.SaleId, ReturDate = DateTime.Today.ToString("yyyy-MM-dd"),
                ItemList = new System.Collections.Generic.List<SaleItem> { new SaleItem { ProductId = q, Qty = 1, UnitPrice = 500 } } }).RetMsg);
            var main = Ui.Login();
            var mod = Ui.Open<ERPView.Report.ModRptPenjualanBarang>(main, "Penjualan Barang");
            // An export chosen before any view loads the report first.
            var menu = Ui.Get<ContextMenuStrip>(mod, "menuExport");
            // The handler is called with an event built around the Penjualan item, as if that item
            // were chosen from the menu.
            Ui.Modal(() => Ui.Call(mod, "menuExport_ItemClicked", menu, new ToolStripItemClickedEventArgs(menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "Penjualan"))),
                Ui.SavedWorkbook(ws => Assert.Contains(ws.CellsUsed(), x => x.GetString() == "ZZ KABEL PRODUK")));
            // Picking the salesman loads the grids for s1 only, so the s2 sale of p is left out.
            Ui.Modal(() => Ui.Click(mod, "btnSalesmanLook"), Ui.Pick("SALES PRODUK A"));
            Func<string, DataGridView> grid = n => Ui.Get<DataGridView>(mod, n);
            DataRowView kabel = grid("gvData").Rows.Cast<DataGridViewRow>().Select(r => (DataRowView)r.DataBoundItem).Single(r => (int)r["product_id"] == p);
            // For p, qty is 3 + 2 = 5 and the total is 3000 + 3000 = 6000. The unit price is 6000
            // / 5 = 1200, an average over both sales.
            Assert.Equal(new object[] { 5m, 1200m, 6000m }, new[] { kabel["qty"], kabel["unit_price"], kabel["total_price"] });
            Assert.Equal(1m, ((DataRowView)grid("gvRetur").Rows.Cast<DataGridViewRow>().Single().DataBoundItem)["qty_retur"]);
            Assert.Equal(250m, ((DataRowView)grid("gvDiskon").Rows.Cast<DataGridViewRow>().Single().DataBoundItem)["discount"]);

            // The text filter matches the product name and is cleared again before the exports.
            Ui.Set(mod, "txtFilter", "SAKLAR");
            Assert.Equal(1, grid("gvData").Rows.Count);
            Assert.Equal(q, ((DataRowView)grid("gvData").Rows[0].DataBoundItem)["product_id"]);
            Ui.Set(mod, "txtFilter", "");

            // Each export method is called by name, and each sheet is checked for one value from
            // its grid: p for sales, q for returns and sale a's code for discounts.
            Ui.Modal(() => Ui.Call(mod, "ExportPenjualan"), Ui.SavedWorkbook(ws => Assert.Contains(ws.CellsUsed(), x => x.GetString() == "ZZ KABEL PRODUK")));
            Ui.Modal(() => Ui.Call(mod, "ExportRetur"), Ui.SavedWorkbook(ws => Assert.Contains(ws.CellsUsed(), x => x.GetString() == "ZZ SAKLAR PRODUK")));
            Ui.Modal(() => Ui.Call(mod, "ExportDiskon"), Ui.SavedWorkbook(ws => Assert.Contains(ws.CellsUsed(), x => x.GetString() == a.SaleCode)));
            Ui.Modal(() => Ui.Click(mod, "btnCetak"), f =>
            {
                string text = Ui.Get<CrystalDecisions.Windows.Forms.CrystalReportViewer>(f, "Crv").Controls[0].Text;
                // The viewer text carries the branch name and the chosen salesman as report
                // parameters.
                Assert.Contains("NAMA_CABANG : Cabang : Semarang", text);
                Assert.Contains("SALESMAN : Salesman : SALES PRODUK A", text);
                f.Close();
            });
        }
    }
}
