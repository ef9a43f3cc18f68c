/*
 * Lists goods returns for either sales or purchases and exports them to Excel. The Load handler
 * picks the return type from the parent's menu caption. The view button builds an extra SQL
 * filter, fetches a DataTable through ReturService and binds it to the grid through one shared
 * DataView. The add and detail buttons open modal dialogs. Export re-runs the view query and
 * writes the rows into a new Excel workbook through Office interop. dtRetur is shared state:
 * detail and export work on whatever the last view loaded.
 */
using System;
using System.Windows.Forms;
using ERPService.Entity;
using ERPService.Service;
using System.Globalization;
using System.Text;
using ERPView.Utils;
using ControlLibs.Utils;
using Microsoft.Office.Interop.Excel;

namespace ERPView.Trans
{
    public class ModReturBarang : UserControl
    {
        AccessControl acl;
        MenuData mData;
        /// <summary>
        /// Holds "JUAL" or "BELI" once Load has run and stays empty before then. It chooses both
        /// the service query and the faktur column the filter uses.
        /// </summary>
        string RETUR_TYPE = string.Empty;
        /// <summary>
        /// The Indonesian culture supplies the month names in the export's period line.
        /// </summary>
        CultureInfo culture = CultureInfo.CreateSpecificCulture("id-ID");

        public ModReturBarang()
        {
            InitializeComponent();
        }

        SaleService _saleSrv;
        ReturService _returSrv;
        System.Data.DataTable dtRetur;
        /// <summary>
        /// Created once; each view only swaps its Table, so the grid keeps binding to the same
        /// DataView object.
        /// </summary>
        System.Data.DataView dvRetur = new System.Data.DataView();

        /// <summary>
        /// Each row pairs a result column with a grid caption and a width for
        /// GridStyle.SetStyleGrid. The id columns get width 0, yet tbDetail still reads retur_id
        /// and trans_ref_id from the row cells.
        /// </summary>
        object[,] fidArray = new object[,]
         {
             { "retur_id", "Id", 0 },
             { "retur_no", "No Retur", 120 },
             { "retur_type_code", "Jenis Retur", 120 },
             { "faktur_no", "No Faktur", 150 },
             { "trans_ref_id", "Ref ID", 0 },
             { "retur_date", "Tgl Retur", 100 },
             { "customer_name", "Nama Pelanggan", 150, },
             { "total_hpp", "Total Retur", 100 },
         };

