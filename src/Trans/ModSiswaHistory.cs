/*
 * Searches the v_siswa_list view with optional filters, shows up to 200 rows in a grid, and opens
 * a history view for the selected row. Load reads the access control object from Tag, sets the
 * toolbar images and fills the status combo, and the two checkboxes switch their range inputs on
 * and off. btnCari_Click, which the Refresh button also calls, builds the query text from the
 * filter panel, runs it through EmpKatalogService and binds the result to gvData. tbDetail_Click
 * copies cells of the current row into an EmpPerson and shows it in a new ucMainHistory on the
 * second tab.
 */
using ControlLibs.Utils;
using ERPView.Utils;
using ERPService.Service;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ERPService.Entity;

namespace ERPView.Trans
{
    public class ModSiswaHistory : UserControl
    {
        ERPService.Entity.AccessControl acl;
        ERPService.Service.EmpSetupDataService setupSrv;
        ERPService.Service.EmpKatalogService katalogSrv;
        /// <summary>
        /// Holds the last search result, which tbDetail_Click checks for rows before it reads the
        /// grid.
        /// </summary>
        DataTable dtSiswa;

        //Fixed Columns
        object[,] fidArray =
        {
            {"emp_id", "ID", 0 },
            {"emp_name", "NAMA", 150 },
            {"address_line", "ALAMAT", 300 },
            {"tgl_input", "TGL.INPUT", 100 },
            {"status_desc", "STATUS SISWA", 150 },
            {"no_hp", "NO HP", 100 },
            {"nama_lpk", "ASAL LPK", 100 },
            {"birth_place", "TEMPAT LAHIR", 100 },
            {"dob", "TGL.LAHIR", 100 },
            {"umur", "USIA", 100 },
            {"sex", "JK", 50 },
            {"agama_desc_indo", "AGAMA", 100 },
            {"pddk_desc_indo", "PENDIDIKAN TERAKHIR", 150 }
        };

        private System.ComponentModel.IContainer components = null;
        private ControlLibs.Tombol.PanelGroup panelGroup1;
        private TabControl TabUtama;
        private TabPage pageList;
        private TabPage pageHistory;
        private Panel pnMain;
        private Panel pnFilter;
        private Label label5;
        private ComboBox cmbStatusSiswa;
        private TextBox txtAlamat;
        private Label label4;
        private Label label3;
        private NumericUpDown txtAgeAkhir;
        private NumericUpDown txtAgeAwal;
        private CheckBox chkUsia;
        private Label label2;
        private DateTimePicker dtpInputAkhir;
        private DateTimePicker dtpInputAwal;
        private CheckBox chkTglInput;
        private FlowLayoutPanel pnFlowFilter;
        private Button btnCloseFilter;
        private TextBox txtNamaSiswa;
        private Label label1;
        private Button btnCari;
        private ToolStrip toolButton;
        private ToolStripButton tbDetail;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tbRefresh;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton tbFilter;
        private Panel panel1;
        private DataGridView gvData;

        public ModSiswaHistory()
        {
            InitializeComponent();
        }

        //Load form
        private void ModSiswaHistory_Load(object sender, EventArgs e)
        {
            acl = (ERPService.Entity.AccessControl)this.Tag;
            ModUtils.SetToolBarMenuStyle(toolButton);
            tbDetail.Image = MyResource.GetImageByName("signing");
            tbRefresh.Image = MyResource.GetImageByName("refresh");
            tbFilter.Image = MyResource.GetImageByName("search");

            // A width of 280 shows the filter panel; btnCloseFilter hides it by setting the width
            // to 0, and tbFilter sets it back to 280.
            pnFilter.Width = 280;
            dtpInputAwal.Enabled = false;
            dtpInputAkhir.Enabled = false;

            txtAgeAwal.Enabled = false;
            txtAgeAkhir.Enabled = false;
            // These defaults apply only once chkUsia is checked; the inputs start disabled to
            // match the unchecked boxes.
            txtAgeAwal.Value = 20;
            txtAgeAkhir.Value = 35;
            // btnCari_Click ignores index 0, so the first entry in this list never adds a status
            // condition.
            UIHelper.SetComboData(cmbStatusSiswa, "v_status_siswa_sort");
            cmbStatusSiswa.ValueMember = "status_code";
            cmbStatusSiswa.DisplayMember = "status_desc";
        }

