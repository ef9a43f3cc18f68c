/*
 * Shows a purchase faktur in a Crystal Reports viewer, with a Cetak button for printing. The
 * caller must set pm and dtItems before showing the form. Load builds a Crv_PurchaseFaktur, binds
 * the item rows, fills its parameters by name and hands the report to the viewer. rpt exists only
 * after Load, so printing depends on Load having run first.
 */
namespace ERPView.Trans
{
    using ERPService.Entity;
    using ERPService.Utils;
    using ERPView.Trans.Sale.Report.rpt;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Globalization;
    using System.Windows.Forms;

    /// <summary>
    /// The faktur of a purchase (pm) with its lines (dtItems) on the Crystal viewer; Cetak prints
    /// it.
    /// </summary>
    public class RptPurchaseFaktur : Form
    {
        private Button btnCetak;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer Crv;
        private Panel pnTop;

        public DataTable dtItems;
        public PurchaseMaster pm;
        /// <summary>
        /// Stays null until Load creates it.
        /// </summary>
        public Crv_PurchaseFaktur rpt;

        public RptPurchaseFaktur()
        {
            this.Crv = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.pnTop = new Panel();
            this.btnCetak = new Button();
            this.pnTop.SuspendLayout();
            base.SuspendLayout();
            this.Crv.ActiveViewIndex = -1;
            this.Crv.BorderStyle = BorderStyle.FixedSingle;
            this.Crv.Dock = DockStyle.Fill;
            this.Crv.Name = "Crv";
            this.Crv.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            this.pnTop.Controls.Add(this.btnCetak);
            this.pnTop.Dock = DockStyle.Top;
            this.pnTop.Name = "pnTop";
            this.pnTop.Size = new Size(800, 50);
            this.btnCetak.Location = new Point(12, 10);
            this.btnCetak.Name = "btnCetak";
            this.btnCetak.Size = new Size(87, 30);
            this.btnCetak.Text = "Cetak";
            this.btnCetak.Click += new EventHandler(this.btnCetak_Click);
            base.ClientSize = new Size(800, 560);
            // The Fill viewer is added before the Top panel on purpose. Docking is laid out from
            // the back of the z-order, so pnTop takes its 50-pixel strip first and Crv fills the
            // rest. Reversing the two Add calls would put the panel over the viewer.
            base.Controls.Add(this.Crv);
            base.Controls.Add(this.pnTop);
            base.Name = "RptPurchaseFaktur";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Faktur Pembelian";
            base.Load += new EventHandler(this.RptPurchaseFaktur_Load);
            this.pnTop.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private void RptPurchaseFaktur_Load(object sender, EventArgs e)
        {
            this.rpt = new Crv_PurchaseFaktur();
            this.rpt.SetDataSource(this.dtItems);
            // Parameters are set by name, so this code does not depend on the positional indexes
            // in Crv_PurchaseFaktur. The names must still exist in the .rpt, or the call fails.
            this.rpt.SetParameterValue("PRM_PURCHASE_NO", this.pm.PurchaseNo);
            this.rpt.SetParameterValue("PRM_PURCHASE_DATE", this.pm.PurchaseDate);
            this.rpt.SetParameterValue("PRM_SUPPLIER", this.pm.SupplierName);
            // Sums the total_cost column over every row, so dtItems must contain that column. With
            // no rows the sum comes back as DBNull rather than zero.
            this.rpt.SetParameterValue("PRM_TOTAL", this.dtItems.Compute("SUM(total_cost)", string.Empty));
            // The id-ID culture makes the day and month names print in Indonesian. The stamp also
            // includes the time down to the second.
            this.rpt.SetParameterValue("PRM_PRINTED_BY", string.Format("{0}, {1}", SessionInfo.user.FullName, DateTime.Now.ToString("dddd, dd MMMM yyyy - HH:mm:ss", new CultureInfo("id-ID"))));
            this.Crv.ReportSource = this.rpt;
        }

        private void btnCetak_Click(object sender, EventArgs e)
        {
            PrintDialog pdPrint = new PrintDialog();
            if (pdPrint.ShowDialog() == DialogResult.OK)
            {
                // Prints only when the user confirms the dialog. The page settings are built from
                // the printer that was chosen.
                this.rpt.PrintToPrinter(pdPrint.PrinterSettings, new PageSettings(pdPrint.PrinterSettings), false);
            }
        }
    }
}
