/*
 * Records invoice payments as a payment row plus one payment_invoice row, then pushes the amount
 * through Apply, which moves invoice.total_paid, moves the customer's saldo_balance for SALDO
 * payments and calls SaleService.RecalcInvoice to recompute and log the invoice. Adding checks the
 * balance under a row lock; cancelling stamps cancel_date and applies the same amount with sign
 * -1; a refund is an ordinary SALDO payment with a negative amount. Every write path runs in one
 * DbAccess.InTransaction, so its steps commit or fail together.
 */
using System;
using System.Data;
using ERPService.Entity;
using ERPService.Helper;
using Npgsql;

namespace ERPService.Service
{
    /// <summary>
    /// Payments of invoices. Paying with SALDO takes the amount from the customer's balance; a
    /// refund (group RP) puts an overpayment back into it.
    /// </summary>
    public class PaymentService
    {
        /// <summary>
        /// The payment methods; the first row ('') stands for "no method chosen".
        /// </summary>
        public DataTable GetPaymentMethodList()
        {
            return DbAccess.Query("SELECT pay_method_code, pay_method_desc FROM payment_method ORDER BY sort_no");
        }

        /// <summary>
        /// Only uncancelled payments are listed, and pay_amount is the part booked to this invoice
        /// in payment_invoice.
        /// </summary>
        public DataTable PaymentListByInvoiceId(long invoiceId)
        {
            return DbAccess.Query(@"SELECT py.payment_id, py.payment_no, pi.invoice_id, to_char(py.pay_date, 'DD/MM/YYYY') AS payment_date,
                to_char(py.create_at, 'DD/MM/YYYY HH24:MI') AS create_at, pm.pay_method_desc, pi.amount AS pay_amount
                FROM payment py INNER JOIN payment_invoice pi ON pi.payment_id = py.payment_id
                INNER JOIN payment_method pm ON pm.pay_method_code = py.pay_method_code
                WHERE pi.invoice_id = @1 AND py.cancel_date IS NULL ORDER BY py.payment_id", invoiceId);
        }

        /// <summary>
        /// Pays the invoice; RetVal is the payment number.
        /// </summary>
        public ResultValue PaymentAdd(Payment p)
        {
            string no = null;
            string msg = DbAccess.InTransaction((conn, trx) =>
            {
                // The balance check applies only to SALDO; FOR UPDATE locks the customer row until
                // commit, so the deduction later made in Apply works on the balance just read.
                if (p.PayMethodTypeCode == "SALDO" && (decimal)DbAccess.Scalar(conn, trx, "SELECT saldo_balance FROM ms_customer WHERE customer_id = @1 FOR UPDATE", p.CustomerId) < p.Amount)
                    return "Saldo pelanggan tidak cukup !";
                no = Add(conn, trx, p);
                return string.Empty;
            });
            // no stays null when the check returns a message, since Add never ran.
            return new ResultValue { RetMsg = msg, RetVal = no };
        }

        private static string Add(NpgsqlConnection conn, NpgsqlTransaction trx, Payment p)
        {
            // The number prefix is PAY followed by PayDate as two-digit year, month and day;
            // PayDate must parse with DateTime.Parse.
            string no = DocNumber.Next(conn, trx, "payment", "payment_no", "PAY" + DateTime.Parse(p.PayDate).ToString("yyMMdd"));
            long id = (long)DbAccess.Scalar(conn, trx, @"INSERT INTO payment (payment_no, customer_id, pay_date, pay_group, pay_method_code, amount, remarks, nama_pembayar, create_by)
                VALUES (@1, @2, @3, @4, @5, @6, @7, @8, @9) RETURNING payment_id",
                no, p.CustomerId, p.PayDate, p.PayGroup, p.PayMethodTypeCode, p.Amount, p.Remarks ?? "", p.NamaPembayar ?? "", p.CreateBy);
            DbAccess.Execute(conn, trx, "INSERT INTO payment_invoice (payment_id, invoice_id, amount) VALUES (@1, @2, @3)", id, p.InvoiceId, p.Amount);
            // Apply reads the amount back from payment_invoice, so it must run after both inserts.
            Apply(conn, trx, id, 1, p.CreateBy);
            return no;
        }

        /// <summary>
        /// Adds (sign 1) or takes back (sign -1) a payment on its invoice and, for SALDO, on the
        /// customer's balance.
        /// </summary>
        private static void Apply(NpgsqlConnection conn, NpgsqlTransaction trx, long paymentId, int sign, int createBy)
        {
            DataRow r = DbAccess.Query(conn, trx, @"SELECT pi.invoice_id, pi.amount, py.pay_method_code, py.customer_id, py.payment_no FROM payment py
                INNER JOIN payment_invoice pi ON pi.payment_id = py.payment_id WHERE py.payment_id = @1", paymentId).Rows[0];
            // sign flips the stored amount: a 100000 payment adds 100000 to total_paid when paid
            // and -100000 when cancelled.
            decimal amount = sign * (decimal)r["amount"];
            DbAccess.Execute(conn, trx, "UPDATE invoice SET total_paid = total_paid + @1 WHERE invoice_id = @2", amount, r["invoice_id"]);
            // Subtracting the signed amount lowers the customer's balance on payment and restores
            // it on cancel.
            if ((string)r["pay_method_code"] == "SALDO")
                DbAccess.Execute(conn, trx, "UPDATE ms_customer SET saldo_balance = saldo_balance - @1 WHERE customer_id = @2", amount, r["customer_id"]);
            SaleService.RecalcInvoice(conn, trx, (long)r["invoice_id"], sign > 0 ? "PAYMENT" : "PAYMENT_DEL", (string)r["payment_no"], createBy);
        }

        /// <summary>
        /// Cancels a payment with its reason (Remarks).
        /// </summary>
        public string PaymentDelete(Payment p)
        {
            return DbAccess.InTransaction((conn, trx) =>
            {
                // The cancel_date IS NULL condition makes a second cancel touch zero rows, so
                // Apply never reverses the same payment twice.
                if (DbAccess.Execute(conn, trx, "UPDATE payment SET cancel_date = now(), cancel_by = @1, cancel_remarks = @2 WHERE payment_id = @3 AND cancel_date IS NULL",
                    p.CreateBy, p.Remarks, p.PaymentId) == 0)
                    return "Pembayaran sudah dihapus !";
                Apply(conn, trx, p.PaymentId, -1, p.CreateBy);
                return string.Empty;
            });
        }

        /// <summary>
        /// Puts what was paid over the invoice's charge back into the customer's balance.
        /// </summary>
        public ResultValue PaymentRefund(Invoice inv)
        {
            string no = null;
            string msg = DbAccess.InTransaction((conn, trx) =>
            {
                DataRow r = DbAccess.Query(conn, trx, "SELECT sls.customer_id, inv.invoice_balance FROM invoice inv INNER JOIN sales sls ON sls.sale_id = inv.sale_id WHERE inv.invoice_id = @1 FOR UPDATE",
                    inv.InvoiceId).Rows[0];
                // A negative invoice_balance means overpaid; for example -50000 gives lebih 50000,
                // while 0 or more returns the message.
                decimal lebih = -(decimal)r["invoice_balance"];
                if (lebih <= 0) return "Tidak ada kelebihan bayar pada invoice ini !";
                // Amount -50000 through Apply lowers total_paid by 50000 and raises saldo_balance
                // by 50000, bringing invoice_balance from -50000 back to 0.
                no = Add(conn, trx, new Payment
                {
                    InvoiceId = inv.InvoiceId, CustomerId = (int)r["customer_id"], PayDate = DateTime.Today.ToString("yyyy-MM-dd"), PayGroup = "RP",
                    PayMethodTypeCode = "SALDO", Amount = -lebih, Remarks = "Kelebihan bayar ke saldo", CreateBy = inv.CreateBy
                });
                return string.Empty;
            });
            return new ResultValue { RetMsg = msg, RetVal = no };
        }
    }
}
