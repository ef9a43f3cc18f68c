/*
 * Fills a Crystal invoice-return report and shows it in the form's viewer when the form loads. The
 * caller must set dtItems, returMs and saleData beforehand. Shipment details are then fetched by
 * the return's TransRefId, and company header data comes from AccessService. Each value reaches
 * the report as a named parameter, with multi-line text built in one reused StringBuilder.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using ERPService.Entity;
using ERPService.Service;
using ERPService.Utils;
using ERPView.Trans.Sale.Report.rpt;
using ControlLibs.Utils;
using System.Globalization;
using ERPView.Utils;

namespace ERPView.Trans
{
    public partial class RptInvoiceRetur : Form
    {
        /// <summary>
        /// A fixed Indonesian culture keeps the printed-at timestamp's day and month names from
        /// depending on the machine's locale.
        /// </summary>
        CultureInfo culture = new CultureInfo("id-ID");

        /// <summary>
        /// Item rows bound as the report's data source; they must contain a total_price column,
        /// which is summed for PRM_TERBILANG.
        /// </summary>
        public DataTable dtItems;
        public ReturMaster returMs;
        public Shipment shipData;
        public SaleMaster saleData;

        private SaleService _saleSrv;
        private AccessService _accessSrv;
        public Crv_InvoiceRetur rptRetur;

        public RptInvoiceRetur()
        {
            InitializeComponent();
        }

        private void RptInvoiceRetur_Load(object sender, EventArgs e)
        {
            this.Cursor = Cursors.AppStarting;

            _saleSrv = new SaleService();
            // The shipment is looked up by the return's TransRefId, so returMs must be set before
            // the form is shown or this line throws.
            shipData = _saleSrv.ShipmentDetailBySaleId(returMs.TransRefId);
            _saleSrv = null;

            rptRetur = new Crv_InvoiceRetur();
            rptRetur.SetDataSource(dtItems);
            rptRetur.SetParameterValue("PRM_SHIPMENT_NO", returMs.InvoiceNo);
            rptRetur.SetParameterValue("PRM_SHIPMENT_DATE", returMs.ReturDate);
            StringBuilder strPelanggan = new StringBuilder();
            strPelanggan.AppendLine(string.Format("Kepada : {0}",saleData.CustomerName));
            strPelanggan.AppendLine(string.Format("{0}", saleData.CustomerAddress));
            rptRetur.SetParameterValue("PRM_PELANGGAN", strPelanggan.ToString());
            rptRetur.SetParameterValue("PRM_PELANGGAN_UP", saleData.CustomerUP);
            // The builder is cleared and reused for the vehicle and driver note; without Clear the
            // customer lines would carry over into PRM_CATATAN.
            strPelanggan.Clear();
            strPelanggan.AppendLine(string.Format("{0} ({1})", shipData.VehicleDesc, shipData.VehicleNopol));
            strPelanggan.AppendLine(string.Format("Sopir:{0} hp:{1}", shipData.DriverName, shipData.DriverContactNo));
            rptRetur.SetParameterValue("PRM_CATATAN", strPelanggan.ToString());

            // Compute sums total_price over all rows of dtItems, and the result passes through
            // ModUtils.GetFieldForNum before StringUtils.Terbilang.
            var totalPrice = ModUtils.GetFieldForNum(dtItems.Compute("SUM(total_price)", string.Empty));
            rptRetur.SetParameterValue("PRM_TERBILANG", StringUtils.Terbilang(totalPrice));

            rptRetur.SetParameterValue("PRM_PRINTED_BY", string.Format("{0}, {1}", SessionInfo.user.FullName, DateTime.Now.ToString("dddd, dd MMMM yyyy - HH:mm:ss", culture)));
            rptRetur.SetParameterValue("PRM_SALESMAN", saleData.SalesmanName);
            rptRetur.SetParameterValue("PRM_DRIVER", shipData.DriverName);
            rptRetur.SetParameterValue("PRM_ADMIN_GUDANG", "Rina Wijaya");
            rptRetur.SetParameterValue("PRM_DUE_DATE",
                string.Format("{0} ( {1} hari )", saleData.DueDate, saleData.DueDays));

            _accessSrv = new AccessService();
            DataTable dtHeader = _accessSrv.GetHeaderReport();
            _accessSrv = null;

            // Only the first header row is read, so GetHeaderReport must return at least one row
            // or the indexing throws.
            rptRetur.SetParameterValue("PRM_ALAMAT", dtHeader.Rows[0]["alamat"].ToString());

            strPelanggan.Clear();
            strPelanggan.AppendLine(string.Format("{0}" , dtHeader.Rows[0]["bank_account_no"].ToString()));
            strPelanggan.AppendLine(string.Format("{0}", dtHeader.Rows[0]["bank_account_owner"].ToString()));
            rptRetur.SetParameterValue("PRM_BANK_ACCOUNT",  strPelanggan.ToString());
            
            this.Cursor = Cursors.Default;
            // Assigning ReportSource last means the viewer renders only after every parameter has
            // been set.
            Crv.ReportSource = rptRetur;
        }
    }
}
