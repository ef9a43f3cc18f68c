using System;
using System.Data;
using System.Linq;
using ERPService.Entity;
using ERPService.Helper;
using ERPService.Model;

namespace ERPService.Service
{
    /// <summary>
    /// Returns of sales (JUAL: the goods come back in, the invoice is lowered) and of purchases
    /// (BELI: the goods go back out).
    /// </summary>
    public class ReturService
    {
        private const string LIST_SQL = @"SELECT rm.retur_id, rm.retur_no, rm.retur_type_code, COALESCE(sl.sale_no, pc.purchase_no) AS faktur_no, rm.trans_ref_id,
            to_char(rm.retur_date, 'DD/MM/YYYY') AS retur_date, COALESCE(cs.customer_name, sp.supplier_name) AS customer_name,
            (SELECT SUM(rd.qty_retur * rd.unit_price) FROM retur_details rd WHERE rd.retur_id = rm.retur_id) AS total_hpp
            FROM retur_master rm
            LEFT JOIN sales sl ON rm.retur_type_code = 'JUAL' AND sl.sale_id = rm.trans_ref_id
            LEFT JOIN ms_customer cs ON cs.customer_id = sl.customer_id
            LEFT JOIN purchase pc ON rm.retur_type_code = 'BELI' AND pc.purchase_id = rm.trans_ref_id
            LEFT JOIN ms_supplier sp ON sp.supplier_id = pc.supplier_id
            WHERE rm.retur_type_code = @1 ";

        /// <summary>
        /// The returns of a type, filtered by the clause (aliases rm, sl, pc); noFaktur binds to
        /// its @2.
        /// </summary>
        public DataTable ReturListFilter(string sqlFilter, string returType, string noFaktur)
        {
            return DbAccess.Query(LIST_SQL + sqlFilter + " ORDER BY rm.retur_date DESC, rm.retur_id DESC", returType, noFaktur);
        }

        public DataTable ReturListBySaleId(long saleId)
        {
            return DbAccess.Query(LIST_SQL + "AND rm.trans_ref_id = @2 ORDER BY rm.retur_id", "JUAL", saleId);
        }

