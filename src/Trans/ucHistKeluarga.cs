/*
 * Lists one employee's family members and lets the user add, edit or delete them. The host sets
 * EmpId before the control loads. LoadDataHistory fetches the family rows for that employee, binds
 * them to the grid and applies the column layout. It runs again after each dialog that returns OK
 * and after each delete. Editing copies the selected row's cells into a HstKeluarga that
 * DlgHistKeluargaAdd receives. Adding gives the dialog an entry with only EmpId set.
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
    public partial class ucHistKeluarga : UserControl
    {
        /// <summary>
        /// Must be set before Load fires, because the first query runs in the Load handler.
        /// </summary>
        public Int64 EmpId;
        private EmpHistoryService hstSrv;
        private DataTable dtHst;
        /// <summary>
        /// Each row holds a data column name, a display text and a number, and is passed to
        /// GridStyle.SetStyleGrid.
        /// </summary>
        private object[,] fidArray;
        
        public ucHistKeluarga()
        {
            // The explicit 9 by 3 size means the initializer must list exactly nine rows of three
            // values, or the code does not compile.
            fidArray = new object[9,3]{
                {"id", "ID", 0},
                {"emp_id", "EmpID", 0},
                {"nama", "Nama", 100},
                {"keluarga_code", "Keluarga Code", 0},
                {"keluarga_desc_indo", "Hub.Keluarga", 110},
                {"keluarga_desc_japan", "JPN", 80},
                {"usia", "Usia", 100},
                {"pekerjaan_jpn", "Pekerjaan", 150},
                {"jenis_kerja_jpn", "Jenis Pekerjaan", 150}
            };
            InitializeComponent();
        }

        private void ucHistKeluarga_Load(object sender, EventArgs e)
        {
            ModUtils.SetToolBarMenuStyle(toolButton);

            tbAdd.Image = MyResource.GetImageByName("add_new");
            tbEdit.Image = MyResource.GetImageByName("edit");
            tbDelete.Image = MyResource.GetImageByName("trash");

            LoadDataHistory();
        }

        /// <summary>
        /// Replaces dtHst and the grid's data source on every call, so the previous selection does
        /// not survive a reload.
        /// </summary>
        private void LoadDataHistory()
        {
            hstSrv = new EmpHistoryService();
            dtHst = hstSrv.HstKeluargaList(EmpId);
            hstSrv = null;

            gvData.DataSource = dtHst;

            GridStyle.SetStyleGrid(gvData, dtHst, fidArray);
        }

        private void tbAdd_Click(object sender, EventArgs e)
        {
            DlgHistKeluargaAdd dsp = new DlgHistKeluargaAdd();
            dsp.hst = new HstKeluarga { EmpId = EmpId };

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

            // Stops if the grid is unbound or the table is empty, so the dialog never opens
            // without a row to edit.
            if (dtHst.Rows.Count == 0) { return; }
            
            //edit
            DlgHistKeluargaAdd dsp = new DlgHistKeluargaAdd();
            dsp.hst = new HstKeluarga();
            dsp.hst.EmpId = EmpId;
            dsp.hst.Id = (Int64)gvData.CurrentRow.Cells["id"].Value;
            dsp.hst.Nama = gvData.CurrentRow.Cells["nama"].Value.ToString();
            dsp.hst.KeluargaCode = gvData.CurrentRow.Cells["keluarga_code"].Value.ToString();
            // Joins the Indonesian and Japanese family descriptions with a dash; for example,
            // "Ayah" and "父" give "Ayah - 父".
            dsp.hst.KeluargaDesc = string.Format("{0} - {1}", 
                                        gvData.CurrentRow.Cells["keluarga_desc_indo"].Value.ToString(),
                                        gvData.CurrentRow.Cells["keluarga_desc_japan"].Value.ToString());
            // The unboxing cast requires the usia cell to hold an Int32 exactly; an Int64 or
            // decimal value throws InvalidCastException, just as the id cast requires an Int64.
            dsp.hst.Usia = (Int32)gvData.CurrentRow.Cells["usia"].Value;
            dsp.hst.Pekerjaan = gvData.CurrentRow.Cells["pekerjaan_jpn"].Value.ToString();
            dsp.hst.JenisKerja = gvData.CurrentRow.Cells["jenis_kerja_jpn"].Value.ToString();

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

            // The id is read before LoadDataHistory rebinds the grid, because afterwards
            // CurrentRow refers to a different row.
            Int64 hstId = (Int64)gvData.CurrentRow.Cells["id"].Value;

            // The busy cursor covers both the delete and the reload, and is reset before the
            // success message appears.
            this.Cursor = Cursors.AppStarting;
            hstSrv = new EmpHistoryService();
            hstSrv.HstKeluargaDelete(hstId);
            hstSrv = null;

            LoadDataHistory();

            this.Cursor = Cursors.Default;
            MessageBox.Show("Data berhasil dihapus !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
