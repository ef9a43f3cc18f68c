/*
 * Lists purchases in a grid and opens the selected one in either of two views. The list comes from
 * PurchaseService, optionally narrowed to the date range in dtpAwal and dtpAkhir. The current grid
 * row becomes a PurchaseMaster that is handed either to parentCtr's input page or to
 * DlgPurchaseDetails. The owner must set parentCtr before tbLihat or a double click is used.
 */
namespace ERPView.Trans
{
    using ControlLibs.Utils;
    using ERPService.Entity;
    using ERPService.Service;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The purchase list of ModPurchase (parentCtr): the purchases with supplier, date and total,
    /// filtered by date; Lihat opens one read-only in the entry tab, Detail its detail dialog.
    /// </summary>
    public class UcxPurchaseList : UserControl
    {
        private Button btnView;
        private CheckBox chkTanggal;
        private DateTimePicker dtpAkhir;
        private DateTimePicker dtpAwal;
        private DataGridView gvData;
        private Panel pnTop;
        private ToolStripButton tbDetail;
        private ToolStripButton tbLihat;
        private ToolStrip toolButton;

        public ModPurchase parentCtr;
        private DataTable dtPurchase;

        public UcxPurchaseList()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// A double click on a grid cell also runs tbLihat_Click. gvData is added to Controls
        /// before pnTop and toolButton, so the two top-docked bars take their space first and the
        /// grid fills what remains.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolButton = new ToolStrip();
            this.tbLihat = new ToolStripButton();
            this.tbDetail = new ToolStripButton();
            this.pnTop = new Panel();
            this.chkTanggal = new CheckBox();
            this.dtpAwal = new DateTimePicker();
            this.dtpAkhir = new DateTimePicker();
            this.btnView = new Button();
            this.gvData = new DataGridView();
            this.toolButton.SuspendLayout();
            this.pnTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).BeginInit();
            base.SuspendLayout();
            this.toolButton.Items.AddRange(new ToolStripItem[] { this.tbLihat, this.tbDetail });
            this.toolButton.Name = "toolButton";
            this.tbLihat.Name = "tbLihat";
            this.tbLihat.Text = "Lihat";
            this.tbLihat.Click += new EventHandler(this.tbLihat_Click);
            this.tbDetail.Name = "tbDetail";
            this.tbDetail.Text = "Detail";
            this.tbDetail.Click += new EventHandler(this.tbDetail_Click);
            this.pnTop.Controls.Add(this.btnView);
            this.pnTop.Controls.Add(this.dtpAkhir);
            this.pnTop.Controls.Add(this.dtpAwal);
            this.pnTop.Controls.Add(this.chkTanggal);
            this.pnTop.Dock = DockStyle.Top;
            this.pnTop.Name = "pnTop";
            this.pnTop.Size = new Size(800, 36);
            this.chkTanggal.AutoSize = true;
            this.chkTanggal.Location = new Point(8, 9);
            this.chkTanggal.Name = "chkTanggal";
            this.chkTanggal.Text = "Tgl Pembelian :";
            this.dtpAwal.CustomFormat = "dd/MM/yyyy";
            this.dtpAwal.Format = DateTimePickerFormat.Custom;
            this.dtpAwal.Location = new Point(130, 6);
            this.dtpAwal.Name = "dtpAwal";
            this.dtpAwal.Size = new Size(110, 23);
            this.dtpAkhir.CustomFormat = "dd/MM/yyyy";
            this.dtpAkhir.Format = DateTimePickerFormat.Custom;
            this.dtpAkhir.Location = new Point(250, 6);
            this.dtpAkhir.Name = "dtpAkhir";
            this.dtpAkhir.Size = new Size(110, 23);
            this.btnView.Location = new Point(370, 5);
            this.btnView.Name = "btnView";
            this.btnView.Size = new Size(80, 26);
            this.btnView.Text = "Tampil";
            this.btnView.Click += new EventHandler(this.btnView_Click);
            this.gvData.AllowUserToAddRows = false;
            this.gvData.BackgroundColor = SystemColors.Control;
            this.gvData.Dock = DockStyle.Fill;
            this.gvData.Name = "gvData";
            this.gvData.ReadOnly = true;
            this.gvData.CellDoubleClick += new DataGridViewCellEventHandler(this.tbLihat_Click);
            base.Controls.Add(this.gvData);
            base.Controls.Add(this.pnTop);
            base.Controls.Add(this.toolButton);
            base.Name = "UcxPurchaseList";
            base.Load += new EventHandler(this.UcxPurchaseList_Load);
            this.toolButton.ResumeLayout(false);
            this.pnTop.ResumeLayout(false);
            this.pnTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void UcxPurchaseList_Load(object sender, EventArgs e)
        {
            ModUtils.SetToolBarMenuStyle(this.toolButton);
            this.tbLihat.Image = MyResource.GetImageByName("search");
            this.tbDetail.Image = MyResource.GetImageByName("edit");
            // Fills the grid on first show; chkTanggal starts unchecked, so this first query has
            // no date filter.
            this.btnView_Click(sender, e);
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            string filter = string.Empty;
            if (this.chkTanggal.Checked)
            {
                // The fragment starts with " AND", so PurchaseList has to append it after an
                // existing condition. Both dates are written as yyyy-MM-dd to match the
                // 'YYYY-MM-DD' pattern of to_timestamp, and BETWEEN includes both ends.
                filter = string.Format(" AND pc.purchase_date BETWEEN to_timestamp('{0}', 'YYYY-MM-DD') AND to_timestamp('{1}', 'YYYY-MM-DD')",
                    this.dtpAwal.Value.ToString("yyyy-MM-dd"), this.dtpAkhir.Value.ToString("yyyy-MM-dd"));
            }
            this.dtPurchase = new PurchaseService().PurchaseList(filter);
            this.gvData.DataSource = this.dtPurchase;
            // Each row of the array is column name, header text and width in pixels.
            GridStyle.SetStyleGrid(this.gvData, this.dtPurchase, new object[,] {
                { "purchase_no", "No Faktur", 130 }, { "purchase_date", "Tgl Pembelian", 110 }, { "supplier_name", "Supplier", 220 }, { "total_items_cost", "Total", 120 } });
        }

