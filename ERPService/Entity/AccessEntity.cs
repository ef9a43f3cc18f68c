using System.Collections.Generic;

namespace ERPService.Entity
{
    public class AccessControl
    {
        public bool AllowView { get; set; }
        public bool AllowSave { get; set; }
        public bool AllowEdit { get; set; }
        public bool AllowDelete { get; set; }
        public bool AllowPrint { get; set; }
    }

    public class RolePermission
    {
        public int RoleId { get; set; }
        public int MenuId { get; set; }
        public AccessControl Acl { get; set; }
    }

    /// <summary>
    /// A menu row: ParentId 0 is the top level; DllName and ModuleName name the module's
    /// assembly and class, empty for a group.
    /// </summary>
    public class MenuData
    {
        public int Id { get; set; }
        public int ParentId { get; set; }
        public string Caption { get; set; }
        public string DllName { get; set; }
        public string ModuleName { get; set; }
        public AccessControl Acl { get; set; }
    }

    public class UserLogin
    {
        public int Id { get; set; }
        public string Login { get; set; }
        /// <summary>MD5 hash of the password; empty keeps the stored one.</summary>
        public string Password { get; set; }
        public string FullName { get; set; }
        public int RoleId { get; set; }
        public string RoleName { get; set; }
        /// <summary>"Y" or "N".</summary>
        public string IsActive { get; set; }
    }

    public class Umur
    {
        public int Year { get; set; }
        public int Month { get; set; }
        public int Day { get; set; }
    }
}
