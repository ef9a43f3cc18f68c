/*
 * Shows a sales report for a date range and an optional salesman, in three tabs: sales totals per
 * product, returns per product, and invoices that carry a discount. btnView_Click builds one
 * salesman condition and runs the three SQL texts through AccessService with the same two dates.
 * It stores the results in the shared DataTables, which DataViews expose to the grids. The filter
 * box narrows those views, while printing and the Excel menu read the tables directly and reload
 * them first (printing always, Excel only when nothing has been loaded yet). Excel export writes
 * cells one by one through Office interop and leaves the new workbook open in a visible Excel
 * window.
 */
using CrystalDecisions.Shared;
using ERPService.Entity;
using ERPService.Helper;
using ERPService.Service;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ERPView.Report
{
    /// <summary>
    /// The three DataTables are the shared state. btnView_Click replaces them. The filter box,
    /// print and export only read them, so any of those reflects the most recent load.
    /// </summary>
    public class ModRptPenjualanBarang : UserControl
    {
        /// <summary>
        /// Taken from the control's Tag when it loads. The host must put an AccessControl there
        /// before Load fires, or the cast throws.
        /// </summary>
        private AccessControl acl;
        /// <summary>
        /// Both services are created just before each use and set back to null right after, so no
        /// connection object outlives a single action.
        /// </summary>
        private AccessService _accSrv;
        private CustomerService _custSrv;
        /// <summary>
        /// Results of the last load. They stay null until btnView_Click first runs, and the filter
        /// and export handlers check that.
        /// </summary>
        private DataTable dtReportJual;
        private DataTable dtReportRetur;
        private DataTable dtReportDiskon;
        /// <summary>
        /// The views are created once and only repointed at new tables on each load. The grids
        /// therefore stay bound to the same view objects that the filter box changes.
        /// </summary>
        private DataView dvReportJual = new DataView();
        private DataView dvReportRetur = new DataView();
        private DataView dvReportDiskon = new DataView();
        /// <summary>
        /// Its three items are added in Load. menuExport_ItemClicked picks the export by comparing
        /// the clicked item's text to these exact strings.
        /// </summary>
        private ContextMenuStrip menuExport = new ContextMenuStrip();
        /// <summary>
        /// Indonesian culture, so the "MMM" month names in the printed period and the Excel headers
        /// come out in Indonesian.
        /// </summary>
        System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CreateSpecificCulture("id-ID");

        /// <summary>
        /// Each row is field name, header caption and width, passed to GridStyle.SetStyleGrid
        /// together with the sales table. Field names must match the column aliases returned by
        /// SqlReportJual.
        /// </summary>
        private Object[,] FidArray =
            {
                {"product_id","",0},
                {"product_sku", "Kode", 100},
                {"product_name","Nama Produk", 400},
                {"qty", "Qty", 100},
                {"unit_price","Harga Satuan", 0 },
                {"total_price", "Nilai Penjualan", 120}
            };
        /// <summary>
        /// Same layout as FidArray, matched to the columns of SqlReturProduct.
        /// </summary>
        private Object[,] FidArrayRetur =
            {
                {"product_id","",0},
                {"product_sku", "Kode", 100},
                {"product_name","Nama Produk", 400},
                {"qty_retur", "Qty Retur", 100},
                {"total_price_retur", "Total Retur", 120}
            };

        /// <summary>
        /// Same layout, matched to the columns of SqlDiskonInvoice.
        /// </summary>
        private Object[,] FidArrayDiskon =
            {
                {"invoice_id","",0},
                {"invoice_no","Kode", 150},
                {"invoice_date","Tgl Invoice", 100},
                {"salesman_name","Salesman", 150},
                {"discount","Total Diskon", 130}
            };

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtFilter;
        private System.Windows.Forms.Button btnCetak;
        private System.Windows.Forms.Panel pnMain;
        private System.Windows.Forms.DataGridView gvData;
        private System.Windows.Forms.Panel pnTop;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnSalesmanLook;
        private System.Windows.Forms.TextBox txtSalesman;
        private System.Windows.Forms.Button btnExpToExcel;
        private System.Windows.Forms.DateTimePicker tglAwal;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.Label label1;
        private ControlLibs.Tombol.PanelGroup panelGroup1;
        private System.Windows.Forms.DateTimePicker tglAkhir;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel pnFooter;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TabControl tabGrid;
        private System.Windows.Forms.TabPage pgPenjualan;
        private System.Windows.Forms.TabPage pgRetur;
        private System.Windows.Forms.DataGridView gvRetur;
        private System.Windows.Forms.TabPage pgDiskon;
        private System.Windows.Forms.DataGridView gvDiskon;

        public ModRptPenjualanBarang()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clearing the items first keeps the menu at exactly three entries even if Load runs
        /// again.
        /// </summary>
        private void ModRptPenjualanBarang_Load(object sender, EventArgs e)
        {
            acl = (AccessControl)this.Tag;
            menuExport.Items.Clear();
            menuExport.Items.Add("Penjualan");
            menuExport.Items.Add("Diskon");
            menuExport.Items.Add("Retur");
            menuExport.ItemClicked += menuExport_ItemClicked;
        }

        /// <summary>
        /// Opens a lookup of salesmen, stores the pick in txtSalesman, and reloads all three
        /// reports, whether a salesman was chosen or the dialog was cancelled.
        /// </summary>
        private void btnSalesmanLook_Click(object sender, EventArgs e)
        {
            ControlLibs.Utils.DlgLookUp d = new ControlLibs.Utils.DlgLookUp();
            _custSrv = new CustomerService();
            // The dialog shows only the columns in dlgFids, but the returned row is also read for
            // salesman_id below, so SalesmanList must return that column as well.
            d.dt = _custSrv.SalesmanList();
            _custSrv = null;

            Object[,] dlgFids = {
                {"salesman_code","Kode", 50},
                {"salesman_name", "Nama Sales", 200},
                {"no_hp", "Kontak", 200}
            };
            d.Fields = new string[] { "salesman_code", "salesman_name" };
            d.KeyField = "salesman_code";
            d.FidArray = dlgFids;
            d.Width = 450;
            if (d.ShowDialog() == DialogResult.OK)
            {
                // Tag and Text are always set or cleared together. btnView_Click relies on a
                // non-empty Text meaning Tag holds the salesman id. txtSalesman is read-only, so
                // only this method changes them.
                txtSalesman.Tag = d.ReturnRow["salesman_id"].ToString();
                txtSalesman.Text = d.ReturnRow["salesman_name"].ToString();
            }
            else
            {
                // Cancelling clears the selection, so the next load covers every salesman.
                txtSalesman.Tag = null;
                txtSalesman.Text = string.Empty;
            }
            d.Dispose();
            d = null;

            // Reloads at once so the grids match the new salesman choice without pressing Tampil.
            btnView_Click(sender, e);
        }

        /// <summary>
        /// Totals returns per product. Returns are selected by retur_date, not by the date of the
        /// original sale, and are linked to sales through trans_ref_id = sale_id. The filter text
        /// is pasted into the first CTE's WHERE, so it must start with AND and may use only the
        /// aliases rm, rt, sl and inv.
        /// </summary>
        private string SqlReturProduct(string filter)
        {
            return $@"
                WITH RETUR_DATA AS
                (
                  SELECT 
                       rt.product_id
                      ,rt.qty_retur
                      ,rt.unit_price 
                      ,(rt.qty_retur * rt.unit_price) AS total_price_retur
                  FROM retur_master rm
                  INNER JOIN retur_details rt ON rm.retur_id = rt.retur_id
                  INNER JOIN sales sl ON rm.trans_ref_id = sl.sale_id
                  INNER JOIN invoice inv ON sl.sale_id = inv.sale_id
                  WHERE
                      rm.retur_date BETWEEN to_timestamp(@1, 'YYYY-MM-DD') AND to_timestamp(@2, 'YYYY-MM-DD')
                  {filter}  
                )

                ,REKAP AS
                (
                  SELECT 
                      rd.product_id
                     ,SUM(rd.qty_retur) AS qty_retur
                     ,SUM(rd.total_price_retur) AS total_price_retur  
                  FROM RETUR_DATA rd
                  GROUP BY 
                      rd.product_id
                )

                SELECT 
                    a.product_id
                   ,pd.product_sku 
                   ,pd.product_name 
                   ,a.qty_retur
                   ,a.total_price_retur
                FROM REKAP a
                INNER JOIN ms_product pd ON a.product_id = pd.product_id
                ORDER BY pd.product_name
            ";
        }

        /// <summary>
        /// Totals sales per product. The inner join to invoice keeps only sales that have an
        /// invoice, and is what lets the salesman condition on inv.salesman_id apply. unit_price is
        /// an average price rounded to whole units by the numeric(18,0) cast: 1 unit at 1000 plus 2
        /// units at 1001 give 3002 / 3 = 1000.67, shown as 1001. Products whose summed qty is not
        /// above zero are left out.
        /// </summary>
        private string SqlReportJual(string filter)
        {
            return $@"
                WITH PENJUALAN AS
                (
                  SELECT 
                       sp.product_id
                      ,sp.qty 
                      ,sp.unit_price
                      ,(sp.unit_price * sp.qty) AS total_price
                  FROM sales sl
                  INNER JOIN sale_product sp ON sl.sale_id = sp.sale_id
                  INNER JOIN invoice inv ON sl.sale_id = inv.sale_id
                  WHERE
                      sl.sale_date BETWEEN to_timestamp(@1, 'YYYY-MM-DD') AND to_timestamp(@2, 'YYYY-MM-DD') 
                  {filter} 
                )



                ,REKAP AS
                (
                  SELECT 
                      pj.product_id
                     ,SUM(pj.qty) AS qty
                     ,SUM(pj.total_price) AS total_price  
                  FROM PENJUALAN pj
                  GROUP BY 
                      pj.product_id
                )

                SELECT 
                    a.product_id
                   ,pd.product_sku 
                   ,pd.product_name 
                   ,a.qty
                   ,(a.total_price/a.qty)::numeric(18,0) AS unit_price
                   ,a.total_price
                FROM REKAP a
                INNER JOIN ms_product pd ON a.product_id = pd.product_id
                WHERE 
                    a.qty > 0
                ORDER BY pd.product_name
            ";
        }

        /// <summary>
        /// Lists one row per invoice with a discount above zero in the period, without grouping.
        /// The LEFT JOIN keeps invoices that have no matching salesman, with salesman_name null.
        /// The filter goes into the same WHERE as in the other two queries.
        /// </summary>
        private string SqlDiskonInvoice(string filter)
        {
            return $@"
                WITH PENJUALAN AS
                (
                  SELECT 
                       inv.invoice_id
                      ,inv.invoice_no
                      ,inv.invoice_date
                      ,sm.salesman_name 
                      ,inv.discount
                  FROM sales sl
                  INNER JOIN invoice inv ON sl.sale_id = inv.sale_id
                  LEFT JOIN ms_salesman sm ON inv.salesman_id = sm.salesman_id
                  WHERE
		              --sl.sale_date BETWEEN to_timestamp('2022-01-01', 'YYYY-MM-DD') AND to_timestamp('2022-01-10', 'YYYY-MM-DD') 
                      sl.sale_date BETWEEN to_timestamp(@1, 'YYYY-MM-DD') AND to_timestamp(@2, 'YYYY-MM-DD') 
                  AND inv.discount > 0	
                  {filter} 
                )

                SELECT * FROM PENJUALAN
            ";
        }

        /// <summary>
        /// Runs all three reports with one shared condition and date pair, then rebinds and
        /// restyles the grids. Print and export call it first so that they use the current inputs.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.AppStarting;

            System.Text.StringBuilder strWhere = new System.Text.StringBuilder();
            // Text being non-empty is the sign that a salesman was chosen. The id itself comes
            // from Tag.
            if (txtSalesman.Text.Trim() != string.Empty)
            {
                // The Tag text is written into the SQL unquoted, exactly as it came from the
                // lookup's salesman_id column.
                strWhere.Append($" AND inv.salesman_id = {txtSalesman.Tag.ToString()}");
            }

            _accSrv = new AccessService();
            // The array holds the start date, then the end date, as yyyy-MM-dd strings. Their
            // order matches the @1 and @2 placeholders, which to_timestamp parses with
            // 'YYYY-MM-DD'.
            dtReportJual = _accSrv.ExecSql4Report(SqlReportJual(strWhere.ToString()), new object[]{tglAwal.Value.ToString("yyyy-MM-dd")
                                                                                                   ,tglAkhir.Value.ToString("yyyy-MM-dd")});

            dtReportRetur = _accSrv.ExecSql4Report(SqlReturProduct(strWhere.ToString()), new object[]{tglAwal.Value.ToString("yyyy-MM-dd")
                                                                                                       ,tglAkhir.Value.ToString("yyyy-MM-dd")});

            dtReportDiskon = _accSrv.ExecSql4Report(SqlDiskonInvoice(strWhere.ToString()), new object[] { tglAwal.Value.ToString("yyyy-MM-dd"), tglAkhir.Value.ToString("yyyy-MM-dd") });
            _accSrv = null;
            Cursor = Cursors.Default;

            // Only the views' source tables change, so the RowFilter objects bound to the grids
            // stay the same.
            dvReportJual.Table = dtReportJual;
            dvReportRetur.Table = dtReportRetur;
            dvReportDiskon.Table = dtReportDiskon;
            gvData.DataSource = dvReportJual;
            gvRetur.DataSource = dvReportRetur;
            gvDiskon.DataSource = dvReportDiskon;

            // Styling runs after binding because it is given the freshly loaded table and the
            // column layout for each grid.
            ControlLibs.Utils.GridStyle.SetStyleGrid(gvData, dtReportJual, FidArray);
            ControlLibs.Utils.GridStyle.SetStyleGrid(gvRetur, dtReportRetur, FidArrayRetur);
            ControlLibs.Utils.GridStyle.SetStyleGrid(gvDiskon, dtReportDiskon, FidArrayDiskon);
        }

        private void btnCetak_Click(object sender, EventArgs e)
        {
            // Reloads first, so the printout follows the current dates and salesman even if they
            // changed since the last view.
            btnView_Click(sender, e);

            // The dialog gets the DataTable itself, not the view, so the printed rows ignore any
            // text typed in the filter box. Only the sales table is printed.
            DlgPrintLaporanPenjualanBarang d = new DlgPrintLaporanPenjualanBarang();
            d.salesmanName = txtSalesman.Text;
            // Example: with the culture above, a range of 1 to 31 March would read "01 Mar 2024 -
            // 31 Mar 2024", with Indonesian month abbreviations.
            d.periode = string.Format("{0} - {1}", tglAwal.Value.ToString("dd MMM yyyy", culture), tglAkhir.Value.ToString("dd MMM yyyy", culture));
            d.dtItems = dtReportJual;
            d.ShowDialog();
            // The report object is disposed once the modal dialog has closed.
            d.rpt.Dispose();
            d.rpt = null;
            d = null;
        }

        /// <summary>
        /// Applies the filter text to all three views as the user types.
        /// </summary>
        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            if (dtReportJual == null) return;
            try
            {
                // Doubling single quotes keeps the text inside the quoted LIKE literal: O'NEIL
                // becomes O''NEIL.
                string s = txtFilter.Text.Trim().Replace("'", "''");
                dvReportJual.RowFilter = string.Format("product_sku LIKE '%{0}%' OR product_name LIKE '%{0}%'", s);
                // The returns table has the same product_sku and product_name columns, so it can
                // take the same expression.
                dvReportRetur.RowFilter = dvReportJual.RowFilter;
                // The discount tab has no product columns, so it is filtered by invoice number
                // only.
                dvReportDiskon.RowFilter = string.Format("invoice_no LIKE '%{0}%'", s);
            }
            catch (Exception) { }
        }

        private void btnExpToExcel_Click(object sender, EventArgs e)
        {
            // The menu opens just below the button's lower-left corner, in the button's own
            // coordinates.
            menuExport.Show(btnExpToExcel, new System.Drawing.Point(0, btnExpToExcel.Height));
        }

        private void menuExport_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Before any view there is no table yet: it is loaded first.
            if (dtReportJual == null) btnView_Click(sender, e);
            if (e.ClickedItem.Text == "Penjualan")
            {
                ExportPenjualan();
            }

            if (e.ClickedItem.Text == "Diskon")
            {
                ExportDiskon();
            }

            if (e.ClickedItem.Text == "Retur")
            {
                ExportRetur();
            }
        }

        /// <summary>
        /// Layout shared by all three exports: title in A1, period in A2, headers on row 4, data
        /// from row 5. Column A numbers the rows and the fields start at column B. Each arrHeader
        /// row is field, header text, column width and alignment code L, C or R.
        /// </summary>
        private void ExportPenjualan()
        {
            Cursor = Cursors.AppStarting;

            Object[,] arrHeader =
            {
                {"product_sku", "SKU", 15, "L" },
                {"product_name", "NAMA PRODUK", 20, "L" },
                {"qty", "QTY", 12, "R" },
                {"unit_price", "SATUAN", 15, "R" },
                {"total_price", "TOTAL", 12, "R" }
            };

            int baris = 4;
            int kolom = 2;
            Microsoft.Office.Interop.Excel.Application exc;
            exc = new Microsoft.Office.Interop.Excel.Application();
            exc.Workbooks.Add(Type.Missing);
            exc.Cells[1, 1] = "PENJUALAN BARANG";
            exc.Cells[2, 1] = $"PERIODE : {tglAwal.Value.ToString("dd-MMM-yyyy", culture)} s/d {tglAkhir.Value.ToString("dd-MMM-yyyy", culture)}";
            exc.Range[exc.Cells[1, 1], exc.Cells[2, 1]].Font.Bold = true;
            exc.Range[exc.Cells[1, 1], exc.Cells[2, 1]].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;


            exc.Cells[baris, 1] = "NO.";
            // This placeholder is overwritten by the first data row's number whenever the table
            // has at least one row.
            exc.Cells[(baris + 1), 1] = "1";
            exc.Range[exc.Cells[baris, 1], exc.Cells[(baris + 1), 1]].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
            exc.Range[exc.Cells[baris, 1], exc.Cells[baris, 1]].ColumnWidth = 8;

            for (int i = 0; i < arrHeader.GetLength(0); i++)
            {

                exc.Cells[baris, (kolom + i)] = arrHeader[i, 1].ToString();
                // Column widths are set from the header loop, one column per arrHeader row,
                // starting at B.
                exc.Range[exc.Cells[baris, (kolom + i)], exc.Cells[baris, (kolom + i)]].ColumnWidth = (int)arrHeader[i, 2];
            }


            // From here baris is the first data row, 5. A DataRow at index 2 lands on row 7 and is
            // numbered 3.
            baris++;
            foreach (DataRow rowItem in dtReportJual.Rows)
            {
                for (int i = 0; i < arrHeader.GetLength(0); i++)
                {
                    // The row number and its centring are written again for each field of the row.
                    // The result is the same each time.
                    exc.Cells[(baris + rowItem.Table.Rows.IndexOf(rowItem)), 1] = (rowItem.Table.Rows.IndexOf(rowItem) + 1);
                    exc.Range[exc.Cells[(baris + rowItem.Table.Rows.IndexOf(rowItem)), 1], exc.Cells[(baris + rowItem.Table.Rows.IndexOf(rowItem)), 1]].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;

                    // An alignment code other than L, C or R leaves Excel's default alignment on
                    // that cell.
                    if (arrHeader[i, 3].ToString() == "L")
                        exc.Range[exc.Cells[(baris + rowItem.Table.Rows.IndexOf(rowItem)), (kolom + i)], exc.Cells[(baris + rowItem.Table.Rows.IndexOf(rowItem)), (kolom + i)]].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                    else if (arrHeader[i, 3].ToString() == "C")
                        exc.Range[exc.Cells[(baris + rowItem.Table.Rows.IndexOf(rowItem)), (kolom + i)], exc.Cells[(baris + rowItem.Table.Rows.IndexOf(rowItem)), (kolom + i)]].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                    else if (arrHeader[i, 3].ToString() == "R")
                        exc.Range[exc.Cells[(baris + rowItem.Table.Rows.IndexOf(rowItem)), (kolom + i)], exc.Cells[(baris + rowItem.Table.Rows.IndexOf(rowItem)), (kolom + i)]].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight;

                    // The value is copied straight from the DataRow column named in arrHeader, so
                    // these names must match the query's column aliases.
                    exc.Cells[(baris + rowItem.Table.Rows.IndexOf(rowItem)), (kolom + i)] = rowItem[arrHeader[i, 0].ToString()];

                }
            }


            baris = (baris + dtReportJual.Rows.Count);

            // Excel is only made visible at the end. The workbook is never saved here, so it stays
            // open for the user to save or close.
            exc.Visible = true;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Same layout as ExportPenjualan, filled from the discount table.
        /// </summary>
        private void ExportDiskon()
        {
            Cursor = Cursors.AppStarting;

            Object[,] arrHeader =
            {
                {"invoice_no", "NO.INVOICE", 20, "L" },
                {"invoice_date", "TGL INVOICE", 20, "L" },
                {"salesman_name", "SALESMAN", 15, "L" },
                {"discount", "DISCOUNT", 15, "R" }
            };

            int baris = 4;
            int kolom = 2;
            Microsoft.Office.Interop.Excel.Application exc;
            exc = new Microsoft.Office.Interop.Excel.Application();
            exc.Workbooks.Add(Type.Missing);
            exc.Cells[1, 1] = "DISKON PENJUALAN";
            exc.Cells[2, 1] = $"PERIODE : {tglAwal.Value.ToString("dd-MMM-yyyy", culture)} s/d {tglAkhir.Value.ToString("dd-MMM-yyyy", culture)}";
            exc.Range[exc.Cells[1, 1], exc.Cells[2, 1]].Font.Bold = true;
            exc.Range[exc.Cells[1, 1], exc.Cells[2, 1]].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;


            exc.Cells[baris, 1] = "NO.";
            exc.Cells[(baris + 1), 1] = "1";
            exc.Range[exc.Cells[baris, 1], exc.Cells[(baris + 1), 1]].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
            exc.Range[exc.Cells[baris, 1], exc.Cells[baris, 1]].ColumnWidth = 8;

            for (int i = 0; i < arrHeader.GetLength(0); i++)
            {

                exc.Cells[baris, (kolom + i)] = arrHeader[i, 1].ToString();
                exc.Range[exc.Cells[baris, (kolom + i)], exc.Cells[baris, (kolom + i)]].ColumnWidth = (int)arrHeader[i, 2];
            }


            baris++;
            foreach (DataRow rowItem in dtReportDiskon.Rows)
            {
                for (int i = 0; i < arrHeader.GetLength(0); i++)
                {
                    exc.Cells[(baris + rowItem.Table.Rows.IndexOf(rowItem)), 1] = (rowItem.Table.Rows.IndexOf(rowItem) + 1);
                    exc.Range[exc.Cells[(baris + rowItem.Table.Rows.IndexOf(rowItem)), 1], exc.Cells[(baris + rowItem.Table.Rows.IndexOf(rowItem)), 1]].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;

                    if (arrHeader[i, 3].ToString() == "L")
                        exc.Range[exc.Cells[(baris + rowItem.Table.Rows.IndexOf(rowItem)), (kolom + i)], exc.Cells[(baris + rowItem.Table.Rows.IndexOf(rowItem)), (kolom + i)]].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                    else if (arrHeader[i, 3].ToString() == "C")
                        exc.Range[exc.Cells[(baris + rowItem.Table.Rows.IndexOf(rowItem)), (kolom + i)], exc.Cells[(baris + rowItem.Table.Rows.IndexOf(rowItem)), (kolom + i)]].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                    else if (arrHeader[i, 3].ToString() == "R")
                        exc.Range[exc.Cells[(baris + rowItem.Table.Rows.IndexOf(rowItem)), (kolom + i)], exc.Cells[(baris + rowItem.Table.Rows.IndexOf(rowItem)), (kolom + i)]].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight;

                    exc.Cells[(baris + rowItem.Table.Rows.IndexOf(rowItem)), (kolom + i)] = rowItem[arrHeader[i, 0].ToString()];

                }
            }


            baris = (baris + dtReportDiskon.Rows.Count);

            exc.Visible = true;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Same layout as ExportPenjualan, filled from the returns table. Here qty_retur uses the L
        /// code, so it is left-aligned.
        /// </summary>
        private void ExportRetur()
        {
            Cursor = Cursors.AppStarting;

            Object[,] arrHeader =
            {
                {"product_sku", "KODE PRODUK", 20, "L" },
                {"product_name", "NAMA PRODUK", 40, "L" },
                {"qty_retur", "QTY RETUR", 15, "L" },
                {"total_price_retur", "TOTAL RETUR", 15, "R" }
            };

            int baris = 4;
            int kolom = 2;
            Microsoft.Office.Interop.Excel.Application exc;
            exc = new Microsoft.Office.Interop.Excel.Application();
            exc.Workbooks.Add(Type.Missing);
            exc.Cells[1, 1] = "RETUR PENJUALAN";
            exc.Cells[2, 1] = $"PERIODE : {tglAwal.Value.ToString("dd-MMM-yyyy", culture)} s/d {tglAkhir.Value.ToString("dd-MMM-yyyy", culture)}";
            exc.Range[exc.Cells[1, 1], exc.Cells[2, 1]].Font.Bold = true;
            exc.Range[exc.Cells[1, 1], exc.Cells[2, 1]].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;


            exc.Cells[baris, 1] = "NO.";
            exc.Cells[(baris + 1), 1] = "1";
            exc.Range[exc.Cells[baris, 1], exc.Cells[(baris + 1), 1]].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
            exc.Range[exc.Cells[baris, 1], exc.Cells[baris, 1]].ColumnWidth = 8;

            for (int i = 0; i < arrHeader.GetLength(0); i++)
            {

                exc.Cells[baris, (kolom + i)] = arrHeader[i, 1].ToString();
                exc.Range[exc.Cells[baris, (kolom + i)], exc.Cells[baris, (kolom + i)]].ColumnWidth = (int)arrHeader[i, 2];
            }


            baris++;
            foreach (DataRow rowItem in dtReportRetur.Rows)
            {
                for (int i = 0; i < arrHeader.GetLength(0); i++)
                {
                    exc.Cells[(baris + rowItem.Table.Rows.IndexOf(rowItem)), 1] = (rowItem.Table.Rows.IndexOf(rowItem) + 1);
                    exc.Range[exc.Cells[(baris + rowItem.Table.Rows.IndexOf(rowItem)), 1], exc.Cells[(baris + rowItem.Table.Rows.IndexOf(rowItem)), 1]].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;

                    if (arrHeader[i, 3].ToString() == "L")
                        exc.Range[exc.Cells[(baris + rowItem.Table.Rows.IndexOf(rowItem)), (kolom + i)], exc.Cells[(baris + rowItem.Table.Rows.IndexOf(rowItem)), (kolom + i)]].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                    else if (arrHeader[i, 3].ToString() == "C")
                        exc.Range[exc.Cells[(baris + rowItem.Table.Rows.IndexOf(rowItem)), (kolom + i)], exc.Cells[(baris + rowItem.Table.Rows.IndexOf(rowItem)), (kolom + i)]].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                    else if (arrHeader[i, 3].ToString() == "R")
                        exc.Range[exc.Cells[(baris + rowItem.Table.Rows.IndexOf(rowItem)), (kolom + i)], exc.Cells[(baris + rowItem.Table.Rows.IndexOf(rowItem)), (kolom + i)]].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight;

                    exc.Cells[(baris + rowItem.Table.Rows.IndexOf(rowItem)), (kolom + i)] = rowItem[arrHeader[i, 0].ToString()];

                }
            }


            baris = (baris + dtReportRetur.Rows.Count);

            exc.Visible = true;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Disposes the designer component container, if one was created, before the base control's
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a title strip on top, then a panel holding the filter bar, the three
        /// report tabs and a footer note. It also wires Load, the buttons and the filter box to the
        /// handlers above. txtSalesman is made read-only here, and btnSalesmanLook_Click relies on
        /// that.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtFilter = new System.Windows.Forms.TextBox();
            this.btnCetak = new System.Windows.Forms.Button();
            this.pnMain = new System.Windows.Forms.Panel();
            this.tabGrid = new System.Windows.Forms.TabControl();
            this.pgPenjualan = new System.Windows.Forms.TabPage();
            this.gvData = new System.Windows.Forms.DataGridView();
            this.pgRetur = new System.Windows.Forms.TabPage();
            this.gvRetur = new System.Windows.Forms.DataGridView();
            this.pgDiskon = new System.Windows.Forms.TabPage();
            this.gvDiskon = new System.Windows.Forms.DataGridView();
            this.pnFooter = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.pnTop = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.tglAkhir = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSalesmanLook = new System.Windows.Forms.Button();
            this.txtSalesman = new System.Windows.Forms.TextBox();
            this.btnExpToExcel = new System.Windows.Forms.Button();
            this.tglAwal = new System.Windows.Forms.DateTimePicker();
            this.btnView = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.panelGroup1 = new ControlLibs.Tombol.PanelGroup();
            this.pnMain.SuspendLayout();
            this.tabGrid.SuspendLayout();
            this.pgPenjualan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).BeginInit();
            this.pgRetur.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvRetur)).BeginInit();
            this.pgDiskon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvDiskon)).BeginInit();
            this.pnFooter.SuspendLayout();
            this.pnTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtFilter
            // 
            this.txtFilter.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFilter.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFilter.Location = new System.Drawing.Point(69, 71);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(271, 22);
            this.txtFilter.TabIndex = 12;
            this.txtFilter.TextChanged += new System.EventHandler(this.txtFilter_TextChanged);
            // 
            // btnCetak
            // 
            this.btnCetak.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCetak.Location = new System.Drawing.Point(836, 28);
            this.btnCetak.Name = "btnCetak";
            this.btnCetak.Size = new System.Drawing.Size(76, 29);
            this.btnCetak.TabIndex = 11;
            this.btnCetak.Text = "Cetak";
            this.btnCetak.UseVisualStyleBackColor = true;
            this.btnCetak.Click += new System.EventHandler(this.btnCetak_Click);
            // 
            // pnMain
            // 
            this.pnMain.Controls.Add(this.tabGrid);
            this.pnMain.Controls.Add(this.pnFooter);
            this.pnMain.Controls.Add(this.pnTop);
            this.pnMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnMain.Location = new System.Drawing.Point(0, 40);
            this.pnMain.Name = "pnMain";
            this.pnMain.Padding = new System.Windows.Forms.Padding(3);
            this.pnMain.Size = new System.Drawing.Size(1058, 598);
            this.pnMain.TabIndex = 26;
            // 
            // tabGrid
            // 
            this.tabGrid.Controls.Add(this.pgPenjualan);
            this.tabGrid.Controls.Add(this.pgRetur);
            this.tabGrid.Controls.Add(this.pgDiskon);
            this.tabGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabGrid.Location = new System.Drawing.Point(3, 103);
            this.tabGrid.Name = "tabGrid";
            this.tabGrid.SelectedIndex = 0;
            this.tabGrid.Size = new System.Drawing.Size(1052, 431);
            this.tabGrid.TabIndex = 3;
            // 
            // pgPenjualan
            // 
            this.pgPenjualan.Controls.Add(this.gvData);
            this.pgPenjualan.Location = new System.Drawing.Point(4, 22);
            this.pgPenjualan.Name = "pgPenjualan";
            this.pgPenjualan.Padding = new System.Windows.Forms.Padding(3);
            this.pgPenjualan.Size = new System.Drawing.Size(1044, 405);
            this.pgPenjualan.TabIndex = 0;
            this.pgPenjualan.Text = "Penjualan";
            this.pgPenjualan.UseVisualStyleBackColor = true;
            // 
            // gvData
            // 
            this.gvData.AllowUserToAddRows = false;
            this.gvData.AllowUserToDeleteRows = false;
            this.gvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvData.Location = new System.Drawing.Point(3, 3);
            this.gvData.Name = "gvData";
            this.gvData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvData.Size = new System.Drawing.Size(1038, 399);
            this.gvData.TabIndex = 0;
            // 
            // pgRetur
            // 
            this.pgRetur.Controls.Add(this.gvRetur);
            this.pgRetur.Location = new System.Drawing.Point(4, 22);
            this.pgRetur.Name = "pgRetur";
            this.pgRetur.Padding = new System.Windows.Forms.Padding(3);
            this.pgRetur.Size = new System.Drawing.Size(1044, 405);
            this.pgRetur.TabIndex = 1;
            this.pgRetur.Text = "Retur";
            this.pgRetur.UseVisualStyleBackColor = true;
            // 
            // gvRetur
            // 
            this.gvRetur.AllowUserToAddRows = false;
            this.gvRetur.AllowUserToDeleteRows = false;
            this.gvRetur.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvRetur.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvRetur.Location = new System.Drawing.Point(3, 3);
            this.gvRetur.Name = "gvRetur";
            this.gvRetur.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvRetur.Size = new System.Drawing.Size(1038, 399);
            this.gvRetur.TabIndex = 1;
            // 
            // pgDiskon
            // 
            this.pgDiskon.Controls.Add(this.gvDiskon);
            this.pgDiskon.Location = new System.Drawing.Point(4, 22);
            this.pgDiskon.Name = "pgDiskon";
            this.pgDiskon.Size = new System.Drawing.Size(1044, 405);
            this.pgDiskon.TabIndex = 2;
            this.pgDiskon.Text = "Diskon";
            this.pgDiskon.UseVisualStyleBackColor = true;
            // 
            // gvDiskon
            // 
            this.gvDiskon.AllowUserToAddRows = false;
            this.gvDiskon.AllowUserToDeleteRows = false;
            this.gvDiskon.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvDiskon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvDiskon.Location = new System.Drawing.Point(0, 0);
            this.gvDiskon.Name = "gvDiskon";
            this.gvDiskon.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvDiskon.Size = new System.Drawing.Size(1044, 405);
            this.gvDiskon.TabIndex = 2;
            // 
            // pnFooter
            // 
            this.pnFooter.Controls.Add(this.label5);
            this.pnFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnFooter.Location = new System.Drawing.Point(3, 534);
            this.pnFooter.Name = "pnFooter";
            this.pnFooter.Size = new System.Drawing.Size(1052, 61);
            this.pnFooter.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(16, 29);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(273, 14);
            this.label5.TabIndex = 1;
            this.label5.Text = "Nilai Penjualan = Total Penjualan  - Diskon";
            // 
            // pnTop
            // 
            this.pnTop.Controls.Add(this.label4);
            this.pnTop.Controls.Add(this.tglAkhir);
            this.pnTop.Controls.Add(this.label3);
            this.pnTop.Controls.Add(this.txtFilter);
            this.pnTop.Controls.Add(this.btnCetak);
            this.pnTop.Controls.Add(this.label2);
            this.pnTop.Controls.Add(this.btnSalesmanLook);
            this.pnTop.Controls.Add(this.txtSalesman);
            this.pnTop.Controls.Add(this.btnExpToExcel);
            this.pnTop.Controls.Add(this.tglAwal);
            this.pnTop.Controls.Add(this.btnView);
            this.pnTop.Controls.Add(this.label1);
            this.pnTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnTop.Location = new System.Drawing.Point(3, 3);
            this.pnTop.Name = "pnTop";
            this.pnTop.Size = new System.Drawing.Size(1052, 100);
            this.pnTop.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(138, 35);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(27, 14);
            this.label4.TabIndex = 15;
            this.label4.Text = "s/d";
            // 
            // tglAkhir
            // 
            this.tglAkhir.CustomFormat = "dd/MM/yyyy";
            this.tglAkhir.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tglAkhir.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.tglAkhir.Location = new System.Drawing.Point(171, 31);
            this.tglAkhir.Name = "tglAkhir";
            this.tglAkhir.Size = new System.Drawing.Size(114, 22);
            this.tglAkhir.TabIndex = 14;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(16, 74);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 14);
            this.label3.TabIndex = 13;
            this.label3.Text = "Filter :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(347, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 14);
            this.label2.TabIndex = 10;
            this.label2.Text = "Salesman :";
            // 
            // btnSalesmanLook
            // 
            this.btnSalesmanLook.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSalesmanLook.Location = new System.Drawing.Point(641, 28);
            this.btnSalesmanLook.Name = "btnSalesmanLook";
            this.btnSalesmanLook.Size = new System.Drawing.Size(44, 26);
            this.btnSalesmanLook.TabIndex = 9;
            this.btnSalesmanLook.Text = "...";
            this.btnSalesmanLook.UseVisualStyleBackColor = true;
            this.btnSalesmanLook.Click += new System.EventHandler(this.btnSalesmanLook_Click);
            // 
            // txtSalesman
            // 
            this.txtSalesman.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSalesman.Location = new System.Drawing.Point(349, 31);
            this.txtSalesman.Name = "txtSalesman";
            this.txtSalesman.ReadOnly = true;
            this.txtSalesman.Size = new System.Drawing.Size(286, 22);
            this.txtSalesman.TabIndex = 8;
            // 
            // btnExpToExcel
            // 
            this.btnExpToExcel.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExpToExcel.Location = new System.Drawing.Point(918, 28);
            this.btnExpToExcel.Name = "btnExpToExcel";
            this.btnExpToExcel.Size = new System.Drawing.Size(76, 29);
            this.btnExpToExcel.TabIndex = 5;
            this.btnExpToExcel.Text = "Excel";
            this.btnExpToExcel.UseVisualStyleBackColor = true;
            this.btnExpToExcel.Click += new System.EventHandler(this.btnExpToExcel_Click);
            // 
            // tglAwal
            // 
            this.tglAwal.CustomFormat = "dd/MM/yyyy";
            this.tglAwal.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tglAwal.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.tglAwal.Location = new System.Drawing.Point(19, 31);
            this.tglAwal.Name = "tglAwal";
            this.tglAwal.Size = new System.Drawing.Size(114, 22);
            this.tglAwal.TabIndex = 2;
            // 
            // btnView
            // 
            this.btnView.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnView.Location = new System.Drawing.Point(754, 27);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(76, 29);
            this.btnView.TabIndex = 1;
            this.btnView.Text = "Tampil";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(16, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "Periode :";
            // 
            // panelGroup1
            // 
            this.panelGroup1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelGroup1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGroup1.Location = new System.Drawing.Point(0, 0);
            this.panelGroup1.Name = "panelGroup1";
            this.panelGroup1.Size = new System.Drawing.Size(1058, 40);
            this.panelGroup1.TabIndex = 25;
            this.panelGroup1.TitleGroup = "Laporan Penjualan Barang";
            // 
            // ModRptPenjualanBarang
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnMain);
            this.Controls.Add(this.panelGroup1);
            this.Name = "ModRptPenjualanBarang";
            this.Size = new System.Drawing.Size(1058, 638);
            this.Load += new System.EventHandler(this.ModRptPenjualanBarang_Load);
            this.pnMain.ResumeLayout(false);
            this.tabGrid.ResumeLayout(false);
            this.pgPenjualan.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).EndInit();
            this.pgRetur.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvRetur)).EndInit();
            this.pgDiskon.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvDiskon)).EndInit();
            this.pnFooter.ResumeLayout(false);
            this.pnFooter.PerformLayout();
            this.pnTop.ResumeLayout(false);
            this.pnTop.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