        public DataTable ReturDetailListByReturId(long returId)
        {
            return DbAccess.Query(@"SELECT rd.product_id, p.product_name, rd.qty_retur AS qty, rd.unit_hpp, rd.unit_price,
                rd.qty_retur * rd.unit_hpp AS total_hpp, rd.qty_retur * rd.unit_price AS total_price
                FROM retur_details rd INNER JOIN ms_product p ON p.product_id = rd.product_id WHERE rd.retur_id = @1 ORDER BY rd.retur_detail_id", returId);
        }

        /// <summary>
        /// The lines of the sale (JUAL) or purchase (BELI) with what was bought or sold, what was
        /// returned before and what may still be returned.
        /// </summary>
        public DataTable ReturItemsByTrans(string returType, long transRefId)
        {
            return DbAccess.Query(ReturItemsSql(returType), returType, transRefId);
        }

        /// <summary>
        /// Saves a return: no more of a product than was sold or bought and not yet returned. A
        /// sale return books each line in (RTJL) at the cost it went out at and lowers the
        /// invoice; a purchase return books it out (RTBL). RetVal is the return number.
        /// </summary>
        public ResultValue ReturAdd(ReturMaster m)
        {
            string msg = DbAccess.InTransaction((conn, trx) =>
            {
                DataTable sisa = DbAccess.Query(conn, trx, ReturItemsSql(m.ReturTypeCode), m.ReturTypeCode, m.TransRefId);
                foreach (SaleItem i in m.ItemList)
                {
                    DataRow s = sisa.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["product_id"] == i.ProductId);
                    if (s == null || i.Qty > (decimal)s["qty_sisa"])
                        return string.Format("Qty retur {0} melebihi sisa yang bisa diretur !", s == null ? i.ProductId.ToString() : s["product_name"]);
                }
                bool jual = m.ReturTypeCode == "JUAL";
                m.ReturNo = DocNumber.Next(conn, trx, "retur_master", "retur_no", (jual ? "RJ" : "RB") + DateTime.Parse(m.ReturDate).ToString("yyMM"));
                m.ReturId = (long)DbAccess.Scalar(conn, trx, @"INSERT INTO retur_master (retur_no, retur_type_code, trans_ref_id, retur_date, remarks, create_by)
                    VALUES (@1, @2, @3, @4, @5, @6) RETURNING retur_id", m.ReturNo, m.ReturTypeCode, m.TransRefId, m.ReturDate, m.Remarks ?? "", m.CreateBy);
                foreach (SaleItem i in m.ItemList.Where(x => x.Qty > 0))
                {
                    long lineId = (long)DbAccess.Scalar(conn, trx, "INSERT INTO retur_details (retur_id, product_id, qty_retur, unit_price) VALUES (@1, @2, @3, @4) RETURNING retur_detail_id",
                        m.ReturId, i.ProductId, i.Qty, i.UnitPrice);
                    object outCost = jual ? DbAccess.Scalar(conn, trx, @"SELECT MAX(tm.unit_cost) FROM trans_mutasi tm INNER JOIN sale_product sp ON sp.sale_product_id = tm.ref_trans_id
                        WHERE tm.trans_type_code = 'JUAL' AND sp.sale_id = @1 AND sp.product_id = @2", m.TransRefId, i.ProductId) : null;
                    decimal cost = StockLedger.Post(conn, trx, new TransMutasi
                    {
                        GudangCode = "GST", IOFlag = jual ? "I" : "O", TransTypeCode = jual ? "RTJL" : "RTBL", TransDate = m.ReturDate, ProductId = i.ProductId, Qty = i.Qty,
                        UnitCost = outCost is decimal ? (decimal)outCost : 0, RefTransId = lineId
                    }, m.CreateBy);
                    DbAccess.Execute(conn, trx, "UPDATE retur_details SET unit_hpp = @1 WHERE retur_detail_id = @2", cost, lineId);
                }
                if (jual)
                {
                    long invoiceId = (long)DbAccess.Scalar(conn, trx, "SELECT invoice_id FROM invoice WHERE sale_id = @1", m.TransRefId);
                    DbAccess.Execute(conn, trx, "UPDATE invoice SET total_retur = total_retur + (SELECT SUM(qty_retur * unit_price) FROM retur_details WHERE retur_id = @1) WHERE invoice_id = @2",
                        m.ReturId, invoiceId);
                    SaleService.RecalcInvoice(conn, trx, invoiceId, "RETUR", m.ReturNo, m.CreateBy);
                }
                return string.Empty;
            });
            return new ResultValue { RetMsg = msg, RetVal = m.ReturNo };
        }

        /// <summary>
        /// The query of ReturItemsByTrans: @1 the return type, @2 the sale or purchase.
        /// </summary>
        private static string ReturItemsSql(string returType)
        {
            string lines = returType == "JUAL"
                ? "SELECT product_id, qty, unit_price FROM sale_product WHERE sale_id = @2"
                : "SELECT product_id, qty, unit_cost AS unit_price FROM purchase_product WHERE purchase_id = @2";
            return @"WITH l AS (" + lines + @"),
                r AS (SELECT rd.product_id, SUM(rd.qty_retur) AS qty_retur FROM retur_details rd INNER JOIN retur_master rm ON rm.retur_id = rd.retur_id
                    WHERE rm.retur_type_code = @1 AND rm.trans_ref_id = @2 GROUP BY rd.product_id)
                SELECT l.product_id, p.product_sku, p.product_name, SUM(l.qty) AS qty, COALESCE(MAX(r.qty_retur), 0) AS qty_sudah_retur,
                    SUM(l.qty) - COALESCE(MAX(r.qty_retur), 0) AS qty_sisa, MAX(l.unit_price) AS unit_price, 0::numeric AS qty_retur
                FROM l INNER JOIN ms_product p ON p.product_id = l.product_id LEFT JOIN r ON r.product_id = l.product_id
                GROUP BY l.product_id, p.product_sku, p.product_name ORDER BY p.product_name";
        }
    }
}
