/*
 * Records a return against one sale or purchase. ReturType picks the lookup source, the columns
 * and the title. Picking a faktur loads its lines, with quantities already returned and quantities
 * left, into dtItems, and only qty_retur can be edited. Saving checks that a faktur is chosen,
 * that at least one line has a positive qty_retur and that none exceeds qty_sisa. It then sends a
 * ReturMaster holding only the non-zero lines to ReturService and shows the number that comes
 * back.
 */
namespace ERPView.Trans
{
    using ControlLibs.Utils;
    using ERPService.Entity;
    using ERPService.Service;
    using ERPService.Utils;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// A new return (ReturType JUAL of a sale, BELI of a purchase): the faktur, the quantities
    /// returned per line (no more than are left), date and remarks.
    /// </summary>
    public class DlgReturBarangAdd : Form
    {
        private Button btnFaktur;
        private DateTimePicker dtpRetur;
        private DataGridView gvItems;
        private ToolStripButton tbBatal;
        private ToolStripButton tbSimpan;
        private ToolStrip toolStrip1;
        private TextBox txtFaktur;
        private TextBox txtRemarks;

        /// <summary>
        /// "JUAL" means a sale return; any other value, null included, is handled as a purchase
        /// return.
        /// </summary>
        public string ReturType;
        /// <summary>
        /// Null until a faktur is picked; ValidateForm uses that to detect that nothing was chosen.
        /// </summary>
        private DataTable dtItems;

