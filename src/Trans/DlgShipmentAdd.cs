/*
 * Shows and edits the shipment (surat jalan) of one sale. The caller must set saleData, viewType
 * and acl before showing the dialog, because Load reads all three. Load fetches any stored
 * shipment through SaleService and fills the fields. Simpan checks the input and saves it, and
 * Cetak opens the printable surat jalan only once a shipment exists. The saved flag carries that
 * fact between the handlers and decides the DialogResult that Tutup returns.
 */
namespace ERPView.Trans
{
    using ControlLibs.Utils;
    using ERPService.Entity;
    using ERPService.Service;
    using ERPService.Utils;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The shipment of a sale (saleData): date, vehicle, number plate, driver and the driver's
    /// phone. Simpan (viewType "SHIPMENT") saves it; Cetak opens the surat jalan (acl.AllowPrint).
    /// OK when a shipment was saved.
    /// </summary>
    public class DlgShipmentAdd : Form
    {
        private DateTimePicker dtpShipment;
        private ToolStripButton tbCetak;
        private ToolStripButton tbSimpan;
        private ToolStripButton tbTutup;
        private ToolStrip toolStrip1;
        private TextBox txtDriver;
        private TextBox txtDriverHp;
        private TextBox txtNopol;
        private TextBox txtVehicle;

        public AccessControl acl;
        public string viewType;
        public SaleMaster saleData;
        /// <summary>
        /// Becomes true when Load finds a stored shipment date or when Simpan succeeds. It gates
        /// Cetak and makes Tutup return OK.
        /// </summary>
        private bool saved;

