/*
 * A user control that edits one EmpPerson's physical data. The host assigns emp; Load fills the
 * lookup lists and then calls ReloadDetailData to copy emp.Fisik into the inputs. GetFisikData
 * builds a new EmpFisik from the inputs for saving. A photo picked through btnFoto goes into both
 * fotoBaru and the picture box, while a photo that is only shown from emp is never copied into
 * fotoBaru.
 */
namespace ERPView.Master
{
    using ERPService.Entity;
    using ERPView.Utils;
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// The "Data Fisik" tab of the student dialog: body sizes, blood group, criminal record,
    /// colour weakness, dominant hand, smoking and the photo (stored in emp_fisik.foto).
    /// </summary>
    public class ucEmpFisik : UserControl
    {
        private Button btnFoto;
        private ComboBox cmbGolDarah;
        private ComboBox cmbKelemahanWarna;
        private ComboBox cmbKriminal;
        private ComboBox cmbMerokok;
        private ComboBox cmbTanganDominan;
        private NumericUpDown txtBeratBadan;
        private NumericUpDown txtTinggiBadan;
        private NumericUpDown txtUkPgg;
        private NumericUpDown txtUkSepatu;
        private PictureBox picFoto;

        /// <summary>
        /// Must be set before the control loads, or before ReloadDetailData is called, for the
        /// stored values to appear.
        /// </summary>
        public EmpPerson emp;
        /// <summary>The photo chosen in this dialog; null keeps the stored one.</summary>
        public byte[] fotoBaru;

        public ucEmpFisik()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Nine label/input rows sit 30 pixels apart from y=16, so the last one (cmbMerokok) is at
        /// y=256. Combos become drop-down lists, and the number boxes get Maximum 999 with the
        /// default Minimum of 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtBeratBadan = new NumericUpDown();
            this.txtTinggiBadan = new NumericUpDown();
            this.txtUkPgg = new NumericUpDown();
            this.txtUkSepatu = new NumericUpDown();
            this.cmbGolDarah = new ComboBox();
            this.cmbKriminal = new ComboBox();
            this.cmbKelemahanWarna = new ComboBox();
            this.cmbTanganDominan = new ComboBox();
            this.cmbMerokok = new ComboBox();
            this.picFoto = new PictureBox();
            this.btnFoto = new Button();
            base.SuspendLayout();
            string[] labels = { "Berat Badan (kg) :", "Tinggi Badan (cm) :", "Ukuran Pinggang :", "Ukuran Sepatu :", "Gol. Darah :",
                "Pernah Kriminal :", "Kelemahan Warna :", "Tangan Dominan :", "Merokok :" };
            Control[] inputs = { this.txtBeratBadan, this.txtTinggiBadan, this.txtUkPgg, this.txtUkSepatu, this.cmbGolDarah,
                this.cmbKriminal, this.cmbKelemahanWarna, this.cmbTanganDominan, this.cmbMerokok };
            for (int i = 0; i < inputs.Length; i++)
            {
                base.Controls.Add(new Label { AutoSize = true, Location = new Point(16, 19 + i * 30), Text = labels[i] });
                inputs[i].Location = new Point(150, 16 + i * 30);
                inputs[i].Size = new Size(160, 23);
                base.Controls.Add(inputs[i]);
                if (inputs[i] is ComboBox) ((ComboBox)inputs[i]).DropDownStyle = ComboBoxStyle.DropDownList;
                else ((NumericUpDown)inputs[i]).Maximum = 999;
            }
            this.txtBeratBadan.Name = "txtBeratBadan";
            this.txtTinggiBadan.Name = "txtTinggiBadan";
            this.txtUkPgg.Name = "txtUkPgg";
            this.txtUkSepatu.Name = "txtUkSepatu";
            this.cmbGolDarah.Name = "cmbGolDarah";
            this.cmbGolDarah.Items.AddRange(new object[] { "-- Pilih --", "A", "B", "AB", "O" });
            this.cmbKriminal.Name = "cmbKriminal";
            this.cmbKelemahanWarna.Name = "cmbKelemahanWarna";
            this.cmbTanganDominan.Name = "cmbTanganDominan";
            this.cmbMerokok.Name = "cmbMerokok";
            this.picFoto.BorderStyle = BorderStyle.FixedSingle;
            this.picFoto.Location = new Point(350, 16);
            this.picFoto.Name = "picFoto";
            this.picFoto.Size = new Size(120, 160);
            this.picFoto.SizeMode = PictureBoxSizeMode.Zoom;
            this.btnFoto.Location = new Point(350, 182);
            this.btnFoto.Name = "btnFoto";
            this.btnFoto.Size = new Size(120, 25);
            this.btnFoto.Text = "Pilih Foto...";
            this.btnFoto.Click += new EventHandler(this.btnFoto_Click);
            base.Controls.Add(this.picFoto);
            base.Controls.Add(this.btnFoto);
            this.BackColor = Color.FromArgb(229, 229, 232);
            base.Name = "ucEmpFisik";
            base.Size = new Size(500, 300);
            base.Load += new EventHandler(this.ucEmpFisik_Load);
            base.ResumeLayout(false);
        }

