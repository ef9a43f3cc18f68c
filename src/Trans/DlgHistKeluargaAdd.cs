/*
 * Edits one HstKeluarga record (name, relation, age and two job fields) in the shared history
 * dialog. It adds no period pickers, so the base's period helpers are not used. The caller assigns
 * hst before load. Tampil fills the relation combo from "ms_keluarga" and, for an existing record,
 * copies its values in. Simpan writes the values back and hands the record to EmpHistoryService.
 */
namespace ERPView.Trans
{
    using ERPService.Entity;
    using ERPService.Service;
    using ERPView.Utils;
    using System.Windows.Forms;

    /// <summary>
    /// Adds (Id 0) or edits a family member of a student.
    /// </summary>
    public class DlgHistKeluargaAdd : DlgHistBase
    {
        private ComboBox cmbKeluarga;
        private TextBox txtJenisKerja;
        private TextBox txtNama;
        private TextBox txtPekerjaan;
        private NumericUpDown txtUsia;

        public HstKeluarga hst;

        public DlgHistKeluargaAdd()
        {
            this.Text = "Riwayat Keluarga";
            // Upper casing converts the name as it is typed, so the name is saved in capitals.
            this.txtNama = this.AddField("Nama :", new TextBox { Name = "txtNama", CharacterCasing = CharacterCasing.Upper });
            this.cmbKeluarga = this.AddField("Hub. Keluarga :", new ComboBox { Name = "cmbKeluarga", DropDownStyle = ComboBoxStyle.DropDownList });
            // Age runs from 0 to 150; NumericUpDown throws if Tampil assigns an hst.Usia outside
            // that range.
            this.txtUsia = this.AddField("Usia :", new NumericUpDown { Name = "txtUsia", Maximum = 150 });
            this.txtPekerjaan = this.AddField("Pekerjaan (JPN) :", new TextBox { Name = "txtPekerjaan" });
            this.txtJenisKerja = this.AddField("Jenis Pekerjaan (JPN) :", new TextBox { Name = "txtJenisKerja" });
        }

        protected override void Tampil()
        {
            // The combo is filled and its members are set before any value is chosen, because
            // SelectedValue below matches against ValueMember.
            UIHelper.SetComboData(this.cmbKeluarga, "ms_keluarga");
            this.cmbKeluarga.ValueMember = "keluarga_code";
            this.cmbKeluarga.DisplayMember = "keluarga_desc_indo";
            if (this.hst.Id == 0) return;
            this.txtNama.Text = this.hst.Nama;
            this.cmbKeluarga.SelectedValue = this.hst.KeluargaCode;
            this.txtUsia.Value = this.hst.Usia;
            this.txtPekerjaan.Text = this.hst.Pekerjaan;
            this.txtJenisKerja.Text = this.hst.JenisKerja;
        }

        protected override string Validasi()
        {
            // Only the name is required; the relation is a drop-down list, so it can only hold one
            // of the loaded codes.
            return this.txtNama.Text.Trim() == string.Empty ? "Nama harus diisi !" : string.Empty;
        }

        protected override string Simpan()
        {
            this.hst.Nama = this.txtNama.Text.Trim();
            this.hst.KeluargaCode = this.cmbKeluarga.SelectedValue.ToString();
            // The cast loses nothing because the control has no decimal places.
            this.hst.Usia = (int)this.txtUsia.Value;
            this.hst.Pekerjaan = this.txtPekerjaan.Text.Trim();
            this.hst.JenisKerja = this.txtJenisKerja.Text.Trim();
            return new EmpHistoryService().HstKeluargaSave(this.hst);
        }
    }
}
