/*
 * Drives the control-panel screens through the UiTest helpers: the login form, the user account
 * module, the role access screen and its menu maintenance. Each test first seeds rows with SQL
 * where needed, then passes Ui.Modal an action that opens a form, followed by steps that answer
 * the forms and messages it expects, in the order they appear. Results are checked on the grids,
 * the tree and the database the tests share. Ui.CloseAll ends one session before the next login,
 * so a test can log in as a different user.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ERPService;
using ERPService.Utils;
using Xunit;

namespace Tests
{
    public class CpanelTests : UiTest
    {
        [Fact]
        public void LoginRefusesEmptyWrongAndInactive()
        {
            // An inactive user on role 2. ON CONFLICT DO NOTHING lets the test run again on a
            // database that already has the row.
            DbAccess.Execute("INSERT INTO user_login (login, pwd, full_name, role_id, is_active) VALUES ('off', md5('off'), 'Off', 2, false) ON CONFLICT DO NOTHING");
            var f = new ERPView.FrmLogin();
            // The steps cover each refusal in turn: no login, a login without a password, the
            // wrong password, then the inactive user. Cancel closes the form without a login.
            Ui.Modal(() => f.ShowDialog(),
                form => Ui.Click(form, "btnLogin"),
                Ui.Msg("User login masih kosong !"),
                form => { Ui.Set(form, "txtLogin", "super"); Ui.Click(form, "btnLogin"); },
                Ui.Msg("Password masih kosong !"),
                form => { Ui.Set(form, "txtPassword", "salah"); Ui.Click(form, "btnLogin"); },
                Ui.Msg("User login atau password salah !"),
                form => { Ui.Set(form, "txtLogin", "off"); Ui.Set(form, "txtPassword", "off"); Ui.Click(form, "btnLogin"); },
                Ui.Msg("User tidak aktif !"),
                form => form.DialogResult = DialogResult.Cancel);
            Assert.Equal(DialogResult.Cancel, f.DialogResult);
        }

        [Fact]
        public void UserAccountsAddEditFilterDelete()
        {
            var main = Ui.Login();
            var mod = Ui.Open<ERPView.Cpanel.ModUserLogin>(main, "User Login");
            var gv = Ui.Get<DataGridView>(mod, "gv");
            // The row count before adding, so the checks below stay right whatever accounts
            // earlier tests left behind.
            int before = gv.Rows.Count;
            // The first save is refused for an empty username, and the second for passwords that
            // differ ("abc" against "abd"). Only the third save, with matching passwords, the
            // active box ticked and the GUDANG role picked, gets through. Each save asks for
            // confirmation before it is checked.
            Ui.Modal(() => Ui.Click(mod, "btnAdd"),
                dlg => Ui.Click(dlg, "tbSimpan"),
                Ui.Msg("Data akan disimpan, Anda Yakin ?"),
                Ui.Msg("Username masih kosong !"),
                dlg =>
                {
                    Ui.Set(dlg, "txtUserLogin", "gudang1"); Ui.Set(dlg, "txtFullName", "Gudang Satu");
                    Ui.Set(dlg, "txtPwd1", "abc"); Ui.Set(dlg, "txtPwd2", "abd");
                    Ui.Click(dlg, "tbSimpan");
                },
                Ui.Msg("Data akan disimpan, Anda Yakin ?"),
                Ui.Msg("Password harus sama !"),
                dlg => { Ui.Set(dlg, "txtPwd2", "abc"); Ui.Get<CheckBox>(dlg, "chkAktif").Checked = true; Ui.Click(dlg, "btnLkRole"); },
                Ui.Pick("GUDANG"),
                dlg => { Assert.Equal("GUDANG", Ui.Get<TextBox>(dlg, "txtRole").Text); Ui.Click(dlg, "tbSimpan"); },
                Ui.Msg("Data akan disimpan, Anda Yakin ?"),
                Ui.Msg("Data berhasil disimpan"));
            Assert.Equal(before + 1, gv.Rows.Count);

            // The filter matches the full name "Gudang Satu", not the login, yet exactly one row
            // is expected.
            Ui.Set(mod, "txtFilter", "Gudang S");
            Assert.Equal(1, gv.Rows.Count);
            Assert.Equal("gudang1", gv.Rows[0].Cells["login"].Value);

            gv.CurrentCell = gv.Rows[0].Cells["login"];
            // The edit dialog shows "XXXXX" rather than the password. The query after it proves
            // that saving the dialog unchanged keeps the hash of "abc" while the new full name is
            // stored.
            Ui.Modal(() => Ui.Click(mod, "btnEdit"),
                dlg => { Assert.Equal("XXXXX", Ui.Get<TextBox>(dlg, "txtPwd1").Text); Ui.Set(dlg, "txtFullName", "Gudang Utama"); Ui.Click(dlg, "tbSimpan"); },
                Ui.Msg("Data akan disimpan, Anda Yakin ?"),
                Ui.Msg("Data berhasil disimpan"));
            var row = DbAccess.Query("SELECT full_name, pwd = md5('abc') AS same FROM user_login WHERE login = 'gudang1'").Rows[0];
            Assert.Equal("Gudang Utama", row["full_name"]);
            Assert.True((bool)row["same"]);

            // The filter is cleared first so the grid holds every account again, including
            // gudang1.
            Ui.Set(mod, "txtFilter", "");
            gv.CurrentCell = gv.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["login"].Value == "gudang1").Cells["login"];
            Ui.Modal(() => Ui.Click(mod, "btnDelete"),
                Ui.Msg("User : 'gudang1' akan dihapus, Anda Yakin ?"),
                Ui.Msg("User berhasil dihapus"));
            Assert.Equal(before, gv.Rows.Count);

            // "Tutup Modul" closes the selected tab while a control in it holds the focus, also after
            // a message box.
            var host = Ui.Get<TabControl>(main, "host");
            // With the focus inside the role screen's tree, "tbTutup" must close that tab and
            // leave "User Login" selected.
            Ui.Get<TreeView>(Ui.Open<Control>(main, "Role Akses Menu"), "Trv").Focus();
            Ui.Click(main, "tbTutup");
            Assert.Equal("User Login", host.SelectedTab.Text);
            gv.Focus();
            // The focus is put back in the grid, then a message box is opened and cancelled. The
            // second "tbTutup" must still close the tab, leaving no tab open.
            Ui.Modal(() => Ui.Click(mod, "btnDelete"), f => f.DialogResult = DialogResult.Cancel);
            Ui.Click(main, "tbTutup");
            Assert.Equal(0, host.TabCount);
            Ui.CloseAll();
        }

        [Fact]
        public void RolePermissionsDecideMenusAndButtons()
        {
            // The supervisor is given role 2 without is_active, so its active state comes from the
            // column default.
            DbAccess.Execute("INSERT INTO user_login (login, pwd, full_name, role_id) VALUES ('spv', md5('spv'), 'Supervisor', 2) ON CONFLICT DO NOTHING");
            var main = Ui.Login();
            var mod = Ui.Open<ERPView.Cpanel.FrmMenuControl>(main, "Role Akses Menu");
            var cmb = Ui.Get<ComboBox>(mod, "cmbRoles");
            var trv = Ui.Get<TreeView>(mod, "Trv");
            var gv = Ui.Get<DataGridView>(mod, "gv");
            cmb.SelectedValue = 2;
            trv.SelectedNode = trv.Nodes[0];
            Application.DoEvents();
            var rows = gv.Rows.Cast<DataGridViewRow>();
            // Menu id 2 is "User Login", shown in the grid indented by six spaces under its
            // parent.
            Assert.Equal("      User Login", rows.First(r => (int)r.Cells["id"].Value == 2).Cells["caption"].Value);
            // Role 2 may view menus 1 and 2 and edit menu 2 only. The next login as "spv" shows
            // the effect.
            foreach (var r in rows.Where(r => (int)r.Cells["id"].Value <= 2)) r.Cells["allow_view"].Value = true;
            rows.First(r => (int)r.Cells["id"].Value == 2).Cells["allow_edit"].Value = true;
            Ui.Modal(() => Ui.Click(mod, "tbUpdate"), Ui.Msg("Data berhasil diupdate"));
            Ui.CloseAll();

            // The supervisor sees "User Login" but not "Role Akses Menu". On the user screen only
            // the edit button is enabled, because no add or delete right was given.
            main = Ui.Login("spv", "spv");
            Assert.NotNull(Ui.FindMenu(main, "User Login"));
            Assert.Null(Ui.FindMenu(main, "Role Akses Menu"));
            var users = Ui.Open<ERPView.Cpanel.ModUserLogin>(main, "User Login");
            Assert.False(Ui.Get<Button>(users, "btnAdd").Enabled);
            Assert.True(Ui.Get<Button>(users, "btnEdit").Enabled);
            Assert.False(Ui.Get<Button>(users, "btnDelete").Enabled);
            Ui.CloseAll();

            // A SUPERVISOR with the role screen may not change ADMINISTRATOR.
            DbAccess.Execute("UPDATE role_access SET allow_view = true, allow_save = true WHERE role_id = 2 AND menu_id = 3");
            // The UPDATE covers an existing row for role 2 and menu 3, and the INSERT covers a
            // missing one. Either way, the supervisor gets to open the role screen below.
            DbAccess.Execute("INSERT INTO role_access (role_id, menu_id, allow_view, allow_save) VALUES (2, 3, true, true) ON CONFLICT DO NOTHING");
            main = Ui.Login("spv", "spv");
            mod = Ui.Open<ERPView.Cpanel.FrmMenuControl>(main, "Role Akses Menu");
            cmb = Ui.Get<ComboBox>(mod, "cmbRoles");
            trv = Ui.Get<TreeView>(mod, "Trv");
            // Role 1 is the administrator role. Saving it as the supervisor must be refused with
            // the administrator message.
            cmb.SelectedValue = 1;
            trv.SelectedNode = trv.Nodes[0];
            Application.DoEvents();
            Ui.Modal(() => Ui.Click(mod, "tbUpdate"), Ui.Msg("User anda tidak mempunyai hak untuk merubah role Administrator !"));
            Ui.CloseAll();
        }

        [Fact]
        public void SuperMaintainsMenus()
        {
            var main = Ui.Login();
            var mod = Ui.Open<ERPView.Cpanel.FrmMenuControl>(main, "Role Akses Menu");
            var trv = Ui.Get<TreeView>(mod, "Trv");
            // The tree is filled for role 1 and left to load with DoEvents before the private menu
            // handlers are called.
            Ui.Get<ComboBox>(mod, "cmbRoles").SelectedValue = 1;
            Application.DoEvents();
            // The handler reads the menu id from the Tag of the item it is given. With Tag 1 the
            // dialog proposes "Control Panel" as the parent.
            Ui.Modal(() => Ui.Call(mod, "mnAdd_Click", new ToolStripMenuItem { Tag = 1 }, EventArgs.Empty),
                dlg =>
                {
                    Assert.Equal("Control Panel", Ui.Get<ComboBox>(dlg, "cmbParent").Text);
                    Ui.Set(dlg, "txtCaption", "Daftar User"); Ui.Set(dlg, "txtDllName", "ERPView");
                    Ui.Set(dlg, "txtModuleName", "ERPView.Cpanel.ModUserLogin"); Ui.Click(dlg, "tbSimpan");
                },
                Ui.Msg("Data berhasil disimpan"));
            // The new menu is expected under the first child of the first root node, where
            // "Control Panel" stands.
            TreeNode added = trv.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Daftar User");

            Ui.Modal(() => Ui.Call(mod, "mnEdit_Click", new ToolStripMenuItem { Tag = added.Tag }, EventArgs.Empty),
                dlg => { Assert.Equal("ERPView.Cpanel.ModUserLogin", Ui.Get<TextBox>(dlg, "txtModuleName").Text); Ui.Set(dlg, "txtCaption", "Daftar Pengguna"); Ui.Click(dlg, "tbSimpan"); },
                Ui.Msg("Data berhasil disimpan"));
            Assert.Contains(trv.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>(), n => n.Text == "Daftar Pengguna");

            // Menu 1 still has child menus, so removing it is refused after the confirmation. The
            // menu just added has none and is removed.
            Ui.Modal(() => Ui.Call(mod, "mnRemove_Click", new ToolStripMenuItem { Tag = 1 }, EventArgs.Empty),
                Ui.Msg("Menu akan dihapus, Anda Yakin ?"),
                Ui.Msg("Menu masih mempunyai sub menu !"));
            Ui.Modal(() => Ui.Call(mod, "mnRemove_Click", new ToolStripMenuItem { Tag = added.Tag }, EventArgs.Empty),
                Ui.Msg("Menu akan dihapus, Anda Yakin ?"),
                Ui.Msg("Menu berhasil dihapus"));
            Assert.DoesNotContain(trv.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>(), n => n.Text == "Daftar Pengguna");
            Ui.CloseAll();
        }
    }
}