        private void chkTglInput_CheckedChanged(object sender, EventArgs e)
        {
            dtpInputAwal.Enabled = chkTglInput.Checked;
            dtpInputAkhir.Enabled = chkTglInput.Checked;
        }

        private void chkUsia_CheckedChanged(object sender, EventArgs e)
        {
            txtAgeAwal.Enabled = chkUsia.Checked;
            txtAgeAkhir.Enabled = chkUsia.Checked;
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
            StringBuilder sb = new StringBuilder();
            // The text is a view name followed by WHERE and LIMIT clauses rather than a full
            // SELECT statement.
            sb.Append("v_siswa_list");

            //Filter data
            sb.Append(" WHERE emp_id > 0 AND cancel_date IS NULL");
            if (txtNamaSiswa.Text.Trim() != string.Empty)
            {
                // Quotes are doubled inside the literal, so the input AB'C becomes LIKE '%AB''C%'.
                sb.Append(string.Format(" AND emp_name LIKE '%{0}%'", txtNamaSiswa.Text.Trim().Replace("'", "''")));
            }

            if (txtAlamat.Text.Trim() != string.Empty)
            {
                sb.Append(string.Format(" AND address_line LIKE '%{0}%'", txtAlamat.Text.Trim().Replace("'", "''")));
            }

            //Tgl input
            if (chkTglInput.Checked)
            {
                // Only the date part of each picker is written, in yyyy-MM-dd form, so the time of
                // day the pickers hold is dropped.
                sb.Append(string.Format(" AND create_date BETWEEN '{0}' AND '{1}'",
                    dtpInputAwal.Value.ToString("yyyy-MM-dd"),
                    dtpInputAkhir.Value.ToString("yyyy-MM-dd")
                ));
            }

            //Usia
            if (chkUsia.Checked)
            {
                // NumericUpDown values are written without quotes, so the defaults give umur_tahun
                // BETWEEN 20 AND 35.
                sb.Append(string.Format(" AND umur_tahun BETWEEN {0} AND {1}", txtAgeAwal.Value, txtAgeAkhir.Value));
            }

            //Status siswa
            if (cmbStatusSiswa.SelectedIndex > 0)
            {
                sb.Append(string.Format(" AND status_code='{0}'", cmbStatusSiswa.SelectedValue.ToString().Replace("'", "''")));
            }

            sb.Append(" LIMIT 200");

            this.Cursor = Cursors.AppStarting;

            katalogSrv = new EmpKatalogService();
            // A new service is created for each search and released afterwards; the call runs on
            // the UI thread, which is why the cursor changes around it.
            dtSiswa = katalogSrv.execSqlTableOrView(StringUtils.CleanSQLInjectStr(sb.ToString()));
            katalogSrv = null;

            this.Cursor = Cursors.Default;

            gvData.DataSource = dtSiswa;
            // Each fidArray row gives a field name, header text and width; emp_id has width 0.
            GridStyle.SetStyleGrid(gvData, dtSiswa, fidArray);
        }

