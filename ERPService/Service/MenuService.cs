/*
 * Maintains the ms_menu table through DbAccess: a listing ordered by id, an insert or update
 * picked by a flag, and a delete that refuses a menu still named as some row's parent_id. Each
 * write runs in DbAccess.InTransaction and gives back an empty string on success or a message.
 */
using System;
using System.Data;
using ERPService.Entity;

namespace ERPService.Service
{
    public class MenuService
    {
        public DataTable MenuList()
        {
            return DbAccess.Query("SELECT id, parent_id, caption, dll_name, module_name FROM ms_menu ORDER BY id");
        }

        /// <summary>
        /// isNew true inserts and leaves the id to the database; false updates the row whose id is
        /// m.Id, so Id must be set in that case.
        /// </summary>
        public string MenuAddUpdate(MenuData m, bool isNew)
        {
            if (isNew)
                return DbAccess.InTransaction((conn, trx) =>
                {
                    DbAccess.Execute(conn, trx, "INSERT INTO ms_menu (parent_id, caption, dll_name, module_name) VALUES (@1, @2, @3, @4)",
                        m.ParentId, m.Caption, m.DllName, m.ModuleName);
                    return string.Empty;
                });
            return DbAccess.InTransaction((conn, trx) =>
            {
                DbAccess.Execute(conn, trx, "UPDATE ms_menu SET parent_id = @1, caption = @2, dll_name = @3, module_name = @4 WHERE id = @5",
                    m.ParentId, m.Caption, m.DllName, m.ModuleName, m.Id);
                return string.Empty;
            });
        }

        /// <summary>
        /// Removes a menu row and its role permissions; a row that still has sub menus stays.
        /// </summary>
        public string MenuDelete(int menuId)
        {
            return DbAccess.InTransaction((conn, trx) =>
            {
                // The child count runs in the same transaction as the deletes; any child returns
                // the message and nothing is removed.
                if (Convert.ToInt64(DbAccess.Scalar(conn, trx, "SELECT COUNT(*) FROM ms_menu WHERE parent_id = @1", menuId)) > 0)
                    return "Menu masih mempunyai sub menu !";
                // Permission rows pointing at the menu are removed before the menu row itself.
                DbAccess.Execute(conn, trx, "DELETE FROM role_access WHERE menu_id = @1", menuId);
                DbAccess.Execute(conn, trx, "DELETE FROM ms_menu WHERE id = @1", menuId);
                return string.Empty;
            });
        }
    }
}