        private void ucEmpFisik_Load(object sender, EventArgs e)
        {
            // Index 0 is the placeholder entry, which GetFisikData saves as an empty blood group.
            this.cmbGolDarah.SelectedIndex = 0;
            foreach (ComboBox cmb in new[] { this.cmbKriminal, this.cmbKelemahanWarna, this.cmbMerokok })
            {
                UIHelper.SetComboData(cmb, "v_boolean");
                cmb.ValueMember = "boolean_code";
                cmb.DisplayMember = "boolean_desc";
            }
            UIHelper.SetComboData(this.cmbTanganDominan, "v_tangan_dominan");
            this.cmbTanganDominan.ValueMember = "tangan_code";
            this.cmbTanganDominan.DisplayMember = "tangan_desc";
            if (this.emp != null) this.ReloadDetailData();
        }

        /// <summary>
        /// Shows emp's physical data; the lists are filled when the tab first loads.
        /// </summary>
        public void ReloadDetailData()
        {
            // Before the handle exists the lists are still unbound, so the call is skipped here
            // and made again from Load.
            if (!this.Created) return;
            EmpFisik f = this.emp.Fisik;
            // Each number must be within 0..999, or setting Value throws.
            this.txtBeratBadan.Value = f.BeratBadan;
            this.txtTinggiBadan.Value = f.TinggiBadan;
            this.txtUkPgg.Value = f.UkPgg;
            this.txtUkSepatu.Value = f.UkSepatu;
            this.cmbGolDarah.SelectedItem = f.GolDarah;
            this.cmbKriminal.SelectedValue = f.PernahKriminal;
            this.cmbKelemahanWarna.SelectedValue = f.KelemahanWarna;
            this.cmbTanganDominan.SelectedValue = f.TanganDominanCode;
            this.cmbMerokok.SelectedValue = f.MerokokCode;
            // The MemoryStream is not disposed, because Image.FromStream needs the stream to stay
            // readable while the image is in use.
            this.picFoto.Image = f.Foto == null ? null : Image.FromStream(new MemoryStream(f.Foto));
        }

        public EmpFisik GetFisikData()
        {
            EmpFisik f = new EmpFisik();
            f.BeratBadan = this.txtBeratBadan.Value;
            f.TinggiBadan = this.txtTinggiBadan.Value;
            f.UkPgg = this.txtUkPgg.Value;
            f.UkSepatu = this.txtUkSepatu.Value;
            f.GolDarah = this.cmbGolDarah.SelectedIndex > 0 ? this.cmbGolDarah.Text : string.Empty;
            f.PernahKriminal = Code(this.cmbKriminal);
            f.KelemahanWarna = Code(this.cmbKelemahanWarna);
            f.TanganDominanCode = Code(this.cmbTanganDominan);
            // SelectedIndex -1 or 0 both give "N"; only a later entry passes its bound code.
            f.MerokokCode = this.cmbMerokok.SelectedIndex > 0 ? Code(this.cmbMerokok) : "N";
            // Null when no photo was picked in this control.
            f.Foto = this.fotoBaru;
            return f;
        }

        private static string Code(ComboBox cmb)
        {
            // No selection, or no bound list yet, yields an empty string rather than null.
            return cmb.SelectedValue == null ? string.Empty : cmb.SelectedValue.ToString();
        }

        /// <summary>
        /// Takes a JPEG or PNG file as the student's photo.
        /// </summary>
        public void SetFoto(string fileName)
        {
            // The raw file bytes are kept rather than the decoded image, so GetFisikData returns
            // exactly what was read.
            this.fotoBaru = File.ReadAllBytes(fileName);
            this.picFoto.Image = Image.FromStream(new MemoryStream(this.fotoBaru));
        }

        private void btnFoto_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = "Foto (*.jpg;*.png)|*.jpg;*.jpeg;*.png" })
            {
                if (dlg.ShowDialog() == DialogResult.OK) this.SetFoto(dlg.FileName);
            }
        }
    }
}
