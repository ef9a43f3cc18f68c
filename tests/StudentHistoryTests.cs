/*
 * UI tests cover the student forms: entering pretest scores in an editable grid, the student
 * history page with its three tabbed lists, and the student search filters. The pretest test edits
 * grid cells and checks the derived percentage and edit flag, the database rows after each save
 * and the exported workbook. OpenHistory and Page reach the history user controls by opening the
 * detail page and switching tabs. They pump the message loop so the controls exist before they are
 * read. The search test moves one student in and out of the results with each filter in turn.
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
    public class StudentHistoryTests : UiTest
    {
        /// <summary>
        /// The cell is made current before its value is set, as a user edit would, so code that
        /// reacts to the current cell sees this column.
        /// </summary>
        static void SetCell(DataGridView gv, DataGridViewRow row, string column, object value)
        {
            gv.CurrentCell = row.Cells[column];
            row.Cells[column].Value = value;
        }

        [Fact]
        public void PretestScoresFollowTheGridRulesAndAreStoredAndExported()
        {
            long a = Data.Student("PRETEST DEWI");
            var main = Ui.Login();
            var mod = Ui.Open<ERPView.Trans.ModNilaiPretest>(main, "Nilai Pretest");
            var gv = Ui.Get<DataGridView>(mod, "gvData");
            Ui.Set(mod, "txtNamaSiswa", "PRETEST DEWI");
            Ui.Click(mod, "btnCari");
            var row = gv.Rows[0];
            Assert.Equal(a, row.Cells["emp_id"].Value);

            // No correct answers give 0 percent, and the other tests stay empty; then the share
            // of correct answers.
            SetCell(gv, row, "jpng_jml_soal", 40);
            Assert.Equal(new object[] { 40, 0, 0 }, new[] { row.Cells["jpng_jml_soal"].Value, row.Cells["jpng_jml_benar"].Value, row.Cells["jpng_presentase"].Value });
            Assert.Equal(new object[] { 0, 0, 0 }, new[] { row.Cells["gmbr_jml_soal"].Value, row.Cells["gmbr_jml_benar"].Value, row.Cells["gmbr_presentase"].Value });
            SetCell(gv, row, "jpng_jml_benar", 24);
            // 24 of 40 correct is 24 / 40 × 100 = 60 percent, and the row is flagged Y as edited.
            Assert.Equal(60, row.Cells["jpng_presentase"].Value);
            Assert.Equal("Y", row.Cells["is_edit"].Value);

            // Saving asks for confirmation and then reports success. Every test type gets its own
            // row, which is why five rows exist for the student.
            Ui.Modal(() => Ui.Click(mod, "tbSave"), Ui.Msg("Data nilai pretest akan disimpan, Anda Yakin ?"), Ui.Msg("Nilai pretest berhasil disimpan"));
            var db = DbAccess.Query("SELECT pretest_type_code, jml_soal, jml_benar, jml_salah, nilai_presentase FROM pretest_nilai WHERE emp_id = @1 ORDER BY 1", a);
            // Wrong answers are stored as 40 − 24 = 16.
            Assert.Equal(new object[] { "JPNG", 40, 24, 16, 60 }, db.Rows.Cast<DataRow>().Single(r => (string)r[0] == "JPNG").ItemArray);
            Assert.Equal(5, db.Rows.Count);
            row = gv.Rows[0];
            Assert.Equal(60, row.Cells["jpng_presentase"].Value);
            // After the reload the flag is back to N, and the saved percentage still shows.
            Assert.Equal("N", row.Cells["is_edit"].Value);

            // A test left untouched is stored as zeros rather than skipped.
            Assert.Equal(new object[] { "GMBR", 0, 0, 0, 0 }, db.Rows.Cast<DataRow>().Single(r => (string)r[0] == "GMBR").ItemArray);

            // Saving again updates the student's rows.
            SetCell(gv, row, "gmbr_jml_soal", 30);
            SetCell(gv, row, "gmbr_jml_benar", 15);
            Ui.Modal(() => Ui.Click(mod, "tbSave"), Ui.Msg("Data nilai pretest akan disimpan, Anda Yakin ?"), Ui.Msg("Nilai pretest berhasil disimpan"));
            // 15 of 30 correct gives 50 percent, written over the row saved before.
            Assert.Equal(50, DbAccess.Scalar("SELECT nilai_presentase FROM pretest_nilai WHERE emp_id = @1 AND pretest_type_code = 'GMBR'", a));

            Ui.Modal(() => Ui.Click(mod, "tbExport"), Ui.Msg("Data akan di export excel, anda yakin ?"), Ui.Msg("Data berhasil di export"));
            // The export goes to a fixed path. The student is on row 5, and the first test's count
            // and percentage are in columns 8 and 10, under its header on row 3.
            using (var wb = new XLWorkbook(@"c:\hasil\nilai_pretest.xlsx"))
            {
                var ws = wb.Worksheet(1);
                Assert.Equal("PRETEST DEWI", ws.Cell(5, 2).GetString());
                Assert.Equal("BAHASA JEPANG", ws.Cell(3, 8).GetString());
                Assert.Equal(40, ws.Cell(5, 8).GetDouble());
                Assert.Equal(60, ws.Cell(5, 10).GetDouble());
            }

            Ui.Get<CheckBox>(mod, "chkTglInput").Checked = true;
            Ui.Get<DateTimePicker>(mod, "dtpInputAwal").Value = DateTime.Today.AddYears(-2);
            // Searching with an input date range longer than one year is refused.
            Ui.Modal(() => Ui.Click(mod, "btnCari"), Ui.Msg("Range tanggal max 1 tahun !"));
        }

        /// <summary>
        /// Searches by name, opens the detail page for the found student and returns the history
        /// control placed on that page. Application.DoEvents lets the page finish loading before
        /// its first control is taken.
        /// </summary>
        static ERPView.Trans.ucMainHistory OpenHistory(ERPView.FrmMain main, string name)
        {
            var mod = Ui.Open<ERPView.Trans.ModSiswaHistory>(main, "Riwayat Siswa");
            Ui.Set(mod, "txtNamaSiswa", name);
            Ui.Click(mod, "btnCari");
            Ui.Click(mod, "tbDetail");
            Application.DoEvents();
            return (ERPView.Trans.ucMainHistory)Ui.Get<TabPage>(mod, "pageHistory").Controls[0];
        }

        /// <summary>
        /// Selects the tab at the given index and pumps pending messages so that page's control is
        /// loaded, then returns it cast to T. The cast throws if the page holds a control of
        /// another type.
        /// </summary>
        static T Page<T>(ERPView.Trans.ucMainHistory uc, int index) where T : Control
        {
            var tab = Ui.Get<TabControl>(uc, "tabHistory");
            tab.SelectedIndex = index;
            Application.DoEvents();
            return (T)tab.TabPages[index].Controls[0];
        }

        [Fact]
        public void StudentHistoryShowsTheStudentAndKeepsItsThreeLists()
        {
            long a = Data.Student("RIWAYAT EKA", "1998-02-10");
            var main = Ui.Login();
            var uc = OpenHistory(main, "RIWAYAT EKA");
            Assert.Equal("RIWAYAT EKA", Ui.Get<Label>(uc, "lblNama").Text);
            // The place-and-date label starts with a city and the seeded birth date as dd/MM/yyyy.
            Assert.StartsWith("SEMARANG, 10/02/1998", Ui.Get<Label>(uc, "lblTtl").Text);

            var bj = Page<ERPView.Trans.ucBelajarBahasaJepang>(uc, 0);
            var gv = Ui.Get<DataGridView>(bj, "gvData");
            // The study dialog first refuses an empty length of study, then an entry date after
            // the exit date. Moving the entry to July 2023 lets the save go through.
            Ui.Modal(() => Ui.Click(bj, "tbAdd"),
                dlg => Ui.Click(dlg, "tbSimpan"),
                Ui.Msg("Lama belajar harus diisi !"),
                dlg =>
                {
                    Ui.Get<DateTimePicker>(dlg, "dtpMasuk").Value = new DateTime(2024, 6, 1);
                    Ui.Get<DateTimePicker>(dlg, "dtpKeluar").Value = new DateTime(2024, 1, 1);
                    Ui.Set(dlg, "txtLamaBelajar", "6 bulan");
                    Ui.Click(dlg, "tbSimpan");
                },
                Ui.Msg("Periode masuk harus sebelum periode keluar !"),
                dlg => { Ui.Get<DateTimePicker>(dlg, "dtpMasuk").Value = new DateTime(2023, 7, 1); Ui.Click(dlg, "tbSimpan"); },
                Ui.Msg("Data akan disimpan, Anda Yakin ?"),
                Ui.Msg("Data berhasil disimpan"));
            // The period is written as year年month月～year年month月 with two-digit months.
            Assert.Equal("2023年07月～2024年01月", gv.Rows[0].Cells["periode_jpn"].Value);
            gv.CurrentCell = gv.Rows[0].Cells["lama_belajar"];
            // Editing reopens the saved row with entry month 7. The grid still has one row
            // afterwards, so the save updated that row in place.
            Ui.Modal(() => Ui.Click(bj, "tbEdit"),
                dlg => { Assert.Equal(7, Ui.Get<DateTimePicker>(dlg, "dtpMasuk").Value.Month); Ui.Set(dlg, "txtLamaBelajar", "7 bulan"); Ui.Click(dlg, "tbSimpan"); },
                Ui.Msg("Data akan disimpan, Anda Yakin ?"),
                Ui.Msg("Data berhasil disimpan"));
            Assert.Equal(1, gv.Rows.Count);
            Assert.Equal("7 bulan", gv.Rows[0].Cells["lama_belajar"].Value);

            var kl = Page<ERPView.Trans.ucHistKeluarga>(uc, 1);
            // The family relation IBU shows as its Japanese description in the grid.
            Ui.Modal(() => Ui.Click(kl, "tbAdd"),
                dlg => { Ui.Set(dlg, "txtNama", "SITI"); Ui.Get<ComboBox>(dlg, "cmbKeluarga").SelectedValue = "IBU"; Ui.Get<NumericUpDown>(dlg, "txtUsia").Value = 47; Ui.Click(dlg, "tbSimpan"); },
                Ui.Msg("Data akan disimpan, Anda Yakin ?"),
                Ui.Msg("Data berhasil disimpan"));
            var gvk = Ui.Get<DataGridView>(kl, "gvData");
            Assert.Equal(new object[] { "SITI", "母", 47 }, new[] { gvk.Rows[0].Cells["nama"].Value, gvk.Rows[0].Cells["keluarga_desc_japan"].Value, gvk.Rows[0].Cells["usia"].Value });

            var pk = Page<ERPView.Trans.ucHistPekerjaan>(uc, 2);
            Ui.Modal(() => Ui.Click(pk, "tbAdd"),
                dlg =>
                {
                    Ui.Get<DateTimePicker>(dlg, "dtpMasuk").Value = new DateTime(2018, 8, 1);
                    Ui.Get<DateTimePicker>(dlg, "dtpKeluar").Value = new DateTime(2021, 3, 1);
                    Ui.Set(dlg, "txtNamaPerusahaan", "PT MAJU"); Ui.Get<NumericUpDown>(dlg, "txtGaji").Value = 150000;
                    Ui.Click(dlg, "tbSimpan");
                },
                Ui.Msg("Data akan disimpan, Anda Yakin ?"),
                Ui.Msg("Data berhasil disimpan"));
            var gvp = Ui.Get<DataGridView>(pk, "gvData");
            gvp.CurrentCell = gvp.Rows[0].Cells["nama_perusahaan"];
            // The edit dialog loads the saved salary of 150000. The position entered in Japanese
            // then appears in the grid's Japanese column.
            Ui.Modal(() => Ui.Click(pk, "tbEdit"),
                dlg => { Assert.Equal(150000m, Ui.Get<NumericUpDown>(dlg, "txtGaji").Value); Ui.Set(dlg, "txtPosisi", "溶接"); Ui.Click(dlg, "tbSimpan"); },
                Ui.Msg("Data akan disimpan, Anda Yakin ?"),
                Ui.Msg("Data berhasil disimpan"));
            Assert.Equal("溶接", gvp.Rows[0].Cells["posisi_pekerjaan_jpn"].Value);
            // Deleting removes the row from both the grid and the table. COUNT(*) comes back as a
            // long.
            Ui.Modal(() => Ui.Click(pk, "tbDelete"), Ui.Msg("Data akan dihapus, Anda Yakin ?"), Ui.Msg("Data berhasil dihapus !"));
            Assert.Equal(0, gvp.Rows.Count);
            Assert.Equal(0L, DbAccess.Scalar("SELECT COUNT(*) FROM hst_pekerjaan WHERE emp_id = @1", a));
        }

        [Fact]
        public void StudentSearchFiltersOnInputDateAgeStatusAndRefreshes()
        {
            // Born 40 years ago and given status OUT, the student can be matched or missed by each
            // filter.
            long a = Data.Student("FILTER FAJAR", DateTime.Today.AddYears(-40).ToString("yyyy-MM-dd"));
            DbAccess.Execute("UPDATE emp_summary SET status_code = 'OUT' WHERE emp_id = @1", a);
            var main = Ui.Login();
            var mod = Ui.Open<ERPView.Trans.ModSiswaHistory>(main, "Riwayat Siswa");
            var gv = Ui.Get<DataGridView>(mod, "gvData");
            Func<long[]> ids = () => gv.Rows.Cast<DataGridViewRow>().Select(r => (long)r.Cells["emp_id"].Value).ToArray();
            Ui.Set(mod, "txtNamaSiswa", "FILTER FAJAR");
            Ui.Click(mod, "btnCari");
            Assert.Equal(new[] { a }, ids());

            // Ticking the age filter enables its bounds. The default upper bound leaves out an age
            // of 40 until it is raised to 45.
            Ui.Get<CheckBox>(mod, "chkUsia").Checked = true;
            Assert.True(Ui.Get<NumericUpDown>(mod, "txtAgeAkhir").Enabled);
            Ui.Click(mod, "btnCari");
            Assert.Empty(ids());
            Ui.Get<NumericUpDown>(mod, "txtAgeAkhir").Value = 45;
            Ui.Click(mod, "btnCari");
            Assert.Equal(new[] { a }, ids());

            // The student was seeded today, so an input date range starting yesterday includes it.
            Ui.Get<CheckBox>(mod, "chkTglInput").Checked = true;
            Assert.True(Ui.Get<DateTimePicker>(mod, "dtpInputAwal").Enabled);
            Ui.Get<DateTimePicker>(mod, "dtpInputAwal").Value = DateTime.Today.AddDays(-1);
            Ui.Click(mod, "btnCari");
            Assert.Equal(new[] { a }, ids());

            var status = Ui.Get<ComboBox>(mod, "cmbStatusSiswa");
            // Status NEW leaves the student out, and switching back to OUT before the refresh
            // brings it back.
            status.SelectedValue = "NEW";
            Ui.Click(mod, "btnCari");
            Assert.Empty(ids());
            status.SelectedValue = "OUT";
            // The name is changed directly in the database, and the refresh reruns the search and
            // shows the new name.
            DbAccess.Execute("UPDATE emp_person SET emp_name = 'FILTER FAJAR BARU' WHERE emp_id = @1", a);
            Ui.Click(mod, "tbRefresh");
            Assert.Equal("FILTER FAJAR BARU", gv.Rows[0].Cells["emp_name"].Value);
        }
    }
}