        public DlgShipmentAdd()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.toolStrip1 = new ToolStrip();
            this.tbSimpan = new ToolStripButton();
            this.tbCetak = new ToolStripButton();
            this.tbTutup = new ToolStripButton();
            this.dtpShipment = new DateTimePicker();
            this.txtVehicle = new TextBox();
            this.txtNopol = new TextBox();
            this.txtDriver = new TextBox();
            this.txtDriverHp = new TextBox();
            this.toolStrip1.SuspendLayout();
            base.SuspendLayout();
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.tbSimpan, this.tbCetak, this.tbTutup });
            this.toolStrip1.Name = "toolStrip1";
            this.tbSimpan.Name = "tbSimpan";
            this.tbSimpan.Text = "Simpan";
            this.tbSimpan.Click += new EventHandler(this.tbSimpan_Click);
            this.tbCetak.Name = "tbCetak";
            this.tbCetak.Text = "Cetak";
            this.tbCetak.Click += new EventHandler(this.tbCetak_Click);
            this.tbTutup.Name = "tbTutup";
            this.tbTutup.Text = "Tutup";
            this.tbTutup.Click += new EventHandler(this.tbTutup_Click);
            string[] labels = { "Tgl Kirim :", "Kendaraan :", "No Polisi :", "Sopir :", "HP Sopir :" };
            Control[] inputs = { this.dtpShipment, this.txtVehicle, this.txtNopol, this.txtDriver, this.txtDriverHp };
            for (int i = 0; i < inputs.Length; i++)
            {
                base.Controls.Add(new Label { AutoSize = true, Location = new Point(16, 43 + i * 30), Text = labels[i] });
                inputs[i].Location = new Point(120, 40 + i * 30);
                inputs[i].Size = new Size(240, 23);
                base.Controls.Add(inputs[i]);
            }
            this.dtpShipment.CustomFormat = "dd/MM/yyyy";
            this.dtpShipment.Format = DateTimePickerFormat.Custom;
            this.dtpShipment.Name = "dtpShipment";
            this.txtVehicle.Name = "txtVehicle";
            this.txtNopol.CharacterCasing = CharacterCasing.Upper;
            this.txtNopol.Name = "txtNopol";
            this.txtDriver.Name = "txtDriver";
            this.txtDriverHp.Name = "txtDriverHp";
            this.BackColor = Color.FromArgb(229, 229, 232);
            base.ClientSize = new Size(380, 200);
            base.Controls.Add(this.toolStrip1);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "DlgShipmentAdd";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Surat Jalan";
            base.Load += new EventHandler(this.DlgShipmentAdd_Load);
            this.toolStrip1.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void DlgShipmentAdd_Load(object sender, EventArgs e)
        {
            ModUtils.SetToolBarMenuStyle(this.toolStrip1);
            this.tbSimpan.Image = MyResource.GetImageByName("save");
            this.tbCetak.Image = MyResource.GetImageByName("shipment");
            this.tbTutup.Image = MyResource.GetImageByName("cancel");
            this.Text = "Surat Jalan : " + this.saleData.SaleCode;
            // Simpan is enabled only when viewType equals "SHIPMENT". Any other value, null
            // included, leaves the dialog able only to view and print.
            this.tbSimpan.Enabled = this.viewType == "SHIPMENT";
            this.tbCetak.Enabled = this.acl.AllowPrint;
            Shipment s = new SaleService().ShipmentDetailBySaleId(this.saleData.SaleId);
            // An empty ShipmentDate marks a sale with no shipment yet. In that case the picker
            // keeps its default value, which is the current date.
            this.saved = s.ShipmentDate != string.Empty;
            // Dates travel as dd/MM/yyyy text, so parsing must use that exact format. A stored
            // value in any other format throws a FormatException here.
            if (this.saved) this.dtpShipment.Value = DateTime.ParseExact(s.ShipmentDate, "dd/MM/yyyy", null);
            this.txtVehicle.Text = s.VehicleDesc;
            this.txtNopol.Text = s.VehicleNopol;
            this.txtDriver.Text = s.DriverName;
            this.txtDriverHp.Text = s.DriverContactNo;
        }

        private void tbSimpan_Click(object sender, EventArgs e)
        {
            // Both values are trimmed, so whitespace alone counts as empty. The vehicle and the
            // phone number may be left blank.
            if (this.txtDriver.Text.Trim() == string.Empty || this.txtNopol.Text.Trim() == string.Empty)
            {
                MessageBox.Show("No polisi dan sopir harus diisi !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The date is written in the same dd/MM/yyyy format that Load parses. The creating
            // user comes from the session.
            Shipment s = new Shipment
            {
                SaleId = this.saleData.SaleId, ShipmentDate = this.dtpShipment.Value.ToString("dd/MM/yyyy"), VehicleDesc = this.txtVehicle.Text.Trim(),
                VehicleNopol = this.txtNopol.Text.Trim(), DriverName = this.txtDriver.Text.Trim(), DriverContactNo = this.txtDriverHp.Text.Trim(), CreateBy = SessionInfo.user.Id
            };
            // An empty string means success. Any other text is an error message, and on failure
            // saved keeps its previous value.
            string str = new SaleService().ShipmentSave(s);
            if (str != string.Empty)
            {
                MessageBox.Show(str, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.saved = true;
            MessageBox.Show("Data pengiriman berhasil disimpan", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void tbCetak_Click(object sender, EventArgs e)
        {
            if (!this.saved)
            {
                MessageBox.Show("Simpan data pengiriman terlebih dahulu !", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            SaleService srv = new SaleService();
            RptInvoiceSalePrint r = new RptInvoiceSalePrint();
            r.PrintType = "SHIPMENT";
            r.saleData = this.saleData;
            // Reads the shipment back from the service, so the print shows what was stored rather
            // than unsaved edits in the fields.
            r.shipData = srv.ShipmentDetailBySaleId(this.saleData.SaleId);
            r.dtItems = srv.SaleDetailById(this.saleData.SaleId);
            r.ShowDialog();
            // Disposes the report document held in rptSJ before disposing the form itself.
            r.rptSJ.Dispose();
            r.Dispose();
        }

        private void tbTutup_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog. OK tells the caller that a shipment
            // exists, even if it was stored before the dialog opened.
            base.DialogResult = this.saved ? DialogResult.OK : DialogResult.Cancel;
        }
    }
}
