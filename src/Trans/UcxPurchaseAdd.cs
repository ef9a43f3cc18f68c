/*
 * A purchase-entry screen: the user picks a supplier and products through lookup dialogs, collects
 * item lines in an in-memory table bound to the grid, edits unit cost and quantity there, and
 * saves the whole purchase through PurchaseService. The table dtTemp is the shared state that
 * every handler reads or rewrites, so MakeTempTable has to run (on Load) before any of them. After
 * each change to the lines, CalculationTotal refreshes the total, whose Tag feeds validation and
 * saving. LoadDetailFromList instead fills the form with a stored purchase and disables saving
 * until ClearForm runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ControlLibs.Utils;
using ERPService.Entity;
using ERPService.Service;
using ERPService.Utils;

namespace ERPView.Trans
{
    public partial class UcxPurchaseAdd : UserControl
    {
        public ModPurchase parentCtr = null;
        /// <summary>
        /// Both services are created just before a call and set back to null right after, so these
        /// fields hold an instance only for the length of that call.
        /// </summary>
        private PurchaseService _purchSrv;
        private ProductService _prodSrv;
        /// <summary>
        /// Backing store of the grid; its column names must match the field names in FidArray,
        /// which MakeTempTable uses to find grid columns.
        /// </summary>
        private DataTable dtTemp;

        //[0:Fieldname, 1:Caption, 2:Width]
        private object[,] FidArray = new object[,]{ 
            {"product_id","Id",0},
            {"product_sku","Kode",100}, 
            {"product_name","Nama Barang",350}, 
            {"hpp_unit_cost", "HPP Unit Terakhir", 120},
            {"unit_cost", "HPP Unit", 120}, 
            {"qty","Qty",80}, 
            {"sub_total","Sub Total",110}
        };

        public UcxPurchaseAdd()
        {
            InitializeComponent();
        }

        private void UcxPurchaseAdd_Load(object sender, EventArgs e)
        {
            // Building the table first gives CalculationTotal an empty table to sum, so the total
            // box starts from zero lines.
            MakeTempTable();
            CalculationTotal();
        }
        /// <summary>
        /// Shows a stored purchase: header fields are copied from the master, the date comes from a
        /// Unix timestamp, and the lines are fetched by purchase id.
        /// </summary>
        public void LoadDetailFromList(PurchaseMaster purchMaster)
        {
            //Header
            txtFaktur.Text = purchMaster.PurchaseNo;
            txtSupplier.Tag = purchMaster.SupplierId;
            txtSupplier.Text = purchMaster.SupplierName;
            dtpPembelian.Value = ModUtils.ConvertUnixTimeStamp(purchMaster.PurchaseDateTs.ToString()).Value;

            _purchSrv = new PurchaseService();
            List<PurchaseItems> L = _purchSrv.GetPurchaseItems(purchMaster.PurchaseId);
            _purchSrv = null;

            // A fresh table replaces any lines typed earlier and rebinds the grid before the
            // loaded lines are added.
            MakeTempTable();
            foreach (PurchaseItems P in L)
            {
                DataRow rowT = dtTemp.NewRow();
                rowT["product_id"] = P.ProductId;
                rowT["product_sku"] = P.ProductCode;
                rowT["product_name"] = P.ProductName;
                rowT["hpp_unit_cost"] = P.LastHppUnitCost;
                rowT["unit_cost"] = P.UnitCost;
                rowT["qty"] = P.Qty;
                rowT["sub_total"] = P.SubTotal;
                dtTemp.Rows.Add(rowT);
            }
            CalculationTotal();
            // A loaded purchase can be viewed but not saved again here; only ClearForm turns
            // saving back on.
            btnSimpan.Enabled = false;
        }

        /// <summary>
        /// Builds a new table, binds it and styles the grid; every column is then locked except
        /// unit cost and qty, which are shaded as the cells the user fills in.
        /// </summary>
        private void MakeTempTable()
        {
            dtTemp = new DataTable();
            dtTemp.Columns.Add("product_id", typeof(int));
            dtTemp.Columns.Add("product_sku", typeof(string));
            dtTemp.Columns.Add("product_name", typeof(string));
            dtTemp.Columns.Add("hpp_unit_cost", typeof(decimal));
            dtTemp.Columns.Add("unit_cost", typeof(decimal));
            dtTemp.Columns.Add("qty", typeof(decimal));
            dtTemp.Columns.Add("sub_total", typeof(decimal));

            gvData.DataSource = dtTemp;
            GridStyle.SetStyleGridCell(gvData, dtTemp, FidArray);

            for (int i = 0; i < FidArray.GetLength(0); i++)
            {
                gvData.Columns[FidArray[i, 0].ToString()].ReadOnly = true;
            }
            gvData.Columns["unit_cost"].ReadOnly = false;
            gvData.Columns["qty"].ReadOnly = false;
            gvData.Columns["qty"].DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(255, 204, 204);
            gvData.Columns["unit_cost"].DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(255, 204, 204);
        }

        /// <summary>
        /// Cancelling the dialog also clears a supplier chosen earlier. The Tag keeps the id as a
        /// string; saving converts it with GetFieldForInt.
        /// </summary>
        private void btnLookSupplier_Click(object sender, EventArgs e)
        {
            var x = new DlgLookUp();
            _purchSrv = new PurchaseService();
            x.dt = _purchSrv.SupplierList();
            _purchSrv = null;

            object[,] fieldArray = new object[,]{ {"supplier_id","Id",50}, {"supplier_name","Nama Supplier",150},
                                  {"supplier_address","Alamat",250}  };

            x.Fields = new string[] { "supplier_name", "supplier_address" };
            x.KeyField = "supplier_id";
            x.FidArray = fieldArray;
            x.Width = 450;

            if (x.ShowDialog() == DialogResult.OK)
            {
                txtSupplier.Tag = x.ReturnRow["supplier_id"].ToString();
                txtSupplier.Text = x.ReturnRow["supplier_name"].ToString();
            }
            else
            {
                txtSupplier.Tag = null;
                txtSupplier.Text = String.Empty;
            }
            x.Dispose();
            x = null;
        }

        /// <summary>
        /// On OK, the product id goes in the code box's Tag and the raw last HPP in txtHppLast.Tag,
        /// and focus moves to qty so Enter can add the line.
        /// </summary>
        private void btnLookBarang_Click(object sender, EventArgs e)
        {
            var x = new DlgLookUp();
            _prodSrv = new ProductService();
            x.dt = _prodSrv.ProductMasterList();
            _prodSrv = null;

            //[0:Fieldname, 1:Caption, 2:Width]
            object[,] fieldArray = new object[,]{ 
                {"product_id","Id",0},
                {"product_sku","Kode",100}, 
                {"product_name","Nama Barang",350}, 
                {"product_type_desc", "Tipe", 0}, 
                {"uom_name", "Satuan", 100}, 
                {"hpp_unit_cost", "HPP Terakhir", 100}  
            };

            x.Fields = new string[] { "product_sku", "product_name" };
            x.KeyField = "product_id";
            x.FidArray = fieldArray;
            x.Width = 670;

            if (x.ShowDialog() == DialogResult.OK)
            {
                txtKodeBarang.Tag = x.ReturnRow["product_id"].ToString();
                txtKodeBarang.Text = x.ReturnRow["product_sku"].ToString();
                txtNamaBarang.Text = x.ReturnRow["product_name"].ToString();
                txtHppLast.Tag = x.ReturnRow["hpp_unit_cost"];
                // Shown with thousand separators and no decimals, e.g. 1234567 becomes
                // "1,234,567".
                txtHppLast.Text = x.ReturnRow["hpp_unit_cost"].GetFieldForNum().ToString("#,##0");
                txtQty.Focus();
            }
            else
            {
                txtKodeBarang.Tag = null;
                txtKodeBarang.Text = String.Empty;
                txtNamaBarang.Text = String.Empty;
            }
            x.Dispose();
            x = null;
        }

        /// <summary>
        /// Enter in the qty box takes the same path as the Tambah button.
        /// </summary>
        private void txtQty_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                AddNewRow();
        }

        /// <summary>
        /// Returns the first problem found, qty before product, or an empty string when the line
        /// can be added.
        /// </summary>
        private string validateAddNew()
        {
            if (txtQty.Text.GetFieldForInt() <= 0)
                return "Qty tidak valid !";
            if (txtNamaBarang.Text.Trim() == String.Empty)
                return "Pilih item barang !";
            return String.Empty;
        }

        /// <summary>
        /// Matches an existing line by SKU text, adds the new quantity to the first match and
        /// recomputes its sub total at that line's current unit cost: a line of qty 2 at 1000 plus
        /// 3 more gives qty 5 and sub total 5000.
        /// </summary>
        private bool MergeItemIfExist()
        {
            for (int i = 0; i < dtTemp.Rows.Count; i++)
            {
                if (dtTemp.Rows[i]["product_sku"].ToString() == txtKodeBarang.Text)
                {
                    dtTemp.Rows[i]["qty"] = dtTemp.Rows[i]["qty"].GetFieldForInt() + txtQty.Text.GetFieldForInt();
                    dtTemp.Rows[i]["sub_total"] = dtTemp.Rows[i]["qty"].GetFieldForInt() * dtTemp.Rows[i]["unit_cost"].GetFieldForNum();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Validates, merges or appends the line, refreshes the total, then clears the product
        /// inputs and returns focus to the code box for the next item.
        /// </summary>
        private void AddNewRow()
        {
            string ss = validateAddNew();
            if (ss.Trim() != String.Empty)
            {
                MessageBox.Show(ss, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (!MergeItemIfExist())
            {
                DataRow x = dtTemp.NewRow();
                x["product_id"] = txtKodeBarang.Tag.GetFieldForInt();
                x["product_sku"] = txtKodeBarang.Text;
                x["product_name"] = txtNamaBarang.Text;
                x["hpp_unit_cost"] = txtHppLast.Tag.GetFieldForNum();
                // New lines start at unit cost 0, so their sub total is 0 until the cost is typed
                // in the grid and CellValueChanged recomputes it.
                x["unit_cost"] = 0;
                x["qty"] = txtQty.Text.GetFieldForInt();
                x["sub_total"] = Math.Round(x["qty"].GetFieldForInt() * x["unit_cost"].GetFieldForNum());

                dtTemp.Rows.Add(x);
            }
            CalculationTotal();

            //Clear
            txtKodeBarang.Tag = null;
            txtKodeBarang.Clear();
            txtQty.Clear();
            txtNamaBarang.Clear();
            txtKodeBarang.Focus();
            //info harga 
            txtHppLast.Tag = null;
            txtHppLast.Text = String.Empty;
        }

        /// <summary>
        /// Sums sub_total over all rows with DataTable.Compute; the decimal goes in Tag for
        /// ValidateForm and saving, the text is formatted, e.g. 2500 as "2,500".
        /// </summary>
        private void CalculationTotal()
        {
            Decimal nTemp = 0;
            nTemp = dtTemp.Compute("SUM(sub_total)", "").GetFieldForNum();
            txtTotalPembelian.Tag = nTemp;
            txtTotalPembelian.Text = nTemp.ToString("#,#0");
        }

        void btnTambah_Click(object sender, EventArgs e)
        {
            AddNewRow();
        }

        void btnHapus_Click(object sender, EventArgs e)
        {
            if (dtTemp.Rows.Count == 0 || gvData.CurrentRow == null) return;
            // Removes the table row that the grid's current row shows, in whatever order the grid
            // is sorted.
            dtTemp.Rows.Remove(((DataRowView)gvData.CurrentRow.DataBoundItem).Row);
            CalculationTotal();
        }

        // Under Mono the sub total set below raises CellValueChanged again even when it does not
        // change, so the handler does its work once per edit.
        private bool isCellChanging;

        /// <summary>
        /// The flag also stops the handler's own write to sub_total from running it a second time.
        /// It recalculates the grid's current row, whichever column raised the event.
        /// </summary>
        private void gvData_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (isCellChanging || dtTemp.Rows.Count == 0) return;
            isCellChanging = true;
            // Recomputes the edited row's sub total, rounded to a whole number with
            // round-half-to-even: qty 2 × unit cost 1250.25 = 2500.5 gives 2500, and 3 × 1250.5 =
            // 3751.5 gives 3752. A cleared cell counts as 0.
            gvData.CurrentRow.Cells["sub_total"].Value = Math.Round(gvData.CurrentRow.Cells["unit_cost"].Value.GetFieldForNum() * gvData.CurrentRow.Cells["qty"].Value.GetFieldForNum());
            CalculationTotal();
            isCellChanging = false;
        }

        /// <summary>
        /// The third check also rejects a list whose lines all still have unit cost 0, since the
        /// total is then 0.
        /// </summary>
        private string ValidateForm()
        {
            if (txtSupplier.Text.Trim() == String.Empty)
                return "Pilih supplier !";
            if (dtTemp.Rows.Count == 0)
                return "Daftar pembelian barang masih kosong !";
            if (txtTotalPembelian.Tag.GetFieldForNum() == 0)
                return "Nilai pembelian masih kosong !";

            return String.Empty;
        }

        /// <summary>
        /// Validates, asks for confirmation with the purchase date, builds the master and its
        /// lines, sends them in one service call, and on success reports the number from the
        /// returned master and clears the form.
        /// </summary>
        private void btnSimpan_Click(object sender, EventArgs e)
        {
            String va = ValidateForm();
            if (va.Trim() != String.Empty)
            {
                MessageBox.Show(va, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (MessageBox.Show(String.Format("Pembelian barang tgl: '{0}' akan disimpan, anda Yakin ?",
                dtpPembelian.Value.ToString("dd/MM/yyyy")), "Konfirmasi", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                return;

            PurchaseMaster M = new PurchaseMaster();
            // Id 0 and an empty number are sent; the number shown afterwards is read from the
            // master the service returns.
            M.PurchaseId = 0;
            M.PurchaseNo = "";
            M.SupplierId = txtSupplier.Tag.GetFieldForInt();
            M.PurchaseDate = dtpPembelian.Value.ToString("yyyy-MM-dd");
            M.TotalItemsCost = txtTotalPembelian.Tag.GetFieldForNum();
            M.KurirCost = 0;
            M.CreateBy = SessionInfo.user.Id;
            M.ItemList = new List<TransMutasi>();

            // Each grid row becomes an inbound movement of type "BELI" for warehouse code "GST".
            // TotalCost is the unrounded product of qty and unit cost, so 3 × 1250.5 gives 3751.5
            // here while the grid shows 3752.
            foreach (DataRow dr in dtTemp.Rows)
            {
                TransMutasi T = new TransMutasi();
                T.GudangCode = "GST";
                T.IOFlag = "I";
                T.ProductId = dr["product_id"].GetFieldForInt();
                T.Qty = dr["qty"].GetFieldForInt();
                T.RefTransId = 0;
                T.UnitCost = dr["unit_cost"].GetFieldForNum();
                T.TotalCost = T.Qty * T.UnitCost;
                T.TransDate = M.PurchaseDate;
                T.TransTypeCode = "BELI";

                M.ItemList.Add(T);
            }

            this.Cursor = Cursors.AppStarting;
            _purchSrv = new PurchaseService();
            ResultValue xRet = _purchSrv.PurchaseAddUpdate(M);
            _purchSrv = null;
            this.Cursor = Cursors.Default;

            // A non-empty RetMsg stops here and keeps every input, so the user can correct the
            // data and save again.
            if (xRet.RetMsg.Trim() != String.Empty)
            {
                MessageBox.Show(xRet.RetMsg, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            MessageBox.Show(String.Format("Data pembelian berhasil disimpan dengan No Faktur: {0}",((PurchaseMaster)xRet.RetVal).PurchaseNo),
                            "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Information);
            ClearForm();
        }

        /// <summary>
        /// Empties the rows of the current table, so the grid stays bound to it, resets the date to
        /// today and re-enables saving after a loaded purchase was shown.
        /// </summary>
        private void ClearForm()
        {
            txtFaktur.Clear();
            txtSupplier.Tag = null;
            txtSupplier.Clear();
            txtHppLast.Tag = null;
            txtHppLast.Clear();
            txtKodeBarang.Tag = null;
            txtKodeBarang.Clear();
            txtNamaBarang.Clear();
            txtQty.Clear();
            txtTotalPembelian.Tag = null;
            txtTotalPembelian.Clear();
            dtpPembelian.Value = DateTime.Now.Date;

            dtTemp.Rows.Clear();
            btnSimpan.Enabled = true;
        }

        private void btnBaru_Click(object sender, EventArgs e)
        {
            ClearForm();
        }
    }
}
