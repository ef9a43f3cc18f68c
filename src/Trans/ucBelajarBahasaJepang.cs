/*
 * Lists one employee's Japanese-study history and lets the user add, edit or delete entries. The
 * host sets EmpId before the control loads. LoadDataHistory queries the rows for that employee,
 * binds them to the grid and applies the column layout. It runs on load and again after each
 * dialog that returns OK and after each delete, so the grid always shows fresh data. Editing
 * copies the selected row's cells into a HstBelajarJepang that DlgHistBelajarJepangAdd receives.
 * Adding gives that dialog an entry with only EmpId set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ControlLibs.Tombol;
using System.Data;
using ControlLibs.Utils;
using ERPService.Entity;
using ERPService.Service;

namespace ERPView.Trans
{
    public partial class ucBelajarBahasaJepang : UserControl
    {
        /// <summary>
        /// Must be set by the host before Load fires, since the first query runs there.
        /// </summary>
        public Int64 EmpId;
        private EmpHistoryService hstSrv;
        private DataTable dtHst;
        /// <summary>
        /// Each row holds a data column name, a display text and a number, and is passed to
        /// GridStyle.SetStyleGrid.
        /// </summary>
        private object[,] fidArray;
        
        public ucBelajarBahasaJepang()
        {
            fidArray = new object[,]{
                {"id", "ID", 0},
                {"bulan_masuk", "Bulan Masuk", 100},
                {"tahun_masuk", "Tahun Masuk", 150},
                {"bulan_keluar", "Bulan Keluar", 100},
                {"tahun_keluar", "Tahun Keluar", 150},
                {"lama_belajar", "Lama Belajar", 100},
                {"periode_jpn", "", 0}
            };
            InitializeComponent();
        }

        private void ucBelajarBahasaJepang_Load(object sender, EventArgs e)
        {
            ModUtils.SetToolBarMenuStyle(toolButton);

            tbAdd.Image = MyResource.GetImageByName("add_new");
            tbEdit.Image = MyResource.GetImageByName("edit");
            tbDelete.Image = MyResource.GetImageByName("trash");

            LoadDataHistory();
        }

        /// <summary>
        /// Replaces dtHst and the grid's data source on every call, so any earlier row selection is
        /// lost.
        /// </summary>
        private void LoadDataHistory()
        {
            hstSrv = new EmpHistoryService();
            dtHst = hstSrv.HstBahasaJepangList(EmpId);
            hstSrv = null;

            gvData.DataSource = dtHst;

            GridStyle.SetStyleGrid(gvData, dtHst, fidArray);
        }

        private void tbAdd_Click(object sender, EventArgs e)
        {
            DlgHistBelajarJepangAdd dsp = new DlgHistBelajarJepangAdd();
            // Only EmpId is filled, so the dialog starts with an otherwise empty entry for this
            // employee.
            dsp.hst = new HstBelajarJepang { EmpId = EmpId };

            if (dsp.ShowDialog() == DialogResult.OK) { LoadDataHistory(); }

            dsp.Dispose();
            dsp = null;
        }

        private void tbEdit_Click(object sender, EventArgs e)
        {
            if (gvData.CurrentRow == null)
            {
                MessageBox.Show("Pilih data riwayat !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (gvData.DataSource == null) { return; }

            // Stops if the grid is not yet bound or the bound table has no rows, so no dialog
            // opens with nothing to edit.
            if (dtHst.Rows.Count == 0) { return; }
            
            //edit
            DlgHistBelajarJepangAdd dsp = new DlgHistBelajarJepangAdd();
            dsp.hst = new HstBelajarJepang();
            dsp.hst.EmpId = EmpId;
            // The unboxing cast requires the id cell to hold an Int64; a value of another numeric
            // type throws InvalidCastException.
            dsp.hst.Id = (Int64)gvData.CurrentRow.Cells["id"].Value;
            dsp.hst.BlnMasuk = gvData.CurrentRow.Cells["bulan_masuk"].Value.ToString();
            dsp.hst.BlnKeluar = gvData.CurrentRow.Cells["bulan_keluar"].Value.ToString();
            dsp.hst.ThnMasuk = gvData.CurrentRow.Cells["tahun_masuk"].Value.ToString();
            dsp.hst.ThnKeluar = gvData.CurrentRow.Cells["tahun_keluar"].Value.ToString();
            dsp.hst.LamaBelajar = gvData.CurrentRow.Cells["lama_belajar"].Value.ToString();

            if (dsp.ShowDialog() == DialogResult.OK) { LoadDataHistory(); }

            dsp.Dispose();
            dsp = null;
        }

        private void tbDelete_Click(object sender, EventArgs e)
        {
            if (gvData.CurrentRow == null)
            {
                MessageBox.Show("Pilih data riwayat !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (MessageBox.Show("Data akan dihapus, Anda Yakin ?", "Konfirmasi", 
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel) { return; }

            // The id is read before LoadDataHistory rebinds the grid, because after the rebind
            // CurrentRow no longer refers to the deleted row.
            Int64 hstId = (Int64)gvData.CurrentRow.Cells["id"].Value;

            // The busy cursor stays on through the delete and the reload, and goes back to the
            // default before the success message appears.
            this.Cursor = Cursors.AppStarting;
            hstSrv = new EmpHistoryService();
            hstSrv.HstBahasaJepangDelete(hstId);
            hstSrv = null;

            LoadDataHistory();

            this.Cursor = Cursors.Default;
            MessageBox.Show("Data berhasil dihapus !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }
    }
}
