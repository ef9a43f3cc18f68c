/*
 * Builds a profit and loss statement for a date range. btnView, or a caller using setTglMulai,
 * setTglAkhir and LoadReport, fixes the period. One SQL query returns sales, discounts, sales
 * returns and stock cost, and a second returns the expense rows. LoadReport turns these into
 * dtFinal's rows and shows them in gvData unless only the data is wanted.
 */
namespace ERPView.Report
{
    using ControlLibs.Utils;
    using ERPService.Service;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Profit and loss of a period, in dtFinal (account_code, description, sub_amount, amount):
    /// A01 gross sales, A02 sales discount, A03 sales returns, A04 net sales, A05 cost of goods
    /// sold (from the stock movements), A06 gross profit, A07 one row per expense type, A08 net
    /// profit.
    /// </summary>
    public class ModRptLabaRugi : UserControl
    {
        private Button btnView;
        private DateTimePicker dtpAkhir;
        private DateTimePicker dtpMulai;
        private DataGridView gvData;
        private ControlLibs.Tombol.PanelGroup panelGroup1;
        private Panel pnTop;

        public DataTable dtFinal;
        /// <summary>
        /// Defaults to the first day of the current month, and tglAkhir to today, until a picker or
        /// setter changes them.
        /// </summary>
        private DateTime tglMulai = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        private DateTime tglAkhir = DateTime.Today;

