namespace ERPView.Trans
{
    partial class RptInvoiceSalePrint
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Crv = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.pnTop = new System.Windows.Forms.Panel();
            this.btnCetak = new System.Windows.Forms.Button();
            this.pnTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // Crv
            // 
            this.Crv.ActiveViewIndex = -1;
            this.Crv.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Crv.Cursor = System.Windows.Forms.Cursors.Default;
            this.Crv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Crv.Location = new System.Drawing.Point(0, 55);
            this.Crv.Name = "Crv";
            this.Crv.ShowExportButton = false;
            this.Crv.ShowPrintButton = false;
            this.Crv.Size = new System.Drawing.Size(1036, 533);
            this.Crv.TabIndex = 0;
            this.Crv.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            // 
            // pnTop
            // 
            this.pnTop.Controls.Add(this.btnCetak);
            this.pnTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnTop.Location = new System.Drawing.Point(0, 0);
            this.pnTop.Name = "pnTop";
            this.pnTop.Size = new System.Drawing.Size(1036, 55);
            this.pnTop.TabIndex = 1;
            // 
            // btnCetak
            // 
            this.btnCetak.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCetak.Location = new System.Drawing.Point(12, 12);
            this.btnCetak.Name = "btnCetak";
            this.btnCetak.Size = new System.Drawing.Size(87, 32);
            this.btnCetak.TabIndex = 0;
            this.btnCetak.Text = "Cetak";
            this.btnCetak.UseVisualStyleBackColor = true;
            this.btnCetak.Click += new System.EventHandler(this.btnCetak_Click);
            // 
            // RptInvoiceSalePrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1036, 588);
            this.Controls.Add(this.Crv);
            this.Controls.Add(this.pnTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "RptInvoiceSalePrint";
            this.Text = "Invoice";
            this.Load += new System.EventHandler(this.RptInvoiceSalePrint_Load);
            this.pnTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private CrystalDecisions.Windows.Forms.CrystalReportViewer Crv;
        private System.Windows.Forms.Panel pnTop;
        private System.Windows.Forms.Button btnCetak;
    }
}
