/*
 * User control that lists one employee's job history in a read-only grid and lets the user add,
 * edit and delete entries. The host sets EmpId before the control loads. The Load handler then
 * fetches that employee's rows through EmpHistoryService into dtHst, binds them to gvData and
 * styles the columns from fidArray. Add and Edit open DlgHistPekerjaanAdd with an HstPekerjaan
 * carrying EmpId, and for Edit also the selected row's values. They reload the grid only when the
 * dialog returns OK. Delete asks for confirmation, removes the selected record by id and reloads.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ControlLibs.Tombol;
using ControlLibs.Utils;
using ERPService.Entity;
using ERPService.Service;

namespace ERPView.Trans
{
    public class ucHistPekerjaan : UserControl
    {
        /// <summary>
        /// Employee whose history is shown; it is read on each reload and copied onto added and
        /// edited records.
        /// </summary>
        public long EmpId;
        private IContainer components;
        private ToolStripButton tbEdit;
        private Panel pnMain;
        private DataGridView gvData;
        private ToolStrip toolButton;
        private ToolStripButton tbAdd;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton tbDelete;
        private PanelGroup panelGroup1;
        /// <summary>
        /// Created for each call and set back to null right after, so no service instance lives
        /// between operations.
        /// </summary>
        private EmpHistoryService hstSrv;
        /// <summary>
        /// Latest fetched table, also bound as the grid's DataSource; its row count gates editing.
        /// </summary>
        private DataTable dtHst;
        /// <summary>
        /// Per-column settings for GridStyle.SetStyleGrid, one row each: field name, header
        /// caption, width. The edit handler reads cells by these same field names.
        /// </summary>
        private object[,] fidArray = new object[10, 3]
        {
            {
                "id",
                "ID",
                0
            },
            {
                "emp_id",
                "EmpID",
                0
            },
            {
                "gaji_jpy",
                "Gaji (JPY)",
                100
            },
            {
                "bulan_masuk",
                "Bulan Masuk",
                110
            },
            {
                "tahun_masuk",
                "Tahun Masuk",
                110
            },
            {
                "bulan_keluar",
                "Bulan Keluar",
                110
            },
            {
                "tahun_keluar",
                "Tahun Keluar",
                110
            },
            {
                "nama_perusahaan",
                "Nama Perusahaan",
                180
            },
            {
                "posisi_pekerjaan_jpn",
                "Posisi Kerja (JPN)",
                150
            },
            {
                "periode_jpn",
                "",
                0
            }
        };

        public ucHistPekerjaan()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Icons set here replace the ones InitializeComponent loaded from resources, and the data
        /// is fetched only after the toolbar is styled.
        /// </summary>
        private void ucHistPekerjaan_Load(object sender, EventArgs e)
        {
            ModUtils.SetToolBarMenuStyle(this.toolButton);
            this.tbAdd.Image = MyResource.GetImageByName("add_new");
            this.tbEdit.Image = MyResource.GetImageByName("edit");
            this.tbDelete.Image = MyResource.GetImageByName("trash");
            this.LoadDataHistory();
        }

        /// <summary>
        /// Rebuilds the whole grid from a fresh query instead of patching rows, which is why each
        /// successful add, edit or delete calls it.
        /// </summary>
        private void LoadDataHistory()
        {
            this.hstSrv = new EmpHistoryService();
            this.dtHst = this.hstSrv.HstPekerjaanList(this.EmpId);
            this.hstSrv = null;
            this.gvData.DataSource = this.dtHst;
            GridStyle.SetStyleGrid(this.gvData, this.dtHst, this.fidArray);
        }

        private void tbAdd_Click(object sender, EventArgs e)
        {
            DlgHistPekerjaanAdd dlg = new DlgHistPekerjaanAdd();
            // Only EmpId is filled, so every other field keeps its HstPekerjaan default.
            dlg.hst = new HstPekerjaan()
            {
                EmpId = this.EmpId
            };
            // The grid reloads only on OK, and the dialog is disposed whatever the result.
            if (dlg.ShowDialog() == DialogResult.OK)
                this.LoadDataHistory();
            dlg.Dispose();
            dlg = null;
        }

        private void tbEdit_Click(object sender, EventArgs e)
        {
            if (this.gvData.CurrentRow == null)
            {
                MessageBox.Show("Pilih data riwayat !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // Leaves quietly when nothing is bound or the table is empty, even though a
                // current row exists.
                if (this.gvData.DataSource == null || this.dtHst.Rows.Count == 0)
                    return;
                DlgHistPekerjaanAdd dlg = new DlgHistPekerjaanAdd();
                dlg.hst = new HstPekerjaan();
                dlg.hst.EmpId = this.EmpId;
                // Cell values are copied by column name. The casts expect id to be stored as long
                // and gaji_jpy as int, and a cell of another type throws InvalidCastException. The
                // other fields go through ToString.
                dlg.hst.Id = (long) this.gvData.CurrentRow.Cells["id"].Value;
                dlg.hst.BlnMasuk = this.gvData.CurrentRow.Cells["bulan_masuk"].Value.ToString();
                dlg.hst.BlnKeluar = this.gvData.CurrentRow.Cells["bulan_keluar"].Value.ToString();
                dlg.hst.ThnMasuk = this.gvData.CurrentRow.Cells["tahun_masuk"].Value.ToString();
                dlg.hst.ThnKeluar = this.gvData.CurrentRow.Cells["tahun_keluar"].Value.ToString();
                dlg.hst.GajiJPY = (int) this.gvData.CurrentRow.Cells["gaji_jpy"].Value;
                dlg.hst.NamaPerusahaan = this.gvData.CurrentRow.Cells["nama_perusahaan"].Value.ToString();
                dlg.hst.PosisiKerjaJPN = this.gvData.CurrentRow.Cells["posisi_pekerjaan_jpn"].Value.ToString();
                if (dlg.ShowDialog() == DialogResult.OK)
                    this.LoadDataHistory();
                dlg.Dispose();
                dlg = null;
            }
        }

        private void tbDelete_Click(object sender, EventArgs e)
        {
            if (this.gvData.CurrentRow == null)
            {
                MessageBox.Show("Pilih data riwayat !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // Cancel returns before anything changes.
                if (MessageBox.Show("Data akan dihapus, Anda Yakin ?", "Konfirmasi", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                    return;
                // The id is read before reloading, because LoadDataHistory rebinds the grid and
                // the current row changes.
                long hstId = (long) this.gvData.CurrentRow.Cells["id"].Value;
                // The busy cursor covers the delete and the reload, and Default is restored before
                // the success message.
                this.Cursor = Cursors.AppStarting;
                this.hstSrv = new EmpHistoryService();
                this.hstSrv.HstPekerjaanDelete(hstId);
                this.hstSrv = null;
                this.LoadDataHistory();
                this.Cursor = Cursors.Default;
                MessageBox.Show("Data berhasil dihapus !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The titled panelGroup1 docks at the top and pnMain fills the rest,
        /// holding the toolbar and the grid. The grid blocks user adding, deleting and editing, so
        /// every change goes through the toolbar handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resourceManager = new ComponentResourceManager(typeof (ucHistPekerjaan));
            this.tbEdit = new ToolStripButton();
            this.pnMain = new Panel();
            this.gvData = new DataGridView();
            this.toolButton = new ToolStrip();
            this.tbAdd = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.tbDelete = new ToolStripButton();
            this.panelGroup1 = new PanelGroup();
            this.pnMain.SuspendLayout();
            ((ISupportInitialize) this.gvData).BeginInit();
            this.toolButton.SuspendLayout();
            this.SuspendLayout();
            this.tbEdit.Image = (Image) resourceManager.GetObject("tbEdit.Image");
            this.tbEdit.ImageTransparentColor = Color.Magenta;
            this.tbEdit.Name = "tbEdit";
            this.tbEdit.Size = new Size(31, 35);
            this.tbEdit.Text = "Edit";
            this.tbEdit.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tbEdit.Click += new EventHandler(this.tbEdit_Click);
            this.pnMain.Controls.Add(this.gvData);
            this.pnMain.Controls.Add(this.toolButton);
            this.pnMain.Dock = DockStyle.Fill;
            this.pnMain.Location = new Point(0, 40);
            this.pnMain.Margin = new Padding(2);
            this.pnMain.Name = "pnMain";
            this.pnMain.Padding = new Padding(2);
            this.pnMain.Size = new Size(689, 423);
            this.pnMain.TabIndex = 21;
            this.gvData.AllowUserToAddRows = false;
            this.gvData.AllowUserToDeleteRows = false;
            this.gvData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvData.Dock = DockStyle.Fill;
            this.gvData.Location = new Point(2, 40);
            this.gvData.Margin = new Padding(2);
            this.gvData.Name = "gvData";
            this.gvData.ReadOnly = true;
            this.gvData.RowTemplate.Height = 28;
            this.gvData.Size = new Size(685, 381);
            this.gvData.TabIndex = 0;
            this.toolButton.GripStyle = ToolStripGripStyle.Hidden;
            this.toolButton.Items.AddRange(new ToolStripItem[5]
            {
                this.tbAdd,
                this.toolStripSeparator2,
                this.tbEdit,
                this.toolStripSeparator4,
                this.tbDelete
            });
            this.toolButton.Location = new Point(2, 2);
            this.toolButton.Name = "toolButton";
            this.toolButton.Size = new Size(685, 38);
            this.toolButton.TabIndex = 18;
            this.toolButton.Text = "toolStrip1";
            this.tbAdd.Image = (Image) resourceManager.GetObject("tbAdd.Image");
            this.tbAdd.ImageTransparentColor = Color.Magenta;
            this.tbAdd.Name = "tbAdd";
            this.tbAdd.Size = new Size(54, 35);
            this.tbAdd.Text = "Tambah";
            this.tbAdd.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tbAdd.Click += new EventHandler(this.tbAdd_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 38);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(6, 38);
            this.tbDelete.Image = (Image) resourceManager.GetObject("tbDelete.Image");
            this.tbDelete.ImageTransparentColor = Color.Magenta;
            this.tbDelete.Name = "tbDelete";
            this.tbDelete.Size = new Size(45, 35);
            this.tbDelete.Text = "Hapus";
            this.tbDelete.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tbDelete.Click += new EventHandler(this.tbDelete_Click);
            this.panelGroup1.BorderStyle = BorderStyle.FixedSingle;
            this.panelGroup1.Dock = DockStyle.Top;
            this.panelGroup1.Location = new Point(0, 0);
            this.panelGroup1.Margin = new Padding(4, 5, 4, 5);
            this.panelGroup1.Name = "panelGroup1";
            this.panelGroup1.Size = new Size(689, 40);
            this.panelGroup1.TabIndex = 20;
            this.panelGroup1.TitleGroup = "Riwayat Pekerjaan";
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnMain);
            this.Controls.Add(this.panelGroup1);
            this.Name = nameof (ucHistPekerjaan);
            this.Size = new Size(689, 463);
            this.Load += new EventHandler(this.ucHistPekerjaan_Load);
            this.pnMain.ResumeLayout(false);
            this.pnMain.PerformLayout();
            ((ISupportInitialize) this.gvData).EndInit();
            this.toolButton.ResumeLayout(false);
            this.toolButton.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
