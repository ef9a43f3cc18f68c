/*
 * Shows the collector receivables report. The caller fills dtItems and invData, and Load binds
 * them to a new Cr_CollectorPiutang and hands it to the viewer.
 */
namespace ERPView.Report
{
    using ERPService.Entity;
    using System;
    using System.Data;
    using System.Windows.Forms;

    /// <summary>
    /// The collector's list of receivables (dtItems) for the due date and salesman in invData
    /// (DueDate, Remarks) on the Crystal viewer.
    /// </summary>
    public class DlgPrintCollectorPiutang : Form
    {
        private CrystalDecisions.Windows.Forms.CrystalReportViewer Crv;

        public DataTable dtItems;
        public Invoice invData;
        /// <summary>
        /// Created in Load, which replaces any value the caller set.
        /// </summary>
        public Header.Cr_CollectorPiutang rpt;

        public DlgPrintCollectorPiutang()
        {
            this.Crv = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            base.SuspendLayout();
            this.Crv.ActiveViewIndex = -1;
            this.Crv.BorderStyle = BorderStyle.FixedSingle;
            this.Crv.Dock = DockStyle.Fill;
            this.Crv.Name = "Crv";
            this.Crv.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            base.ClientSize = new System.Drawing.Size(900, 560);
            base.Controls.Add(this.Crv);
            base.Name = "DlgPrintCollectorPiutang";
            this.Text = "Laporan Collector Piutang";
            base.Load += new EventHandler(this.DlgPrintCollectorPiutang_Load);
            base.ResumeLayout(false);
        }

        private void DlgPrintCollectorPiutang_Load(object sender, EventArgs e)
        {
            this.rpt = new Header.Cr_CollectorPiutang();
            // The data source is set before the parameters and before ReportSource, so the viewer
            // renders with both already in place.
            this.rpt.SetDataSource(this.dtItems);
            // The parameter names must match the report's JATUH_TEMPO and SALESMAN fields. DueDate
            // is inserted with its default ToString text.
            this.rpt.SetParameterValue("JATUH_TEMPO", string.Format("Jatuh Tempo per Tgl : {0}", this.invData.DueDate));
            this.rpt.SetParameterValue("SALESMAN", string.Format("Salesman : {0}", this.invData.Remarks));
            this.Crv.ReportSource = this.rpt;
        }
    }
}
