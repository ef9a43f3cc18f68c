/*
 * UI tests cover the sales module: creating a sale through its dialog, hiding buttons and amount
 * columns by role, and saving and printing a shipment. Each test seeds data, logs in and drives
 * the form. It then checks the grid, the database tables or the printed report text. OpenSales
 * opens the module already filtered to one invoice, which the shipment test relies on to find that
 * sale in the first grid row.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ERPService;
using Xunit;

namespace Tests
{
    public class SaleTests : UiTest
    {

        static ERPView.Trans.ModProductSale OpenSales(ERPView.FrmMain main, string noFaktur)
        {
            var mod = Ui.Open<ERPView.Trans.ModProductSale>(main, "Penjualan");
            Ui.Set(mod, "txtFilterNoFaktur", noFaktur);
            Ui.Click(mod, "btnView");
            return mod;
        }

        [Fact]
        public void NewSaleIsSavedWithItsInvoiceAndStockMovements()
        {
            int c = Data.Customer("TOKO MAKMUR"), s = Data.Salesman("SALES ANTON");
            int p1 = Data.Product("SEMEN A", 10000), p2 = Data.Product("SEMEN B", 5000);
            // Ten units of p1 come in at cost 6000 before the sale, so the sale's stock movement
            // can be checked against a known average.
            Data.Move(p1, "BELI", "I", 10, 6000, 0, DateTime.Today.ToString("yyyy-MM-dd 07:00"));
            var main = Ui.Login();
            var mod = Ui.Open<ERPView.Trans.ModProductSale>(main, "Penjualan");
            var gv = Ui.Get<DataGridView>(mod, "gvData");
            // Save is tried twice too early, first with no customer and then with no items, and
            // each refusal message must appear in that order.
            Ui.Modal(() => Ui.Click(mod, "tbAddNew"),
                dlg => Ui.Click(dlg, "tbSimpan"),
                Ui.Msg("Pilih customer !"),
                dlg => Ui.Click(dlg, "btnCustomer"),
                Ui.Pick("TOKO MAKMUR"),
                dlg => Ui.Click(dlg, "tbSimpan"),
                Ui.Msg("Daftar barang masih kosong !"),
                dlg => Ui.Click(dlg, "btnSalesman"),
                Ui.Pick("ANTON"),
                dlg => Ui.Click(dlg, "btnTambahBarang"),
                Ui.Pick("SEMEN A"),
                dlg => Ui.Click(dlg, "btnTambahBarang"),
                Ui.Pick("SEMEN B"),
                dlg =>
                {
                    var items = Ui.Get<DataGridView>(dlg, "gvItems");
                    // The first item row gets qty 3 and the second keeps its default of one. With
                    // prices 10000 and 5000 and a 2000 discount, the total is 3 × 10000 + 5000 −
                    // 2000 = 33000.
                    items.Rows[0].Cells["qty"].Value = 3;
                    Ui.Get<NumericUpDown>(dlg, "txtDiscount").Value = 2000;
                    Ui.Get<NumericUpDown>(dlg, "txtDueDays").Value = 14;
                    // Dots are turned into commas so the label compares the same whichever group
                    // separator the culture uses.
                    Assert.Equal("Total : Rp 33,000", Ui.Get<Label>(dlg, "lblTotal").Text.Replace(".", ","));
                    Ui.Click(dlg, "tbSimpan");
                },
                Ui.Msg("Data penjualan akan disimpan, Anda Yakin ?"),
                f => { Assert.StartsWith("Data penjualan berhasil disimpan dengan No Invoice: INV" + DateTime.Today.ToString("yyMM"), Ui.MessageText(f)); f.DialogResult = DialogResult.OK; });
            var row = Ui.Row(gv, "customer_name", "TOKO MAKMUR");
            // The grid shows 35000 before discount, 33000 charged and 33000 still open, since
            // nothing is paid.
            Assert.Equal(new object[] { 35000m, 33000m, 33000m, 14, "SALES ANTON" },
                new[] { row.Cells["total_price"].Value, row.Cells["charge_amount"].Value, row.Cells["invoice_balance"].Value, row.Cells["due_days"].Value, row.Cells["salesman_name"].Value });
            // The latest movement for p1 is the sale of 3 going out at the average cost 6000. It
            // leaves 10 − 3 = 7 in stock with the average unchanged.
            var mv = DbAccess.Query("SELECT trans_type_code, io_flag, qty, unit_cost, qty_saldo, hpp_avg FROM trans_mutasi WHERE product_id = @1 ORDER BY trans_id DESC LIMIT 1", p1).Rows[0];
            Assert.Equal(new object[] { "JUAL", "O", 3m, 6000m, 7m, 6000m }, mv.ItemArray);
            // p2 had no stock, so selling one leaves its balance at −1.
            Assert.Equal(-1m, DbAccess.Scalar("SELECT qty_saldo FROM trans_mutasi WHERE product_id = @1", p2));
        }

        [Fact]
        public void WarehouseRoleSeesNoAmountsAndButtonsFollowTheRole()
        {
            // ON CONFLICT lets this setup run again on a database where the user and its role rows
            // already exist.
            DbAccess.Execute("INSERT INTO user_login (login, pwd, full_name, role_id) VALUES ('gdg2', md5('gdg2'), 'Gudang Dua', 3) ON CONFLICT DO NOTHING");
            DbAccess.Execute("INSERT INTO role_access (role_id, menu_id, allow_view, allow_print) VALUES (3, 20, true, false), (3, 21, true, true) ON CONFLICT (role_id, menu_id) DO UPDATE SET allow_view = true, allow_print = true");
            var main = Ui.Login("gdg2", "gdg2");
            var mod = Ui.Open<ERPView.Trans.ModProductSale>(main, "Penjualan");
            // Role 3 cannot add sales or invoices but may record shipments.
            Assert.False(Ui.Get<ToolStripButton>(mod, "tbAddNew").Enabled);
            Assert.False(Ui.Get<ToolStripButton>(mod, "tbInvoice").Enabled);
            Assert.True(Ui.Get<ToolStripButton>(mod, "tbShipment").Enabled);
            // The sale is created after the form is open, so the next view picks it up.
            Data.Sale(Data.Customer("TOKO GUDANG"), Data.Salesman("S"), (Data.Product("PAKU"), 1, 100));
            Ui.Click(mod, "btnView");
            var gv = Ui.Get<DataGridView>(mod, "gvData");
            // Amount columns are hidden for this role while the customer column stays visible.
            Assert.False(gv.Columns["total_price"].Visible);
            Assert.False(gv.Columns["invoice_balance"].Visible);
            Assert.True(gv.Columns["customer_name"].Visible);

            // The invoice number is searched as a value, a quote in it too.
            Ui.Set(mod, "txtFilterNoFaktur", "INV'");
            Ui.Modal(() => Ui.Click(mod, "btnView"), Ui.Msg("Data tidak ditemukan !"));
        }

        [Fact]
        public void ShipmentIsSavedAndItsSuratJalanPrinted()
        {
            int p = Data.Product("BATA MERAH", 800);
            var sale = Data.Sale(Data.Customer("TOKO SJ"), Data.Salesman("SALES SJ"), (p, 500, 800m));
            var main = Ui.Login();
            var mod = OpenSales(main, sale.SaleCode);
            var gv = Ui.Get<DataGridView>(mod, "gvData");
            gv.CurrentCell = gv.Rows[0].Cells["invoice_no"];
            // Printing before the shipment is saved is refused. After saving, printing opens the
            // report viewer.
            Ui.Modal(() => Ui.Click(mod, "tbShipment"),
                dlg => Ui.Click(dlg, "tbCetak"),
                Ui.Msg("Simpan data pengiriman terlebih dahulu !"),
                dlg =>
                {
                    Ui.Set(dlg, "txtVehicle", "TRUK ENGKEL"); Ui.Set(dlg, "txtNopol", "H 1234 AB");
                    Ui.Set(dlg, "txtDriver", "PAIJO"); Ui.Set(dlg, "txtDriverHp", "0813");
                    Ui.Click(dlg, "tbSimpan");
                },
                Ui.Msg("Data pengiriman berhasil disimpan"),
                dlg => Ui.Click(dlg, "tbCetak"),
                rpt =>
                {
                    string text = Ui.Get<CrystalDecisions.Windows.Forms.CrystalReportViewer>(rpt, "Crv").Controls[0].Text;
                    // The viewer text names the report and lists its parameters and rows. The
                    // shipment number equals the sale code, and the product line shows 500 units.
                    Assert.Contains("Crv_SuratJalan", text);
                    Assert.Contains("PRM_SHIPMENT_NO : " + sale.SaleCode, text);
                    Assert.Contains("PRM_DRIVER : PAIJO", text);
                    Assert.Contains("BATA MERAH | 500", text);
                    Ui.Click(rpt, "btnCetak");
                },
                Ui.Print(),
                rpt => rpt.Close(),
                dlg => Ui.Click(dlg, "tbTutup"));
            // The last printed file carries the note parameter, built as the vehicle followed by
            // the plate in brackets.
            string printed = File.ReadAllText(CrystalDecisions.CrystalReports.Engine.ReportDocument.LastPrintFile);
            Assert.Contains("PRM_CATATAN : TRUK ENGKEL (H 1234 AB)", printed);
            // Once the dialog is closed, the grid's ship date shows today as dd/MM/yyyy.
            Assert.Equal(DateTime.Today.ToString("dd/MM/yyyy"), Ui.Get<DataGridView>(mod, "gvData").Rows[0].Cells["tgl_kirim"].Value);
        }
    }
}
