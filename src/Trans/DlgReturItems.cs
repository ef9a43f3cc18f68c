/*
 * Shows the items of one return record and prints an invoice for it. The caller sets returMs
 * before showing the form. Load writes the invoice number and return date into the read-only text
 * box, fetches the detail rows by ReturId and binds them to the grid. The print button hands that
 * same item table, plus customer and salesman fields looked up from the related sale, to
 * RptInvoiceRetur.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using ControlLibs.Utils;
using ERPService.Service;
using ERPService.Entity;

namespace ERPView.Trans
{
    public partial class DlgReturItems : Form
    {
        /// <summary>
        /// Must be assigned before the form loads, because both the Load handler and the print
        /// handler read it without a null check.
        /// </summary>
        public ReturMaster returMs;

        private ReturService _returSrv;
        private SaleService _saleSrv;
        private DataTable dtItems;
        /// <summary>
        /// Each row holds a data column name, a display text and a number, and is passed to
        /// GridStyle.SetStyleGrid to lay out the item grid.
        /// </summary>
        private object[,] FidArray;

        public DlgReturItems()
        {
            FidArray = new object[,]{
                { "product_id", "Id", 0 },
                { "product_name", "Nama Barang", 400 },
                { "qty", "Qty", 70  },
                { "unit_hpp", "@HPP", 0  },
                { "unit_price", "@Harga", 100  },
                { "total_hpp", "Total HPP", 0  },
                { "total_price", "Total Price", 100  }
            };

            InitializeComponent();
        }

        private void DlgReturItems_Load(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Format("No Faktur: {0}", returMs.InvoiceNo));
            sb.AppendLine(string.Format("Tgl Retur: {0}", returMs.ReturDate));
            txtReturData.Text = sb.ToString();
            
            _returSrv = new ReturService();
            // The table is kept in dtItems so the print handler reuses exactly the rows shown in
            // the grid instead of querying again.
            dtItems = _returSrv.ReturDetailListByReturId(returMs.ReturId);
            _returSrv = null;

            gvData.DataSource = dtItems;
            GridStyle.SetStyleGrid(gvData, dtItems, FidArray);
        }

        private void btnCetak_Click(object sender, EventArgs e)
        {
            RptInvoiceRetur dsp = new RptInvoiceRetur();
            dsp.returMs = returMs;
            dsp.dtItems = dtItems;

            _saleSrv = new SaleService();
            DataTable dtSale = _saleSrv.SaleInfoBySaleId(returMs.TransRefId);
            _saleSrv = null;

            SaleMaster sm = new SaleMaster();
            // Only the first row of the sale lookup is used; if it returns no rows, the report
            // gets a SaleMaster with its default field values.
            if (dtSale.Rows.Count > 0)
            {
                sm.CustomerName = ModUtils.GetFieldForString(dtSale.Rows[0]["customer_name"]);
                sm.CustomerAddress = ModUtils.GetFieldForString(dtSale.Rows[0]["customer_address"]);
                sm.CustomerUP = ModUtils.GetFieldForString(dtSale.Rows[0]["customer_up"]);
                sm.SalesmanName = ModUtils.GetFieldForString(dtSale.Rows[0]["salesman_name"]);
                sm.DueDate = ModUtils.GetFieldForString(dtSale.Rows[0]["due_date"]);
                sm.DueDays = ModUtils.GetFieldForInt(dtSale.Rows[0]["due_days"]);
            }

            dsp.saleData = sm;

            dsp.ShowDialog();
            // The report's rptRetur member is disposed first, then the dialog itself.
            dsp.rptRetur.Dispose();
            dsp.Dispose();
            dsp = null;
        }

    }
}
