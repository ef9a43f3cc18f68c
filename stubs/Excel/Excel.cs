// Replacement of Excel's interop (Microsoft.Office.Interop.Excel and Microsoft.Office.Core), which
// can't be had here. It hands on to ClosedXML, so the workbooks are real .xlsx files: templates
// open, cells, ranges, styles, column widths, page setup, sheet copy, delete and rename, pictures,
// SaveAs and Save. There is no Excel window: making the application Visible saves its open
// workbooks to the folder "excel" of the working directory and says where. Only the members that
// ERPView uses are here. Windows paths that do not exist as given are read with '/' for '\'.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using ClosedXML.Excel.Drawings;
using Microsoft.Office.Core;

namespace Microsoft.Office.Core
{
    public enum MsoTriState { msoTrue = -1, msoFalse = 0, msoCTrue = 1 }
}

namespace Microsoft.Office.Interop.Excel
{
    public enum XlHAlign { xlHAlignCenter = -4108, xlHAlignLeft = -4131, xlHAlignRight = -4152 }

    public enum XlPaperSize { xlPaperA4 = 9 }

    public class _Application
    {
        private bool visible;

        public _Application()
        {
            Workbooks = new Workbooks();
        }

        public Workbooks Workbooks { get; private set; }

        /// <summary>
        /// The cells of the first sheet of the workbook added or opened last.
        /// </summary>
        public Range Cells
        {
            get { return Workbooks.Last.Worksheets[1].Cells; }
        }

        public Range Range
        {
            get { return Cells; }
        }

