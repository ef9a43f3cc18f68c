/*
 * Builds a new sale in memory and saves it with one SaleService call. On Load an empty dtItems
 * table is created with a computed sub_total column and bound to the grid; its row events and the
 * discount control keep the total label current. Customer, salesman and products are picked
 * through the shared Lookup helper over DlgLookUp, and picking a product already listed adds 1 to
 * its qty instead of adding a second line. Saving requires a customer, at least one line and
 * positive quantities. It then sends a SaleMaster and shows the invoice code from the SaleMaster
 * returned.
 */
namespace ERPView.Trans
{
    using ControlLibs.Utils;
    using ERPService.Entity;
    using ERPService.Service;
    using ERPService.Utils;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// A new sale: customer and salesman, date, due days, the product lines with qty and unit
    /// price, and the discount; saved as one sale with its invoice and stock movements.
    /// </summary>
    public class DlgSaleProductAdd : Form
    {
        private Button btnCustomer;
        private Button btnHapus;
        private Button btnSalesman;
        private Button btnTambahBarang;
        private DateTimePicker dtpSaleDate;
        private DataGridView gvItems;
        private Label lblTotal;
        private ToolStripButton tbBatal;
        private ToolStripButton tbSimpan;
        private ToolStrip toolStrip1;
        private TextBox txtCustomer;
        private NumericUpDown txtDiscount;
        private NumericUpDown txtDueDays;
        private TextBox txtSalesman;

        /// <summary>
        /// Null until Load creates it; Total_Changed returns early while it is null.
        /// </summary>
        private DataTable dtItems;

