using System.Data;

namespace ERPService.Service
{
    public class EmpKatalogService
    {
        /// <summary>
        /// SELECT * FROM the argument: a table or view name, with or without its WHERE clause.
        /// </summary>
        public DataTable execSqlTableOrView(string viewAndClauses)
        {
            return DbAccess.Query("SELECT * FROM " + viewAndClauses);
        }
    }
}