        //Goto histri
        private void tbDetail_Click(object sender, EventArgs e)
        {
            // No row, no data source or an empty result table ends the method before any cell is
            // read.
            if (gvData.CurrentRow == null)
            {
                MessageBox.Show("Pilih data siswa !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (gvData.DataSource == null)
            {
                return;
            }

            if (dtSiswa.Rows.Count == 0)
            {
                return;
            }

            // The id and the other cell values are taken from the current row before the tab
            // switches.
            long EmpId = ModUtils.GetFieldForLong(gvData.CurrentRow.Cells["emp_id"].Value);
            TabUtama.SelectedIndex = 1;
            while (pageHistory.Controls.Count > 0) pageHistory.Controls[0].Dispose();
            // Disposing a child removes it from pageHistory.Controls, so the loop above ends with
            // an empty page and only one history control is present at a time.
            pageHistory.Controls.Clear();
            ucMainHistory UC = new ucMainHistory();
            EmpPerson emp = new EmpPerson();
            emp.EmpId = EmpId;
            // ToString on a DBNull cell gives an empty string, so empty database fields reach
            // EmpPerson as empty text.
            emp.NamaLengkap = gvData.CurrentRow.Cells["emp_name"].Value.ToString();
            emp.BirthPlace = gvData.CurrentRow.Cells["birth_place"].Value.ToString();
            emp.TglLahir = gvData.CurrentRow.Cells["dob"].Value.ToString();
            emp.Umur = gvData.CurrentRow.Cells["umur"].Value.ToString();
            emp.Address.AddressLine = gvData.CurrentRow.Cells["address_line"].Value.ToString();
            UC.emp = emp;

            pageHistory.Controls.Add(UC);
            UC.Dock = DockStyle.Fill;
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose, not on the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout with layout suspended until every child is added; tbRefresh.Click is
        /// wired to btnCari_Click, so Refresh reruns the search with the current filters.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModSiswaHistory));
            this.TabUtama = new TabControl();
            this.pageList = new TabPage();
            this.panel1 = new Panel();
            this.gvData = new DataGridView();
            this.pnFilter = new Panel();
            this.label5 = new Label();
            this.cmbStatusSiswa = new ComboBox();
            this.txtAlamat = new TextBox();
            this.label4 = new Label();
            this.label3 = new Label();
            this.txtAgeAkhir = new NumericUpDown();
            this.txtAgeAwal = new NumericUpDown();
            this.chkUsia = new CheckBox();
            this.label2 = new Label();
            this.dtpInputAkhir = new DateTimePicker();
            this.dtpInputAwal = new DateTimePicker();
            this.chkTglInput = new CheckBox();
            this.pnFlowFilter = new FlowLayoutPanel();
            this.btnCloseFilter = new Button();
            this.txtNamaSiswa = new TextBox();
            this.label1 = new Label();
            this.btnCari = new Button();
            this.toolButton = new ToolStrip();
            this.tbDetail = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.tbRefresh = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.tbFilter = new ToolStripButton();
            this.pageHistory = new TabPage();
            this.pnMain = new Panel();
            this.panelGroup1 = new ControlLibs.Tombol.PanelGroup();
            this.TabUtama.SuspendLayout();
            this.pageList.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).BeginInit();
            this.pnFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAgeAkhir)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAgeAwal)).BeginInit();
            this.pnFlowFilter.SuspendLayout();
            this.toolButton.SuspendLayout();
            this.pnMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // TabUtama
            // 
            this.TabUtama.Controls.Add(this.pageList);
            this.TabUtama.Controls.Add(this.pageHistory);
            this.TabUtama.Dock = DockStyle.Fill;
            this.TabUtama.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TabUtama.Location = new System.Drawing.Point(3, 3);
            this.TabUtama.Name = "TabUtama";
            this.TabUtama.SelectedIndex = 0;
            this.TabUtama.Size = new System.Drawing.Size(947, 463);
            this.TabUtama.TabIndex = 14;
            // 
            // pageList
            // 
            this.pageList.Controls.Add(this.panel1);
            this.pageList.Controls.Add(this.pnFilter);
            this.pageList.Controls.Add(this.toolButton);
            this.pageList.Location = new System.Drawing.Point(4, 24);
            this.pageList.Name = "pageList";
            this.pageList.Padding = new Padding(3);
            this.pageList.Size = new System.Drawing.Size(939, 435);
            this.pageList.TabIndex = 0;
            this.pageList.Text = "Daftar Siswa";
            this.pageList.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gvData);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(253, 41);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new Padding(3);
            this.panel1.Size = new System.Drawing.Size(683, 391);
            this.panel1.TabIndex = 18;
            // 
            // gvData
            // 
            this.gvData.AllowUserToAddRows = false;
            this.gvData.AllowUserToDeleteRows = false;
            this.gvData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvData.Dock = DockStyle.Fill;
            this.gvData.Location = new System.Drawing.Point(3, 3);
            this.gvData.Name = "gvData";
            this.gvData.ReadOnly = true;
            this.gvData.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gvData.Size = new System.Drawing.Size(677, 385);
            this.gvData.TabIndex = 0;
            // 
            // pnFilter
            // 
            this.pnFilter.Controls.Add(this.label5);
            this.pnFilter.Controls.Add(this.cmbStatusSiswa);
            this.pnFilter.Controls.Add(this.txtAlamat);
            this.pnFilter.Controls.Add(this.label4);
            this.pnFilter.Controls.Add(this.label3);
            this.pnFilter.Controls.Add(this.txtAgeAkhir);
            this.pnFilter.Controls.Add(this.txtAgeAwal);
            this.pnFilter.Controls.Add(this.chkUsia);
            this.pnFilter.Controls.Add(this.label2);
            this.pnFilter.Controls.Add(this.dtpInputAkhir);
            this.pnFilter.Controls.Add(this.dtpInputAwal);
            this.pnFilter.Controls.Add(this.chkTglInput);
            this.pnFilter.Controls.Add(this.pnFlowFilter);
            this.pnFilter.Controls.Add(this.txtNamaSiswa);
            this.pnFilter.Controls.Add(this.label1);
            this.pnFilter.Controls.Add(this.btnCari);
            this.pnFilter.Dock = DockStyle.Left;
            this.pnFilter.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnFilter.Location = new System.Drawing.Point(3, 41);
            this.pnFilter.Name = "pnFilter";
            this.pnFilter.Size = new System.Drawing.Size(250, 391);
            this.pnFilter.TabIndex = 19;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 153);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 15);
            this.label5.TabIndex = 16;
            this.label5.Text = "Status Siswa :";
            // 
            // cmbStatusSiswa
            // 
            this.cmbStatusSiswa.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbStatusSiswa.FormattingEnabled = true;
            this.cmbStatusSiswa.Location = new System.Drawing.Point(10, 171);
            this.cmbStatusSiswa.Name = "cmbStatusSiswa";
            this.cmbStatusSiswa.Size = new System.Drawing.Size(223, 23);
            this.cmbStatusSiswa.TabIndex = 15;
            // 
            // txtAlamat
            // 
            this.txtAlamat.CharacterCasing = CharacterCasing.Upper;
            this.txtAlamat.Location = new System.Drawing.Point(11, 121);
            this.txtAlamat.Name = "txtAlamat";
            this.txtAlamat.Size = new System.Drawing.Size(222, 23);
            this.txtAlamat.TabIndex = 14;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 103);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(51, 15);
            this.label4.TabIndex = 13;
            this.label4.Text = "Alamat :";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(83, 300);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(24, 15);
            this.label3.TabIndex = 12;
            this.label3.Text = "s/d";
            // 
            // txtAgeAkhir
            // 
            this.txtAgeAkhir.Location = new System.Drawing.Point(113, 296);
            this.txtAgeAkhir.Name = "txtAgeAkhir";
            this.txtAgeAkhir.Size = new System.Drawing.Size(65, 23);
            this.txtAgeAkhir.TabIndex = 11;
            // 
            // txtAgeAwal
            // 
            this.txtAgeAwal.Location = new System.Drawing.Point(11, 296);
            this.txtAgeAwal.Name = "txtAgeAwal";
            this.txtAgeAwal.Size = new System.Drawing.Size(65, 23);
            this.txtAgeAwal.TabIndex = 10;
            // 
            // chkUsia
            // 
            this.chkUsia.AutoSize = true;
            this.chkUsia.Location = new System.Drawing.Point(10, 271);
            this.chkUsia.Name = "chkUsia";
            this.chkUsia.Size = new System.Drawing.Size(98, 19);
            this.chkUsia.TabIndex = 9;
            this.chkUsia.Text = "Usia (Tahun) :";
            this.chkUsia.UseVisualStyleBackColor = true;
            this.chkUsia.CheckedChanged += new EventHandler(this.chkUsia_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(110, 237);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(24, 15);
            this.label2.TabIndex = 8;
            this.label2.Text = "s/d";
            // 
            // dtpInputAkhir
            // 
            this.dtpInputAkhir.CustomFormat = "dd/MM/yyyy";
            this.dtpInputAkhir.Format = DateTimePickerFormat.Custom;
            this.dtpInputAkhir.Location = new System.Drawing.Point(136, 233);
            this.dtpInputAkhir.Name = "dtpInputAkhir";
            this.dtpInputAkhir.Size = new System.Drawing.Size(97, 23);
            this.dtpInputAkhir.TabIndex = 7;
            // 
            // dtpInputAwal
            // 
            this.dtpInputAwal.CustomFormat = "dd/MM/yyyy";
            this.dtpInputAwal.Format = DateTimePickerFormat.Custom;
            this.dtpInputAwal.Location = new System.Drawing.Point(10, 233);
            this.dtpInputAwal.Name = "dtpInputAwal";
            this.dtpInputAwal.Size = new System.Drawing.Size(97, 23);
            this.dtpInputAwal.TabIndex = 6;
            // 
            // chkTglInput
            // 
            this.chkTglInput.AutoSize = true;
            this.chkTglInput.Location = new System.Drawing.Point(11, 211);
            this.chkTglInput.Name = "chkTglInput";
            this.chkTglInput.Size = new System.Drawing.Size(79, 19);
            this.chkTglInput.TabIndex = 5;
            this.chkTglInput.Text = "Tgl Input :";
            this.chkTglInput.UseVisualStyleBackColor = true;
            this.chkTglInput.CheckedChanged += new EventHandler(this.chkTglInput_CheckedChanged);
            // 
            // pnFlowFilter
            // 
            this.pnFlowFilter.BackColor = System.Drawing.SystemColors.Highlight;
            this.pnFlowFilter.Controls.Add(this.btnCloseFilter);
            this.pnFlowFilter.Dock = DockStyle.Top;
            this.pnFlowFilter.FlowDirection = FlowDirection.RightToLeft;
            this.pnFlowFilter.Location = new System.Drawing.Point(0, 0);
            this.pnFlowFilter.Name = "pnFlowFilter";
            this.pnFlowFilter.Size = new System.Drawing.Size(250, 28);
            this.pnFlowFilter.TabIndex = 4;
            // 
            // btnCloseFilter
            // 
            this.btnCloseFilter.Location = new System.Drawing.Point(212, 3);
            this.btnCloseFilter.Name = "btnCloseFilter";
            this.btnCloseFilter.Size = new System.Drawing.Size(35, 23);
            this.btnCloseFilter.TabIndex = 3;
            this.btnCloseFilter.Text = "X";
            this.btnCloseFilter.UseVisualStyleBackColor = true;
            this.btnCloseFilter.Click += new EventHandler(this.btnCloseFilter_Click);
            // 
            // txtNamaSiswa
            // 
            this.txtNamaSiswa.CharacterCasing = CharacterCasing.Upper;
            this.txtNamaSiswa.Location = new System.Drawing.Point(11, 71);
            this.txtNamaSiswa.Name = "txtNamaSiswa";
            this.txtNamaSiswa.Size = new System.Drawing.Size(222, 23);
            this.txtNamaSiswa.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "Nama :";
            // 
            // btnCari
            // 
            this.btnCari.Location = new System.Drawing.Point(15, 343);
            this.btnCari.Name = "btnCari";
            this.btnCari.Size = new System.Drawing.Size(75, 23);
            this.btnCari.TabIndex = 0;
            this.btnCari.Text = "Cari";
            this.btnCari.UseVisualStyleBackColor = true;
            this.btnCari.Click += new EventHandler(this.btnCari_Click);
            // 
            // toolButton
            // 
            this.toolButton.GripStyle = ToolStripGripStyle.Hidden;
            this.toolButton.Items.AddRange(new ToolStripItem[] {
            this.tbDetail,
            this.toolStripSeparator2,
            this.tbRefresh,
            this.toolStripSeparator4,
            this.tbFilter});
            this.toolButton.Location = new System.Drawing.Point(3, 3);
            this.toolButton.Name = "toolButton";
            this.toolButton.Size = new System.Drawing.Size(933, 38);
            this.toolButton.TabIndex = 17;
            this.toolButton.Text = "toolStrip1";
            // 
            // tbDetail
            // 
            this.tbDetail.Image = ((System.Drawing.Image)(resources.GetObject("tbDetail.Image")));
            this.tbDetail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbDetail.Name = "tbDetail";
            this.tbDetail.Size = new System.Drawing.Size(41, 35);
            this.tbDetail.Text = "Detail";
            this.tbDetail.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tbDetail.Click += new EventHandler(this.tbDetail_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 38);
            // 
            // tbRefresh
            // 
            this.tbRefresh.Image = ((System.Drawing.Image)(resources.GetObject("tbRefresh.Image")));
            this.tbRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbRefresh.Name = "tbRefresh";
            this.tbRefresh.Size = new System.Drawing.Size(50, 35);
            this.tbRefresh.Text = "Refresh";
            this.tbRefresh.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tbRefresh.Click += new EventHandler(this.btnCari_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 38);
            // 
            // tbFilter
            // 
            this.tbFilter.Image = ((System.Drawing.Image)(resources.GetObject("tbFilter.Image")));
            this.tbFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbFilter.Name = "tbFilter";
            this.tbFilter.Size = new System.Drawing.Size(37, 35);
            this.tbFilter.Text = "Filter";
            this.tbFilter.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tbFilter.Click += new EventHandler(this.tbFilter_Click);
            // 
            // pageHistory
            // 
            this.pageHistory.Location = new System.Drawing.Point(4, 24);
            this.pageHistory.Name = "pageHistory";
            this.pageHistory.Padding = new Padding(3);
            this.pageHistory.Size = new System.Drawing.Size(939, 435);
            this.pageHistory.TabIndex = 1;
            this.pageHistory.Text = "Data Riwayat";
            this.pageHistory.UseVisualStyleBackColor = true;
            // 
            // pnMain
            // 
            this.pnMain.Controls.Add(this.TabUtama);
            this.pnMain.Dock = DockStyle.Fill;
            this.pnMain.Location = new System.Drawing.Point(0, 40);
            this.pnMain.Name = "pnMain";
            this.pnMain.Padding = new Padding(3);
            this.pnMain.Size = new System.Drawing.Size(953, 469);
            this.pnMain.TabIndex = 15;
            // 
            // panelGroup1
            // 
            this.panelGroup1.BorderStyle = BorderStyle.FixedSingle;
            this.panelGroup1.Dock = DockStyle.Top;
            this.panelGroup1.Location = new System.Drawing.Point(0, 0);
            this.panelGroup1.Name = "panelGroup1";
            this.panelGroup1.Size = new System.Drawing.Size(953, 40);
            this.panelGroup1.TabIndex = 13;
            this.panelGroup1.TitleGroup = "Data Riwayat Siswa";
            // 
            // ModSiswaHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnMain);
            this.Controls.Add(this.panelGroup1);
            this.Name = "ModSiswaHistory";
            this.Size = new System.Drawing.Size(953, 509);
            this.Load += new EventHandler(this.ModSiswaHistory_Load);
            this.TabUtama.ResumeLayout(false);
            this.pageList.ResumeLayout(false);
            this.pageList.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).EndInit();
            this.pnFilter.ResumeLayout(false);
            this.pnFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAgeAkhir)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAgeAwal)).EndInit();
            this.pnFlowFilter.ResumeLayout(false);
            this.toolButton.ResumeLayout(false);
            this.toolButton.PerformLayout();
            this.pnMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