        private PurchaseMaster Current()
        {
            // CurrentRow is null when the grid has no rows; callers stop when they get null back.
            if (this.gvData.CurrentRow == null)
            {
                MessageBox.Show("Pilih data pembelian !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
            // DataBoundItem is a DataRowView because DataSource is a DataTable. The unboxing casts
            // need each column to hold exactly long, string, int or decimal, otherwise they throw
            // InvalidCastException.
            DataRow r = ((DataRowView)this.gvData.CurrentRow.DataBoundItem).Row;
            return new PurchaseMaster
            {
                PurchaseId = (long)r["purchase_id"], PurchaseNo = (string)r["purchase_no"], PurchaseDate = (string)r["purchase_date"],
                PurchaseDateTs = (long)r["purchase_date_ts"], SupplierId = (int)r["supplier_id"], SupplierName = (string)r["supplier_name"],
                TotalItemsCost = (decimal)r["total_items_cost"]
            };
        }

        private void tbLihat_Click(object sender, EventArgs e)
        {
            PurchaseMaster pm = this.Current();
            if (pm == null) return;
            // The purchase is loaded into pgAdd before GotoInputPanel switches to it, so the page
            // is already filled when it is shown.
            this.parentCtr.pgAdd.LoadDetailFromList(pm);
            this.parentCtr.GotoInputPanel();
        }

        private void tbDetail_Click(object sender, EventArgs e)
        {
            PurchaseMaster pm = this.Current();
            if (pm == null) return;
            DlgPurchaseDetails dlg = new DlgPurchaseDetails();
            dlg.pm = pm;
            dlg.ShowDialog();
            // A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
            // disposed here.
            dlg.Dispose();
            // Reloads the list with the current filter so that changes made in the dialog appear.
            this.btnView_Click(sender, e);
        }
    }
}
