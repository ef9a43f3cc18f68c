/*
 * Read-only customer and salesman lists ordered by name, plus one customer's detail row with
 * saldo_balance, each from a single DbAccess.Query.
 */
using System.Data;

namespace ERPService.Service
{
    public class CustomerService
    {
        public DataTable CustomerList()
        {
            return DbAccess.Query("SELECT customer_id, customer_code, customer_name, address, no_telp FROM ms_customer ORDER BY customer_name");
        }

        public DataTable SalesmanList()
        {
            return DbAccess.Query("SELECT salesman_id, salesman_code, salesman_name, no_hp, address FROM ms_salesman ORDER BY salesman_name");
        }

        public DataTable CustomerDetailById(int customerId)
        {
            // An unknown id gives an empty table rather than an error.
            return DbAccess.Query("SELECT customer_id, customer_code, customer_name, person_name, address, no_telp, saldo_balance FROM ms_customer WHERE customer_id = @1", customerId);
        }
    }
}
