/*
 * Edits one HstPekerjaan record in the shared history dialog: the period, company name, position
 * and a salary in yen. The caller assigns hst before load. Tampil fills the fields only for an
 * existing record (Id not 0). Simpan stores month and year as strings and the salary as an int,
 * then calls EmpHistoryService.
 */
namespace ERPView.Trans
{
    using ERPService.Entity;
    using ERPService.Service;
    using System.Windows.Forms;

    /// <summary>
    /// Adds (Id 0) or edits a job of a student: period, company, position and salary in yen.
    /// </summary>
    public class DlgHistPekerjaanAdd : DlgHistBase
    {
        private NumericUpDown txtGaji;
        private TextBox txtNamaPerusahaan;
        private TextBox txtPosisi;

        public HstPekerjaan hst;

        public DlgHistPekerjaanAdd()
        {
            this.Text = "Riwayat Pekerjaan";
            this.AddPeriode();
            this.txtNamaPerusahaan = this.AddField("Nama Perusahaan :", new TextBox { Name = "txtNamaPerusahaan" });
            this.txtPosisi = this.AddField("Posisi (JPN) :", new TextBox { Name = "txtPosisi" });
            // The salary is a whole number from 0 to 100,000,000, which fits in the int that
            // Simpan casts it to.
            this.txtGaji = this.AddField("Gaji (JPY) :", new NumericUpDown { Name = "txtGaji", Maximum = 100000000 });
        }

        protected override void Tampil()
        {
            if (this.hst.Id == 0) return;
            this.SetPeriode(this.hst.BlnMasuk, this.hst.ThnMasuk, this.hst.BlnKeluar, this.hst.ThnKeluar);
            this.txtNamaPerusahaan.Text = this.hst.NamaPerusahaan;
            this.txtPosisi.Text = this.hst.PosisiKerjaJPN;
            // NumericUpDown throws if a stored GajiJPY lies outside 0 to 100,000,000.
            this.txtGaji.Value = this.hst.GajiJPY;
        }

        protected override string Validasi()
        {
            if (this.txtNamaPerusahaan.Text.Trim() == string.Empty) return "Nama perusahaan harus diisi !";
            // The company name is checked before the period, so only the first problem found is
            // reported.
            return this.CekPeriode();
        }

        protected override string Simpan()
        {
            // Months go out without a leading zero, matching what SetPeriode parses back.
            this.hst.BlnMasuk = this.dtpMasuk.Value.Month.ToString();
            this.hst.ThnMasuk = this.dtpMasuk.Value.Year.ToString();
            this.hst.BlnKeluar = this.dtpKeluar.Value.Month.ToString();
            this.hst.ThnKeluar = this.dtpKeluar.Value.Year.ToString();
            this.hst.NamaPerusahaan = this.txtNamaPerusahaan.Text.Trim();
            this.hst.PosisiKerjaJPN = this.txtPosisi.Text.Trim();
            this.hst.GajiJPY = (int)this.txtGaji.Value;
            return new EmpHistoryService().HstPekerjaanSave(this.hst);
        }
    }
}
