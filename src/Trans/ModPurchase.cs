/*
 * Hosts the purchase screen: a titled header strip above a tab control whose first page holds the
 * purchase list and whose second holds the input form. Both child controls are built only when the
 * Load event fires. Each child gets a back-reference to this host, so it can call GotoListPanel or
 * GotoInputPanel, which switch pages by index. The tab order must therefore stay list at 0 and
 * input at 1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ERPService.Entity;
using ERPService.Service;

namespace ERPView.Trans
{
    public class ModPurchase : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private ControlLibs.Tombol.PanelGroup panelGroup1;
        private System.Windows.Forms.Panel pnMain;
        private System.Windows.Forms.TabPage PageList;
        private System.Windows.Forms.TabPage PageInput;
        public System.Windows.Forms.TabControl tabUtama;

        private AccessControl acl;
        private ProductService productSrv;
        private DataTable dtProduct;
        private DataView dvProduct = new DataView();
        /// <summary>
        /// Each row holds a field name, a column caption and a number; the number is 0 for the two
        /// id fields.
        /// </summary>
        private object[,] fidArray = new object[,]{ 
            {"product_id"                   ,"Id"                   ,0},
            {"product_sku"                  ,"Kode"                 ,100},
            {"product_name"                 ,"Nama Produk"          ,300},
            {"product_type_desc"            ,"Tipe"                 ,70}, 
            {"uom_id"                       ,"Uom ID"               ,0},
            {"uom_name"                     ,"Satuan"               ,50},
            {"stock_min"                    ,"Stock Min"            ,100},
            {"price"                        ,"Hrg Jual"             ,100},
            {"hpp_unit_cost"                ,"Hpp"                  ,100}
        };


        /// <summary>
        /// Null until ModPurchase_Load runs, so nothing may touch pgList or pgAdd before the
        /// control has loaded.
        /// </summary>
        public UcxPurchaseList pgList;
        public UcxPurchaseAdd pgAdd;

        public ModPurchase()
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

        private void InitializeComponent()
        {
            this.panelGroup1 = new ControlLibs.Tombol.PanelGroup();
            this.pnMain = new System.Windows.Forms.Panel();
            this.tabUtama = new System.Windows.Forms.TabControl();
            this.PageList = new System.Windows.Forms.TabPage();
            this.PageInput = new System.Windows.Forms.TabPage();
            this.pnMain.SuspendLayout();
            this.tabUtama.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGroup1
            // 
            this.panelGroup1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelGroup1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGroup1.Location = new System.Drawing.Point(0, 0);
            this.panelGroup1.Name = "panelGroup1";
            this.panelGroup1.Size = new System.Drawing.Size(1004, 40);
            this.panelGroup1.TabIndex = 14;
            this.panelGroup1.TitleGroup = "Pembelian";
            // 
            // pnMain
            // 
            this.pnMain.Controls.Add(this.tabUtama);
            this.pnMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnMain.Location = new System.Drawing.Point(0, 40);
            this.pnMain.Name = "pnMain";
            this.pnMain.Padding = new System.Windows.Forms.Padding(3);
            this.pnMain.Size = new System.Drawing.Size(1004, 547);
            this.pnMain.TabIndex = 16;
            // 
            // tabUtama
            // 
            this.tabUtama.Controls.Add(this.PageList);
            this.tabUtama.Controls.Add(this.PageInput);
            this.tabUtama.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabUtama.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabUtama.Location = new System.Drawing.Point(3, 3);
            this.tabUtama.Name = "tabUtama";
            this.tabUtama.SelectedIndex = 0;
            this.tabUtama.Size = new System.Drawing.Size(998, 541);
            this.tabUtama.TabIndex = 0;
            // 
            // PageList
            // 
            this.PageList.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PageList.Location = new System.Drawing.Point(4, 23);
            this.PageList.Name = "PageList";
            this.PageList.Padding = new System.Windows.Forms.Padding(3);
            this.PageList.Size = new System.Drawing.Size(990, 514);
            this.PageList.TabIndex = 0;
            this.PageList.Text = "List Pembelian";
            this.PageList.UseVisualStyleBackColor = true;
            // 
            // PageInput
            // 
            this.PageInput.Location = new System.Drawing.Point(4, 23);
            this.PageInput.Name = "PageInput";
            this.PageInput.Padding = new System.Windows.Forms.Padding(3);
            this.PageInput.Size = new System.Drawing.Size(990, 514);
            this.PageInput.TabIndex = 1;
            this.PageInput.Text = "Input";
            this.PageInput.UseVisualStyleBackColor = true;
            // 
            // ModPurchase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnMain);
            this.Controls.Add(this.panelGroup1);
            this.Name = "ModPurchase";
            this.Size = new System.Drawing.Size(1004, 587);
            this.Load += new System.EventHandler(this.ModPurchase_Load);
            this.pnMain.ResumeLayout(false);
            this.tabUtama.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public void GotoInputPanel()
        {
            // Index 1 is PageInput, which holds pgAdd once loading is done.
            tabUtama.SelectedIndex = 1;
        }

        public void GotoListPanel()
        {
            tabUtama.SelectedIndex = 0;
        }

        private void ModPurchase_Load(object sender, EventArgs e)
        {
            pgList = new UcxPurchaseList();
            pgList.parentCtr = this;
            pgList.Dock = DockStyle.Fill;
            // Docking to Fill makes each child cover its whole tab page.
            tabUtama.TabPages[0].Controls.Add(pgList);

            pgAdd = new UcxPurchaseAdd();
            pgAdd.parentCtr = this;
            pgAdd.Dock = DockStyle.Fill;
            tabUtama.TabPages[1].Controls.Add(pgAdd);

        }

     }
}
