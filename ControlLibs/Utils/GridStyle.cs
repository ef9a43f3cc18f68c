using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ControlLibs.Utils
{
    /// <summary>
    /// Lays out a grid from rows of { column, caption, width }: the columns in that order, a width
    /// of 0 hides the column, and columns not listed are hidden. Names match whatever their case
    /// (the column takes the name as listed).
    /// </summary>
    public static class GridStyle
    {
        public static void SetStyleGrid(DataGridView gv, DataTable dt, object[,] fidArray)
        {
            SetStyle(gv, fidArray, DataGridViewSelectionMode.FullRowSelect);
        }

        /// <summary>
        /// The same layout for a grid whose cells are edited.
        /// </summary>
        public static void SetStyleGridCell(DataGridView gv, DataTable dt, object[,] fidArray)
        {
            SetStyle(gv, fidArray, DataGridViewSelectionMode.CellSelect);
        }

        private static void SetStyle(DataGridView gv, object[,] fidArray, DataGridViewSelectionMode mode)
        {
            gv.SelectionMode = mode;
            gv.AllowUserToAddRows = false;
            gv.RowHeadersWidth = 25;
            foreach (DataGridViewColumn c in gv.Columns) c.Visible = false;
            int pos = 0;
            for (int i = 0; i < fidArray.GetLength(0); i++)
            {
                string name = fidArray[i, 0].ToString();
                DataGridViewColumn col = gv.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
                if (col == null) continue;
                col.Name = name;
                col.DisplayIndex = pos++;
                col.HeaderText = fidArray[i, 1].ToString();
                int width = (int)fidArray[i, 2];
                col.Visible = width > 0;
                if (width > 0) col.Width = width;
            }
        }
    }
}
