/*
 * UI tests cover two stock reports: the stock card of one product over a date range, and the
 * monthly in/out summary of every product. Movements are seeded with fixed timestamps. The tests
 * then check each report's running balances and average costs, first in the bound DataTable and
 * then in the cells of the exported workbook.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using ERPService;
using Xunit;

namespace Tests
{
    public class StockReportTests : UiTest
    {
        [Fact]
        public void KartuStockShowsMovementsWithRunningBalanceAndExports()
        {
            int p = Data.Product("KABEL KARTU");
            int s = Data.Supplier("PT SUMBER");
            // Two purchases of 10 at 100 and at 130 are followed by an adjustment out of 5. They
            // fall a day apart, inside the chosen range.
            long line = Data.PurchaseLine(s, Data.Unique("PB"), p, 10, 100);
            Data.Move(p, "BELI", "I", 10, 100, line, "2025-03-01 08:00");
            line = Data.PurchaseLine(s, "PB-KARTU-2", p, 10, 130);
            Data.Move(p, "BELI", "I", 10, 130, line, "2025-03-02 09:00");
            Data.Move(p, "ADJT", "O", 5, 0, 0, "2025-03-03 10:00");

            var main = Ui.Login();
            var mod = Ui.Open<ERPView.Report.ModRptKartuStock>(main, "Kartu Stock");
            Ui.Get<ComboBox>(mod, "cmbProduct").SelectedValue = p;
            Ui.Get<DateTimePicker>(mod, "dtpAwal").Value = new DateTime(2025, 3, 1);
            Ui.Get<DateTimePicker>(mod, "dtpAkhir").Value = new DateTime(2025, 3, 3);
            // Viewing without a warehouse chosen is refused.
            Ui.Modal(() => Ui.Click(mod, "btnView"), Ui.Msg("Pilih gudang !"));
            Ui.Get<ComboBox>(mod, "cmbGudang").SelectedValue = "GST";
            Ui.Click(mod, "btnView");
            var dt = (DataTable)Ui.Get<DataGridView>(mod, "gvData").DataSource;
            // The balance runs 10, 20, 15. The average starts at 100, becomes (10 × 100 + 10 ×
            // 130) / 20 = 115 and stays 115 when stock goes out. The closing cost is therefore 15
            // × 115 = 1725.
            Assert.Equal(new[] { 10m, 20m, 15m }, dt.Rows.Cast<DataRow>().Select(r => (decimal)r["qty_saldo"]));
            Assert.Equal(new[] { 100m, 115m, 115m }, dt.Rows.Cast<DataRow>().Select(r => (decimal)r["hpp_avg"]));
            Assert.Equal(1725m, dt.Rows[2]["total_cost_saldo"]);
            // The second row's description joins the purchase type, the purchase number and a name
            // with '#'.
            Assert.Equal("PEMBELIAN#PB-KARTU-2#PT.JALRINIX", dt.Rows[1]["keterangan"]);

            Ui.Modal(() => Ui.Click(mod, "btnExpToExcel"),
                Ui.Msg("Export Excel ?"),
                Ui.SavedWorkbook(ws =>
                {
                    // Headers are on row 6 and data starts at row 7, so row 9 is the third
                    // movement: number 3, 5 out and a balance of 15.
                    Assert.Equal("KARTU STOCK", ws.Cell(1, 1).GetString());
                    Assert.Equal("NAMA BARANG : KABEL KARTU", ws.Cell(4, 1).GetString());
                    Assert.Equal("QTY SALDO", ws.Cell(6, 8).GetString());
                    Assert.Equal(3, ws.Cell(9, 1).GetDouble());
                    Assert.Equal(15, ws.Cell(9, 8).GetDouble());
                    Assert.Equal(5, ws.Cell(9, 6).GetDouble());
                }));
        }

        [Fact]
        public void KeluarMasukBulananGivesBalancesAndMonthEnd()
        {
            int p = Data.Product("AAA BARANG BULANAN");
            // The December purchase makes the opening balance for January, and the February sale
            // falls outside the month.
            Data.Move(p, "BELI", "I", 10, 100, 0, "2024-12-15 08:00");
            Data.Move(p, "BELI", "I", 5, 130, 0, "2025-01-10 08:00");
            Data.Move(p, "JUAL", "O", 3, 0, 0, "2025-01-20 08:00");
            Data.Move(p, "ADJT", "I", 1, 100, 0, "2025-01-25 08:00");
            Data.Move(p, "JUAL", "O", 2, 0, 0, "2025-02-05 08:00");

            var main = Ui.Login();
            var mod = Ui.Open<ERPView.Report.ModRptKeluarMasukBarang>(main, "Barang Masuk-Keluar Bulanan");
            // Choosing 31 January gives the period 1 to 31 January, as the exported period line
            // shows.
            Ui.Get<DateTimePicker>(mod, "dtpPeriode").Value = new DateTime(2025, 1, 31);
            Ui.Click(mod, "btnView");
            var dt = (DataTable)Ui.Get<DataGridView>(mod, "gvData").DataSource;
            DataRow r = dt.Rows.Cast<DataRow>().Single(x => (int)x["product_id"] == p);
            // January gives opening 10, in 5, out 3 and adjusted in 1, so closing is 10 + 5 − 3 +
            // 1 = 13.
            Assert.Equal(new object[] { 10m, 5m, 3m, 1m, 13m }, new[] { r["saldo_awal"], r["masuk"], r["keluar"], r["adjust"], r["saldo_akhir"] });

            Ui.Modal(() => Ui.Click(mod, "btnExpToExcel"),
                Ui.Msg("Export Excel ?"),
                Ui.SavedWorkbook(ws =>
                {
                    Assert.Equal("JALRINIX CABANG SEMARANG", ws.Cell(1, 1).GetString());
                    Assert.Equal("PERIODE: 01 Januari 2025 s/d 31 Januari 2025", ws.Cell(3, 1).GetString());
                    // Data rows start at row 7. The product is found by name in column 2 because
                    // the report lists every product.
                    int row = Enumerable.Range(7, dt.Rows.Count).Single(i => ws.Cell(i, 2).GetString() == "AAA BARANG BULANAN");
                    Assert.Equal(10, ws.Cell(row, 3).GetDouble());
                    Assert.Equal(13, ws.Cell(row, 7).GetDouble());
                }));
        }
    }
}