        public Range get_Range(object cell1, object cell2 = null)
        {
            return Cells.get_Range(cell1, cell2);
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (!value) return;
                Directory.CreateDirectory("excel");
                foreach (Workbook wb in Workbooks.Open_)
                {
                    string file = Path.GetFullPath(Path.Combine("excel", string.Format("{0:yyyyMMdd-HHmmss-fff}.xlsx", DateTime.Now)));
                    wb.SaveAs(file);
                    MessageBox.Show("Workbook disimpan di " + file, "Excel", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        public void Quit()
        {
        }
    }

    public class Application : _Application
    {
    }

    public class Workbooks
    {
        internal readonly List<Workbook> Open_ = new List<Workbook>();

        internal Workbook Last
        {
            get { return Open_[Open_.Count - 1]; }
        }

        public Workbook Add(object template = null)
        {
            XLWorkbook book = new XLWorkbook();
            book.Worksheets.Add("Sheet1");
            return Keep(new Workbook(this, book, null));
        }

        public Workbook Open(string fileName)
        {
            string path = File.Exists(fileName) ? fileName : fileName.Replace('\\', '/');
            return Keep(new Workbook(this, new XLWorkbook(path), path));
        }

        private Workbook Keep(Workbook wb)
        {
            Open_.Add(wb);
            return wb;
        }
    }

    public class Workbook
    {
        private readonly Workbooks owner;
        private string path;

        internal Workbook(Workbooks owner, XLWorkbook book, string path)
        {
            this.owner = owner;
            this.Book = book;
            this.path = path;
        }

        internal XLWorkbook Book { get; private set; }

        public Sheets Worksheets
        {
            get { return new Sheets(this); }
        }

        public void SaveAs(object fileName)
        {
            path = fileName.ToString();
            Book.SaveAs(path);
        }

        public void Save()
        {
            Book.SaveAs(path);
        }

        public void Close(object saveChanges = null)
        {
            if (saveChanges is bool && (bool)saveChanges) Save();
            owner.Open_.Remove(this);
        }
    }

    /// <summary>
    /// The sheets of a workbook, by position (from 1) or by name.
    /// </summary>
    public class Sheets
    {
        private readonly Workbook wb;

        internal Sheets(Workbook wb)
        {
            this.wb = wb;
        }

        public Worksheet this[object index]
        {
            get { return new Worksheet(wb, index is string ? wb.Book.Worksheet((string)index) : wb.Book.Worksheet(Convert.ToInt32(index))); }
        }

        public int Count
        {
            get { return wb.Book.Worksheets.Count; }
        }
    }

    public class Worksheet
    {
        internal Worksheet(Workbook wb, IXLWorksheet sheet)
        {
            Book = wb;
            Sheet = sheet;
        }

        internal Workbook Book { get; private set; }
        internal IXLWorksheet Sheet { get; private set; }

        public string Name
        {
            get { return Sheet.Name; }
            set { Sheet.Name = value; }
        }

        public Range Cells
        {
            get { return new Range(Sheet, 1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber); }
        }

        public Range Range
        {
            get { return Cells; }
        }

        public PageSetup PageSetup
        {
            get { return new PageSetup(Sheet); }
        }

        public Shapes Shapes
        {
            get { return new Shapes(Sheet); }
        }

        /// <summary>
        /// Copies the sheet into Before's workbook, in front of Before; as in Excel, a name that
        /// is taken there gets " (2)".
        /// </summary>
        public void Copy(object Before)
        {
            Worksheet before = (Worksheet)Before;
            string name = Sheet.Name;
            for (int n = 2; before.Book.Book.Worksheets.Contains(name); n++) name = string.Format("{0} ({1})", Sheet.Name, n);
            Sheet.CopyTo(before.Book.Book, name, before.Sheet.Position);
        }

        public void Delete()
        {
            Sheet.Delete();
        }
    }

    public class PageSetup
    {
        private readonly IXLWorksheet sheet;

        internal PageSetup(IXLWorksheet sheet)
        {
            this.sheet = sheet;
        }

        public XlPaperSize PaperSize
        {
            get { return (XlPaperSize)(int)sheet.PageSetup.PaperSize; }
            set { sheet.PageSetup.PaperSize = (XLPaperSize)(int)value; }
        }

        public string PrintArea
        {
            get { return string.Join(",", sheet.PageSetup.PrintAreas.Select(r => r.RangeAddress.ToString())); }
            set
            {
                sheet.PageSetup.PrintAreas.Clear();
                sheet.PageSetup.PrintAreas.Add(value);
            }
        }
    }

    public class Shapes
    {
        private readonly IXLWorksheet sheet;

        internal Shapes(IXLWorksheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>
        /// Embeds the picture at Left, Top with Width x Height, all in points.
        /// </summary>
        public void AddPicture(string Filename, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height)
        {
            string path = File.Exists(Filename) ? Filename : Filename.Replace('\\', '/');
            sheet.AddPicture(path).MoveTo(Px(Left), Px(Top)).WithSize(Px(Width), Px(Height));
        }

        private static int Px(float points)
        {
            return (int)Math.Round(points * 96 / 72);
        }
    }

    public class Font
    {
        private readonly IXLRange range;

        internal Font(IXLRange range)
        {
            this.range = range;
        }

        public object Bold
        {
            get { return range.Style.Font.Bold; }
            set { range.Style.Font.Bold = Convert.ToBoolean(value); }
        }
    }

    /// <summary>
    /// A block of cells of one sheet, rows R1..R2 and columns C1..C2 (from 1).
    /// </summary>
    public class Range
    {
        private readonly IXLWorksheet sheet;
        private readonly int r1, c1, r2, c2;

        internal Range(IXLWorksheet sheet, int r1, int c1, int r2, int c2)
        {
            this.sheet = sheet;
            this.r1 = r1;
            this.c1 = c1;
            this.r2 = r2;
            this.c2 = c2;
        }

        private IXLRange X
        {
            get { return sheet.Range(r1, c1, r2, c2); }
        }

        public Range this[object cell]
        {
            get { return get_Range(cell, null); }
        }

        /// <summary>
        /// [row, column] is one cell of this range (a value can be put in it); [range, range] is
        /// the block that spans both.
        /// </summary>
        public dynamic this[object a, object b]
        {
            get { return a is Range ? get_Range(a, b) : Cell(a, b); }
            set { Cell(a, b).Value = value; }
        }

        private Range Cell(object row, object column)
        {
            int r = r1 + Convert.ToInt32(row) - 1, c = c1 + Convert.ToInt32(column) - 1;
            return new Range(sheet, r, c, r, c);
        }

        public Range get_Range(object cell1, object cell2 = null)
        {
            Range a = cell1 as Range ?? Address((string)cell1);
            Range b = cell2 == null || cell2 == Type.Missing ? a : cell2 as Range ?? Address((string)cell2);
            return new Range(sheet, Math.Min(a.r1, b.r1), Math.Min(a.c1, b.c1), Math.Max(a.r2, b.r2), Math.Max(a.c2, b.c2));
        }

        private Range Address(string address)
        {
            IXLRangeAddress ra = sheet.Range(address).RangeAddress;
            return new Range(sheet, ra.FirstAddress.RowNumber, ra.FirstAddress.ColumnNumber, ra.LastAddress.RowNumber, ra.LastAddress.ColumnNumber);
        }

        /// <summary>
        /// The first cell's value; setting it fills every cell of the range, as Excel does.
        /// </summary>
        public object Value
        {
            get { return sheet.Cell(r1, c1).Value; }
            set
            {
                foreach (IXLCell cell in X.Cells(false)) cell.SetValue(value == null || value is DBNull ? "" : value);
            }
        }

        public object Value2
        {
            get { return Value; }
            set { Value = value; }
        }

        public void set_Value(object RangeValueDataType, object value)
        {
            Value = value;
        }

        public Font Font
        {
            get { return new Font(X); }
        }

        public object HorizontalAlignment
        {
            get { return X.Style.Alignment.Horizontal; }
            set
            {
                XlHAlign h = (XlHAlign)value;
                X.Style.Alignment.Horizontal = h == XlHAlign.xlHAlignCenter ? XLAlignmentHorizontalValues.Center
                    : h == XlHAlign.xlHAlignRight ? XLAlignmentHorizontalValues.Right : XLAlignmentHorizontalValues.Left;
            }
        }

        public object ColumnWidth
        {
            get { return sheet.Column(c1).Width; }
            set
            {
                for (int c = c1; c <= c2; c++) sheet.Column(c).Width = Convert.ToDouble(value);
            }
        }

        /// <summary>
        /// Takes Excel's built-in style "Comma [0]": thousands separators, no decimals.
        /// </summary>
        public object Style
        {
            get { return X.Style.NumberFormat.Format; }
            set
            {
                if ((string)value == "Comma [0]") X.Style.NumberFormat.Format = "#,##0";
            }
        }
    }
}
