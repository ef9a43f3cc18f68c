/*
 * Creates sales with their lines, invoice and outgoing stock movements, lists and reads sales,
 * invoices and shipments, and changes invoice headers. RecalcInvoice is the shared step that
 * derives charge_amount, invoice_balance and settlement_date from the stored totals and writes an
 * invoice_log row; SaleAdd, the invoice change methods here and the payment and return services
 * call it after touching an invoice's figures, inside their own transaction. Print counts come
 * from invoice_print_log rows.
 */
using System;
using System.Data;
using System.Linq;
using ERPService.Entity;
using ERPService.Helper;
using ERPService.Model;
using Npgsql;

namespace ERPService.Service
{
    /// <summary>
    /// Sales, their invoices and shipments.
    /// </summary>
    public class SaleService
    {
        /// <summary>
        /// The sales with their invoices, filtered by the clause (aliases sls, inv, cs); args bind
        /// to its @1, @2 ….
        /// </summary>
        public DataTable SaleListByRangeDate(string sqlFilter, params object[] args)
        {
            // sqlFilter follows WHERE 1 = 1, so it must begin with AND; the LEFT JOINs give '' for
            // tgl_kirim and salesman_name when there is no shipment or salesman, and due_days is
            // the day count between invoice date and due date.
            return DbAccess.Query(@"SELECT sls.sale_id, inv.invoice_id, inv.invoice_no, to_char(sls.sale_date, 'DD/MM/YYYY') AS sale_date, sls.customer_id,
                cs.customer_name, cs.address AS customer_address, cs.person_name AS customer_up, to_char(inv.due_date, 'DD/MM/YYYY') AS due_date,
                inv.due_date - inv.invoice_date AS due_days, sls.total_price, inv.discount, inv.charge_amount, inv.invoice_balance,
                COALESCE(to_char(sh.shipment_date, 'DD/MM/YYYY'), '') AS tgl_kirim, COALESCE(sm.salesman_name, '') AS salesman_name
                FROM sales sls
                INNER JOIN invoice inv ON inv.sale_id = sls.sale_id
                INNER JOIN ms_customer cs ON cs.customer_id = sls.customer_id
                LEFT JOIN ms_salesman sm ON sm.salesman_id = inv.salesman_id
                LEFT JOIN shipment sh ON sh.sale_id = sls.sale_id
                WHERE 1 = 1 " + sqlFilter + " ORDER BY sls.sale_date DESC, sls.sale_id DESC", args);
        }

        /// <summary>
        /// Saves a new sale as one: the sale and its lines, its invoice (due after DueDays) and a
        /// stock movement JUAL out of warehouse GST per line. RetVal is the sale with its number.
        /// </summary>
        public ResultValue SaleAdd(SaleMaster s)
        {
            string msg = DbAccess.InTransaction((conn, trx) =>
            {
                // The sale number uses prefix INV plus two-digit year and month of SaleDate, and
                // is also stored as the invoice number below.
                s.SaleCode = DocNumber.Next(conn, trx, "sales", "sale_no", "INV" + DateTime.Parse(s.SaleDate).ToString("yyMM"));
                // The total is computed before the header insert because sales stores it; e.g. 2 ×
                // 15000 plus 1 × 5000 gives 35000.
                s.TotalPrice = s.ItemList.Sum(i => i.Qty * i.UnitPrice);
                s.SaleId = (long)DbAccess.Scalar(conn, trx, "INSERT INTO sales (sale_no, sale_date, customer_id, total_price, create_by) VALUES (@1, @2, @3, @4, @5) RETURNING sale_id",
                    s.SaleCode, s.SaleDate, s.CustomerId, s.TotalPrice, s.CreateBy);
                foreach (SaleItem i in s.ItemList)
                {
                    // Each line's id becomes the movement's RefTransId; ReturService finds the
                    // sold cost by joining trans_mutasi.ref_trans_id to sale_product.
                    long lineId = (long)DbAccess.Scalar(conn, trx, "INSERT INTO sale_product (sale_id, product_id, qty, unit_price) VALUES (@1, @2, @3, @4) RETURNING sale_product_id",
                        s.SaleId, i.ProductId, i.Qty, i.UnitPrice);
                    StockLedger.Post(conn, trx, new TransMutasi { GudangCode = "GST", IOFlag = "O", TransTypeCode = "JUAL", TransDate = s.SaleDate, ProductId = i.ProductId, Qty = i.Qty, RefTransId = lineId }, s.CreateBy);
                }
                // due_date is SaleDate plus DueDays days, so 30 gives a date 30 days later; a
                // SalesmanId of 0 is stored as null.
                s.InvoiceId = (long)DbAccess.Scalar(conn, trx, @"INSERT INTO invoice (sale_id, invoice_no, invoice_date, due_date, salesman_id, total_price, discount, create_by)
                    VALUES (@1, @2, @3::date, @3::date + @4::int, @5, @6, @7, @8) RETURNING invoice_id",
                    s.SaleId, s.SaleCode, s.SaleDate, s.DueDays, s.SalesmanId == 0 ? null : (object)s.SalesmanId, s.TotalPrice, s.Discount, s.CreateBy);
                // RecalcInvoice runs last so charge_amount and invoice_balance are filled from the
                // just-inserted totals.
                RecalcInvoice(conn, trx, s.InvoiceId, "NEW", "Penjualan baru", s.CreateBy);
                return string.Empty;
            });
            return new ResultValue { RetMsg = msg, RetVal = s };
        }

        /// <summary>
        /// Works out the invoice's charge, balance and settlement date again and logs the change.
        /// </summary>
        internal static void RecalcInvoice(NpgsqlConnection conn, NpgsqlTransaction trx, long invoiceId, string logType, string remarks, int createBy)
        {
            // charge_amount is total_price − discount − total_retur and invoice_balance also
            // subtracts total_paid: 1000000 − 50000 − 100000 − 850000 gives 0, so settlement_date
            // keeps its value or becomes today; a balance above 0, for example after a cancelled
            // payment, has no ELSE branch and sets settlement_date back to null.
            DbAccess.Execute(conn, trx, @"UPDATE invoice SET charge_amount = total_price - discount - total_retur,
                invoice_balance = total_price - discount - total_retur - total_paid,
                settlement_date = CASE WHEN total_price - discount - total_retur - total_paid <= 0 THEN COALESCE(settlement_date, current_date) END
                WHERE invoice_id = @1", invoiceId);
            // Each recalculation adds one invoice_log row, so every caller's change leaves a trace
            // with its log type and remarks.
            DbAccess.Execute(conn, trx, "INSERT INTO invoice_log (invoice_id, log_type, remarks, create_by) VALUES (@1, @2, @3, @4)", invoiceId, logType, remarks, createBy);
        }

        /// <summary>
        /// The lines of a sale, as the invoice and the surat jalan print them.
        /// </summary>
        public DataTable SaleDetailById(long saleId)
        {
            // uom_name is '' when the product has no unit, and total_price here is per line, not
            // the sale total.
            return DbAccess.Query(@"SELECT sp.sale_product_id, sp.product_id, p.product_sku, p.product_name, sp.qty, COALESCE(u.uom_name, '') AS uom_name,
                sp.unit_price, sp.qty * sp.unit_price AS total_price
                FROM sale_product sp INNER JOIN ms_product p ON p.product_id = sp.product_id LEFT JOIN ms_uom u ON u.uom_id = p.uom_id
                WHERE sp.sale_id = @1 ORDER BY sp.sale_product_id", saleId);
        }

        /// <summary>
        /// Returns the header for one sale; the INNER JOINs give no row if the sale lacks an
        /// invoice or customer.
        /// </summary>
        public DataTable SaleInfoBySaleId(long saleId)
        {
            return DbAccess.Query(@"SELECT sls.sale_id, sls.sale_no, cs.customer_name, cs.address AS customer_address, cs.person_name AS customer_up,
                COALESCE(sm.salesman_name, '') AS salesman_name, to_char(inv.due_date, 'DD/MM/YYYY') AS due_date, inv.due_date - inv.invoice_date AS due_days
                FROM sales sls INNER JOIN invoice inv ON inv.sale_id = sls.sale_id INNER JOIN ms_customer cs ON cs.customer_id = sls.customer_id
                LEFT JOIN ms_salesman sm ON sm.salesman_id = inv.salesman_id WHERE sls.sale_id = @1", saleId);
        }

        /// <summary>
        /// The shipment of a sale; blank fields when it has none yet.
        /// </summary>
        public Shipment ShipmentDetailBySaleId(long saleId)
        {
            DataTable dt = DbAccess.Query(@"SELECT to_char(shipment_date, 'DD/MM/YYYY') AS shipment_date, vehicle_desc, vehicle_nopol, driver_name, driver_contact_no
                FROM shipment WHERE sale_id = @1", saleId);
            // A sale without a shipment yields an object of empty strings rather than null; only
            // SaleId is filled.
            if (dt.Rows.Count == 0) return new Shipment { SaleId = saleId, ShipmentDate = "", VehicleDesc = "", VehicleNopol = "", DriverName = "", DriverContactNo = "" };
            DataRow r = dt.Rows[0];
            return new Shipment
            {
                SaleId = saleId, ShipmentDate = (string)r["shipment_date"], VehicleDesc = (string)r["vehicle_desc"], VehicleNopol = (string)r["vehicle_nopol"],
                DriverName = (string)r["driver_name"], DriverContactNo = (string)r["driver_contact_no"]
            };
        }

        /// <summary>
        /// Saves the shipment of a sale (ShipmentDate as dd/MM/yyyy).
        /// </summary>
        public string ShipmentSave(Shipment s)
        {
            // The ON CONFLICT on sale_id keeps one shipment per sale: a second save overwrites the
            // fields but leaves create_by as first written; @2 uses the same DD/MM/YYYY form
            // ShipmentDetailBySaleId returns.
            return new AccessService().ExecSqlUpdate(@"INSERT INTO shipment (sale_id, shipment_date, vehicle_desc, vehicle_nopol, driver_name, driver_contact_no, create_by)
                VALUES (@1, to_date(@2, 'DD/MM/YYYY'), @3, @4, @5, @6, @7) ON CONFLICT (sale_id) DO UPDATE SET shipment_date = to_date(@2, 'DD/MM/YYYY'),
                vehicle_desc = @3, vehicle_nopol = @4, driver_name = @5, driver_contact_no = @6",
                s.SaleId, s.ShipmentDate, s.VehicleDesc, s.VehicleNopol, s.DriverName, s.DriverContactNo, s.CreateBy);
        }

        public Invoice InvoiceDataBySaleId(long saleId)
        {
            // The sale must have an invoice, as Rows[0] is read directly; sale_ts and due_ts are
            // the invoice and due dates in epoch seconds, and SaleCode is filled from invoice_no.
            DataRow r = DbAccess.Query(@"SELECT inv.invoice_id, inv.sale_id, inv.invoice_no, to_char(inv.due_date, 'DD/MM/YYYY') AS due_date,
                extract(epoch FROM inv.invoice_date)::bigint AS sale_ts, extract(epoch FROM inv.due_date)::bigint AS due_ts,
                inv.total_price, inv.discount, inv.total_retur, inv.charge_amount, inv.total_paid, inv.invoice_balance,
                cs.customer_id, cs.customer_name, cs.person_name, cs.address
                FROM invoice inv INNER JOIN sales sls ON sls.sale_id = inv.sale_id INNER JOIN ms_customer cs ON cs.customer_id = sls.customer_id
                WHERE inv.sale_id = @1", saleId).Rows[0];
            return new Invoice
            {
                InvoiceId = (long)r["invoice_id"], SaleId = (long)r["sale_id"], SaleCode = (string)r["invoice_no"], DueDate = (string)r["due_date"],
                SaleDateTs = (long)r["sale_ts"], DueDateTs = (long)r["due_ts"], TotalPrice = (decimal)r["total_price"], Discount = (decimal)r["discount"],
                TotalRetur = (decimal)r["total_retur"], ChargeAmount = (decimal)r["charge_amount"], PaidAmount = (decimal)r["total_paid"],
                InvoiceBalance = (decimal)r["invoice_balance"],
                custData = new Customer { CustomerId = (int)r["customer_id"], Name = (string)r["customer_name"], PersonName = (string)r["person_name"], Address = (string)r["address"] }
            };
        }

        public string InvoiceDiscountChange(Invoice inv)
        {
            return DbAccess.InTransaction((conn, trx) =>
            {
                // The discount is written first so RecalcInvoice sees it when deriving charge and
                // balance.
                DbAccess.Execute(conn, trx, "UPDATE invoice SET discount = @1 WHERE invoice_id = @2", inv.Discount, inv.InvoiceId);
                // The remark shows the discount without trailing zeros: 12500 gives "Discount
                // 12500", 12500.5 gives "Discount 12500.5".
                RecalcInvoice(conn, trx, inv.InvoiceId, "DISCOUNT", "Discount " + inv.Discount.ToString("0.##"), inv.CreateBy);
                return string.Empty;
            });
        }

        public string InvoiceSalesmanChange(SaleMaster s)
        {
            return DbAccess.InTransaction((conn, trx) =>
            {
                // The salesman enters no amount, yet RecalcInvoice is still called, which rewrites
                // the derived fields and logs the change.
                DbAccess.Execute(conn, trx, "UPDATE invoice SET salesman_id = @1 WHERE invoice_id = @2", s.SalesmanId, s.InvoiceId);
                RecalcInvoice(conn, trx, s.InvoiceId, "SALESMAN", "Salesman " + s.SalesmanId, s.CreateBy);
                return string.Empty;
            });
        }

        /// <summary>
        /// "CUSTOMER" moves the sale (SaleId) to CustomerId; "DUE_DATE" makes the invoice
        /// (InvoiceId) due DueDays after its date.
        /// </summary>
        public string InvoiceHeaderChange(SaleMaster s, string changeType)
        {
            return DbAccess.InTransaction((conn, trx) =>
            {
                long invoiceId = s.InvoiceId;
                // An unknown changeType returns the message before any write; CUSTOMER and
                // DUE_DATE each end in RecalcInvoice.
                if (changeType == "CUSTOMER")
                {
                    DbAccess.Execute(conn, trx, "UPDATE sales SET customer_id = @1 WHERE sale_id = @2", s.CustomerId, s.SaleId);
                    // This path receives SaleId, so the invoice id for recalculation is looked up
                    // from the sale instead of taken from s.InvoiceId.
                    invoiceId = (long)DbAccess.Scalar(conn, trx, "SELECT invoice_id FROM invoice WHERE sale_id = @1", s.SaleId);
                }
                else if (changeType == "DUE_DATE")
                    DbAccess.Execute(conn, trx, "UPDATE invoice SET due_date = invoice_date + @1::int WHERE invoice_id = @2", s.DueDays, s.InvoiceId);
                else
                    return "Jenis perubahan tidak dikenal !";
                // The log type is changeType itself; the remark reads like "Customer 12" or, for
                // DueDays 45, "45 hari".
                RecalcInvoice(conn, trx, invoiceId, changeType, changeType == "CUSTOMER" ? "Customer " + s.CustomerId : s.DueDays + " hari", s.CreateBy);
                return string.Empty;
            });
        }

        public int InvoiceGetPrintCount(long invoiceId)
        {
            // COUNT(*) comes back as a 64-bit value, hence Convert.ToInt32 rather than a cast.
            return Convert.ToInt32(DbAccess.Scalar("SELECT COUNT(*) FROM invoice_print_log WHERE invoice_id = @1", invoiceId));
        }

        /// <summary>
        /// Logs a print of the invoice and returns how many times it has been printed.
        /// </summary>
        public int InvoicePrintLogAdd(InvoicePrintLog log)
        {
            // ExecSqlUpdate's result is ignored; the count is read afterwards in a separate query,
            // so it includes the row just added.
            new AccessService().ExecSqlUpdate("INSERT INTO invoice_print_log (invoice_id, print_by, remarks) VALUES (@1, @2, @3)", log.InvoiceId, log.PrintBy, log.Remarks);
            return InvoiceGetPrintCount(log.InvoiceId);
        }
    }
}
