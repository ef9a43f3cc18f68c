/*
 * Registers the CvPerson list set by the caller as trainees. traineeList must be assigned before
 * the form loads. Proses confirms the year and writes each student's stored photo to the photo
 * folder. It then registers all ids with TraineeAdd and reloads persons and history from
 * EmpCreateCvService. Finally CreateCvHelper builds a CV workbook in the layout chosen by the
 * radio buttons.
 */
namespace ERPView.Master
{
    using ControlLibs.Utils;
    using ERPService.Entity;
    using ERPService.Service;
    using ERPView.Trans;
    using ERPView.Utils;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Registers the checked students (traineeList) as trainees of a year and builds their CV
    /// workbook in the chosen layout, with each student's stored photo as c:\photo\{empId}.jpg.
    /// </summary>
    public class DlgSetTraineeSiswa : Form
    {
        private ComboBox cmbTahun;
        private DataGridView gvData;
        private Label label1;
        private RadioButton rbGlobal;
        private RadioButton rbNorroro;
        private ToolStripButton tbBatal;
        private ToolStripButton tbProses;
        private ToolStrip toolStrip1;

        public List<CvPerson> traineeList;

        public DlgSetTraineeSiswa()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.toolStrip1 = new ToolStrip();
            this.tbProses = new ToolStripButton();
            this.tbBatal = new ToolStripButton();
            this.label1 = new Label();
            this.cmbTahun = new ComboBox();
            this.rbNorroro = new RadioButton();
            this.rbGlobal = new RadioButton();
            this.gvData = new DataGridView();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).BeginInit();
            base.SuspendLayout();
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.tbProses, this.tbBatal });
            this.toolStrip1.Name = "toolStrip1";
            this.tbProses.Name = "tbProses";
            this.tbProses.Text = "Proses";
            this.tbProses.Click += new EventHandler(this.tbProses_Click);
            this.tbBatal.Name = "tbBatal";
            this.tbBatal.Text = "Batal";
            this.tbBatal.Click += new EventHandler(this.tbBatal_Click);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 36);
            this.label1.Text = "Trainee Tahun :";
            this.cmbTahun.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTahun.Location = new Point(110, 33);
            this.cmbTahun.Name = "cmbTahun";
            this.cmbTahun.Size = new Size(80, 23);
            this.rbNorroro.AutoSize = true;
            this.rbNorroro.Checked = true;
            this.rbNorroro.Location = new Point(210, 34);
            this.rbNorroro.Name = "rbNorroro";
            this.rbNorroro.Text = "CV Norroro";
            this.rbGlobal.AutoSize = true;
            this.rbGlobal.Location = new Point(320, 34);
            this.rbGlobal.Name = "rbGlobal";
            this.rbGlobal.Text = "CV Global";
            this.gvData.AllowUserToAddRows = false;
            this.gvData.BackgroundColor = SystemColors.Control;
            this.gvData.Location = new Point(12, 64);
            this.gvData.Name = "gvData";
            this.gvData.ReadOnly = true;
            this.gvData.Size = new Size(560, 260);
            this.BackColor = Color.FromArgb(229, 229, 232);
            base.ClientSize = new Size(584, 336);
            base.Controls.Add(this.gvData);
            base.Controls.Add(this.rbGlobal);
            base.Controls.Add(this.rbNorroro);
            base.Controls.Add(this.cmbTahun);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.toolStrip1);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "DlgSetTraineeSiswa";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Set Trainee";
            base.Load += new EventHandler(this.DlgSetTraineeSiswa_Load);
            this.toolStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void DlgSetTraineeSiswa_Load(object sender, EventArgs e)
        {
            ModUtils.SetToolBarMenuStyle(this.toolStrip1);
            this.tbProses.Image = MyResource.GetImageByName("save");
            this.tbBatal.Image = MyResource.GetImageByName("cancel");
            // Offers five years, newest first, from two after the current year down to two before.
            // The items are boxed ints, so selecting DateTime.Today.Year matches by value, and
            // SelectedItem later casts back to int.
            for (int y = DateTime.Today.Year + 2; y >= DateTime.Today.Year - 2; y--) this.cmbTahun.Items.Add(y);
            this.cmbTahun.SelectedItem = DateTime.Today.Year;
            // The grid shows a read-only projection of name, address and age. traineeList itself
            // is not changed.
            this.gvData.DataSource = this.traineeList.Select(x => new { Nama = x.namaSiswaIndo, Alamat = x.addressLine, Usia = x.usiaStr }).ToList();
        }

        private void tbBatal_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void tbProses_Click(object sender, EventArgs e)
        {
            if (this.traineeList.Count == 0)
            {
                MessageBox.Show("Pilih siswa terlebih dahulu !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show(string.Format("Siswa akan didaftarkan sebagai trainee tahun {0}, Anda Yakin ?", this.cmbTahun.Text), "Konfirmasi", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                return;
            EmpCreateCvService cvSrv = new EmpCreateCvService();
            List<long> ids = this.traineeList.Select(x => x.empId).ToList();
            // The CV embeds each photo from the photo folder, so every student needs one.
            string dirPhoto = UIHelper.CheckFolderPhoto();
            foreach (CvPerson p in this.traineeList)
            {
                // A student without a photo stops the whole run before TraineeAdd, so nobody is
                // registered. Photos already written for earlier students stay in the folder.
                byte[] foto = cvSrv.FotoByEmpId(p.empId);
                if (foto == null)
                {
                    MessageBox.Show(string.Format("Siswa {0} belum mempunyai foto !", p.namaSiswaIndo), "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The path is the folder string followed directly by empId and .jpg, so the folder
                // string must end with a separator. An existing file for the same id is
                // overwritten.
                File.WriteAllBytes(string.Format("{0}{1}.jpg", dirPhoto, p.empId), foto);
            }
            this.Cursor = Cursors.AppStarting;
            // TraineeAdd returns an empty string on success. On failure the cursor is restored,
            // the message is shown, and no CV is built.
            string str = cvSrv.TraineeAdd(ids, (int)this.cmbTahun.SelectedItem);
            if (str != string.Empty)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(str, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            CreateCvHelper cv = new CreateCvHelper();
            // The CV data is read back from the service by id after registration, not taken from
            // traineeList.
            cv.cvpList = cvSrv.CvPersonList(ids);
            cv.cvHistList = cvSrv.CvRiwayatList(ids);
            if (this.rbNorroro.Checked) cv.BuildCvMaster_NORRORO();
            else cv.BuildCvMaster_GLOBAL();
            this.Cursor = Cursors.Default;
            // The message names the result folder plus hasil_norroro.xlsx or hasil_global.xlsx,
            // matching the layout built above.
            MessageBox.Show(string.Format("Data trainee berhasil disimpan, CV : {0}hasil_{1}.xlsx", UIHelper.CheckFolderResult(), this.rbNorroro.Checked ? "norroro" : "global"), "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Information);
            base.DialogResult = DialogResult.OK;
        }
    }
}
