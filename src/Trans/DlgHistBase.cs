/*
 * Gives the history dialogs a shared frame: a Simpan/Batal toolbar, fields stacked one under the
 * other by AddField, and an optional pair of month/year pickers for entry and exit. On Load the
 * toolbar is styled and the subclass's Tampil fills the fields. Simpan runs the subclass's
 * Validasi, asks for confirmation, then calls the subclass's Simpan. Only when both return an
 * empty string does it set DialogResult to OK, which ends a ShowDialog call. A subclass must call
 * AddPeriode before dtpMasuk, dtpKeluar, SetPeriode or CekPeriode are used, because the two
 * pickers are null until then.
 */
namespace ERPView.Trans
{
    using ControlLibs.Utils;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// What the three history dialogs share: the Simpan/Batal bar, fields placed one under the
    /// other, the period (month and year of entry and exit) and the check, confirm, save flow.
    /// A dialog checks its fields (Validasi: "" or the message) and saves itself (Simpan: "" or
    /// the message), then returns OK.
    /// </summary>
    public abstract class DlgHistBase : Form
    {
        private ToolStripButton tbBatal;
        private ToolStripButton tbSimpan;
        private ToolStrip toolStrip1;
        protected DateTimePicker dtpMasuk;
        protected DateTimePicker dtpKeluar;
        /// <summary>
        /// Y position of the next field row. It starts at 40 to clear the toolbar and grows by 30
        /// with each AddField call.
        /// </summary>
        private int nextTop = 40;

        protected DlgHistBase()
        {
            this.toolStrip1 = new ToolStrip();
            this.tbSimpan = new ToolStripButton();
            this.tbBatal = new ToolStripButton();
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.tbSimpan, this.tbBatal });
            this.toolStrip1.Name = "toolStrip1";
            this.tbSimpan.Name = "tbSimpan";
            this.tbSimpan.Text = "Simpan";
            this.tbSimpan.Click += new EventHandler(this.tbSimpan_Click);
            this.tbBatal.Name = "tbBatal";
            this.tbBatal.Text = "Batal";
            this.tbBatal.Click += new EventHandler(this.tbBatal_Click);
            base.Controls.Add(this.toolStrip1);
            this.BackColor = Color.FromArgb(229, 229, 232);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.StartPosition = FormStartPosition.CenterScreen;
            base.ClientSize = new Size(440, 100);
            base.Load += new EventHandler(this.DlgHistBase_Load);
        }

        /// <summary>
        /// Puts a field with its label under the ones before.
        /// </summary>
        protected T AddField<T>(string label, T input) where T : Control
        {
            // The label sits 3 pixels lower than its input so its text lines up with the input's
            // text.
            base.Controls.Add(new Label { AutoSize = true, Location = new Point(16, this.nextTop + 3), Text = label });
            input.Location = new Point(150, this.nextTop);
            input.Size = new Size(260, 23);
            base.Controls.Add(input);
            this.nextTop += 30;
            // The client area grows after each field so the last row stays visible with a 10-pixel
            // margin; for example, three fields leave nextTop at 130 and the height at 140.
            base.ClientSize = new Size(440, this.nextTop + 10);
            return input;
        }

        /// <summary>
        /// Adds the two pickers as the next two rows, so the call order in a subclass constructor
        /// decides where the period appears.
        /// </summary>
        protected void AddPeriode()
        {
            this.dtpMasuk = this.AddField("Masuk (bulan/tahun) :", new DateTimePicker { Name = "dtpMasuk", Format = DateTimePickerFormat.Custom, CustomFormat = "MM/yyyy" });
            this.dtpKeluar = this.AddField("Keluar (bulan/tahun) :", new DateTimePicker { Name = "dtpKeluar", Format = DateTimePickerFormat.Custom, CustomFormat = "MM/yyyy" });
        }

        protected void SetPeriode(string blnMasuk, string thnMasuk, string blnKeluar, string thnKeluar)
        {
            // The day is fixed at 1 because only month and year are kept. int.Parse throws on an
            // empty or non-numeric string, and DateTime throws on a month outside 1-12.
            this.dtpMasuk.Value = new DateTime(int.Parse(thnMasuk), int.Parse(blnMasuk), 1);
            this.dtpKeluar.Value = new DateTime(int.Parse(thnKeluar), int.Parse(blnKeluar), 1);
        }

        protected string CekPeriode()
        {
            // Only the date parts are compared, and equal dates return an empty string, so only an
            // entry later than the exit is rejected.
            return this.dtpMasuk.Value.Date > this.dtpKeluar.Value.Date ? "Periode masuk harus sebelum periode keluar !" : string.Empty;
        }

        protected abstract void Tampil();

        protected abstract string Validasi();

        protected abstract string Simpan();

        private void DlgHistBase_Load(object sender, EventArgs e)
        {
            ModUtils.SetToolBarMenuStyle(this.toolStrip1);
            this.tbSimpan.Image = MyResource.GetImageByName("save");
            this.tbBatal.Image = MyResource.GetImageByName("cancel");
            // Tampil runs on Load rather than in the constructor, so a caller can assign the
            // subclass's public record after construction and before showing the dialog.
            this.Tampil();
        }

        private void tbBatal_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void tbSimpan_Click(object sender, EventArgs e)
        {
            string str = this.Validasi();
            // An empty string means valid; any other text is shown as it is and the dialog stays
            // open.
            if (str != string.Empty)
            {
                MessageBox.Show(str, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show("Data akan disimpan, Anda Yakin ?", "Konfirmasi", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                return;
            // Simpan is reached only after validation passed and the user chose OK in the
            // confirmation box.
            str = this.Simpan();
            if (str != string.Empty)
            {
                MessageBox.Show(str, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            MessageBox.Show("Data berhasil disimpan", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Setting DialogResult closes a modal form; every error path above returns before
            // this, so the dialog stays open for correction.
            base.DialogResult = DialogResult.OK;
        }
    }
}
