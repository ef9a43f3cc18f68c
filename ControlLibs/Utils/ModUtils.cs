using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ControlLibs.Utils
{
    /// <summary>
    /// Field readers (null, DBNull and text that is no number give 0) and module helpers.
    /// </summary>
    public static class ModUtils
    {
        public static decimal GetFieldForNum(this object value)
        {
            if (value == null || value == DBNull.Value) return 0;
            decimal d;
            if (value is string) return decimal.TryParse(((string)value).Trim(), NumberStyles.Any, CultureInfo.CurrentCulture, out d) ? d : 0;
            try { return Convert.ToDecimal(value); }
            catch (Exception) { return 0; }
        }

        public static int GetFieldForInt(this object value)
        {
            return (int)GetFieldForNum(value);
        }

        public static long GetFieldForLong(this object value)
        {
            return (long)GetFieldForNum(value);
        }

        public static string GetFieldForString(this object value)
        {
            return value == null || value == DBNull.Value ? string.Empty : value.ToString();
        }

        public static void SetToolBarMenuStyle(ToolStrip ts)
        {
            ts.GripStyle = ToolStripGripStyle.Hidden;
            ts.BackColor = Color.FromArgb(0xe5, 0xe5, 0xe8);
            foreach (ToolStripItem item in ts.Items) item.ImageScaling = ToolStripItemImageScaling.None;
        }

        /// <summary>
        /// True while the module is the one on screen (its tab is the selected one).
        /// </summary>
        public static bool IsCheckedUCX(UserControl ucx)
        {
            for (Control c = ucx; c != null; c = c.Parent)
            {
                if (!c.Visible) return false;
            }
            return true;
        }

        /// <summary>
        /// Seconds since 1970-01-01, as the services give the dates; null when not a number.
        /// </summary>
        public static DateTime? ConvertUnixTimeStamp(string ts)
        {
            double sec;
            if (!double.TryParse(ts, NumberStyles.Any, CultureInfo.InvariantCulture, out sec)) return null;
            return new DateTime(1970, 1, 1).AddSeconds(sec);
        }
    }

    public static class MyResource
    {
        public static Image GetImageByName(string name)
        {
            return (Image)Resource1.ResourceManager.GetObject(name);
        }
    }
}
