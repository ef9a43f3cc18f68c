/*
 * Drives the master-data screens through the shared Ui helpers against the test database: the
 * product catalogue, visibility of the real-cost column by role, student biodata with photo,
 * filters and delete, and assigning checked students to a company order. Each test logs in, opens
 * a module by menu caption and runs each modal dialog through Ui.Modal. Ui.Modal takes handlers in
 * the order the dialogs and message boxes appear, so a handler list is a script of the dialogs
 * that must show up. Fixtures are seeded through Data and direct SQL on DbAccess, and the results
 * are checked both in the grid and in the tables.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ERPService;
using Xunit;

namespace Tests
{
    public class MasterTests : UiTest
    {

        [Fact]
        public void ProductCatalogueAddEditFilterDelete()
        {
            var main = Ui.Login();
            var mod = Ui.Open<ERPView.Master.ModSetupProduct>(main, "Produk");
            var gv = Ui.Get<DataGridView>(mod, "gvData");
            // The default login sees the hpp_unit_real column. RealCostColumnOnlyForAdminRoles
            // checks the opposite case for a role 3 user.
            Assert.True(gv.Columns["hpp_unit_real"].Visible);
            // Saving the empty dialog first must raise the empty-code message. The same dialog
            // then stays open for the next handler, which fills it in and saves again.
            Ui.Modal(() => Ui.Click(mod, "tbAddNew"),
                dlg => Ui.Click(dlg, "tbSimpan"),
                Ui.Msg("Kode produk masih kosong !"),
                dlg =>
                {
                    Ui.Set(dlg, "txtKode", "PRD-A1"); Ui.Set(dlg, "txtNama", "POMPA AIR");
                    // Unit value 2 is expected to show as "BOX" in the grid's uom_name column
                    // below.
                    Ui.Get<ComboBox>(dlg, "cmbSatuan").SelectedValue = 2;
                    Ui.Get<NumericUpDown>(dlg, "txtHarga").Value = 150000;
                    Ui.Click(dlg, "tbSimpan");
                },
                Ui.Msg("Data berhasil disimpan"));
            var row = Ui.Row(gv, "product_sku", "PRD-A1");
            Assert.Equal("POMPA AIR", row.Cells["product_name"].Value);
            Assert.Equal("BOX", row.Cells["uom_name"].Value);

            gv.CurrentCell = row.Cells["product_name"];
            // The edit dialog must load the saved price of 150000. The wholesale price set here,
            // 140000, comes back as the grid's price_grosir.
            Ui.Modal(() => Ui.Click(mod, "tbEdit"),
                dlg => { Assert.Equal(150000m, Ui.Get<NumericUpDown>(dlg, "txtHarga").Value); Ui.Get<NumericUpDown>(dlg, "txtHargaGrosir").Value = 140000; Ui.Click(dlg, "tbSimpan"); },
                Ui.Msg("Data berhasil disimpan"));
            Assert.Equal(140000m, Ui.Row(gv, "product_sku", "PRD-A1").Cells["price_grosir"].Value);

            // Only the text is set and no button is clicked, so the grid must filter as the text
            // changes. "POMPA" leaves exactly the one new product.
            Ui.Get<ToolStripTextBox>(mod, "toolTxtFilter").Text = "POMPA";
            Assert.Equal(1, gv.Rows.Count);

            // A product with stock movements stays; an unused one goes.
            int used = Data.Product("POMPA BEKAS");
            // One incoming ADJT movement is enough to mark the product as used in transactions.
            Data.Move(used, "ADJT", "I", 1, 10, 0, "2025-01-01 08:00");
            Ui.Get<ToolStripTextBox>(mod, "toolTxtFilter").Text = "";
            // The filter is cleared and the grid refreshed so the product inserted behind the
            // screen's back appears in it.
            Ui.Click(mod, "tbRefresh");
            gv.CurrentCell = Ui.Row(gv, "product_id", used).Cells["product_name"];
            // Deletion asks for confirmation first. For the used product the second message is the
            // refusal, and the row stays.
            Ui.Modal(() => Ui.Click(mod, "tbDelete"),
                Ui.Msg("Produk : 'POMPA BEKAS' akan dihapus, Anda Yakin ?"),
                Ui.Msg("Produk sudah dipakai di transaksi, tidak dapat dihapus !"));
            gv.CurrentCell = Ui.Row(gv, "product_sku", "PRD-A1").Cells["product_name"];
            Ui.Modal(() => Ui.Click(mod, "tbDelete"),
                Ui.Msg("Produk : 'POMPA AIR' akan dihapus, Anda Yakin ?"),
                Ui.Msg("Produk berhasil dihapus"));
            // The unused product is gone from the grid after its delete.
            Assert.DoesNotContain(gv.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["product_sku"].Value == "PRD-A1");
        }

        [Fact]
        public void RealCostColumnOnlyForAdminRoles()
        {
            // ON CONFLICT DO NOTHING lets the seed run again on a database that already holds this
            // user or these grants.
            DbAccess.Execute("INSERT INTO user_login (login, pwd, full_name, role_id) VALUES ('gdg', md5('gdg'), 'Gudang', 3) ON CONFLICT DO NOTHING");
            // The role gets view rights here before the login as that user below.
            DbAccess.Execute("INSERT INTO role_access (role_id, menu_id, allow_view) VALUES (3, 10, true), (3, 11, true) ON CONFLICT DO NOTHING");
            var main = Ui.Login("gdg", "gdg");
            var mod = Ui.Open<ERPView.Master.ModSetupProduct>(main, "Produk");
            // A role 3 user opens the same module, but the real-cost column is hidden.
            Assert.False(Ui.Get<DataGridView>(mod, "gvData").Columns["hpp_unit_real"].Visible);
        }

        [Fact]
        public void StudentBiodataAddWithPhotoEditSearchDelete()
        {
            // The age checked on saving counts whole years, also on the day before a birthday
            // with a 29 February between.
            for (int n = 1; n <= 3; n++) Assert.Equal(n - 1, ERPView.Utils.UIHelper.CalculateYourAge(DateTime.Today.AddYears(-n).AddDays(1)).Year);
            DbAccess.Execute("INSERT INTO ms_lpk (nama_lpk, alamat) VALUES ('LPK SAKURA', 'SEMARANG')");
            var main = Ui.Login();
            var mod = Ui.Open<ERPView.Master.ModMasterEmpBiodata>(main, "Biodata Siswa");
            var gv = Ui.Get<DataGridView>(mod, "gvData");
            string photo = Data.Photo();
            // The saves in this script meet the checks one at a time: name, then gender, then
            // blood type. Each message is answered and the dialog continues. Lookups are answered
            // by Ui.Pick on the text shown.
            Ui.Modal(() => Ui.Click(mod, "tbAddNew"),
                dlg => Ui.Click(dlg, "tbSave"),
                Ui.Msg("Nama lengkap harus diisi !"),
                dlg =>
                {
                    Ui.Set(dlg, "txtNamaLengkap", "BUDI SANTOSO");
                    Ui.Get<DateTimePicker>(dlg, "dtpTglLahir").Value = new DateTime(2001, 3, 5);
                    Ui.Set(dlg, "txtTempatLahir", "KENDAL");
                    Ui.Click(dlg, "btnLookStatusNikah");
                },
                Ui.Pick("BELUM"),
                dlg => Ui.Click(dlg, "btnLookAgama"),
                Ui.Pick("ISLAM"),
                dlg => Ui.Click(dlg, "btnLookLPK"),
                Ui.Pick("SAKURA"),
                dlg => Ui.Click(dlg, "btnLookPddkAkhir"),
                Ui.Pick("SMA"),
                dlg =>
                {
                    Ui.Set(dlg, "txtAlamatLengkap", "JL. MERDEKA 5");
                    Ui.Set(dlg, "txtNoHP", "08123");
                    Ui.Click(dlg, "tbSave");
                },
                Ui.Msg("Pilih Gender !"),
                dlg =>
                {
                    Ui.Get<ComboBox>(dlg, "cmbGender").SelectedValue = "L";
                    Ui.Get<ComboBox>(dlg, "cmbPengalamanKerja").SelectedValue = "N";
                    Ui.Get<ComboBox>(dlg, "cmbStatusSiswa").SelectedValue = "NEW";
                    Ui.Click(dlg, "tbSave");
                },
                Ui.Msg("Gol. Darah masih kosong !"),
                dlg =>
                {
                    // Blood type and the other physical fields live on the second tab, inside the
                    // ucEmpFisik page.
                    var tab = Ui.Get<TabControl>(dlg, "tabBiodata");
                    tab.SelectedIndex = 1;
                    // Pending window messages are processed after the tab switch, before the
                    // page's controls are used.
                    Application.DoEvents();
                    var fisik = Ui.Get<ERPView.Master.ucEmpFisik>(dlg, "pageFisik");
                    Ui.Get<NumericUpDown>(fisik, "txtBeratBadan").Value = 60;
                    Ui.Get<NumericUpDown>(fisik, "txtTinggiBadan").Value = 168;
                    Ui.Get<ComboBox>(fisik, "cmbGolDarah").SelectedItem = "B";
                    Ui.Get<ComboBox>(fisik, "cmbKriminal").SelectedValue = "N";
                    Ui.Get<ComboBox>(fisik, "cmbKelemahanWarna").SelectedValue = "N";
                    Ui.Get<ComboBox>(fisik, "cmbTanganDominan").SelectedValue = "KA";
                    // The photo file from Data.Photo is attached. Its presence is later checked as
                    // emp_fisik.foto being non-null.
                    fisik.SetFoto(photo);
                    Ui.Click(dlg, "tbSave");
                },
                Ui.Msg("Data siswa akan disimpan, Anda Yakin ?"),
                Ui.Msg("Data siswa berhasil disimpan"));
            var row = Ui.Row(gv, "emp_name", "BUDI SANTOSO");
            Assert.Equal("LPK SAKURA", row.Cells["nama_lpk"].Value);
            long id = (long)row.Cells["emp_id"].Value;
            var f = DbAccess.Query("SELECT f.tinggi_badan, f.gol_darah, f.foto IS NOT NULL AS ada_foto FROM emp_fisik f WHERE emp_id = @1", id).Rows[0];
            // The physical data is saved to emp_fisik under the new emp_id: height 168, blood type
            // B and a photo.
            Assert.Equal(new object[] { 168m, "B", true }, f.ItemArray);

            gv.CurrentCell = row.Cells["emp_name"];
            Ui.Modal(() => Ui.Click(mod, "tbEdit"),
                dlg =>
                {
                    // Editing reloads the birth date and the religion chosen through the lookup.
                    Assert.Equal(new DateTime(2001, 3, 5), Ui.Get<DateTimePicker>(dlg, "dtpTglLahir").Value.Date);
                    Assert.Equal("ISLAM", Ui.Get<TextBox>(dlg, "txtAgama").Text);
                    Ui.Set(dlg, "txtAlamatLengkap", "JL. MERDEKA 7");
                    Ui.Click(dlg, "tbSave");
                },
                Ui.Msg("Data siswa akan disimpan, Anda Yakin ?"),
                Ui.Msg("Data siswa berhasil disimpan"));
            Assert.Equal("JL. MERDEKA 7", Ui.Row(gv, "emp_id", id).Cells["address_line"].Value);
            // Saving after changing only the address keeps the physical row, so height is still
            // 168.
            Assert.Equal(168m, DbAccess.Scalar("SELECT tinggi_badan FROM emp_fisik WHERE emp_id = @1", id));

            Ui.Click(mod, "tbFilter");
            Ui.Set(mod, "txtNamaSiswa", "BUDI");
            // With the age filter on and the default bounds, only the new student matches the name
            // filter.
            Ui.Get<CheckBox>(mod, "chkUsia").Checked = true;
            Ui.Click(mod, "btnCari");
            Assert.Equal(new[] { id }, gv.Rows.Cast<DataGridViewRow>().Select(r => (long)r.Cells["emp_id"].Value));
            // Lowering the upper age bound to 22 leaves no row for the student born in 2001.
            Ui.Get<NumericUpDown>(mod, "txtAgeAkhir").Value = 22;
            Ui.Click(mod, "btnCari");
            Assert.Equal(0, gv.Rows.Count);

            // Refresh brings back the full list before the delete.
            Ui.Click(mod, "tbRefresh");
            gv.CurrentCell = Ui.Row(gv, "emp_id", id).Cells["emp_name"];
            Ui.Modal(() => Ui.Click(mod, "tbDelete"),
                Ui.Msg("siswa : 'BUDI SANTOSO' akan dihapus, Anda Yakin ?"),
                Ui.Msg("Data siswa berhasil dihapus!"));
            // The deleted student's emp_id no longer appears in the grid.
            Assert.DoesNotContain(gv.Rows.Cast<DataGridViewRow>(), r => (long)r.Cells["emp_id"].Value == id);
        }

        [Fact]
        public void CheckedStudentsJoinACompanyOrderOnce()
        {
            // Two students and a company order needing three workers are seeded directly, so the
            // module shows them on open.
            long a = Data.Student("ORDER SATU"), b = Data.Student("ORDER DUA");
            DbAccess.Execute("INSERT INTO ms_company (nama_company) VALUES ('NIPPON KOGYO')");
            DbAccess.Execute("INSERT INTO order_company (company_id, emp_needs_count, comments) SELECT company_id, 3, 'WELDING' FROM ms_company WHERE nama_company = 'NIPPON KOGYO'");
            var main = Ui.Login();
            var mod = Ui.Open<ERPView.Master.ModMasterEmpBiodata>(main, "Biodata Siswa");
            var gv = Ui.Get<DataGridView>(mod, "gvData");
            // Clicking the cek cell marks a row for the bulk assign-order action.
            Ui.ClickCell(Ui.Row(gv, "emp_id", a).Cells["cek"]);
            Ui.ClickCell(Ui.Row(gv, "emp_id", b).Cells["cek"]);
            Ui.Modal(() => Ui.Click(mod, "tbAssignOrder"), Ui.Pick("NIPPON"), Ui.Msg("Data siswa berhasil di proses"));
            // Both checked students get an order_company_item row with status PRO.
            Assert.Equal(2L, DbAccess.Scalar("SELECT COUNT(*) FROM order_company_item WHERE emp_id IN (@1, @2) AND emp_status_code = 'PRO'", a, b));

            // Assigning the same order again to student a is refused, and the message names the
            // student already registered on it.
            Ui.ClickCell(Ui.Row(gv, "emp_id", a).Cells["cek"]);
            Ui.Modal(() => Ui.Click(mod, "tbAssignOrder"), Ui.Pick("NIPPON"), Ui.Msg("Siswa: ORDER SATU tidak dapat diproses, sudah terdaftar pada order ini"));
        }
    }
}
