/*
 * Shows a stock card for one product in one warehouse over a date range. The Load handler fills
 * the product and warehouse lists. The view button runs a SQL query over trans_mutasi and binds
 * the rows to the grid. The export button reruns that view and writes the same rows into a new
 * Excel workbook. The query result is kept in dtReport, which the export reads only after
 * btnView_Click has refreshed it, so the sheet uses the filters on screen at that moment. Two
 * column maps drive the layout: FidArray for the grid, and a local table in the export handler for
 * the sheet.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ERPService.Service;
using ERPService.Model;
using ControlLibs.Utils;
using System.Globalization;

namespace ERPView.Report
{
    public partial class ModRptKartuStock : UserControl
    {

        /// <summary>
        /// Each service is created just before its call and set back to null right after, so no
        /// service object is held between clicks.
        /// </summary>
        AccessService _accSrv;
        ProductService _productSrv;

        /// <summary>
        /// Result of the last view. It is null until a view has run, and it is reset to null when
        /// the warehouse check fails.
        /// </summary>
        DataTable dtReport;
        /// <summary>
        /// Indonesian culture, used only to format the period dates in the sheet title, so the
        /// month abbreviations follow that culture.
        /// </summary>
        CultureInfo culture;
        /// <summary>
        /// Grid column map with one row per field: result column name, header text, and a width
        /// handed to GridStyle.SetStyleGrid. How zero widths, and query columns missing from this
        /// map such as trans_type_code, are shown depends on that helper.
        /// </summary>
        object[,] FidArray;

        public ModRptKartuStock()
        {
            culture = CultureInfo.CreateSpecificCulture("id-ID");
            InitializeComponent();

            FidArray = new object[,] {
                { "trans_id"            , "ID"            , 0}
                ,{ "create_at"          , "Tanggal"       , 120}
                ,{ "keterangan"        , "Transaksi"        , 400}

                ,{ "qty_masuk"          , "Qty Masuk"     , 100}
                ,{ "unit_cost_masuk"    , "@Hrg Masuk"    , 00}

                ,{ "qty_keluar"         , "Qty Keluar"    , 100}
                ,{ "unit_cost_keluar"   , "@Hrg Keluar ", 00}

                ,{ "qty_saldo"          , "Qty Saldo"     , 100}
                ,{ "total_cost_saldo"   , "Total Saldo" , 00}
                ,{ "hpp_avg"            , "HPP"           , 00}
            };
        }

        /// <summary>
        /// Binds the product list to the product combo, then fills the warehouse combo. Both combos
        /// bind to a DataTable, so SelectedValue later yields the product_id or gudang_code of the
        /// chosen row.
        /// </summary>
        private void ModRptKartuStock_Load(object sender, EventArgs e)
        {
            _productSrv = new ProductService();
            var dt = _productSrv.ProductMasterList();
            _productSrv = null;

            cmbProduct.DataSource = dt;
            cmbProduct.ValueMember = "product_id";
            cmbProduct.DisplayMember = "product_name";
            loadGudang();
        }

        /// <summary>
        /// Loads the warehouse list the same way as products. The view button relies on the first
        /// entry of this list standing for no warehouse chosen.
        /// </summary>
        private void loadGudang() {
            _productSrv = new ProductService();
            var dt = _productSrv.GudangList();
            _productSrv = null;

            cmbGudang.DataSource = dt;
            cmbGudang.ValueMember = "gudang_code";
            cmbGudang.DisplayMember = "gudang_name";
        }

        #region Query Data Report

        /// <summary>
        /// Shorter form of the stock card query. It has the same filters, in/out split and ordering
        /// as SqlReportRev1, but no keterangan column, which FidArray and the export both expect.
        /// </summary>
        private string SqlReport()
        {
            return @"
                SELECT 
	                 a.trans_id
                    ,to_char(a.create_at, 'DD/MM/YYYY - HH24:MI') AS create_at
                    ,a.trans_type_code

                    ,CASE WHEN a.io_flag = 'I' THEN a.qty ELSE 0 END AS qty_masuk
                    ,CASE WHEN a.io_flag = 'I' THEN a.unit_cost ELSE 0 END AS unit_cost_masuk

                    ,CASE WHEN a.io_flag = 'O' THEN a.qty ELSE 0 END AS qty_keluar
                    ,CASE WHEN a.io_flag = 'O' THEN a.unit_cost ELSE 0 END AS unit_cost_keluar

                    ,a.qty_saldo
                    ,a.total_cost_saldo
                    ,a.hpp_avg
     
                FROM trans_mutasi a
                WHERE
	                a.create_at >=  to_timestamp(@1,'YYYY-MM-DD')::date
                AND a.create_at <   to_timestamp(@2,'YYYY-MM-DD')::date
                AND a.product_id = @3
                AND a.gudang_code = @4

                ORDER BY a.trans_id
            ";

        }

        /// <summary>
        /// Stock card query with a text description per movement. Each CTE handles one
        /// trans_type_code: it joins the row's ref_trans_id to the document it points at and builds
        /// a '#'-joined description from the document number and, for sales, the customer name.
        /// JUALREV is split by io_flag because outgoing rows reference sale_product while incoming
        /// rows reference sale_product_log.
        /// </summary>
        private string SqlReportRev1()
        {
            // Every CTE repeats the outer date, product and warehouse filters, so it only covers
            // rows the outer query can also return. The outer query left-joins all CTEs on
            // trans_id, and the CASE picks the one matching the row's type. A row with no matching
            // document, or of a type no CTE covers, gets an empty keterangan through ELSE.
            return @"
                WITH PENJUALAN AS
                (
                  SELECT 
                       a.trans_id
                      ,a.trans_type_code
                      ,a.ref_trans_id
                      ,'PENJUALAN#' || sl.sale_no || '#' || cs.customer_name AS ref_desc
                  FROM trans_mutasi a
                  INNER JOIN sale_product sp ON a.ref_trans_id = sp.sale_product_id
                  INNER JOIN sales sl ON sp.sale_id = sl.sale_id
                  INNER JOIN ms_customer cs ON sl.customer_id = cs.customer_id
                  WHERE
                      a.create_at >=  to_timestamp(@1,'YYYY-MM-DD')::date
                  AND a.create_at <   to_timestamp(@2,'YYYY-MM-DD')::date
                  AND a.product_id = @3
                  AND a.gudang_code = @4
                  AND a.trans_type_code = 'JUAL'
                )

                ,PEMBELIAN AS
                (
                  SELECT 
                       a.trans_id
                      ,a.trans_type_code
                      ,a.ref_trans_id
                      ,'PEMBELIAN#' || pc.purchase_no || '#PT.JALRINIX' AS ref_desc
                  FROM trans_mutasi a
                  INNER JOIN purchase_product pp ON a.ref_trans_id = pp.purchase_product_id
                  INNER JOIN purchase pc ON pp.purchase_id = pc.purchase_id
                  WHERE
                      a.create_at >=  to_timestamp(@1,'YYYY-MM-DD')::date
                  AND a.create_at <   to_timestamp(@2,'YYYY-MM-DD')::date
                  AND a.product_id = @3
                  AND a.gudang_code = @4
                  AND a.trans_type_code = 'BELI'
                )

                ,RETUR_BELI AS
                (
                  SELECT 
                       a.trans_id
                      ,a.trans_type_code
                      ,a.ref_trans_id
                      ,'RETUR BELI#' || pc.purchase_no AS ref_desc
                  FROM trans_mutasi a
                  INNER JOIN retur_details rd ON a.ref_trans_id = rd.retur_detail_id
                  INNER JOIN retur_master rm ON rd.retur_id = rm.retur_id AND rm.retur_type_code = 'BELI'
                  INNER JOIN purchase pc ON rm.trans_ref_id = pc.purchase_id
                  WHERE
                      a.create_at >=  to_timestamp(@1,'YYYY-MM-DD')::date
                  AND a.create_at <   to_timestamp(@2,'YYYY-MM-DD')::date
                  AND a.product_id = @3
                  AND a.gudang_code = @4
                  AND a.trans_type_code = 'RTBL'
                )


                ,RETUR_JUAL AS
                (
                  SELECT 
                       a.trans_id
                      ,a.trans_type_code
                      ,a.ref_trans_id
                      ,'RETUR JUAL#' || sl.sale_no || '#' || cs.customer_name AS ref_desc
                  FROM trans_mutasi a
                  INNER JOIN retur_details rd ON a.ref_trans_id = rd.retur_detail_id
                  INNER JOIN retur_master rm ON rd.retur_id = rm.retur_id AND rm.retur_type_code = 'JUAL'
                  INNER JOIN sales sl ON rm.trans_ref_id = sl.sale_id
                  INNER JOIN ms_customer cs ON sl.customer_id = cs.customer_id
                  WHERE
                      a.create_at >=  to_timestamp(@1,'YYYY-MM-DD')::date
                  AND a.create_at <   to_timestamp(@2,'YYYY-MM-DD')::date
                  AND a.product_id = @3
                  AND a.gudang_code = @4
                  AND a.trans_type_code = 'RTJL'
                )

                ,REV_RETUR_JUAL AS
                (
                  SELECT 
                       a.trans_id
                      ,a.trans_type_code
                      ,a.ref_trans_id
                      ,'REV RETUR JUAL#' || sl.sale_no || '#' || cs.customer_name AS ref_desc
                  FROM trans_mutasi a
                  INNER JOIN retur_details rd ON a.ref_trans_id = rd.retur_detail_id
                  INNER JOIN retur_detail_change rc ON rd.retur_detail_id = rc.retur_detail_id
                  INNER JOIN retur_master rm ON rd.retur_id = rm.retur_id AND rm.retur_type_code = 'JUAL'
                  INNER JOIN sales sl ON rm.trans_ref_id = sl.sale_id
                  INNER JOIN ms_customer cs ON sl.customer_id = cs.customer_id
                  WHERE
                      a.create_at >=  to_timestamp(@1,'YYYY-MM-DD')::date
                  AND a.create_at <   to_timestamp(@2,'YYYY-MM-DD')::date
                  AND a.product_id = @3
                  AND a.gudang_code = @4
                  AND a.trans_type_code = 'RTCH'
                )


                ,REV_JUAL_OUT AS
                (
                  SELECT 
                       a.trans_id
                      ,a.trans_type_code
                      ,a.ref_trans_id
                      ,'REV-PENJUALAN#' || sl.sale_no || '#' || cs.customer_name AS ref_desc
                  FROM trans_mutasi a
                  INNER JOIN sale_product sp ON a.ref_trans_id = sp.sale_product_id
                  INNER JOIN sales sl ON sp.sale_id = sl.sale_id
                  INNER JOIN ms_customer cs ON sl.customer_id = cs.customer_id
                  WHERE
                      a.create_at >=  to_timestamp(@1,'YYYY-MM-DD')::date
                  AND a.create_at <   to_timestamp(@2,'YYYY-MM-DD')::date
                  AND a.product_id = @3
                  AND a.gudang_code = @4
                  AND a.trans_type_code = 'JUALREV'
                  AND a.io_flag = 'O'
                )

                ,REV_JUAL_IN AS
                (
                  SELECT 
                       a.trans_id
                      ,a.trans_type_code
                      ,a.ref_trans_id
                      ,'REV-PENJUALAN#' || sl.sale_no || '#' || cs.customer_name AS ref_desc
                  FROM trans_mutasi a
                  INNER JOIN sale_product_log sp ON a.ref_trans_id = sp.sale_product_id
                  INNER JOIN sales sl ON sp.sale_id = sl.sale_id
                  INNER JOIN ms_customer cs ON sl.customer_id = cs.customer_id
                  WHERE
                      a.create_at >=  to_timestamp(@1,'YYYY-MM-DD')::date
                  AND a.create_at <   to_timestamp(@2,'YYYY-MM-DD')::date
                  AND a.product_id = @3
                  AND a.gudang_code = @4
                  AND a.trans_type_code = 'JUALREV'
                  AND a.io_flag = 'I'
                )

                SELECT 
                     a.trans_id
                    ,to_char(a.create_at, 'DD/MM/YYYY - HH24:MI') AS create_at
                    ,a.trans_type_code

                    ,CASE WHEN a.io_flag = 'I' THEN a.qty ELSE 0 END AS qty_masuk
                    ,CASE WHEN a.io_flag = 'I' THEN a.unit_cost ELSE 0 END AS unit_cost_masuk

                    ,CASE WHEN a.io_flag = 'O' THEN a.qty ELSE 0 END AS qty_keluar
                    ,CASE WHEN a.io_flag = 'O' THEN a.unit_cost ELSE 0 END AS unit_cost_keluar

                    ,a.qty_saldo
                    ,a.total_cost_saldo
                    ,a.hpp_avg


	                ,CASE 
    	                WHEN a.trans_type_code = 'JUAL' AND jl.trans_id IS NOT NULL THEN jl.ref_desc
    	                WHEN a.trans_type_code = 'BELI' AND bl.trans_id IS NOT NULL THEN bl.ref_desc
    	                WHEN a.trans_type_code = 'RTJL' AND rj.trans_id IS NOT NULL THEN rj.ref_desc
    	                WHEN a.trans_type_code = 'RTBL' AND rb.trans_id IS NOT NULL THEN rb.ref_desc
    	                WHEN a.trans_type_code = 'JUALREV' AND revjout.trans_id IS NOT NULL THEN revjout.ref_desc
    	                WHEN a.trans_type_code = 'JUALREV' AND revjin.trans_id IS NOT NULL THEN revjin.ref_desc
                    	WHEN a.trans_type_code = 'RTCH' AND rtch.trans_id IS NOT NULL THEN rtch.ref_desc
                        ELSE ''
                     END AS keterangan
     
                FROM trans_mutasi a
                LEFT JOIN PENJUALAN jl ON a.trans_id = jl.trans_id
                LEFT JOIN PEMBELIAN bl ON a.trans_id = bl.trans_id
                LEFT JOIN RETUR_JUAL rj ON a.trans_id = rj.trans_id
                LEFT JOIN RETUR_BELI rb ON a.trans_id = rb.trans_id
                LEFT JOIN REV_JUAL_OUT revjout ON a.trans_id = revjout.trans_id
                LEFT JOIN REV_JUAL_IN revjin ON a.trans_id = revjin.trans_id
                LEFT JOIN REV_RETUR_JUAL rtch ON a.trans_id = rtch.trans_id
                WHERE
                    a.create_at >=  to_timestamp(@1,'YYYY-MM-DD')::date
                AND a.create_at <   to_timestamp(@2,'YYYY-MM-DD')::date
                AND a.product_id = @3
                AND a.gudang_code = @4
                ORDER BY a.trans_id
            ";
        
        }
        #endregion
        /// <summary>
        /// Runs the stock card query for the chosen filters, then binds and styles the grid. The
        /// export handler calls this first, so any change here also changes what gets exported.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            // The first warehouse entry counts as no selection, so the query never runs without a
            // real warehouse code.
            if(cmbGudang.SelectedIndex ==0){
                MessageBox.Show("Pilih gudang !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // An earlier result is dropped, so an export does not write it under these filters.
                dtReport = null;
                return;
            }

            Cursor = Cursors.AppStarting;

            _accSrv = new AccessService();
            // The end date is moved one day forward because the SQL compares with an exclusive
            // '<'. Picking days 1 to 15 sends day 1 and day 16, so rows up to the last minute of
            // day 15 are included. Both dates go as yyyy-MM-dd strings, matching the to_timestamp
            // pattern in the SQL.
            dtReport = _accSrv.ExecSql4Report(SqlReportRev1(), new object[]{
                dtpAwal.Value.ToString("yyyy-MM-dd"),
                dtpAkhir.Value.Date.AddDays(1).ToString("yyyy-MM-dd") ,
                ModUtils.GetFieldForInt(cmbProduct.SelectedValue),
                cmbGudang.SelectedValue.ToString()
            }); 
            _accSrv = null;

            Cursor = Cursors.Default;

            // The table is bound before styling so the grid already has the result columns that
            // FidArray refers to.
            gvData.DataSource = dtReport;
            GridStyle.SetStyleGrid(gvData, dtReport, FidArray);
        }

        /// <summary>
        /// Builds a workbook: title rows, a numbered header row, then one row per result row, using
        /// the column map below.
        /// </summary>
        private void btnExpToExcel_Click(object sender, EventArgs e)
        {
            // The view is rerun first so the export matches the current filters. If the warehouse
            // check fails, dtReport is null and the empty-data message below ends the export.
            btnView_Click(sender, e);
            // Stops before Excel is started when there is nothing to write.
            if (dtReport == null || dtReport.Rows.Count == 0)
            {
                MessageBox.Show("Tidak ada data yang akan di export Excel !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (MessageBox.Show("Export Excel ?", "Konfirmasi", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                return;

            Cursor = Cursors.AppStarting;

            // Sheet column map with one row per column: result column name, header text, column
            // width, and an alignment code. Only L, C and R change the alignment, and every entry
            // here uses L. Both price columns share the header "@HARGA".
            object[,] rHeader = new object[,] {
                { "create_at"          , "TANGGAL"       , 12, "L"}
                ,{ "keterangan"        , "TRANSAKSI"        , 15, "L"}

                ,{ "qty_masuk"          , "QTY MASUK"     , 12, "L"}
                ,{ "unit_cost_masuk"    , "@HARGA"    , 12, "L"}

                ,{ "qty_keluar"         , "QTY KELUAR"    , 12, "L"}
                ,{ "unit_cost_keluar"   , "@HARGA", 12, "L"}

                ,{ "qty_saldo"          , "QTY SALDO"     , 12, "L"}
                ,{ "total_cost_saldo"   , "HARGA SALDO" , 12, "L"}
                ,{ "hpp_avg"            , "HPP"           , 12, "L"}
            };

            // The header goes on row 6 and the data starts on row 7. Column 1 holds the running
            // number, so the mapped fields start in column 2.
            int startRowIndex = 6;
            int startColIndex = 2;

            //1. Export ke Excel
            Microsoft.Office.Interop.Excel.Application oXL = new Microsoft.Office.Interop.Excel.Application();
            // A new blank workbook is added. Cells and Range on the application object then
            // address the active sheet of that workbook.
            oXL.Workbooks.Add(System.Reflection.Missing.Value);

            oXL.Cells[1, 1] = "KARTU STOCK";
            // Only this line uses culture, so month abbreviations in the period follow id-ID,
            // while the date query itself uses the invariant yyyy-MM-dd strings.
            oXL.Cells[2, 1] = string.Format("PERIODE: {0}  s/d  {1}", dtpAwal.Value.ToString("dd-MMM-yyyy", culture), dtpAkhir.Value.ToString("dd-MMM-yyyy", culture));
            oXL.Cells[3, 1] = string.Format("GUDANG : {0}", cmbGudang.Text);
            oXL.Cells[4, 1] = string.Format("NAMA BARANG : {0}", cmbProduct.Text);

            oXL.Range[oXL.Cells[1, 1], oXL.Cells[4, 1]].Font.Bold = true;
            oXL.Range[oXL.Cells[1, 1], oXL.Cells[4, 1]].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;

            oXL.Cells[startRowIndex, 1] = "NO.";
            // This "1" is written again by the data loop for the first row. It only matters when
            // the loop writes no rows.
            oXL.Cells[startRowIndex + 1, 1] = "1";
            oXL.Range[oXL.Cells[startRowIndex, 1], oXL.Cells[startRowIndex + 1, 1]].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;

            // Buat header 
            oXL.Range[oXL.Cells[startRowIndex, 1], oXL.Cells[startRowIndex, 1]].ColumnWidth = 8;
            // Header text and widths come from rHeader in map order, so map entry i lands in
            // column startColIndex + i.
            for (int i = 0; i < rHeader.GetLength(0); i++)
            {
                oXL.Cells[startRowIndex, startColIndex + i] = rHeader[i, 1].ToString();
                oXL.Range[oXL.Cells[startRowIndex, startColIndex + i], oXL.Cells[startRowIndex, startColIndex + i]].ColumnWidth = (int)rHeader[i, 2];
            }

            // Data rows start on the row after the header.
            startRowIndex++;

            // Record data 
            for (int v = 0; v < dtReport.Rows.Count; v++)
            {
                // Result row v goes to sheet row startRowIndex + v. For example, row 0's qty_masuk
                // (entry 2) lands on row 7, column 4.
                for (int h = 0; h < rHeader.GetLength(0); h++)
                {
                    // The running number is written once for every field of the row, and each
                    // write puts the same value v + 1 in column 1.
                    oXL.Cells[startRowIndex + v, 1] = v + 1;
                    oXL.Range[oXL.Cells[startRowIndex + v, 1], oXL.Cells[startRowIndex + v, 1]].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;

                    // An alignment code other than L, C or R leaves the cell's default alignment.
                    if (rHeader[h, 3].ToString() == "L")
                        oXL.Range[oXL.Cells[startRowIndex + v, startColIndex + h], oXL.Cells[startRowIndex + v, startColIndex + h]].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                    else if (rHeader[h, 3].ToString() == "C")
                        oXL.Range[oXL.Cells[startRowIndex + v, startColIndex + h], oXL.Cells[startRowIndex + v, startColIndex + h]].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                    else if (rHeader[h, 3].ToString() == "R")
                        oXL.Range[oXL.Cells[startRowIndex + v, startColIndex + h], oXL.Cells[startRowIndex + v, startColIndex + h]].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight;

                    // Values are copied as they come from the DataTable. create_at is already
                    // text, because the SQL formats it with to_char.
                    oXL.Cells[startRowIndex + v, startColIndex + h] = dtReport.Rows[v][rHeader[h, 0].ToString()];
                }
            }

            // The workbook is only shown. It is not saved or closed here, so the user keeps it
            // open in Excel.
            oXL.Visible = true;
            Cursor = Cursors.Default;
        }
    }
}
