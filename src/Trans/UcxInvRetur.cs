/*
 * A tab on the invoice detail that lists the returns of the invoice's sale in a read-only grid.
 * Detail opens DlgReturItems for the selected return. The caller must set invData before the
 * control loads, because Load reads its SaleId. acl may be null, in which case Detail stays
 * disabled.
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
    /// The returns tab of the invoice detail: the returns of the invoice's sale; Detail opens the
    /// return's items and its print (acl.AllowPrint).
    /// </summary>
    public class UcxInvRetur : UserControl
    {
        private DataGridView gvData;
        private ToolStripButton tbDetail;
        private ToolStrip toolButton;

        public Invoice invData;
        public DlgInvoiceDetail parentForm;
        public AccessControl acl;

        public UcxInvRetur()
        {
            this.toolButton = new ToolStrip();
            this.tbDetail = new ToolStripButton();
            this.gvData = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).BeginInit();
            base.SuspendLayout();
            this.toolButton.Items.Add(this.tbDetail);
            this.toolButton.Name = "toolButton";
            this.tbDetail.Name = "tbDetail";
            this.tbDetail.Text = "Detail";
            this.tbDetail.Click += new EventHandler(this.tbDetail_Click);
            this.gvData.AllowUserToAddRows = false;
            this.gvData.BackgroundColor = SystemColors.Control;
            this.gvData.Dock = DockStyle.Fill;
            this.gvData.Name = "gvData";
            this.gvData.ReadOnly = true;
            base.Controls.Add(this.gvData);
            base.Controls.Add(this.toolButton);
            base.Name = "UcxInvRetur";
            base.Load += new EventHandler(this.UcxInvRetur_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void UcxInvRetur_Load(object sender, EventArgs e)
        {
            ModUtils.SetToolBarMenuStyle(this.toolButton);
            this.tbDetail.Image = MyResource.GetImageByName("edit");
            // A null acl disables Detail rather than throwing. Opening return items therefore also
            // requires print permission.
            this.tbDetail.Enabled = this.acl != null && this.acl.AllowPrint;
            DataTable dt = new ReturService().ReturListBySaleId(this.invData.SaleId);
            this.gvData.DataSource = dt;
            // Each array row pairs a column of dt with a header text and a width. Only these three
            // columns are listed, although Detail also reads other columns from the same rows.
            GridStyle.SetStyleGrid(this.gvData, dt, new object[,] {
                { "retur_no", "No Retur", 120 }, { "retur_date", "Tgl Retur", 100 }, { "total_hpp", "Total Retur", 110 } });
        }

        private void tbDetail_Click(object sender, EventArgs e)
        {
            // Nothing happens when no row is current, for example when the sale has no returns.
            if (this.gvData.CurrentRow == null) return;
            // The grid is bound to a DataTable, so each bound item is a DataRowView that wraps its
            // DataRow.
            DataRow r = ((DataRowView)this.gvData.CurrentRow.DataBoundItem).Row;
            DlgReturItems dlg = new DlgReturItems();
            // The unboxing casts need retur_id and trans_ref_id to be non-null Int64 values,
            // otherwise they throw an InvalidCastException. faktur_no must also be present in the
            // list returned by ReturListBySaleId.
            dlg.returMs = new ReturMaster { ReturId = (long)r["retur_id"], TransRefId = (long)r["trans_ref_id"], InvoiceNo = r["faktur_no"].ToString(), ReturDate = r["retur_date"].ToString() };
            dlg.ShowDialog();
            // ShowDialog does not dispose the form when it closes, so the dialog is disposed here.
            dlg.Dispose();
        }
    }
}
