/*
 * Lets a user pick a role, see that role's menu hierarchy as a tree, and edit the role's per-menu
 * permissions in a grid. Load fills the role list; picking a role fetches the role's menu rows
 * into dtMenu and builds the tree from their parent_id links under a root node tagged 0. Selecting
 * a node fetches the rows again into dtAcl and flattens the node's descendants into dtAccessMenu,
 * which the grid shows and Apply sends back as one RolePermission per row. For the super login,
 * right-clicking a node offers Add, Edit and Remove, and each successful one rebuilds the tree.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using ERPService.Entity;
using ERPService.Service;
using ERPService.Utils;

namespace ERPView.Cpanel
{
    public partial class FrmMenuControl : UserControl
    {
        /// <summary>
        /// Each service is created just before a call and set back to null right after it.
        /// </summary>
        private AccessService accSrv;
        private MenuService menuSrv;
        private AccessControl acl;
        /// <summary>
        /// dtMenu backs the tree and ConvTagMenu; dtAcl is fetched again on every node selection
        /// and feeds the grid build; dtAccessMenu is the grid's table and has the same columns as
        /// dtAcl.
        /// </summary>
        private DataTable dtMenu, dtAcl, dtAccessMenu;
        /// <summary>
        /// Id of the selected node; GetLevelMenu stops climbing when it reaches it.
        /// </summary>
        private int nodeIndex;
        private const string SUPER_USER = "super";
        /// <summary>
        /// Stays false while the grid is being filled, so gv_CellValueChanged does not flag rows
        /// during loading.
        /// </summary>
        private bool isCompleteLoad = false;
        private ContextMenuStrip cmnu;
        /// <summary>
        /// Each row holds a column name, a header text and a number, and the array is passed
        /// unchanged to GridStyle.SetStyleGrid.
        /// </summary>
        private Object[,] fidArray = new object[,]
        {{"id", "", 0}, 
        {"parent_id", "", 0}, 
        {"caption", "", 200}, 
        {"allow_view", "View", 60},
        {"allow_save", "Save", 60},
        {"allow_edit", "Edit", 60},
        {"allow_delete", "Delete", 60},
        {"allow_print", "Print", 60},
        {"is_edit", "Flag", 0}
        };

        public FrmMenuControl()
        {
            InitializeComponent();
        }

        private void FrmMenuControl_Load(object sender, EventArgs e)
        {
            // Tag must hold an AccessControl before Load runs, and Apply is enabled only when it
            // allows saving.
            acl = (AccessControl)this.Tag;
            this.tbUpdate.Enabled = acl.AllowSave;
            this.tbUpdate.Image = ControlLibs.Resource1.save;
            accSrv = new AccessService();
            DataTable dt = accSrv.GetRoleList();
            // DataSource is set before ValueMember, so SelectedIndexChanged can fire while
            // SelectedValue is still a DataRowView.
            this.cmbRoles.DataSource = dt;
            this.cmbRoles.DisplayMember = "role_name";
            this.cmbRoles.ValueMember = "id";
            accSrv = null;
            
        }

        private void cmbRoles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // That early DataRowView case returns here instead of failing the int cast in
            // LoadTreeMenu; clearing the grid and dtAccessMenu afterwards keeps Apply from sending
            // the previous role's rows.
            if (cmbRoles.SelectedValue.GetType() == typeof(DataRowView)) return;
            LoadTreeMenu();
            gv.DataSource = null;
            dtAccessMenu = null;
        }

        /// <summary>
        /// The root node is tagged 0 and only rows with parent_id 0 hang directly under it; for
        /// example, rows id 1 (parent 0) and id 2 (parent 1) give Menu &gt; 1 &gt; 2.
        /// </summary>
        private void LoadTreeMenu()
        {
            accSrv = new AccessService();
            dtMenu = accSrv.GetAccessMenuByRoleId((int)cmbRoles.SelectedValue);
            accSrv = null;
            TreeNode tn = new TreeNode();
            tn.Tag = 0;
            tn.Text = "Menu";
            this.Trv.Nodes.Clear();
            this.Trv.Nodes.Add(tn);
            DataRow[] dr = dtMenu.Select("parent_id = 0");
            TreeNode n;
           
            foreach (DataRow r in dr)
            {
                n = new TreeNode();
                n.Tag = (int)r["id"];
                n.Text = r["caption"].ToString();

                AddChildNode(n);

                tn.Nodes.Add(n); 
            }
        }

        /// <summary>
        /// Each child is filled recursively before it is attached, so a parent node is complete
        /// when it joins the tree.
        /// </summary>
        private void AddChildNode(TreeNode ParentNode)
        {
            DataRow[] dr = dtMenu.Select(String.Format("parent_id = {0}", (int)ParentNode.Tag));
            TreeNode n;
            foreach (DataRow r in dr)
            {
                n = new TreeNode();
                n.Tag = (int)r["id"];
                n.Text = r["caption"].ToString();

                AddChildNode(n);

                ParentNode.Nodes.Add(n);
            }

        }


        private void Trv_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // With the first role in the list selected, a node selection loads nothing and the
            // grid keeps its contents.
            if (cmbRoles.SelectedIndex == 0) return;
            TreeNode n = e.Node;
            accSrv = new AccessService();
            // The rows are fetched anew, so the grid shows stored data rather than the rows cached
            // in dtMenu.
            dtAcl = accSrv.GetAccessMenuByRoleId((int)cmbRoles.SelectedValue);
            accSrv = null;
            nodeIndex = (int)n.Tag;
            isCompleteLoad = false;
            CreateTableMenu(dtAcl, (int)n.Tag);
            isCompleteLoad = true;
        }

        /// <summary>
        /// Only the schema of dt is copied; MakeTreeTable then fills the rows, and the grid style
        /// is applied after binding.
        /// </summary>
        private void CreateTableMenu(DataTable dt, int ParentId)
        {
            dtAccessMenu = new DataTable("data");
            foreach (DataColumn c in dt.Columns) dtAccessMenu.Columns.Add(c.ColumnName, c.DataType);
            MakeTreeTable(ParentId);
            gv.DataSource = dtAccessMenu;
            ControlLibs.Utils.GridStyle.SetStyleGrid(gv, dtAccessMenu, fidArray);

        }

        /// <summary>
        /// Rows go in depth-first order, each child followed at once by its own subtree; the node
        /// with ParentId itself is not added, so selecting the root (tag 0) lists every menu.
        /// </summary>
        private void MakeTreeTable(int ParentId)
        {
            DataRow[] dr = dtAcl.Select(String.Format("parent_id = {0}", ParentId));
            DataRow dataRowCustom;
            foreach (DataRow r in dr)
            {
                dataRowCustom = dtAccessMenu.NewRow();
                foreach (DataColumn c in dtAcl.Columns)
                {
                    if (c.ColumnName.Equals("caption"))
                    {
                        int nLevel = 0;
                        // Depth is measured from the selected node, not from the tree root.
                        GetLevelMenu(r, nodeIndex, ref nLevel);
                        dataRowCustom[c.ColumnName] = AddSpaceCaption(r[c.ColumnName].ToString(), nLevel);
                    }
                    else
                    {
                        dataRowCustom[c.ColumnName] = r[c.ColumnName];
                    }
                }
                dtAccessMenu.Rows.Add(dataRowCustom);
                MakeTreeTable((int)r["id"]);
            }

        }

        /// <summary>
        /// Adds three spaces per level unit, and GetLevelMenu adds 2 per generation, so each
        /// generation below the first is indented six spaces more.
        /// </summary>
        private string AddSpaceCaption(string str, int spasi) 
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 1; i <= spasi; i++) sb.Append("   ");
            return sb.ToString() + str;
        }

        /// <summary>
        /// For a grandchild of the selected node: its parent_id is not rootId and the parent row
        /// exists, so level becomes 2; the parent's parent_id equals rootId, so it stops, giving
        /// six spaces.
        /// </summary>
        private void GetLevelMenu(DataRow nodeRow, int rootId, ref int level)
        {
            DataRow[] ParentRow = dtAcl.Select(string.Format("id = {0}", (int)nodeRow["parent_id"]));
            if ((int)nodeRow["parent_id"] == rootId) return;
            if (ParentRow.Length > 0) 
            {
                level = level + 2;
                GetLevelMenu(ParentRow[0], rootId, ref level);
            }
        }

        /// <summary>
        /// Marks the edited row's is_edit column with "Y" once loading has finished.
        /// </summary>
        private void gv_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!isCompleteLoad) return;
            gv.Rows[e.RowIndex].Cells["is_edit"].Value = "Y";
            gv.Refresh();
        }

        private void tbUpdate_Click(object sender, EventArgs e)
        {
            if (gv.DataSource == null) return;
            if (gv.Rows.Count == 0) return;

            // Changing the ADMINISTRATOR role needs the super login, whoever holds save rights.
            if (cmbRoles.Text == "ADMINISTRATOR" && !SessionInfo.user.Login.Equals(SUPER_USER)) 
            {
                MessageBox.Show("User anda tidak mempunyai hak untuk merubah role Administrator !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            this.Cursor = Cursors.AppStarting;

            List<RolePermission> lr = new List<RolePermission>(); 
            RolePermission rolePerm;
            // Every row in dtAccessMenu is sent, whatever its is_edit flag; each allow_ column is
            // cast straight to bool.
            foreach (DataRow r in dtAccessMenu.Rows) 
            {
                rolePerm = new RolePermission();
                rolePerm.RoleId = (int)cmbRoles.SelectedValue;
                rolePerm.MenuId = (int) r["id"];
                rolePerm.Acl = new AccessControl();
                rolePerm.Acl.AllowView = (bool)r["allow_view"];
                rolePerm.Acl.AllowSave = (bool)r["allow_save"];
                rolePerm.Acl.AllowEdit = (bool)r["allow_edit"];
                rolePerm.Acl.AllowDelete = (bool)r["allow_delete"];
                rolePerm.Acl.AllowPrint = (bool)r["allow_print"];
                lr.Add(rolePerm);
            }
            accSrv = new AccessService();
            string result = accSrv.RoleAccessUpdate(lr);
            accSrv = null;
            this.Cursor = Cursors.Default;
            // An empty or all-whitespace result counts as success; any other text is shown as a
            // warning.
            if (result.Trim() == String.Empty)
            {
                MessageBox.Show("Data berhasil diupdate", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(result, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Returns an empty MenuData when no row in dtMenu has the id, as with the root's tag 0
        /// unless a row has id 0.
        /// </summary>
        private MenuData ConvTagMenu(int menuId)
        {
            DataRow[] drs = dtMenu.Select(String.Format("id = {0}", menuId));
            DataRow dr;
            MenuData m = new MenuData();
            if (drs.Length == 0) return m;
            dr = drs[0];
            m.Id = (int)dr["id"];
            m.Caption = dr["caption"].ToString();
            m.DllName = dr["dll_name"].ToString();
            m.ModuleName = dr["module_name"].ToString();
            m.Acl = new AccessControl();
            m.Acl.AllowView = (bool)dr["allow_view"];
            m.Acl.AllowSave = (bool)dr["allow_save"];
            m.Acl.AllowEdit = (bool)dr["allow_edit"];
            m.Acl.AllowDelete = (bool)dr["allow_delete"];
            m.Acl.AllowPrint = (bool)dr["allow_print"];
            return m;
        }

        private void Trv_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only the super login gets the context menu, and only on a right click.
            if (!SessionInfo.user.Login.Equals(SUPER_USER)) return;
            
            if (e.Button == MouseButtons.Right)
            {
                // Selecting the clicked node also fires AfterSelect, so the grid loads for it
                // before the menu opens.
                Trv.SelectedNode = e.Node;
                // One context menu at a time: the one shown before is disposed here.
                if (cmnu != null) cmnu.Dispose();
                cmnu = new ContextMenuStrip();
                ToolStripMenuItem mnAdd = new ToolStripMenuItem("Add", null, this.mnAdd_Click);
                ToolStripMenuItem mnEdit = new ToolStripMenuItem("Edit", null, this.mnEdit_Click);
                ToolStripMenuItem mnRemove = new ToolStripMenuItem("Remove", null, this.mnRemove_Click);
                // Each item carries the node's menu id in Tag, which the click handlers cast back
                // to int.
                mnAdd.Tag = e.Node.Tag;
                mnEdit.Tag = e.Node.Tag;
                mnRemove.Tag = e.Node.Tag;
                cmnu.Items.Add(mnAdd);
                cmnu.Items.Add(mnEdit);
                cmnu.Items.Add(mnRemove);
                // The screen mouse position is converted into tree coordinates so the menu opens
                // at the pointer.
                Point p = Trv.PointToClient(Control.MousePosition);
                cmnu.Show(Trv, p.X, p.Y);
            }
        }

        private void mnAdd_Click(object sender, EventArgs e)
        {
            DlgMenuAdd dlg = new DlgMenuAdd();
            int menuId = (int)((ToolStripMenuItem)sender).Tag;
            // The dialog gets the clicked menu's data as tgm; IsNew true marks an add, and the
            // tree is rebuilt only when it returns OK.
            dlg.tgm = ConvTagMenu(menuId);
            dlg.IsNew = true;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                LoadTreeMenu();
            }
            dlg.Dispose();
            dlg = null;
        }

        private void mnEdit_Click(object sender, EventArgs e)
        {
            DlgMenuAdd dlg = new DlgMenuAdd();
            int menuId = (int)((ToolStripMenuItem)sender).Tag;
            dlg.tgm = ConvTagMenu(menuId);
            // Same flow as mnAdd_Click, with IsNew false for editing the clicked menu.
            dlg.IsNew = false;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                LoadTreeMenu();
            }
            dlg.Dispose();
            dlg = null;
        }

        private void mnRemove_Click(object sender, EventArgs e)
        {
            // Cancel leaves everything unchanged; OK deletes through MenuService.
            if (MessageBox.Show("Menu akan dihapus, Anda Yakin ?", "Konfirmasi", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                return;
            }

            int menuId = (int)((ToolStripMenuItem)sender).Tag;
            this.Cursor = Cursors.AppStarting;
            menuSrv = new MenuService();
            string result = menuSrv.MenuDelete(menuId);
            menuSrv = null;
            this.Cursor = Cursors.Default;
            if (result.Trim() == String.Empty)
            {
                MessageBox.Show("Menu berhasil dihapus", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Only the tree is rebuilt after a delete; the grid keeps the rows it already
                // shows.
                LoadTreeMenu();
            }
            else
            {
                MessageBox.Show(result, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }




    }



}
