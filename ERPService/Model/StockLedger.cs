using System;
using System.Data;
using ERPService.Entity;
using Npgsql;

namespace ERPService.Model
{
    /// <summary>
    /// Writes stock movements to trans_mutasi with the product's running balance in the
    /// warehouse: an incoming movement adds its cost and sets a new average cost; an outgoing one
    /// leaves at the average cost.
    /// </summary>
    public static class StockLedger
    {
        /// <summary>
        /// Posts the movement and returns the unit cost it was booked at.
        /// </summary>
        public static decimal Post(NpgsqlConnection conn, NpgsqlTransaction trx, TransMutasi m, int createBy)
        {
            // The product row is locked so that postings of one product follow one another.
            DbAccess.Execute(conn, trx, "SELECT 1 FROM ms_product WHERE product_id = @1 FOR UPDATE", m.ProductId);
            DataTable last = DbAccess.Query(conn, trx, @"SELECT qty_saldo, total_cost_saldo, hpp_avg FROM trans_mutasi
                WHERE product_id = @1 AND gudang_code = @2 ORDER BY trans_id DESC LIMIT 1", m.ProductId, m.GudangCode);
            decimal qty0 = 0, total0 = 0, avg0 = 0;
            if (last.Rows.Count > 0)
            {
                qty0 = (decimal)last.Rows[0]["qty_saldo"];
                total0 = (decimal)last.Rows[0]["total_cost_saldo"];
                avg0 = (decimal)last.Rows[0]["hpp_avg"];
            }
            bool masuk = m.IOFlag == "I";
            decimal cost = masuk ? m.UnitCost : avg0;
            decimal qty = qty0 + (masuk ? m.Qty : -m.Qty);
            decimal total = total0 + (masuk ? 1 : -1) * m.Qty * cost;
            decimal avg = masuk && qty > 0 ? Math.Round(total / qty, 2) : avg0;
            if (qty == 0) total = 0;
            DbAccess.Execute(conn, trx, @"INSERT INTO trans_mutasi (trans_date, product_id, gudang_code, trans_type_code, io_flag, qty,
                unit_cost, total_cost, qty_saldo, total_cost_saldo, hpp_avg, ref_trans_id, create_by)
                VALUES (COALESCE(@1, current_date::text)::date, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13)",
                m.TransDate, m.ProductId, m.GudangCode, m.TransTypeCode, m.IOFlag, m.Qty, cost, m.Qty * cost, qty, total, avg, m.RefTransId, createBy);
            return cost;
        }
    }
}
