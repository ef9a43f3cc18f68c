/*
 * Shows a sale's invoice or surat jalan report in an embedded Crystal Reports viewer and prints it
 * on demand. The caller fills PrintType, saleData, shipData and dtItems before the form loads.
 * Load and the Cetak button both branch on PrintType: exactly "INVOICE" selects the
 * Crv_InvoiceList path and any other value selects Crv_SuratJalan. Each builder fills the report
 * parameters from the sale, the shipment, the logged-in user and the header row returned by
 * AccessService. The print methods build a fresh report, send it to a chosen printer, put it in
 * the viewer and dispose the one shown before. Invoice printing also checks and logs how many
 * times the invoice has been printed.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using System.Drawing.Printing;
using ERPView.Trans.Sale.Report.rpt;
using ERPService.Service;
using ERPService.Entity;
using ERPService.Utils;

namespace ERPView.Trans
{
    public partial class RptInvoiceSalePrint : Form
    {
        /// <summary>
        /// Compared with "INVOICE" case-sensitively; any other value, null included, selects the
        /// surat jalan path.
        /// </summary>
        public string PrintType;
        /// <summary>
        /// saleData, shipData and dtItems are read by every builder without null checks, so all
        /// three must be set before the form is shown; dtItems is the report's row source.
        /// </summary>
        public SaleMaster saleData;
        public Shipment shipData;
        public DataTable dtItems;
        /// <summary>
        /// Hold the report currently in the viewer. The print methods swap in a new instance and
        /// dispose this one, so only one of each type stays live.
        /// </summary>
        public Crv_InvoiceList rptInv;
        public Crv_SuratJalan rptSJ;
        /// <summary>
        /// Created per call and set back to null right after use, so they carry nothing between
        /// calls.
        /// </summary>
        private AccessService _accessSrv;
        private SaleService _saleSrv;
        /// <summary>
        /// Used for the printed-by timestamp, so day and month names come out in Indonesian.
        /// </summary>
        private System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("id-ID");

        public RptInvoiceSalePrint()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once when the form first loads, so the viewer shows a preview before anything is
        /// printed.
        /// </summary>
        private void RptInvoiceSalePrint_Load(object sender, EventArgs e)
        {
            if (PrintType == "INVOICE")
            {
                this.CetakInvoice();
            }
            else 
            {
                this.CetakSuratJalan();
            }
        }

        /// <summary>
        /// Builds the invoice preview without printing or logging. PRM_CATATAN carries the vehicle
        /// and driver lines from shipData, so an invoice needs shipment data too.
        /// </summary>
        private void CetakInvoice()
        {
            this.Cursor = Cursors.AppStarting;
            rptInv = new Crv_InvoiceList();
            rptInv.SetDataSource(dtItems);
            rptInv.SetParameterValue("PRM_INVOICE_NO", saleData.SaleCode);
            rptInv.SetParameterValue("PRM_INVOICE_DATE", saleData.SaleDate);
            // One StringBuilder is reused for three multi-line parameters, and each reuse is
            // preceded by Clear to keep earlier lines out. AppendLine ends every line, including
            // the last, with a newline.
            StringBuilder sbDetailPel = new StringBuilder();
            sbDetailPel.AppendLine(String.Format("Kepada : {0}", saleData.CustomerName));
            sbDetailPel.AppendLine(String.Format("{0}", saleData.CustomerAddress));
            rptInv.SetParameterValue("PRM_PELANGGAN", sbDetailPel.ToString());
            rptInv.SetParameterValue("PRM_PELANGGAN_UP", saleData.CustomerUP);
            sbDetailPel.Clear();
            sbDetailPel.AppendLine(String.Format("{0} ({1})", shipData.VehicleDesc, shipData.VehicleNopol));
            sbDetailPel.AppendLine(String.Format("Sopir:{0} hp:{1}", shipData.DriverName, shipData.DriverContactNo));
            rptInv.SetParameterValue("PRM_CATATAN", sbDetailPel.ToString());
            // The amount in words is for the total after discount. For example, TotalPrice 1,500
            // and Discount 0 give "Seribu lima ratus rupiah". The discount itself is passed
            // separately as PRM_DISCOUNT.
            var subtotal = (saleData.TotalPrice - saleData.Discount);
            var terbilang = Utils.StringUtils.Terbilang(subtotal);
            rptInv.SetParameterValue("PRM_TERBILANG", terbilang);
            rptInv.SetParameterValue("PRM_PRINTED_BY", string.Format("{0}, {1}", SessionInfo.user.FullName, DateTime.Now.ToString("dddd, dd MMMM yyyy - HH:mm:ss", culture)));
            _accessSrv = new AccessService();
            // Expects at least one row. Only row 0 is read, for the address and the two
            // bank-account lines.
            var tbl = _accessSrv.GetHeaderReport();
            _accessSrv = null;
            rptInv.SetParameterValue("PRM_ALAMAT", tbl.Rows[0]["alamat"].ToString());
            sbDetailPel.Clear();
            sbDetailPel.AppendLine(String.Format("{0}", tbl.Rows[0]["bank_account_no"].ToString()));
            sbDetailPel.AppendLine(String.Format("{0}", tbl.Rows[0]["bank_account_owner"].ToString()));
            rptInv.SetParameterValue("PRM_BANK_ACCOUNT", sbDetailPel.ToString());
            rptInv.SetParameterValue("PRM_DISCOUNT", saleData.Discount);
            rptInv.SetParameterValue("PRM_SALESMAN", saleData.SalesmanName);
            // Formatted with the current culture, not the id-ID field. For example, DueDays 30
            // ends in "( 30 hari )".
            rptInv.SetParameterValue("PRM_DUE_DATE", string.Format("{0} ( {1} hari )", saleData.DueDate, saleData.DueDays));
            this.Cursor = Cursors.Default;
            Crv.ReportSource = rptInv;
        }

        /// <summary>
        /// Surat jalan counterpart of CetakInvoice. It uses the same customer and vehicle
        /// parameters plus the driver and adm_gudang names, and has no amounts or bank details. The
        /// document number reuses saleData.SaleCode, while the date comes from shipData.
        /// </summary>
        private void CetakSuratJalan()
        {
            this.Cursor = Cursors.AppStarting;
            rptSJ = new Crv_SuratJalan();
            rptSJ.SetDataSource(dtItems);
            rptSJ.SetParameterValue("PRM_SHIPMENT_NO", saleData.SaleCode);
            rptSJ.SetParameterValue("PRM_SHIPMENT_DATE", shipData.ShipmentDate);
            StringBuilder sbDetailPel = new StringBuilder();
            sbDetailPel.AppendLine(String.Format("Kepada : {0}", saleData.CustomerName));
            sbDetailPel.AppendLine(String.Format("{0}", saleData.CustomerAddress));
            rptSJ.SetParameterValue("PRM_PELANGGAN", sbDetailPel.ToString());
            rptSJ.SetParameterValue("PRM_PELANGGAN_UP", saleData.CustomerUP);
            sbDetailPel.Clear();
            sbDetailPel.AppendLine(String.Format("{0} ({1})", shipData.VehicleDesc, shipData.VehicleNopol));
            sbDetailPel.AppendLine(String.Format("Sopir:{0} hp:{1}", shipData.DriverName, shipData.DriverContactNo));
            rptSJ.SetParameterValue("PRM_CATATAN", sbDetailPel.ToString());
            rptSJ.SetParameterValue("PRM_PRINTED_BY", string.Format("{0}, {1}", SessionInfo.user.FullName, DateTime.Now.ToString("dddd, dd MMMM yyyy - HH:mm:ss", culture)));
            rptSJ.SetParameterValue("PRM_SALESMAN", saleData.SalesmanName);
            rptSJ.SetParameterValue("PRM_DRIVER", shipData.DriverName);
            _accessSrv = new AccessService();
            var tbl = _accessSrv.GetHeaderReport();
            _accessSrv = null;
            // Reads adm_gudang, which the invoice path does not use. Row 0 must exist here as
            // well.
            rptSJ.SetParameterValue("PRM_ADMIN_GUDANG", tbl.Rows[0]["adm_gudang"].ToString());
            rptSJ.SetParameterValue("PRM_ALAMAT", tbl.Rows[0]["alamat"].ToString());
            this.Cursor = Cursors.Default;
            Crv.ReportSource = rptSJ;
        }

        /// <summary>
        /// Rebuilds the report instead of printing the one on screen, so the printed copy gets a
        /// fresh PRM_PRINTED_BY timestamp. Its parameter block has to be kept in step with
        /// CetakSuratJalan by hand.
        /// </summary>
        private void PrintSuratJalan()
        {
            this.Cursor = Cursors.AppStarting;
            // Keeps the on-screen report so it can be disposed only after the viewer has switched
            // to the new one.
            var rptShown = rptSJ;
            rptSJ = new Crv_SuratJalan();
            rptSJ.SetDataSource(dtItems);
            rptSJ.SetParameterValue("PRM_SHIPMENT_NO", saleData.SaleCode);
            rptSJ.SetParameterValue("PRM_SHIPMENT_DATE", shipData.ShipmentDate);
            StringBuilder sbDetailPel = new StringBuilder();
            sbDetailPel.AppendLine(String.Format("Kepada : {0}", saleData.CustomerName));
            sbDetailPel.AppendLine(String.Format("{0}", saleData.CustomerAddress));
            rptSJ.SetParameterValue("PRM_PELANGGAN", sbDetailPel.ToString());
            rptSJ.SetParameterValue("PRM_PELANGGAN_UP", saleData.CustomerUP);
            sbDetailPel.Clear();
            sbDetailPel.AppendLine(String.Format("{0} ({1})", shipData.VehicleDesc, shipData.VehicleNopol));
            sbDetailPel.AppendLine(String.Format("Sopir:{0} hp:{1}", shipData.DriverName, shipData.DriverContactNo));
            rptSJ.SetParameterValue("PRM_CATATAN", sbDetailPel.ToString());
            rptSJ.SetParameterValue("PRM_PRINTED_BY", string.Format("{0}, {1}", SessionInfo.user.FullName, DateTime.Now.ToString("dddd, dd MMMM yyyy - HH:mm:ss", culture)));
            rptSJ.SetParameterValue("PRM_SALESMAN", saleData.SalesmanName);
            rptSJ.SetParameterValue("PRM_DRIVER", shipData.DriverName);
            _accessSrv = new AccessService();
            var tbl = _accessSrv.GetHeaderReport();
            _accessSrv = null;
            rptSJ.SetParameterValue("PRM_ADMIN_GUDANG", tbl.Rows[0]["adm_gudang"].ToString());
            rptSJ.SetParameterValue("PRM_ALAMAT", tbl.Rows[0]["alamat"].ToString());

            // PrinterSettings starts on the system default printer, and the dialog writes the
            // user's choice into this same object.
            var printer = new PrinterSettings();
            var page = new PageSettings();
            // PageSettings margins are in hundredths of an inch, and all four are set to zero.
            page.Margins.Bottom = 0;
            page.Margins.Left = 0;
            page.Margins.Right = 0;
            page.Margins.Top = 0;
            var pdPrint = new PrintDialog { PrinterSettings = printer };
            // PaperSize units are hundredths of an inch, so 850 x 1100 is 8.5 x 11 inches. It is
            // applied only when the dialog returns OK.
            var papersize = new PaperSize("Letter", 850, 1100);
            // Cancelling skips printing, but the report still loads into the viewer below.
            // PrintToPrinter receives the printer and copies chosen in the dialog.
            if (pdPrint.ShowDialog() == DialogResult.OK)
            {
                page.PaperSize = papersize;
                rptSJ.PrintToPrinter(printer, page, false);
            }            

            this.Cursor = Cursors.Default;
            Crv.ReportSource = rptSJ;
            // Disposed only after ReportSource points at the new report, so the viewer never holds
            // a disposed document.
            rptShown.Dispose();
        }

        /// <summary>
        /// Controls and records each invoice print. A first print needs only a confirmation; once
        /// the service reports one or more earlier prints, the user must first pass
        /// DlgPermitAccess. After confirmation the print is logged, then the report is rebuilt with
        /// the new count and sent to the printer.
        /// </summary>
        private void PrintInvoice()
        {
            int printCount = 0;
            _saleSrv = new SaleService();
            // Count of earlier prints for this invoice, read before anything is logged.
            printCount = _saleSrv.InvoiceGetPrintCount(this.saleData.InvoiceId);
            _saleSrv = null;
            // A count of 0 skips the login. A count of 1 or more requires it, and failing it ends
            // the method with nothing logged.
            if (printCount >= 1)
            {
                var dlgAccess = new Utils.DlgPermitAccess() { ProsesName = "Silahkan login untuk melanjutkan cetak invoice !" };
                if (dlgAccess.ShowDialog() != DialogResult.OK)
                {
                    MessageBox.Show("Anda belum bisa mencetak invoice, silahkan login lagi !", "Pesan", 
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
                
                // Cancelling here also returns before the log entry is written.
                if (MessageBox.Show(String.Format("Invoice akan di cetak, anda Yakin ?"), "Konfirmasi", 
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    return;
                }

                var dataItem = new InvoicePrintLog()
                {
                    InvoiceId = saleData.InvoiceId,
                    PrintBy = SessionInfo.user.Id,
                    Remarks = "Cetak Invoice"
                };
                _saleSrv = new SaleService();
                // The log entry is written before the printer dialog opens, so it is recorded even
                // if that dialog is later cancelled. The returned value replaces printCount for
                // the label below.
                printCount = _saleSrv.InvoicePrintLogAdd(dataItem);
                _saleSrv = null;

                this.Cursor = Cursors.AppStarting;
                // As in PrintSuratJalan, the old report is kept so it can be disposed after the
                // swap.
                var rptShown = rptInv;
                rptInv = new Crv_InvoiceList();
                rptInv.SetDataSource(dtItems);
                rptInv.SetParameterValue("PRM_INVOICE_NO", saleData.SaleCode);
                rptInv.SetParameterValue("PRM_INVOICE_DATE", saleData.SaleDate);
                StringBuilder sbDetailPel = new StringBuilder();
                sbDetailPel.AppendLine(String.Format("Kepada : {0}", saleData.CustomerName));
                sbDetailPel.AppendLine(String.Format("{0}", saleData.CustomerAddress));
                rptInv.SetParameterValue("PRM_PELANGGAN", sbDetailPel.ToString());
                rptInv.SetParameterValue("PRM_PELANGGAN_UP", saleData.CustomerUP);
                sbDetailPel.Clear();
                sbDetailPel.AppendLine(String.Format("{0} ({1})", shipData.VehicleDesc, shipData.VehicleNopol));
                sbDetailPel.AppendLine(String.Format("Sopir:{0} hp:{1}", shipData.DriverName, shipData.DriverContactNo));
                rptInv.SetParameterValue("PRM_CATATAN", sbDetailPel.ToString());
                var subtotal = (saleData.TotalPrice - saleData.Discount);
                var terbilang = Utils.StringUtils.Terbilang(subtotal);
                rptInv.SetParameterValue("PRM_TERBILANG", terbilang);
                // For example, a returned count of 3 appends "( Cetakan ke-3 )" to the printed-by
                // line, while a count of 1 leaves it plain.
                if (printCount > 1)
                {
                    rptInv.SetParameterValue("PRM_PRINTED_BY", string.Format("{0}, {1} ( Cetakan ke-{2} )", SessionInfo.user.FullName, 
                        DateTime.Now.ToString("dddd, dd MMMM yyyy - HH:mm:ss", culture), printCount));
                }
                else
                {
                    rptInv.SetParameterValue("PRM_PRINTED_BY", string.Format("{0}, {1}", SessionInfo.user.FullName, 
                        DateTime.Now.ToString("dddd, dd MMMM yyyy - HH:mm:ss", culture)));
                }
                _accessSrv = new AccessService();
                var tbl = _accessSrv.GetHeaderReport();
                _accessSrv = null;
                rptInv.SetParameterValue("PRM_ALAMAT", tbl.Rows[0]["alamat"].ToString());
                sbDetailPel.Clear();
                sbDetailPel.AppendLine(String.Format("{0}", tbl.Rows[0]["bank_account_no"].ToString()));
                sbDetailPel.AppendLine(String.Format("{0}", tbl.Rows[0]["bank_account_owner"].ToString()));
                rptInv.SetParameterValue("PRM_BANK_ACCOUNT", sbDetailPel.ToString());
                rptInv.SetParameterValue("PRM_DISCOUNT", saleData.Discount);
                rptInv.SetParameterValue("PRM_SALESMAN", saleData.SalesmanName);
                rptInv.SetParameterValue("PRM_DUE_DATE", string.Format("{0} ( {1} hari )", saleData.DueDate, saleData.DueDays));

                var printer = new PrinterSettings();
                var page = new PageSettings();
                page.Margins.Bottom = 0;
                page.Margins.Left = 0;
                page.Margins.Right = 0;
                page.Margins.Top = 0;
                var pdPrint = new PrintDialog { PrinterSettings = printer };
                var papersize = new PaperSize("Letter", 850, 1100);
                if (pdPrint.ShowDialog() == DialogResult.OK)
                {
                    page.PaperSize = papersize;
                    rptInv.PrintToPrinter(printer, page, false);
                }
                this.Cursor = Cursors.Default;
                Crv.ReportSource = rptInv;
                rptShown.Dispose();
        }

        /// <summary>
        /// Routes on PrintType the same way Load does, so the printed document matches the preview
        /// type while PrintType is unchanged.
        /// </summary>
        private void btnCetak_Click(object sender, EventArgs e)
        {
            if (this.PrintType == "INVOICE")
            {
                this.PrintInvoice();
            }
            else
            {
                this.PrintSuratJalan();
            }
        }


    }
}
