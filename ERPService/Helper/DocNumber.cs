using System;
using Npgsql;

namespace ERPService.Helper
{
    public static class DocNumber
    {
        /// <summary>
        /// The next document number: the prefix and a 4-digit sequence of the numbers that
        /// start with it, e.g. INV26120001.
        /// </summary>
        public static string Next(NpgsqlConnection conn, NpgsqlTransaction trx, string table, string column, string prefix)
        {
            long n = Convert.ToInt64(DbAccess.Scalar(conn, trx, string.Format("SELECT COUNT(*) FROM {0} WHERE {1} LIKE @1", table, column), prefix + "%"));
            return prefix + (n + 1).ToString("0000");
        }
    }
}
