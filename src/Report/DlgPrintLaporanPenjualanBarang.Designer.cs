using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ERPService.Service;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ERPView.Report
{
    public class DlgPrintLaporanPenjualanBarang : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Crv = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.SuspendLayout();
            //
            // Crv
            //
            Crv.ActiveViewIndex = -1;
            Crv.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Crv.Cursor = System.Windows.Forms.Cursors.Default;
            Crv.Dock = System.Windows.Forms.DockStyle.Fill;
            Crv.Location = new System.Drawing.Point(0, 0);
            Crv.Name = "Crv";
            Crv.Size = new System.Drawing.Size(667, 504);
            Crv.TabIndex = 1;
            Crv.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            //
            // DlgPrintLaporanPenjualanBarang
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(667, 504);
            this.Controls.Add(this.Crv);
            this.Name = "DlgPrintLaporanPenjualanBarang";
            this.Text = "Laporan Penjualan Barang";
            this.Load += new System.EventHandler(this.DlgPrintLaporanPenjualanBarang_Load);
            this.ResumeLayout(false);

        }

        #endregion

        public DataTable dtItems;
        public String salesmanName;
        public string periode;
        public Header.Cr_LapPenjualanBarang rpt;
        private AccessService _accSrv;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer Crv;

        public DlgPrintLaporanPenjualanBarang()
        {
            InitializeComponent();
        }

        private void DlgPrintLaporanPenjualanBarang_Load(object sender, EventArgs e)
        {
            this.Cursor = Cursors.AppStarting;

            rpt = new Header.Cr_LapPenjualanBarang();

            rpt.SetDataSource(dtItems);

            // Cek Cabang :
            _accSrv = new AccessService();
            string sql = @"SELECT param_value FROM cstore WHERE param_code = @1";
            string _cbg_name = _accSrv.ExecSql4Report(sql, "CABANG_CLIENT_ID").Rows[0][0].ToString();
            _accSrv = null;

            // Params :
            if (_cbg_name == "landalor_smg")
            {
                rpt.SetParameterValue("NAMA_CABANG", string.Format("Cabang : Semarang"));
            }
            else if (_cbg_name == "landalor_srg")
            {
                rpt.SetParameterValue("NAMA_CABANG", string.Format("Cabang : Sragen"));
            }
            else
            {
                rpt.SetParameterValue("NAMA_CABANG", string.Format("Cabang : -"));
            }

            rpt.SetParameterValue("SALESMAN", string.Format("Salesman : {0}", salesmanName));
            rpt.SetParameterValue("PERIODE", string.Format("Periode : {0}", periode));

            this.Cursor = Cursors.Default;

            Crv.ReportSource = rpt;
        }
    }
}
