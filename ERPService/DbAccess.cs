using System;
using System.Configuration;
using System.Data;
using Npgsql;
using NpgsqlTypes;

namespace ERPService
{
    /// <summary>
    /// The PostgreSQL database named by the ERPDb connection string of the program's .config.
    /// Arguments bind to @1, @2 … in order; text is sent untyped, so PostgreSQL reads it as the
    /// type its place in the statement asks for (dates travel as 'yyyy-MM-dd').
    /// </summary>
    public static class DbAccess
    {
        public static NpgsqlConnection Open()
        {
            NpgsqlConnection conn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["ERPDb"].ConnectionString);
            conn.Open();
            return conn;
        }

        public static NpgsqlCommand Command(NpgsqlConnection conn, NpgsqlTransaction trx, string sql, object[] args)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, conn, trx);
            for (int i = 0; args != null && i < args.Length; i++)
            {
                NpgsqlParameter p = args[i] is string ? new NpgsqlParameter((i + 1).ToString(), NpgsqlDbType.Unknown) : new NpgsqlParameter() { ParameterName = (i + 1).ToString() };
                p.Value = args[i] ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        public static DataTable Query(NpgsqlConnection conn, NpgsqlTransaction trx, string sql, params object[] args)
        {
            DataTable dt = new DataTable("data");
            using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(Command(conn, trx, sql, args)))
            {
                da.Fill(dt);
            }
            return dt;
        }

        public static DataTable Query(string sql, params object[] args)
        {
            using (NpgsqlConnection conn = Open()) return Query(conn, null, sql, args);
        }

        public static object Scalar(NpgsqlConnection conn, NpgsqlTransaction trx, string sql, params object[] args)
        {
            using (NpgsqlCommand cmd = Command(conn, trx, sql, args)) return cmd.ExecuteScalar();
        }

        public static object Scalar(string sql, params object[] args)
        {
            using (NpgsqlConnection conn = Open()) return Scalar(conn, null, sql, args);
        }

        public static int Execute(NpgsqlConnection conn, NpgsqlTransaction trx, string sql, params object[] args)
        {
            using (NpgsqlCommand cmd = Command(conn, trx, sql, args)) return cmd.ExecuteNonQuery();
        }

        public static int Execute(string sql, params object[] args)
        {
            using (NpgsqlConnection conn = Open()) return Execute(conn, null, sql, args);
        }

        /// <summary>
        /// Runs the work in one transaction: committed when it returns "", rolled back when it
        /// returns a message or throws (the exception's message is returned).
        /// </summary>
        public static string InTransaction(Func<NpgsqlConnection, NpgsqlTransaction, string> work)
        {
            try
            {
                using (NpgsqlConnection conn = Open())
                using (NpgsqlTransaction trx = conn.BeginTransaction())
                {
                    string msg = work(conn, trx);
                    if (msg == string.Empty) trx.Commit();
                    else trx.Rollback();
                    return msg;
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
