/*
 * A screen for entering pretest scores in five test groups for students found by a search.
 * btnCari_Click builds a filter fragment from the left panel, formats it into a report query,
 * loads the result into dtPretest and binds the grid, styling columns from fidArray. Editing a
 * grid row marks it with is_edit = "Y" and recomputes that row's percentage columns. On save,
 * PopulateNilai turns rows of dtPretest into NilaiSiswa objects, each is sent through
 * EmpSetupDataService, and the search runs again. Saving and exporting both work on the table from
 * the last search.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ERPService.Entity;
using ERPService.Service;
using Newtonsoft.Json;
using ERPView.Report;
using ERPView.Utils;
using ControlLibs.Utils;

namespace ERPView.Trans
{
    public partial class ModNilaiPretest : UserControl
    {
        private IContainer components;
        private Button btnCloseFilter;
        private DataGridView gvData;
        private Label label2;
        private DateTimePicker dtpInputAkhir;
        private DateTimePicker dtpInputAwal;
        private CheckBox chkTglInput;
        private FlowLayoutPanel pnFlowFilter;
        private TextBox txtNamaSiswa;
        private Label label1;
        private Button btnCari;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tbSave;
        private Panel pnFilter;
        private ToolStrip toolButton;
        private ToolStripButton tbFilter;
        private Panel pnMain;
        private ControlLibs.Tombol.PanelGroup panelGroup1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tbExport;
        private ToolStripTextBox txtBhsJPN;
        private ToolStripTextBox txtGambar;
        private ToolStripTextBox toolStripTextBox1;
        private ToolStripTextBox toolStripTextBox3;
        private ToolStripTextBox toolStripTextBox2;
        /// <summary>
        /// Taken from the control's Tag when it loads.
        /// </summary>
        AccessControl acl;
        AccessService accSrv;
        EmpSetupDataService setupSrv;
        /// <summary>
        /// Result of the latest search and the grid's data source, so grid edits land here. Each
        /// search replaces it, and PopulateNilai and the export read it.
        /// </summary>
        System.Data.DataTable dtPretest;
        /// <summary>
        /// Rebuilt by PopulateNilai on every save.
        /// </summary>
        List<NilaiSiswa> listSiswa;

        /// <summary>
        /// Each row holds a query column name, a header text and a width, and is handed to
        /// GridStyle.SetStyleGridCell. Position matters: btnCari_Click leaves entries 0 to 5
        /// (emp_id through umur) read-only and centres the rest. Names matter too: the
        /// jpng/gmbr/pjml/math/ktlt prefix picks a group colour, and "presentase" makes a column
        /// read-only. Header texts repeat across groups, so the coloured toolbar boxes label which
        /// group is which.
        /// </summary>
        object[,] fidArray = new object[,] {{"emp_id","ID",0},
                                             {"emp_name","NAMA",150},
                                             {"asal_lpk","LPK",100},
                                             {"SEX","L/P",30},
                                             {"tgl_lahir","TGL.LAHIR",100},
                                             {"umur","UMUR",100},
                                             {"tgl_input","TGL.INPUT",100},
                                             {"jpng_jml_soal","SOAL",50},
                                             {"jpng_jml_benar","BENAR",50},
                                             {"jpng_jml_salah","SALAH",0},
                                             {"jpng_presentase","%",50},
                                             {"gmbr_jml_soal","SOAL",50},
                                             {"gmbr_jml_benar","BENAR",50},
                                             {"gmbr_jml_salah","SALAH",0},
                                             {"gmbr_presentase","%",50},
                                             {"pjml_jml_soal","SOAL",50},
                                             {"pjml_jml_benar","BENAR",50},
                                             {"pjml_jml_salah","SALAH",0},
                                             {"pjml_presentase","%",50},
                                             {"math_jml_soal","SOAL",50},
                                             {"math_jml_benar","BENAR",50},
                                             {"math_jml_salah","SALAH",0},
                                             {"math_presentase","%",50},
                                             {"ktlt_jml_soal","SOAL",50},
                                             {"ktlt_jml_benar","BENAR",50},
                                             {"ktlt_jml_salah","SALAH",0},
                                             {"ktlt_presentase","%",50},
                                             {"is_edit","Edit",0} };

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Lays out the title bar, the toolbar, the filter panel docked left and the grid filling
        /// the rest, and wires the handlers below.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModNilaiPretest));
            this.btnCloseFilter = new System.Windows.Forms.Button();
            this.gvData = new System.Windows.Forms.DataGridView();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpInputAkhir = new System.Windows.Forms.DateTimePicker();
            this.dtpInputAwal = new System.Windows.Forms.DateTimePicker();
            this.chkTglInput = new System.Windows.Forms.CheckBox();
            this.pnFlowFilter = new System.Windows.Forms.FlowLayoutPanel();
            this.txtNamaSiswa = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCari = new System.Windows.Forms.Button();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbSave = new System.Windows.Forms.ToolStripButton();
            this.pnFilter = new System.Windows.Forms.Panel();
            this.toolButton = new System.Windows.Forms.ToolStrip();
            this.tbFilter = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbExport = new System.Windows.Forms.ToolStripButton();
            this.txtBhsJPN = new System.Windows.Forms.ToolStripTextBox();
            this.pnMain = new System.Windows.Forms.Panel();
            this.panelGroup1 = new ControlLibs.Tombol.PanelGroup();
            this.txtGambar = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripTextBox1 = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripTextBox3 = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripTextBox2 = new System.Windows.Forms.ToolStripTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).BeginInit();
            this.pnFlowFilter.SuspendLayout();
            this.pnFilter.SuspendLayout();
            this.toolButton.SuspendLayout();
            this.pnMain.SuspendLayout();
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
            // gvData
            // 
            this.gvData.AllowUserToAddRows = false;
            this.gvData.AllowUserToDeleteRows = false;
            this.gvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvData.Location = new System.Drawing.Point(3, 3);
            this.gvData.Name = "gvData";
            this.gvData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvData.Size = new System.Drawing.Size(653, 436);
            this.gvData.TabIndex = 0;
            this.gvData.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gvData_CellFormatting);
            this.gvData.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvData_CellValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(110, 133);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(24, 15);
            this.label2.TabIndex = 8;
            this.label2.Text = "s/d";
            // 
            // dtpInputAkhir
            // 
            this.dtpInputAkhir.CustomFormat = "dd/MM/yyyy";
            this.dtpInputAkhir.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpInputAkhir.Location = new System.Drawing.Point(136, 129);
            this.dtpInputAkhir.Name = "dtpInputAkhir";
            this.dtpInputAkhir.Size = new System.Drawing.Size(97, 23);
            this.dtpInputAkhir.TabIndex = 7;
            // 
            // dtpInputAwal
            // 
            this.dtpInputAwal.CustomFormat = "dd/MM/yyyy";
            this.dtpInputAwal.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpInputAwal.Location = new System.Drawing.Point(10, 129);
            this.dtpInputAwal.Name = "dtpInputAwal";
            this.dtpInputAwal.Size = new System.Drawing.Size(97, 23);
            this.dtpInputAwal.TabIndex = 6;
            // 
            // chkTglInput
            // 
            this.chkTglInput.AutoSize = true;
            this.chkTglInput.Location = new System.Drawing.Point(11, 107);
            this.chkTglInput.Name = "chkTglInput";
            this.chkTglInput.Size = new System.Drawing.Size(79, 19);
            this.chkTglInput.TabIndex = 5;
            this.chkTglInput.Text = "Tgl Input :";
            this.chkTglInput.UseVisualStyleBackColor = true;
            this.chkTglInput.CheckedChanged += new System.EventHandler(this.chkTglInput_CheckedChanged);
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
            // txtNamaSiswa
            // 
            this.txtNamaSiswa.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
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
            this.btnCari.Location = new System.Drawing.Point(11, 167);
            this.btnCari.Name = "btnCari";
            this.btnCari.Size = new System.Drawing.Size(75, 23);
            this.btnCari.TabIndex = 0;
            this.btnCari.Text = "Cari";
            this.btnCari.UseVisualStyleBackColor = true;
            this.btnCari.Click += new System.EventHandler(this.btnCari_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 38);
            // 
            // tbSave
            // 
            this.tbSave.Image = ((System.Drawing.Image)(resources.GetObject("tbSave.Image")));
            this.tbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbSave.Name = "tbSave";
            this.tbSave.Size = new System.Drawing.Size(51, 35);
            this.tbSave.Text = "Simpan";
            this.tbSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbSave.Click += new System.EventHandler(this.tbSave_Click);
            // 
            // pnFilter
            // 
            this.pnFilter.Controls.Add(this.label2);
            this.pnFilter.Controls.Add(this.dtpInputAkhir);
            this.pnFilter.Controls.Add(this.dtpInputAwal);
            this.pnFilter.Controls.Add(this.chkTglInput);
            this.pnFilter.Controls.Add(this.pnFlowFilter);
            this.pnFilter.Controls.Add(this.txtNamaSiswa);
            this.pnFilter.Controls.Add(this.label1);
            this.pnFilter.Controls.Add(this.btnCari);
            this.pnFilter.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnFilter.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnFilter.Location = new System.Drawing.Point(0, 78);
            this.pnFilter.Name = "pnFilter";
            this.pnFilter.Size = new System.Drawing.Size(250, 442);
            this.pnFilter.TabIndex = 19;
            // 
            // toolButton
            // 
            this.toolButton.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolButton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbFilter,
            this.toolStripSeparator1,
            this.tbSave,
            this.toolStripSeparator2,
            this.tbExport,
            this.txtBhsJPN,
            this.txtGambar,
            this.toolStripTextBox1,
            this.toolStripTextBox3,
            this.toolStripTextBox2});
            this.toolButton.Location = new System.Drawing.Point(0, 40);
            this.toolButton.Name = "toolButton";
            this.toolButton.Size = new System.Drawing.Size(909, 38);
            this.toolButton.TabIndex = 17;
            this.toolButton.Text = "toolStrip1";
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
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 38);
            // 
            // tbExport
            // 
            this.tbExport.Image = ((System.Drawing.Image)(resources.GetObject("tbExport.Image")));
            this.tbExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbExport.Margin = new System.Windows.Forms.Padding(0, 1, 200, 2);
            this.tbExport.Name = "tbExport";
            this.tbExport.Size = new System.Drawing.Size(37, 35);
            this.tbExport.Text = "Excel";
            this.tbExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbExport.Click += new System.EventHandler(this.tbExport_Click);
            // 
            // txtBhsJPN
            // 
            this.txtBhsJPN.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(184)))), ((int)(((byte)(183)))));
            this.txtBhsJPN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBhsJPN.ForeColor = System.Drawing.Color.Black;
            this.txtBhsJPN.Name = "txtBhsJPN";
            this.txtBhsJPN.ReadOnly = true;
            this.txtBhsJPN.Size = new System.Drawing.Size(100, 38);
            this.txtBhsJPN.Text = "Bahasa Jepang";
            this.txtBhsJPN.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // pnMain
            // 
            this.pnMain.Controls.Add(this.gvData);
            this.pnMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnMain.Location = new System.Drawing.Point(250, 78);
            this.pnMain.Name = "pnMain";
            this.pnMain.Padding = new System.Windows.Forms.Padding(3);
            this.pnMain.Size = new System.Drawing.Size(659, 442);
            this.pnMain.TabIndex = 18;
            // 
            // panelGroup1
            // 
            this.panelGroup1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelGroup1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGroup1.Location = new System.Drawing.Point(0, 0);
            this.panelGroup1.Name = "panelGroup1";
            this.panelGroup1.Size = new System.Drawing.Size(909, 40);
            this.panelGroup1.TabIndex = 16;
            this.panelGroup1.TitleGroup = "Input Nilai Pretest";
            // 
            // txtGambar
            // 
            this.txtGambar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(184)))), ((int)(((byte)(204)))), ((int)(((byte)(228)))));
            this.txtGambar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtGambar.Name = "txtGambar";
            this.txtGambar.ReadOnly = true;
            this.txtGambar.Size = new System.Drawing.Size(100, 38);
            this.txtGambar.Text = "Gambar";
            this.txtGambar.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // toolStripTextBox1
            // 
            this.toolStripTextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(191)))), ((int)(((byte)(143)))));
            this.toolStripTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolStripTextBox1.Name = "toolStripTextBox1";
            this.toolStripTextBox1.ReadOnly = true;
            this.toolStripTextBox1.Size = new System.Drawing.Size(100, 38);
            this.toolStripTextBox1.Text = "Penjumlahan";
            this.toolStripTextBox1.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // toolStripTextBox3
            // 
            this.toolStripTextBox3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(100)))), ((int)(((byte)(162)))));
            this.toolStripTextBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolStripTextBox3.ForeColor = System.Drawing.SystemColors.Info;
            this.toolStripTextBox3.Name = "toolStripTextBox3";
            this.toolStripTextBox3.ReadOnly = true;
            this.toolStripTextBox3.Size = new System.Drawing.Size(100, 38);
            this.toolStripTextBox3.Text = "Matematika";
            this.toolStripTextBox3.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // toolStripTextBox2
            // 
            this.toolStripTextBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.toolStripTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolStripTextBox2.Name = "toolStripTextBox2";
            this.toolStripTextBox2.ReadOnly = true;
            this.toolStripTextBox2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.toolStripTextBox2.Size = new System.Drawing.Size(100, 38);
            this.toolStripTextBox2.Text = "Ketelitian";
            this.toolStripTextBox2.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ModNilaiPretest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnMain);
            this.Controls.Add(this.pnFilter);
            this.Controls.Add(this.toolButton);
            this.Controls.Add(this.panelGroup1);
            this.Name = "ModNilaiPretest";
            this.Size = new System.Drawing.Size(909, 520);
            this.Load += new System.EventHandler(this.ModNilaiPretest_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).EndInit();
            this.pnFlowFilter.ResumeLayout(false);
            this.pnFilter.ResumeLayout(false);
            this.pnFilter.PerformLayout();
            this.toolButton.ResumeLayout(false);
            this.toolButton.PerformLayout();
            this.pnMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public ModNilaiPretest()
        {
            InitializeComponent();
        }


        private void ModNilaiPretest_Load(object sender, EventArgs e)
        {
            // The host must put an AccessControl in Tag before the control loads, or this cast
            // fails.
            this.acl = (AccessControl)Tag;
            ModUtils.SetToolBarMenuStyle(toolButton);
            tbSave.Image = MyResource.GetImageByName("save");
            tbFilter.Image = MyResource.GetImageByName("search");
            tbExport.Image = MyResource.GetImageByName("excel");
            // The filter panel is hidden by zero width. tbFilter_Click widens it and
            // btnCloseFilter_Click sets it back to zero.
            pnFilter.Width = 0;
            // The pickers start disabled to match the unchecked date checkbox.
            dtpInputAwal.Enabled = false;
            dtpInputAkhir.Enabled = false;
        }


        /// <summary>
        /// Opens the filter panel, a little wider than its designer width of 250.
        /// </summary>
        private void tbFilter_Click(object sender, EventArgs e)
        {
            pnFilter.Width = 280;
        }

        /// <summary>
        /// Every condition starts with " AND" and is appended to a fragment. The whole fragment
        /// fills the {0} placeholder of the report query text.
        /// </summary>
        private void btnCari_Click(object sender, EventArgs e)
        {
            StringBuilder sbQry = new StringBuilder();

            if (txtNamaSiswa.Text.Trim() != String.Empty) 
            {
                // Single quotes are doubled so a name containing an apostrophe stays inside the
                // SQL literal. The LIKE with % on both sides matches the text anywhere in the
                // name; the text box already upper-cases input.
                sbQry.Append(String.Format(" AND emp.emp_name LIKE '%{0}%'", txtNamaSiswa.Text.Replace("'", "''")));
            }

            if (chkTglInput.Checked)
            {
                // Only date parts are compared. A span of 367 days passes and 368 days is
                // rejected.
                if ((dtpInputAkhir.Value.Date - dtpInputAwal.Value.Date).TotalDays > 367)
                {
                    MessageBox.Show("Range tanggal max 1 tahun !","Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The upper bound is the start of the day after the end date and is exclusive.
                // This makes the whole end day match whatever the time stored in create_date.
                // to_timestamp and interval are PostgreSQL syntax.
                sbQry.Append(string.Format(@" AND emp.create_date >= to_timestamp('{0}', 'YYYY-MM-DD')
                                              AND emp.create_date <  to_timestamp('{1}', 'YYYY-MM-DD') + interval '1 day'"
                                              , dtpInputAwal.Value.ToString("yyyy-MM-dd")
                                              , dtpInputAkhir.Value.ToString("yyyy-MM-dd")));
            }

            // Caps the result at 3000 rows, whatever the filters.
            sbQry.Append(" LIMIT 3000");

            String strSqlMain;
            strSqlMain = String.Format(Laporan.PRETEST_NILAI_VIEW(), StringUtils.CleanSQLInjectStr(sbQry.ToString()));
            this.Cursor = Cursors.AppStarting;
            // A fresh service is created for the query and dropped right after.
            accSrv = new AccessService();
            dtPretest = accSrv.ExecSql4Report(strSqlMain, null);
            accSrv = null;
            this.Cursor = Cursors.Default;
            // Rebinding discards any unsaved edits from the previous result.
            gvData.DataSource = dtPretest;

            // Freezes the second column and those left of it so the name stays visible while
            // scrolling through the score groups.
            gvData.Columns[1].Frozen = true;
            GridStyle.SetStyleGridCell(gvData, dtPretest, fidArray);
            // Columns are looked up by name and used at once, so every fidArray name must exist in
            // the query result.
            for (int i = 0; i < fidArray.GetLength(0); i++)
            {
                // Index 6 (tgl_input) onwards is centred. The first six columns stay read-only,
                // while the count columns stay editable.
                if (i >= 6)
                {
                    gvData.Columns[fidArray[i, 0].ToString()].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    gvData.Columns[fidArray[i, 0].ToString()].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }
                else
                {
                    gvData.Columns[fidArray[i, 0].ToString()].ReadOnly = true;
                }

                // Percentages are derived values. gvData_CellValueChanged recomputes them, so
                // users cannot type them.
                if (fidArray[i, 0].ToString().Contains("presentase"))
                {
                    gvData.Columns[fidArray[i, 0].ToString()].ReadOnly = true;
                }

                // Each name carries at most one group prefix, so these checks set at most one
                // colour per column.
                if (fidArray[i, 0].ToString().Contains("jpng"))
                {
                    gvData.Columns[fidArray[i, 0].ToString()].DefaultCellStyle.BackColor = Color.FromArgb(230, 184, 183);
                }

                if (fidArray[i, 0].ToString().Contains("gmbr"))
                {
                    gvData.Columns[fidArray[i, 0].ToString()].DefaultCellStyle.BackColor = Color.FromArgb(184, 204, 228);
                }

                if (fidArray[i, 0].ToString().Contains("pjml"))
                {
                    gvData.Columns[fidArray[i, 0].ToString()].DefaultCellStyle.BackColor = Color.FromArgb(250, 191, 143);
                }

                if (fidArray[i, 0].ToString().Contains("math"))
                {
                    gvData.Columns[fidArray[i, 0].ToString()].DefaultCellStyle.BackColor = Color.FromArgb(177, 160, 199);
                }

                if (fidArray[i, 0].ToString().Contains("ktlt"))
                {
                    gvData.Columns[fidArray[i, 0].ToString()].DefaultCellStyle.BackColor = Color.FromArgb(255, 192, 0);
                }
            }
        }

        private void btnCloseFilter_Click(object sender, EventArgs e)
        {
            pnFilter.Width = 0;
        }

        // Under Mono the values set below raise CellValueChanged again even when they do not
        // change, so the handler does its work once per edit.
        private bool isCellChanging;

        /// <summary>
        /// Runs for any cell change but works on CurrentRow, not e.RowIndex, so it assumes the
        /// edited cell is in the current row. Writing is_edit and the percentages raises this event
        /// again; isCellChanging turns those nested calls away.
        /// </summary>
        private void gvData_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (isCellChanging) { return; }
            // Exits early during binding or on an empty grid, when there is no row to update.
            if (gvData.DataSource == null) { return; }
            if (gvData.RowCount == 0) { return; }
            if (gvData.CurrentRow == null) { return; }
            if (gvData.CurrentRow.Cells == null) { return; }

            isCellChanging = true;
            // Marks the row so PopulateNilai sends it and gvData_CellFormatting highlights its
            // name.
            gvData.CurrentRow.Cells["is_edit"].Value = "Y";

            // For each group, if either the question count or the correct count is zero, the
            // percentage is 0, which also avoids dividing by zero. Otherwise it is benar / soal *
            // 100; for example, 30 of 40 gives 75.
            if (ModUtils.GetFieldForInt(gvData.CurrentRow.Cells["jpng_jml_soal"].Value) == 0
                || ModUtils.GetFieldForInt(gvData.CurrentRow.Cells["jpng_jml_benar"].Value) == 0)
            {
                gvData.CurrentRow.Cells["jpng_presentase"].Value = 0;
            }
            else
            {
                gvData.CurrentRow.Cells["jpng_presentase"].Value = ModUtils.GetFieldForNum(gvData.CurrentRow.Cells["jpng_jml_benar"].Value) / ModUtils.GetFieldForNum(gvData.CurrentRow.Cells["jpng_jml_soal"].Value) * 100;
            }

            if (ModUtils.GetFieldForInt(gvData.CurrentRow.Cells["gmbr_jml_soal"].Value) == 0
                || ModUtils.GetFieldForInt(gvData.CurrentRow.Cells["gmbr_jml_benar"].Value) == 0)
            {
                gvData.CurrentRow.Cells["gmbr_presentase"].Value = 0;
            }
            else
            {
                gvData.CurrentRow.Cells["gmbr_presentase"].Value = ModUtils.GetFieldForNum(gvData.CurrentRow.Cells["gmbr_jml_benar"].Value) / ModUtils.GetFieldForNum(gvData.CurrentRow.Cells["gmbr_jml_soal"].Value) * 100;
            }

            if (ModUtils.GetFieldForInt(gvData.CurrentRow.Cells["pjml_jml_soal"].Value) == 0
                || ModUtils.GetFieldForInt(gvData.CurrentRow.Cells["pjml_jml_benar"].Value) == 0)
            {
                gvData.CurrentRow.Cells["pjml_presentase"].Value = 0;
            }
            else
            {
                gvData.CurrentRow.Cells["pjml_presentase"].Value = ModUtils.GetFieldForNum(gvData.CurrentRow.Cells["pjml_jml_benar"].Value) / ModUtils.GetFieldForNum(gvData.CurrentRow.Cells["pjml_jml_soal"].Value) * 100;
            }

            if (ModUtils.GetFieldForInt(gvData.CurrentRow.Cells["math_jml_soal"].Value) == 0
                || ModUtils.GetFieldForInt(gvData.CurrentRow.Cells["math_jml_benar"].Value) == 0)
            {
                gvData.CurrentRow.Cells["math_presentase"].Value = 0;
            }
            else
            {
                gvData.CurrentRow.Cells["math_presentase"].Value = ModUtils.GetFieldForNum(gvData.CurrentRow.Cells["math_jml_benar"].Value) / ModUtils.GetFieldForNum(gvData.CurrentRow.Cells["math_jml_soal"].Value) * 100;
            }

            if (ModUtils.GetFieldForInt(gvData.CurrentRow.Cells["ktlt_jml_soal"].Value) == 0
                || ModUtils.GetFieldForInt(gvData.CurrentRow.Cells["ktlt_jml_benar"].Value) == 0)
            {
                gvData.CurrentRow.Cells["ktlt_presentase"].Value = 0;
            }
            else
            {
                gvData.CurrentRow.Cells["ktlt_presentase"].Value = ModUtils.GetFieldForNum(gvData.CurrentRow.Cells["ktlt_jml_benar"].Value) / ModUtils.GetFieldForNum(gvData.CurrentRow.Cells["ktlt_jml_soal"].Value) * 100;
            }
            // Cleared only after all five groups are written, so the nested events from those
            // writes are ignored.
            isCellChanging = false;
        }

        /// <summary>
        /// Paints the name cell of edited rows. The style is set on the cell itself, so it stays
        /// until a new search rebinds the grid.
        /// </summary>
        private void gvData_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0) return;
            // Reads is_edit as text. Rows loaded with "Y" are highlighted too, not only rows
            // edited here.
            if (gvData.Rows[e.RowIndex].Cells["is_edit"].Value.ToString() == "Y")
            {
                gvData.Rows[e.RowIndex].Cells["emp_name"].Style.BackColor = System.Drawing.Color.GreenYellow;
            }
        }

        /// <summary>
        /// Builds one NilaiSiswa per row of dtPretest whose is_edit is not "N". Each has today's
        /// date as the test date and five PretestNilai entries, one per group code. The casts unbox
        /// the values, so emp_id must be a long and the counts must be non-null ints, or the cast
        /// throws.
        /// </summary>
        private void PopulateNilai()
        {
            listSiswa = new List<NilaiSiswa>();
            NilaiSiswa nilaiS;

            // Before any search, the list stays empty and a save sends nothing.
            if (dtPretest == null) { return; }

            foreach (DataRow row in dtPretest.Rows)
            {
                if (row["is_edit"].ToString() == "N") { continue; }

                nilaiS = new NilaiSiswa();
                nilaiS.empId = (long) row["emp_id"];
                nilaiS.testDate = DateTime.Now.Date.ToString("yyyy-MM-dd");

                nilaiS.nilai = new List<PretestNilai>();
                // salah is recomputed as soal minus benar, not read from the grid. The percentage
                // is truncated to an int: 2 of 3 gives 66.67, stored as 66.
                nilaiS.nilai.Add(new PretestNilai { testTypeCode = "JPNG", jmlSoal = (int) row["jpng_jml_soal"], benar = (int) row["jpng_jml_benar"], salah = (int) row["jpng_jml_soal"] - (int) row["jpng_jml_benar"], presentase = (int) GetPresentaseValue((int) row["jpng_jml_soal"], (int) row["jpng_jml_benar"])});
                nilaiS.nilai.Add(new PretestNilai { testTypeCode = "GMBR", jmlSoal = (int) row["gmbr_jml_soal"], benar = (int) row["gmbr_jml_benar"], salah = (int) row["gmbr_jml_soal"] - (int) row["gmbr_jml_benar"], presentase = (int) GetPresentaseValue((int) row["gmbr_jml_soal"], (int) row["gmbr_jml_benar"])});
                nilaiS.nilai.Add(new PretestNilai { testTypeCode = "PJML", jmlSoal = (int) row["pjml_jml_soal"], benar = (int) row["pjml_jml_benar"], salah = (int) row["pjml_jml_soal"] - (int) row["pjml_jml_benar"], presentase = (int) GetPresentaseValue((int) row["pjml_jml_soal"], (int) row["pjml_jml_benar"])});
                nilaiS.nilai.Add(new PretestNilai { testTypeCode = "MATH", jmlSoal = (int) row["math_jml_soal"], benar = (int) row["math_jml_benar"], salah = (int) row["math_jml_soal"] - (int) row["math_jml_benar"], presentase = (int) GetPresentaseValue((int) row["math_jml_soal"], (int) row["math_jml_benar"])});
                nilaiS.nilai.Add(new PretestNilai { testTypeCode = "KTLT", jmlSoal = (int) row["ktlt_jml_soal"], benar = (int) row["ktlt_jml_benar"], salah = (int) row["ktlt_jml_soal"] - (int) row["ktlt_jml_benar"], presentase = (int) GetPresentaseValue((int) row["ktlt_jml_soal"], (int) row["ktlt_jml_benar"])});

                listSiswa.Add(nilaiS);
            }
        }

        /// <summary>
        /// Same rule as the grid: a zero count or zero correct answers gives 0, otherwise the exact
        /// ratio times 100. Rounding is left to the caller.
        /// </summary>
        private double GetPresentaseValue(int jmlSoal, int jmlBenar)
        {
            if (jmlBenar == 0 || jmlSoal == 0)
            {
                return 0;
            }

            return ((double) jmlBenar / (double) jmlSoal) * 100;
        }

        /// <summary>
        /// Asks for confirmation, rebuilds listSiswa and saves each student with its own
        /// EmpSetupDataService call, one after another.
        /// </summary>
        private void tbSave_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Data nilai pretest akan disimpan, Anda Yakin ?","Konfirmasi", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel) 
            {
                return;
            }

            PopulateNilai();
            this.Cursor = Cursors.AppStarting;
            foreach (var row in listSiswa)
            {
                setupSrv = new EmpSetupDataService();
                setupSrv.PretestNilaiSaveUpdate(row);
                setupSrv = null;
            }
            this.Cursor = Cursors.Default;
            MessageBox.Show("Nilai pretest berhasil disimpan", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Repeats the search with the current filter values, so the grid reloads from the
            // database after the save.
            btnCari_Click(sender, e);            
        }

        /// <summary>
        /// Keeps the pickers usable only while the date filter is on, which is also the only time
        /// btnCari_Click reads them.
        /// </summary>
        private void chkTglInput_CheckedChanged(object sender, EventArgs e)
        {
            dtpInputAwal.Enabled = chkTglInput.Checked;
            dtpInputAkhir.Enabled = chkTglInput.Checked;
        }

        /// <summary>
        /// Needs a prior search with at least one row. The table passed to CreateExcelHelper is the
        /// bound one, so unsaved grid edits are exported too.
        /// </summary>
        private void tbExport_Click(object sender, EventArgs e)
        {
            if (dtPretest == null)
            {
                MessageBox.Show("tidak ada data !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (dtPretest.Rows.Count == 0)
            {
                MessageBox.Show("tidak ada data !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (MessageBox.Show("Data akan di export excel, anda yakin ?", "Konfirmasi", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel) 
            {
                return;
            }
            
            this.Cursor = Cursors.AppStarting;
            var ce = new CreateExcelHelper { dtPretest = dtPretest };
            ce.BuildExcelData();
            this.Cursor = Cursors.Default;
            MessageBox.Show("Data berhasil di export", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


    }
}
