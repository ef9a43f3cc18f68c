/*
 * Wraps the user, role, role_access and cstore tables behind DbAccess. Reads go through
 * DbAccess.Query or Scalar with positional parameters @1..@n. Writes run inside
 * DbAccess.InTransaction, and each callback returns the string the method passes on. USER_SQL is
 * shared by the user list and the login check, so both see the same columns. UserLoginCheck
 * compares pwd to the given string as it is, and UserAddUpdate writes Password unchanged, so both
 * expect the password in the same form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ERPService.Entity;

namespace ERPService.Service
{
    /// <summary>
    /// Users, roles and role permissions, and plain SQL for the reports. Writes return "" on
    /// success or the message to show.
    /// </summary>
    public class AccessService
    {
        /// <summary>
        /// The trailing space lets callers append "ORDER BY" or "WHERE" directly. The LEFT JOIN
        /// keeps users whose role_id matches no role; for them role_name is null.
        /// </summary>
        private const string USER_SQL = "SELECT u.id, u.login, u.pwd, u.full_name, u.role_id, r.role_name, u.is_active FROM user_login u LEFT JOIN ms_role r ON r.id = u.role_id ";

        /// <summary>
        /// The roles; the first row (id 0) stands for "no role chosen".
        /// </summary>
        public DataTable GetRoleList()
        {
            // Ordering by id is what puts the id 0 row first.
            return DbAccess.Query("SELECT id, role_name FROM ms_role ORDER BY id");
        }

        /// <summary>
        /// Every menu row with the role's flags (false where the role has no row), is_edit "N".
        /// </summary>
        public DataTable GetAccessMenuByRoleId(int roleId)
        {
            // The role filter sits in the join condition rather than in WHERE, so menus the role
            // has no row for still appear, with COALESCE turning their missing flags into false.
            // Moving a.role_id = @1 into WHERE would drop those menus.
            return DbAccess.Query(@"SELECT m.id, m.parent_id, m.caption, m.dll_name, m.module_name,
                COALESCE(a.allow_view, false) AS allow_view, COALESCE(a.allow_save, false) AS allow_save,
                COALESCE(a.allow_edit, false) AS allow_edit, COALESCE(a.allow_delete, false) AS allow_delete,
                COALESCE(a.allow_print, false) AS allow_print, 'N'::text AS is_edit
                FROM ms_menu m LEFT JOIN role_access a ON a.menu_id = m.id AND a.role_id = @1
                ORDER BY m.id", roleId);
        }

        /// <summary>
        /// Upserts one role_access row per permission, all in one transaction. ON CONFLICT on
        /// (role_id, menu_id) turns an existing pair into an update, so a pair listed twice ends
        /// with the later entry's flags. An empty list writes nothing and returns "".
        /// </summary>
        public string RoleAccessUpdate(List<RolePermission> list)
        {
            return DbAccess.InTransaction((conn, trx) =>
            {
                foreach (RolePermission r in list)
                {
                    DbAccess.Execute(conn, trx, @"INSERT INTO role_access (role_id, menu_id, allow_view, allow_save, allow_edit, allow_delete, allow_print)
                        VALUES (@1, @2, @3, @4, @5, @6, @7) ON CONFLICT (role_id, menu_id) DO UPDATE SET allow_view = @3,
                        allow_save = @4, allow_edit = @5, allow_delete = @6, allow_print = @7",
                        r.RoleId, r.MenuId, r.Acl.AllowView, r.Acl.AllowSave, r.Acl.AllowEdit, r.Acl.AllowDelete, r.Acl.AllowPrint);
                }
                return string.Empty;
            });
        }

        public DataTable GetUserLoginList()
        {
            return DbAccess.Query(USER_SQL + "ORDER BY u.login");
        }

        /// <summary>
        /// Deletes the row itself, in its own transaction.
        /// </summary>
        public string RemoveUser(int id)
        {
            return ExecSqlUpdate("DELETE FROM user_login WHERE id = @1", id);
        }

        /// <summary>
        /// Adds the user when Id is 0, else updates it; an empty Password keeps the stored one.
        /// </summary>
        public string UserAddUpdate(UserLogin user)
        {
            return DbAccess.InTransaction((conn, trx) =>
            {
                // The check excludes the user's own id, so re-saving a user under an unchanged
                // login passes. It runs in the same transaction as the write that follows.
                if (Convert.ToInt64(DbAccess.Scalar(conn, trx, "SELECT COUNT(*) FROM user_login WHERE login = @1 AND id <> @2", user.Login, user.Id)) > 0)
                    return "User login sudah dipakai !";
                // Only "Y" counts as active; any other value, null included, stores false.
                bool active = user.IsActive == "Y";
                // The update's CASE keeps the stored pwd when @2 is ''. Because a null Password is
                // turned into "" first, null also keeps it. The insert stores Password as given.
                if (user.Id == 0)
                    DbAccess.Execute(conn, trx, "INSERT INTO user_login (login, pwd, full_name, role_id, is_active) VALUES (@1, @2, @3, @4, @5)",
                        user.Login, user.Password, user.FullName, user.RoleId, active);
                else
                    DbAccess.Execute(conn, trx, @"UPDATE user_login SET login = @1, pwd = CASE WHEN @2 = '' THEN pwd ELSE @2 END,
                        full_name = @3, role_id = @4, is_active = @5 WHERE id = @6",
                        user.Login, user.Password ?? string.Empty, user.FullName, user.RoleId, active, user.Id);
                return string.Empty;
            });
        }

        /// <summary>
        /// Checks a login and the MD5 hash of its password; on success user holds the account.
        /// </summary>
        public string UserLoginCheck(string login, string pwdHash, out UserLogin user)
        {
            // Set first so every failing return leaves user null.
            user = null;
            DataTable dt = DbAccess.Query(USER_SQL + "WHERE u.login = @1", login);
            // An unknown login and a wrong password give the same message. The comparison is an
            // exact, case-sensitive string match against the stored pwd.
            if (dt.Rows.Count == 0 || dt.Rows[0]["pwd"].ToString() != pwdHash) return "User login atau password salah !";
            DataRow r = dt.Rows[0];
            // The active flag is looked at only once the password has matched.
            if (!(bool)r["is_active"]) return "User tidak aktif !";
            // The password is not copied into user. IsActive is set to "Y" because only active
            // accounts get this far.
            user = new UserLogin { Id = (int)r["id"], Login = r["login"].ToString(), FullName = r["full_name"].ToString(), RoleId = (int)r["role_id"], RoleName = r["role_name"].ToString(), IsActive = "Y" };
            return string.Empty;
        }

        public DataTable ExecSql4Report(string sql, params object[] args)
        {
            return DbAccess.Query(sql, args);
        }

        /// <summary>
        /// Runs one statement in its own transaction. Other services use it for single-row updates
        /// and deletes.
        /// </summary>
        public string ExecSqlUpdate(string sql, params object[] args)
        {
            return DbAccess.InTransaction((conn, trx) => { DbAccess.Execute(conn, trx, sql, args); return string.Empty; });
        }

        /// <summary>
        /// The company's header for the prints: alamat, bank_account_no, bank_account_owner,
        /// adm_gudang (from cstore).
        /// </summary>
        public DataTable GetHeaderReport()
        {
            // Pivots the param_code/param_value rows of cstore into one row: each MAX over a CASE
            // picks that code's value, or null when the code is absent. An aggregate without GROUP
            // BY returns exactly one row even when cstore is empty.
            return DbAccess.Query(@"SELECT MAX(CASE param_code WHEN 'HEADER_ALAMAT' THEN param_value END) AS alamat,
                MAX(CASE param_code WHEN 'BANK_ACCOUNT_NO' THEN param_value END) AS bank_account_no,
                MAX(CASE param_code WHEN 'BANK_ACCOUNT_OWNER' THEN param_value END) AS bank_account_owner,
                MAX(CASE param_code WHEN 'ADM_GUDANG' THEN param_value END) AS adm_gudang FROM cstore");
        }

        /// <summary>
        /// Returns whatever DbAccess.Scalar yields for the first column of the match.
        /// </summary>
        public object CstoreValueByParamCode(string code)
        {
            return DbAccess.Scalar("SELECT param_value FROM cstore WHERE param_code = @1", code);
        }
    }
}
