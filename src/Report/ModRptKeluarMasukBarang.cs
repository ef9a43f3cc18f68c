/*
 * Builds a monthly goods in-out report for warehouse code GST. The user picks a date, and the
 * control runs one SQL query over trans_mutasi and ms_product covering the first of that month up
 * to the picked day, then shows the rows in gvData. The Excel button reruns the same query through
 * btnView_Click and writes the result into a new Excel workbook through COM interop. That workbook
 * is titled with the branch name read once at load. Shared state is dtReport, filled by each view
 * and read by the export, plus the id-ID culture that formats month names in the label and sheet
 * title.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Globalization;
using ControlLibs.Utils;
using Excel = Microsoft.Office.Interop.Excel;
using ERPService.Service;

namespace ERPView.Report
{
    public partial class ModRptKeluarMasukBarang : UserControl
    {
        /// <summary>
        /// Created fresh for each call and set back to null right after, so no service object
        /// outlives a handler.
        /// </summary>
        AccessService _accSrv;
        string _cabangName;
        /// <summary>
        /// Result of the last query; btnView_Click replaces it and btnExpToExcel_Click reads it.
        /// </summary>
        DataTable dtReport;

        CultureInfo culture;

        /// <summary>
        /// Each row gives a query result column, its grid header text and a number, in the form
        /// GridStyle.SetStyleGrid receives them; the column names must match the aliases in the
        /// final SELECT of SqlReport.
        /// </summary>
        object[,] FidArrayGrid =
        {
            {"product_id", "ID", 0},
            {"product_name", "Nama Barang", 400},
            {"saldo_awal", "Saldo Awal", 100},
            {"masuk", "Masuk", 100},
            {"keluar", "Keluar", 100},
            {"adjust", "Adjust", 100},
            {"saldo_akhir", "Saldo Akhir", 100}
        };

        public ModRptKeluarMasukBarang()
        {
            _cabangName = string.Empty;
            // Indonesian culture, so MMM and MMMM print Indonesian month names.
            culture = CultureInfo.CreateSpecificCulture("id-ID");

            InitializeComponent();
        }

        private void ModRptKeluarMasukBarang_Load(object sender, EventArgs e)
        {
            // In a custom date format the digits 01 are copied literally, so the start always
            // reads as the first of the picked month while the end is the picked day itself;
            // dtpPeriode_ValueChanged builds the same text.
            lblPeriode.Text = string.Format("Periode: {0} s/d {1}:",
                                            dtpPeriode.Value.ToString("01-MMM-yyyy", culture),
                                            dtpPeriode.Value.ToString("dd-MMM-yyyy", culture));

            _accSrv = new AccessService();
            // Read once here and kept for the Excel title row.
            _cabangName = _accSrv.CstoreValueByParamCode("CABANG_NAME").ToString();
            _accSrv = null;
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.AppStarting;

            _accSrv = new AccessService();
            // @1 is the first of the picked month, built from yyyy-MM plus -01, and @2 is the
            // picked day. Picking day 15 of month 03 sends YYYY-03-01 and YYYY-03-15, so the
            // report covers days 1 to 15.
            dtReport = _accSrv.ExecSql4Report(
                this.SqlReport(), 
                new object[] {
                    string.Format("{0}-01", dtpPeriode.Value.ToString("yyyy-MM")),
                    dtpPeriode.Value.ToString("yyyy-MM-dd")
                }
            );
            _accSrv = null;

            this.Cursor = Cursors.Default;
            gvData.DataSource = dtReport;
            GridStyle.SetStyleGrid(gvData, dtReport, FidArrayGrid);
        }

        string SqlReport()
        {
            return @"
                WITH LAST_TRANS_PREV_MONTH AS
                (
                  SELECT
                        tx.product_id
                       ,MAX(tx.trans_id) AS last_trans_id
                  FROM trans_mutasi tx
                  WHERE
                      tx.create_at < to_timestamp(@1,'YYYY-MM-DD')::date 
                  AND tx.gudang_code = 'GST'
                  GROUP BY tx.product_id
                )

                ,LAST_TRANS_NEXT_MONTH AS
                (
                  SELECT
                        tx.product_id
                       ,MAX(tx.trans_id) AS last_trans_id
                  FROM trans_mutasi tx
                  WHERE
                      tx.create_at < to_timestamp(@2,'YYYY-MM-DD')::date + interval '1 day' 
                  AND tx.gudang_code = 'GST'
                  GROUP BY tx.product_id
                )


                ,SALDO_AWAL AS
                (
	                SELECT 
    	                 a.product_id
                        ,tx.qty_saldo 
                    FROM LAST_TRANS_PREV_MONTH a
                    INNER JOIN trans_mutasi tx ON a.last_trans_id = tx.trans_id
                )

                ,SALDO_AKHIR AS
                (
	                SELECT 
    	                 a.product_id
                        ,tx.qty_saldo 
                    FROM LAST_TRANS_NEXT_MONTH a
                    INNER JOIN trans_mutasi tx ON a.last_trans_id = tx.trans_id
                )

                ,MASUK_KELUAR AS
                (
                  SELECT
                       tx.product_id
                      ,SUM(CASE WHEN tx.io_flag = 'I' THEN tx.qty ELSE 0 END) AS masuk 
                      ,SUM(CASE WHEN tx.io_flag = 'O' THEN tx.qty ELSE 0 END) AS keluar 
                  FROM trans_mutasi tx
                  WHERE
                      tx.create_at >= to_timestamp(@1,'YYYY-MM-DD')::date 
                  AND tx.create_at <  to_timestamp(@2,'YYYY-MM-DD')::date + interval '1 day'   
                  AND tx.gudang_code = 'GST'
                  AND tx.trans_type_code <> 'ADJT'
                  GROUP BY tx.product_id
                )

                ,ADJUST AS
                (
                  SELECT
                       tx.product_id
                      ,SUM(CASE WHEN tx.io_flag = 'I' THEN tx.qty ELSE -tx.qty END) AS adjust 
                  FROM trans_mutasi tx
                  WHERE
                      tx.create_at >= to_timestamp(@1,'YYYY-MM-DD')::date 
                  AND tx.create_at <  to_timestamp(@2,'YYYY-MM-DD')::date + interval '1 day'   
                  AND tx.trans_type_code = 'ADJT'
                  AND tx.gudang_code = 'GST'
                  GROUP BY tx.product_id
                )

                SELECT 
	                 a.product_id
                    ,a.product_name 
                    ,COALESCE(sa.qty_saldo, 0) AS saldo_awal
                    ,COALESCE(io.masuk, 0) AS masuk
                    ,COALESCE(io.keluar, 0) AS keluar
                    ,COALESCE(adj.adjust, 0) AS adjust
                    ,COALESCE(sr.qty_saldo, 0) AS saldo_akhir
                FROM ms_product a
                LEFT JOIN SALDO_AWAL sa ON a.product_id = sa.product_id
                LEFT JOIN SALDO_AKHIR sr ON a.product_id = sr.product_id
                LEFT JOIN MASUK_KELUAR io ON a.product_id = io.product_id
                LEFT JOIN ADJUST adj ON a.product_id = adj.product_id
                ORDER BY a.product_name
            ";
        }

        private void btnExpToExcel_Click(object sender, EventArgs e)
        {
            // Reruns the query so the export matches the current picker and dtReport is filled
            // before it is read below.
            this.btnView_Click(sender, e);
            if (dtReport.Rows.Count == 0)
            {
                MessageBox.Show("Tidak ada data yang akan di export Excel !", "Pesan",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DialogResult dlgResult = MessageBox.Show("Export Excel ?", "Konfirmasi",
                                                      MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (dlgResult == DialogResult.Cancel)
                return;

            this.Cursor = Cursors.AppStarting;

            // Columns are query field, header text, Excel column width and alignment code L, C or
            // R; any other code keeps Excel's default alignment.
            object[,] FidArray =
            {
               {"product_name", "NAMA BARANG", 40, "L"},
               {"saldo_awal", "SALDO AWAL", 15, "L"},
               {"masuk", "MASUK", 12, "L"},
               {"keluar", "KELUAR", 12, "L"},
               {"adjust", "ADJUST", 12, "L"},
               {"saldo_akhir", "SALDO AKHIR", 12, "L"}
            };

            int i;
            // Headers go on row 6, below the three title rows.
            int iRowHeader = 6;
            // Report columns start at column 2 because column 1 holds the row number.
            int ColStart = 2;
            Excel.Application xlApp = new Excel.Application();

            xlApp.Workbooks.Add(Type.Missing);
            // Rows 1 to 3 carry the branch name, the title and the period, all in column A.
            xlApp.Cells[1, 1] = string.Format("JALRINIX CABANG {0}", _cabangName);
            xlApp.Cells[2, 1] = "LAPORAN BARANG MASUK-KELUAR";

            // Start is the first of the month and end is the month's last day, whatever day is
            // picked: the first of the month, one month on, one day back.
            xlApp.Cells[3, 1] = string.Format(
                                    "PERIODE: {0} s/d {1}", 
                                    dtpPeriode.Value.AddDays(-dtpPeriode.Value.Day + 1).ToString("dd MMMM yyyy", culture),
                                    dtpPeriode.Value.AddDays(-dtpPeriode.Value.Day + 1).AddMonths(1).AddDays(-1).ToString("dd MMMM yyyy", culture)
                                );
            xlApp.Range[xlApp.Cells[1, 1], xlApp.Cells[3, 1]].Font.Bold = true;
            xlApp.Range[xlApp.Cells[1, 1], xlApp.Cells[3, 1]].HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;

            xlApp.Cells[iRowHeader, 1] = "NO.";
            // Row 7 gets 1 here; the data loop writes the same value there again for the first
            // row.
            xlApp.Cells[iRowHeader+1, 1] = "1";
            xlApp.Range[xlApp.Cells[iRowHeader, 1], xlApp.Cells[iRowHeader+1, 1]].HorizontalAlignment =
                                                                            Excel.XlHAlign.xlHAlignCenter;
            xlApp.Range[xlApp.Cells[iRowHeader, 1], xlApp.Cells[iRowHeader, 1]].ColumnWidth = 8;
            for (i = 0; i < FidArray.GetLength(0); i++)
            {
                xlApp.Cells[iRowHeader, ColStart + i] = FidArray[i, 1].ToString();
                xlApp.Range[xlApp.Cells[iRowHeader, ColStart + i], xlApp.Cells[iRowHeader, ColStart + i]].ColumnWidth =
                                                                                (int)FidArray[i, 2];
            }

            // Data starts right under the header, so report row index 0 lands on row 7 and index n
            // on row 7 + n.
            iRowHeader++;
            for (int iRowIdx = 0; iRowIdx < dtReport.Rows.Count; iRowIdx++)
            {
                for (int iColIdx = 0; iColIdx < FidArray.GetLength(0); iColIdx++)
                {
                    // Running number from 1, written again for each column of the same row.
                    xlApp.Cells[iRowHeader + iRowIdx, 1] = iRowIdx + 1;
                    xlApp.Range[xlApp.Cells[iRowHeader + iRowIdx, 1],
                                xlApp.Cells[iRowHeader + iRowIdx, 1]].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;

                    if (FidArray[iColIdx, 3].ToString() == "L") //Left Alignment
                    {
                        xlApp.Range[xlApp.Cells[iRowHeader + iRowIdx, ColStart + iColIdx],
                                    xlApp.Cells[iRowHeader + iRowIdx,
                                                ColStart + iColIdx]].HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
                    }
                    else if (FidArray[iColIdx, 3].ToString() == "C") //Center Alignment
                    {
                        xlApp.Range[xlApp.Cells[iRowHeader + iRowIdx, ColStart + iColIdx],
                                    xlApp.Cells[iRowHeader + iRowIdx,
                                                ColStart + iColIdx]].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
                    }
                    else if (FidArray[iColIdx, 3].ToString() == "R") //Right Alignment
                    {
                        xlApp.Range[xlApp.Cells[iRowHeader + iRowIdx, ColStart + iColIdx],
                                    xlApp.Cells[iRowHeader + iRowIdx,
                                                ColStart + iColIdx]].HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
                    }
                    // Values are copied cell by cell from dtReport by field name, so a field name
                    // in FidArray that the query does not return makes the DataRow indexer throw
                    // here.
                    xlApp.Cells[iRowHeader + iRowIdx, ColStart + iColIdx] = dtReport.Rows[iRowIdx][FidArray[iColIdx, 0].ToString()];
                }
            }

            // The workbook is only made visible, never saved, so saving is left to the user in
            // Excel.
            xlApp.Visible = true;
            this.Cursor = Cursors.Default;
        }

        private void dtpPeriode_ValueChanged(object sender, EventArgs e)
        {
            // Same text as at load, rebuilt on each new pick so the label follows the picker.
            lblPeriode.Text = string.Format("Periode: {0} s/d {1}:",
                                            dtpPeriode.Value.ToString("01-MMM-yyyy", culture),
                                            dtpPeriode.Value.ToString("dd-MMM-yyyy", culture));
        }
    }
}
