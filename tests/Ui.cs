using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ERPService.Entity;
using ERPService.Service;
using ERPService.Utils;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A test of windows: what they leave behind is finalized while the drawing library is
    /// still up, not at the end of the run.
    /// </summary>
    public abstract class UiTest : IDisposable
    {
        public void Dispose()
        {
            Ui.CloseAll();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }

    /// <summary>
    /// Drives the program's windows: logs in, opens modules as the main window does, and answers
    /// the modal forms (dialogs and message boxes) that an action opens, step by step.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// Logs in through the login form and shows the main window with its menu.
        /// </summary>
        public static ERPView.FrmMain Login(string login = "super", string password = "super")
        {
            var f = new ERPView.FrmLogin();
            Modal(() => f.ShowDialog(), form => { Set(form, "txtLogin", login); Set(form, "txtPassword", password); Click(form, "btnLogin"); });
            Assert.Equal(DialogResult.OK, f.DialogResult);
            var main = new ERPView.FrmMain();
            main.Show();
            Application.DoEvents();
            return main;
        }

        /// <summary>
        /// Closes every window, with the dialogs that they own.
        /// </summary>
        public static void CloseAll()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                foreach (Form o in f.OwnedForms) o.Dispose();
                f.Dispose();
            }
        }

        /// <summary>
        /// The menu row with that caption in the main window's tree, or null.
        /// </summary>
        public static MenuData FindMenu(ERPView.FrmMain main, string caption)
        {
            var nodes = new List<TreeNode>(Get<TreeView>(main, "trvMenu").Nodes.Cast<TreeNode>());
            for (int i = 0; i < nodes.Count; i++) nodes.AddRange(nodes[i].Nodes.Cast<TreeNode>());
            TreeNode n = nodes.FirstOrDefault(x => x.Text == caption);
            return n == null ? null : (MenuData)n.Tag;
        }

        /// <summary>
        /// Opens the menu row with that caption from the main window's tree.
        /// </summary>
        public static T Open<T>(ERPView.FrmMain main, string caption) where T : Control
        {
            MenuData m = FindMenu(main, caption);
            Assert.True(m != null, "no menu " + caption);
            var c = (T)main.OpenModule(m);
            Application.DoEvents();
            return c;
        }

        /// <summary>
        /// Runs start, which opens modal forms; each step acts on the form on top once no step
        /// that acts on that form is still running (a step may wait in a form it opened).
        /// </summary>
        public static void Modal(Action start, params Action<Form>[] steps)
        {
            var pending = new Queue<Action<Form>>(steps);
            Exception error = null;
            var running = new List<Form>();
            var seen = new HashSet<Form>();
            DateTime deadline = DateTime.Now.AddSeconds(30);
            var timer = new Timer { Interval = 40 };
            timer.Tick += (s, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x.Modal);
                if (top == null) return;
                if (error != null || DateTime.Now > deadline)
                {
                    error = error ?? new TimeoutException("no step for " + top.GetType().Name + " " + MessageText(top));
                    top.DialogResult = DialogResult.Cancel;
                    return;
                }
                if (pending.Count == 0 || running.Contains(top)) return;
                var step = pending.Dequeue();
                running.Add(top);
                seen.Add(top);
                top.BeginInvoke((Action)(() =>
                {
                    try { step(top); }
                    catch (Exception ex) { error = error ?? ex; }
                    running.Remove(top);
                }));
            };
            timer.Start();
            try
            {
                start();
                // Steps may still be owed to forms that work started in the background shows.
                while (pending.Count > 0 && error == null && DateTime.Now < deadline) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
                // Closed dialogs are disposed while their owner lives (the program leaves some).
                foreach (Form f in seen) if (!f.Visible) f.Dispose();
            }
            if (error != null) throw new Exception("modal step failed", error);
            Assert.True(pending.Count == 0, pending.Count + " modal steps left");
        }

        /// <summary>
        /// A step that checks a message box's text and answers it.
        /// </summary>
        public static Action<Form> Msg(string text, DialogResult answer = DialogResult.OK)
        {
            return f =>
            {
                Assert.Equal(text, MessageText(f));
                f.DialogResult = answer;
            };
        }

        /// <summary>
        /// A step that filters a DlgLookUp on the text and picks the first row left.
        /// </summary>
        public static Action<Form> Pick(string text)
        {
            return f => { Set(f, "txtFilter", text); Click(f, "btnPilih"); };
        }

        /// <summary>
        /// A step that types the text into an input box and presses OK.
        /// </summary>
        public static Action<Form> Input(string text)
        {
            return f =>
            {
                f.Controls.OfType<TextBox>().Single().Text = text;
                f.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            };
        }

        /// <summary>
        /// A step that answers the print dialog with OK.
        /// </summary>
        public static Action<Form> Print()
        {
            return f => f.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// A step that answers the Excel replacement's "Workbook disimpan di …" and checks the
        /// first sheet of that workbook.
        /// </summary>
        public static Action<Form> SavedWorkbook(Action<ClosedXML.Excel.IXLWorksheet> check)
        {
            return f =>
            {
                string text = MessageText(f);
                Assert.StartsWith("Workbook disimpan di ", text);
                f.DialogResult = DialogResult.OK;
                using (var wb = new ClosedXML.Excel.XLWorkbook(text.Substring("Workbook disimpan di ".Length))) check(wb.Worksheet(1));
            };
        }

        /// <summary>
        /// Clicks a grid cell with the mouse, as a user ticks a check box.
        /// </summary>
        public static void ClickCell(DataGridViewCell cell)
        {
            DataGridView gv = cell.DataGridView;
            System.Drawing.Rectangle r = gv.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, false);
            var e = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
            foreach (string m in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" }) Call(gv, m, e);
            Application.DoEvents();
        }

        public static DataGridViewRow Row(DataGridView gv, string column, object value)
        {
            return gv.Rows.Cast<DataGridViewRow>().First(r => Equals(r.Cells[column].Value, value));
        }

        public static string MessageText(Form f)
        {
            FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return fi == null ? null : (string)fi.GetValue(f);
        }

        public static T Get<T>(Control owner, string name)
        {
            FieldInfo fi = null;
            for (Type t = owner.GetType(); fi == null && t != null; t = t.BaseType)
                fi = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            Assert.True(fi != null, "no field " + name);
            return (T)fi.GetValue(owner);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            MethodInfo mi = owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            Assert.True(mi != null, "no method " + method);
            try { return mi.Invoke(owner, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        public static void Set(Control owner, string name, string text)
        {
            Get<Control>(owner, name).Text = text;
        }

        public static void Click(Control owner, string name)
        {
            object o = Get<object>(owner, name);
            if (o is ToolStripItem) ((ToolStripItem)o).PerformClick();
            else ((Button)o).PerformClick();
            Application.DoEvents();
        }
    }
}
