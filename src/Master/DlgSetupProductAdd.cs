/*
 * A modal product form. The caller either sets IsNew or leaves it false and assigns product, then
 * shows the form. Load fills the type and unit lists, then either creates a blank ProductMaster or
 * copies the given one into the inputs. Simpan checks the code and name, writes every input back
 * into product and passes it to ProductService.ProductMasterAddUpdate; an empty-string result
 * counts as success and sets DialogResult to OK. Batal just closes the form.
 */
namespace ERPView.Master
{
    using ControlLibs.Utils;
    using ERPService.Entity;
    using ERPService.Service;
    using ERPView.Utils;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Adds a product (IsNew, with a product of its own) or edits product: code, name, type,
    /// unit, minimum stock and the three prices.
    /// </summary>
    public class DlgSetupProductAdd : Form
    {
        private ComboBox cmbTipe;
        private ComboBox cmbSatuan;
        private ToolStripButton tbBatal;
        private ToolStripButton tbSimpan;
        private ToolStrip toolStrip1;
        private TextBox txtKode;
        private TextBox txtNama;
        private NumericUpDown txtStokMin;
        private NumericUpDown txtHarga;
        private NumericUpDown txtHargaGrosir;
        private NumericUpDown txtHargaRetail;

        /// <summary>
        /// Read once, in Load: true starts from a new ProductMaster, while false requires product
        /// to be assigned before the form loads.
        /// </summary>
        public bool IsNew;
        /// <summary>
        /// Shared with the caller: on save the same instance is filled in, so the caller sees the
        /// edited values even when the service returns an error message.
        /// </summary>
        public ProductMaster product;

        public DlgSetupProductAdd()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Lays out the eight label/input pairs 30 pixels apart, with each label 3 pixels lower
        /// than its input so the text lines up. Row i=7 (txtHargaRetail) lands at y=250 inside the
        /// 285-high client area. Only txtNama (i=1) is 300 wide, and every NumericUpDown gets a
        /// Maximum of 999999999 with the default Minimum of 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip1 = new ToolStrip();
            this.tbSimpan = new ToolStripButton();
            this.tbBatal = new ToolStripButton();
            this.txtKode = new TextBox();
            this.txtNama = new TextBox();
            this.cmbTipe = new ComboBox();
            this.cmbSatuan = new ComboBox();
            this.txtStokMin = new NumericUpDown();
            this.txtHarga = new NumericUpDown();
            this.txtHargaGrosir = new NumericUpDown();
            this.txtHargaRetail = new NumericUpDown();
            this.toolStrip1.SuspendLayout();
            base.SuspendLayout();
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.tbSimpan, this.tbBatal });
            this.toolStrip1.Name = "toolStrip1";
            this.tbSimpan.Name = "tbSimpan";
            this.tbSimpan.Text = "Simpan";
            this.tbSimpan.Click += new EventHandler(this.tbSimpan_Click);
            this.tbBatal.Name = "tbBatal";
            this.tbBatal.Text = "Batal";
            this.tbBatal.Click += new EventHandler(this.tbBatal_Click);
            string[] labels = { "Kode :", "Nama Produk :", "Tipe :", "Satuan :", "Stock Min :", "H.Jual S.Agent :", "H.Jual Grosir :", "H.Jual Retail :" };
            Control[] inputs = { this.txtKode, this.txtNama, this.cmbTipe, this.cmbSatuan, this.txtStokMin, this.txtHarga, this.txtHargaGrosir, this.txtHargaRetail };
            for (int i = 0; i < inputs.Length; i++)
            {
                base.Controls.Add(new Label { AutoSize = true, Location = new Point(16, 43 + i * 30), Text = labels[i] });
                inputs[i].Location = new Point(130, 40 + i * 30);
                inputs[i].Size = new Size(i == 1 ? 300 : 160, 23);
                base.Controls.Add(inputs[i]);
                if (inputs[i] is NumericUpDown) ((NumericUpDown)inputs[i]).Maximum = 999999999;
            }
            this.txtKode.Name = "txtKode";
            this.txtKode.CharacterCasing = CharacterCasing.Upper;
            this.txtNama.Name = "txtNama";
            this.txtNama.CharacterCasing = CharacterCasing.Upper;
            this.cmbTipe.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTipe.Name = "cmbTipe";
            this.cmbSatuan.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSatuan.Name = "cmbSatuan";
            this.txtStokMin.Name = "txtStokMin";
            this.txtHarga.Name = "txtHarga";
            this.txtHargaGrosir.Name = "txtHargaGrosir";
            this.txtHargaRetail.Name = "txtHargaRetail";
            this.BackColor = Color.FromArgb(229, 229, 232);
            base.Controls.Add(this.toolStrip1);
            base.ClientSize = new Size(460, 285);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "DlgSetupProductAdd";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Produk";
            base.Load += new EventHandler(this.DlgSetupProductAdd_Load);
            this.toolStrip1.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void DlgSetupProductAdd_Load(object sender, EventArgs e)
        {
            ModUtils.SetToolBarMenuStyle(this.toolStrip1);
            this.tbSimpan.Image = MyResource.GetImageByName("save");
            this.tbBatal.Image = MyResource.GetImageByName("cancel");
            UIHelper.SetComboData(this.cmbTipe, "ms_product_type");
            this.cmbTipe.ValueMember = "product_type_code";
            this.cmbTipe.DisplayMember = "product_type_desc";
            UIHelper.SetComboData(this.cmbSatuan, "ms_uom");
            this.cmbSatuan.ValueMember = "uom_id";
            this.cmbSatuan.DisplayMember = "uom_name";
            if (this.IsNew)
            {
                this.product = new ProductMaster();
                return;
            }
            this.txtKode.Text = this.product.ProductCode;
            this.txtNama.Text = this.product.ProductName;
            // The lists must be bound and ValueMember set above before SelectedValue can find the
            // stored codes.
            this.cmbTipe.SelectedValue = this.product.ProductTypeCode;
            this.cmbSatuan.SelectedValue = this.product.UomId;
            // Setting Value outside 0..999999999 throws, so stored stock and prices must lie in
            // that range.
            this.txtStokMin.Value = this.product.StokMin;
            this.txtHarga.Value = this.product.Price;
            this.txtHargaGrosir.Value = this.product.PriceGrosir;
            this.txtHargaRetail.Value = this.product.PriceRetail;
        }

        private void tbBatal_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void tbSimpan_Click(object sender, EventArgs e)
        {
            string str = string.Empty;
            // The code is checked before the name, so only the first empty field is reported.
            if (this.txtKode.Text.Trim() == string.Empty) str = "Kode produk masih kosong !";
            else if (this.txtNama.Text.Trim() == string.Empty) str = "Nama produk masih kosong !";
            if (str != string.Empty)
            {
                MessageBox.Show(str, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            this.product.ProductCode = this.txtKode.Text.Trim();
            this.product.ProductName = this.txtNama.Text.Trim();
            this.product.ProductTypeCode = this.cmbTipe.SelectedValue.ToString();
            this.product.UomId = ModUtils.GetFieldForInt(this.cmbSatuan.SelectedValue);
            this.product.StokMin = (int)this.txtStokMin.Value;
            this.product.Price = this.txtHarga.Value;
            this.product.PriceGrosir = this.txtHargaGrosir.Value;
            this.product.PriceRetail = this.txtHargaRetail.Value;
            // Every field of product is assigned before this call, so the object holds the form's
            // values whatever the service answers.
            str = new ProductService().ProductMasterAddUpdate(this.product);
            if (str == string.Empty)
            {
                MessageBox.Show("Data berhasil disimpan", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                base.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(str, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
