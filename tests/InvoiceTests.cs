/*
 * Tests the invoice detail dialog reached from the sales list: header totals, the discount
 * revision, salesman, customer and due-date changes, payments, refunds to the customer balance,
 * deletions, and printing with a supervisor check for reprints. Data creates the sale, and
 * WithInvoice opens its invoice and runs a test's steps in the order the forms and messages
 * appear. Most amounts are checked twice: once in the header label, normalised by Header, and once
 * in the invoice, payment and customer tables afterwards.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ERPService;
using ERPService.Entity;
using Xunit;

namespace Tests
{
    public class InvoiceTests : UiTest
    {
        /// <summary>
        /// Opens the invoice detail of the sale from the sales list and runs the steps on it.
        /// </summary>
        internal static void WithInvoice(SaleMaster sale, params Action<Form>[] steps)
        {
            var main = Ui.Login();
            var mod = Ui.Open<ERPView.Trans.ModProductSale>(main, "Penjualan");
            Ui.Set(mod, "txtFilterNoFaktur", sale.SaleCode);
            Ui.Click(mod, "btnView");
            var gv = Ui.Get<DataGridView>(mod, "gvData");
            // The filter on the sale number leaves one row, and selecting it tells "tbInvoice"
            // which invoice to open.
            gv.CurrentCell = gv.Rows[0].Cells["invoice_no"];
            // A final step closing the dialog is appended so that Ui.Modal can return once the
            // test's own steps are done.
            Ui.Modal(() => Ui.Click(mod, "tbInvoice"), steps.Concat(new Action<Form>[] { dlg => dlg.Close() }).ToArray());
        }

        /// <summary>
        /// A step that pays on DlgInvPaymentAdd with the method and amount.
        /// </summary>
        static Action<Form> Bayar(string method, decimal amount)
        {
            // The method is chosen by value, not by text: "TUNAI", "TRANSFER" or "SALDO" in these
            // tests.
            return f =>
            {
                Ui.Get<ComboBox>(f, "cmbPayMethod").SelectedValue = method;
                Ui.Set(f, "txtJmlBayar", amount.ToString());
                Ui.Click(f, "btnSimpan");
            };
        }

        static string Header(Form dlg)
        {
            // Dots become commas and runs of spaces become one, so "Rp 100.000" and "Rp  100,000"
            // both read "Rp 100,000" in the assertions.
            return System.Text.RegularExpressions.Regex.Replace(Ui.Get<Label>(dlg, "lblTotalAmount").Text.Replace(".", ","), " +", " ");
        }

        [Fact]
        public void InvoiceDetailShowsAndChangesDiscountSalesmanCustomerAndDueDate()
        {
            int cx = Data.Customer("TOKO LAMA"), cy = Data.Customer("TOKO BARU");
            Data.Salesman("SALES BARU");
            // One line of 10 at 10,000 gives the 100,000 bill checked first. Two salesmen and two
            // customers exist so that each change has a target.
            var sale = Data.Sale(cx, Data.Salesman("SALES LAMA"), (Data.Product("CAT TEMBOK"), 10, 10000m));
            WithInvoice(sale,
                dlg =>
                {
                    Assert.Contains("Tagihan : Rp 100,000", Header(dlg));
                    Assert.Equal("30", Ui.Get<TextBox>(dlg, "txtJmlHariDueDate").Text);
                    Assert.Equal(1, Ui.Get<DataGridView>(Ui.Get<ERPView.Trans.ucxInvItems>(dlg, "pgInvItems"), "gvData").Rows.Count);
                    Ui.Click(dlg, "btnDiscountRev");
                },
                Ui.Input("5000"),
                Ui.Msg("Nilai discount akan di revisi, anda Yakin ?"),
                Ui.Msg("Nilai discount berhasil di revisi"),
                dlg =>
                {
                    // A discount of 5,000 leaves 100,000 − 5,000 = 95,000. The printed report then
                    // spells out 95,000.
                    Assert.Contains("Discount : Rp 5,000", Header(dlg));
                    Assert.Contains("Sisa Tagihan : Rp 95,000", Header(dlg));
                    Ui.Click(dlg, "btnCetakInvoice");
                },
                rpt =>
                {
                    string text = Ui.Get<CrystalDecisions.Windows.Forms.CrystalReportViewer>(rpt, "Crv").Controls[0].Text;
                    Assert.Contains("PRM_DISCOUNT : 5000", text);
                    Assert.Contains("PRM_TERBILANG : Sembilan puluh lima ribu rupiah", text);
                    rpt.Close();
                },
                dlg => Ui.Call(dlg, "lblSalesman_Click", null, EventArgs.Empty),
                Ui.Pick("SALES BARU"),
                Ui.Msg("Salesman akan diubah ke : 'SALES BARU' , Anda yakin ?"),
                Ui.Msg("Data salesman berhasil diupdate"),
                dlg => { Assert.Equal("SALES BARU", Ui.Get<TextBox>(dlg, "txtSalesman").Text); Ui.Call(dlg, "lblCustomer_Click", null, EventArgs.Empty); },
                Ui.Pick("TOKO BARU"),
                Ui.Msg("Customer akan diubah ke : 'TOKO BARU' , Anda yakin ?"),
                Ui.Msg("Data customer berhasil diupdate"),
                dlg =>
                {
                    Assert.StartsWith("TOKO BARU", Ui.Get<TextBox>(dlg, "txtCustomerData").Text);
                    // Tab index 2 holds the payments. DoEvents lets it load before its "tbBayar"
                    // is clicked.
                    Ui.Get<TabControl>(dlg, "tabUtama").SelectedIndex = 2;
                    Application.DoEvents();
                    Ui.Click(Ui.Get<ERPView.Trans.ucxInvPayment>(dlg, "pgInvPayment"), "tbBayar");
                },
                Bayar("TUNAI", 10000),
                Ui.Msg("Pembayaran akan di simpan, anda Yakin ?"),
                Ui.Msg("Pembayaran berhasil di simpan"),
                dlg => Ui.Call(dlg, "lblDueDate_Click", null, EventArgs.Empty),
                Ui.Input("45"),
                Ui.Msg("Tgl Jatuh tempo akan di ubah, Anda yakin ?"),
                Ui.Msg("Tgl jatuh tempo berhasil diupdate"),
                dlg =>
                {
                    Assert.Equal("45", Ui.Get<TextBox>(dlg, "txtJmlHariDueDate").Text);
                    Assert.Equal("SALES BARU", Ui.Get<TextBox>(dlg, "txtSalesman").Text);
                });
            // After the 10,000 cash payment, 95,000 − 10,000 = 85,000 remains. Due date minus
            // invoice date is the 45 days entered, and the customer is the new one.
            var inv = DbAccess.Query("SELECT i.discount, i.charge_amount, i.invoice_balance, s.customer_id, i.due_date - i.invoice_date FROM invoice i JOIN sales s ON s.sale_id = i.sale_id WHERE i.invoice_id = @1", sale.InvoiceId).Rows[0];
            Assert.Equal(new object[] { 5000m, 95000m, 85000m, cy, 45 }, inv.ItemArray);
            // The payment after the customer change is the new customer's.
            Assert.Equal("TOKO BARU", DbAccess.Scalar("SELECT p.nama_pembayar FROM payment p JOIN payment_invoice pi ON pi.payment_id = p.payment_id WHERE pi.invoice_id = @1 AND p.customer_id = @2", sale.InvoiceId, cy));
        }

        [Fact]
        public void PaymentsRefundToBalanceAndDeleteWithReason()
        {
            int c = Data.Customer("TOKO BAYAR");
            // The bill is 100,000 (10 at 10,000). Paying 40,000 leaves 60,000, and a 70,000
            // transfer overpays to −10,000.
            var sale = Data.Sale(c, Data.Salesman("SALES BAYAR"), (Data.Product("GENTENG"), 10, 10000m));
            Func<Form, ERPView.Trans.ucxInvPayment> pay = dlg => Ui.Get<ERPView.Trans.ucxInvPayment>(dlg, "pgInvPayment");
            Func<Form, DataGridView> payRows = dlg => Ui.Get<DataGridView>(pay(dlg), "gvData");
            // The first save with no method chosen is refused, and the balance label still shows
            // 0.
            WithInvoice(sale,
                dlg => { Ui.Get<TabControl>(dlg, "tabUtama").SelectedIndex = 2; Application.DoEvents(); Ui.Click(pay(dlg), "tbBayar"); },
                f => { Assert.Equal("Saldo Pelanggan: Rp 0", Ui.Get<Label>(f, "lblSaldoInfo").Text); Ui.Click(f, "btnSimpan"); },
                Ui.Msg("Pilih cara bayar !"),
                Bayar("TUNAI", 40000),
                Ui.Msg("Pembayaran akan di simpan, anda Yakin ?"),
                Ui.Msg("Pembayaran berhasil di simpan"),
                dlg => { Assert.Contains("Sisa Tagihan : Rp 60,000", Header(dlg)); Ui.Click(pay(dlg), "tbBayar"); },
                Bayar("TRANSFER", 70000),
                Ui.Msg("Pembayaran akan di simpan, anda Yakin ?"),
                Ui.Msg("Pembayaran berhasil di simpan"),
                dlg => { Assert.Contains("Sisa Tagihan : Rp -10,000", Header(dlg)); Ui.Click(pay(dlg), "tbRefundToBalance"); },
                f => Ui.Click(f, "btnProses"),
                Ui.Msg("Kelebihan bayar akan dikembalikan ke saldo pelanggan, Anda Yakin ?"),
                Ui.Msg("Kelebihan bayar berhasil dikembalikan ke saldo pelanggan"),
                dlg => { Assert.Contains("Sisa Tagihan : Rp 0", Header(dlg)); Ui.Click(pay(dlg), "tbRefundToBalance"); },
                f => Ui.Click(f, "btnProses"),
                Ui.Msg("Kelebihan bayar akan dikembalikan ke saldo pelanggan, Anda Yakin ?"),
                Ui.Msg("Tidak ada kelebihan bayar pada invoice ini !"),
                f => f.Close(),
                dlg => Ui.Click(pay(dlg), "tbBayar"),
                f => { Assert.Equal("Saldo Pelanggan: Rp 10,000", Ui.Get<Label>(f, "lblSaldoInfo").Text.Replace(".", ",")); Bayar("SALDO", 15000)(f); },
                Ui.Msg("Pembayaran akan di simpan, anda Yakin ?"),
                Ui.Msg("Saldo pelanggan tidak cukup !"),
                f => f.Close(),
                dlg =>
                {
                    // Moving the 10,000 overpayment to the balance brings the bill to 0 and a
                    // second refund finds nothing. Paying 15,000 from a balance of 10,000 is
                    // refused, so three payment rows stay.
                    var gv = payRows(dlg);
                    Assert.Equal(3, gv.Rows.Count);
                    gv.CurrentCell = gv.Rows[0].Cells["payment_no"];
                    Ui.Click(pay(dlg), "tbHapus");
                },
                Ui.Input("salah input"),
                f => { Assert.StartsWith("Pembayaran: 'PAY", Ui.MessageText(f)); f.DialogResult = DialogResult.OK; },
                Ui.Msg("Pembayaran berhasil di hapus"),
                dlg =>
                {
                    Assert.Equal(2, payRows(dlg).Rows.Count);
                    // The deleted first row was the 40,000 cash payment, so a bill of 0 goes back
                    // up to 40,000.
                    Assert.Contains("Sisa Tagihan : Rp 40,000", Header(dlg));
                });
            // The reason is stored on the cancelled payment, and the 10,000 refunded earlier stays
            // in the customer balance.
            Assert.Equal("salah input", DbAccess.Scalar("SELECT cancel_remarks FROM payment WHERE cancel_date IS NOT NULL AND customer_id = @1", c));
            Assert.Equal(10000m, DbAccess.Scalar("SELECT saldo_balance FROM ms_customer WHERE customer_id = @1", c));
        }

        [Fact]
        public void InvoicePrintIsCountedAndAReprintNeedsASupervisor()
        {
            // A user on role 3, used below as the approver who lacks the right to allow a reprint.
            DbAccess.Execute("INSERT INTO user_login (login, pwd, full_name, role_id) VALUES ('gdg3', md5('gdg3'), 'Gudang Tiga', 3) ON CONFLICT DO NOTHING");
            var sale = Data.Sale(Data.Customer("TOKO CETAK"), Data.Salesman("SALES CETAK"), (Data.Product("KERAMIK"), 3, 1500m));
            // Fills the login form that the reprint shows, using the login as the password too.
            Action<Form> permit(string login) => f => { Ui.Set(f, "txtLogin", login); Ui.Set(f, "txtPassword", login); Ui.Click(f, "btnLogin"); };
            WithInvoice(sale,
                dlg => Ui.Click(dlg, "btnCetakInvoice"),
                rpt =>
                {
                    string text = Ui.Get<CrystalDecisions.Windows.Forms.CrystalReportViewer>(rpt, "Crv").Controls[0].Text;
                    // Three at 1,500 make 4,500, which the report spells out.
                    Assert.Contains("PRM_TERBILANG : Empat ribu lima ratus rupiah", text);
                    Assert.Contains("PRM_BANK_ACCOUNT : BCA", text);
                    // The first print needs only confirmation. The second click on "btnCetak" asks
                    // for a login, refuses "gdg3" and prints once "super" is entered.
                    Ui.Click(rpt, "btnCetak");
                },
                Ui.Msg("Invoice akan di cetak, anda Yakin ?"),
                Ui.Print(),
                rpt => Ui.Click(rpt, "btnCetak"),
                permit("gdg3"),
                Ui.Msg("User tidak mempunyai hak akses !"),
                permit("super"),
                Ui.Msg("Invoice akan di cetak, anda Yakin ?"),
                Ui.Print(),
                rpt => rpt.Close());
            // The last printed file is marked as the second copy.
            Assert.Contains("( Cetakan ke-2 )", File.ReadAllText(CrystalDecisions.CrystalReports.Engine.ReportDocument.LastPrintFile));
            // Cents are spelt after the rupiah.
            Assert.Equal("Seribu lima ratus rupiah dua belas sen", ERPView.Utils.StringUtils.Terbilang(1500.12m));
            // The first print and the reprint are each logged, giving 2 rows for the invoice.
            Assert.Equal(2L, DbAccess.Scalar("SELECT COUNT(*) FROM invoice_print_log WHERE invoice_id = @1", sale.InvoiceId));
        }
    }
}