        private void ModReturBarang_Load(object sender, EventArgs e)
        {
            // The host must put an AccessControl in Tag and a MenuData in the parent's Tag. A
            // wrong type throws InvalidCastException, and a missing parent or menu data fails with
            // NullReferenceException.
            acl = (AccessControl)Tag;
            mData = (MenuData)Parent.Tag;
            PanelTitle.TitleGroup = mData.Caption;
            // The match is case-sensitive and any other caption falls to BELI. For example, a
            // caption such as "Retur Penjualan" contains "jual" and gives JUAL.
            RETUR_TYPE = mData.Caption.Contains("jual") ? "JUAL" : "BELI";
            ModUtils.SetToolBarMenuStyle(toolButton);
            tbAddNew.Image = MyResource.GetImageByName("add_new");
            tbDetail.Image = MyResource.GetImageByName("edit");
            tbExportExl.Image = MyResource.GetImageByName("excel");
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            // Collects extra AND clauses for the service's query. It stays empty when no filter is
            // set.
            StringBuilder JSQL = new StringBuilder();
            if (chkTanggal.Checked) {
                JSQL.Append(string.Format(@"
                AND rm.retur_date BETWEEN 
                    to_timestamp('{0}', 'YYYY-MM-DD') AND to_timestamp('{1}', 'YYYY-MM-DD') 
                ", dtpAwal.Value.ToString("yyyy-MM-dd"), dtpAkhir.Value.ToString("yyyy-MM-dd")));
            }

            // The clause refers to parameter @2, whose value is the third argument passed below.
            // The table alias depends on the return type.
            if (txtFilterNoFaktur.Text.Trim() != string.Empty)
            {
                if (RETUR_TYPE == "JUAL")
                    JSQL.Append(" AND sl.sale_no LIKE @2");

                if (RETUR_TYPE == "BELI")
                    JSQL.Append(" AND pc.purchase_no LIKE @2");
            }

            Cursor = Cursors.AppStarting;
            _returSrv = new ReturService();
            // Only a leading wildcard is added, so typing "001" matches faktur numbers that end in
            // 001. The textbox forces upper case. With an empty box the value is just "%", but no
            // clause uses it.
            dtRetur = _returSrv.ReturListFilter(JSQL.ToString(), RETUR_TYPE, "%" + txtFilterNoFaktur.Text.Trim());
            _returSrv = null;
            Cursor = Cursors.Default;

            dvRetur.Table = dtRetur;
            gvData.DataSource = dvRetur;
            GridStyle.SetStyleGrid(gvData, dtRetur, fidArray);
            // The message comes after binding, so an empty result also clears the grid.
            if (dtRetur.Rows.Count == 0)
                MessageBox.Show("Data tidak ditemukan !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Opens the add dialog modally with the current return type. The grid is not reloaded when
        /// it closes.
        /// </summary>
        private void tbAddNew_Click(object sender, EventArgs e)
        {
            DlgReturBarangAdd dlg = new DlgReturBarangAdd();
            dlg.ReturType = RETUR_TYPE;
            dlg.ShowDialog();
            dlg.Dispose();
            dlg = null;
        }

        private void tbDetail_Click(object sender, EventArgs e)
        {
            if (gvData.DataSource == null) return;
            // Needs a view to have run first; dtRetur is only set by btnView_Click.
            if (dtRetur.Rows.Count == 0) return;
            if (gvData.CurrentRow == null)
            {
                MessageBox.Show("Pilih data retur !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Purchase returns leave silently; only JUAL rows reach the items dialog.
            if (gvData.CurrentRow.Cells["retur_type_code"].Value.ToString() == "BELI") return;

            DlgReturItems dlg = new DlgReturItems();
            // Builds a minimal ReturMaster from the selected row's cells through the ModUtils
            // converters.
            dlg.returMs = new ReturMaster();
            dlg.returMs.ReturId = ModUtils.GetFieldForLong(gvData.CurrentRow.Cells["retur_id"].Value);
            dlg.returMs.TransRefId = ModUtils.GetFieldForLong(gvData.CurrentRow.Cells["trans_ref_id"].Value);
            dlg.returMs.InvoiceNo = ModUtils.GetFieldForString(gvData.CurrentRow.Cells["faktur_no"].Value);
            dlg.returMs.ReturDate = ModUtils.GetFieldForString(gvData.CurrentRow.Cells["retur_date"].Value);
            dlg.ShowDialog();
            dlg.Dispose();
            dlg = null;
        }

        private void tbExportExl_Click(object sender, EventArgs e)
        {
            // Re-running the view makes the export match the current filters. An empty result
            // therefore shows the "not found" message first, then this one.
            btnView_Click(sender, e);
            if (dtRetur.Rows.Count == 0)
            {
                MessageBox.Show("Tidak ada data yang akan di export Excel !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (MessageBox.Show("Export Excel ?", "Konfirmasi", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) 
                == DialogResult.Cancel )
                return;

            Cursor = Cursors.AppStarting;
            // Each row holds the result column, the Excel header, the column width and the
            // alignment code (L, C or R).
            object[,] arrRpt = new object[,]
            {
                { "retur_no", "NO.RETUR", 12, "L" },
                { "retur_type_code", "JENIS RETUR", 10, "L" },
                { "faktur_no", "NO.FAKTUR", 20, "L" },
                { "retur_date", "TGL.RETUR", 12, "L" },
                { "customer_name", "PELANGGAN", 15, "L" },
                { "total_hpp", "TOTAL RETUR", 14, "R" },
            };

            // Headers go on row 4. Data columns start at column 2 because column 1 holds the row
            // number.
            int baris = 4;
            int kolom = 2;

            Microsoft.Office.Interop.Excel.Application exlApp;
            
            // Starts a new Excel instance, so Excel must be installed. The workbook is left open
            // and visible for the user instead of being saved.
            exlApp = new Microsoft.Office.Interop.Excel.Application();

            //Add Workbook
            exlApp.Workbooks.Add(System.Reflection.Missing.Value);

            //JUDUL
            exlApp.Cells[1, 1] = "DAFTAR TRANSAKSI RETUR BARANG";
            // The period is always taken from the date pickers, even when chkTanggal is unchecked
            // and no date filter was applied.
            exlApp.Cells[2, 1] = string.Format("PERIODE: {0}  s/d  {1}",
                                    dtpAwal.Value.ToString("dd-MMM-yyyy", culture), dtpAkhir.Value.ToString("dd-MMM-yyyy", culture));
            exlApp.Range[exlApp.Cells[1, 1], exlApp.Cells[2, 1]].Font.Bold = true;
            exlApp.Range[exlApp.Cells[1, 1], exlApp.Cells[2, 1]].HorizontalAlignment = XlHAlign.xlHAlignLeft;


            //HEADER
            exlApp.Cells[baris, 1] = "NO.";
            exlApp.Cells[baris + 1, 1] = "1";// no.column. yg ini untuk fomatting nantinya
            exlApp.Range[exlApp.Cells[baris, 1], exlApp.Cells[baris + 1, 1]].HorizontalAlignment = XlHAlign.xlHAlignCenter;
            exlApp.Range[exlApp.Cells[baris, 1], exlApp.Cells[baris, 1]].ColumnWidth = 8;

            for (int a = 0; a < arrRpt.GetLength(0); a++)
            {
                exlApp.Cells[baris, kolom + a] = arrRpt[a, 1].ToString();
                exlApp.Range[exlApp.Cells[baris, kolom + a], exlApp.Cells[baris, kolom + a]].ColumnWidth = (int)arrRpt[a, 2];
            }

            // Data rows start at row 5, directly under the headers.
            baris = baris + 1;

            //DATA
            for (int i = 0; i < dtRetur.Rows.Count; i++)
            {
                // Alignment comes from the fourth arrRpt field; any other code leaves Excel's
                // default alignment.
                for (int j = 0; j < arrRpt.GetLength(0); j++)
                {

                    exlApp.Cells[baris + i, 1] = i + 1;
                    exlApp.Range[exlApp.Cells[baris + i, 1], exlApp.Cells[baris + i, 1]].HorizontalAlignment = XlHAlign.xlHAlignCenter;

                    if (arrRpt[j, 3].ToString() == "L")
                        exlApp.Range[exlApp.Cells[baris + i, kolom + j], exlApp.Cells[baris + i, kolom + j]].HorizontalAlignment = XlHAlign.xlHAlignLeft;
                    else if (arrRpt[j, 3].ToString() == "C")
                        exlApp.Range[exlApp.Cells[baris + i, kolom + j], exlApp.Cells[baris + i, kolom + j]].HorizontalAlignment = XlHAlign.xlHAlignCenter;
                    else if (arrRpt[j, 3].ToString() == "R")
                        exlApp.Range[exlApp.Cells[baris + i, kolom + j], exlApp.Cells[baris + i, kolom + j]].HorizontalAlignment = XlHAlign.xlHAlignRight;


                    // Writes the raw DataRow value and lets Excel choose the cell type.
                    exlApp.Cells[baris + i, kolom + j] = dtRetur.Rows[i][arrRpt[j, 0].ToString()];
                }
            }

            // Column 7 is kolom 2 plus index 5 (total_hpp). The range runs from row 5 to Count+5;
            // for 3 rows that is rows 5 to 8. "Comma [0]" is Excel's built-in thousands-separator
            // style with no decimals.
            exlApp.Range[exlApp.Cells[5, 7], exlApp.Cells[dtRetur.Rows.Count + 5, 7]].Style = "Comma [0]";

            exlApp.Visible = true;
            Cursor = Cursors.Default;
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases designer components only on an explicit dispose, then defers to UserControl.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the filter panel docks left and the grid fills the rest. It wires the
        /// three toolbar and view click handlers and the Load event.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModReturBarang));
            this.gvData = new System.Windows.Forms.DataGridView();
            this.txtFilterNoFaktur = new System.Windows.Forms.TextBox();
            this.chkTanggal = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.tbDetail = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolButton = new System.Windows.Forms.ToolStrip();
            this.tbAddNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolTxtFilter = new System.Windows.Forms.ToolStripTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnView = new System.Windows.Forms.Button();
            this.dtpAkhir = new System.Windows.Forms.DateTimePicker();
            this.dtpAwal = new System.Windows.Forms.DateTimePicker();
            this.pnFilterDate = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pnMain = new System.Windows.Forms.Panel();
            this.PanelTitle = new ControlLibs.Tombol.PanelGroup();
            this.tbExportExl = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).BeginInit();
            this.panel1.SuspendLayout();
            this.toolButton.SuspendLayout();
            this.pnFilterDate.SuspendLayout();
            this.pnMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // gvData
            // 
            this.gvData.AllowUserToAddRows = false;
            this.gvData.AllowUserToDeleteRows = false;
            this.gvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvData.Location = new System.Drawing.Point(308, 3);
            this.gvData.Name = "gvData";
            this.gvData.ReadOnly = true;
            this.gvData.Size = new System.Drawing.Size(822, 642);
            this.gvData.TabIndex = 0;
            // 
            // txtFilterNoFaktur
            // 
            this.txtFilterNoFaktur.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFilterNoFaktur.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFilterNoFaktur.Location = new System.Drawing.Point(15, 124);
            this.txtFilterNoFaktur.Name = "txtFilterNoFaktur";
            this.txtFilterNoFaktur.Size = new System.Drawing.Size(273, 22);
            this.txtFilterNoFaktur.TabIndex = 7;
            // 
            // chkTanggal
            // 
            this.chkTanggal.AutoSize = true;
            this.chkTanggal.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkTanggal.Location = new System.Drawing.Point(15, 44);
            this.chkTanggal.Name = "chkTanggal";
            this.chkTanggal.Size = new System.Drawing.Size(81, 18);
            this.chkTanggal.TabIndex = 6;
            this.chkTanggal.Text = "Tgl Retur";
            this.chkTanggal.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Goldenrod;
            this.panel1.Controls.Add(this.label3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(305, 34);
            this.panel1.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.label3.Location = new System.Drawing.Point(12, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(108, 14);
            this.label3.TabIndex = 1;
            this.label3.Text = "Pencarian Data";
            // 
            // tbDetail
            // 
            this.tbDetail.Image = ((System.Drawing.Image)(resources.GetObject("tbDetail.Image")));
            this.tbDetail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbDetail.Name = "tbDetail";
            this.tbDetail.Size = new System.Drawing.Size(41, 35);
            this.tbDetail.Text = "Detail";
            this.tbDetail.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbDetail.Click += new System.EventHandler(this.tbDetail_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(39, 35);
            this.toolStripLabel1.Text = "Filter :";
            this.toolStripLabel1.Visible = false;
            // 
            // toolButton
            // 
            this.toolButton.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolButton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbAddNew,
            this.toolStripSeparator1,
            this.tbDetail,
            this.toolStripSeparator2,
            this.tbExportExl,
            this.toolStripSeparator3,
            this.toolStripLabel1,
            this.toolTxtFilter});
            this.toolButton.Location = new System.Drawing.Point(0, 40);
            this.toolButton.Name = "toolButton";
            this.toolButton.Size = new System.Drawing.Size(1133, 38);
            this.toolButton.TabIndex = 24;
            this.toolButton.Text = "toolStrip1";
            // 
            // tbAddNew
            // 
            this.tbAddNew.Image = ((System.Drawing.Image)(resources.GetObject("tbAddNew.Image")));
            this.tbAddNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbAddNew.Name = "tbAddNew";
            this.tbAddNew.Size = new System.Drawing.Size(53, 35);
            this.tbAddNew.Text = "Tambah";
            this.tbAddNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbAddNew.Click += new System.EventHandler(this.tbAddNew_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 38);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 38);
            // 
            // toolTxtFilter
            // 
            this.toolTxtFilter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolTxtFilter.Name = "toolTxtFilter";
            this.toolTxtFilter.Size = new System.Drawing.Size(200, 38);
            this.toolTxtFilter.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(137, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(27, 14);
            this.label2.TabIndex = 4;
            this.label2.Text = "s/d";
            // 
            // btnView
            // 
            this.btnView.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnView.Location = new System.Drawing.Point(15, 157);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(76, 24);
            this.btnView.TabIndex = 3;
            this.btnView.Text = "Tampil";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // dtpAkhir
            // 
            this.dtpAkhir.CustomFormat = "dd/MM/yyyy";
            this.dtpAkhir.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpAkhir.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpAkhir.Location = new System.Drawing.Point(170, 65);
            this.dtpAkhir.Name = "dtpAkhir";
            this.dtpAkhir.Size = new System.Drawing.Size(113, 22);
            this.dtpAkhir.TabIndex = 2;
            // 
            // dtpAwal
            // 
            this.dtpAwal.CustomFormat = "dd/MM/yyyy";
            this.dtpAwal.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpAwal.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpAwal.Location = new System.Drawing.Point(15, 65);
            this.dtpAwal.Name = "dtpAwal";
            this.dtpAwal.Size = new System.Drawing.Size(112, 22);
            this.dtpAwal.TabIndex = 1;
            // 
            // pnFilterDate
            // 
            this.pnFilterDate.BackColor = System.Drawing.SystemColors.Info;
            this.pnFilterDate.Controls.Add(this.txtFilterNoFaktur);
            this.pnFilterDate.Controls.Add(this.chkTanggal);
            this.pnFilterDate.Controls.Add(this.panel1);
            this.pnFilterDate.Controls.Add(this.label2);
            this.pnFilterDate.Controls.Add(this.btnView);
            this.pnFilterDate.Controls.Add(this.dtpAkhir);
            this.pnFilterDate.Controls.Add(this.dtpAwal);
            this.pnFilterDate.Controls.Add(this.label1);
            this.pnFilterDate.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnFilterDate.Location = new System.Drawing.Point(3, 3);
            this.pnFilterDate.Name = "pnFilterDate";
            this.pnFilterDate.Size = new System.Drawing.Size(305, 642);
            this.pnFilterDate.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 106);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "No Faktur :";
            // 
            // pnMain
            // 
            this.pnMain.Controls.Add(this.gvData);
            this.pnMain.Controls.Add(this.pnFilterDate);
            this.pnMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnMain.Location = new System.Drawing.Point(0, 78);
            this.pnMain.Name = "pnMain";
            this.pnMain.Padding = new System.Windows.Forms.Padding(3);
            this.pnMain.Size = new System.Drawing.Size(1133, 648);
            this.pnMain.TabIndex = 25;
            // 
            // PanelTitle
            // 
            this.PanelTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PanelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelTitle.Location = new System.Drawing.Point(0, 0);
            this.PanelTitle.Name = "PanelTitle";
            this.PanelTitle.Size = new System.Drawing.Size(1133, 40);
            this.PanelTitle.TabIndex = 23;
            this.PanelTitle.TitleGroup = "Daftar Retur Barang";
            // 
            // tbExportExl
            // 
            this.tbExportExl.Image = ((System.Drawing.Image)(resources.GetObject("tbExportExl.Image")));
            this.tbExportExl.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbExportExl.Name = "tbExportExl";
            this.tbExportExl.Size = new System.Drawing.Size(45, 35);
            this.tbExportExl.Text = "Export";
            this.tbExportExl.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbExportExl.Click += new System.EventHandler(this.tbExportExl_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 38);
            // 
            // ModReturBarang
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnMain);
            this.Controls.Add(this.toolButton);
            this.Controls.Add(this.PanelTitle);
            this.Name = "ModReturBarang";
            this.Size = new System.Drawing.Size(1133, 726);
            this.Load += new System.EventHandler(this.ModReturBarang_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolButton.ResumeLayout(false);
            this.toolButton.PerformLayout();
            this.pnFilterDate.ResumeLayout(false);
            this.pnFilterDate.PerformLayout();
            this.pnMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView gvData;
        private System.Windows.Forms.TextBox txtFilterNoFaktur;
        private System.Windows.Forms.CheckBox chkTanggal;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolStripButton tbDetail;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStrip toolButton;
        private System.Windows.Forms.ToolStripButton tbAddNew;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripTextBox toolTxtFilter;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.DateTimePicker dtpAkhir;
        private System.Windows.Forms.DateTimePicker dtpAwal;
        private System.Windows.Forms.Panel pnFilterDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnMain;
        private ControlLibs.Tombol.PanelGroup PanelTitle;
        private System.Windows.Forms.ToolStripButton tbExportExl;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    }
}
