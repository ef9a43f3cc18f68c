/*
 * Prints a list of text lines on a custom paper size sized to fit them: Print builds a
 * PrintDocument whose page height grows with the line count, lets the user confirm a printer,
 * prints, then opens a preview; the PrintPage handler draws each line one row apart in a fixed
 * monospace font.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;


namespace ERPView.Utils
{
    public class PrintCustom
    {
        #region Fields
        private int HeightPaper;
        private int RowSpace = 15;
        private int startX;
        private int startY;
        private int Offset;
        private PrintDocument pdoc;
        #endregion

        #region Properties
        public int WidthPaper { get; set; }
        public List<TextField> PrintText { get; set; }
        #endregion
        public void Print()
        {
            PrintDialog PrintDialog1 = new PrintDialog();
            pdoc = new PrintDocument();
            // Height is one RowSpace per line, in hundredths of an inch, so 10 lines give 150; an
            // empty list gives zero height.
            HeightPaper = PrintText.Count * RowSpace;
            PaperSize papersize = new PaperSize("Custom", WidthPaper, HeightPaper);
            PrintDialog1.Document = pdoc;

            PrintDialog1.Document.DefaultPageSettings.PaperSize = papersize;
            // The handler is attached once and serves both the real print and the preview that
            // follows.
            pdoc.PrintPage += new PrintPageEventHandler(pdoc_PrintPage);
            DialogResult result = PrintDialog1.ShowDialog();

            if (result == DialogResult.OK)
            {
                pdoc.Print();
                PrintPreviewDialog printPreviewDialog1 = new PrintPreviewDialog();
                printPreviewDialog1.Document = pdoc;
                result = printPreviewDialog1.ShowDialog();
                printPreviewDialog1.Dispose();
            }
            PrintDialog1.Dispose();
            pdoc.Dispose();
        }

        private void pdoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            int y = startY;
            using (Font lineFont = new Font("Courier New", 9))
            {
                for (int i = 1; i <= PrintText.Count; i++)
                {
                    g.DrawString(PrintText[i-1].TextValue, lineFont, Brushes.Black, (float)startX, (float)(y + Offset));
                    // Each row sits RowSpace below the previous one, matching the height reserved
                    // in Print.
                    y = y + RowSpace;
                }
            }
        }
    }
    public class TextField
    {
        public string TextValue { get; set; }
        public int FontSize { get; set; }
    }
}
