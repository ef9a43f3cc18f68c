/*
 * Shows a monthly receivables report on screen and can export it to Excel. On load, the salesman
 * combo box is filled and disabled. The view button turns the SQL template into a query, adding a
 * salesman filter when the checkbox is ticked, runs it for the picked date range, keeps the result
 * in dtReport, and binds it to the grid. The export button first reruns the view so dtReport
 * matches the current filters. It then writes a title, headers, numbered and aligned rows, and
 * three sum cells into a new visible Excel workbook.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ControlLibs.Utils;

using Excel = Microsoft.Office.Interop.Excel;
using System.Reflection;
using System.Data.Odbc;
using ControlLibs.Tombol;
using ERPService.Service;

namespace ERPView.Report
{
    public partial class ModRptPiutangDagangBulanan : UserControl
    {
        /// <summary>
        /// A new instance is created for each query and released right after it.
        /// </summary>
        private AccessService _accSrv;
        private CustomerService _custSrv;
        /// <summary>
        /// Holds the last query result, which both the grid and the Excel export read.
        /// </summary>
        private DataTable dtReport;
        /// <summary>
        /// Gives Indonesian month abbreviations in the Excel period line.
        /// </summary>
        private System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CreateSpecificCulture("id-ID");

        /// <summary>
        /// Each row holds a query column name, a header caption and a grid column width, and is
        /// passed with the grid to GridStyle.SetStyleGrid.
        /// </summary>
        readonly object[,] FidArray = new object[,]
        {

            {"invoice_date","TANGGAL",100}
            ,{"invoice_no","NO.INVOICE",120}
            ,{"customer_name","NAMA TOKO",150}
            ,{"salesman_name","SALESMAN",120}
            ,{"total","TOTAL",100}
            ,{"jt_days","LAMA JT",50}
            ,{"umur_piutang","UMUR PIUTANG",80}
            ,{"jt_date","JATUH TEMPO",100}
            ,{"pelunasan_amount","JML PELUNASAN",100}
            ,{"pelunasan_date","TGL LUNAS",100}
            ,{"saldo","SALDO",120}

        };

        public ModRptPiutangDagangBulanan()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The salesman list is bound only once, when the control loads, and the combo stays
        /// disabled until the checkbox enables it.
        /// </summary>
        private void ModRptPiutangDagangBulanan_Load(object sender, EventArgs e)
        {
            _custSrv = new CustomerService();
            var dt = _custSrv.SalesmanList();
            _custSrv = null;

            cmbSalesman.DataSource = dt;
            cmbSalesman.ValueMember = "salesman_id";
            cmbSalesman.DisplayMember = "salesman_name";
            cmbSalesman.Enabled = false;
        }

        /// <summary>
        /// The {0} slot takes an extra WHERE condition through string.Format, so any literal brace
        /// added to this SQL must be doubled. umur_piutang counts days from invoice to settlement,
        /// or to now while unpaid: invoiced on the 1st and settled on the 31st gives 30.
        /// </summary>
        private string SqlReport()
        {
            return @"
                select
	                 to_char(inv.invoice_date,'DD/MM/YYYY') AS invoice_date
                    ,inv.invoice_no
                    ,cs.customer_name
                    ,sm.salesman_name
                    ,inv.charge_amount AS total
	                ,date_part('DAY', inv.due_date::TIMESTAMP - inv.invoice_date::TIMESTAMP) AS jt_days
                    --,date_part('DAY', NOW()::TIMESTAMP - inv.invoice_date) AS umur_piutang
                    ,case when inv.settlement_date is null then
		                date_part('DAY', NOW()::TIMESTAMP - inv.invoice_date)
                        else date_part('DAY', inv.settlement_date::TIMESTAMP - inv.invoice_date)
                     end umur_piutang
	                ,to_char(inv.due_date,'DD/MM/YYYY') AS jt_date
	                ,inv.total_paid AS pelunasan_amount
	                ,to_char(inv.settlement_date,'DD/MM/YYYY') AS pelunasan_date
	                ,inv.invoice_balance AS saldo         
                from invoice inv                          
                INNER JOIN sales sls ON inv.sale_id = sls.sale_id
                INNER JOIN ms_customer cs ON sls.customer_id = cs.customer_id
                LEFT JOIN ms_salesman sm ON inv.salesman_id = sm.salesman_id
                WHERE
	                inv.invoice_date BETWEEN to_timestamp(@1, 'YYYY-MM-DD') AND to_timestamp(@2, 'YYYY-MM-DD')
                {0}
                ORDER BY inv.invoice_date, inv.invoice_no
            ";
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.AppStarting;

            string sqlGo = string.Empty;
            if (chkSalesman.Checked)
            {
                // Converting the selected value to Int64 means only a number is put into the SQL
                // text. A null selection converts to 0.
                sqlGo = string.Format(SqlReport(), " AND inv.salesman_id=" + Convert.ToInt64(cmbSalesman.SelectedValue).ToString());
            }
            else
            {
                sqlGo = string.Format(SqlReport(), string.Empty);
            }

            _accSrv = new AccessService();
            // The dates are sent as yyyy-MM-dd strings, the form the query's to_timestamp calls
            // parse with 'YYYY-MM-DD'.
            dtReport = _accSrv.ExecSql4Report(sqlGo, dtpAwal.Value.ToString("yyyy-MM-dd"), dtpAkhir.Value.ToString("yyyy-MM-dd"));
            _accSrv = null;

            this.Cursor = Cursors.Default;

            gvData.DataSource = dtReport;
            GridStyle.SetStyleGrid(gvData, dtReport, FidArray);
        }

        private void btnExpToExcel_Click(object sender, EventArgs e)
        {
            // dtReport is refilled here, so the empty-data check below always sees the current
            // filters.
            btnView_Click(sender, e);
            if (dtReport.Rows.Count == 0)
            {
                MessageBox.Show("Tidak ada data yang akan di export Excel !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (MessageBox.Show("Export Excel ?", "Konfirmasi", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Cancel)
            { return; }
            this.Cursor = Cursors.AppStarting;

            #region SET FID ARRAY DATA

            // This local array hides the field of the same name. It adds an alignment code (L, C
            // or R) as a fourth entry and uses Excel column widths instead of pixel widths.
            var FidArray = new object[,]
            {
                {"invoice_date","TANGGAL",12,"L"}
                ,{"invoice_no","NO.INVOICE",15,"L"}
                ,{"customer_name","NAMA TOKO",20,"L"}
                ,{"salesman_name","SALESMAN",15,"C"}
                ,{"total","TOTAL",12,"R"}
                ,{"jt_days","LAMA JT",12,"C"}
                ,{"umur_piutang","UMUR PIUTANG",12,"C"}
                ,{"jt_date","JATUH TEMPO",12,"C"}
                ,{"pelunasan_amount","JML PELUNASAN",12,"R"}
                ,{"pelunasan_date","TGL LUNAS",12,"C"}
                ,{"saldo","SALDO",15,"R"}
            };

            #endregion

            // r is the header row and c the first data column, because column 1 holds the row
            // number.
            var i = 0;
            var j = 0;
            var r = 4; // nomer row awal
            var c = 2; // nomer col awal

            Excel.Application exApp = new Excel.Application();
            exApp.Workbooks.Add(Missing.Value);

            // create report title
            exApp.Cells[1, 1] = "REKAP PIUTANG DAGANG";
            exApp.Cells[2, 1] = string.Format("PERIODE: {0}  s/d  {1}", dtpAwal.Value.ToString("dd-MMM-yyyy", culture), dtpAkhir.Value.ToString("dd-MMM-yyyy", culture));
            exApp.get_Range(exApp.Cells[1, 1], exApp.Cells[2, 1]).Font.Bold = true;
            exApp.get_Range(exApp.Cells[1, 1], exApp.Cells[2, 1]).HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;

            //proses HEADER
            exApp.Cells[r, 1] = "NO.";
            // This "1" is overwritten by the row loop, which writes the number 1 into the first
            // data row, the same cell.
            exApp.Cells[r + 1, 1] = "1";
            exApp.Range[exApp.Cells[r, 1], exApp.Cells[r + 1, 1]].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            exApp.Range[exApp.Cells[r, 1], exApp.Cells[r, 1]].ColumnWidth = 8;

            // Headers fill columns c+i, so TOTAL at index 4 lands in column 6.
            for (i = 0; i < FidArray.GetLength(0); i++)
            {
                exApp.Cells[r, c + i] = FidArray[i, 1].ToString();
                exApp.Range[exApp.Cells[r, c + i], exApp.Cells[r, c + i]].ColumnWidth = (int)FidArray[i, 2];
            }

            r += 1;

            // Proses ROW
            for (i = 0; i < dtReport.Rows.Count; i++)
            {
                // The row number and its alignment are rewritten for every column j of the same
                // row, which gives the same result each time.
                for (j = 0; j < FidArray.GetLength(0); j++)
                {
                    // set No.
                    exApp.Cells[r + i, c - 1] = i + 1;
                    exApp.Range[exApp.Cells[r + i, c - 1], exApp.Cells[r + i, c - 1]].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;

                    if (FidArray[j, 3].ToString() == "L") //LEFT
                    {
                        exApp.Range[exApp.Cells[r + i, c + j], exApp.Cells[r + i, c + j]].HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
                    }
                    else if (FidArray[j, 3].ToString() == "C") // CENTER
                    {
                        exApp.Range[exApp.Cells[r + i, c + j], exApp.Cells[r + i, c + j]].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
                    }
                    else if (FidArray[j, 3].ToString() == "R") // RIGHT
                    {
                        exApp.Range[exApp.Cells[r + i, c + j], exApp.Cells[r + i, c + j]].HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
                    }

                    exApp.Cells[r + i, c + j] = dtReport.Rows[i][FidArray[j, 0].ToString()];
                }
            }

            // r now points past the last data row. With three rows, data fills rows 5–7 and the
            // totals go on row 8.
            r = r + dtReport.Rows.Count;

            // total transaction
            exApp.Cells[r, 6] = ModUtils.GetFieldForNum(dtReport.Compute("SUM(total)", string.Empty));
            exApp.get_Range(exApp.Cells[r - dtReport.Rows.Count, 6], exApp.Cells[r, 6]).Style = "Comma [0]";

            exApp.Cells[r, 10] = ModUtils.GetFieldForNum(dtReport.Compute("SUM(pelunasan_amount)", string.Empty));
            exApp.get_Range(exApp.Cells[r - dtReport.Rows.Count, 10], exApp.Cells[r, 10]).Style = "Comma [0]";
            
            exApp.Cells[r, 12] = ModUtils.GetFieldForNum(dtReport.Compute("SUM(saldo)", string.Empty));
            exApp.get_Range(exApp.Cells[r - dtReport.Rows.Count, 12], exApp.Cells[r, 12]).Style = "Comma [0]";

            // The workbook is left open and unsaved for the user to handle.
            exApp.Visible = true;

            this.Cursor = Cursors.Default;
        }

        private void chkSalesman_CheckedChanged(object sender, EventArgs e)
        {
            // The salesman filter only applies while the checkbox is ticked, so the combo is
            // usable only then.
            cmbSalesman.Enabled = chkSalesman.Checked;
        }
    }
}
