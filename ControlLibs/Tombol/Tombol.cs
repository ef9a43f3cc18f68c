using System.Drawing;
using System.Windows.Forms;

namespace ControlLibs.Tombol
{
    /// <summary>
    /// A small toolbar button; TipeIcon names what it does (shown as its sign while the art is
    /// blank) and Warna is its colour.
    /// </summary>
    public class CButton : Button
    {
        public enum IconType { New, Delete, Edit, Refresh, Search }

        private static readonly string[] SIGNS = { "+", "x", "E", "R", "?" };
        private IconType tipeIcon;

        public IconType TipeIcon
        {
            get { return tipeIcon; }
            set { tipeIcon = value; Text = SIGNS[(int)value]; }
        }

        public Color Warna
        {
            get { return BackColor; }
            set { BackColor = value; }
        }
    }

    public class CTextBox : TextBox
    {
    }

    /// <summary>
    /// A panel that shows TitleGroup as its heading.
    /// </summary>
    public class PanelGroup : Panel
    {
        private string titleGroup = "";

        public string TitleGroup
        {
            get { return titleGroup; }
            set { titleGroup = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Font f = new Font("Segoe UI", 12f, FontStyle.Bold))
            {
                e.Graphics.DrawString(titleGroup, f, Brushes.DarkSlateBlue, 8, 8);
            }
        }
    }

    /// <summary>
    /// A module whose host hands it the keys pressed in the main window.
    /// </summary>
    public class BaseUserControl : UserControl
    {
        public virtual void Form_KeyDown(object sender, KeyEventArgs e)
        {
        }
    }
}
