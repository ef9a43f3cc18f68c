using System.Data;

namespace ERPService.Service
{
    public class ProductService
    {
        public DataTable ProductMasterList()
        {
            return DbAccess.Query(@"SELECT p.product_id, p.product_sku, p.product_name, t.product_type_desc, p.product_type_code,
                p.uom_id, u.uom_name, p.stock_min, p.price, p.price_grosir, p.price_retail, p.hpp_unit_cost, p.hpp_unit_real
                FROM ms_product p LEFT JOIN ms_product_type t ON t.product_type_code = p.product_type_code
                LEFT JOIN ms_uom u ON u.uom_id = p.uom_id ORDER BY p.product_name");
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