        public DlgSaleProductAdd()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.toolStrip1 = new ToolStrip();
            this.tbSimpan = new ToolStripButton();
            this.tbBatal = new ToolStripButton();
            this.txtCustomer = new TextBox();
            this.btnCustomer = new Button();
            this.txtSalesman = new TextBox();
            this.btnSalesman = new Button();
            this.dtpSaleDate = new DateTimePicker();
            this.txtDueDays = new NumericUpDown();
            this.btnTambahBarang = new Button();
            this.btnHapus = new Button();
            this.gvItems = new DataGridView();
            this.txtDiscount = new NumericUpDown();
            this.lblTotal = new Label();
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
            base.Controls.Add(new Label { AutoSize = true, Location = new Point(12, 40), Text = "Customer :" });
            this.txtCustomer.Location = new Point(110, 37);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.ReadOnly = true;
            this.txtCustomer.Size = new Size(250, 23);
            this.btnCustomer.Location = new Point(364, 36);
            this.btnCustomer.Name = "btnCustomer";
            this.btnCustomer.Size = new Size(30, 25);
            this.btnCustomer.Text = "...";
            this.btnCustomer.Click += new EventHandler(this.btnCustomer_Click);
            base.Controls.Add(new Label { AutoSize = true, Location = new Point(420, 40), Text = "Salesman :" });
            this.txtSalesman.Location = new Point(500, 37);
            this.txtSalesman.Name = "txtSalesman";
            this.txtSalesman.ReadOnly = true;
            this.txtSalesman.Size = new Size(200, 23);
            this.btnSalesman.Location = new Point(704, 36);
            this.btnSalesman.Name = "btnSalesman";
            this.btnSalesman.Size = new Size(30, 25);
            this.btnSalesman.Text = "...";
            this.btnSalesman.Click += new EventHandler(this.btnSalesman_Click);
            base.Controls.Add(new Label { AutoSize = true, Location = new Point(12, 72), Text = "Tgl Penjualan :" });
            this.dtpSaleDate.CustomFormat = "dd/MM/yyyy";
            this.dtpSaleDate.Format = DateTimePickerFormat.Custom;
            this.dtpSaleDate.Location = new Point(110, 69);
            this.dtpSaleDate.Name = "dtpSaleDate";
            this.dtpSaleDate.Size = new Size(120, 23);
            base.Controls.Add(new Label { AutoSize = true, Location = new Point(420, 72), Text = "Jatuh Tempo (hari) :" });
            this.txtDueDays.Location = new Point(550, 69);
            this.txtDueDays.Maximum = 365;
            this.txtDueDays.Name = "txtDueDays";
            this.txtDueDays.Size = new Size(70, 23);
            this.txtDueDays.Value = 30;
            this.btnTambahBarang.Location = new Point(12, 102);
            this.btnTambahBarang.Name = "btnTambahBarang";
            this.btnTambahBarang.Size = new Size(120, 27);
            this.btnTambahBarang.Text = "Tambah Barang";
            this.btnTambahBarang.Click += new EventHandler(this.btnTambahBarang_Click);
            this.btnHapus.Location = new Point(138, 102);
            this.btnHapus.Name = "btnHapus";
            this.btnHapus.Size = new Size(80, 27);
            this.btnHapus.Text = "Hapus";
            this.btnHapus.Click += new EventHandler(this.btnHapus_Click);
            this.gvItems.AllowUserToAddRows = false;
            this.gvItems.BackgroundColor = SystemColors.Control;
            this.gvItems.Location = new Point(12, 135);
            this.gvItems.Name = "gvItems";
            this.gvItems.Size = new Size(722, 250);
            base.Controls.Add(new Label { AutoSize = true, Location = new Point(12, 398), Text = "Discount (Rp) :" });
            this.txtDiscount.Location = new Point(110, 395);
            this.txtDiscount.Maximum = 999999999;
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.Size = new Size(120, 23);
            this.txtDiscount.ValueChanged += new EventHandler(this.Total_Changed);
            this.lblTotal.AutoSize = true;
            this.lblTotal.Font = new Font("Segoe UI", 11f, FontStyle.Bold);
            this.lblTotal.Location = new Point(420, 396);
            this.lblTotal.Name = "lblTotal";
            this.BackColor = Color.FromArgb(229, 229, 232);
            base.ClientSize = new Size(748, 430);
            base.Controls.Add(this.lblTotal);
            base.Controls.Add(this.txtDiscount);
            base.Controls.Add(this.gvItems);
            base.Controls.Add(this.btnHapus);
            base.Controls.Add(this.btnTambahBarang);
            base.Controls.Add(this.txtDueDays);
            base.Controls.Add(this.dtpSaleDate);
            base.Controls.Add(this.btnSalesman);
            base.Controls.Add(this.txtSalesman);
            base.Controls.Add(this.btnCustomer);
            base.Controls.Add(this.txtCustomer);
            base.Controls.Add(this.toolStrip1);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "DlgSaleProductAdd";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Penjualan Baru";
            base.Load += new EventHandler(this.DlgSaleProductAdd_Load);
            this.toolStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvItems)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void DlgSaleProductAdd_Load(object sender, EventArgs e)
        {
            ModUtils.SetToolBarMenuStyle(this.toolStrip1);
            this.tbSimpan.Image = MyResource.GetImageByName("save");
            this.tbBatal.Image = MyResource.GetImageByName("cancel");
            this.dtItems = new DataTable("items");
            this.dtItems.Columns.Add("product_id", typeof(int));
            this.dtItems.Columns.Add("product_sku", typeof(string));
            this.dtItems.Columns.Add("product_name", typeof(string));
            this.dtItems.Columns.Add("qty", typeof(int));
            this.dtItems.Columns.Add("unit_price", typeof(decimal));
            // An expression column: the DataTable recomputes sub_total whenever qty or unit_price
            // changes; for example, qty 3 at 12500 gives 37500.
            this.dtItems.Columns.Add("sub_total", typeof(decimal), "qty * unit_price");
            // RowChanged covers added and edited lines, and RowDeleted covers lines removed by
            // btnHapus, so the total follows every change to the list.
            this.dtItems.RowChanged += new DataRowChangeEventHandler(this.Total_Changed);
            this.dtItems.RowDeleted += new DataRowChangeEventHandler(this.Total_Changed);
            this.gvItems.DataSource = this.dtItems;
            GridStyle.SetStyleGridCell(this.gvItems, this.dtItems, new object[,] {
                { "product_sku", "Kode", 100 }, { "product_name", "Nama Barang", 300 }, { "qty", "Qty", 70 }, { "unit_price", "@Harga", 100 }, { "sub_total", "Sub Total", 110 } });
            // Only qty and unit_price can be edited; the product code and name come from the
            // lookup.
            foreach (DataGridViewColumn c in this.gvItems.Columns) c.ReadOnly = c.Name != "qty" && c.Name != "unit_price";
            // Shows the starting total, 0 minus the discount, before any line exists.
            this.Total_Changed(sender, e);
        }

