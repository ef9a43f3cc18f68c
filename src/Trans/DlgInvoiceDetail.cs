/*
 * Shows one sale invoice with a header, a totals summary and three tab pages (items, returns,
 * payments), each hosted as a user control. On load, LoadHeaderInfo fetches the saved invoice and
 * sale info by saleData.SaleId, writes the fresh values back into saleData and fills the header
 * boxes and the totals label. The tab controls are then given the same invoice object and the
 * form, and the return and payment tabs also get acl. The discount, salesman, customer and
 * due-date edits ask for a value, confirm it, send a small entity to SaleService, treat a
 * non-empty returned string as an error, and call LoadHeaderInfo on success.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using ERPService.Utils;
using ERPView.Utils;
using ControlLibs.Utils;

namespace ERPView.Trans
{
    public partial class DlgInvoiceDetail : Form
    {
        /// <summary>
        /// Must be set by the caller before the form loads, because LoadHeaderInfo reads its
        /// SaleId; the same object is updated in place with discount, totals, customer, salesman
        /// and due values.
        /// </summary>
        public ERPService.Entity.SaleMaster saleData;
        /// <summary>
        /// Passed on to the return and payment tabs only; the items tab does not receive it.
        /// </summary>
        public ERPService.Entity.AccessControl acl;

        /// <summary>
        /// Created fresh for each call and set back to null right after, so no service instance
        /// outlives a single operation.
        /// </summary>
        private ERPService.Service.SaleService _saleSrv;        
        /// <summary>
        /// Replaced on every LoadHeaderInfo call, so after an edit it holds the invoice as saved,
        /// not as first opened.
        /// </summary>
        private ERPService.Entity.Invoice invData;
        /// <summary>
        /// Created with the form, so the controls already exist when LoadHeaderInfo assigns invData
        /// to them before Load has added them to the tabs.
        /// </summary>
        private ucxInvItems pgInvItems = new ucxInvItems();
        private UcxInvRetur pgInvRetur = new UcxInvRetur();
        private ucxInvPayment pgInvPayment = new ucxInvPayment();

        private ERPService.Service.CustomerService _custSrv;

        public DlgInvoiceDetail()
        {
            InitializeComponent();
        }

        /// <summary>
        /// LoadHeaderInfo must run first: it sets invData, which each tab control then receives.
        /// </summary>
        private void DlgInvoiceDetail_Load(object sender, EventArgs e)
        {
            LoadHeaderInfo();
            //Tab 1
            pgInvItems.invData = invData;
            pageItems.Controls.Add(pgInvItems);
            pgInvItems.Dock = DockStyle.Fill;
            pgInvItems.parentForm = this;

            //tab 2
            pgInvRetur.invData = invData;
            pageReturSale.Controls.Add(pgInvRetur);
            pgInvRetur.Dock = DockStyle.Fill;
            pgInvRetur.parentForm = this;
            pgInvRetur.acl = this.acl;

            //tab 3
            pgInvPayment.invData = invData;
            pagePayment.Controls.Add(pgInvPayment);
            pgInvPayment.Dock = DockStyle.Fill;
            pgInvPayment.parentForm = this;
            pgInvPayment.acl = this.acl;
        }

        public void LoadHeaderInfo()
        {
            _saleSrv = new ERPService.Service.SaleService();
            // Takes the first row of the sale info; an empty result throws here before any field
            // is filled.
            invData = _saleSrv.InvoiceDataBySaleId(saleData.SaleId);
            DataRow info = _saleSrv.SaleInfoBySaleId(saleData.SaleId).Rows[0];
            _saleSrv = null;
            // The print and the tabs use the invoice as it is saved now, not the row of the list.
            pgInvItems.invData = pgInvRetur.invData = pgInvPayment.invData = invData;
            // Copying the server values into saleData matters because the print button passes
            // saleData to the report.
            saleData.Discount = invData.Discount;
            saleData.TotalPrice = invData.TotalPrice;
            saleData.CustomerName = info["customer_name"].ToString();
            saleData.CustomerAddress = info["customer_address"].ToString();
            saleData.CustomerUP = info["customer_up"].ToString();
            saleData.SalesmanName = info["salesman_name"].ToString();
            saleData.DueDate = info["due_date"].ToString();
            saleData.DueDays = ControlLibs.Utils.ModUtils.GetFieldForInt(info["due_days"]);

            txtInvoiceNo.Text = saleData.SaleCode;
            txtCustomerData.Text = saleData.CustomerName;
            txtInvoiceDate.Text = saleData.SaleDate;
            // The due date text comes from invData, while the day count below is derived from the
            // two timestamps.
            txtDueDate.Text = invData.DueDate;

            DateTime d, d2;
            TimeSpan d3;
            // .Value assumes the conversion returned a date; the difference uses .Date on both, so
            // times of day are ignored.
            d = ControlLibs.Utils.ModUtils.ConvertUnixTimeStamp(invData.SaleDateTs.ToString()).Value;
            d2 = ControlLibs.Utils.ModUtils.ConvertUnixTimeStamp(invData.DueDateTs.ToString()).Value;
            d3 = d2.Date - d.Date;

            // Example: a sale on day 1 at 23:00 and a due date on day 31 at 01:00 give 30 days;
            // without .Date the span would be 29 days 2 hours and Days would return 29.
            int days = d3.Days;

            txtJmlHariDueDate.Text = days.ToString();

            // The customer box gets the customer name and contact person on one line and the
            // address on the next.
            StringBuilder s = new StringBuilder();
            s.AppendLine(String.Format("{0} / UP: {1}", invData.custData.Name, invData.custData.PersonName));
            s.AppendLine(String.Format("{0}", invData.custData.Address));
            txtCustomerData.Text = s.ToString();

            s.Clear();
            // Every amount uses the "#,##0" format with no decimals, so 1234567.4 shows as
            // 1,234,567 under a culture that groups with commas. All lines go through AppendText
            // with the same arguments and fixed-width captions; the label uses the monospaced
            // Courier New font, so the columns line up.
            s.AppendLine(String.Format("Total Penjualan : Rp {0}", ERPView.Utils.StringUtils.AppendText(invData.TotalPrice.ToString("#,##0"), 13, 1, ERPView.Utils.StringUtils.AlignText.RIGHT)));
            s.AppendLine(String.Format("Discount        : Rp {0}", ERPView.Utils.StringUtils.AppendText(invData.Discount.ToString("#,##0"), 13, 1, ERPView.Utils.StringUtils.AlignText.RIGHT)));
            s.AppendLine(String.Format("Total Retur     : Rp {0}", ERPView.Utils.StringUtils.AppendText(invData.TotalRetur.ToString("#,##0"), 13, 1, ERPView.Utils.StringUtils.AlignText.RIGHT)));
            s.AppendLine(String.Format("---------------------------------------"));
            s.AppendLine(String.Format("Tagihan         : Rp {0}", ERPView.Utils.StringUtils.AppendText(invData.ChargeAmount.ToString("#,##0"), 13, 1, ERPView.Utils.StringUtils.AlignText.RIGHT)));
            s.AppendLine(String.Format("Telah Di Bayar  : Rp {0}", ERPView.Utils.StringUtils.AppendText(invData.PaidAmount.ToString("#,##0"), 13, 1, ERPView.Utils.StringUtils.AlignText.RIGHT)));
            s.AppendLine(String.Format("Sisa Tagihan    : Rp {0}", ERPView.Utils.StringUtils.AppendText(invData.InvoiceBalance.ToString("#,##0"), 13, 1, ERPView.Utils.StringUtils.AlignText.RIGHT)));

            lblTotalAmount.Text = s.ToString();


            txtSalesman.Text = saleData.SalesmanName;
        }

        /// <summary>
        /// The report gets saleData as refreshed by LoadHeaderInfo, plus line items and shipment
        /// fetched at click time.
        /// </summary>
        private void btnCetakInvoice_Click(object sender, EventArgs e)
        {
            RptInvoiceSalePrint r = new RptInvoiceSalePrint();

            r.PrintType = "INVOICE";
            r.saleData = saleData;
            _saleSrv = new ERPService.Service.SaleService();
            DataTable d = _saleSrv.SaleDetailById(saleData.SaleId);
            ERPService.Entity.Shipment ship = _saleSrv.ShipmentDetailBySaleId(saleData.SaleId);
            _saleSrv = null;
            r.shipData = ship;
            r.dtItems = d;
            r.ShowDialog();
            // ShowDialog is modal, so the report's rptInv object and then the form itself are
            // disposed only after the user closes it.
            r.rptInv.Dispose();
            r.rptInv = null;
            r.Dispose();
            r = null;
        }

        private void btnDiscountRev_Click(object sender, EventArgs e)
        {
            string r = string.Empty;

            // InputBox returns an empty string when the user cancels, so cancelling is caught by
            // the blank check below.
            r = Microsoft.VisualBasic.Interaction.InputBox("Masukkan nilai discount yang baru !",
                   "Revisi Discount", "", -1, -1);

            if (r.Trim() == string.Empty)
            {
                MessageBox.Show("Nilai discount harus diisi !", "Pesan",
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // A zero discount passes; only values below zero are rejected.
            if (ControlLibs.Utils.ModUtils.GetFieldForNum(r) < 0)
            {
                MessageBox.Show("Nilai discount harus >= 0 !", "Pesan",
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (MessageBox.Show(String.Format("Nilai discount akan di revisi, anda Yakin ?"), "Konfirmasi", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                return;
            }

            decimal newDiscount = ControlLibs.Utils.ModUtils.GetFieldForNum(r);
            // Only the invoice id, the new discount and the current user's id are sent.
            ERPService.Entity.Invoice inv = new ERPService.Entity.Invoice();
            inv.InvoiceId = invData.InvoiceId;
            inv.Discount = newDiscount;
            inv.CreateBy = SessionInfo.user.Id;

            this.Cursor = Cursors.AppStarting;
            _saleSrv = new ERPService.Service.SaleService();
            string resInfo = _saleSrv.InvoiceDiscountChange(inv);
            _saleSrv = null;
            this.Cursor = Cursors.Default;

            // An empty reply from the service means success; any other text is the error to show.
            if (resInfo.Trim() != string.Empty)
            {
                MessageBox.Show(resInfo, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Reloading refreshes saleData, invData and the totals label, so the screen and a
            // later print show the invoice as saved.
            LoadHeaderInfo();
            MessageBox.Show(String.Format("Nilai discount berhasil di revisi"), "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

        }

        /// <summary>
        /// Lets the user pick a salesman from a lookup list and, after confirmation, saves it on
        /// this invoice by invoice id.
        /// </summary>
        private void lblSalesman_Click(object sender, EventArgs e)
        {
            DlgLookUp _lkup = new DlgLookUp();
            _custSrv = new ERPService.Service.CustomerService();
            _lkup.dt = _custSrv.SalesmanList();
            _custSrv = null;

            // Each row gives a data column, a caption and a number; salesman_code has 0 in the
            // last place.
            object[,] dCol = {
	        {"salesman_code", "Id", 0},
	 	    {"salesman_name", "Nama Sales",130},
		    {"no_hp","Telp",120},
		    {"address","Alamat",150}
	        };

            _lkup.Fields = new string[] { "salesman_name", "address" };
            _lkup.KeyField = "salesman_id";
            _lkup.FidArray = dCol;
            _lkup.Width = 430;
            if (_lkup.ShowDialog() == DialogResult.OK) 
            {
                /* Update Salesman */
                if (MessageBox.Show(String.Format("Salesman akan diubah ke : '{0}' , Anda yakin ?",
                    _lkup.ReturnRow["salesman_name"].ToString()), "Konfirmasi",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    // Disposed here because the early return skips the Dispose at the end of the
                    // method.
                    _lkup.Dispose();
                    return;
                }

                ERPService.Entity.SaleMaster s = new ERPService.Entity.SaleMaster();
                s.SalesmanId = ControlLibs.Utils.ModUtils.GetFieldForInt(_lkup.ReturnRow["salesman_id"]);
                // The salesman change is keyed by the invoice id alone, while the customer change
                // below is keyed by the sale id.
                s.InvoiceId = invData.InvoiceId;

                this.Cursor = Cursors.AppStarting;
                _saleSrv = new ERPService.Service.SaleService();
                string resInfo = _saleSrv.InvoiceSalesmanChange(s);
                _saleSrv = null;
                this.Cursor = Cursors.Default;

                if (resInfo.Trim() != string.Empty)
                {
                    MessageBox.Show(resInfo, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    _lkup.Dispose();
                    return;
                }

                MessageBox.Show("Data salesman berhasil diupdate", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                LoadHeaderInfo();
            }

            _lkup.Dispose();
            _lkup = null;
        }

        /// <summary>
        /// Same lookup-confirm-save flow as the salesman label, sending the chosen customer_id with
        /// the "CUSTOMER" mode to InvoiceHeaderChange.
        /// </summary>
        private void lblCustomer_Click(object sender, EventArgs e)
        {
            DlgLookUp _lkup = new DlgLookUp();
            _custSrv = new ERPService.Service.CustomerService();
            _lkup.dt = _custSrv.CustomerList();
            _custSrv = null;

            object[,] dCol = {
	        {"customer_id", "Id", 0},
	 	    {"customer_name", "Nama Sales",200},
		    {"address","Alamat",250},
	        {"no_telp","Telp",150}
	        };

            _lkup.Fields = new string[] { "customer_name", "address"};
            _lkup.KeyField = "customer_id";
            _lkup.FidArray = dCol;
            _lkup.Width = 610;
            if (_lkup.ShowDialog() == DialogResult.OK)
            {
                /* Update Customer */
                if (MessageBox.Show(String.Format("Customer akan diubah ke : '{0}' , Anda yakin ?",
                    _lkup.ReturnRow["customer_name"].ToString()), "Konfirmasi",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    _lkup.Dispose();
                    return;
                }

                this.Cursor = Cursors.AppStarting;

                ERPService.Entity.SaleMaster s = new ERPService.Entity.SaleMaster();
                // The customer change is identified by SaleId from saleData, not by the invoice
                // id.
                s.SaleId = saleData.SaleId;
                s.CustomerId = ControlLibs.Utils.ModUtils.GetFieldForInt(_lkup.ReturnRow["customer_id"]);

                _saleSrv = new ERPService.Service.SaleService();
                string resInfo = _saleSrv.InvoiceHeaderChange(s, "CUSTOMER");
                _saleSrv = null;

                this.Cursor = Cursors.Default;

                if (resInfo.Trim() != string.Empty)
                {
                    MessageBox.Show(resInfo, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    _lkup.Dispose();
                    return;
                }

                MessageBox.Show("Data customer berhasil diupdate", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                LoadHeaderInfo();
            }

            _lkup.Dispose();
            _lkup = null;
        }

        /// <summary>
        /// Asks for the number of days from the invoice date to the due date and saves it with the
        /// "DUE_DATE" mode.
        /// </summary>
        private void lblDueDate_Click(object sender, EventArgs e)
        {
            string r = string.Empty;

            r = Microsoft.VisualBasic.Interaction.InputBox("Masukkan jatuh tempo N hari dari tgl invoice !",
                   "Revisi Tgl Jatuh Tempo", "", -1, -1);

            // Only a count that converts to a positive integer goes on; zero or less is rejected
            // before any confirmation.
            if (ControlLibs.Utils.ModUtils.GetFieldForInt(r) <= 0)
            {
                MessageBox.Show("Nilai tidak valid !", "Pesan",
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (MessageBox.Show(String.Format("Tgl Jatuh tempo akan di ubah, Anda yakin ?"), "Konfirmasi", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                return;
            }

            this.Cursor = Cursors.AppStarting;

            ERPService.Entity.SaleMaster s = new ERPService.Entity.SaleMaster();
            // The invoice id comes from saleData here, while the discount and salesman edits take
            // it from invData.
            s.InvoiceId = saleData.InvoiceId;
            s.DueDays = ControlLibs.Utils.ModUtils.GetFieldForInt(r);

            _saleSrv = new ERPService.Service.SaleService();
            string resInfo = _saleSrv.InvoiceHeaderChange(s, "DUE_DATE");
            _saleSrv = null;

            this.Cursor = Cursors.Default;

            if (resInfo.Trim() != string.Empty)
            {
                MessageBox.Show(resInfo, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            MessageBox.Show("Tgl jatuh tempo berhasil diupdate", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // Reloading refreshes the due-date box and recomputes the day count from the saved
            // timestamps.
            LoadHeaderInfo();
        }
    }
}
