/*
 * UI tests cover the student programme forms. They register trainees from the biodata list with CV
 * workbooks in two layouts, refuse a trainee without a photo, and exercise the trainee monitor's
 * edits and export and the student database export. Histories seeds education, family and Japanese
 * study rows so the CV has sections to fill. SetTrainees ticks the given students, picks a layout
 * and confirms for the current year, then appends the caller's handlers for the dialogs that
 * follow. Results are read back from the trainee table, from files written under fixed folders and
 * from grid cells.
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
    public class StudentProgrammeTests : UiTest
    {

        /// <summary>
        /// Inserts one education row, one family row and one Japanese study row for the student.
        /// Their fixed months and years are what the CV cells are checked against.
        /// </summary>
        static void Histories(long emp)
        {
            DbAccess.Execute("INSERT INTO hst_pendidikan (emp_id, pddk_id, nama_sekolah, jurusan_jpn, bulan_masuk, tahun_masuk, bulan_keluar, tahun_keluar) VALUES (@1, 3, 'SMK 1', '機械科', 7, 2015, 6, 2018)", emp);
            DbAccess.Execute("INSERT INTO hst_keluarga (emp_id, nama, keluarga_code, usia, pekerjaan_jpn) VALUES (@1, 'SLAMET', 'AYH', 50, '農業')", emp);
            DbAccess.Execute("INSERT INTO hst_belajar_jepang (emp_id, bulan_masuk, tahun_masuk, bulan_keluar, tahun_keluar, lama_belajar) VALUES (@1, 1, 2024, 6, 2024, '6 ヶ月')", emp);
        }

        static void SetTrainees(ERPView.FrmMain main, long[] emps, bool norroro, params Action<Form>[] after)
        {
            var mod = Ui.Open<ERPView.Master.ModMasterEmpBiodata>(main, "Biodata Siswa");
            var gv = Ui.Get<DataGridView>(mod, "gvData");
            // Clicking each student's cek cell ticks that student for registration.
            foreach (long e in emps) Ui.ClickCell(Ui.Row(gv, "emp_id", e).Cells["cek"]);
            // The layout choice and the year confirmation come first. The caller's handlers are
            // concatenated after them, in the order the form raises its remaining dialogs.
            Ui.Modal(() => Ui.Click(mod, "tbTrainee"),
                new Action<Form>[] { dlg => { Ui.Get<RadioButton>(dlg, norroro ? "rbNorroro" : "rbGlobal").Checked = true; Ui.Click(dlg, "tbProses"); },
                    Ui.Msg(string.Format("Siswa akan didaftarkan sebagai trainee tahun {0}, Anda Yakin ?", DateTime.Today.Year)) }.Concat(after).ToArray());
        }

        [Fact]
        public void TraineesGetRegisteredAndTheirCvBuiltInBothLayouts()
        {
            long a = Data.Student("CV ANDI"), b = Data.Student("CV BAYU ADITYA NUGROHO SETIAWAN PUTRA", "1999-01-20");
            Histories(a);
            var main = Ui.Login();
            // Both students are registered with the norroro layout, and the success message names
            // the workbook path.
            SetTrainees(main, new[] { a, b }, true, Ui.Msg(@"Data trainee berhasil disimpan, CV : c:\hasil\hasil_norroro.xlsx"));
            // There is one trainee row per student for the current year, and the student's photo
            // is written as a jpg named by its id.
            Assert.Equal(2L, DbAccess.Scalar("SELECT COUNT(*) FROM trainee WHERE emp_id IN (@1, @2) AND tahun = @3", a, b, DateTime.Today.Year));
            Assert.True(File.Exists(@"c:\photo\" + a + ".jpg"));
            using (var wb = new XLWorkbook(@"c:\hasil\hasil_norroro.xlsx"))
            {
                // A name longer than a sheet name may be is cut to its first 31 characters.
                Assert.Equal(new[] { "CV BAYU ADITYA NUGROHO SETIAWAN", "CV ANDI" }, wb.Worksheets.Select(w => w.Name));
                var ws = wb.Worksheet("CV ANDI");
                // The cells come from the seeded data: the name, the birthplace in Japanese, the
                // school and its period from Histories, the family member's age with 才, and the
                // study length with its period. One photo is placed, and printing covers A1:M36.
                Assert.Equal("CV ANDI", ws.Cell("C4").GetString());
                Assert.Equal("スマラン", ws.Cell("C7").GetString());
                Assert.Equal("SMK 1", ws.Cell("H17").GetString());
                Assert.Equal("2015年07月～2018年06月", ws.Cell("B17").GetString());
                Assert.Equal("50 才", ws.Cell("I29").GetString());
                Assert.Equal("6 ヶ月 (2024年01月～2024年06月)", ws.Cell("K13").GetString());
                Assert.Single(ws.Pictures);
                Assert.Equal("$A$1:$M$36", ws.PageSetup.PrintAreas.Single().RangeAddress.ToString());
            }

            // Registering a again with the global layout writes a second workbook with a different
            // cell map.
            SetTrainees(main, new[] { a }, false, Ui.Msg(@"Data trainee berhasil disimpan, CV : c:\hasil\hasil_global.xlsx"));
            using (var wb = new XLWorkbook(@"c:\hasil\hasil_global.xlsx"))
            {
                var ws = wb.Worksheet("CV ANDI");
                Assert.Equal("CV ANDI", ws.Cell("B6").GetString());
                Assert.Equal("6", ws.Cell("A22").GetString());
                Assert.Equal("SMK 1", ws.Cell("K16").GetString());
                Assert.Equal("SLAMET", ws.Cell("A34").GetString());
            }
        }

        [Fact]
        public void TraineeWithoutPhotoIsRefused()
        {
            // Clearing the photo stops registration with a message naming the student. Cancelling
            // the dialog then leaves no trainee row.
            long a = Data.Student("TANPA FOTO");
            DbAccess.Execute("UPDATE emp_fisik SET foto = NULL WHERE emp_id = @1", a);
            SetTrainees(Ui.Login(), new[] { a }, true, Ui.Msg("Siswa TANPA FOTO belum mempunyai foto !"), dlg => dlg.DialogResult = DialogResult.Cancel);
            Assert.Equal(0L, DbAccess.Scalar("SELECT COUNT(*) FROM trainee WHERE emp_id = @1", a));
        }

        [Fact]
        public void TraineeMonitorEditsDatesLpkAndExports()
        {
            long a = Data.Student("MONITOR ANDI");
            // The trainee is added for two years ahead, and the year combo below selects that
            // year.
            Data.Assert(new ERPService.Service.EmpCreateCvService().TraineeAdd(new System.Collections.Generic.List<long> { a }, DateTime.Today.Year + 2));
            DbAccess.Execute("INSERT INTO ms_lpk (nama_lpk) VALUES ('LPK FUJI')");
            var main = Ui.Login();
            var mod = Ui.Open<ERPView.Trans.ModTraineeMonitor>(main, "Daftar Trainee");
            var gv = Ui.Get<DataGridView>(mod, "gvData");
            Ui.Get<ComboBox>(mod, "cmbTahun").SelectedItem = (DateTime.Today.Year + 2).ToString();
            Ui.Click(mod, "btnCari");
            Ui.Click(mod, "btnCari");
            // The clicks below pass column indexes 3, 7 and 15, so the positions of the value
            // columns are pinned here.
            Assert.Equal(3, gv.Columns.Cast<DataGridViewColumn>().Count(c => c is DataGridViewButtonColumn));
            Assert.Equal("tgl_seleksi_value", gv.Columns[4].Name);
            Assert.Equal("lpk_id", gv.Columns[8].Name);
            Assert.Equal("rencana_berangkat_value", gv.Columns[16].Name);
            var row = Ui.Row(gv, "emp_id", a);
            // Makes a name cell current and calls the grid's click handler directly for the given
            // column of this trainee's row.
            Action<int> click = col => { gv.CurrentCell = row.Cells["emp_name"]; Ui.Call(mod, "gvData_CellClick", gv, new DataGridViewCellEventArgs(col, row.Index)); };

            // Setting the departure date is refused until the contract length is filled in.
            Ui.Modal(() => click(15), Ui.Msg("lama kontrak kerja harus diisi dahulu !"));
            gv.CurrentCell = row.Cells["lama_kontrak_kerja"];
            // A contract length of 3 and a kumiai name are entered in the grid and saved through
            // tbUpdate.
            row.Cells["lama_kontrak_kerja"].Value = 3;
            row.Cells["nama_kumiai"].Value = "KUMIAI OSAKA";
            gv.EndEdit();
            Ui.Modal(() => Ui.Click(mod, "tbUpdate"), Ui.Msg("Data Trainee akan disimpan, Anda Yakin ?"), Ui.Msg("Data berhasil diupdate"));
            row = Ui.Row(gv, "emp_id", a);
            Assert.Equal("KUMIAI OSAKA", row.Cells["nama_kumiai"].Value);

            // Departure on 31 March 2031 sets training to 2030-09-30, six months earlier. Return
            // becomes 2034-03-31, the 3-year contract later.
            Ui.Modal(() => click(15), dlg => { ((ERPView.Trans.DlgSetTanggal)dlg).Tanggal = new DateTime(2031, 3, 31); Ui.Click(dlg, "btnOK"); },
                Ui.Msg("Tgl Rencana berangkat berhasil di update"));
            Assert.Equal("2030-09-30", row.Cells["tgl_pddk_value"].Value);
            Assert.Equal("2034-03-31", row.Cells["tgl_pulang_value"].Value);
            // Column 3 sets the selection date and column 7 picks the LPK. The database row shows
            // both stored with no save click.
            Ui.Modal(() => click(3), dlg => { ((ERPView.Trans.DlgSetTanggal)dlg).Tanggal = new DateTime(2030, 2, 1); Ui.Click(dlg, "btnOK"); });
            Ui.Modal(() => click(7), Ui.Pick("FUJI"));
            var db = DbAccess.Query(@"SELECT t.lama_kontrak_kerja, t.tgl_berangkat_plan, t.tgl_pulang, t.tgl_seleksi, l.nama_lpk FROM trainee t
                JOIN emp_summary s ON s.emp_id = t.emp_id JOIN ms_lpk l ON l.lpk_id = s.asal_lpk_id WHERE t.emp_id = @1", a).Rows[0];
            Assert.Equal(new object[] { 3, new DateTime(2031, 3, 31), new DateTime(2034, 3, 31), new DateTime(2030, 2, 1), "LPK FUJI" }, db.ItemArray);

            // The text filter matches on the kumiai name.
            Ui.Set(mod, "txtFilter", "OSAKA");
            Assert.Equal(1, gv.Rows.Count);
            Ui.Modal(() => Ui.Click(mod, "tbExportExcel"), Ui.Msg("Export Excel ?"), Ui.SavedWorkbook(ws =>
            {
                Assert.Equal("DAFTAR TRAINEE MONITORING", ws.Cell(1, 3).GetString());
                Assert.Equal("MONITOR ANDI", ws.Cell(6, 2).GetString());
                // Column 11 holds the departure month as its first day, 2031-03-01.
                Assert.Equal(new DateTime(2031, 3, 1), ws.Cell(6, 11).GetDateTime());
            }));

            // Deleting takes the trainee off the list and out of the grid.
            Ui.Modal(() => Ui.Click(mod, "tbDelete"), Ui.Msg("Data Trainee akan dihapus, Anda Yakin ?"), Ui.Msg("data siswa berhasil dihapus dari daftar trainee !"));
            Assert.Equal(0, gv.Rows.Count);
        }

        [Fact]
        public void DatabaseListFiltersAndFillsTheTemplate()
        {
            long a = Data.Student("DATABASE CITRA");
            var main = Ui.Login();
            var mod = Ui.Open<ERPView.Report.ModDatabaseSiswaList>(main, "Database Siswa");
            // A lower-case name still finds the student, so the name search ignores case.
            Ui.Set(mod, "txtNama", "database citra");
            Ui.Click(mod, "btnCari");
            var gv = Ui.Get<DataGridView>(mod, "gvData");
            Assert.Equal(1, gv.Rows.Count);
            Assert.Equal("O", gv.Rows[0].Cells["gd"].Value);
            // The export writes to a fixed path: one sheet whose name begins with DATABASE,
            // headers on row 5 and the student on row 6.
            Ui.Modal(() => Ui.Click(mod, "tbExportExcel"), Ui.Msg("Data akan di export excel, anda yakin ?"), Ui.Msg("Data berhasil di export"));
            using (var wb = new XLWorkbook(@"c:\hasil\database.xlsx"))
            {
                var ws = wb.Worksheet(1);
                Assert.StartsWith("DATABASE", ws.Name);
                Assert.Equal(1, wb.Worksheets.Count);
                Assert.Equal("NAMA", ws.Cell("B5").GetString());
                Assert.Equal("DATABASE CITRA", ws.Cell("B6").GetString());
                Assert.Equal(new DateTime(2000, 5, 17), ws.Cell("I6").GetDateTime());
                Assert.Equal("SMA/SMK", ws.Cell("S6").GetString());
            }
        }
    }
}
