/*
 * Lists product master records in a read-only grid and lets the user add, edit, delete, refresh
 * and filter them. LoadProduct fetches the full list from ProductService into dtProduct, binds it
 * through the shared dvProduct view and restyles the grid from fidArray. Every action that changes
 * data calls LoadProduct again after it succeeds. Add and edit both open DlgSetupProductAdd, told
 * apart by IsNew, and edit pre-fills a ProductMaster from the current row. The filter box changes
 * only dvProduct.RowFilter, so it narrows the rows already loaded without fetching again.
 */
using ControlLibs.Utils;
using ControlLibs.Widget;
using ERPService.Entity;
using ERPService.Service;
using ERPService.Utils;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ERPView.Master
{
    public partial class ModSetupProduct : ControlLibs.Tombol.BaseUserControl
    {
        /// <summary>
        /// Taken from this.Tag by a cast on load, so Tag has to hold an AccessControl by then.
        /// </summary>
        AccessControl acl;
        ProductService productSrv;
        DataTable dtProduct;
        /// <summary>
        /// One view is kept for the control's lifetime. Each reload points it at the new table and
        /// binds the grid to it, so the filter box works on the same rows the grid shows.
        /// </summary>
        DataView dvProduct = new DataView();
        /// <summary>
        /// Each row describes one grid column: field name, header text, and a third value passed to
        /// GridStyle.SetStyleGrid. The entries with 0 there are product_id, uom_id and
        /// hpp_unit_real, and LoadProduct changes only the last of these.
        /// </summary>
        object[,] fidArray = new object[,]
            {
                {"product_id","Id",0},
                {"product_sku","Kode",100},
                {"product_name","Nama Produk",400},
                {"product_type_desc","Tipe",70},
                {"uom_id","Uom ID",0},
                {"uom_name","Satuan",50},
                {"stock_min","Stock Min",100},
                {"price","H.Jual S.Agent",100},
                {"price_grosir","H.Jual Grosir",100},
                {"price_retail","H.Jual Retail",100},
                {"hpp_unit_cost","Hpp",100},
                {"hpp_unit_real","Hpp Real",0},
            };
        /// <summary>
        /// Compared exactly, and case-sensitively, with SessionInfo.user.RoleName by Contains.
        /// </summary>
        string[] ROLE_ADMIN = { "SUPERVISOR", "ADMINISTRATOR" };

        public ModSetupProduct()
        {
            InitializeComponent();
        }       

        private void ModSetupProduct_Load(object sender, EventArgs e)
        {
            acl  = (AccessControl)this.Tag ;
            ModUtils.SetToolBarMenuStyle(toolButton);
            tbAddNew.Image  = MyResource.GetImageByName("add_new");
            tbEdit.Image    = MyResource.GetImageByName("edit");
            tbDelete.Image  = MyResource.GetImageByName("trash");
            tbRefresh.Image = MyResource.GetImageByName("refresh");        
            // Mono lays a ToolStripTextBox out at the width of its text (none when empty); the
            // minimum keeps the Designer's 200.
            toolTxtFilter.TextBox.MinimumSize = new System.Drawing.Size(200, 0);
            LoadProduct();
        }
        
        public override void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Keystrokes are ignored unless ModUtils.IsCheckedUCX accepts this control.
            if (!ModUtils.IsCheckedUCX(this))
            {
                return;
            }
            switch (e.KeyCode)
            {
                case Keys.F1:
                    break;
            }
        }

        private void LoadProduct()
        {
            // A fresh service is created for each call and dropped as soon as its result returns;
            // delete follows the same pattern.
            productSrv = new ProductService();
            dtProduct = productSrv.ProductMasterList();
            productSrv = null;

            // dtProduct is replaced on each load, so the view is re-pointed at it before the grid
            // is bound.
            dvProduct.Table = dtProduct;
            gvData.DataSource = dvProduct;

            // The value for hpp_unit_real becomes 100 only for SUPERVISOR or ADMINISTRATOR.
            // Because fidArray is a field, the change stays for every later reload in this
            // control, and nothing sets it back to 0.
            for (int i = 0; i < fidArray.GetLength(0); i++)
            {
                if ((string)fidArray[i, 0] == "hpp_unit_real")
                {
                    if (ROLE_ADMIN.Contains(SessionInfo.user.RoleName))
                    {
                        fidArray[i, 2] = 100;  //Show Hpp Real
                    }
                }
            }
            
            GridStyle.SetStyleGrid(gvData, dtProduct, fidArray);
        }

        private void tbRefresh_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.AppStarting;
            LoadProduct();
            this.Cursor = Cursors.Default;
        }

        private void tbAddNew_Click(object sender, EventArgs e)
        {
            DlgSetupProductAdd dlg = new DlgSetupProductAdd();
            dlg.IsNew = true;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                LoadProduct();
            }
        }

        private void tbEdit_Click(object sender, EventArgs e)
        {
            // Edit does nothing when the grid is unbound or the table is empty. It warns only when
            // rows exist but none is current.
            if (gvData.DataSource == null)
                return;

            if (dtProduct.Rows.Count == 0)
                return;

            if (gvData.CurrentRow == null)
            {
                MessageBox.Show("Pilih data Produk !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DlgSetupProductAdd dlg = new DlgSetupProductAdd();
            dlg.IsNew = false;
            // Cell values are copied from the current row into the dialog's ProductMaster. Ids and
            // numbers pass through ModUtils.GetFieldForInt and GetFieldForNum, and text goes
            // through ToString.
            dlg.product = new ProductMaster();
            dlg.product.ProductId = ModUtils.GetFieldForInt(gvData.CurrentRow.Cells["product_id"].Value);
            dlg.product.ProductCode = gvData.CurrentRow.Cells["product_sku"].Value.ToString();
            dlg.product.ProductName = gvData.CurrentRow.Cells["product_name"].Value.ToString();
            dlg.product.ProductTypeCode = gvData.CurrentRow.Cells["product_type_code"].Value.ToString();
            dlg.product.UomId = ModUtils.GetFieldForInt(gvData.CurrentRow.Cells["uom_id"].Value);
            dlg.product.HppUnit = ModUtils.GetFieldForNum(gvData.CurrentRow.Cells["hpp_unit_cost"].Value);
            dlg.product.HppUnitReal = ModUtils.GetFieldForNum(gvData.CurrentRow.Cells["hpp_unit_real"].Value);

            dlg.product.Price = ModUtils.GetFieldForNum(gvData.CurrentRow.Cells["price"].Value);
            dlg.product.PriceGrosir = ModUtils.GetFieldForNum(gvData.CurrentRow.Cells["price_grosir"].Value);
            dlg.product.PriceRetail = ModUtils.GetFieldForNum(gvData.CurrentRow.Cells["price_retail"].Value);
            dlg.product.StokMin = ModUtils.GetFieldForInt(gvData.CurrentRow.Cells["stock_min"].Value);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                LoadProduct();
            }

        }

        private void tbDelete_Click(object sender, EventArgs e)
        {
            // Unlike edit, delete checks only for a current row before it asks for confirmation by
            // product name.
            if (gvData.CurrentRow == null)
            {
                MessageBox.Show("Pilih data Produk !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show(string.Format("Produk : '{0}' akan dihapus, Anda Yakin ?", gvData.CurrentRow.Cells["product_name"].Value), "Konfirmasi", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                return;
            productSrv = new ProductService();
            // ProductMasterDelete returns an empty string on success. Any other text is shown as a
            // warning, and the list is not reloaded.
            string result = productSrv.ProductMasterDelete(ModUtils.GetFieldForInt(gvData.CurrentRow.Cells["product_id"].Value));
            productSrv = null;
            if (result != string.Empty)
            {
                MessageBox.Show(result, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            MessageBox.Show("Produk berhasil dihapus", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Information);
            LoadProduct();
        }

        private void toolTxtFilter_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The text is trimmed and each single quote is doubled so it stays inside the
                // quoted LIKE pattern. A row matches when its SKU or its name contains the text
                // anywhere. Any exception from setting the filter is swallowed, so typing never
                // raises an error.
                dvProduct.RowFilter = string.Format("product_sku LIKE '%{0}%' OR product_name LIKE '%{0}%'",toolTxtFilter.Text.Trim().Replace("'", "''"));
            }
            catch (Exception) { }
        }

       
    }
}
