/*
 * Shows a read-only grid of one sale's lines. The grid is built in the constructor. On Load, the
 * sale detail rows for invData.SaleId are fetched and bound, then given headers and widths.
 * invData must be set before the control is first shown.
 */
namespace ERPView.Trans
{
    using ControlLibs.Utils;
    using ERPService.Entity;
    using ERPService.Service;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The items tab of the invoice detail: the lines of the invoice's sale.
    /// </summary>
    public class ucxInvItems : UserControl
    {
        private DataGridView gvData;

        public Invoice invData;
        public DlgInvoiceDetail parentForm;

        public ucxInvItems()
        {
            this.gvData = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).BeginInit();
            base.SuspendLayout();
            this.gvData.AllowUserToAddRows = false;
            this.gvData.BackgroundColor = SystemColors.Control;
            this.gvData.Dock = DockStyle.Fill;
            this.gvData.Name = "gvData";
            this.gvData.ReadOnly = true;
            base.Controls.Add(this.gvData);
            base.Name = "ucxInvItems";
            base.Load += new EventHandler(this.ucxInvItems_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).EndInit();
            base.ResumeLayout(false);
        }

        private void ucxInvItems_Load(object sender, EventArgs e)
        {
            // The query runs when Load fires, which happens once, when the control is first shown,
            // so later changes to invData are not picked up.
            DataTable dt = new SaleService().SaleDetailById(this.invData.SaleId);
            this.gvData.DataSource = dt;
            // Each row of the array is column name, header text and width in pixels.
            GridStyle.SetStyleGrid(this.gvData, dt, new object[,] {
                { "product_sku", "Kode", 100 }, { "product_name", "Nama Barang", 300 }, { "qty", "Qty", 70 }, { "uom_name", "Satuan", 60 },
                { "unit_price", "@Harga", 100 }, { "total_price", "Total", 110 } });
        }
    }
}
