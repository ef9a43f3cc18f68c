using System;
using System.Windows.Forms;
using ControlLibs.Tombol;

namespace ControlLibs.Widget
{
    /// <summary>
    /// Tabs that hold the opened modules: each tab page carries the tag that the module reads
    /// from its Parent, and keys go to the module on the selected tab.
    /// </summary>
    public class ModuleHost : TabControl
    {
        /// <summary>
        /// Shows the module that create makes in a new tab, or selects the tab already open under
        /// that key.
        /// </summary>
        public Control Open(string key, string title, object pageTag, Func<UserControl> create)
        {
            if (TabPages.ContainsKey(key))
            {
                SelectedTab = TabPages[key];
                return SelectedTab.Controls[0];
            }
            UserControl module = create();
            TabPage page = new TabPage(title);
            page.Name = key;
            page.Tag = pageTag;
            module.Dock = DockStyle.Fill;
            page.Controls.Add(module);
            TabPages.Add(page);
            SelectedTab = page;
            return module;
        }

        public void CloseSelected()
        {
            if (SelectedTab == null) return;
            TabPage page = SelectedTab;
            // Under Mono, removing the page that holds the window's active control selects into a
            // tab that is gone.
            Form form = FindForm();
            if (form != null && page.Contains(form.ActiveControl)) form.ActiveControl = this;
            TabPages.Remove(page);
            page.Dispose();
        }

        public void ForwardKey(object sender, KeyEventArgs e)
        {
            if (SelectedTab != null && SelectedTab.Controls.Count > 0 && SelectedTab.Controls[0] is BaseUserControl)
            {
                ((BaseUserControl)SelectedTab.Controls[0]).Form_KeyDown(sender, e);
            }
        }
    }
}