        public ModRptLabaRugi()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.panelGroup1 = new ControlLibs.Tombol.PanelGroup();
            this.pnTop = new Panel();
            this.dtpMulai = new DateTimePicker();
            this.dtpAkhir = new DateTimePicker();
            this.btnView = new Button();
            this.gvData = new DataGridView();
            this.pnTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).BeginInit();
            base.SuspendLayout();
            this.panelGroup1.BorderStyle = BorderStyle.FixedSingle;
            this.panelGroup1.Dock = DockStyle.Top;
            this.panelGroup1.Name = "panelGroup1";
            this.panelGroup1.Size = new Size(800, 40);
            this.panelGroup1.TitleGroup = "Laporan Laba Rugi";
            this.pnTop.Controls.Add(this.btnView);
            this.pnTop.Controls.Add(this.dtpAkhir);
            this.pnTop.Controls.Add(this.dtpMulai);
            this.pnTop.Controls.Add(new Label { AutoSize = true, Location = new Point(8, 12), Text = "Periode :" });
            this.pnTop.Dock = DockStyle.Top;
            this.pnTop.Name = "pnTop";
            this.pnTop.Size = new Size(800, 40);
            this.dtpMulai.CustomFormat = "dd/MM/yyyy";
            this.dtpMulai.Format = DateTimePickerFormat.Custom;
            this.dtpMulai.Location = new Point(80, 8);
            this.dtpMulai.Name = "dtpMulai";
            this.dtpMulai.Size = new Size(110, 23);
            this.dtpAkhir.CustomFormat = "dd/MM/yyyy";
            this.dtpAkhir.Format = DateTimePickerFormat.Custom;
            this.dtpAkhir.Location = new Point(200, 8);
            this.dtpAkhir.Name = "dtpAkhir";
            this.dtpAkhir.Size = new Size(110, 23);
            this.btnView.Location = new Point(320, 7);
            this.btnView.Name = "btnView";
            this.btnView.Size = new Size(80, 26);
            this.btnView.Text = "Tampil";
            this.btnView.Click += new EventHandler(this.btnView_Click);
            this.gvData.AllowUserToAddRows = false;
            this.gvData.BackgroundColor = SystemColors.Control;
            this.gvData.Dock = DockStyle.Fill;
            this.gvData.Name = "gvData";
            this.gvData.ReadOnly = true;
            base.Controls.Add(this.gvData);
            base.Controls.Add(this.pnTop);
            base.Controls.Add(this.panelGroup1);
            base.Name = "ModRptLabaRugi";
            base.Size = new Size(800, 500);
            base.Load += new EventHandler(this.ModRptLabaRugi_Load);
            this.pnTop.ResumeLayout(false);
            this.pnTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).EndInit();
            base.ResumeLayout(false);
        }

        private void ModRptLabaRugi_Load(object sender, EventArgs e)
        {
            this.dtpMulai.Value = this.tglMulai;
            this.dtpAkhir.Value = this.tglAkhir;
        }

        public void setTglMulai(DateTime tgl)
        {
            // The time part is dropped so the period compares by whole days.
            this.tglMulai = tgl.Date;
            this.dtpMulai.Value = this.tglMulai;
        }

        public void setTglAkhir(DateTime tgl)
        {
            this.tglAkhir = tgl.Date;
            this.dtpAkhir.Value = this.tglAkhir;
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            // The pickers are read only here; LoadReport itself works from tglMulai and tglAkhir.
            this.tglMulai = this.dtpMulai.Value.Date;
            this.tglAkhir = this.dtpAkhir.Value.Date;
            this.LoadReport(false);
        }

        /// <summary>
        /// Works out dtFinal for the period; shown in the grid unless onlyData (posting).
        /// </summary>
        public void LoadReport(bool onlyData)
        {
            AccessService srv = new AccessService();
            // Sent as yyyy-MM-dd text, bound to @1 and @2 and cast to date; BETWEEN includes both
            // ends.
            object[] period = { this.tglMulai.ToString("yyyy-MM-dd"), this.tglAkhir.ToString("yyyy-MM-dd") };
            // COALESCE turns a period with no rows into 0, so the decimal casts below never meet
            // DBNull. In hpp, JUAL movements add total_cost and RTJL movements subtract it.
            DataRow r = srv.ExecSql4Report(@"SELECT
                COALESCE((SELECT SUM(s.total_price) FROM sales s WHERE s.sale_date BETWEEN @1::date AND @2::date), 0) AS penjualan,
                COALESCE((SELECT SUM(i.discount) FROM invoice i INNER JOIN sales s ON s.sale_id = i.sale_id WHERE s.sale_date BETWEEN @1::date AND @2::date), 0) AS diskon,
                COALESCE((SELECT SUM(rd.qty_retur * rd.unit_price) FROM retur_details rd INNER JOIN retur_master rm ON rm.retur_id = rd.retur_id
                    WHERE rm.retur_type_code = 'JUAL' AND rm.retur_date BETWEEN @1::date AND @2::date), 0) AS retur,
                COALESCE((SELECT SUM(CASE tm.trans_type_code WHEN 'JUAL' THEN tm.total_cost ELSE -tm.total_cost END) FROM trans_mutasi tm
                    WHERE tm.trans_type_code IN ('JUAL', 'RTJL') AND tm.trans_date BETWEEN @1::date AND @2::date), 0) AS hpp", period).Rows[0];
            DataTable biaya = srv.ExecSql4Report(Laporan.PROFIT_AND_LOSS_BIAYA(), period);
            // Example: penjualan 1,000,000, diskon 50,000 and retur 100,000 give bersih 850,000.
            // hpp 600,000 then leaves kotor 250,000. Expense rows of 100,000 and 30,000 give beban
            // 130,000, for a net profit of 120,000.
            decimal bersih = (decimal)r["penjualan"] - (decimal)r["diskon"] - (decimal)r["retur"];
            decimal kotor = bersih - (decimal)r["hpp"];
            // With no expense rows beban is 0, so net profit equals gross profit.
            decimal beban = biaya.Rows.Cast<DataRow>().Sum(b => (decimal)b["jumlah"]);

            this.dtFinal = new DataTable("laba_rugi");
            this.dtFinal.Columns.Add("account_code", typeof(string));
            this.dtFinal.Columns.Add("description", typeof(string));
            this.dtFinal.Columns.Add("sub_amount", typeof(decimal));
            this.dtFinal.Columns.Add("amount", typeof(decimal));
            // Detail figures go in sub_amount with amount 0; totals go in amount with sub_amount
            // 0.
            this.dtFinal.Rows.Add("A01", "Penjualan Kotor", r["penjualan"], 0m);
            this.dtFinal.Rows.Add("A02", "Diskon Penjualan", r["diskon"], 0m);
            this.dtFinal.Rows.Add("A03", "Retur Penjualan", r["retur"], 0m);
            this.dtFinal.Rows.Add("A04", "Penjualan Bersih", 0m, bersih);
            this.dtFinal.Rows.Add("A05", "Harga Pokok Penjualan", 0m, r["hpp"]);
            this.dtFinal.Rows.Add("A06", "Laba Kotor", 0m, kotor);
            foreach (DataRow b in biaya.Rows) this.dtFinal.Rows.Add("A07", "Beban " + b["nama"], b["jumlah"], 0m);
            this.dtFinal.Rows.Add("A08", "Laba Bersih", 0m, kotor - beban);
            // Callers that pass true read dtFinal directly, and the grid keeps whatever it showed
            // before.
            if (onlyData) return;
            this.gvData.DataSource = this.dtFinal;
            GridStyle.SetStyleGrid(this.gvData, this.dtFinal, new object[,] {
                { "account_code", "Kode", 60 }, { "description", "Keterangan", 250 }, { "sub_amount", "Rincian", 130 }, { "amount", "Jumlah", 130 } });
        }
    }
}
