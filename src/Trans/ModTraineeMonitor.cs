/*
 * A user control lists trainees for one chosen year, lets some fields be edited in the grid and
 * saves them, deletes a trainee, and exports the list to Excel. The year search loads a DataTable
 * from the CV service into a DataView bound to the grid, then inserts three icon button columns.
 * Clicks on those buttons open date or lookup dialogs and write each choice to the service at
 * once. Plain cell edits only mark the row, and the Update button later sends all marked rows in
 * one batch. The field names in fidArray, the button column positions and the export map must all
 * match the columns the service returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Excel = Microsoft.Office.Interop.Excel;

using ControlLibs.Utils;
using ERPService.Entity;
using ERPService.Service;
using ERPView.Utils;

namespace ERPView.Trans
{
    public partial class ModTraineeMonitor : UserControl
    {
        /// <summary>
        /// Read from the control's Tag when it loads; the host is expected to place the access
        /// control object there.
        /// </summary>
        private AccessControl acl;

        /// <summary>
        /// Service fields are created just before each call and set back to null right after, so no
        /// connection object outlives a single action.
        /// </summary>
        private EmpSetupDataService setupSrv;
        private EmpCreateCvService cvSrv;

        /// <summary>
        /// Stays null until the first search; several handlers check for null to know whether
        /// anything has been loaded yet.
        /// </summary>
        private DataTable dtSiswa = null;
        /// <summary>
        /// The grid binds to this view and not to the table, so the text filter can narrow the rows
        /// without changing dtSiswa.
        /// </summary>
        private DataView dvSiswa = new DataView();

        /// <summary>
        /// Each row holds a column name, a header text, a width and a read-only flag, in that
        /// order. The five rows flagged false are the only grid columns a user can type into, and
        /// they are the same five fields GetTraineeList sends in the bulk update.
        /// </summary>
        private object[,] fidArray = new object[,]
            {
                { "id","Id",0,true },       
                { "emp_id","Id EMP",0,true },       
                { "emp_name","Nama Siswa",200,true },       
                { "tgl_seleksi_value","Tgl Seleksi Val",0,true },       
                { "tgl_seleksi_label","Tgl Seleksi",100,true },       
                { "nama_kumiai","Nama Kumiai",100,false },       
                { "lpk_id","Lpk ID",0,true },       
                { "nama_lpk","Nama LPK",130,true },       
                { "ttl","Tempat, Tgl Lahir",150,true },       
                { "alamat","Alamat",170,true },       
                { "perusahaan_penerima","Perusahaan Penerima",100,false },       
                { "jenis_pekerjaan","Jenis Pekerjaan",100,false },
                { "lama_kontrak_kerja","Lama Kontrak",60,false },
                { "rencana_berangkat_value","Rencana Berangkat Val",0,true },       
                { "rencana_berangkat_label","Rencana Berangkat",90,true },       
                { "tgl_pddk_value","Rencana Pendidikan Intensive",0,true },       
                { "tgl_pddk_label","Rencana Pendidikan Intensive",90,true },       
                { "tgl_pulang_value","Rencana Pulang",0,true },       
                { "tgl_pulang_label","Rencana Pulang",90,true },
                { "keterangan","Keterangan",100,false },
                { "is_edit","Edit",0,true }
            };
        
        public ModTraineeMonitor()
        {
            InitializeComponent();
        }

        private void ModTraineeMonitor_Load(object sender, EventArgs e)
        {
            // The cast throws InvalidCastException if Tag holds some other type; a null Tag simply
            // leaves acl null.
            acl = (AccessControl)Tag;

            ModUtils.SetToolBarMenuStyle(toolButton);

            // Toolbar images from the designer resources are swapped for images fetched by name
            // from the shared resource class.
            tbRefresh.Image = MyResource.GetImageByName("refresh");
            tbFilter.Image = MyResource.GetImageByName("search");
            tbExportExcel.Image = MyResource.GetImageByName("excel");

            tbUpdate.Image = MyResource.GetImageByName("save");
            tbDelete.Image = MyResource.GetImageByName("trash");

            // A width of 280 shows the filter panel; btnCloseFilter hides it by setting the width
            // to 0, and tbFilter shows it again.
            pnFilter.Width = 280;
            InitTahun();
        }

        private void InitTahun()
        {
            // Fills ten years, starting two years ahead of the current year and going back. For a
            // current year Y the list runs Y+2, Y+1 and so on down to Y-7, with Y+2 selected
            // first.
            int iTahunSekarang = DateTime.Now.Year + 2;
            for (int i = iTahunSekarang; i > iTahunSekarang - 10; i--)
            {
                cmbTahun.Items.Add(i.ToString());
            }
            cmbTahun.SelectedIndex = 0;
        }
       
        private void tbFilter_Click(object sender, EventArgs e)
        {
            pnFilter.Width = 280;
        }

        private void btnCloseFilter_Click(object sender, EventArgs e)
        {
            pnFilter.Width = 0;
        }

        private void btnCari_Click(object sender, EventArgs e)
        {
            // cmbTahun is a drop-down list, so its text is always one of the year strings added by
            // InitTahun.
            string sWhere = string.Format(" AND trn.tahun={0}", cmbTahun.Text);  

            Cursor = Cursors.AppStarting;
            cvSrv = new EmpCreateCvService();
            dtSiswa = cvSrv.DaftarTraineeFilter(StringUtils.CleanSQLInjectStr(sWhere));
            cvSrv = null;
            Cursor = Cursors.Default;           
            
            dvSiswa.Table = dtSiswa;
            // Unbinding first makes the grid rebuild its automatic columns from the new table when
            // the view is bound again.
            gvData.DataSource = null;            
            // The button columns of the last search go, so that those below land beside their data.
            foreach (string col in new[] { "btn_tgl_seleksi", "btn_asal_lpk", "btn_tgl_rencana_berangkat" }) if (gvData.Columns.Contains(col)) gvData.Columns.Remove(col);
            gvData.DataSource = dvSiswa;         

            // Applies the header texts and widths from fidArray; the loop after it applies only
            // the read-only flag found at index 3.
            GridStyle.SetStyleGridCell(gvData, dtSiswa, fidArray);

            for (int i = 0; i <= fidArray.GetLength(0) - 1; i++)
            {
                // Looks each column up by name, so every name in fidArray has to be a column of
                // the table the search returned.
                gvData.Columns[fidArray[i, 0].ToString()].ReadOnly = (bool)fidArray[i, 3];
            }
            
            DataGridViewButtonColumn colBtnSeleksi = new DataGridViewButtonColumn();
            colBtnSeleksi.Name = "btn_tgl_seleksi";
            colBtnSeleksi.HeaderText = "";
            colBtnSeleksi.Text = "";
            colBtnSeleksi.Width = 25;
            colBtnSeleksi.UseColumnTextForButtonValue = true;
            // The order of the inserts matters. Each insert shifts the columns to its right, so 7
            // is counted after the first button is in place and 15 after the first two.
            // gvData_CellClick and gvData_CellPainting test these same three indexes, so all three
            // places must be changed together.
            gvData.Columns.Insert(3, colBtnSeleksi);

            DataGridViewButtonColumn colBtnAsalLPK = new DataGridViewButtonColumn();
            colBtnAsalLPK.Name = "btn_asal_lpk";
            colBtnAsalLPK.HeaderText = "";
            colBtnAsalLPK.Text = "";
            colBtnAsalLPK.Width = 25;
            colBtnAsalLPK.UseColumnTextForButtonValue = true;
            gvData.Columns.Insert(7, colBtnAsalLPK);

            DataGridViewButtonColumn colBtnRencanaBerangkat = new DataGridViewButtonColumn();
            colBtnRencanaBerangkat.Name = "btn_tgl_rencana_berangkat";
            colBtnRencanaBerangkat.HeaderText = "";
            colBtnRencanaBerangkat.Text = "";           
            colBtnRencanaBerangkat.Width = 25;
            colBtnRencanaBerangkat.UseColumnTextForButtonValue = true;
            gvData.Columns.Insert(15, colBtnRencanaBerangkat);

            // Removing the handler before adding it keeps exactly one subscription, however many
            // times a search is run.
            gvData.CellClick -= new DataGridViewCellEventHandler(gvData_CellClick);
            gvData.CellClick += new DataGridViewCellEventHandler(gvData_CellClick);
        }

        private void gvData_CellClick(object sender, DataGridViewCellEventArgs e)
        {                       
            // Clicks on the header row come with RowIndex -1 and are ignored.
            if (e.RowIndex < 0 || gvData.CurrentRow == null) return;

            // click pilih tanggal seleksi
            if (e.ColumnIndex == 3) {                
                
                DlgSetTanggal dlg = new DlgSetTanggal();

                // The grid cells change only when the service reports no error. Cancelling the
                // dialog clears the two cells in the grid but does not call the service.
                if (dlg.ShowDialog() == DialogResult.OK) {
                    
                    if (UpdateTglSeleksi(dlg.Tanggal.ToString("yyyy-MM-dd")) == String.Empty) {
                        gvData.CurrentRow.Cells["tgl_seleksi_value"].Value = dlg.Tanggal;
                        gvData.CurrentRow.Cells["tgl_seleksi_label"].Value = dlg.Tanggal.ToString("MM/yyyy");
                    }
                }
                else {
                    gvData.CurrentRow.Cells["tgl_seleksi_value"].Value = String.Empty;
                    gvData.CurrentRow.Cells["tgl_seleksi_label"].Value = String.Empty;
                }                
            }

            // click pilih tgl rencana berangkat
            if (e.ColumnIndex == 15) {
                // The return date is worked out as departure plus the contract length in years, so
                // a missing or zero contract length stops the date dialog from opening.
                if (ModUtils.GetFieldForInt(gvData.CurrentRow.Cells["lama_kontrak_kerja"].Value) <= 0) {
                    MessageBox.Show("lama kontrak kerja harus diisi dahulu !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else {
                    DlgSetTanggal dlg = new DlgSetTanggal();

                    if (dlg.ShowDialog() == DialogResult.OK) {

                        string sError = UpdateTglBerangkatPlan(dlg.Tanggal,
                            ModUtils.GetFieldForInt(gvData.CurrentRow.Cells["lama_kontrak_kerja"].Value));

                        // A failed save leaves the grid as it was; UpdateTglBerangkatPlan has
                        // already shown the error message.
                        if (sError != String.Empty) return;

                        gvData.CurrentRow.Cells["rencana_berangkat_value"].Value = dlg.Tanggal;
                        gvData.CurrentRow.Cells["rencana_berangkat_label"].Value = dlg.Tanggal.ToString("MM/yyyy");
                    }
                    else {
                        gvData.CurrentRow.Cells["rencana_berangkat_value"].Value = String.Empty;
                        gvData.CurrentRow.Cells["rencana_berangkat_label"].Value = String.Empty;
                    }
                }
            }

            // click pilih asal LPK (nama lpk)
            if (e.ColumnIndex == 7)
            {                
                // The LPK lookup both saves the choice and updates the grid row itself.
                ShowAsalLPK();                
            }
        }

        private void ShowAsalLPK()
        {
            // The lookup shows the LPK list, searches it on nama_lpk and returns the selected row,
            // keyed on lpk_id.
            DlgLookUp DlgLookUp = new DlgLookUp();

            setupSrv = new EmpSetupDataService();
            DlgLookUp.dt = setupSrv.LKPDataList();
            setupSrv = null;

            object[,] FidArray2 = new object[,] { 
                        {"lpk_id","Id",50},
                        {"nama_lpk","Nama LPK",200} };

            DlgLookUp.Fields = new string[] { "nama_lpk" };
            DlgLookUp.KeyField = "lpk_id";
            DlgLookUp.FidArray = FidArray2;
            DlgLookUp.Width = 320;

            // The employee id is taken before the dialog opens, from the row that was current when
            // the button was clicked.
            long iEmpId = ModUtils.GetFieldForLong(gvData.CurrentRow.Cells["emp_id"].Value);

            if (DlgLookUp.ShowDialog() == DialogResult.OK) {

                TraineeMonitor obj = new TraineeMonitor();
                obj.EmpId = iEmpId;
                // The service receives only the employee id and the new LPK id; the grid then
                // shows both the id and the name from the returned row.
                obj.AsalLPK = ModUtils.GetFieldForInt(DlgLookUp.ReturnRow["lpk_id"]);

                cvSrv = new EmpCreateCvService();
                cvSrv.TraineeUpdateAsalLPK(obj);
                cvSrv = null;

                gvData.CurrentRow.Cells["lpk_id"].Value = ModUtils.GetFieldForInt(DlgLookUp.ReturnRow["lpk_id"]);
                gvData.CurrentRow.Cells["nama_lpk"].Value = DlgLookUp.ReturnRow["nama_lpk"].ToString();                
            }

            DlgLookUp.Dispose();
            DlgLookUp = null;
        }
        
        /// <summary>
        /// Marks the current row as edited. GetTraineeList later collects rows by this mark, and
        /// gvData_CellFormatting uses it to color the name red. Programmatic writes to cells, such
        /// as the date and LPK updates, mark the row as well.
        /// </summary>
        private void gvData_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
               if (gvData.DataSource == null) return;
               if (gvData.RowCount == 0) return;
               if (gvData.CurrentRow == null) return;
               if (gvData.CurrentRow.Cells == null) return;

               gvData.CurrentRow.Cells["is_edit"].Value = "Y";               
        }
        
        private void gvData_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells have no row or column of the grid.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            // Gives the current cell a yellow-green background so it stands out while the user
            // edits.
            if (gvData.Rows[e.RowIndex].Cells[e.ColumnIndex] == gvData.CurrentCell) {
                e.CellStyle.BackColor = Color.GreenYellow;
            }

            // warnai nama jika ada data yang berubah
            if (gvData.Rows[e.RowIndex].Cells["is_edit"].Value.ToString() == "Y") {
                gvData.Rows[e.RowIndex].Cells["emp_name"].Style.ForeColor = Color.OrangeRed;
            }
        }

        private string UpdateTglBerangkatPlan(DateTime tglBerangkat, int lamaKontrak)
        {                   
            // Both plan dates are derived from the departure date. Intensive education starts six
            // months earlier and the return comes lamaKontrak whole years later. A departure in
            // month 3 with a three-year contract gives education in month 9 of the year before and
            // a return in month 3, three years after departure.
            DateTime dTglPddk = tglBerangkat.AddMonths(-6);   
            DateTime dTglPlg = tglBerangkat.AddYears(lamaKontrak);
            
            TraineeMonitor obj = new TraineeMonitor();

            obj.TraineeId = ModUtils.GetFieldForLong(gvData.CurrentRow.Cells["id"].Value);
            obj.LamaKontrak = ModUtils.GetFieldForInt(gvData.CurrentRow.Cells["lama_kontrak_kerja"].Value);
            obj.TglBerangkatPlan = tglBerangkat.ToString("yyyy-MM-dd");
            obj.TglPddkPlan = dTglPddk.ToString("yyyy-MM-dd");
            obj.TglPulang = dTglPlg.ToString("yyyy-MM-dd");

            // The service receives ISO yyyy-MM-dd strings; the grid shows the same dates as
            // MM/yyyy labels.
            Cursor = Cursors.AppStarting;
            cvSrv = new EmpCreateCvService();
            string sRet = cvSrv.TraineeUpdateTglBerangkat(obj);
            cvSrv = null;
            Cursor = Cursors.Default;

            // A non-empty string from the service means failure. It is shown to the user and
            // returned, so the caller leaves the row unchanged.
            if (sRet != String.Empty)
            {
                MessageBox.Show(sRet, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return sRet;
            }

            MessageBox.Show("Tgl Rencana berangkat berhasil di update", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // The derived education and return dates are written into the grid only after a
            // successful save, so what is shown matches the stored data.
            gvData.CurrentRow.Cells["tgl_pddk_value"].Value = dTglPddk.ToString("yyyy-MM-dd");
            gvData.CurrentRow.Cells["tgl_pddk_label"].Value = dTglPddk.ToString("MM/yyyy");
            gvData.CurrentRow.Cells["tgl_pulang_value"].Value = dTglPlg.ToString("yyyy-MM-dd");
            gvData.CurrentRow.Cells["tgl_pulang_label"].Value = dTglPlg.ToString("MM/yyyy");

            return sRet;
        }       

        /// <summary>
        /// Returns an empty string on success, otherwise the service's error text after it has been
        /// shown to the user. gvData_CellClick updates the grid only on the empty result.
        /// </summary>
        private string UpdateTglSeleksi(string tgl)
        {
            Cursor = Cursors.AppStarting;

            long iTraineeId = ModUtils.GetFieldForLong(gvData.CurrentRow.Cells["id"].Value);

                cvSrv = new EmpCreateCvService();
               string sError = cvSrv.TraineeTglSeleksi_Update(iTraineeId, tgl);
                cvSrv = null;

            Cursor = Cursors.Default;

            if (sError != String.Empty) {
                

                MessageBox.Show(sError, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return sError;
            }

            return String.Empty;
        }

        /// <summary>
        /// Walks the whole table, not the filtered view, so edited rows hidden by the text filter
        /// are still saved. Only the five editable fields and the trainee id go into each item.
        /// </summary>
        private List<TraineeMonitor> GetTraineeList()
        {
            List<TraineeMonitor> olist = new List<TraineeMonitor>();
            TraineeMonitor dataobj;

            foreach (DataRow row in dtSiswa.Rows)
            {
                
                if (row["is_edit"].ToString() == "Y")
                {
                    dataobj = new TraineeMonitor();

                    dataobj.TraineeId = ModUtils.GetFieldForLong(row["id"]);
                    dataobj.JenisPekerjaan = row["jenis_pekerjaan"].ToString();
                    dataobj.NamaKumiai = row["nama_kumiai"].ToString();
                    dataobj.NamaPerusahaan = row["perusahaan_penerima"].ToString();
                    dataobj.LamaKontrak = ModUtils.GetFieldForInt(row["lama_kontrak_kerja"]);
                    dataobj.Keterangan = row["keterangan"].ToString();
                    olist.Add(dataobj);                   

                }
            }

            return olist;
        }

        private void tbUpdate_Click(object sender, EventArgs e)
        {
            if (gvData.DataSource == null)
            {
                MessageBox.Show("Data masih kosong !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Both checks show the same message, whether the grid was never bound or the search
            // returned no rows.
            if (gvData.RowCount == 0)
            {
                MessageBox.Show("Data masih kosong !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (MessageBox.Show("Data Trainee akan disimpan, Anda Yakin ?", "Konfirmasi", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                return;

            // If no row is marked, the list is empty but is still passed to the service.
            List<TraineeMonitor> olist = GetTraineeList();

            Cursor = Cursors.AppStarting;

            cvSrv = new EmpCreateCvService();
            string sError = cvSrv.TraineeBulkUpdate(olist);
            cvSrv = null;
            
            Cursor = Cursors.Default;

            if (sError != String.Empty)
            {
                MessageBox.Show(sError, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            MessageBox.Show("Data berhasil diupdate", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Reruns the search, so the grid reloads from the service and the old edit marks and
            // red names are gone.
            btnCari_Click(sender, e);
        }

        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            if (dtSiswa == null) return;
            if (dtSiswa.Rows.Count == 0) return;

            // Single quotes are doubled so the typed text stays inside the DataView LIKE string
            // literal. The text box turns input to upper case, and the match is made over the
            // name, kumiai, receiving company and LPK columns.
            dvSiswa.RowFilter = string.Format(@"emp_name LIKE '%{0}%' 
                                                    OR nama_kumiai LIKE '%{0}%'
                                                    OR nama_kumiai LIKE '%{0}%'
                                                    OR perusahaan_penerima LIKE '%{0}%'
                                                    OR nama_lpk LIKE '%{0}%'", txtFilter.Text.Trim().Replace("'", "''"));

        }

        private void gvData_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Draws an icon on the three button columns: a folder for the LPK lookup at 7 and a
            // calendar for the dates at 3 and 15.
            if (new int[] { 3, 7,15 }.Contains(e.ColumnIndex) && e.RowIndex > -1)
            {                
                string sImageName = string.Empty;

                if (e.ColumnIndex == 7) sImageName = "folder";
                else sImageName = "calendar";
                   
                // A fresh 15 by 15 copy is made for every painted cell and disposed once it has
                // been drawn.
                Image img = resizeImage(MyResource.GetImageByName(sImageName), 15, 15);

                // Paints the button face first and then the icon 3 pixels in from the corner.
                // Handled stops the grid from painting the cell again over the icon.
                e.PaintContent(e.CellBounds);
                Point pnt = new Point(e.CellBounds.Location.X + 3, e.CellBounds.Location.Y + 3);
                e.Graphics.DrawImage(img, pnt);
                img.Dispose();
                e.Handled = true;

            }
        }

        /// <summary>
        /// Takes height before width, while the Bitmap constructor takes width first. The caller
        /// owns the returned bitmap and has to dispose it.
        /// </summary>
        public static Image resizeImage(Image image, int new_height, int new_width)
        {
            Bitmap new_image = new Bitmap(new_width, new_height);
            Graphics g = Graphics.FromImage(new_image);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            g.DrawImage(image, 0, 0, new_width, new_height);
            g.Dispose();
            return new_image;
        }

        private void tbExportExcel_Click(object sender, EventArgs e)
        {
            if (dtSiswa == null)
            {
                MessageBox.Show("Tidak ada data yang akan di export Excel !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (MessageBox.Show("Export Excel ?", "Konfirmasi", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                return;

            // Export map: each row holds the source column, the header text, the Excel column
            // width and an alignment code. Only the codes L, C and R change the alignment; any
            // other code keeps the default.
            object[,] olist = new object[,]
            {
                { "emp_name","Nama",30,"L" },       
                { "tgl_seleksi_label","Tgl Seleksi",40,"L" },       
                { "nama_kumiai","Nama Kumiai",40,"L" },       
                { "nama_lpk","LPK",20,"L" },  
                { "ttl","Tempat/Tgl Lahir",50,"L" },       
                { "alamat","Alamat",50,"L" },       
                { "perusahaan_penerima","Perusahaan Penerima",40,"L" },       
                { "jenis_pekerjaan","Jenis Pekerjaan",30,"L" },
                { "lama_kontrak_kerja","Lama Kontrak",20,"L" },
                { "rencana_berangkat_label","Rencana Berangkat",20,"L" },       
                { "tgl_pddk_label","Rencana Pendidikan Intensive",20,"L" },       
                { "tgl_pulang_label","Rencana Pulang",20,"L" },
                { "keterangan","Keterangan",50,"L" }
            };

            Cursor = Cursors.AppStarting;
            // The headers go in row 4 and a row of column numbers in row 5; data starts in row 6.
            // Column 1 holds the running number, and the fields fill columns 2 onwards, so 13
            // fields cover columns 2 to 14.
            int intRow = 4;
            int intCol = 2;
            Excel.Application exc = new Excel.Application();
            exc.Workbooks.Add();

            exc.Cells[1, 3] = "DAFTAR TRAINEE MONITORING";
            exc.Cells[3, 1] = "Pengurusan Dokumen dr Surat Rekom Kementerian sampai Eligibility";
            exc.Cells[intRow, 1] = "NO";

            exc.Cells[intRow + 1, 1] = "1";
            exc.Range[exc.Cells[intRow, 1], exc.Cells[intRow + 1, 1]].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            exc.Range[exc.Cells[intRow, 1], exc.Cells[intRow, 1]].ColumnWidth = 8;
            exc.Range[exc.Cells[intRow, 1], exc.Cells[intRow, 1]].Font.Bold = true;

            for (int i = 0; i < olist.GetLength(0); i++)
            {
                exc.Cells[intRow, intCol + i] = olist[i, 1].ToString();
                // Numbers the columns under the headers. The NO column is 1 and field i is i + 2,
                // so the 13 fields are numbered 2 to 14.
                exc.Cells[intRow + 1, intCol + i] = i + 2;

                exc.Range[exc.Cells[intRow, intCol + i], exc.Cells[intRow, intCol + i]].ColumnWidth = (int)olist[i, 2];
                exc.Range[exc.Cells[intRow, intCol + i], exc.Cells[intRow, intCol + i]].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
                exc.Range[exc.Cells[intRow, intCol + i], exc.Cells[intRow, intCol + i]].Font.Bold = true;

                exc.Range[exc.Cells[intRow + 1, intCol + i], exc.Cells[intRow + 1, intCol + i]].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
                exc.Range[exc.Cells[intRow + 1, intCol + i], exc.Cells[intRow + 1, intCol + i]].Font.Bold = true;
            }

            intRow += 2;

            // Exports every row of dtSiswa in table order, whatever the text filter currently
            // shows.
            for (int j = 0; j < dtSiswa.Rows.Count; j++)
            {                
                for (int i = 0; i < olist.GetLength(0); i++)
                {                    
                    // Writes the running number, from 1 at the first data row. It is written again
                    // for each field, with the same value each time.
                    exc.Cells[intRow + j, 1] = j + 1;
                    exc.Range[exc.Cells[intRow + j, 1], exc.Cells[intRow + j, 1]].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;

                    if (olist[i, 3].ToString() == "L") {
                        exc.Range[exc.Cells[intRow + j, intCol + i], exc.Cells[intRow + j, intCol + i]].HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
                    }
                    else if (olist[i, 3].ToString() == "C") {
                        exc.Range[exc.Cells[intRow + j, intCol + i], exc.Cells[intRow + j, intCol + i]].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
                    }
                    else if (olist[i, 3].ToString() == "R") {
                        exc.Range[exc.Cells[intRow + j, intCol + i], exc.Cells[intRow + j, intCol + i]].HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
                    }    
                    
                    exc.Cells[intRow + j, intCol + i] = dtSiswa.Rows[j][olist[i, 0].ToString()];
                }
            }

            // The workbook is left open and unsaved in a visible Excel window for the user to
            // handle.
            exc.Visible = true;

            this.Cursor = Cursors.Default;
        }
        
        private void tbDelete_Click(object sender, EventArgs e)
        {
            if (gvData.CurrentRow == null)
            {
                MessageBox.Show("Pilih data siswa yang akan dihapus dari daftar trainee !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // A search must have been run first; the current row gives the trainee id to remove.
            if (gvData.DataSource == null) return;
            if (dtSiswa.Rows.Count == 0) return;

            if (MessageBox.Show("Data Trainee akan dihapus, Anda Yakin ?", "Konfirmasi", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                return;

            TraineeMonitor item = new TraineeMonitor();
            item.TraineeId = ModUtils.GetFieldForLong(gvData.CurrentRow.Cells["id"].Value);

            Cursor = Cursors.AppStarting;
            cvSrv = new EmpCreateCvService();
            cvSrv.TraineeMonitorDelete(item);
            cvSrv = null;
            Cursor = Cursors.Default;

            MessageBox.Show("data siswa berhasil dihapus dari daftar trainee !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Reruns the search so the deleted trainee no longer appears in the grid.
            btnCari_Click(sender, e);
        }
    }
}