        public DlgReturBarangAdd()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.toolStrip1 = new ToolStrip();
            this.tbSimpan = new ToolStripButton();
            this.tbBatal = new ToolStripButton();
            this.txtFaktur = new TextBox();
            this.btnFaktur = new Button();
            this.dtpRetur = new DateTimePicker();
            this.txtRemarks = new TextBox();
            this.gvItems = new DataGridView();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvItems)).BeginInit();
            base.SuspendLayout();
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.tbSimpan, this.tbBatal });
            this.toolStrip1.Name = "toolStrip1";
            this.tbSimpan.Name = "tbSimpan";
            this.tbSimpan.Text = "Simpan";
            this.tbSimpan.Click += new EventHandler(this.tbSimpan_Click);
            this.tbBatal.Name = "tbBatal";
            this.tbBatal.Text = "Batal";
            this.tbBatal.Click += new EventHandler(this.tbBatal_Click);
            base.Controls.Add(new Label { AutoSize = true, Location = new Point(12, 40), Text = "No Faktur :" });
            this.txtFaktur.Location = new Point(100, 37);
            this.txtFaktur.Name = "txtFaktur";
            this.txtFaktur.ReadOnly = true;
            this.txtFaktur.Size = new Size(300, 23);
            this.btnFaktur.Location = new Point(404, 36);
            this.btnFaktur.Name = "btnFaktur";
            this.btnFaktur.Size = new Size(30, 25);
            this.btnFaktur.Text = "...";
            this.btnFaktur.Click += new EventHandler(this.btnFaktur_Click);
            base.Controls.Add(new Label { AutoSize = true, Location = new Point(12, 70), Text = "Tgl Retur :" });
            this.dtpRetur.CustomFormat = "dd/MM/yyyy";
            this.dtpRetur.Format = DateTimePickerFormat.Custom;
            this.dtpRetur.Location = new Point(100, 67);
            this.dtpRetur.Name = "dtpRetur";
            this.dtpRetur.Size = new Size(120, 23);
            base.Controls.Add(new Label { AutoSize = true, Location = new Point(12, 100), Text = "Keterangan :" });
            this.txtRemarks.Location = new Point(100, 97);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new Size(500, 23);
            this.gvItems.AllowUserToAddRows = false;
            this.gvItems.BackgroundColor = SystemColors.Control;
            this.gvItems.Location = new Point(12, 130);
            this.gvItems.Name = "gvItems";
            this.gvItems.Size = new Size(700, 240);
            this.BackColor = Color.FromArgb(229, 229, 232);
            base.ClientSize = new Size(724, 384);
            base.Controls.Add(this.gvItems);
            base.Controls.Add(this.txtRemarks);
            base.Controls.Add(this.dtpRetur);
            base.Controls.Add(this.btnFaktur);
            base.Controls.Add(this.txtFaktur);
            base.Controls.Add(this.toolStrip1);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "DlgReturBarangAdd";
            base.StartPosition = FormStartPosition.CenterScreen;
            base.Load += new EventHandler(this.DlgReturBarangAdd_Load);
            this.toolStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvItems)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void DlgReturBarangAdd_Load(object sender, EventArgs e)
        {
            ModUtils.SetToolBarMenuStyle(this.toolStrip1);
            this.tbSimpan.Image = MyResource.GetImageByName("save");
            this.tbBatal.Image = MyResource.GetImageByName("cancel");
            this.Text = this.ReturType == "JUAL" ? "Retur Penjualan" : "Retur Pembelian";
        }

        private void btnFaktur_Click(object sender, EventArgs e)
        {
            bool jual = this.ReturType == "JUAL";
            DlgLookUp dlg = new DlgLookUp();
            // Both lists are requested with an empty filter string.
            dlg.dt = jual ? new SaleService().SaleListByRangeDate(string.Empty) : new PurchaseService().PurchaseList(string.Empty);
            dlg.KeyField = jual ? "sale_id" : "purchase_id";
            dlg.Fields = jual ? new string[] { "invoice_no", "customer_name" } : new string[] { "purchase_no", "supplier_name" };
            dlg.FidArray = jual
                ? new object[,] { { "invoice_no", "No Faktur", 130 }, { "sale_date", "Tanggal", 100 }, { "customer_name", "Customer", 220 } }
                : new object[,] { { "purchase_no", "No Faktur", 130 }, { "purchase_date", "Tanggal", 100 }, { "supplier_name", "Supplier", 220 } };
            dlg.Width = 500;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Tag keeps the key of the picked row. The later (long) unboxing works only if the
                // key column holds Int64 values.
                this.txtFaktur.Tag = dlg.ReturnRow[dlg.KeyField];
                this.txtFaktur.Text = string.Format("{0} - {1}", dlg.ReturnRow[dlg.Fields[0]], dlg.ReturnRow[dlg.Fields[1]]);
                // Picking another faktur replaces dtItems, so quantities typed for the previous
                // faktur are dropped.
                this.dtItems = new ReturService().ReturItemsByTrans(this.ReturType, (long)this.txtFaktur.Tag);
                this.gvItems.DataSource = this.dtItems;
                GridStyle.SetStyleGridCell(this.gvItems, this.dtItems, new object[,] {
                    { "product_sku", "Kode", 90 }, { "product_name", "Nama Barang", 220 }, { "qty", "Qty", 60 }, { "qty_sudah_retur", "Sdh Retur", 70 },
                    { "qty_sisa", "Sisa", 60 }, { "unit_price", "@Harga", 90 }, { "qty_retur", "Qty Retur", 80 } });
                // Every column except qty_retur is read-only, so the loaded quantities and prices
                // cannot be changed here.
                foreach (DataGridViewColumn c in this.gvItems.Columns) c.ReadOnly = c.Name != "qty_retur";
            }
            dlg.Dispose();
        }

        private void tbBatal_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private string ValidateForm()
        {
            if (this.dtItems == null) return "Pilih faktur !";
            // At least one line must have a positive qty_retur.
            if (!this.dtItems.Rows.Cast<DataRow>().Any(r => ModUtils.GetFieldForNum(r["qty_retur"]) > 0)) return "Qty retur masih kosong !";
            // qty_sisa is unboxed as decimal, so that column must hold decimals. The first line
            // over its remainder is named in the message; for example, qty_retur 5 against
            // qty_sisa 3 fails.
            DataRow lebih = this.dtItems.Rows.Cast<DataRow>().FirstOrDefault(r => ModUtils.GetFieldForNum(r["qty_retur"]) > (decimal)r["qty_sisa"]);
            return lebih == null ? string.Empty : string.Format("Qty retur {0} melebihi sisa yang bisa diretur !", lebih["product_name"]);
        }

        private void tbSimpan_Click(object sender, EventArgs e)
        {
            // EndEdit commits a cell still being edited, so a quantity typed without leaving the
            // cell is counted.
            this.gvItems.EndEdit();
            string str = this.ValidateForm();
            if (str != string.Empty)
            {
                MessageBox.Show(str, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show("Data retur akan disimpan, Anda Yakin ?", "Konfirmasi", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                return;
            // Lines with zero qty_retur are left out. Both return types reuse SaleItem for their
            // lines, with qty read as an int and the price taken from the loaded line.
            ReturMaster m = new ReturMaster
            {
                ReturTypeCode = this.ReturType, TransRefId = (long)this.txtFaktur.Tag, ReturDate = this.dtpRetur.Value.ToString("yyyy-MM-dd"),
                Remarks = this.txtRemarks.Text.Trim(), CreateBy = SessionInfo.user.Id,
                ItemList = this.dtItems.Rows.Cast<DataRow>().Where(r => ModUtils.GetFieldForNum(r["qty_retur"]) > 0)
                    .Select(r => new SaleItem { ProductId = (int)r["product_id"], Qty = ModUtils.GetFieldForInt(r["qty_retur"]), UnitPrice = (decimal)r["unit_price"] }).ToList()
            };
            ResultValue ret = new ReturService().ReturAdd(m);
            if (ret.RetMsg != string.Empty)
            {
                MessageBox.Show(ret.RetMsg, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // On success RetVal holds the number of the new return.
            MessageBox.Show(string.Format("Data retur berhasil disimpan dengan No Retur: {0}", ret.RetVal), "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Information);
            base.DialogResult = DialogResult.OK;
        }
    }
}
