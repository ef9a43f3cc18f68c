/*
 * Lets a user filter the student list, view it in a grid and export it to an Excel workbook built
 * from a template. A search click turns the filter panel's inputs into an SQL condition fragment
 * plus a year range, asks EmpCreateCvService for the rows and keeps them in dtSiswa. That table
 * then feeds both the grid and the export. Export needs an earlier search that returned rows: it
 * copies the template to the output file, fills a second copy of the template's DATABASE sheet
 * from row 6 down, and moves that sheet into the output workbook. Excel is started for each export
 * and quit in a finally block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;

using ERPView.Utils;
using ControlLibs.Utils;
using Excel = Microsoft.Office.Interop.Excel;

using ERPService;
using ERPService.Entity;
using ERPService.Service;

namespace ERPView.Report
{
    /// <summary>
    /// Its Tag must hold the AccessControl before Load runs.
    /// </summary>
    public class ModDatabaseSiswaList : UserControl
    {
        /// <summary>
        /// Read from Tag at Load; a Tag of another type makes the cast throw, and a null Tag leaves
        /// this null.
        /// </summary>
        private AccessControl acl = null;
        private EmpSetupDataService setupSrv = null;
        /// <summary>
        /// Created for each search and released right after the call.
        /// </summary>
        private EmpCreateCvService cvSrv = null;
        /// <summary>
        /// Null until the first search; the export checks it for null and for zero rows before
        /// touching Excel.
        /// </summary>
        private DataTable dtSiswa = null;

        /// <summary>
        /// One entry per sheet column A to V, 22 in all: column letter, header text and a third
        /// code letter; CreateRowData writes the first two into row 4.
        /// </summary>
        private string[,] Kolom = new string[,] { 
            {"A", "NO", "C"},
            {"B", "NAMA", "L"},
            {"C", "ALAMAT", "L"},
            {"D", "TANGGAL INPUT", "C"},
            {"E", "NO.TELP", "C"},
            {"F", "STATUS SISWA", "C"},
            {"G", "ASAL LPK", "C"},
            {"H", "TEMPAT", "C"},
            {"I", "TANGGAL", "C"},
            {"J", "USIA", "C"},
            {"K", "JK", "C"},
            {"L", "GD", "C"},
            {"M", "TB", "C"},
            {"N", "BB", "C"},
            {"O", "UC", "C"},
            {"P", "US", "C"},
            {"Q", "AGAMA", "C"},
            {"R", "JML KELUARGA", "C"},
            {"S", "PENDIDIKAN TERAKHIR", "C"},
            {"T", "PENGALAMAN KERJA", "C"},
            {"U", "SKILL", "C"},
            {"V", "KETERANGAN", "C"}
        };

        /// <summary>
        /// Grid layout handed to GridStyle.SetStyleGrid: data field, caption and a number per
        /// column, which is 0 for emp_id and status_code. The field names must match the columns
        /// the service returns.
        /// </summary>
        private object[,] FidArray = new object[,] { 
            {"emp_id", "ID", 0},
            {"seq_no", "NO", 50},
            {"emp_name", "NAMA", 150},
            {"alamat", "ALAMAT", 200},
            {"tgl_input", "TGL INPUT", 100},
            {"no_telp", "NO TELP", 100},
            {"status_code", "-", 0},
            {"status_desc", "STATUS SISWA", 100},
            {"nama_lpk", "ASAL LPK", 120},
            {"birth_place", "TEMPAT LAHIR", 100},
            {"dob", "TGL LAHIR", 100},
            {"umur", "USIA", 100},
            {"sex", "JK", 60},
            {"gd", "GD", 60},
            {"tb", "TB", 60},
            {"bb", "BB", 60},
            {"uc", "UC", 60},
            {"us", "US", 60},
            {"agama_desc_indo", "AGAMA", 100},
            {"jml_keluarga", "JML KELUARGA", 100},
            {"pddk_terakhir", "PENDIDIKAN TERAKHIR", 100},
            {"pengalaman_kerja", "PENGALAMAN KERJA", 100},
            {"skill", "SKILL", 100},
            {"keterangan", "KETERANGAN", 100}
        };

        public ModDatabaseSiswaList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the filter panel at 280 wide, the same width tbFilter restores, and fills the
        /// filter combos.
        /// </summary>
        private void ModDatabaseSiswaList_Load(object sender, EventArgs e)
        {
            acl = (AccessControl)Tag;
            ModUtils.SetToolBarMenuStyle(toolButton);
            tbRefresh.Image = MyResource.GetImageByName("refresh");
            tbFilter.Image = MyResource.GetImageByName("search");
            tbExportExcel.Image = MyResource.GetImageByName("excel");
            
            pnFilter.Width = 280;
            
            InitTahun();
            InitPage();
        }

        private void InitPage()
        {
            // btnCari_Click treats index 0 of these data-bound combos as no filter, whatever row
            // the view puts first.
            UIHelper.SetComboData(cmbSex, "v_gender");
            cmbSex.ValueMember = "gender_code";
            cmbSex.DisplayMember = "gender_desc";

            UIHelper.SetComboData(cmbStatus, "v_status_siswa_sort");
            cmbStatus.ValueMember = "status_code";
            cmbStatus.DisplayMember = "status_desc";
            
            // Placeholder at index 0, then ages 17 through 40, 24 choices; btnCari_Click uses the
            // item text as the age.
            cmbUmur.Items.Add("--Pilih--");
            for (int j = 17; j <= 40; j++)
            {
                cmbUmur.Items.Add(j.ToString());
            }
            cmbUmur.SelectedIndex = 0;
        }

        private void InitTahun()
        {
            cmbTahun.Items.Add("--Pilih--");
            // With current year Y this adds Y down to Y-9, ten years after the placeholder; the
            // loop stops before Y-10.
            for (int i = DateTime.Now.Year; i > DateTime.Now.Year - 10; i--)
            {
                cmbTahun.Items.Add(i.ToString());
            }
            cmbTahun.SelectedIndex = 0;
        }

        /// <summary>
        /// Shows or hides the filter panel only by width; at 0 its controls stay alive and keep
        /// their values.
        /// </summary>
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
            // Without a chosen year both keep DateTime's default value and are still sent to the
            // service as 0001-01-01.
            DateTime dtA = new DateTime();
            DateTime dtB = new DateTime();
            if (cmbTahun.SelectedIndex > 0)
            {
                // Choosing Y gives the range from Y-01-01 inclusive to the next year's 01-01
                // exclusive, so the whole year is covered.
                dtA = new DateTime(int.Parse(cmbTahun.Text), 1, 1);
                dtB = dtA.AddYears(1);
            }

            // Each filled input adds one " AND ..." clause; the service receives the joined text,
            // which is empty when nothing is set.
            StringBuilder where = new StringBuilder();
            // Single quotes are doubled so the text stays inside its SQL literal; the name is
            // upper-cased and compared with emp_name as stored, while skill below is compared
            // through UPPER.
            if (txtNama.Text.Trim() != string.Empty)
            {
                where.Append(string.Format(" AND emp.emp_name LIKE '%{0}%'", txtNama.Text.Trim().ToUpper().Replace("'", "''")));
            }
            if (txtSkill.Text.Trim() != string.Empty)
            {
                where.Append(string.Format(" AND UPPER(smr.skill) LIKE '%{0}%'", txtSkill.Text.Trim().ToUpper().Replace("'", "''")));
            }
            // The LPK text is not upper-cased in code; the textbox's Upper character casing
            // already forces capitals as the user types.
            if (txtAsalLPK.Text.Trim() != string.Empty)
            {
                where.Append(string.Format(" AND lpk.nama_lpk LIKE '%{0}%'", txtAsalLPK.Text.Trim().Replace("'", "''")));
            }
            if (cmbSex.SelectedIndex > 0)
            {
                where.Append(string.Format(" AND emp.sex='{0}'", cmbSex.SelectedValue.ToString()));
            }
            if (cmbStatus.SelectedIndex > 0)
            {
                where.Append(string.Format(" AND smr.status_code='{0}'", cmbStatus.SelectedValue.ToString()));
            }
            // Matches whole years of age from dob through PostgreSQL's age(); picking 25 keeps
            // those aged 25 years and any number of months.
            if (cmbUmur.SelectedIndex > 0)
            {
                where.Append(string.Format(" AND date_part('year', age(emp.dob)) = {0}", cmbUmur.Text));
            }
            // Same range as dtA and dtB, applied to create_date; the bounds also travel to the
            // service as separate arguments.
            if (cmbTahun.SelectedIndex > 0)
            {
                where.Append(string.Format(" AND emp.create_date >= to_timestamp('{0}', 'YYYY-MM-DD')", dtA.ToString("yyyy-MM-dd")));
                where.Append(string.Format(" AND emp.create_date < to_timestamp('{0}', 'YYYY-MM-DD')", dtB.ToString("yyyy-MM-dd")));
            }
            
            Cursor = Cursors.AppStarting;
            cvSrv = new EmpCreateCvService();
            // The WHERE text passes through StringUtils.CleanSQLInjectStr before use; the year
            // bounds go to the service as yyyy-MM-dd strings.
            dtSiswa = cvSrv.DatabaseSiswaList(dtA.ToString("yyyy-MM-dd"), dtB.ToString("yyyy-MM-dd"), StringUtils.CleanSQLInjectStr(where.ToString()));
            cvSrv = null;
            // Sleep runs on the UI thread, so the control does not respond for 400 ms after the
            // query returns.
            System.Threading.Thread.Sleep(400);
            
            gvData.DataSource = dtSiswa;
            // Styling runs after binding, on the columns created from dtSiswa.
            GridStyle.SetStyleGrid(gvData, dtSiswa, FidArray);
            Cursor = Cursors.Default;
        }

        private void tbExportExcel_Click(object sender, EventArgs e)
        {
            // A null table (no search yet) and an empty result stop here with the same warning.
            if (dtSiswa == null)
            {
                MessageBox.Show("tidak ada data !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (dtSiswa.Rows.Count == 0)
            {
                MessageBox.Show("tidak ada data !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show("Data akan di export excel, anda yakin ?", "Konfirmasi", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                return;
            }
            
            // The finally restores the cursor even if Excel throws; in that case the exception
            // leaves this handler and the success message is skipped.
            Cursor = Cursors.AppStarting;
            try
            {
                BuildDatabaseList();
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            MessageBox.Show("Data berhasil di export", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Reads the template from the current working directory rather than the program folder,
        /// saves it under the result folder as database.xlsx, then moves the filled sheet into it.
        /// </summary>
        public void BuildDatabaseList()
        {
            Excel.Application excelApp;
            string lokasiFile = System.IO.Directory.GetCurrentDirectory() + "\\TEMP_LIST.xlsx";
            // The folder text from CheckFolderResult is joined to the file name with no separator
            // added.
            string lokasiFileOut = UIHelper.CheckFolderResult() + "database.xlsx";

            excelApp = new Excel.Application();
            try
            {
                // After SaveAs, wbTemp refers to the output file, which frees the template path to
                // be opened again below as an untouched copy.
                Excel.Workbook wbTemp = excelApp.Workbooks.Open(lokasiFile);
                // The result of an earlier export goes first, so that saving asks nothing.
                System.IO.File.Delete(lokasiFileOut);
                wbTemp.SaveAs(lokasiFileOut);
            
                Excel.Worksheet ws;
                int wsOrder = 1;

                // This second workbook is the template again; only its DATABASE sheet gets filled,
                // and wbTemp's own sheets stay as they were.
                Excel.Workbook wbFrom = excelApp.Workbooks.Open(lokasiFile);
                ws = wbFrom.Worksheets["DATABASE"];
                ws.Name = "DATABASE";

                // Data starts at row 6, below the template's top rows; CreateRowData writes its
                // headers to row 4 in the same layout.
                int row = 6;
                foreach (DataRow dr in dtSiswa.Rows)
                {
                    ws.Range["A" + row].Value2 = dr["seq_no"].ToString();
                    ws.Range["B" + row].Value2 = dr["emp_name"].ToString();
                    ws.Range["C" + row].Value2 = dr["alamat"].ToString();
                    // The input date and birth date go in as typed values, not text, so Excel
                    // keeps them as dates; DBNull in tgl_input makes this cast throw and ends the
                    // export.
                    ws.Range["D" + row].set_Value(Type.Missing, (DateTime)dr["tgl_input"]);
                    ws.Range["E" + row].Value2 = dr["no_telp"].ToString();
                    ws.Range["F" + row].Value2 = dr["status_desc"].ToString();
                    ws.Range["G" + row].Value2 = dr["nama_lpk"].ToString();
                    ws.Range["H" + row].Value2 = dr["birth_place"].ToString();
                    ws.Range["I" + row].set_Value(Type.Missing, dr["dob"]);
                    ws.Range["J" + row].Value2 = dr["umur"].ToString();
                    ws.Range["K" + row].Value2 = dr["sex"].ToString();
                    ws.Range["L" + row].Value2 = dr["gd"].ToString();
                    ws.Range["M" + row].Value2 = dr["tb"].ToString();
                    ws.Range["N" + row].Value2 = dr["bb"].ToString();
                    ws.Range["O" + row].Value2 = dr["uc"].ToString();
                    ws.Range["P" + row].Value2 = dr["us"].ToString();
                    ws.Range["Q" + row].Value2 = dr["agama_desc_indo"].ToString();
                    ws.Range["R" + row].Value2 = dr["jml_keluarga"].ToString();
                    ws.Range["S" + row].Value2 = dr["pddk_terakhir"].ToString();
                    ws.Range["T" + row].Value2 = dr["pengalaman_kerja"].ToString();
                    ws.Range["U" + row].Value2 = dr["skill"].ToString();
                    ws.Range["V" + row].Value2 = dr["keterangan"].ToString();
                    row++;
                }

                ws.PageSetup.PaperSize = Excel.XlPaperSize.xlPaperA4;
                // row is one past the last written line: three data rows fill rows 6 to 8, row
                // ends at 9, and the print area becomes A1:V8.
                ws.PageSetup.PrintArea = "A1:V" + (row - 1);
            
                // The filled sheet is copied in before wbTemp's first sheet, so it leads the
                // output workbook.
                ws.Copy(wbTemp.Worksheets[wsOrder]);
                wbFrom.Close(false);

                // wbTemp still holds the template's empty DATABASE sheet; sheet names are unique
                // within a workbook, so the copy cannot carry that name, and this lookup removes
                // the empty sheet.
                ws = wbTemp.Worksheets["DATABASE"];
                ws.Delete();

                wbTemp.Save();
                wbTemp.Close(true);
            }
            finally
            {
                // Excel is asked to close even when a step above throws.
                excelApp.Quit();
            }
        }

        /// <summary>
        /// Writes Kolom's headers into row 4, bolds and centers A4:V4, then writes the same per-row
        /// values as BuildDatabaseList from row 6; any exception is only traced, so the caller sees
        /// no failure.
        /// </summary>
        private void CreateRowData(Excel.Range cells)
        {
            int row = 6;
            int iKol = 4;
            try
            {
                for (int i = 0; i < Kolom.GetLength(0); i++)
                {
                    cells.get_Range(Kolom[i, 0] + iKol, Type.Missing).Value2 = Kolom[i, 1];
                }
                cells.get_Range("A4:V4", Type.Missing).Font.Bold = true;
                cells.get_Range("A4:V4", Type.Missing).HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;

                foreach (DataRow dr in dtSiswa.Rows)
                {
                    cells.get_Range("A" + row, Type.Missing).Value2 = dr["seq_no"].ToString();
                    cells.get_Range("B" + row, Type.Missing).Value2 = dr["emp_name"].ToString();
                    cells.get_Range("C" + row, Type.Missing).Value2 = dr["alamat"].ToString();
                    cells.get_Range("D" + row, Type.Missing).set_Value(Type.Missing, (DateTime)dr["tgl_input"]);
                    cells.get_Range("E" + row, Type.Missing).Value2 = dr["no_telp"].ToString();
                    cells.get_Range("F" + row, Type.Missing).Value2 = dr["status_desc"].ToString();
                    cells.get_Range("G" + row, Type.Missing).Value2 = dr["nama_lpk"].ToString();
                    cells.get_Range("H" + row, Type.Missing).Value2 = dr["birth_place"].ToString();
                    cells.get_Range("I" + row, Type.Missing).set_Value(Type.Missing, dr["dob"]);
                    cells.get_Range("J" + row, Type.Missing).Value2 = dr["umur"].ToString();
                    cells.get_Range("K" + row, Type.Missing).Value2 = dr["sex"].ToString();
                    cells.get_Range("L" + row, Type.Missing).Value2 = dr["gd"].ToString();
                    cells.get_Range("M" + row, Type.Missing).Value2 = dr["tb"].ToString();
                    cells.get_Range("N" + row, Type.Missing).Value2 = dr["bb"].ToString();
                    cells.get_Range("O" + row, Type.Missing).Value2 = dr["uc"].ToString();
                    cells.get_Range("P" + row, Type.Missing).Value2 = dr["us"].ToString();
                    cells.get_Range("Q" + row, Type.Missing).Value2 = dr["agama_desc_indo"].ToString();
                    cells.get_Range("R" + row, Type.Missing).Value2 = dr["jml_keluarga"].ToString();
                    cells.get_Range("S" + row, Type.Missing).Value2 = dr["pddk_terakhir"].ToString();
                    cells.get_Range("T" + row, Type.Missing).Value2 = dr["pengalaman_kerja"].ToString();
                    cells.get_Range("U" + row, Type.Missing).Value2 = dr["skill"].ToString();
                    cells.get_Range("V" + row, Type.Missing).Value2 = dr["keterangan"].ToString();
                    row++;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Err : ModDatabaseSiswaList:CreateXL :" + ex.ToString());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the Filter and Excel toolbar buttons are visible and wired; Edit, Delete, Order,
        /// Refresh and separators 1 to 4 are hidden, though Load still sets Refresh's image.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModDatabaseSiswaList));
            this.btnCloseFilter = new System.Windows.Forms.Button();
            this.toolButton = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbEdit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tbAssignOrder = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tbRefresh = new System.Windows.Forms.ToolStripButton();
            this.tbFilter = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tbExportExcel = new System.Windows.Forms.ToolStripButton();
            this.pnFlowFilter = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCari = new System.Windows.Forms.Button();
            this.pnMain = new System.Windows.Forms.Panel();
            this.gvData = new System.Windows.Forms.DataGridView();
            this.pnFilter = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbUmur = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbSex = new System.Windows.Forms.ComboBox();
            this.txtSkill = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtAsalLPK = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbStatus = new System.Windows.Forms.ComboBox();
            this.txtNama = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbTahun = new System.Windows.Forms.ComboBox();
            this.panelGroup1 = new ControlLibs.Tombol.PanelGroup();
            this.toolButton.SuspendLayout();
            this.pnFlowFilter.SuspendLayout();
            this.pnMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).BeginInit();
            this.pnFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCloseFilter
            // 
            this.btnCloseFilter.Location = new System.Drawing.Point(212, 3);
            this.btnCloseFilter.Name = "btnCloseFilter";
            this.btnCloseFilter.Size = new System.Drawing.Size(35, 23);
            this.btnCloseFilter.TabIndex = 3;
            this.btnCloseFilter.Text = "X";
            this.btnCloseFilter.UseVisualStyleBackColor = true;
            this.btnCloseFilter.Click += new System.EventHandler(this.btnCloseFilter_Click);
            // 
            // toolButton
            // 
            this.toolButton.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolButton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.tbEdit,
            this.toolStripSeparator2,
            this.tbDelete,
            this.toolStripSeparator3,
            this.tbAssignOrder,
            this.toolStripSeparator4,
            this.tbRefresh,
            this.tbFilter,
            this.toolStripSeparator5,
            this.tbExportExcel});
            this.toolButton.Location = new System.Drawing.Point(0, 40);
            this.toolButton.Name = "toolButton";
            this.toolButton.Size = new System.Drawing.Size(773, 38);
            this.toolButton.TabIndex = 17;
            this.toolButton.Text = "toolStrip1";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 38);
            this.toolStripSeparator1.Visible = false;
            // 
            // tbEdit
            // 
            this.tbEdit.Image = ((System.Drawing.Image)(resources.GetObject("tbEdit.Image")));
            this.tbEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbEdit.Name = "tbEdit";
            this.tbEdit.Size = new System.Drawing.Size(31, 35);
            this.tbEdit.Text = "Edit";
            this.tbEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbEdit.Visible = false;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 38);
            this.toolStripSeparator2.Visible = false;
            // 
            // tbDelete
            // 
            this.tbDelete.Image = ((System.Drawing.Image)(resources.GetObject("tbDelete.Image")));
            this.tbDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbDelete.Name = "tbDelete";
            this.tbDelete.Size = new System.Drawing.Size(44, 35);
            this.tbDelete.Text = "Delete";
            this.tbDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbDelete.Visible = false;
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 38);
            this.toolStripSeparator3.Visible = false;
            // 
            // tbAssignOrder
            // 
            this.tbAssignOrder.Image = ((System.Drawing.Image)(resources.GetObject("tbAssignOrder.Image")));
            this.tbAssignOrder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbAssignOrder.Name = "tbAssignOrder";
            this.tbAssignOrder.Size = new System.Drawing.Size(41, 35);
            this.tbAssignOrder.Text = "Order";
            this.tbAssignOrder.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbAssignOrder.Visible = false;
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 38);
            this.toolStripSeparator4.Visible = false;
            // 
            // tbRefresh
            // 
            this.tbRefresh.Image = ((System.Drawing.Image)(resources.GetObject("tbRefresh.Image")));
            this.tbRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbRefresh.Name = "tbRefresh";
            this.tbRefresh.Size = new System.Drawing.Size(50, 35);
            this.tbRefresh.Text = "Refresh";
            this.tbRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbRefresh.Visible = false;
            // 
            // tbFilter
            // 
            this.tbFilter.Image = ((System.Drawing.Image)(resources.GetObject("tbFilter.Image")));
            this.tbFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbFilter.Name = "tbFilter";
            this.tbFilter.Size = new System.Drawing.Size(37, 35);
            this.tbFilter.Text = "Filter";
            this.tbFilter.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbFilter.Click += new System.EventHandler(this.tbFilter_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 38);
            // 
            // tbExportExcel
            // 
            this.tbExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("tbExportExcel.Image")));
            this.tbExportExcel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbExportExcel.Name = "tbExportExcel";
            this.tbExportExcel.Size = new System.Drawing.Size(37, 35);
            this.tbExportExcel.Text = "Excel";
            this.tbExportExcel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbExportExcel.Click += new System.EventHandler(this.tbExportExcel_Click);
            // 
            // pnFlowFilter
            // 
            this.pnFlowFilter.BackColor = System.Drawing.SystemColors.Highlight;
            this.pnFlowFilter.Controls.Add(this.btnCloseFilter);
            this.pnFlowFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnFlowFilter.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnFlowFilter.Location = new System.Drawing.Point(0, 0);
            this.pnFlowFilter.Name = "pnFlowFilter";
            this.pnFlowFilter.Size = new System.Drawing.Size(250, 28);
            this.pnFlowFilter.TabIndex = 4;
            // 
            // btnCari
            // 
            this.btnCari.Location = new System.Drawing.Point(11, 336);
            this.btnCari.Name = "btnCari";
            this.btnCari.Size = new System.Drawing.Size(75, 23);
            this.btnCari.TabIndex = 0;
            this.btnCari.Text = "Tampil";
            this.btnCari.UseVisualStyleBackColor = true;
            this.btnCari.Click += new System.EventHandler(this.btnCari_Click);
            // 
            // pnMain
            // 
            this.pnMain.Controls.Add(this.gvData);
            this.pnMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnMain.Location = new System.Drawing.Point(250, 78);
            this.pnMain.Name = "pnMain";
            this.pnMain.Padding = new System.Windows.Forms.Padding(3);
            this.pnMain.Size = new System.Drawing.Size(523, 471);
            this.pnMain.TabIndex = 18;
            // 
            // gvData
            // 
            this.gvData.AllowUserToAddRows = false;
            this.gvData.AllowUserToDeleteRows = false;
            this.gvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvData.Location = new System.Drawing.Point(3, 3);
            this.gvData.Name = "gvData";
            this.gvData.ReadOnly = true;
            this.gvData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvData.Size = new System.Drawing.Size(517, 465);
            this.gvData.TabIndex = 0;
            // 
            // pnFilter
            // 
            this.pnFilter.Controls.Add(this.label8);
            this.pnFilter.Controls.Add(this.cmbUmur);
            this.pnFilter.Controls.Add(this.label7);
            this.pnFilter.Controls.Add(this.cmbSex);
            this.pnFilter.Controls.Add(this.txtSkill);
            this.pnFilter.Controls.Add(this.label6);
            this.pnFilter.Controls.Add(this.txtAsalLPK);
            this.pnFilter.Controls.Add(this.label5);
            this.pnFilter.Controls.Add(this.label4);
            this.pnFilter.Controls.Add(this.cmbStatus);
            this.pnFilter.Controls.Add(this.txtNama);
            this.pnFilter.Controls.Add(this.label3);
            this.pnFilter.Controls.Add(this.label2);
            this.pnFilter.Controls.Add(this.cmbTahun);
            this.pnFilter.Controls.Add(this.pnFlowFilter);
            this.pnFilter.Controls.Add(this.btnCari);
            this.pnFilter.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnFilter.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnFilter.Location = new System.Drawing.Point(0, 78);
            this.pnFilter.Name = "pnFilter";
            this.pnFilter.Size = new System.Drawing.Size(250, 471);
            this.pnFilter.TabIndex = 19;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(142, 183);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(87, 15);
            this.label8.TabIndex = 28;
            this.label8.Text = "Umur (Tahun) :";
            // 
            // cmbUmur
            // 
            this.cmbUmur.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUmur.FormattingEnabled = true;
            this.cmbUmur.Location = new System.Drawing.Point(145, 201);
            this.cmbUmur.Name = "cmbUmur";
            this.cmbUmur.Size = new System.Drawing.Size(87, 23);
            this.cmbUmur.TabIndex = 27;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(7, 183);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(51, 15);
            this.label7.TabIndex = 26;
            this.label7.Text = "Gender :";
            // 
            // cmbSex
            // 
            this.cmbSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSex.FormattingEnabled = true;
            this.cmbSex.Location = new System.Drawing.Point(9, 201);
            this.cmbSex.Name = "cmbSex";
            this.cmbSex.Size = new System.Drawing.Size(130, 23);
            this.cmbSex.TabIndex = 25;
            // 
            // txtSkill
            // 
            this.txtSkill.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSkill.Location = new System.Drawing.Point(10, 152);
            this.txtSkill.Name = "txtSkill";
            this.txtSkill.Size = new System.Drawing.Size(222, 23);
            this.txtSkill.TabIndex = 24;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 134);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(34, 15);
            this.label6.TabIndex = 23;
            this.label6.Text = "Skill :";
            // 
            // txtAsalLPK
            // 
            this.txtAsalLPK.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAsalLPK.Location = new System.Drawing.Point(11, 105);
            this.txtAsalLPK.Name = "txtAsalLPK";
            this.txtAsalLPK.Size = new System.Drawing.Size(222, 23);
            this.txtAsalLPK.TabIndex = 22;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 87);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 15);
            this.label5.TabIndex = 21;
            this.label5.Text = "Asal LPK :";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 232);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 15);
            this.label4.TabIndex = 20;
            this.label4.Text = "Status :";
            // 
            // cmbStatus
            // 
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatus.FormattingEnabled = true;
            this.cmbStatus.Location = new System.Drawing.Point(10, 250);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(223, 23);
            this.cmbStatus.TabIndex = 19;
            // 
            // txtNama
            // 
            this.txtNama.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNama.Location = new System.Drawing.Point(10, 59);
            this.txtNama.Name = "txtNama";
            this.txtNama.Size = new System.Drawing.Size(222, 23);
            this.txtNama.TabIndex = 18;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 41);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 15);
            this.label3.TabIndex = 17;
            this.label3.Text = "Nama Siswa :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 278);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 15);
            this.label2.TabIndex = 16;
            this.label2.Text = "Tahun :";
            // 
            // cmbTahun
            // 
            this.cmbTahun.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTahun.FormattingEnabled = true;
            this.cmbTahun.Location = new System.Drawing.Point(10, 296);
            this.cmbTahun.Name = "cmbTahun";
            this.cmbTahun.Size = new System.Drawing.Size(223, 23);
            this.cmbTahun.TabIndex = 15;
            // 
            // panelGroup1
            // 
            this.panelGroup1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelGroup1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGroup1.Location = new System.Drawing.Point(0, 0);
            this.panelGroup1.Name = "panelGroup1";
            this.panelGroup1.Size = new System.Drawing.Size(773, 40);
            this.panelGroup1.TabIndex = 16;
            this.panelGroup1.TitleGroup = "Master Biodata Siswa";
            // 
            // ModDatabaseSiswaList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnMain);
            this.Controls.Add(this.pnFilter);
            this.Controls.Add(this.toolButton);
            this.Controls.Add(this.panelGroup1);
            this.Name = "ModDatabaseSiswaList";
            this.Size = new System.Drawing.Size(773, 549);
            this.Load += new System.EventHandler(this.ModDatabaseSiswaList_Load);
            this.toolButton.ResumeLayout(false);
            this.toolButton.PerformLayout();
            this.pnFlowFilter.ResumeLayout(false);
            this.pnMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).EndInit();
            this.pnFilter.ResumeLayout(false);
            this.pnFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCloseFilter;
        private System.Windows.Forms.ToolStrip toolButton;
        private System.Windows.Forms.ToolStripButton tbExportExcel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tbEdit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tbDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tbAssignOrder;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tbRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton tbFilter;
        private System.Windows.Forms.FlowLayoutPanel pnFlowFilter;
        private System.Windows.Forms.Button btnCari;
        private System.Windows.Forms.Panel pnMain;
        private System.Windows.Forms.DataGridView gvData;
        private System.Windows.Forms.Panel pnFilter;
        private ControlLibs.Tombol.PanelGroup panelGroup1;
        /// <summary>
        /// Filter inputs read by btnCari_Click; InitTahun and InitPage fill the combos.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbTahun;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtNama;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbStatus;
        private System.Windows.Forms.TextBox txtAsalLPK;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtSkill;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmbUmur;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbSex;
    }
}
