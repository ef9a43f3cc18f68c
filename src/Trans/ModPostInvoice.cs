/*
 * Loads receivable invoices for the picked date into a grid and posts them to a web service.
 * Posting checks the date, opens an activity whose id is stamped on every invoice, sends the rows
 * one by one, then closes the activity. On the button path, btnView_Click fills dtInvoice and
 * btnPosting_Click checks the date and opens the activity on the UI thread. Bg_DoWork then sends
 * the rows, and Bg_RunWorkerCompleted closes the activity. PostInvoice does the whole sequence on
 * the calling thread. The two profit-and-loss paths send per-account totals from a month-to-date
 * report.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using ERPService.Service;
using ERPService.Utils;
using ERPService.ApiEntity;

using ERPService.Entity;
using ERPView.Report;
using ERPView.Utils;
using Newtonsoft.Json;
using ControlLibs.Utils;

namespace ERPView.Trans
{
    public partial class ModPostInvoice : UserControl
    {
        /// <summary>
        /// Read once, when the type is first used; the fallback applies only when the setting is
        /// absent.
        /// </summary>
        private static readonly string URL_BASE = System.Configuration.ConfigurationManager.AppSettings["URL_BASE"] ?? "http://webapi.example";

        #region Field Labels

        private ERPService.Entity.AccessControl acl;
        /// <summary>
        /// A new service is created for each query and set to null right after, so no connection
        /// state is kept between calls.
        /// </summary>
        private ERPService.Service.AccessService _accSrv;
        /// <summary>
        /// Filled by btnView_Click and by PostInvoice, and read by btnPosting_Click and Bg_DoWork.
        /// The button path posts the rows from the last view and does not reload them.
        /// </summary>
        private DataTable dtInvoice;
        /// <summary>
        /// Each row holds a column name, a grid header and a width. GridStyle.SetStyleGrid uses
        /// them after each rebinding.
        /// </summary>
        private object[,] fidArray =
        { 
            { "invoice_id", "Inv ID",  70},
            {"invoice_date", "Inv Date", 100 },
            {"invoice_no", "Inv No", 200 },
            {"customer_name", "Customer", 200 },
            {"salesman_name", "Sales", 100 },
            {"total", "Total Invoice", 100 },
            {"jt_days", "JT.Hari", 70 },
            {"jt_date", "Tgl JT", 100} ,
            {"pelunasan_amount", "Pelunasan", 100 },
            {"saldo", "Saldo Piutang", 100 }
        };
        #endregion

        private BackgroundWorker bgPost;
        /// <summary>
        /// Counts progress reports during a run; with totalRows it forms the footer text, for
        /// example "Proses: 3/10".
        /// </summary>
        private int prosesBar;
        private int totalRows;
        /// <summary>
        /// The value of the CABANG_CLIENT_ID parameter in cstore. It is re-read before each posting
        /// and sent as the branch code and the client id.
        /// </summary>
        private string ClientID;
        /// <summary>
        /// The id returned by post_inv_activity. It goes on every posted invoice and into the
        /// closing call.
        /// </summary>
        private long ActivityId;
        /// <summary>
        /// Set up in btnPosting_Click and then used by the worker and by the completion handler, so
        /// it must be assigned before RunWorkerAsync.
        /// </summary>
        private HashLibHelper lib;

        /// <summary>
        /// Wires the worker once. WorkerReportsProgress must stay true, or each ReportProgress call
        /// throws InvalidOperationException.
        /// </summary>
        public ModPostInvoice()
        {
            InitializeComponent();
            bgPost = new BackgroundWorker();
            bgPost.DoWork += new DoWorkEventHandler(Bg_DoWork);
            bgPost.ProgressChanged += new ProgressChangedEventHandler(Bg_ProgressChanged);
            bgPost.RunWorkerCompleted += Bg_RunWorkerCompleted;
            bgPost.WorkerReportsProgress = true;
        }

        /// <summary>
        /// Caches the client id when the control loads. If cstore has no matching row, Rows[0]
        /// throws here.
        /// </summary>
        private void ModPostInvoice_Load(object sender, EventArgs e)
        {
            _accSrv = new AccessService();

            string vSql = "SELECT param_value FROM cstore WHERE param_code = @1";
            ClientID = _accSrv.ExecSql4Report(vSql,
                            new object[] { "CABANG_CLIENT_ID" }).Rows[0][0].ToString();

            _accSrv = null;
        }

        /// <summary>
        /// The picked date, formatted as yyyy-MM-dd, is passed as both parameters of the report
        /// query, so the range covers that single day.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.AppStarting;

            _accSrv = new AccessService();
            dtInvoice = _accSrv.ExecSql4Report(
                ERPView.Report.Laporan.POSTING_INVOICE_PIUTANG(),
            new object[] { dtpAwal.Value.ToString("yyyy-MM-dd"),
                           dtpAwal.Value.ToString("yyyy-MM-dd")
            });
            _accSrv = null;

            Cursor = Cursors.Default;
            gvData.DataSource = dtInvoice;

            // Styling runs after binding, because it applies the fidArray headers and widths to
            // the columns the binding created.
            ControlLibs.Utils.GridStyle.SetStyleGrid(gvData, dtInvoice, fidArray);
        }

        /// <summary>
        /// Keeps only the date part. Every later use formats the value as yyyy-MM-dd anyway.
        /// </summary>
        public void SetTanggalPost(DateTime tgl)
        {
            this.dtpAwal.Value = tgl.Date;
        }

        /// <summary>
        /// Runs the full posting without a confirmation or a worker: it reloads the rows for the
        /// picked date, then sends them on the calling thread.
        /// </summary>
        public void PostInvoice()
        {
            _accSrv = new AccessService();

            string vSql = "SELECT param_value FROM cstore WHERE param_code = @1";
            ClientID = _accSrv.ExecSql4Report(vSql,
                            new object[] { "CABANG_CLIENT_ID" }).Rows[0][0].ToString();
            _accSrv = null;

            Cursor = Cursors.AppStarting;

            _accSrv = new AccessService();
            dtInvoice = _accSrv.ExecSql4Report(
                ERPView.Report.Laporan.POSTING_INVOICE_PIUTANG(),
            new object[] { 
                dtpAwal.Value.ToString("yyyy-MM-dd"),
                dtpAwal.Value.ToString("yyyy-MM-dd")
            });
            _accSrv = null;

            Cursor = Cursors.Default;
            gvData.DataSource = dtInvoice;

            ControlLibs.Utils.GridStyle.SetStyleGrid(gvData, dtInvoice, fidArray);

            // With no rows it returns before any web call, so no activity is opened.
            if (dtInvoice == null) return;
            if (dtInvoice.Rows.Count == 0) return;

            prosesBar = 0;
            totalRows = dtInvoice.Rows.Count;

            _accSrv = new AccessService();
            vSql = "SELECT param_value FROM cstore WHERE param_code = @1";
            ClientID = _accSrv.ExecSql4Report(vSql,
                            new object[] { "CABANG_CLIENT_ID" }).Rows[0][0].ToString();
            lib = new HashLibHelper();
            lib.CLIENT_ID = this.ClientID;
            lib.SECRET_KEY = "YOUR_SECRET_KEY";

            // This same payload is sent to both the date check and the activity call.
            var x = new { 
                cabang_code   = this.ClientID,
                post_date      = dtpAwal.Value.ToString("yyyy-MM-dd"), 
                post_type_code = "INV",
                create_by = SessionInfo.user.Login
            };

            var _response = lib.PostInvoice(URL_BASE + "/invoice/api/validate_post_date", JsonConvert.SerializeObject(x));

            var obj = JsonConvert.DeserializeObject<ResponseData>(_response);
            // An empty result means the date was accepted; any text is a rejection, and this path
            // returns without showing it.
            if (obj.result != string.Empty)
            {
                return;
            }

            _response = lib.PostInvoice(URL_BASE + "/invoice/api/post_inv_activity", JsonConvert.SerializeObject(x));

            obj = JsonConvert.DeserializeObject<ResponseData>(_response);
            // The result is read as a number; zero or less counts as a failure, and the text is
            // shown as the error.
            if (ModUtils.GetFieldForLong(obj.result) <= 0)
            {
                MessageBox.Show(obj.result, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ActivityId = ModUtils.GetFieldForLong(obj.result);

            PostInvoice e;
            foreach (DataRow dr in dtInvoice.Rows)
            {
                e = new PostInvoice();
                e.activity_id = ActivityId;
                e.client_id = this.ClientID;
                e.invoice_id = ModUtils.GetFieldForLong(dr["invoice_id"]);
                e.invoice_no = dr["invoice_no"].ToString();
                e.post_date = dtpAwal.Value.ToString("yyyy-MM-dd");
                e.post_type_code = "INV";
                e.invoice_date = dr["invoice_date"].ToString();
                e.customer_name = dr["customer_name"].ToString();
                e.salesman_name = dr["salesman_name"].ToString();
                e.jt_days = ModUtils.GetFieldForInt(dr["jt_days"]);
                e.jt_date = dr["jt_date"].ToString();
                e.invoice_amount = ModUtils.GetFieldForNum(dr["total"]);
                e.paid_amount = ModUtils.GetFieldForNum(dr["pelunasan_amount"]);
                e.invoice_balance = ModUtils.GetFieldForNum(dr["saldo"]);

                // Each row waits 100 ms, so 50 rows add at least five seconds.
                System.Threading.Thread.Sleep(100);
                // No worker run is active here, yet the call still advances the footer count for
                // each row.
                bgPost.ReportProgress(0);

                string _ret = lib.PostInvoice(URL_BASE + "/invoice/api/post_invoice", JsonConvert.SerializeObject(e));
                var _obj = JsonConvert.DeserializeObject<ResponseData>(_ret);
                // Stops at the first rejected invoice; later rows are not sent.
                if (_obj.result != string.Empty)
                {
                    MessageBox.Show(_obj.result, "pesan", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                } 
            }

            // The activity is finished once, after the last invoice, as the button path does.
            var qry = new { activity_id = ActivityId };

            _response = lib.PostInvoice(URL_BASE + "/invoice/api/post_activity_finish", JsonConvert.SerializeObject(qry));
            obj = JsonConvert.DeserializeObject<ResponseData>(_response);
        }

        /// <summary>
        /// The order is confirm, check the rows, refresh the client id, check the date, open the
        /// activity, then hand the rows to the worker.
        /// </summary>
        private void btnPosting_Click(object sender, EventArgs e)
        {
            // While a run is busy no second one starts, so no second activity is opened.
            if (bgPost.IsBusy) return;
            if (MessageBox.Show(
                String.Format("Data Invoice Tgl: {0} akan di Posting, anda Yakin ?",
                              dtpAwal.Value.ToString("yyyy-MM-dd")),
                              "Konfirmasi", MessageBoxButtons.OKCancel,
                              MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            // A null table means View was never pressed; it returns without a message.
            if (dtInvoice == null) return;
            if (dtInvoice.Rows.Count == 0)
            {
                MessageBox.Show("Data invoice kosong !", "Pesan",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Reset here so the label counts from zero for each run.
            prosesBar = 0;
            totalRows = dtInvoice.Rows.Count;

            _accSrv = new AccessService();
            string vSql = "SELECT param_value FROM cstore WHERE param_code = @1";
            ClientID = _accSrv.ExecSql4Report(vSql,
                            new object[] { "CABANG_CLIENT_ID" }).Rows[0][0].ToString();
            lib = new HashLibHelper();
            lib.CLIENT_ID = this.ClientID;
            lib.SECRET_KEY = "YOUR_SECRET_KEY";

            var x = new { 
                cabang_code   = this.ClientID,
                post_date      = dtpAwal.Value.ToString("yyyy-MM-dd"), 
                post_type_code = "INV",
                create_by = SessionInfo.user.Login
            };

            var _response = lib.PostInvoice(URL_BASE + "/invoice/api/validate_post_date", JsonConvert.SerializeObject(x));

            var obj = JsonConvert.DeserializeObject<ResponseData>(_response);
            // A non-empty result is the reason the date was rejected, and it is shown to the user.
            if (obj.result != string.Empty)
            {
                MessageBox.Show(obj.result, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            _response = lib.PostInvoice(URL_BASE + "/invoice/api/post_inv_activity", JsonConvert.SerializeObject(x));

            obj = JsonConvert.DeserializeObject<ResponseData>(_response);
            if (ModUtils.GetFieldForLong(obj.result) <= 0)
            {
                MessageBox.Show(obj.result, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Stored before the worker starts, because Bg_DoWork reads it for every row.
            ActivityId = ModUtils.GetFieldForLong(obj.result);


            // The rows are sent on the worker thread.
            bgPost.RunWorkerAsync();
        }


        /// <summary>
        /// This runs after DoWork ends, whether every row was sent or the loop stopped at the first
        /// rejected row. So the activity opened in btnPosting_Click is finished in both cases. A
        /// run that failed (the service could not be reached) shows its error instead.
        /// </summary>
        private void Bg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // When DoWork threw, the activity is not closed and only the exception message is
            // shown.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            var qry = new { activity_id = ActivityId };

            // The reply is parsed but not checked, so the success message shows whatever the
            // service answered.
            var _ret = lib.PostInvoice(URL_BASE + "/invoice/api/post_activity_finish", JsonConvert.SerializeObject(qry));
            var obj = JsonConvert.DeserializeObject<ResponseData>(_ret);            
            MessageBox.Show("Posting completed");
        }

        /// <summary>
        /// Raised once per row, before that row is sent. The percentage is ignored, and "3/10"
        /// means the third row is being sent.
        /// </summary>
        private void Bg_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.prosesBar++;
            lblProgress.Text = String.Format("Proses: {0}/{1}", prosesBar, totalRows);
        }

        /// <summary>
        /// Maps each grid row to a PostInvoice: total goes to invoice_amount, pelunasan_amount to
        /// paid_amount and saldo to invoice_balance. The column names must match the report query.
        /// </summary>
        private void Bg_DoWork(object sender, DoWorkEventArgs e)
        {
            PostInvoice e2;
            foreach (DataRow dr in dtInvoice.Rows) {
                e2 = new PostInvoice();
                e2.activity_id = ActivityId;
                e2.client_id = this.ClientID;
                e2.invoice_id = ModUtils.GetFieldForLong(dr["invoice_id"]);
                e2.invoice_no = dr["invoice_no"].ToString();
                e2.post_date = dtpAwal.Value.ToString("yyyy-MM-dd");
                e2.post_type_code = "INV";
                e2.invoice_date = dr["invoice_date"].ToString();
                e2.customer_name = dr["customer_name"].ToString();
                e2.salesman_name = dr["salesman_name"].ToString();
                e2.jt_days = ModUtils.GetFieldForInt(dr["jt_days"]);
                e2.jt_date = dr["jt_date"].ToString();
                e2.invoice_amount = ModUtils.GetFieldForNum(dr["total"]);
                e2.paid_amount = ModUtils.GetFieldForNum(dr["pelunasan_amount"]);
                e2.invoice_balance = ModUtils.GetFieldForNum(dr["saldo"]);

                System.Threading.Thread.Sleep(100);
                bgPost.ReportProgress(0);

                string _ret = lib.PostInvoice(URL_BASE + "/invoice/api/post_invoice", JsonConvert.SerializeObject(e2));
                var _obj = JsonConvert.DeserializeObject<ResponseData>(_ret);
                // A non-empty result rejects the row and ends the loop, which lets the worker
                // finish.
                if (_obj.result != string.Empty)
                {
                    MessageBox.Show(_obj.result, "pesan", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }


            }

            
        }

        /// <summary>
        /// Builds a profit-and-loss report from the first day of the picked month to the picked
        /// date. For example, with the 17th picked it covers days 1 to 17. The client id comes from
        /// the value cached at load, not a fresh read.
        /// </summary>
        private void btnPostLabaRugi_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(
                String.Format("Data Stok per Tgl: {0} akan di Posting, anda Yakin ?",
                              dtpAwal.Value.ToString("yyyy-MM-dd")),
                              "Konfirmasi", MessageBoxButtons.OKCancel,
                              MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            var r = new ModRptLabaRugi();
            r.setTglMulai(new DateTime(dtpAwal.Value.Year, dtpAwal.Value.Month, 1));
            r.setTglAkhir(dtpAwal.Value.Date);
            // The report's dtFinal table is read after this call, so the report must be loaded
            // first.
            r.LoadReport(true);

            var x = new PostLabaRugi();
            x.cabang_code = ClientID;
            x.post_date = dtpAwal.Value.ToString("yyyy-MM-dd");
            x.bulan = dtpAwal.Value.Month;
            x.tahun = dtpAwal.Value.Year;
            x.create_by = ERPService.Utils.SessionInfo.user.Login;

            // Each field is the sum over all rows of one account code, computed by
            // GetLabaRugiValue.
            x.pendapatan_kotor = GetLabaRugiValue(r.dtFinal, "A01");
            x.diskon_penjualan = GetLabaRugiValue(r.dtFinal, "A02");
            x.return_penjualan = GetLabaRugiValue(r.dtFinal, "A03");
            x.pendapatan_bersih = GetLabaRugiValue(r.dtFinal, "A04");
            x.hpp = GetLabaRugiValue(r.dtFinal, "A05");
            x.laba_kotor = GetLabaRugiValue(r.dtFinal, "A06");
            x.beban_biaya = GetLabaRugiValue(r.dtFinal, "A07");
            x.laba_bersih = GetLabaRugiValue(r.dtFinal, "A08");


            // A helper of its own: the invoice run may still be using the field.
            HashLibHelper lib = new HashLibHelper();
            lib.CLIENT_ID = this.ClientID;
            lib.SECRET_KEY = "YOUR_SECRET_KEY";

            var _response = lib.PostInvoice(URL_BASE + "/invoice/api/post_laba_rugi", JsonConvert.SerializeObject(x));

            var r2 = JsonConvert.DeserializeObject<ResponseData>(_response);
            lib = null;

            // An empty result means the service accepted the totals.
            if (r2.result != string.Empty)
            {
                MessageBox.Show(r2.result, "pesan", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            MessageBox.Show("Posting Stok berhasil", "pesan", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }

        /// <summary>
        /// Adds both sub_amount and amount of every row whose account_code matches exactly. For
        /// example, rows (0, 100) and (20, 0) give 120. With no match the result is 0.
        /// </summary>
        public long GetLabaRugiValue(DataTable dtFinal, string accountCode)
        {
            long ret = 0;

            foreach( DataRow dr in dtFinal.Rows){
                if (dr["account_code"].ToString() == accountCode)
                {
                    ret += ModUtils.GetFieldForLong(dr["sub_amount"]);
                    ret += ModUtils.GetFieldForLong(dr["amount"]);
                }
            }
            return ret;
        }

        /// <summary>
        /// Same as the button, but without confirmation or messages: it re-reads the client id
        /// first and returns quietly whether the service accepts or rejects.
        /// </summary>
        public void AutoPostLabaRugi()
        {
            _accSrv = new AccessService();

            string vSql = "SELECT param_value FROM cstore WHERE param_code = @1";
            ClientID = _accSrv.ExecSql4Report(vSql,
                            new object[] { "CABANG_CLIENT_ID" }).Rows[0][0].ToString();
            _accSrv = null;
            var r = new ModRptLabaRugi();
            r.setTglMulai(new DateTime(dtpAwal.Value.Year, dtpAwal.Value.Month, 1));
            r.setTglAkhir(dtpAwal.Value.Date);
            r.LoadReport(true);

            var x = new PostLabaRugi();
            x.cabang_code = ClientID;
            x.post_date = dtpAwal.Value.ToString("yyyy-MM-dd");
            x.bulan = dtpAwal.Value.Month;
            x.tahun = dtpAwal.Value.Year;
            x.create_by = ERPService.Utils.SessionInfo.user.Login;

            x.pendapatan_kotor = GetLabaRugiValue(r.dtFinal, "A01");
            x.diskon_penjualan = GetLabaRugiValue(r.dtFinal, "A02");
            x.return_penjualan = GetLabaRugiValue(r.dtFinal, "A03");
            x.pendapatan_bersih = GetLabaRugiValue(r.dtFinal, "A04");
            x.hpp = GetLabaRugiValue(r.dtFinal, "A05");
            x.laba_kotor = GetLabaRugiValue(r.dtFinal, "A06");
            x.beban_biaya = GetLabaRugiValue(r.dtFinal, "A07");
            x.laba_bersih = GetLabaRugiValue(r.dtFinal, "A08");


            // A helper of its own: the invoice run may still be using the field.
            HashLibHelper lib = new HashLibHelper();
            lib.CLIENT_ID = this.ClientID;
            lib.SECRET_KEY = "YOUR_SECRET_KEY";

            var _response = lib.PostInvoice(URL_BASE + "/invoice/api/post_laba_rugi", JsonConvert.SerializeObject(x));

            var r2 = JsonConvert.DeserializeObject<ResponseData>(_response);
            lib = null;

            if (r2.result != string.Empty)
            {
                // A rejection ends the method quietly; nothing is shown or returned to the caller.
                return;
            }

        }
    }
}
