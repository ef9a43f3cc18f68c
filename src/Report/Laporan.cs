/*
 * Builds the SQL text for a set of reports: each static method returns one fixed query string and
 * runs nothing itself. The queries use PostgreSQL syntax such as :: casts, to_char, date_part, age
 * and INTERVAL. Most of them take a period through the placeholders @1 and @2, which the caller
 * must bind. PERSEDIAAN_BARANG uses only @1, STOK_AND_EXPIRED_DATE uses none, and
 * PRETEST_NILAI_VIEW has a {0} slot that the caller fills with a format call. The methods share no
 * state and can be called in any order.
 */
using ControlLibs;
using ERPService;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace ERPView.Report
{
    /// <summary>
    /// Has only static methods and no fields, so callers use it without making an instance.
    /// </summary>
    public class Laporan
    {
        /// <summary>
        /// Returns a query with one row per student who has no cancel date. Each row carries the
        /// student's details and five groups of four score columns, one group per pretest type. The
        /// string takes no SQL parameters. Its {0} must be filled through string.Format or similar
        /// before it is run, either with an empty string or with a condition that starts with AND.
        /// </summary>
        public static string PRETEST_NILAI_VIEW()
        {
            // DATA_SISWA applies the {0} filter, and that filter can refer to emp, smr and lpk.
            // Each score CTE keeps only the rows of one pretest_type_code. The final query LEFT
            // JOINs all five CTEs, so a student with no row for a type gets 0 in those four
            // columns instead of being dropped. If a student has two pretest_nilai rows of the
            // same type, the student shows up on more than one output row. umur is built from
            // age(dob): someone aged 23 years 4 months gets '23 Thn 4 Bln'. is_edit is always 'N'.
            string sql = @"
                    WITH DATA_SISWA AS
                    (
                      SELECT 
                            emp.emp_id
                      FROM emp_person emp
                      INNER JOIN emp_summary smr ON emp.emp_id = smr.emp_id
                      LEFT JOIN ms_lpk lpk ON smr.asal_lpk_id = lpk.lpk_id
                      WHERE emp.cancel_date IS NULL {0}
                    )

                    ,NILAI_BAHASA_JEPANG AS
                    (
                      SELECT 
                           ds.emp_id
                          ,COALESCE(pn.jml_soal, 0) AS jml_soal
                          ,COALESCE(pn.jml_benar, 0) AS jml_benar
                          ,COALESCE(pn.jml_salah, 0) AS jml_salah
                          ,COALESCE(pn.nilai_presentase, 0) AS nilai_presentase
                      FROM DATA_SISWA ds
                      INNER JOIN pretest_nilai pn ON ds.emp_id = pn.emp_id
                      WHERE pn.pretest_type_code = 'JPNG'
                    )


                    ,NILAI_MENGGAMBAR AS
                    (
                      SELECT 
                           ds.emp_id
                          ,COALESCE(pn.jml_soal, 0) AS jml_soal
                          ,COALESCE(pn.jml_benar, 0) AS jml_benar
                          ,COALESCE(pn.jml_salah, 0) AS jml_salah
                          ,COALESCE(pn.nilai_presentase, 0) AS nilai_presentase
                      FROM DATA_SISWA ds
                      INNER JOIN pretest_nilai pn ON ds.emp_id = pn.emp_id
                      WHERE pn.pretest_type_code = 'GMBR'
                    )


                    ,NILAI_PENJUMLAHAN AS
                    (
                      SELECT 
                           ds.emp_id
                          ,COALESCE(pn.jml_soal, 0) AS jml_soal
                          ,COALESCE(pn.jml_benar, 0) AS jml_benar
                          ,COALESCE(pn.jml_salah, 0) AS jml_salah
                          ,COALESCE(pn.nilai_presentase, 0) AS nilai_presentase
                      FROM DATA_SISWA ds
                      INNER JOIN pretest_nilai pn ON ds.emp_id = pn.emp_id
                      WHERE pn.pretest_type_code = 'PJML'
                    )

                    ,NILAI_MATH AS
                    (
                      SELECT 
                           ds.emp_id
                          ,COALESCE(pn.jml_soal, 0) AS jml_soal
                          ,COALESCE(pn.jml_benar, 0) AS jml_benar
                          ,COALESCE(pn.jml_salah, 0) AS jml_salah
                          ,COALESCE(pn.nilai_presentase, 0) AS nilai_presentase
                      FROM DATA_SISWA ds
                      INNER JOIN pretest_nilai pn ON ds.emp_id = pn.emp_id
                      WHERE pn.pretest_type_code = 'MATH'
                    )


                    ,NILAI_KETELITIAN AS
                    (
                      SELECT 
                           ds.emp_id
                          ,COALESCE(pn.jml_soal, 0) AS jml_soal
                          ,COALESCE(pn.jml_benar, 0) AS jml_benar
                          ,COALESCE(pn.jml_salah, 0) AS jml_salah
                          ,COALESCE(pn.nilai_presentase, 0) AS nilai_presentase
                      FROM DATA_SISWA ds
                      INNER JOIN pretest_nilai pn ON ds.emp_id = pn.emp_id
                      WHERE pn.pretest_type_code = 'KTLT'
                    )




                    SELECT 
                         emp.emp_id
                        ,emp.emp_name
                        ,lpk.nama_lpk AS asal_lpk
                        ,emp.sex
                        ,to_char(emp.dob,'dd-Mon-yyyy') AS tgl_lahir
       
                        ,((date_part('year'::text, age(emp.dob)) ||
                         ' Thn '::text) || date_part('month'::text, age(emp.dob))) || ' Bln'::text AS umur
                        ,to_char(emp.create_date,'dd-Mon-yyyy') AS tgl_input
       
                         --bahasa jepang
                        ,COALESCE(jpg.jml_soal, 0) AS jpng_jml_soal
                        ,COALESCE(jpg.jml_benar, 0) AS jpng_jml_benar
                        ,COALESCE(jpg.jml_salah, 0) AS jpng_jml_salah
                        ,COALESCE(jpg.nilai_presentase, 0) AS jpng_presentase

                         --menggambar
                        ,COALESCE(gmb.jml_soal, 0) AS gmbr_jml_soal
                        ,COALESCE(gmb.jml_benar, 0) AS gmbr_jml_benar
                        ,COALESCE(gmb.jml_salah, 0) AS gmbr_jml_salah
                        ,COALESCE(gmb.nilai_presentase, 0) AS gmbr_presentase

                         --penjumlahan
                        ,COALESCE(jml.jml_soal, 0) AS pjml_jml_soal
                        ,COALESCE(jml.jml_benar, 0) AS pjml_jml_benar
                        ,COALESCE(jml.jml_salah, 0) AS pjml_jml_salah
                        ,COALESCE(jml.nilai_presentase, 0) AS pjml_presentase

                         --math
                        ,COALESCE(mat.jml_soal, 0) AS math_jml_soal
                        ,COALESCE(mat.jml_benar, 0) AS math_jml_benar
                        ,COALESCE(mat.jml_salah, 0) AS math_jml_salah
                        ,COALESCE(mat.nilai_presentase, 0) AS math_presentase

                         --ketelitian
                        ,COALESCE(ktl.jml_soal, 0) AS ktlt_jml_soal
                        ,COALESCE(ktl.jml_benar, 0) AS ktlt_jml_benar
                        ,COALESCE(ktl.jml_salah, 0) AS ktlt_jml_salah
                        ,COALESCE(ktl.nilai_presentase, 0) AS ktlt_presentase

                        ,'N' AS is_edit

                    FROM DATA_SISWA ds
                    INNER JOIN emp_person emp ON ds.emp_id = emp.emp_id
                    INNER JOIN emp_summary smr ON emp.emp_id = smr.emp_id
                    LEFT JOIN ms_lpk lpk ON smr.asal_lpk_id = lpk.lpk_id
                    LEFT JOIN NILAI_BAHASA_JEPANG jpg ON ds.emp_id = jpg.emp_id
                    LEFT JOIN NILAI_MENGGAMBAR gmb ON ds.emp_id = gmb.emp_id
                    LEFT JOIN NILAI_PENJUMLAHAN jml ON ds.emp_id = jml.emp_id
                    LEFT JOIN NILAI_MATH mat ON ds.emp_id = mat.emp_id
                    LEFT JOIN NILAI_KETELITIAN ktl ON ds.emp_id = ktl.emp_id
                    ";
            return sql;
        }
        public static string DETAIL_PIUTANG_PER_PERIODE()
        {
            // BAYAR_PIUTANG combines two kinds of row. Returns with is_tunai = 'Y' are tagged
            // 'OUT'. Payments in groups MX and RP are tagged 'IN'. In the payment branch, pay_code
            // joins pay_ref_no and remarks with ||, so it is NULL when either part is NULL.
            // Because of the LEFT JOIN, a sale with no such rows still appears once, with NULL pay
            // columns. A sale with three payments appears three times, and total_tagihan repeats
            // on each row, so summing that column across rows counts the invoice three times.
            string sql = @"
                WITH BAYAR_PIUTANG AS
                (
	                SELECT 
		                 sl.sale_id
		                ,sr.sale_return_date AS pay_date
		                ,sr.sale_return_code AS pay_code
		                ,sr.amount
		                ,'OUT'::varchar AS pay_type
	                FROM sale_return  sr
	                INNER JOIN sales sl ON sr.sale_id = sl.sale_id
	                WHERE
		                sl.sale_date BETWEEN @1 AND @2
	                AND sr.is_tunai = 'Y'	

	                UNION ALL --------------------

	                SELECT 
		                 sl.sale_id
		                ,pay.pay_date
                		,pay.pay_ref_no || ' - ' || pay.remarks AS pay_code
		                ,pay.amount
		                ,'IN' AS pay_type
	                FROM invoice inv
	                INNER JOIN sales sl ON inv.sale_id = sl.sale_id
	                INNER JOIN payment_application pa ON inv.invoice_id = pa.invoice_id
	                INNER JOIN payment pay ON pa.payment_id = pay.payment_id
	                WHERE
		                sl.sale_date BETWEEN @1 AND @2
	                AND pay.payment_group IN('MX','RP')
                )

                SELECT 
                       sl.sale_id
                      ,to_char(sl.sale_date,'DD/MM/YYYY') AS sale_date
                      ,sl.sale_code
                      ,cs.nama AS customer_name
                      ,to_char(inv.jatuh_tempo_date,'DD/MM/YYYY') AS jatuh_tempo_date
                      ,inv.charge_amount AS total_tagihan 
                      ,to_char(bp.pay_date,'DD/MM/YYYY') AS pay_date
                      ,bp.pay_code
                      ,bp.amount
                      ,bp.pay_type
                FROM invoice inv
                INNER JOIN sales sl ON inv.sale_id = sl.sale_id
                INNER JOIN customer cs ON sl.customer_id = cs.customer_id
                LEFT JOIN BAYAR_PIUTANG bp ON sl.sale_id = bp.sale_id
                WHERE
		                sl.sale_date BETWEEN @1 AND @2
                AND inv.jatuh_tempo_date IS NOT NULL	
            ";
            return sql;
        }
        public static string DETAIL_HUTANG_PER_PERIODE()
        {
            // BAYAR_HUTANG has three branches. MX payments require the invoice to have a due date.
            // CR payments have no due-date check at that level. Purchase returns count only when
            // is_apply_invoice = 'Y'. The branches are joined back by purchase_id, not by
            // invoice_id, so any of these rows for a purchase attaches to every qualifying invoice
            // of that purchase. Only purchase_date is sorted on, so the order of payments within
            // one purchase is not fixed.
            string sql = @"
                        WITH BAYAR_HUTANG AS
                        (
	                        SELECT 
		                         inv.purchase_id
		                        ,pay.pay_date
		                        ,pay.pay_ref_no AS pay_code 
		                        ,pay.amount
		                        ,pay.remarks
	                        FROM invoice inv
	                        INNER JOIN purchase pc ON inv.purchase_id = pc.purchase_id
	                        INNER JOIN payment_application pa ON inv.invoice_id = pa.invoice_id
	                        INNER JOIN payment pay ON pa.payment_id = pay.payment_id
	                        WHERE
		                        pc.purchase_date BETWEEN @1 AND @2
	                        AND inv.jatuh_tempo_date IS NOT NULL	
	                        AND pay.payment_group = 'MX'

	                        UNION ALL 

	                        SELECT 
		                         inv.purchase_id
		                        ,pay.pay_date
		                        ,pay.pay_ref_no AS pay_code 
		                        ,pay.amount
		                        ,pay.remarks
	                        FROM invoice inv
	                        INNER JOIN purchase pc ON inv.purchase_id = pc.purchase_id
	                        INNER JOIN payment_application pa ON inv.invoice_id = pa.invoice_id
	                        INNER JOIN payment pay ON pa.payment_id = pay.payment_id
	                        WHERE
		                        pc.purchase_date BETWEEN @1 AND @2
	                        AND pay.payment_group = 'CR'

	                        UNION ALL 

	                        SELECT 
		                         pr.purchase_id
		                        ,pr.purchase_return_date AS pay_date
		                        ,pr.purchase_return_code AS pay_code
		                        ,pr.amount 
		                        ,pr.remarks
	                        FROM purchase_return pr
	                        INNER JOIN purchase pc ON pr.purchase_id = pc.purchase_id
	                        WHERE
		                        pc.purchase_date BETWEEN @1 AND @2
	                        AND pr.is_apply_invoice = 'Y'
                        )

                        SELECT 
                               pc.purchase_id
                              ,to_char(pc.purchase_date,'DD/MM/YYYY') AS purchase_date
                              ,pc.purchase_no
                              ,sp.supplier_name
                              ,to_char(inv.jatuh_tempo_date,'DD/MM/YYYY') AS tgl_jatuh_tempo
                              ,inv.charge_amount AS total_tagihan 
                              ,to_char(bh.pay_date,'DD/MM/YYYY') AS pay_date
                              ,bh.pay_code
                              ,bh.amount
                              ,bh.remarks
                        FROM invoice inv
                        INNER JOIN purchase pc ON inv.purchase_id = pc.purchase_id
                        INNER JOIN supplier sp ON pc.supplier_id = sp.supplier_id
                        LEFT JOIN BAYAR_HUTANG bh ON inv.purchase_id = bh.purchase_id
                        WHERE
		                        pc.purchase_date BETWEEN @1 AND @2
                        AND inv.jatuh_tempo_date IS NOT NULL		
                        ORDER BY pc.purchase_date
                    ";
            return sql;
        }
        public static string PENERIMAAN_KASIR()
        {
            // There is no ELSE in the CASE. The WHERE clause limits payment_group to MX and RP, so
            // jenis_transaksi is never NULL. Rows come from joining both payment_application and
            // payment_details. A payment with two detail rows, or one applied to two invoices, is
            // therefore listed twice, each time with the full pay.amount.
            string sql = @"
                        SELECT 
	                         inv.sale_id
	                        ,sl.sale_code 
	                        ,to_char(pay.pay_date,'DD/MM/YYYY') AS pay_date
	                        ,pay.pay_ref_no AS pay_code 
	                        ,CASE 
		                        WHEN pay.payment_group = 'MX' THEN 'Penerimaan Penjualan'
		                        WHEN pay.payment_group = 'RP' THEN 'Penerimaan Piutang'
	                         END AS jenis_transaksi	
	                        ,pay.amount
	                        ,pay.remarks
	                        ,pm.description AS pay_method
                        FROM invoice inv
                        INNER JOIN sales sl ON inv.sale_id = sl.sale_id
                        INNER JOIN payment_application pa ON inv.invoice_id = pa.invoice_id
                        INNER JOIN payment pay ON pa.payment_id = pay.payment_id
                        INNER JOIN payment_details pd ON pay.payment_id = pd.payment_id
                        INNER JOIN payment_method_type pm ON pd.payment_method_type_code = pm.payment_method_type_code
                        WHERE
	                        pay.pay_date BETWEEN @1 AND @2	
                        AND pay.payment_group IN('MX','RP')
                        ORDER BY pay.pay_date
                    ";
            return sql;
        }
        public static string PROFIT_AND_LOSS()
        {
            // Both CTEs aggregate without GROUP BY, so each always gives exactly one row. With no
            // sales in the period, jumlah and saldo are NULL instead of 0. The cost row is cast to
            // numeric(20), which rounds to whole units, and its saldo is the negative of jumlah.
            // For example, lines of 3 × 1500.4 and 1 × 99.7 sum to 4600.9, giving jumlah 4601 and
            // saldo -4601. The sales value is not rounded. ORDER BY seq_no puts sales before cost.
            string sql = @"
                        WITH PENDAPATAN AS
                        (
	                        SELECT  
		                         1 AS seq_no
		                        ,'PENDAPATAN'::text AS kelompok
		                        ,'Penjualan'::text AS nama
		                        ,SUM(sd.amount_apply) AS jumlah
                        		,SUM(sd.amount_apply) AS saldo
	                        FROM sales sl
	                        INNER JOIN sale_details sd ON sl.sale_id = sd.sale_id
	                        WHERE
		                        sl.sale_date BETWEEN @1 AND @2
                        )

                        ,HPP AS
                        (
	                        SELECT  
		                         2 AS seq_no
		                        ,'HPP'::text AS kelompok
		                        ,'Harga Pokok Penjualan'::text AS nama
		                        ,SUM(sd.qty * sd.hpp)::numeric(20) AS jumlah
		                        ,-SUM(sd.qty * sd.hpp)::numeric(20) AS saldo
	                        FROM sales sl
	                        INNER JOIN sale_details sd ON sl.sale_id = sd.sale_id
	                        WHERE
		                        sl.sale_date BETWEEN @1 AND @2
                        )

                        SELECT * FROM
                        (
	                        SELECT * FROM PENDAPATAN
	                        UNION ALL 
	                        SELECT * FROM HPP
                        ) AS TB
                        ORDER BY TB.seq_no
                    ";
            return sql;
        }
        public static string PROFIT_AND_LOSS_BIAYA()
        {
            // seq_no is the kas_keluar_type_id itself, so its values can overlap the 1 and 2 used
            // by PROFIT_AND_LOSS. kelompok 'BIAYA' is what tells these rows apart. Grouping is by
            // both the id and the description, so each id gives one row as long as its description
            // is unique in kas_keluar_type.
            string sql = @"
                        WITH BEBAN_BIAYA AS
                        (
	                        SELECT 
		                         tk.kas_keluar_type_id
		                        ,kk.description
		                        ,SUM(tk.amount) AS jumlah 
	                        FROM transaction_kas_keluar  tk
	                        INNER JOIN kas_keluar_type kk ON tk.kas_keluar_type_id = kk.kas_keluar_type_id
	                        WHERE
		                        tk.trans_date BETWEEN @1 AND @2
                            AND tk.cancel_date IS NULL
	                        GROUP BY 	 
		                         tk.kas_keluar_type_id
		                        ,kk.description
                        )

                        SELECT 
	                         bb.kas_keluar_type_id AS seq_no
	                        ,'BIAYA'::text AS kelompok
	                        ,bb.description AS nama
	                        ,bb.jumlah  
                        FROM BEBAN_BIAYA bb
                        ORDER BY bb.kas_keluar_type_id
                    ";
            return sql;
        }
        public static string SALES_MARGIN()
        {
            // REKAP totals the sale_details per product. The LEFT JOIN from product keeps unsold
            // products, and COALESCE turns their totals into 0. hpp_avg_cost sums hpp × qty per
            // line. For example, lines of 2 × 100 and 1 × 130 give 330. A NULL unit_last_cost
            // makes that line's product NULL, which SUM then skips. cost_sale is a constant 0.
            string sql = @"
                WITH REKAP AS
                (
	                SElECT 
		                 sd.product_id
		                ,pd.product_code
		                ,pd.product_name 
		                ,SUM(sd.amount_apply) AS sale_amount
		                ,SUM(sd.hpp * sd.qty) AS hpp_avg_cost
		                ,SUM(sd.unit_last_cost * sd.qty) AS hpp_last_cost
		                ,SUM(sd.qty) AS qty_sold
	                FROM sales sl
	                INNER JOIN sale_details sd ON sl.sale_id = sd.sale_id
	                INNER JOIN product pd ON sd.product_id = pd.product_id
	                WHERE
		                sl.sale_date BETWEEN @1 AND @2

	                GROUP BY 
		                 sd.product_id
		                ,pd.product_code
		                ,pd.product_name 

                )

                SELECT 
	                 pd.product_id
	                ,pd.product_code
	                ,pd.product_name
	                ,COALESCE(rk.sale_amount,0) AS sale_amount
                    ,0::numeric(18) AS cost_sale
	                ,COALESCE(rk.hpp_avg_cost,0) AS hpp_avg_cost
	                ,COALESCE(rk.hpp_last_cost,0) AS hpp_last_cost
	                ,COALESCE(rk.qty_sold,0) AS qty_sold
                FROM product pd  
                LEFT JOIN REKAP rk ON pd.product_id = rk.product_id
                ORDER BY pd.product_code
                    ";
            return sql;
        }
        public static string SALES_MARGIN_REV1()
        {
            // REKAP keeps one row per sale_details line. PRODUCT_PAKET sums the cost of the
            // sale_details_convert rows under each line, with a missing unit_last_cost counted as
            // 0. MERGE_SALE uses the component cost when one exists and otherwise the line's own
            // cost. For example, a line of qty 1 whose components are 2 × 50 and 1 × 30 at hpp
            // gets hpp_avg_cost 130, whatever the line's own hpp is. The last step adds these up
            // per product.
            string sql = @"
                    WITH REKAP AS
                    (
                        SElECT
                            sd.sale_details_id
                        ,pd.product_id
                        ,pd.product_code
                        ,pd.product_name
                        ,sd.amount_apply AS price_amount
                        ,sd.hpp * sd.qty AS hpp_avg_cost
                        ,sd.unit_last_cost * sd.qty AS hpp_last_cost
                        ,sd.qty
                        FROM sales sl
                        INNER JOIN sale_details sd ON sl.sale_id = sd.sale_id
                        INNER JOIN product pd ON sd.product_id = pd.product_id
                        WHERE sl.sale_date BETWEEN @1 AND @2
                    )

                    ,PRODUCT_PAKET AS
                    (
                        SElECT
                             sd.sale_details_id
                            ,pd.product_id
                            ,pd.product_code
                            ,pd.product_name
                            ,SUM(sdc.hpp * sdc.qty) AS hpp_avg_cost
                            ,SUM(COALESCE(sdc.unit_last_cost,0) * sdc.qty) AS hpp_last_cost
                        FROM sales sl
                        INNER JOIN sale_details sd ON sl.sale_id = sd.sale_id
                        INNER JOIN sale_details_convert sdc ON sd.sale_details_id = sdc.sale_details_id
                        INNER JOIN product pd ON sd.product_id = pd.product_id
                        WHERE sl.sale_date BETWEEN @1 AND @2
                        GROUP BY
                             sd.sale_details_id
                            ,pd.product_id
                            ,pd.product_code
                            ,pd.product_name

                    )

                    ,MERGE_SALE AS
                    (
                        SELECT
                             rk.product_id
                            ,rk.product_code
                            ,rk.product_name
                            ,rk.price_amount AS total_price
                            ,rk.qty
                            ,CASE WHEN pp.hpp_avg_cost IS NOT NULL THEN pp.hpp_avg_cost ELSE rk.hpp_avg_cost END AS hpp_avg_cost
                            ,CASE WHEN pp.hpp_last_cost IS NOT NULL THEN pp.hpp_last_cost ELSE rk.hpp_last_cost END AS hpp_last_cost

                        FROM REKAP rk
                        LEFT JOIN PRODUCT_PAKET pp ON rk.sale_details_id = pp.sale_details_id
                    )

                    SELECT
                         ms.product_id
                        ,ms.product_code
                        ,ms.product_name
                        ,SUM(ms.total_price) AS sale_amount
                        ,0::NUMERIC(18) AS cost_sale
                        ,SUM(ms.hpp_avg_cost) AS hpp_avg_cost
                        ,SUM(ms.hpp_last_cost) AS hpp_last_cost
                        ,SUM(ms.qty) AS qty_sold
                    FROM MERGE_SALE ms
                    GROUP BY
                         ms.product_id
                        ,ms.product_code
                        ,ms.product_name
                    ";
            return sql;
        }
        public static string PERSEDIAAN_BARANG()
        {
            // LAST_PRICE_ID treats the highest product_price_id with price_date on or before @1 as
            // a product's current entry. HPP_COST then reads that entry's quantity, unit value and
            // total. Products with no such entry still appear, with zeros, through the LEFT JOIN.
            // The INNER JOIN to product_type drops products whose type code has no match. The NOT
            // IN list holds products that appear as from_product_id in product_conversi with no
            // thru_date.
            string sql = @"
                    WITH LAST_PRICE_ID AS
                    (
	                    SELECT 
		                     pp.product_id
		                    ,MAX(pp.product_price_id) AS last_price_id 
	                    FROM product_stok_price pp
	                    WHERE
	                        pp.price_date <= @1
	                    GROUP BY pp.product_id	
                    )

                    ,HPP_COST AS
                    (
	                    SELECT 
		                     lp.product_id
		                    ,ps.qty_saldo
		                    ,ps.unit_price_saldo AS hpp_unit
		                    ,ps.total_price_saldo AS hpp_saldo
	                    FROM LAST_PRICE_ID lp
	                    INNER JOIN product_stok_price ps ON lp.product_id = ps.product_id AND lp.last_price_id = ps.product_price_id
                    )

                    SELECT 
	                     pd.product_code
	                    ,pd.product_name 
	                    ,pt.description AS product_group
	                    ,COALESCE(hp.qty_saldo,0) AS qty_saldo
	                    ,COALESCE(hp.hpp_unit,0) AS hpp_unit
	                    ,COALESCE(hp.hpp_saldo,0) AS hpp_saldo
                    FROM product pd
                    INNER JOIN product_type pt ON pd.product_type_code = pt.product_type_code 
                    LEFT JOIN HPP_COST hp ON pd.product_id = hp.product_id
                    WHERE pd.product_id NOT IN
                          (
                            SELECT DISTINCT pc.from_product_id FROM product_conversi pc
                            WHERE pc.thru_date IS NULL
                          )
                    ";
            return sql;
        }
        public static string CASH_FLOW()
        {
            // An invoice with no jatuh_tempo_date counts as a cash sale or cash purchase, and its
            // paid_amount is taken by sale or purchase date. An invoice with a due date
            // contributes its MX payments as advances and its RP (sales) or CR (purchases)
            // payments as settlements, taken by pay_date. Each aggregate CTE gives one row even
            // when empty, and COALESCE turns the NULL sum into 0. Rows numbered 7 are not grouped,
            // so two expenses of the same type are listed separately. There is no ORDER BY, so
            // ordering is left to the caller.
            string sql = @"
                        WITH JUAL_TUNAI AS
                        (
	                        SELECT 	
		                        SUM(inv.paid_amount) AS jumlah
	                        FROM sales sl
	                        INNER JOIN invoice inv ON sl.sale_id = inv.sale_id
	                        WHERE
	                            sl.sale_date BETWEEN @1 AND @2
	                        AND inv.jatuh_tempo_date IS NULL	
                        )

                        -- uang muka penjualan
                        ,UANG_MUKA_JUAL AS
                        (
	                        SELECT 	
		                        SUM(py.amount) AS jumlah
	                        FROM invoice inv 
	                        INNER JOIN payment_application pa ON inv.invoice_id = pa.invoice_id
	                        INNER JOIN payment py ON pa.payment_id = py.payment_id
	                        WHERE
	                            py.pay_date BETWEEN @1 AND @2
	                        AND py.payment_group = 'MX'    
	                        AND inv.invoice_type = 'JUAL'    
	                        AND inv.jatuh_tempo_date IS NOT NULL	
                        )

                        -- Pelunasan Piutang
                        ,PELUNASAN_PIUTANG AS
                        (
	                        SELECT 	
		                        SUM(py.amount) AS jumlah
	                        FROM invoice inv 
	                        INNER JOIN payment_application pa ON inv.invoice_id = pa.invoice_id
	                        INNER JOIN payment py ON pa.payment_id = py.payment_id
	                        WHERE
	                            py.pay_date BETWEEN @1 AND @2
	                        AND py.payment_group = 'RP'    
	                        AND inv.invoice_type = 'JUAL'    
	                        AND inv.jatuh_tempo_date IS NOT NULL	
                        )

                        -- Pembelian Tunai
                        ,BELI_TUNAI AS
                        (
	                        SELECT 
		                        SUM(inv.paid_amount) AS jumlah
	                        FROM invoice inv
	                        INNER JOIN purchase pc ON inv.purchase_id = pc.purchase_id
	                        WHERE
	                            pc.purchase_date BETWEEN @1 AND @2	
	                        AND inv.invoice_type = 'BELI'
	                        AND inv.jatuh_tempo_date IS NULL
                        )


                        ,UANG_MUKA_BELI AS
                        (
	                        SELECT 
		                        --SUM(inv.paid_amount) AS jumlah
		                        SUM(py.amount) AS jumlah
	                        FROM invoice inv
	                        INNER JOIN payment_application pa ON inv.invoice_id = pa.invoice_id
	                        INNER JOIN payment py ON pa.payment_id = py.payment_id
	                        WHERE
	                            py.pay_date BETWEEN @1 AND @2	
	                        AND inv.invoice_type = 'BELI'
	                        AND inv.jatuh_tempo_date IS NOT NULL
	                        AND py.payment_group = 'MX'
                        )
	

                        ,PELUNASAN_HUTANG AS
                        (
	                        SELECT 
		                        SUM(py.amount) AS jumlah
	                        FROM invoice inv
	                        INNER JOIN payment_application pa ON inv.invoice_id = pa.invoice_id
	                        INNER JOIN payment py ON pa.payment_id = py.payment_id
	                        WHERE
	                            py.pay_date BETWEEN @1 AND @2	
	                        AND inv.invoice_type = 'BELI'
	                        AND inv.jatuh_tempo_date IS NOT NULL
	                        AND py.payment_group = 'CR'
                        )


                        SELECT 1 AS no, 'Penjualan Tunai' AS item_name, 'A. KAS MASUK' AS grup, COALESCE(jumlah,0) AS jumlah  FROM JUAL_TUNAI
                        UNION ALL
                        SELECT 2 AS no, 'Uang Muka Penjualan' AS item_name, 'A. KAS MASUK' AS grup, COALESCE(jumlah,0) AS jumlah  FROM UANG_MUKA_JUAL
                        UNION ALL
                        SELECT 3 AS no, 'Penerimaan Piutang' AS item_name, 'A. KAS MASUK' AS grup, COALESCE(jumlah,0) AS jumlah  FROM PELUNASAN_PIUTANG
                        UNION ALL
                        SELECT 4 AS no, 'Pembelian Tunai' AS item_name, 'B. KAS KELUAR' AS grup, COALESCE(jumlah,0) AS jumlah  FROM BELI_TUNAI
                        UNION ALL
                        SELECT 5 AS no, 'Uang Muka Pembelian' AS item_name, 'B. KAS KELUAR' AS grup, COALESCE(jumlah,0) AS jumlah  FROM UANG_MUKA_BELI
                        UNION ALL
                        SELECT 6 AS no, 'Pembayaran Hutang' AS item_name, 'B. KAS KELUAR' AS grup, COALESCE(jumlah,0) AS jumlah  FROM PELUNASAN_HUTANG
                        UNION ALL

                        SELECT 7 AS no, kt.description AS item_name, 'B. KAS KELUAR' AS grup, ms.amount AS jumlah FROM transaction_kas_keluar ms
                        INNER JOIN kas_keluar_type kt ON ms.kas_keluar_type_id = kt.kas_keluar_type_id
                        WHERE
	                        ms.trans_date BETWEEN @1 AND @2
                        AND ms.cancel_date IS NULL
                    ";
            return sql;
        }
        /// <summary>
        /// Returns one row per product held in container 'C1', with the quantity on hand and its
        /// earliest expiry date among open batches that still have stock. This query takes no
        /// parameters.
        /// </summary>
        public static string STOK_AND_EXPIRED_DATE()
        {
            // FIRST_EXPIRED keeps only batches with no close_date and qty_saldo above 0, and takes
            // the minimum expired_date. selisih_hari is that date minus today's date, counted in
            // whole days. A batch expiring ten days from now gives 10, and one that expired
            // yesterday gives -1. Products with no qualifying batch get NULL for both tgl_expired
            // and selisih_hari.
            string sql = @"
                            WITH PRODUK_INVENTORY AS
                            (
                                SELECT
                                     pd.product_id
                                    ,pd.product_code
                                    ,pd.product_name
                                    ,inv.qty_on_hand
                                FROM product pd
                                INNER JOIN inventory_items inv ON pd.product_id = inv.product_id
                                WHERE inv.container_code = 'C1'
                            )

                            ,FIRST_EXPIRED AS
                            (
                                SELECT
                                     pd.product_id
                                    ,MIN(inv.expired_date)::date AS first_expired_date
                                FROM product pd
                                INNER JOIN inventory_item_batch inv ON pd.product_id = inv.product_id
                                WHERE inv.container_code = 'C1'
                                AND inv.close_date IS NULL
                                AND inv.qty_saldo > 0
                                GROUP BY pd.product_id
                            )

                            SELECT
                                 pi.product_id
                                ,pi.product_code
                                ,pi.product_name
                                ,pi.qty_on_hand
                                ,to_char(fe.first_expired_date,'DD/MM/YYYY')::text AS tgl_expired
                                ,fe.first_expired_date::date - NOW()::date AS selisih_hari
                            FROM PRODUK_INVENTORY pi
                            LEFT JOIN FIRST_EXPIRED fe ON pi.product_id = fe.product_id
                    ";
            return sql;
        }
        public static string POSTING_INVOICE_PIUTANG()
        {
            // An invoice counts when any of three things falls in the period: an invoice_log
            // entry, a payment created and not cancelled, or a payment cancelled. DISTINCT lists
            // each invoice once even when it matches several branches. The period runs from the
            // start of @1 up to, but not including, the day after @2, so passing the same day
            // twice covers that whole day. jt_days is the number of days from invoice date to due
            // date. umur_piutang is the number of days from invoice date to now. For example, an
            // invoice issued 30 days ago with 14-day terms gives 14 and 30.
            string sql = @"
                WITH INVOICE_DATA AS
                (
                    SELECT DISTINCT 
                        inv_data.invoice_id 
                    FROM
                    (
                        SELECT 
                            a.invoice_id 
                        FROM invoice_log a
                        WHERE 
                            a.create_at >= to_timestamp(@1, 'YYYY-MM-DD')::date
                        AND a.create_at <  to_timestamp(@2, 'YYYY-MM-DD')::date + INTERVAL '1 DAY'

                        UNION ALL ------------------------------------------------------------------------------

                        SELECT 
                                pi.invoice_id
                        FROM payment py
                        INNER JOIN payment_invoice pi ON py.payment_id = pi.payment_id
                        WHERE
                            py.create_at >= to_timestamp(@1, 'YYYY-MM-DD')::date
                        AND py.create_at <  to_timestamp(@2, 'YYYY-MM-DD')::date + INTERVAL '1 DAY'
                        AND py.cancel_date IS NULL

                        UNION ALL ------------------------------------------------------------------------------

                        SELECT 
                                pi.invoice_id
                        FROM payment py
                        INNER JOIN payment_invoice pi ON py.payment_id = pi.payment_id
                        WHERE
                            py.cancel_date >= to_timestamp(@1, 'YYYY-MM-DD')::date
                        AND py.cancel_date  < to_timestamp(@2, 'YYYY-MM-DD')::date + INTERVAL '1 DAY'
                    ) AS inv_data
                )

                SELECT
                     to_char(inv.invoice_date,'YYYY-MM-DD') AS invoice_date
                    ,inv.invoice_id
                    ,inv.invoice_no
                    ,cs.customer_name
                    ,sm.salesman_name
                    ,inv.charge_amount AS total
                    ,date_part('DAY', inv.due_date::TIMESTAMP - inv.invoice_date::TIMESTAMP) AS jt_days
                    ,date_part('DAY', NOW()::TIMESTAMP - inv.invoice_date) AS umur_piutang
                    ,to_char(inv.due_date,'YYYY-MM-DD') AS jt_date
                    ,inv.total_paid AS pelunasan_amount
                    ,to_char(inv.settlement_date,'YYYY-MM-DD') AS pelunasan_date
                    ,inv.invoice_balance AS saldo         
                FROM invoice inv        
                INNER JOIN INVOICE_DATA ivd ON inv.invoice_id = ivd.invoice_id                   
                INNER JOIN sales sls ON inv.sale_id = sls.sale_id
                INNER JOIN ms_customer cs ON sls.customer_id = cs.customer_id
                LEFT JOIN ms_salesman sm ON inv.salesman_id = sm.salesman_id
                ORDER BY inv.invoice_date, inv.invoice_no
            ";
            return sql;
        }
        public static string BARANG_KELUAR_DATE()
        {
            // Grouping is by names, not ids. Two customers or two products that share a name are
            // therefore added together into one row.
            string sql = @"
                SELECT 
	                a.sale_date
                   ,b.customer_name AS nama_toko  
                   ,d.product_name AS nama_barang
                   ,SUM(c.qty) AS qty
                FROM sales a
                INNER JOIN ms_customer b ON a.customer_id = b.customer_id
                INNER JOIN sale_product c ON a.sale_id = c.sale_id
                INNER JOIN ms_product d ON c.product_id = d.product_id
                WHERE
	                a.sale_date BETWEEN to_timestamp(@1, 'YYYY-MM-DD')::date 
                                    AND to_timestamp(@2, 'YYYY-MM-DD')::date
                GROUP BY
	                a.sale_date
                   ,b.customer_name 
                   ,d.product_name
                ORDER BY a.sale_date
            ";
            return sql;
        }
        public static string ADJUST_LIST()
        {
            // The LEFT JOINs keep adjustments whose type code or creator has no match, showing
            // NULL for those columns. The SELECT reuses the name adjust_date for the 'dd-Mon-yyyy'
            // text. ORDER BY is qualified as a.adjust_date, so rows sort by the real date column
            // and not alphabetically by that text.
            string sql = @"
                SELECT 
	                 to_char(a.adjust_date, 'dd-Mon-yyyy') AS adjust_date 
                    ,t.adjust_type_desc
                    ,p.product_sku
                    ,p.product_name
                    ,a.from_qty
                    ,a.product_id
                    ,a.to_qty
                    ,a.remarks
                    ,a.trans_ref_no 
                    ,u.login AS create_by
                FROM adjust_stock a
                INNER JOIN ms_product p ON a.product_id = p.product_id
                LEFT JOIN adjust_types t ON a.adjust_type_code = t.adjust_type_code
                LEFT JOIN user_login u ON a.create_by = u.id
                WHERE
	                a.adjust_date BETWEEN to_timestamp(@1, 'YYYY-MM-DD')::date 
                                      AND to_timestamp(@2, 'YYYY-MM-DD')::date 
                ORDER BY a.adjust_date
            ";
            return sql;
        }
    }
}
