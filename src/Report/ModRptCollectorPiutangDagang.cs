/*
 * Lists unpaid invoices (invoice_balance above zero) in a grid, lets the user tick rows, and sends
 * the ticked rows to a new Excel workbook or to a print dialog. Load fills the salesman list. The
 * view button builds extra SQL conditions from the salesman and customer choices, runs the query
 * with the picked date, and binds the result through one shared DataView that the filter box also
 * narrows. Excel export and printing both read the same dtReport, so the view must run first. Both
 * check that at least one row is ticked and that all ticked rows have one salesman, then copy
 * those rows out with GenSelectedRowTable.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ControlLibs.Utils;
using System.Drawing.Printing;
using ERPService.Service;
using System.Text;
using Excel = Microsoft.Office.Interop.Excel;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.Globalization;

#endregion

namespace ERPView.Report
{
    public class ModRptCollectorPiutangDagang : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox chkSalesman;
        private System.Windows.Forms.ComboBox cmbSalesman;
        private System.Windows.Forms.Button btnExpToExcel;
        private System.Windows.Forms.DataGridView gvData;
        private System.Windows.Forms.DateTimePicker dtpJthTempo;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.Panel pnMain;
        private System.Windows.Forms.Panel pnTop;
        private System.Windows.Forms.Label label1;
        private ControlLibs.Tombol.PanelGroup panelGroup1;
        private System.Windows.Forms.TextBox txtCustomer;
        private System.Windows.Forms.Button btnCustLook;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnCetak;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtFilter;

        /// <summary>
        /// Read from Tag at load time; nothing else in this control reads it.
        /// </summary>
        private ERPService.Entity.AccessControl acl;
        private ERPService.Service.AccessService _accSrv;
        private ERPService.Service.CustomerService _custSrv;
        /// <summary>
        /// Result of the last view query; export and print read ticks from this table, not from the
        /// filtered view.
        /// </summary>
        private DataTable dtReport;
        /// <summary>
        /// Created once and reused, so both the grid binding and the text filter always act on this
        /// same view object.
        /// </summary>
        private DataView dvReport = new DataView();

        /// <summary>
        /// Indonesian culture, used so month names in the Excel title and in the print due date
        /// come out in Indonesian.
        /// </summary>
        private CultureInfo culture = CultureInfo.CreateSpecificCulture("id-ID");

        /// <summary>
        /// Each row holds a query column alias, a grid header text and a width in pixels. btnView
        /// looks up grid columns by these names, so every name must match an alias returned by
        /// SqlReport.
        /// </summary>
        object[,] FidArray =
        {
            {"cek","",30},
            {"invoice_date","TANGGAL",100},
            {"invoice_no","NO.INVOICE",150},
            {"customer_name","NAMA TOKO",200},
            {"salesman_name","SALESMAN",120},
            {"total","TOTAL",100},
            {"jt_days","LAMA JT",50},
            {"umur_piutang","Umur Piutang",60},
            {"jt_date","JATUH TEMPO",100},
            {"pelunasan_amount","JML PELUNASAN",100},
            {"pelunasan_date","TGL LUNAS",100},
            {"saldo","SALDO",120}
        };

        public ModRptCollectorPiutangDagang()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The customer box is read-only, so it changes only through the lookup button. The filter
        /// box forces upper case as the user types.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkSalesman = new System.Windows.Forms.CheckBox();
            this.cmbSalesman = new System.Windows.Forms.ComboBox();
            this.btnExpToExcel = new System.Windows.Forms.Button();
            this.gvData = new System.Windows.Forms.DataGridView();
            this.dtpJthTempo = new System.Windows.Forms.DateTimePicker();
            this.btnView = new System.Windows.Forms.Button();
            this.pnMain = new System.Windows.Forms.Panel();
            this.pnTop = new System.Windows.Forms.Panel();
            this.btnCetak = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCustLook = new System.Windows.Forms.Button();
            this.txtCustomer = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panelGroup1 = new ControlLibs.Tombol.PanelGroup();
            this.label3 = new System.Windows.Forms.Label();
            this.txtFilter = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).BeginInit();
            this.pnMain.SuspendLayout();
            this.pnTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkSalesman
            // 
            this.chkSalesman.AutoSize = true;
            this.chkSalesman.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSalesman.Location = new System.Drawing.Point(159, 11);
            this.chkSalesman.Name = "chkSalesman";
            this.chkSalesman.Size = new System.Drawing.Size(87, 18);
            this.chkSalesman.TabIndex = 7;
            this.chkSalesman.Text = "Salesman";
            this.chkSalesman.UseVisualStyleBackColor = true;
            this.chkSalesman.CheckedChanged += new System.EventHandler(this.chkSalesman_CheckedChanged);
            // 
            // cmbSalesman
            // 
            this.cmbSalesman.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSalesman.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSalesman.FormattingEnabled = true;
            this.cmbSalesman.Location = new System.Drawing.Point(159, 31);
            this.cmbSalesman.Name = "cmbSalesman";
            this.cmbSalesman.Size = new System.Drawing.Size(181, 22);
            this.cmbSalesman.TabIndex = 6;
            // 
            // btnExpToExcel
            // 
            this.btnExpToExcel.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExpToExcel.Location = new System.Drawing.Point(836, 27);
            this.btnExpToExcel.Name = "btnExpToExcel";
            this.btnExpToExcel.Size = new System.Drawing.Size(76, 29);
            this.btnExpToExcel.TabIndex = 5;
            this.btnExpToExcel.Text = "Excel";
            this.btnExpToExcel.UseVisualStyleBackColor = true;
            this.btnExpToExcel.Click += new System.EventHandler(this.btnExpToExcel_Click);
            // 
            // gvData
            // 
            this.gvData.AllowUserToAddRows = false;
            this.gvData.AllowUserToDeleteRows = false;
            this.gvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvData.Location = new System.Drawing.Point(3, 103);
            this.gvData.Name = "gvData";
            this.gvData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvData.Size = new System.Drawing.Size(1091, 428);
            this.gvData.TabIndex = 0;
            // 
            // dtpJthTempo
            // 
            this.dtpJthTempo.CustomFormat = "dd/MM/yyyy";
            this.dtpJthTempo.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpJthTempo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpJthTempo.Location = new System.Drawing.Point(19, 31);
            this.dtpJthTempo.Name = "dtpJthTempo";
            this.dtpJthTempo.Size = new System.Drawing.Size(114, 22);
            this.dtpJthTempo.TabIndex = 2;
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
            // pnMain
            // 
            this.pnMain.Controls.Add(this.gvData);
            this.pnMain.Controls.Add(this.pnTop);
            this.pnMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnMain.Location = new System.Drawing.Point(0, 40);
            this.pnMain.Name = "pnMain";
            this.pnMain.Padding = new System.Windows.Forms.Padding(3);
            this.pnMain.Size = new System.Drawing.Size(1097, 534);
            this.pnMain.TabIndex = 24;
            // 
            // pnTop
            // 
            this.pnTop.Controls.Add(this.label3);
            this.pnTop.Controls.Add(this.txtFilter);
            this.pnTop.Controls.Add(this.btnCetak);
            this.pnTop.Controls.Add(this.label2);
            this.pnTop.Controls.Add(this.btnCustLook);
            this.pnTop.Controls.Add(this.txtCustomer);
            this.pnTop.Controls.Add(this.chkSalesman);
            this.pnTop.Controls.Add(this.cmbSalesman);
            this.pnTop.Controls.Add(this.btnExpToExcel);
            this.pnTop.Controls.Add(this.dtpJthTempo);
            this.pnTop.Controls.Add(this.btnView);
            this.pnTop.Controls.Add(this.label1);
            this.pnTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnTop.Location = new System.Drawing.Point(3, 3);
            this.pnTop.Name = "pnTop";
            this.pnTop.Size = new System.Drawing.Size(1091, 100);
            this.pnTop.TabIndex = 1;
            // 
            // btnCetak
            // 
            this.btnCetak.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCetak.Location = new System.Drawing.Point(918, 27);
            this.btnCetak.Name = "btnCetak";
            this.btnCetak.Size = new System.Drawing.Size(76, 29);
            this.btnCetak.TabIndex = 11;
            this.btnCetak.Text = "Cetak";
            this.btnCetak.UseVisualStyleBackColor = true;
            this.btnCetak.Click += new System.EventHandler(this.btnCetak_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(359, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 14);
            this.label2.TabIndex = 10;
            this.label2.Text = "Toko (Customer ):";
            // 
            // btnCustLook
            // 
            this.btnCustLook.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCustLook.Location = new System.Drawing.Point(653, 28);
            this.btnCustLook.Name = "btnCustLook";
            this.btnCustLook.Size = new System.Drawing.Size(44, 26);
            this.btnCustLook.TabIndex = 9;
            this.btnCustLook.Text = "...";
            this.btnCustLook.UseVisualStyleBackColor = true;
            this.btnCustLook.Click += new System.EventHandler(this.btnCustLook_Click);
            // 
            // txtCustomer
            // 
            this.txtCustomer.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCustomer.Location = new System.Drawing.Point(361, 31);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.ReadOnly = true;
            this.txtCustomer.Size = new System.Drawing.Size(286, 22);
            this.txtCustomer.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(16, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(116, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "Tgl Jatuh Tempo :";
            // 
            // panelGroup1
            // 
            this.panelGroup1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelGroup1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGroup1.Location = new System.Drawing.Point(0, 0);
            this.panelGroup1.Name = "panelGroup1";
            this.panelGroup1.Size = new System.Drawing.Size(1097, 40);
            this.panelGroup1.TabIndex = 23;
            this.panelGroup1.TitleGroup = "Laporan Collector Piutang ";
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
            // ModRptCollectorPiutangDagang
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnMain);
            this.Controls.Add(this.panelGroup1);
            this.Name = "ModRptCollectorPiutangDagang";
            this.Size = new System.Drawing.Size(1097, 574);
            this.Load += new System.EventHandler(this.ModRptCollectorPiutangDagang_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).EndInit();
            this.pnMain.ResumeLayout(false);
            this.pnTop.ResumeLayout(false);
            this.pnTop.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private void ModRptCollectorPiutangDagang_Load(object sender, EventArgs e)
        {
            // The host must put an AccessControl in Tag before loading; a null Tag leaves acl
            // null, while any other type throws InvalidCastException.
            acl = (ERPService.Entity.AccessControl)Tag;
            _custSrv = new ERPService.Service.CustomerService();

            DataTable tblSlsm = _custSrv.SalesmanList();
            _custSrv = null;
            cmbSalesman.DataSource = tblSlsm;
            cmbSalesman.ValueMember = "salesman_id";
            cmbSalesman.DisplayMember = "salesman_name";
            // Stays disabled until the salesman checkbox is ticked, and btnView applies the
            // salesman condition only while it is ticked.
            cmbSalesman.Enabled = false;
        }

        private void chkSalesman_CheckedChanged(object sender, EventArgs e)
        {
            cmbSalesman.Enabled = chkSalesman.Checked;
        }

        private string SqlReport()
        {
            string vSQL = @"
                select
                     0::bool AS cek
                    ,to_char(inv.invoice_date,'DD/MM/YYYY') AS invoice_date
                    ,inv.invoice_no
                    ,cs.customer_name
                    ,sm.salesman_name
                    ,inv.charge_amount AS total
                    ,date_part('DAY', inv.due_date::TIMESTAMP - inv.invoice_date::TIMESTAMP) AS jt_days
                    --,date_part('DAY', NOW()::TIMESTAMP - inv.due_date::TIMESTAMP) AS expire_days
                    ,date_part('DAY', to_timestamp(@1, 'YYYY-MM-DD') - inv.invoice_date) AS umur_piutang
                    ,to_char(inv.due_date,'DD/MM/YYYY') AS jt_date
                    ,inv.total_paid AS pelunasan_amount
                    ,to_char(inv.settlement_date,'DD/MM/YYYY') AS pelunasan_date
                    ,inv.invoice_balance AS saldo         
                from invoice inv                          
                INNER JOIN sales sls ON inv.sale_id = sls.sale_id
                INNER JOIN ms_customer cs ON sls.customer_id = cs.customer_id
                LEFT JOIN ms_salesman sm ON inv.salesman_id = sm.salesman_id
                WHERE
                    --inv.due_date <= to_timestamp(@1, 'YYYY-MM-DD') 
                    inv.invoice_balance > 0
                {0}    
                ORDER BY inv.salesman_id, inv.invoice_no
            ";

            return vSQL;
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.AppStarting;
            string FSQL = string.Empty;

            StringBuilder strFilter = new StringBuilder();
            // The salesman condition uses the combo's selected salesman_id.
            if (chkSalesman.Checked)
            {
                strFilter.Append(string.Format(" AND inv.salesman_id = {0}", cmbSalesman.SelectedValue.ToString()));
            }

            // The customer condition depends on the visible name, while the id comes from Tag; the
            // lookup always sets or clears both together.
            if (txtCustomer.Text.Trim() != string.Empty)
            {
                strFilter.Append(string.Format(" AND sls.customer_id = {0}", ModUtils.GetFieldForInt(txtCustomer.Tag)));
            }

            // Only the filter text is inserted here; the date goes in as a separate parameter
            // below.
            FSQL = string.Format(SqlReport(), strFilter.ToString());
            
            _accSrv = new ERPService.Service.AccessService();
            dtReport = _accSrv.ExecSql4Report(FSQL, new object[] { dtpJthTempo.Value.ToString("yyyy-MM-dd")});
            _accSrv = null;

            this.Cursor = Cursors.Default;

            // Assigning the new table to the existing view replaces the grid contents after each
            // query.
            dvReport.Table = dtReport;
            gvData.DataSource = dvReport;

            #region setting
            // Every listed column is locked first and cek is unlocked afterwards, so the tick box
            // is the only editable cell. A name missing from the grid returns null here and
            // throws.
            for (int i = 0; i < FidArray.GetLength(0); i++)
            {
                gvData.Columns[FidArray[i, 0].ToString()].ReadOnly = true;
            }
            gvData.Columns["cek"].ReadOnly = false;
            
            GridStyle.SetStyleGrid(gvData, dtReport, FidArray);
            
            #endregion
        }

        /// <summary>
        /// Matches the text anywhere in salesman, invoice number or customer name. Single quotes
        /// are doubled to keep the expression parseable. Any exception from building the filter is
        /// ignored.
        /// </summary>
        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            try
            {
                dvReport.RowFilter =  string.Format("salesman_name LIKE '%{0}%' OR invoice_no LIKE '%{0}%' OR customer_name LIKE '%{0}%'" 
                    ,txtFilter.Text.Trim().Replace("'", "''"));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens a customer picker. OK stores customer_id in Tag and the name in the text box. Any
        /// other result clears both, which also removes the customer condition from the next view.
        /// </summary>
        private void btnCustLook_Click(object sender, EventArgs e)
        {
            ControlLibs.Utils.DlgLookUp d = new ControlLibs.Utils.DlgLookUp();
            _custSrv = new ERPService.Service.CustomerService();
            d.dt = _custSrv.CustomerList();
            _custSrv = null;

            object[,] fid = {
                { "customer_code", "Kode", 50 },
                { "customer_name", "Nama Pelanggan", 150 },
                { "address", "Alamat", 200 }
            };

            d.Fields = new string[] { "customer_name", "address" };
            d.KeyField = "customer_code";
            d.FidArray = fid;
            d.Width = 450;

            if (d.ShowDialog() == DialogResult.OK)
            {
                txtCustomer.Tag = d.ReturnRow["customer_id"].ToString();
                txtCustomer.Text = d.ReturnRow["customer_name"].ToString();
            }
            else
            {
                txtCustomer.Tag = null;
                txtCustomer.Text = string.Empty;
            }

            d.Dispose();
            d = null;
        }

        /// <summary>
        /// Returns an empty string when export or print may go ahead, otherwise the warning text to
        /// show. Ticks are counted over every row of dtReport, including rows hidden by the text
        /// filter. Salesman names are compared as strings, so rows without a salesman (DBNull gives
        /// "") form their own group. For example, two ticked rows for one salesman and one for
        /// another give i = 3 with two names, and the check fails.
        /// </summary>
        private string validateDataTable()
        {
            if (dtReport == null)
                return "data masih kosong !";
            else if (dtReport.Rows.Count == 0)
                return "data tidak ditemukan !";
            else
            {
                int i = 0;
                List<string> listSalesman = new List<string>();
                foreach (DataRow item in dtReport.Rows)
                {
                    if ((bool)item["cek"])
                    {
                        i++;
                        if (!listSalesman.Contains(item["salesman_name"].ToString()))
                        {
                            listSalesman.Add(item["salesman_name"].ToString());
                        }
                    }
                }

                if (i == 0)
                    return "Pilih invoice yang akan dicetak !";

                if (listSalesman.Count > 1)
                    return "Pastikan hanya 1 salesman yang akan di cetak !";
            }

            return string.Empty;
        }

        /// <summary>
        /// Sheet layout: a title in rows 1 and 2, headers in row 4, the running number in column A,
        /// and data from column B (hc = 2) starting at row 5.
        /// </summary>
        private void btnExpToExcel_Click(object sender, EventArgs e)
        {
            string valid = validateDataTable();
            if (valid.Trim() != string.Empty)
            {
                MessageBox.Show(valid, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var result = MessageBox.Show( string.Format("Export Excel ?"), "Konfirmasi",
                                  MessageBoxButtons.OKCancel,
                                  MessageBoxIcon.Question);
            if (result == DialogResult.Cancel)
            {
                return;
            }

            this.Cursor = Cursors.AppStarting;

            // Each row holds the source column, header text, Excel column width and alignment (L,
            // C or R). The column positions of the totals further down depend on this order.
            object[,] headerX =
            {
                {"invoice_date","TANGGAL",12,"L"},
                {"invoice_no","NO.INVOICE",15,"L"},
                {"customer_name","NAMA TOKO",20,"L"},
                {"salesman_name","SALESMAN",15,"C"},
                {"total","TOTAL",12,"R"},
                {"jt_days","LAMA JT",12,"C"},
                {"umur_piutang","UMUR PIUTANG",13,"C"},
                {"jt_date","JATUH TEMPO",12,"C"},
                {"pelunasan_amount","JML PELUNASAN",12,"R"},
                {"pelunasan_date","TGL LUNAS",12,"C"},
                {"saldo","SALDO",15,"R"}
            };

            //header-rows
            int hr = 4;
            int hc = 2;

            Excel._Application excel = new Excel.Application();
            excel.Workbooks.Add(Type.Missing);

            #region header

            excel.Cells[1, 1] = "COLLECTOR PIUTANG DAGANG";
            excel.Cells[2, 1] = string.Format("JATUH TEMPO PER TGL: {0}",dtpJthTempo.Value.ToString("dd-MMM-yyyy", culture));
            excel.Range[excel.Cells[1, 1], excel.Cells[2, 1]].Font.Bold = true;
            excel.Range[excel.Cells[1, 1], excel.Cells[2, 1]].HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;

            excel.Cells[hr, 1] = "NO.";
            excel.Cells[hr + 1, 1] = "1";
            excel.Range[excel.Cells[hr, 1], excel.Cells[hr + 1, 1]].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            excel.Range[excel.Cells[hr, 1], excel.Cells[hr, 1]].ColumnWidth = 8;


            for (int i = 0; i < headerX.GetLength(0); i++)
            {
                excel.Cells[hr, hc + i] = headerX[i, 1].ToString();
                excel.Range[excel.Cells[hr, hc + i], excel.Cells[hr, hc + i]].ColumnWidth = (int)headerX[i, 2];
            }

            #endregion

            // Moves from the header row to the first data row, row 5.
            hr++;

            // Exports only the ticked rows, in query order; the text filter does not affect which
            // rows are exported.
            DataTable dt = GenSelectedRowTable();
            #region content
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                for (int k = 0; k < headerX.GetLength(0); k++)
                {
                    excel.Cells[hr + j, 1] = j + 1;
                    excel.Range[excel.Cells[hr + j, 1],
                                excel.Cells[hr + j, 1]].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;

                    if (headerX[k, 3].ToString() == "L")
                        excel.Range[excel.Cells[hr + j, hc + k],
                                    excel.Cells[hr + j, hc + k]].HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
                    else if (headerX[k, 3].ToString() == "C")
                        excel.Range[excel.Cells[hr + j, hc + k],
                                    excel.Cells[hr + j, hc + k]].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
                    else if (headerX[k, 3].ToString() == "R")
                        excel.Range[excel.Cells[hr + j, hc + k],
                                    excel.Cells[hr + j, hc + k]].HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;

                    excel.Cells[hr + j, hc + k] = dt.Rows[j][headerX[k, 0].ToString()];
                }
            }

            #endregion
            
            // hr now points one row below the last data row. With 3 rows, data fills rows 5 to 7
            // and the totals go in row 8.
            hr = hr + dt.Rows.Count;
            // Column 6 is hc + 4, the total column. Columns 10 and 12 below are hc + 8 for
            // pelunasan_amount and hc + 10 for saldo. Thousands formatting covers the data rows
            // and the total row.
            excel.Cells[hr, 6] = ModUtils.GetFieldForNum(dt.Compute("SUM(total)", string.Empty));
            excel.Range[excel.Cells[hr - dt.Rows.Count, 6], excel.Cells[hr, 6]].Style = "Comma [0]";

            excel.Cells[hr, 10] = ModUtils.GetFieldForNum(dt.Compute("SUM(pelunasan_amount)", string.Empty));
            excel.Range[excel.Cells[hr - dt.Rows.Count, 10], excel.Cells[hr, 10]].Style = "Comma [0]";

            excel.Cells[hr, 12] = ModUtils.GetFieldForNum(dt.Compute("SUM(saldo)", string.Empty));
            excel.Range[excel.Cells[hr - dt.Rows.Count, 12], excel.Cells[hr, 12]].Style = "Comma [0]";

            // The workbook is only shown to the user, not saved; saving is left to the user in
            // Excel.
            excel.Visible = true;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Clone copies the schema without rows, and each ticked row is then copied value by value.
        /// The result keeps dtReport's row order and includes the cek column.
        /// </summary>
        private DataTable GenSelectedRowTable()
        {
            DataTable dtTemp = dtReport.Clone();

            foreach (DataRow drTemp in dtReport.Rows)
            {
                if ((bool)drTemp["cek"])
                {
                    DataRow dr = dtTemp.NewRow();
                    foreach (DataColumn dc in dtTemp.Columns)
                    {
                        dr[dc.ColumnName] = drTemp[dc.ColumnName];
                    }

                    dtTemp.Rows.Add(dr);
                }
            }

            return dtTemp;
        }

        private void btnCetak_Click(object sender, EventArgs e)
        {
            string valid = validateDataTable();
            if (valid.Trim() != string.Empty)
            {
                MessageBox.Show(valid, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (dtReport.Rows.Count == 0)
            {
                MessageBox.Show("Data masih kosong !", "pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DlgPrintCollectorPiutang f = new DlgPrintCollectorPiutang();
            // Validation above guarantees at least one ticked row, so reading row 0 is valid.
            // Since all ticked rows share one salesman, the first row's salesman_name stands for
            // the whole printout.
            DataTable dataTable = GenSelectedRowTable();

            f.dtItems = dataTable;
            f.invData = new ERPService.Entity.Invoice()
            {
                DueDate = dtpJthTempo.Value.ToString("dd MMMM yyyy", culture),
                Remarks = dataTable.Rows[0]["salesman_name"].ToString()
            };

            f.ShowDialog();
            // Disposes the dialog's report object after the modal dialog closes; this expects the
            // dialog to have set rpt.
            f.rpt.Dispose();
            f.rpt = null;
            f = null;
        }
    }
}
