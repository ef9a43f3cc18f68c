namespace ERPView.Trans
{
    partial class ModPostInvoice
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.pnMain = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.PageData = new System.Windows.Forms.TabPage();
            this.gvData = new System.Windows.Forms.DataGridView();
            this.pnFooter = new System.Windows.Forms.Panel();
            this.lblProgress = new System.Windows.Forms.Label();
            this.pnTop = new System.Windows.Forms.Panel();
            this.btnView = new System.Windows.Forms.Button();
            this.dtpAwal = new System.Windows.Forms.DateTimePicker();
            this.btnPosting = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.PageHistory = new System.Windows.Forms.TabPage();
            this.panelGroup1 = new ControlLibs.Tombol.PanelGroup();
            this.btnPostLabaRugi = new System.Windows.Forms.Button();
            this.pnMain.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.PageData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).BeginInit();
            this.pnFooter.SuspendLayout();
            this.pnTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnMain
            // 
            this.pnMain.Controls.Add(this.tabControl1);
            this.pnMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnMain.Location = new System.Drawing.Point(0, 40);
            this.pnMain.Name = "pnMain";
            this.pnMain.Padding = new System.Windows.Forms.Padding(3);
            this.pnMain.Size = new System.Drawing.Size(989, 563);
            this.pnMain.TabIndex = 26;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.PageData);
            this.tabControl1.Controls.Add(this.PageHistory);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.Location = new System.Drawing.Point(3, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(983, 557);
            this.tabControl1.TabIndex = 2;
            // 
            // PageData
            // 
            this.PageData.Controls.Add(this.gvData);
            this.PageData.Controls.Add(this.pnFooter);
            this.PageData.Controls.Add(this.pnTop);
            this.PageData.Location = new System.Drawing.Point(4, 23);
            this.PageData.Name = "PageData";
            this.PageData.Padding = new System.Windows.Forms.Padding(3);
            this.PageData.Size = new System.Drawing.Size(975, 530);
            this.PageData.TabIndex = 0;
            this.PageData.Text = "Invoice Data";
            this.PageData.UseVisualStyleBackColor = true;
            // 
            // gvData
            // 
            this.gvData.AllowUserToAddRows = false;
            this.gvData.AllowUserToDeleteRows = false;
            this.gvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvData.Location = new System.Drawing.Point(3, 69);
            this.gvData.Name = "gvData";
            this.gvData.ReadOnly = true;
            this.gvData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvData.Size = new System.Drawing.Size(969, 424);
            this.gvData.TabIndex = 2;
            // 
            // pnFooter
            // 
            this.pnFooter.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.pnFooter.Controls.Add(this.lblProgress);
            this.pnFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnFooter.Location = new System.Drawing.Point(3, 493);
            this.pnFooter.Name = "pnFooter";
            this.pnFooter.Size = new System.Drawing.Size(969, 34);
            this.pnFooter.TabIndex = 3;
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblProgress.Location = new System.Drawing.Point(12, 9);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(55, 14);
            this.lblProgress.TabIndex = 0;
            this.lblProgress.Text = "Proses:";
            // 
            // pnTop
            // 
            this.pnTop.BackColor = System.Drawing.SystemColors.Info;
            this.pnTop.Controls.Add(this.btnPostLabaRugi);
            this.pnTop.Controls.Add(this.btnView);
            this.pnTop.Controls.Add(this.dtpAwal);
            this.pnTop.Controls.Add(this.btnPosting);
            this.pnTop.Controls.Add(this.label1);
            this.pnTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnTop.Location = new System.Drawing.Point(3, 3);
            this.pnTop.Name = "pnTop";
            this.pnTop.Size = new System.Drawing.Size(969, 66);
            this.pnTop.TabIndex = 1;
            // 
            // btnView
            // 
            this.btnView.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnView.Location = new System.Drawing.Point(140, 27);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(94, 29);
            this.btnView.TabIndex = 3;
            this.btnView.Text = "View Data";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // dtpAwal
            // 
            this.dtpAwal.CustomFormat = "dd/MM/yyyy";
            this.dtpAwal.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpAwal.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpAwal.Location = new System.Drawing.Point(19, 31);
            this.dtpAwal.Name = "dtpAwal";
            this.dtpAwal.Size = new System.Drawing.Size(114, 22);
            this.dtpAwal.TabIndex = 2;
            // 
            // btnPosting
            // 
            this.btnPosting.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPosting.Location = new System.Drawing.Point(249, 27);
            this.btnPosting.Name = "btnPosting";
            this.btnPosting.Size = new System.Drawing.Size(76, 29);
            this.btnPosting.TabIndex = 1;
            this.btnPosting.Text = "Posting";
            this.btnPosting.UseVisualStyleBackColor = true;
            this.btnPosting.Click += new System.EventHandler(this.btnPosting_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(16, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "Tgl Posting :";
            // 
            // PageHistory
            // 
            this.PageHistory.Location = new System.Drawing.Point(4, 23);
            this.PageHistory.Name = "PageHistory";
            this.PageHistory.Padding = new System.Windows.Forms.Padding(3);
            this.PageHistory.Size = new System.Drawing.Size(975, 530);
            this.PageHistory.TabIndex = 1;
            this.PageHistory.Text = "Riwayat";
            this.PageHistory.UseVisualStyleBackColor = true;
            // 
            // panelGroup1
            // 
            this.panelGroup1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelGroup1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGroup1.Location = new System.Drawing.Point(0, 0);
            this.panelGroup1.Name = "panelGroup1";
            this.panelGroup1.Size = new System.Drawing.Size(989, 40);
            this.panelGroup1.TabIndex = 25;
            this.panelGroup1.TitleGroup = "Posting Invoice";
            // 
            // btnPostLabaRugi
            // 
            this.btnPostLabaRugi.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPostLabaRugi.Location = new System.Drawing.Point(331, 27);
            this.btnPostLabaRugi.Name = "btnPostLabaRugi";
            this.btnPostLabaRugi.Size = new System.Drawing.Size(117, 29);
            this.btnPostLabaRugi.TabIndex = 4;
            this.btnPostLabaRugi.Text = "Post Stock";
            this.btnPostLabaRugi.UseVisualStyleBackColor = true;
            this.btnPostLabaRugi.Click += new System.EventHandler(this.btnPostLabaRugi_Click);
            // 
            // ModPostInvoice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnMain);
            this.Controls.Add(this.panelGroup1);
            this.Name = "ModPostInvoice";
            this.Size = new System.Drawing.Size(989, 603);
            this.Load += new System.EventHandler(this.ModPostInvoice_Load);
            this.pnMain.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.PageData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).EndInit();
            this.pnFooter.ResumeLayout(false);
            this.pnFooter.PerformLayout();
            this.pnTop.ResumeLayout(false);
            this.pnTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnMain;
        private System.Windows.Forms.Panel pnTop;
        private System.Windows.Forms.DateTimePicker dtpAwal;
        private System.Windows.Forms.Button btnPosting;
        private System.Windows.Forms.Label label1;
        private ControlLibs.Tombol.PanelGroup panelGroup1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage PageData;
        private System.Windows.Forms.TabPage PageHistory;
        private System.Windows.Forms.DataGridView gvData;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.Panel pnFooter;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.Button btnPostLabaRugi;
    }
}
