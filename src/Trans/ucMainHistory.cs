/*
 * Shows one person's header (name, birth place and date with age, address) above a tab control of
 * three history pages. Everything is built in Load from emp, so emp, including emp.Address, must
 * be set before the control is first shown. Each page gets its own control that receives only
 * emp.EmpId.
 */
namespace ERPView.Trans
{
    using ERPService.Entity;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The history page of one student (emp): name, birth place and date, age and address, then
    /// the Japanese study, family and work lists of that student.
    /// </summary>
    public class ucMainHistory : UserControl
    {
        private Label lblAlamat;
        private Label lblNama;
        private Label lblTtl;
        private Panel pnHeader;
        private TabControl tabHistory;

        public EmpPerson emp;

        public ucMainHistory()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.pnHeader = new Panel();
            this.lblNama = new Label();
            this.lblTtl = new Label();
            this.lblAlamat = new Label();
            this.tabHistory = new TabControl();
            this.pnHeader.SuspendLayout();
            base.SuspendLayout();
            this.pnHeader.Controls.Add(this.lblAlamat);
            this.pnHeader.Controls.Add(this.lblTtl);
            this.pnHeader.Controls.Add(this.lblNama);
            this.pnHeader.Dock = DockStyle.Top;
            this.pnHeader.Name = "pnHeader";
            this.pnHeader.Size = new Size(700, 78);
            this.lblNama.AutoSize = true;
            this.lblNama.Font = new Font("Segoe UI", 11f, FontStyle.Bold);
            this.lblNama.Location = new Point(8, 6);
            this.lblNama.Name = "lblNama";
            this.lblTtl.AutoSize = true;
            this.lblTtl.Location = new Point(8, 32);
            this.lblTtl.Name = "lblTtl";
            this.lblAlamat.AutoSize = true;
            this.lblAlamat.Location = new Point(8, 54);
            this.lblAlamat.Name = "lblAlamat";
            this.tabHistory.Dock = DockStyle.Fill;
            this.tabHistory.Name = "tabHistory";
            base.Controls.Add(this.tabHistory);
            base.Controls.Add(this.pnHeader);
            base.Name = "ucMainHistory";
            base.Size = new Size(700, 450);
            base.Load += new EventHandler(this.ucMainHistory_Load);
            this.pnHeader.ResumeLayout(false);
            this.pnHeader.PerformLayout();
            base.ResumeLayout(false);
        }

        private void ucMainHistory_Load(object sender, EventArgs e)
        {
            this.lblNama.Text = this.emp.NamaLengkap;
            this.lblTtl.Text = string.Format("{0}, {1}  ({2})", this.emp.BirthPlace, this.emp.TglLahir, this.emp.Umur);
            this.lblAlamat.Text = this.emp.Address.AddressLine;
            // Tabs appear in the order of these AddPage calls.
            this.AddPage("Belajar Bahasa Jepang", new ucBelajarBahasaJepang { EmpId = this.emp.EmpId });
            this.AddPage("Keluarga", new ucHistKeluarga { EmpId = this.emp.EmpId });
            this.AddPage("Pekerjaan", new ucHistPekerjaan { EmpId = this.emp.EmpId });
        }

        private void AddPage(string title, UserControl uc)
        {
            TabPage page = new TabPage(title);
            // Filling the page lets the hosted control resize with the tab control.
            uc.Dock = DockStyle.Fill;
            page.Controls.Add(uc);
            this.tabHistory.TabPages.Add(page);
        }
    }
}
