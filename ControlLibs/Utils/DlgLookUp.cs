/*
 * Lookup dialog: the caller sets dt, Fields and FidArray before showing it. On Load the table is
 * wrapped in a DataView bound to the grid, and typing rebuilds that view's RowFilter. Enter, a
 * double click or the button all end in Pilih, which stores the current row and closes with OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ControlLibs.Utils
{
    /// <summary>
    /// Picks one row of dt. The box filters on Fields; Enter, a double click or Pilih returns
    /// OK with the row in ReturnRow.
    /// </summary>
    public class DlgLookUp : Form
    {
        public string[] Fields;
        public string KeyField;
        public object[,] FidArray;
        public DataTable dt;
        public DataRow ReturnRow;

        private TextBox txtFilter;
        private DataGridView gv;
        private Button btnPilih;
        private DataView dv;

        public int Lebar
        {
            get { return Width; }
            set { Width = value; }
        }

        public DlgLookUp()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.txtFilter = new TextBox();
            this.gv = new DataGridView();
            this.btnPilih = new Button();
            Panel pnTop = new Panel();
            ((System.ComponentModel.ISupportInitialize)(this.gv)).BeginInit();
            this.SuspendLayout();
            pnTop.Dock = DockStyle.Top;
            pnTop.Height = 30;
            pnTop.Controls.Add(this.btnPilih);
            pnTop.Controls.Add(this.txtFilter);
            this.txtFilter.Location = new Point(4, 4);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new Size(220, 23);
            this.txtFilter.TextChanged += new EventHandler(this.txtFilter_TextChanged);
            this.txtFilter.KeyDown += new KeyEventHandler(this.txtFilter_KeyDown);
            this.btnPilih.Location = new Point(230, 3);
            this.btnPilih.Name = "btnPilih";
            this.btnPilih.Size = new Size(70, 24);
            this.btnPilih.Text = "Pilih";
            this.btnPilih.Click += new EventHandler(this.btnPilih_Click);
            this.gv.AllowUserToAddRows = false;
            this.gv.ReadOnly = true;
            this.gv.Dock = DockStyle.Fill;
            this.gv.Name = "gv";
            this.gv.BackgroundColor = SystemColors.Control;
            this.gv.CellDoubleClick += new DataGridViewCellEventHandler(this.gv_CellDoubleClick);
            this.gv.KeyDown += new KeyEventHandler(this.txtFilter_KeyDown);
            this.ClientSize = new Size(500, 360);
            this.Controls.Add(this.gv);
            this.Controls.Add(pnTop);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Cari Data";
            this.Load += new EventHandler(this.DlgLookUp_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gv)).EndInit();
            this.ResumeLayout(false);
        }

        private void DlgLookUp_Load(object sender, EventArgs e)
        {
            dv = new DataView(dt);
            gv.DataSource = dv;
            GridStyle.SetStyleGrid(gv, dt, FidArray);
        }

        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            // Quotes are doubled so the typed text cannot end the filter's string literal.
            string s = txtFilter.Text.Trim().Replace("'", "''");
            try
            {
                // Fields {code, name} and the text ab give CONVERT([code], 'System.String') LIKE
                // '%ab%' OR the same test for name; with no Fields the join is empty and every row
                // shows.
                dv.RowFilter = string.Join(" OR ", (Fields ?? new string[0]).Select(f => string.Format("CONVERT([{0}], 'System.String') LIKE '%{1}%'", f, s)));
            }
            catch (Exception) { }
        }

        private void txtFilter_KeyDown(object sender, KeyEventArgs e)
        {
            // The grid is wired to this handler too, so Enter picks the current row from either
            // the box or the grid.
            if (e.KeyCode == Keys.Enter) { e.Handled = true; Pilih(); }
            else if (e.KeyCode == Keys.Down && sender == txtFilter) gv.Focus();
        }

        private void gv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0) Pilih();
        }

        private void btnPilih_Click(object sender, EventArgs e)
        {
            Pilih();
        }

        private void Pilih()
        {
            if (gv.CurrentRow == null) return;
            ReturnRow = ((DataRowView)gv.CurrentRow.DataBoundItem).Row;
            DialogResult = DialogResult.OK;
        }
    }
}
