/*
 * Edits one HstBelajarJepang record in the shared history dialog, with two period pickers and a
 * study-length text. The caller must assign hst before the dialog loads. Tampil copies an existing
 * record (Id not 0) into the fields, and Simpan writes month and year back as strings before
 * passing the record to EmpHistoryService.
 */
namespace ERPView.Trans
{
    using ERPService.Entity;
    using ERPService.Service;
    using System.Windows.Forms;

    /// <summary>
    /// Adds (Id 0) or edits a Japanese study period of a student.
    /// </summary>
    public class DlgHistBelajarJepangAdd : DlgHistBase
    {
        private TextBox txtLamaBelajar;

        public HstBelajarJepang hst;

        public DlgHistBelajarJepangAdd()
        {
            this.Text = "Riwayat Belajar Bahasa Jepang";
            this.AddPeriode();
            this.txtLamaBelajar = this.AddField("Lama Belajar :", new TextBox { Name = "txtLamaBelajar" });
        }

        protected override void Tampil()
        {
            // With Id 0 the pickers keep their default dates and the text stays empty.
            if (this.hst.Id == 0) return;
            this.SetPeriode(this.hst.BlnMasuk, this.hst.ThnMasuk, this.hst.BlnKeluar, this.hst.ThnKeluar);
            this.txtLamaBelajar.Text = this.hst.LamaBelajar;
        }

        protected override string Validasi()
        {
            if (this.txtLamaBelajar.Text.Trim() == string.Empty) return "Lama belajar harus diisi !";
            return this.CekPeriode();
        }

        protected override string Simpan()
        {
            // The month is written without a leading zero (March becomes "3"); SetPeriode reads it
            // back with int.Parse.
            this.hst.BlnMasuk = this.dtpMasuk.Value.Month.ToString();
            this.hst.ThnMasuk = this.dtpMasuk.Value.Year.ToString();
            this.hst.BlnKeluar = this.dtpKeluar.Value.Month.ToString();
            this.hst.ThnKeluar = this.dtpKeluar.Value.Year.ToString();
            this.hst.LamaBelajar = this.txtLamaBelajar.Text.Trim();
            // The service's return string becomes the error message unless it is empty.
            return new EmpHistoryService().HstBahasaJepangSave(this.hst);
        }
    }
}