        private void Total_Changed(object sender, EventArgs e)
        {
            if (this.dtItems == null) return;
            // Deleted rows are skipped because their fields cannot be read. The discount is
            // subtracted without a floor, so lines of 50000 with a 60000 discount show a negative
            // total.
            decimal total = this.dtItems.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).Sum(r => ModUtils.GetFieldForNum(r["sub_total"]));
            this.lblTotal.Text = string.Format("Total : Rp {0:#,##0}", total - this.txtDiscount.Value);
        }

        /// <summary>
        /// Returns the picked row, or null when the user cancels; the dialog is disposed in both
        /// cases before returning.
        /// </summary>
        private DataRow Lookup(DataTable dt, string key, string[] fields, object[,] fidArray)
        {
            DlgLookUp dlg = new DlgLookUp();
            dlg.dt = dt;
            dlg.Fields = fields;
            dlg.KeyField = key;
            dlg.FidArray = fidArray;
            dlg.Width = 560;
            DataRow row = dlg.ShowDialog() == DialogResult.OK ? dlg.ReturnRow : null;
            dlg.Dispose();
            return row;
        }

        private void btnCustomer_Click(object sender, EventArgs e)
        {
            DataRow r = this.Lookup(new CustomerService().CustomerList(), "customer_id", new string[] { "customer_name", "address" },
                new object[,] { { "customer_id", "Id", 0 }, { "customer_code", "Kode", 80 }, { "customer_name", "Nama Customer", 200 }, { "address", "Alamat", 250 } });
            if (r == null) return;
            // Tag keeps the customer id, which tbSimpan_Click reads with GetFieldForInt; the text
            // is only for display and for the empty check in ValidateForm.
            this.txtCustomer.Tag = r["customer_id"];
            this.txtCustomer.Text = r["customer_name"].ToString();
        }

        private void btnSalesman_Click(object sender, EventArgs e)
        {
            DataRow r = this.Lookup(new CustomerService().SalesmanList(), "salesman_id", new string[] { "salesman_name" },
                new object[,] { { "salesman_id", "Id", 0 }, { "salesman_name", "Nama Sales", 200 }, { "no_hp", "Telp", 120 } });
            if (r == null) return;
            // The salesman is optional: ValidateForm does not check it, and an untouched Tag goes
            // to GetFieldForInt as it is.
            this.txtSalesman.Tag = r["salesman_id"];
            this.txtSalesman.Text = r["salesman_name"].ToString();
        }

        private void btnTambahBarang_Click(object sender, EventArgs e)
        {
            DataRow r = this.Lookup(new ProductService().ProductMasterList(), "product_id", new string[] { "product_sku", "product_name" },
                new object[,] { { "product_id", "Id", 0 }, { "product_sku", "Kode", 100 }, { "product_name", "Nama Barang", 300 }, { "uom_name", "Satuan", 60 }, { "price", "Harga", 90 } });
            if (r == null) return;
            // Unboxing with (int) requires product_id from ProductMasterList to hold Int32 values.
            DataRow line = this.dtItems.Rows.Cast<DataRow>().FirstOrDefault(x => (int)x["product_id"] == (int)r["product_id"]);
            if (line != null)
            {
                // A product already on the list gets its qty raised by one instead of a duplicate
                // line.
                line["qty"] = (int)line["qty"] + 1;
                return;
            }
            // A new line starts with qty 1 at the product's list price. The values follow the
            // column order set on Load, and sub_total is left to its expression.
            this.dtItems.Rows.Add(r["product_id"], r["product_sku"], r["product_name"], 1, r["price"]);
        }

        private void btnHapus_Click(object sender, EventArgs e)
        {
            // Nothing happens when no grid row is current.
            if (this.gvItems.CurrentRow == null) return;
            ((DataRowView)this.gvItems.CurrentRow.DataBoundItem).Row.Delete();
            // AcceptChanges removes the deleted row for good, so Rows.Count and the casts in
            // tbSimpan_Click only see live rows.
            this.dtItems.AcceptChanges();
        }

        private void tbBatal_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private string ValidateForm()
        {
            if (this.txtCustomer.Text.Trim() == string.Empty) return "Pilih customer !";
            if (this.dtItems.Rows.Count == 0) return "Daftar barang masih kosong !";
            // Edited qty cells can hold 0 or less, and any such line blocks saving.
            if (this.dtItems.Rows.Cast<DataRow>().Any(r => ModUtils.GetFieldForInt(r["qty"]) <= 0)) return "Qty tidak valid !";
            return string.Empty;
        }

        private void tbSimpan_Click(object sender, EventArgs e)
        {
            // Commits a cell still being edited so its value is validated and saved.
            this.gvItems.EndEdit();
            string str = this.ValidateForm();
            if (str != string.Empty)
            {
                MessageBox.Show(str, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show("Data penjualan akan disimpan, Anda Yakin ?", "Konfirmasi", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                return;
            SaleMaster s = new SaleMaster();
            s.CustomerId = ModUtils.GetFieldForInt(this.txtCustomer.Tag);
            s.SalesmanId = ModUtils.GetFieldForInt(this.txtSalesman.Tag);
            s.SaleDate = this.dtpSaleDate.Value.ToString("yyyy-MM-dd");
            s.DueDays = (int)this.txtDueDays.Value;
            s.Discount = this.txtDiscount.Value;
            s.CreateBy = SessionInfo.user.Id;
            // Every remaining line is sent with its qty and unit price; sub_total and the discount
            // total are not sent.
            s.ItemList = this.dtItems.Rows.Cast<DataRow>().Select(r => new SaleItem { ProductId = (int)r["product_id"], Qty = (int)r["qty"], UnitPrice = (decimal)r["unit_price"] }).ToList();
            // The busy cursor covers the blocking service call and is reset before any message
            // appears.
            this.Cursor = Cursors.AppStarting;
            ResultValue ret = new SaleService().SaleAdd(s);
            this.Cursor = Cursors.Default;
            if (ret.RetMsg != string.Empty)
            {
                MessageBox.Show(ret.RetMsg, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // On success RetVal carries the saved SaleMaster, whose SaleCode is shown as the
            // invoice number.
            MessageBox.Show(string.Format("Data penjualan berhasil disimpan dengan No Invoice: {0}", ((SaleMaster)ret.RetVal).SaleCode), "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Information);
            base.DialogResult = DialogResult.OK;
        }
    }
}
