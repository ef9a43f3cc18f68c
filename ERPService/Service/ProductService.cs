/*
 * Maintains ms_product and reads warehouses for pick lists. Saving checks the SKU against other
 * rows before inserting or updating, and deleting first checks that no stock movement, sale line
 * or purchase line refers to the product; both run inside DbAccess.InTransaction and return an
 * empty string or a message.
 */
using System;
using System.Data;
using ERPService.Entity;

namespace ERPService.Service
{
    public class ProductService
    {
        public DataTable ProductMasterList()
        {
            // The LEFT JOINs keep products that have no type or unit, with those names null.
            return DbAccess.Query(@"SELECT p.product_id, p.product_sku, p.product_name, t.product_type_desc, p.product_type_code,
                p.uom_id, u.uom_name, p.stock_min, p.price, p.price_grosir, p.price_retail, p.hpp_unit_cost, p.hpp_unit_real
                FROM ms_product p LEFT JOIN ms_product_type t ON t.product_type_code = p.product_type_code
                LEFT JOIN ms_uom u ON u.uom_id = p.uom_id ORDER BY p.product_name");
        }

        /// <summary>
        /// Adds the product when ProductId is 0, else updates it; the cost fields stay with the
        /// purchases.
        /// </summary>
        public string ProductMasterAddUpdate(ProductMaster p)
        {
            return DbAccess.InTransaction((conn, trx) =>
            {
                // product_id <> @2 skips the row being edited; for a new product (ProductId 0)
                // every row whose id is not 0 is checked.
                if (Convert.ToInt64(DbAccess.Scalar(conn, trx, "SELECT COUNT(*) FROM ms_product WHERE product_sku = @1 AND product_id <> @2", p.ProductCode, p.ProductId)) > 0)
                    return "Kode produk sudah dipakai !";
                // ProductId 0 picks the insert; any other value updates that id, and an id with no
                // row updates nothing without any message.
                if (p.ProductId == 0)
                    DbAccess.Execute(conn, trx, @"INSERT INTO ms_product (product_sku, product_name, product_type_code, uom_id, stock_min, price, price_grosir, price_retail)
                        VALUES (@1, @2, @3, @4, @5, @6, @7, @8)", p.ProductCode, p.ProductName, p.ProductTypeCode, p.UomId, p.StokMin, p.Price, p.PriceGrosir, p.PriceRetail);
                else
                    DbAccess.Execute(conn, trx, @"UPDATE ms_product SET product_sku = @1, product_name = @2, product_type_code = @3, uom_id = @4, stock_min = @5,
                        price = @6, price_grosir = @7, price_retail = @8 WHERE product_id = @9",
                        p.ProductCode, p.ProductName, p.ProductTypeCode, p.UomId, p.StokMin, p.Price, p.PriceGrosir, p.PriceRetail, p.ProductId);
                return string.Empty;
            });
        }

        /// <summary>
        /// Removes a product that no document or stock movement uses.
        /// </summary>
        public string ProductMasterDelete(int productId)
        {
            return DbAccess.InTransaction((conn, trx) =>
            {
                // The three EXISTS tests are combined in one query, so a single true blocks the
                // delete before anything is removed.
                if ((bool)DbAccess.Scalar(conn, trx, @"SELECT EXISTS (SELECT 1 FROM trans_mutasi WHERE product_id = @1) OR EXISTS (SELECT 1 FROM sale_product WHERE product_id = @1)
                    OR EXISTS (SELECT 1 FROM purchase_product WHERE product_id = @1)", productId))
                    return "Produk sudah dipakai di transaksi, tidak dapat dihapus !";
                // Only the product row is deleted; rows in other tables are not touched.
                DbAccess.Execute(conn, trx, "DELETE FROM ms_product WHERE product_id = @1", productId);
                return string.Empty;
            });
        }

        /// <summary>
        /// The warehouses; the first row ('') stands for "no warehouse chosen".
        /// </summary>
        public DataTable GudangList()
        {
            return DbAccess.Query("SELECT gudang_code, gudang_name FROM ms_gudang ORDER BY gudang_code");
        }
    }
}
