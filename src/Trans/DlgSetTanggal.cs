/*
 * A modal date picker. The caller sets Tanggal before ShowDialog and reads it back after OK.
 */
namespace ERPView.Trans
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Picks a date (Tanggal); OK when chosen.
    /// </summary>
    public class DlgSetTanggal : Form
    {
        private Button btnBatal;
        private Button btnOK;
        private DateTimePicker dtpTanggal;

        public DlgSetTanggal()
        {
            this.InitializeComponent();
        }

        public DateTime Tanggal
        {
            // Returns only the date part, so the result is always midnight of the chosen day.
            get { return this.dtpTanggal.Value.Date; }
            set { this.dtpTanggal.Value = value; }
        }

        private void InitializeComponent()
        {
            this.dtpTanggal = new DateTimePicker();
            this.btnOK = new Button();
            this.btnBatal = new Button();
            base.SuspendLayout();
            this.dtpTanggal.CustomFormat = "dd/MM/yyyy";
            this.dtpTanggal.Format = DateTimePickerFormat.Custom;
            this.dtpTanggal.Location = new Point(16, 16);
            this.dtpTanggal.Name = "dtpTanggal";
            this.dtpTanggal.Size = new Size(150, 23);
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(16, 52);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(70, 25);
            this.btnOK.Text = "OK";
            this.btnBatal.DialogResult = DialogResult.Cancel;
            this.btnBatal.Location = new Point(96, 52);
            this.btnBatal.Name = "btnBatal";
            this.btnBatal.Size = new Size(70, 25);
            this.btnBatal.Text = "Batal";
            base.AcceptButton = this.btnOK;
            base.CancelButton = this.btnBatal;
            this.BackColor = Color.FromArgb(229, 229, 232);
            base.ClientSize = new Size(184, 92);
            base.Controls.Add(this.btnBatal);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.dtpTanggal);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "DlgSetTanggal";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Tanggal";
            base.ResumeLayout(false);
        }
    }
}
