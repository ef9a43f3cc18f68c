/*
 * Exports dtPretest to a new Excel workbook through COM automation. Titles and headers go in rows
 * 1 to 4 and one student per row from row 5. The workbook is then saved under the folder returned
 * by UIHelper.CheckFolderResult, and Excel is shut down.
 */
using System.Data;
using ERPView.Utils;
using Excel = Microsoft.Office.Interop.Excel;

namespace ERPView.Trans
{
    /// <summary>
    /// Writes the pretest grid (dtPretest) to c:\hasil\nilai_pretest.xlsx: the student columns,
    /// then questions, correct answers and percentage of each of the five tests.
    /// </summary>
    public class CreateExcelHelper
    {
        /// <summary>
        /// Must be set, with every column named in Siswa and Test, before BuildExcelData runs.
        /// </summary>
        public DataTable dtPretest { get; set; }

        /// <summary>
        /// Pairs of source column and header text; their order sets the column order.
        /// </summary>
        private static readonly string[,] Siswa = { { "emp_name", "NAMA" }, { "asal_lpk", "LPK" }, { "sex", "L/P" }, { "tgl_lahir", "TGL.LAHIR" }, { "umur", "UMUR" }, { "tgl_input", "TGL.INPUT" } };
        /// <summary>
        /// For each prefix, the export reads prefix_jml_soal, prefix_jml_benar and
        /// prefix_presentase from dtPretest.
        /// </summary>
        private static readonly string[,] Test = { { "jpng", "BAHASA JEPANG" }, { "gmbr", "GAMBAR" }, { "pjml", "PENJUMLAHAN" }, { "math", "MATEMATIKA" }, { "ktlt", "KETELITIAN" } };

        public void BuildExcelData()
        {
            Excel.Application excel = new Excel.Application();
            Excel.Workbook wb = excel.Workbooks.Add();
            excel.Cells[1, 1] = "NILAI PRETEST";
            excel.Cells[4, 1] = "NO";
            for (int i = 0; i < Siswa.GetLength(0); i++) excel.Cells[4, 2 + i] = Siswa[i, 1];
            // col is 8, because column A holds NO and columns B to G hold the six student fields.
            int col = 2 + Siswa.GetLength(0);
            for (int t = 0; t < Test.GetLength(0); t++)
            {
                // Each test takes three columns: t=0 uses columns 8 to 10, and t=4 uses columns 20
                // to 22.
                excel.Cells[3, col + t * 3] = Test[t, 1];
                excel.Cells[4, col + t * 3] = "SOAL";
                excel.Cells[4, col + t * 3 + 1] = "BENAR";
                excel.Cells[4, col + t * 3 + 2] = "%";
            }
            // col + 14 is 22, the last header column, so the bold range covers every title and
            // header cell.
            excel.Range[excel.Cells[1, 1], excel.Cells[4, col + 14]].Font.Bold = true;
            for (int r = 0; r < dtPretest.Rows.Count; r++)
            {
                DataRow row = dtPretest.Rows[r];
                excel.Cells[5 + r, 1] = r + 1;
                for (int i = 0; i < Siswa.GetLength(0); i++) excel.Cells[5 + r, 2 + i] = row[Siswa[i, 0]];
                for (int t = 0; t < Test.GetLength(0); t++)
                {
                    excel.Cells[5 + r, col + t * 3] = row[Test[t, 0] + "_jml_soal"];
                    excel.Cells[5 + r, col + t * 3 + 1] = row[Test[t, 0] + "_jml_benar"];
                    excel.Cells[5 + r, col + t * 3 + 2] = row[Test[t, 0] + "_presentase"];
                }
            }
            wb.SaveAs(UIHelper.CheckFolderResult() + "nilai_pretest.xlsx");
            // Close(false) skips the save prompt, and Quit ends the Excel instance started above.
            wb.Close(false);
            excel.Quit();
        }
    }
}
