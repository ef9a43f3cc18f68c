/*
 * Tests daily posting of invoices, stock and profit/loss to the head-office API, with a local
 * HeadOffice server standing in for it. xUnit creates one HeadOffice per test class and shares it
 * across all PostingTests. Every request the server receives is appended to a JSON-lines file,
 * which the tests read back through Received and filter by endpoint. Because the file collects
 * requests from all tests in the class, the assertions pick their own rows by invoice number, post
 * date or activity id.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ERPService;
using ERPService.Entity;
using ERPService.Service;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The head-office API replacement, started for the posting tests on the URL_BASE of the
    /// test run's .config, with a folder of its own.
    /// </summary>
    public class HeadOffice : IDisposable
    {
        /// <summary>
        /// The folder name carries the time down to milliseconds, so each fixture instance writes
        /// to a folder of its own.
        /// </summary>
        public readonly string Dir = Path.GetFullPath("headoffice-" + DateTime.Now.ToString("HHmmssfff"));
        private readonly HeadOfficeApi.HeadOfficeServer server;

        public HeadOffice()
        {
            // The server listens on localhost port 8086, the same address AWrongSignatureIsRefused
            // posts to directly.
            server = new HeadOfficeApi.HeadOfficeServer("http://localhost:8086/", Dir, "YOUR_SECRET_KEY");
            server.Start();
        }

        public JObject[] Received(string endpoint)
        {
            // Reads the whole log each time, one JSON object per line, keeping those whose "path"
            // ends with the endpoint. File order is kept, so Last and Single work on request
            // order. It throws if nothing has been received yet and the file is missing.
            return File.ReadAllLines(Path.Combine(Dir, "received.jsonl")).Select(JObject.Parse).Where(j => ((string)j["path"]).EndsWith(endpoint)).ToArray();
        }

        public void Dispose()
        {
            // xUnit calls this once after the last test of the class that uses the fixture.
            server.Stop();
        }
    }

    /// <summary>
    /// IClassFixture makes xUnit pass the one shared HeadOffice into each test's constructor.
    /// </summary>
    public class PostingTests : UiTest, IClassFixture<HeadOffice>
    {
        private readonly HeadOffice api;

        public PostingTests(HeadOffice api)
        {
            this.api = api;
        }

        [Fact]
        public void PostingTheDaysInvoicesOnceAndRefusingTheSecondTime()
        {
            var sale = Data.Sale(Data.Customer("TOKO POSTING"), Data.Salesman("SALES POSTING"), (Data.Product("POSTING A"), 2, 5000m));
            var main = Ui.Login();
            var mod = Ui.Open<ERPView.Trans.ModPostInvoice>(main, "Posting Invoice");
            Ui.Click(mod, "btnView");
            var dt = (DataTable)Ui.Get<DataGridView>(mod, "gvData").DataSource;
            // View must list today's sale in the grid's DataTable before posting.
            Assert.Contains(dt.Rows.Cast<DataRow>(), r => (string)r["invoice_no"] == sale.SaleCode);
            string day = DateTime.Today.ToString("yyyy-MM-dd");
            Ui.Modal(() => Ui.Click(mod, "btnPosting"), Ui.Msg("Data Invoice Tgl: " + day + " akan di Posting, anda Yakin ?"), Ui.Msg("Posting completed"));
            // The progress label counts processed rows over viewed rows. Equal numbers mean every
            // viewed invoice was handled.
            Assert.Equal("Proses: " + dt.Rows.Count + "/" + dt.Rows.Count, Ui.Get<Label>(mod, "lblProgress").Text);
            var posted = api.Received("post_invoice").Select(j => (string)j["body"]["invoice_no"]).ToArray();
            Assert.Contains(sale.SaleCode, posted);
            JToken mine = api.Received("post_invoice").Select(j => j["body"]).Single(b => (string)b["invoice_no"] == sale.SaleCode);
            // Two units at 5000 give an invoice_amount of 10000.
            Assert.Equal(10000m, mine["invoice_amount"].Value<decimal>());
            // The activity carried by this invoice is finished exactly once.
            Assert.Single(api.Received("post_activity_finish"), j => (long)j["body"]["activity_id"] == (long)mine["activity_id"]);
            // A second posting of the same day stops after the confirmation with the "already
            // posted" message for type INV.
            Ui.Modal(() => Ui.Click(mod, "btnPosting"), Ui.Msg("Data Invoice Tgl: " + day + " akan di Posting, anda Yakin ?"), Ui.Msg("Tanggal " + day + " (INV) sudah pernah diposting !"));
        }

        [Fact]
        public void UnattendedPostingFinishesTheActivityOnceAfterTheLastInvoice()
        {
            int c = Data.Customer("TOKO KEMARIN");
            var a = Data.Sale(c, Data.Salesman("S KEMARIN"), (Data.Product("KEMARIN A"), 1, 100m));
            var b = Data.Sale(c, Data.Salesman("S KEMARIN 2"), (Data.Product("KEMARIN B"), 1, 200m));
            // Moving create_at back three days puts both invoices on the date posted below.
            DbAccess.Execute("UPDATE invoice_log SET create_at = create_at - interval '3 day' WHERE invoice_id IN (@1, @2)", a.InvoiceId, b.InvoiceId);
            var main = Ui.Login();
            var mod = Ui.Open<ERPView.Trans.ModPostInvoice>(main, "Posting Invoice");
            mod.SetTanggalPost(DateTime.Today.AddDays(-3));
            // PostInvoice is called directly with no dialog handlers, so the run goes through
            // without the button's confirmation.
            Ui.Modal(() => mod.PostInvoice());
            var invoices = api.Received("post_invoice").Where(j => (string)j["body"]["post_date"] == DateTime.Today.AddDays(-3).ToString("yyyy-MM-dd")).ToArray();
            // Both invoices of that date are posted and share a single activity id, which is
            // finished exactly once.
            Assert.Equal(2, invoices.Length);
            long activity = (long)invoices[0]["body"]["activity_id"];
            Assert.Equal(activity, (long)invoices[1]["body"]["activity_id"]);
            Assert.Single(api.Received("post_activity_finish"), j => (long)j["body"]["activity_id"] == activity);
        }

        [Fact]
        public void ARunningPostingIsNotStartedTwiceNorBrokenByTheProfitAndLossAndAFailureIsShown()
        {
            DateTime day = DateTime.Today.AddDays(-10);
            int c = Data.Customer("TOKO SIBUK"), s = Data.Salesman("S SIBUK"), p = Data.Product("SIBUK A");
            for (int i = 0; i < 10; i++)
                DbAccess.Execute("UPDATE invoice_log SET create_at = create_at - interval '10 day' WHERE invoice_id = @1", Data.Sale(c, s, (p, 1, 100m)).InvoiceId);
            var main = Ui.Login();
            var mod = Ui.Open<ERPView.Trans.ModPostInvoice>(main, "Posting Invoice");
            mod.SetTanggalPost(day);
            Ui.Click(mod, "btnView");
            string d = day.ToString("yyyy-MM-dd");
            // Posting is clicked twice and profit/loss once while the first run goes on. Only one
            // invoice confirmation is expected, so the second click starts nothing. The stock
            // posting confirms and succeeds before "Posting completed".
            Ui.Modal(() => { Ui.Click(mod, "btnPosting"); Ui.Click(mod, "btnPosting"); Ui.Click(mod, "btnPostLabaRugi"); },
                Ui.Msg("Data Invoice Tgl: " + d + " akan di Posting, anda Yakin ?"),
                Ui.Msg("Data Stok per Tgl: " + d + " akan di Posting, anda Yakin ?"),
                Ui.Msg("Posting Stok berhasil"),
                Ui.Msg("Posting completed"));
            var invoices = api.Received("post_invoice").Where(j => (string)j["body"]["post_date"] == d).ToArray();
            // All ten invoices moved to that day are posted, and only one inventory activity is
            // sent for the date.
            Assert.Equal(10, invoices.Length);
            long activity = (long)invoices[0]["body"]["activity_id"];
            Assert.Single(api.Received("post_inv_activity"), j => (string)j["body"]["post_date"] == d);

            // A run that fails (the service can't be reached) says so, and finishes nothing.
            Ui.Modal(() => Ui.Call(mod, "Bg_RunWorkerCompleted", null, new System.ComponentModel.RunWorkerCompletedEventArgs(null, new System.Net.WebException("Unable to connect to the remote server"), false)),
                Ui.Msg("Unable to connect to the remote server"));
            // After the failed run, the earlier activity still has only its one finish.
            Assert.Single(api.Received("post_activity_finish"), j => (long)j["body"]["activity_id"] == activity);
        }

        [Fact]
        public void ProfitAndLossFromSalesReturnsMovementsAndExpensesIsPostedOnce()
        {
            int p = Data.Product("LABA A");
            // One hundred units come in at 600 each.
            Data.Move(p, "BELI", "I", 100, 600, 0, DateTime.Today.ToString("yyyy-MM-dd 05:00"));
            // The stock-in is dated 400 days back, well before the one-day report range.
            DbAccess.Execute("UPDATE trans_mutasi SET trans_date = current_date - 400 WHERE product_id = @1", p);
            var main = Ui.Login();
            var mod = Ui.Open<ERPView.Report.ModRptLabaRugi>(main, "Laba Rugi");
            Ui.Get<DateTimePicker>(mod, "dtpMulai").Value = DateTime.Today;
            Ui.Get<DateTimePicker>(mod, "dtpAkhir").Value = DateTime.Today;
            Ui.Click(mod, "btnView");
            // Sums sub_amount plus amount over every report row with the given account code. The
            // before/after difference isolates this test's own transactions.
            Func<string, decimal> val = code => mod.dtFinal.Rows.Cast<DataRow>().Where(r => (string)r["account_code"] == code).Sum(r => (decimal)r["sub_amount"] + (decimal)r["amount"]);
            decimal[] before = new[] { "A01", "A02", "A03", "A05", "A07" }.Select(val).ToArray();

            var sale = Data.Sale(Data.Customer("TOKO LABA"), Data.Salesman("S LABA"), (p, 10, 1000m));
            // InvoiceDiscountChange sets a 500 discount on the sale's invoice.
            Data.Assert(new SaleService().InvoiceDiscountChange(new Invoice { InvoiceId = sale.InvoiceId, Discount = 500 }));
            Data.Assert(new ReturService().ReturAdd(new ReturMaster { ReturTypeCode = "JUAL", TransRefId = sale.SaleId, ReturDate = DateTime.Today.ToString("yyyy-MM-dd"),
                ItemList = new System.Collections.Generic.List<SaleItem> { new SaleItem { ProductId = p, Qty = 2, UnitPrice = 1000 } } }).RetMsg);
            DbAccess.Execute("INSERT INTO kas_keluar_type (description) VALUES ('LISTRIK')");
            // A 700 expense is dated today under the newest expense type.
            DbAccess.Execute("INSERT INTO transaction_kas_keluar (kas_keluar_type_id, trans_date, amount) SELECT MAX(kas_keluar_type_id), current_date, 700 FROM kas_keluar_type");
            Ui.Click(mod, "btnView");
            decimal[] d = new[] { "A01", "A02", "A03", "A05", "A07" }.Select(val).Zip(before, (x, y) => x - y).ToArray();
            // The changes are: sales 10 × 1000 = 10000; discount 500; returns 2 × 1000 = 2000;
            // cost of the 8 units kept 8 × 600 = 4800; expense 700.
            Assert.Equal(new[] { 10000m, 500m, 2000m, 4800m, 700m }, d);
            // The totals follow from the other lines: A04 = A01 - A02 - A03, A06 = A04 - A05 and
            // A08 = A06 - A07.
            Assert.Equal(val("A01") - val("A02") - val("A03"), val("A04"));
            Assert.Equal(val("A04") - val("A05"), val("A06"));
            Assert.Equal(val("A06") - val("A07"), val("A08"));

            var post = Ui.Open<ERPView.Trans.ModPostInvoice>(main, "Posting Invoice");
            string day = DateTime.Today.ToString("yyyy-MM-dd");
            Ui.Modal(() => Ui.Click(post, "btnPostLabaRugi"), Ui.Msg("Data Stok per Tgl: " + day + " akan di Posting, anda Yakin ?"), Ui.Msg("Posting Stok berhasil"));
            // Last takes the newest profit/loss request, since the shared log also holds other
            // tests' postings.
            JToken lr = api.Received("post_laba_rugi").Last()["body"];
            // The posted net profit matches A08 from the report, compared as whole numbers.
            Assert.Equal((long)val("A08"), (long)lr["laba_bersih"]);
            Assert.Equal("landalor_smg", (string)lr["cabang_code"]);
            // Posting profit/loss twice for the same day is refused with the "already posted"
            // message for type LR.
            Ui.Modal(() => Ui.Click(post, "btnPostLabaRugi"), Ui.Msg("Data Stok per Tgl: " + day + " akan di Posting, anda Yakin ?"), Ui.Msg("Tanggal " + day + " (LR) sudah pernah diposting !"));
        }

        [Fact]
        public void AWrongSignatureIsRefused()
        {
            var lib = new ERPView.Utils.HashLibHelper { CLIENT_ID = "landalor_smg", SECRET_KEY = "BUKAN_RAHASIA" };
            // The client signs with a key the test server was not started with, so the server
            // answers with its invalid-signature result instead of accepting the post.
            Assert.Equal("{\"result\":\"Signature tidak valid !\"}", lib.PostInvoice("http://localhost:8086/invoice/api/validate_post_date", "{\"post_date\":\"2020-01-01\",\"post_type_code\":\"INV\"}"));
        }
    }
}
