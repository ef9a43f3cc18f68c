/*
 * Lists student biodata records in a grid and runs add, edit, delete, order-assignment and trainee
 * actions on them. The grid is bound to the shared table dtSiswa, which only LoadDataSiswa and
 * btnCari_Click replace. Ticking the cek column selects rows, and tbAssignOrder_Click and
 * tbTrainee_Click read those ticks from dtSiswa rather than from the grid cells. Each action opens
 * a dialog or creates a service object for that call only, then reloads the grid so it shows the
 * stored data. Reloading builds a new table, so every tick made before it is lost.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using ERPService.Entity;
using ERPService.Service;
using ControlLibs.Utils;

namespace ERPView.Master
{
    public class ModMasterEmpBiodata : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolButton;
        private System.Windows.Forms.ToolStripButton tbAddNew;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tbEdit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tbDelete;
        private ControlLibs.Tombol.PanelGroup panelGroup1;
        private System.Windows.Forms.Panel pnMain;
        private System.Windows.Forms.DataGridView gvData;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tbRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tbFilter;
        private System.Windows.Forms.Panel pnFilter;
        private System.Windows.Forms.Button btnCari;
        private System.Windows.Forms.TextBox txtNamaSiswa;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCloseFilter;
        private System.Windows.Forms.FlowLayoutPanel pnFlowFilter;
        private System.Windows.Forms.CheckBox chkTglInput;
        private System.Windows.Forms.DateTimePicker dtpInputAwal;
        private System.Windows.Forms.CheckBox chkUsia;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtpInputAkhir;
        private System.Windows.Forms.TextBox txtAlamat;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown txtAgeAkhir;
        private System.Windows.Forms.NumericUpDown txtAgeAwal;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbStatusSiswa;
        private System.Windows.Forms.ToolStripButton tbAssignOrder;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton tbTrainee;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;

        /// <summary>
        /// Taken from the control's Tag when the control loads.
        /// </summary>
        AccessControl acl;
        /// <summary>
        /// A new instance is created for each call and set back to null straight after it.
        /// </summary>
        EmpSetupDataService setupSrv;
        EmpKatalogService katalogSrv;
        /// <summary>
        /// The table currently shown in gvData. LoadDataSiswa and btnCari_Click both replace it,
        /// and the tick-reading actions walk its rows.
        /// </summary>
        DataTable dtSiswa;

        /// <summary>
        /// Each row holds a column name, a header text and a width for GridStyle.SetStyleGrid. Both
        /// loaders also look up every listed name with the grid's column indexer and set ReadOnly
        /// on it. That indexer returns null for an unknown name, so each name must be a column of
        /// the loaded table, or setting ReadOnly throws.
        /// </summary>
        object[,] fidArray = new object[,]{
            {"cek", "",  30 },
            {"emp_id", "ID",  0 },
            {"emp_name", "NAMA", 150 },
            {"address_line", "ALAMAT", 300 },
            {"tgl_input", "TGL.INPUT", 100 },
            {"status_desc", "STATUS SISWA", 150},
            {"no_hp", "NO HP", 100 },
            {"nama_lpk", "ASAL LPK", 100   },
            {"birth_place", "TEMPAT LAHIR", 100},
            {"dob" , "TGL.LAHIR", 100},
            {"umur" , "USIA", 100},
            {"sex" , "JK", 50},
            {"agama_desc_indo" , "AGAMA", 100},
            {"pddk_desc_indo" , "PENDIDIKAN TERAKHIR", 150},
            {"tahun_seleksi" , "Tahun Seleksi", 100},
        };

        public ModMasterEmpBiodata()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModMasterEmpBiodata));
            this.toolButton = new System.Windows.Forms.ToolStrip();
            this.tbAddNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbEdit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tbAssignOrder = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tbTrainee = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tbRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tbFilter = new System.Windows.Forms.ToolStripButton();
            this.panelGroup1 = new ControlLibs.Tombol.PanelGroup();
            this.pnMain = new System.Windows.Forms.Panel();
            this.gvData = new System.Windows.Forms.DataGridView();
            this.pnFilter = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbStatusSiswa = new System.Windows.Forms.ComboBox();
            this.txtAlamat = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAgeAkhir = new System.Windows.Forms.NumericUpDown();
            this.txtAgeAwal = new System.Windows.Forms.NumericUpDown();
            this.chkUsia = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpInputAkhir = new System.Windows.Forms.DateTimePicker();
            this.dtpInputAwal = new System.Windows.Forms.DateTimePicker();
            this.chkTglInput = new System.Windows.Forms.CheckBox();
            this.pnFlowFilter = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCloseFilter = new System.Windows.Forms.Button();
            this.txtNamaSiswa = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCari = new System.Windows.Forms.Button();
            this.toolButton.SuspendLayout();
            this.pnMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).BeginInit();
            this.pnFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAgeAkhir)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAgeAwal)).BeginInit();
            this.pnFlowFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolButton
            // 
            this.toolButton.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolButton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbAddNew,
            this.toolStripSeparator1,
            this.tbEdit,
            this.toolStripSeparator2,
            this.tbDelete,
            this.toolStripSeparator3,
            this.tbAssignOrder,
            this.toolStripSeparator4,
            this.tbTrainee,
            this.toolStripSeparator5,
            this.tbRefresh,
            this.toolStripSeparator6,
            this.tbFilter});
            this.toolButton.Location = new System.Drawing.Point(0, 40);
            this.toolButton.Name = "toolButton";
            this.toolButton.Size = new System.Drawing.Size(923, 38);
            this.toolButton.TabIndex = 13;
            this.toolButton.Text = "toolStrip1";
            // 
            // tbAddNew
            // 
            this.tbAddNew.Image = ((System.Drawing.Image)(resources.GetObject("tbAddNew.Image")));
            this.tbAddNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbAddNew.Name = "tbAddNew";
            this.tbAddNew.Size = new System.Drawing.Size(54, 35);
            this.tbAddNew.Text = "Tambah";
            this.tbAddNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbAddNew.Click += new System.EventHandler(this.tbAddNew_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 38);
            // 
            // tbEdit
            // 
            this.tbEdit.Image = ((System.Drawing.Image)(resources.GetObject("tbEdit.Image")));
            this.tbEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbEdit.Name = "tbEdit";
            this.tbEdit.Size = new System.Drawing.Size(31, 35);
            this.tbEdit.Text = "Edit";
            this.tbEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbEdit.Click += new System.EventHandler(this.tbEdit_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 38);
            // 
            // tbDelete
            // 
            this.tbDelete.Image = ((System.Drawing.Image)(resources.GetObject("tbDelete.Image")));
            this.tbDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbDelete.Name = "tbDelete";
            this.tbDelete.Size = new System.Drawing.Size(44, 35);
            this.tbDelete.Text = "Delete";
            this.tbDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbDelete.Click += new System.EventHandler(this.tbDelete_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 38);
            // 
            // tbAssignOrder
            // 
            this.tbAssignOrder.Image = ((System.Drawing.Image)(resources.GetObject("tbAssignOrder.Image")));
            this.tbAssignOrder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbAssignOrder.Name = "tbAssignOrder";
            this.tbAssignOrder.Size = new System.Drawing.Size(41, 35);
            this.tbAssignOrder.Text = "Order";
            this.tbAssignOrder.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbAssignOrder.Click += new System.EventHandler(this.tbAssignOrder_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 38);
            // 
            // tbTrainee
            // 
            this.tbTrainee.Image = ((System.Drawing.Image)(resources.GetObject("tbTrainee.Image")));
            this.tbTrainee.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbTrainee.Name = "tbTrainee";
            this.tbTrainee.Size = new System.Drawing.Size(49, 35);
            this.tbTrainee.Text = "Trainee";
            this.tbTrainee.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbTrainee.Click += new System.EventHandler(this.tbTrainee_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 38);
            // 
            // tbRefresh
            // 
            this.tbRefresh.Image = ((System.Drawing.Image)(resources.GetObject("tbRefresh.Image")));
            this.tbRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbRefresh.Name = "tbRefresh";
            this.tbRefresh.Size = new System.Drawing.Size(50, 35);
            this.tbRefresh.Text = "Refresh";
            this.tbRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbRefresh.Click += new System.EventHandler(this.tbRefresh_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 38);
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
            // panelGroup1
            // 
            this.panelGroup1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelGroup1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGroup1.Location = new System.Drawing.Point(0, 0);
            this.panelGroup1.Name = "panelGroup1";
            this.panelGroup1.Size = new System.Drawing.Size(923, 40);
            this.panelGroup1.TabIndex = 12;
            this.panelGroup1.TitleGroup = "Master Biodata Siswa";
            // 
            // pnMain
            // 
            this.pnMain.Controls.Add(this.gvData);
            this.pnMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnMain.Location = new System.Drawing.Point(250, 78);
            this.pnMain.Name = "pnMain";
            this.pnMain.Padding = new System.Windows.Forms.Padding(3);
            this.pnMain.Size = new System.Drawing.Size(673, 446);
            this.pnMain.TabIndex = 14;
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
            this.gvData.Size = new System.Drawing.Size(667, 440);
            this.gvData.TabIndex = 0;
            this.gvData.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvData_CellValueChanged);
            this.gvData.CurrentCellDirtyStateChanged += new System.EventHandler(this.gvData_CurrentCellDirtyStateChanged);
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
            this.pnFilter.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnFilter.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnFilter.Location = new System.Drawing.Point(0, 78);
            this.pnFilter.Name = "pnFilter";
            this.pnFilter.Size = new System.Drawing.Size(250, 446);
            this.pnFilter.TabIndex = 15;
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
            this.cmbStatusSiswa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatusSiswa.FormattingEnabled = true;
            this.cmbStatusSiswa.Location = new System.Drawing.Point(10, 171);
            this.cmbStatusSiswa.Name = "cmbStatusSiswa";
            this.cmbStatusSiswa.Size = new System.Drawing.Size(223, 23);
            this.cmbStatusSiswa.TabIndex = 15;
            // 
            // txtAlamat
            // 
            this.txtAlamat.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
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
            this.chkUsia.CheckedChanged += new System.EventHandler(this.chkUsia_CheckedChanged);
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
            this.dtpInputAkhir.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpInputAkhir.Location = new System.Drawing.Point(136, 233);
            this.dtpInputAkhir.Name = "dtpInputAkhir";
            this.dtpInputAkhir.Size = new System.Drawing.Size(97, 23);
            this.dtpInputAkhir.TabIndex = 7;
            // 
            // dtpInputAwal
            // 
            this.dtpInputAwal.CustomFormat = "dd/MM/yyyy";
            this.dtpInputAwal.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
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
            this.btnCari.Location = new System.Drawing.Point(15, 343);
            this.btnCari.Name = "btnCari";
            this.btnCari.Size = new System.Drawing.Size(75, 23);
            this.btnCari.TabIndex = 0;
            this.btnCari.Text = "Cari";
            this.btnCari.UseVisualStyleBackColor = true;
            this.btnCari.Click += new System.EventHandler(this.btnCari_Click);
            // 
            // ModMasterEmpBiodata
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnMain);
            this.Controls.Add(this.pnFilter);
            this.Controls.Add(this.toolButton);
            this.Controls.Add(this.panelGroup1);
            this.Name = "ModMasterEmpBiodata";
            this.Size = new System.Drawing.Size(923, 524);
            this.Load += new System.EventHandler(this.ModMasterEmpBiodata_Load);
            this.toolButton.ResumeLayout(false);
            this.toolButton.PerformLayout();
            this.pnMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).EndInit();
            this.pnFilter.ResumeLayout(false);
            this.pnFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAgeAkhir)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAgeAwal)).EndInit();
            this.pnFlowFilter.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void ModMasterEmpBiodata_Load(object sender, EventArgs e)
        {
            // The cast throws if Tag holds anything other than an AccessControl; a null Tag gives
            // a null acl.
            acl = (AccessControl)this.Tag;
            ModUtils.SetToolBarMenuStyle(toolButton);
            tbAddNew.Image = MyResource.GetImageByName("add_new");
            tbEdit.Image = MyResource.GetImageByName("edit");
            tbDelete.Image = MyResource.GetImageByName("trash");
            tbRefresh.Image = MyResource.GetImageByName("refresh");
            tbFilter.Image = MyResource.GetImageByName("search");
            tbAssignOrder.Image = MyResource.GetImageByName("approve");
            tbTrainee.Image = MyResource.GetImageByName("calendar");
            
            // The grid is filled before the filter controls get their defaults, so the first load
            // ignores the filter and uses BiodataSiswaList.
            LoadDataSiswa();

            // A width of 0 hides the filter panel. tbFilter_Click opens it at 280 and
            // btnCloseFilter_Click closes it again.
            pnFilter.Width = 0;
            dtpInputAwal.Enabled = false;
            dtpInputAkhir.Enabled = false;
            txtAgeAwal.Enabled = false;
            txtAgeAkhir.Enabled = false;
            // Default age range of 20 to 35, used only once chkUsia is ticked.
            txtAgeAwal.Value = 20;
            txtAgeAkhir.Value = 35;
            ERPView.Utils.UIHelper.SetComboData(cmbStatusSiswa, "v_status_siswa_sort");
            cmbStatusSiswa.ValueMember = "status_code";
            cmbStatusSiswa.DisplayMember = "status_desc";
        }

        /// <summary>
        /// Fills the grid with the full list. Because dtSiswa is replaced, any rows ticked before
        /// the reload are cleared.
        /// </summary>
        void LoadDataSiswa()
        {
            setupSrv = new EmpSetupDataService();
            dtSiswa = setupSrv.BiodataSiswaList();
            setupSrv = null;
            
            gvData.DataSource = dtSiswa;
            // A frozen column in WinForms also freezes the columns to its left. Which data column
            // sits at index 1 depends on the column order of the table.
            gvData.Columns[1].Frozen = true;
            GridStyle.SetStyleGrid(gvData, dtSiswa, fidArray);
            
            for (int i = 0; i < fidArray.GetLength(0); i++)
            {
                gvData.Columns[fidArray[i, 0].ToString()].ReadOnly = true;
            }
            // Only the tick column stays editable, because every fidArray column, including cek,
            // was made read-only just above.
            gvData.Columns["cek"].ReadOnly = false;
        }

        private void tbAddNew_Click(object sender, EventArgs e)
        {
            DlgEmpBiodataAddUpdate dlg = new DlgEmpBiodataAddUpdate();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The grid is reloaded only when the dialog returns OK.
                this.tbRefresh_Click(sender, e);
            }
            dlg.Dispose();
            dlg = null;
        }

        private void tbRefresh_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.AppStarting;
            LoadDataSiswa();
            this.Cursor = Cursors.Default;
        }

        private void tbEdit_Click(object sender, EventArgs e)
        {
            // CurrentRow is checked first so the user gets a warning. An unbound or empty table
            // then exits without any message.
            if (gvData.CurrentRow == null)
            {
                MessageBox.Show("Pilih data siswa !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (gvData.DataSource == null)
                return;
            if (dtSiswa.Rows.Count == 0)
                return;

            long empId = ModUtils.GetFieldForLong(gvData.CurrentRow.Cells["emp_id"].Value);

            DlgEmpBiodataAddUpdate dlg = new DlgEmpBiodataAddUpdate();
            // The dialog gets only the id. Passing an EmpPerson puts it in edit mode, while
            // tbAddNew_Click leaves emp unset.
            dlg.emp = new EmpPerson() { EmpId = empId };
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.tbRefresh_Click(sender, e);
            }
            dlg.Dispose();
            dlg = null;
        }

        private void tbDelete_Click(object sender, EventArgs e)
        {
            if (gvData.CurrentRow == null)
            {
                MessageBox.Show("Pilih data siswa yang akan dihapus!", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (gvData.DataSource == null)
                return;
            if (dtSiswa.Rows.Count == 0)
                return;

            long empId = ModUtils.GetFieldForLong(gvData.CurrentRow.Cells["emp_id"].Value);
            string empName = gvData.CurrentRow.Cells["emp_name"].Value.ToString();

            // Choosing Cancel leaves the record untouched. Choosing OK deletes it without checking
            // the service result.
            if (MessageBox.Show(string.Format("siswa : '{0}' akan dihapus, Anda Yakin ?", empName),
                "Konfirmasi", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                return;
            }

            this.Cursor = Cursors.AppStarting;
            setupSrv = new EmpSetupDataService();
            setupSrv.EmployeeDataDelete(empId);
            setupSrv = null;
            // Reloading clears all ticks before the success message appears.
            this.tbRefresh_Click(sender, e);
            this.Cursor = Cursors.Default;
            MessageBox.Show("Data siswa berhasil dihapus!", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void tbAssignOrder_Click(object sender, EventArgs e)
        {
            ControlLibs.Utils.DlgLookUp dlg = new ControlLibs.Utils.DlgLookUp();
            katalogSrv = new EmpKatalogService();
            // The lookup lists company orders. Its row for order_id supplies the id that is parsed
            // below.
            dlg.dt = katalogSrv.execSqlTableOrView("v_order_company_list");
            katalogSrv = null;

            dlg.FidArray = new object[,]{
                {"order_id", "Id",  0 },
                {"order_date", "Tgl Input",  100 },
                {"nama_company", "Perusahaan",  170 },
                {"emp_needs_count","Jml Siswa", 100},
                {"emp_count","Jml.Data", 100},
                {"comments","Keterangan",  0 }
            };
            dlg.Fields = new string[] { "order_id", "nama_company" };
            dlg.KeyField = "order_id";
            dlg.Width = 500;
            
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // long.Parse throws if order_id is empty or not numeric.
                string errMsg = this.AssignEmpToCompanyOrder(long.Parse(dlg.ReturnRow["order_id"].ToString()));
                if (errMsg != string.Empty)
                {
                    MessageBox.Show(errMsg, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dlg.Dispose();
                    dlg = null;
                    return;
                }
                else
                {
                    MessageBox.Show("Data siswa berhasil di proses", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Reloads through the filter query rather than the full list. It uses whatever
                    // values the filter controls hold, even when the panel is hidden.
                    this.btnCari_Click(sender, e);
                }
            }

            dlg.Dispose();
            dlg = null;
        }

        /// <summary>
        /// Adds one order item for each ticked row, stopping at the first error. Items added before
        /// that error are not undone. An empty string means success, which is also the result when
        /// no row is ticked. For example, with three ticked rows where the second fails, the first
        /// is added and the message names the second.
        /// </summary>
        private string AssignEmpToCompanyOrder(long orderId)
        {
            string errMsg = string.Empty;
            OrderCompanyItem item;
            // Mono's check box cell raises no CurrentCellDirtyStateChanged: the last tick is still an edit.
            gvData.EndEdit();
            setupSrv = new EmpSetupDataService();
            foreach (DataRow rw in this.dtSiswa.Rows)
            {
                if ((bool)rw["cek"])
                {
                    item = new OrderCompanyItem();
                    // This cast needs emp_id to be stored as Int64. The trainee action instead
                    // converts through ModUtils.GetFieldForLong.
                    item.empId = (long)rw["emp_id"];
                    item.orderId = orderId;
                    item.empStatusCode = "PRO";
                    errMsg = setupSrv.OrderCompanyItemAdd(item);
                    if (errMsg != string.Empty)
                    {
                        setupSrv = null;
                        return string.Format("Siswa: {0} tidak dapat diproses, {1}", rw["emp_name"].ToString(), errMsg);
                    }
                }
            }
            setupSrv = null;
            return errMsg;
        }

        private void tbTrainee_Click(object sender, EventArgs e)
        {
            DlgSetTraineeSiswa dlg = new DlgSetTraineeSiswa();
            List<CvPerson> cvPersonList = new List<CvPerson>();
            CvPerson cvPerson;
            // Commits a pending tick so it reaches dtSiswa before the rows are read.
            gvData.EndEdit();
            foreach (DataRow rw in dtSiswa.Rows)
            {
                // Casting cek to bool throws if a row holds DBNull there.
                if ((bool)rw["cek"])
                {
                    cvPerson = new CvPerson();
                    cvPerson.empId = ModUtils.GetFieldForLong(rw["emp_id"]);
                    cvPerson.namaSiswaIndo = rw["emp_name"].ToString();
                    cvPerson.addressLine = rw["address_line"].ToString();
                    cvPerson.usiaStr = rw["umur"].ToString();
                    cvPersonList.Add(cvPerson);
                }
            }
            // The list can be empty if nothing is ticked; the dialog still opens.
            dlg.traineeList = cvPersonList;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.tbRefresh_Click(sender, e);
            }
            dlg.Dispose();
        }

        private void tbFilter_Click(object sender, EventArgs e)
        {
            pnFilter.Width = 280;
        }

        private void btnCloseFilter_Click(object sender, EventArgs e)
        {
            pnFilter.Width = 0;
        }

        private void chkTglInput_CheckedChanged(object sender, EventArgs e)
        {
            // The date pickers can only be changed while their checkbox is ticked. btnCari_Click
            // reads the same checkbox to decide whether to add the date range.
            dtpInputAwal.Enabled = chkTglInput.Checked;
            dtpInputAkhir.Enabled = chkTglInput.Checked;
        }

        private void chkUsia_CheckedChanged(object sender, EventArgs e)
        {
            txtAgeAwal.Enabled = chkUsia.Checked;
            txtAgeAkhir.Enabled = chkUsia.Checked;
        }

        /// <summary>
        /// Doubles each backslash, then each single quote. For example, O'NEIL becomes O''NEIL and
        /// A\B becomes A\\B. Its input must not be null; callers pass trimmed text or a combo
        /// value.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Builds a view name plus a WHERE clause, appending only the conditions whose controls are
        /// set, and caps the result at 200 rows. For example, with name BUDI and age ticked at 20
        /// to 35, the text becomes: v_siswa_list WHERE emp_id &gt; 0 AND cancel_date IS NULL AND
        /// emp_name LIKE '%BUDI%' AND umur_tahun BETWEEN 20 AND 35 LIMIT 200.
        /// </summary>
        private void btnCari_Click(object sender, EventArgs e)
        {
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("v_siswa_list");
            sbSql.Append(" WHERE emp_id > 0 AND cancel_date IS NULL");

            if (txtNamaSiswa.Text.Trim() != string.Empty)
            {
                sbSql.Append(string.Format(" AND emp_name LIKE '%{0}%'", EscapeSqlLiteral(txtNamaSiswa.Text.Trim())));
            }
            if (txtAlamat.Text.Trim() != string.Empty)
            {
                sbSql.Append(string.Format(" AND address_line LIKE '%{0}%'", EscapeSqlLiteral(txtAlamat.Text.Trim())));
            }
            if (chkTglInput.Checked)
            {
                // Both dates are written as yyyy-MM-dd with no time part, whatever the pickers'
                // dd/MM/yyyy display.
                sbSql.Append(string.Format(" AND create_date BETWEEN '{0}' AND '{1}'",
                    dtpInputAwal.Value.ToString("yyyy-MM-dd"), dtpInputAkhir.Value.ToString("yyyy-MM-dd")));
            }

            if (chkUsia.Checked)
            {
                sbSql.Append(string.Format(" AND umur_tahun BETWEEN {0} AND {1}",
                    txtAgeAwal.Value, txtAgeAkhir.Value));
            }
            // The first combo entry adds no status condition; only later entries filter by
            // status_code.
            if (cmbStatusSiswa.SelectedIndex > 0)
            {
                sbSql.Append(string.Format(" AND status_code='{0}'", EscapeSqlLiteral(cmbStatusSiswa.SelectedValue.ToString())));                
            }
            sbSql.Append(" LIMIT 200");

            this.Cursor = Cursors.AppStarting;
            katalogSrv = new EmpKatalogService();
            // The finished text passes through StringUtils.CleanSQLInjectStr before
            // execSqlTableOrView runs it.
            dtSiswa = katalogSrv.execSqlTableOrView(ERPView.Utils.StringUtils.CleanSQLInjectStr(sbSql.ToString()));
            katalogSrv = null;
            this.Cursor = Cursors.Default;
            gvData.DataSource = dtSiswa;
            gvData.Columns[1].Frozen = true;            
            GridStyle.SetStyleGrid(gvData, dtSiswa, fidArray);
            // As after the first load, only the tick column can be edited.
            for (int i = 0; i < fidArray.GetLength(0); i++)
            {
                gvData.Columns[fidArray[i, 0].ToString()].ReadOnly = true;
            }
            gvData.Columns["cek"].ReadOnly = false;
        }

        private void gvData_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (gvData.DataSource == null)
                return;
            if (gvData.RowCount == 0)
                return;
            if (gvData.CurrentRow == null)
                return;
        }

        /// <summary>
        /// A checkbox edit stays pending until the cell loses focus. Ending it here writes each
        /// tick to dtSiswa at once and raises CellValueChanged.
        /// </summary>
        private void gvData_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (gvData.CurrentCell is DataGridViewCheckBoxCell)
            {
                gvData.EndEdit();
            }
        }

    }
}
