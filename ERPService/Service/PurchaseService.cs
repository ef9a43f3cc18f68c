/*
 * Lists suppliers and purchases and saves purchases. PurchaseAddUpdate writes the header, then for
 * each item a purchase_product row, a StockLedger.Post of that item and a cost update on
 * ms_product, all in one transaction; the generated number and ids are written back onto the
 * passed objects. The read methods return purchase lines either as a DataTable or as PurchaseItems
 * objects, and a supplier change is saved together with its audit entry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ERPService.Entity;
using ERPService.Helper;
using ERPService.Model;

namespace ERPService.Service
{
    public class PurchaseService
    {
        public DataTable SupplierList()
        {
            return DbAccess.Query("SELECT supplier_id, supplier_name, supplier_address FROM ms_supplier ORDER BY supplier_name");
        }

        /// <summary>
        /// The purchases, filtered by the clause (aliases pc, sp).
        /// </summary>
        public DataTable PurchaseList(string sqlFilter)
        {
            // sqlFilter is pasted after WHERE 1 = 1, so it must start with AND and carry its own
            // values, as no parameters are bound; purchase_date_ts is the date in epoch seconds.
            return DbAccess.Query(@"SELECT pc.purchase_id, pc.purchase_no, to_char(pc.purchase_date, 'DD/MM/YYYY') AS purchase_date,
                extract(epoch FROM pc.purchase_date)::bigint AS purchase_date_ts, pc.supplier_id, sp.supplier_name, pc.total_items_cost
                FROM purchase pc INNER JOIN ms_supplier sp ON sp.supplier_id = pc.supplier_id
                WHERE 1 = 1 " + sqlFilter + " ORDER BY pc.purchase_date DESC, pc.purchase_id DESC");
        }

        /// <summary>
        /// Saves a new purchase with a generated number, its lines and a stock movement per line
        /// (BELI into GST); each product's average cost becomes its hpp_unit_cost and the price
        /// paid its hpp_unit_real. RetVal is the purchase with its number.
        /// </summary>
        public ResultValue PurchaseAddUpdate(PurchaseMaster m)
        {
            string msg = DbAccess.InTransaction((conn, trx) =>
            {
                // The prefix is PB plus two-digit year and month of PurchaseDate; the number is
                // stored on m so RetVal returns it.
                m.PurchaseNo = DocNumber.Next(conn, trx, "purchase", "purchase_no", "PB" + DateTime.Parse(m.PurchaseDate).ToString("yyMM"));
                m.PurchaseId = (long)DbAccess.Scalar(conn, trx, @"INSERT INTO purchase (purchase_no, purchase_date, supplier_id, total_items_cost, kurir_cost, create_by)
                    VALUES (@1, @2, @3, @4, @5, @6) RETURNING purchase_id", m.PurchaseNo, m.PurchaseDate, m.SupplierId, m.TotalItemsCost, m.KurirCost, m.CreateBy);
                foreach (TransMutasi t in m.ItemList)
                {
                    // The new line id goes into RefTransId before Post, tying the stock movement
                    // to this purchase line.
                    t.RefTransId = (long)DbAccess.Scalar(conn, trx, "INSERT INTO purchase_product (purchase_id, product_id, qty, unit_cost) VALUES (@1, @2, @3, @4) RETURNING purchase_product_id",
                        m.PurchaseId, t.ProductId, t.Qty, t.UnitCost);
                    StockLedger.Post(conn, trx, t, m.CreateBy);
                    // Runs after Post; hpp_unit_cost takes hpp_avg from the newest trans_mutasi
                    // row (highest trans_id) of this product in the item's warehouse, and becomes
                    // null if there is none.
                    DbAccess.Execute(conn, trx, @"UPDATE ms_product SET hpp_unit_real = @1, hpp_unit_cost = (SELECT hpp_avg FROM trans_mutasi WHERE product_id = @2
                        AND gudang_code = @3 ORDER BY trans_id DESC LIMIT 1) WHERE product_id = @2", t.UnitCost, t.ProductId, t.GudangCode);
                }
                return string.Empty;
            });
            return new ResultValue { RetMsg = msg, RetVal = m };
        }

        public DataTable PurchaseDetailListByPurchaseId(long purchaseId)
        {
            return DbAccess.Query(@"SELECT pp.product_id, p.product_sku, p.product_name, pp.qty, pp.unit_cost, pp.qty * pp.unit_cost AS total_cost
                FROM purchase_product pp INNER JOIN ms_product p ON p.product_id = pp.product_id WHERE pp.purchase_id = @1 ORDER BY pp.purchase_product_id", purchaseId);
        }

        /// <summary>
        /// LastHppUnitCost is the product's current hpp_unit_cost, not the cost at purchase time;
        /// SubTotal is qty × unit_cost, e.g. 3 × 2500 = 7500.
        /// </summary>
        public List<PurchaseItems> GetPurchaseItems(long purchaseId)
        {
            return DbAccess.Query(@"SELECT pp.product_id, p.product_sku, p.product_name, p.hpp_unit_cost, pp.unit_cost, pp.qty
                FROM purchase_product pp INNER JOIN ms_product p ON p.product_id = pp.product_id WHERE pp.purchase_id = @1 ORDER BY pp.purchase_product_id", purchaseId)
                .Rows.Cast<DataRow>().Select(r => new PurchaseItems
                {
                    ProductId = (int)r["product_id"], ProductCode = (string)r["product_sku"], ProductName = (string)r["product_name"],
                    LastHppUnitCost = (decimal)r["hpp_unit_cost"], UnitCost = (decimal)r["unit_cost"], Qty = (decimal)r["qty"],
                    SubTotal = (decimal)r["qty"] * (decimal)r["unit_cost"]
                }).ToList();
        }

        /// <summary>
        /// Gives the purchase its new supplier and keeps the change in the audit log.
        /// </summary>
        public string SupplierChangeTrans(AuditLog log, SupplierChangePurchase change)
        {
            return DbAccess.InTransaction((conn, trx) =>
            {
                // Both writes share one transaction, so the supplier change and its audit row
                // commit or roll back together.
                DbAccess.Execute(conn, trx, "UPDATE purchase SET supplier_id = @1 WHERE purchase_id = @2", change.to_supplier_id, change.trx_id);
                DbAccess.Execute(conn, trx, "INSERT INTO audit_log (log_type_code, content_log) VALUES (@1, @2)", log.LogTypeCode, log.ContentLog);
                return string.Empty;
            });
        }
    }
}
