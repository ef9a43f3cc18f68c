/*
 * Turns the role's access rows into a menu tree and opens modules as ModuleHost tabs. Load needs
 * SessionInfo.user to be set. AddNodes walks the rows down from parent id 0 and tags each node
 * with a MenuData that carries its AccessControl. Double-click or Enter opens a node, and Tutup
 * Modul closes the selected tab. With KeyPreview on, key presses on the form are also passed to
 * the host.
 */
namespace ERPView
{
    using ControlLibs.Widget;
    using ERPService.Entity;
    using ERPService.Service;
    using ERPService.Utils;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// The main window: the menu rows that the user's role may view, as a tree; a leaf opens its
    /// module (dll_name, module_name) in a tab, with the row's AccessControl in the module's Tag
    /// and the row's MenuData in the tab's Tag.
    /// </summary>
    public class FrmMain : Form
    {
        private ModuleHost host;
        private Splitter splitter1;
        private StatusStrip statusStrip1;
        private ToolStripButton tbTutup;
        private ToolStrip toolStrip1;
        private ToolStripStatusLabel lblUser;
        private TreeView trvMenu;

        public FrmMain()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.trvMenu = new TreeView();
            this.splitter1 = new Splitter();
            this.host = new ModuleHost();
            this.toolStrip1 = new ToolStrip();
            this.tbTutup = new ToolStripButton();
            this.statusStrip1 = new StatusStrip();
            this.lblUser = new ToolStripStatusLabel();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            base.SuspendLayout();
            this.trvMenu.Dock = DockStyle.Left;
            this.trvMenu.Name = "trvMenu";
            this.trvMenu.Size = new Size(220, 500);
            this.trvMenu.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.trvMenu_NodeMouseDoubleClick);
            this.trvMenu.KeyDown += new KeyEventHandler(this.trvMenu_KeyDown);
            this.splitter1.Dock = DockStyle.Left;
            this.host.Dock = DockStyle.Fill;
            this.host.Name = "host";
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.tbTutup });
            this.toolStrip1.Name = "toolStrip1";
            this.tbTutup.Name = "tbTutup";
            this.tbTutup.Text = "Tutup Modul";
            this.tbTutup.Click += new EventHandler(this.tbTutup_Click);
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.lblUser });
            this.statusStrip1.Name = "statusStrip1";
            this.lblUser.Name = "lblUser";
            base.ClientSize = new Size(1200, 700);
            base.Controls.Add(this.host);
            base.Controls.Add(this.splitter1);
            base.Controls.Add(this.trvMenu);
            base.Controls.Add(this.toolStrip1);
            base.Controls.Add(this.statusStrip1);
            base.KeyPreview = true;
            base.Name = "FrmMain";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ERPView";
            base.WindowState = FormWindowState.Maximized;
            base.Load += new EventHandler(this.FrmMain_Load);
            base.KeyDown += new KeyEventHandler(this.host.ForwardKey);
            this.toolStrip1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            this.lblUser.Text = string.Format("{0} ({1})", SessionInfo.user.FullName, SessionInfo.user.RoleName);
            DataTable dt = new AccessService().GetAccessMenuByRoleId(SessionInfo.user.RoleId);
            this.trvMenu.Nodes.Clear();
            this.AddNodes(dt, this.trvMenu.Nodes, 0);
            this.trvMenu.ExpandAll();
        }

        private void AddNodes(DataTable dt, TreeNodeCollection nodes, int parentId)
        {
            // Only rows with allow_view are kept, and children are looked for only under a node
            // that was added. For example, rows 1 (parent 0) and 5 (parent 1) give node 1 at the
            // top with node 5 under it. If row 1 lacks allow_view, row 5 is left out too.
            foreach (DataRow r in dt.Select("allow_view AND parent_id = " + parentId))
            {
                MenuData m = new MenuData();
                m.Id = (int)r["id"];
                m.ParentId = parentId;
                m.Caption = r["caption"].ToString();
                m.DllName = r["dll_name"].ToString();
                m.ModuleName = r["module_name"].ToString();
                m.Acl = new AccessControl();
                // AllowView is always true here, because the Select above keeps only viewable
                // rows.
                m.Acl.AllowView = true;
                m.Acl.AllowSave = (bool)r["allow_save"];
                m.Acl.AllowEdit = (bool)r["allow_edit"];
                m.Acl.AllowDelete = (bool)r["allow_delete"];
                m.Acl.AllowPrint = (bool)r["allow_print"];
                TreeNode n = nodes.Add(m.Caption);
                n.Tag = m;
                this.AddNodes(dt, n.Nodes, m.Id);
            }
        }

        /// <summary>
        /// Opens the module of a menu row, or brings its tab forward when it is open already.
        /// </summary>
        public Control OpenModule(MenuData m)
        {
            // Group rows have an empty module_name and only hold children, so opening one returns
            // null and shows nothing.
            if (m.ModuleName == string.Empty) return null;
            return this.host.Open("menu" + m.Id, m.Caption, m, delegate
            {
                // GetType with throwOnError true throws when module_name is not found in the
                // assembly named by dll_name. The cast needs the class to be a UserControl. The
                // module receives the row's rights through Tag.
                UserControl uc = (UserControl)Activator.CreateInstance(Assembly.Load(m.DllName).GetType(m.ModuleName, true));
                uc.Tag = m.Acl;
                return uc;
            });
        }

        private void trvMenu_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            this.OpenModule((MenuData)e.Node.Tag);
        }

        private void trvMenu_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && this.trvMenu.SelectedNode != null) this.OpenModule((MenuData)this.trvMenu.SelectedNode.Tag);
        }

        private void tbTutup_Click(object sender, EventArgs e)
        {
            this.host.CloseSelected();
        }
    }
}
