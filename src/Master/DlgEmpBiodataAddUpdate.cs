/*
 * A Windows Forms dialog that captures or edits a student's biodata on two tabs: a Personal tab of
 * plain controls and a physical-data tab hosted by a ucEmpFisik control. On Load it styles the
 * toolbar, binds the combo boxes to views and builds the physical page. If emp carries a nonzero
 * EmpId, it then reloads that record from EmpSetupDataService and copies it into the controls.
 * Lookup buttons open DlgLookUp over catalog views and keep the chosen id in a text box's Tag and
 * its description in Text. Save validates, copies the controls back into emp, sends it through
 * EmployeeDataDasarSaveUpdate, then writes the photo with a separate SQL update only when that
 * save returned no error.
 */
using ControlLibs.Utils;
using ERPService.Entity;
using ERPService.Service;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ModUtils = ControlLibs.Utils.ModUtils;
using MyResource = ControlLibs.Utils.MyResource;
using ERPView.Utils;

namespace ERPView.Master
{
    public class DlgEmpBiodataAddUpdate : Form
    {
		#region Class Variables
		private IContainer components;
		private Panel pnMain;
		private ToolStrip toolButton;
		private ToolStripButton tbSave;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton tbCancel;
		private TabControl tabBiodata;
		private TabPage tabPerson;
		private TextBox txtNamaLengkap;
		private Label label1;
		private Button btnLookStatusNikah;
		private TextBox txtNamaLengkapJPN;
		private Label label2;
		private Label label3;
		private ComboBox cmbGender;
		private Label label4;
		private DateTimePicker dtpTglLahir;
		private TextBox txtTempatLahir;
		private Label label5;
		private TextBox txtTempatLahirJPN;
		private Label label6;
		private TextBox txtStatusNikah;
		private Label label7;
		private TextBox txtAgama;
		private Label label8;
		private Button btnLookAgama;
		private TextBox txtAsalLPK;
		private Label label9;
		private Button btnLookLPK;
		private Label label10;
		private ComboBox cmbStatusSiswa;
		private TextBox txtAlamatLengkap;
		private Label label11;
		private TextBox txtNoHP;
		private Label label12;
		private TextBox txtJmlKeluarga;
		private Label label13;
		private TextBox txtHobiKategoriJPN;
		private Label label14;
		private TextBox txtHobiJenisJPN;
		private Label label15;
		private TextBox txtPddkAkhir;
		private Label label16;
		private Button btnLookPddkAkhir;
		private Label label17;
		private ComboBox cmbPengalamanKerja;
		private Label label18;
		private ComboBox cmbPernahKeluarNegeri;
		private TextBox txtCountKeluarNegeri;
		private Label label19;
		private TextBox txtNoPassport;
		private Label label20;
		private TextBox txtSkill;
		private Label llbSkill;
		private TabPage tabFisik;

		/// <summary>
		/// Public so a caller can preset it before showing the dialog. Null or an EmpId of 0 means
		/// a new record; for an edit it is replaced by the freshly loaded record, and after saving
		/// it holds what was sent.
		/// </summary>
		public EmpPerson emp;
		/// <summary>
		/// These three service fields are created just before each call and set back to null right
		/// after it, so they carry no state between calls.
		/// </summary>
		private EmpKatalogService ktgSrv;
		private AccessService accSrv;
		private EmpSetupDataService setupSrv;

		/// <summary>
		/// Created only in the Load handler; validateForm and PopulateObject call into it, so they
		/// rely on Load having run.
		/// </summary>
		private ucEmpFisik pageFisik;
		#endregion

		#region Initialization
		/// <summary>
		/// Clean Up
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Designer layout. The Tag strings "PERSON" and "SUMMARY" set on the two tab pages drive
		/// the switch in tabBiodata_SelectedIndexChanged. The toolbar images set here are replaced
		/// in Load.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgEmpBiodataAddUpdate));
			this.pnMain = new System.Windows.Forms.Panel();
			this.tabBiodata = new System.Windows.Forms.TabControl();
			this.tabPerson = new System.Windows.Forms.TabPage();
			this.txtNoPassport = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.txtCountKeluarNegeri = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.cmbPernahKeluarNegeri = new System.Windows.Forms.ComboBox();
			this.label17 = new System.Windows.Forms.Label();
			this.cmbPengalamanKerja = new System.Windows.Forms.ComboBox();
			this.txtPddkAkhir = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.btnLookPddkAkhir = new System.Windows.Forms.Button();
			this.txtHobiJenisJPN = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.txtHobiKategoriJPN = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.txtJmlKeluarga = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.txtNoHP = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.txtAlamatLengkap = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.cmbStatusSiswa = new System.Windows.Forms.ComboBox();
			this.txtAsalLPK = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.btnLookLPK = new System.Windows.Forms.Button();
			this.txtAgama = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.btnLookAgama = new System.Windows.Forms.Button();
			this.txtStatusNikah = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtTempatLahirJPN = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtTempatLahir = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.dtpTglLahir = new System.Windows.Forms.DateTimePicker();
			this.label3 = new System.Windows.Forms.Label();
			this.cmbGender = new System.Windows.Forms.ComboBox();
			this.txtNamaLengkapJPN = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtNamaLengkap = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnLookStatusNikah = new System.Windows.Forms.Button();
			this.tabFisik = new System.Windows.Forms.TabPage();
			this.toolButton = new System.Windows.Forms.ToolStrip();
			this.tbSave = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tbCancel = new System.Windows.Forms.ToolStripButton();
			this.txtSkill = new System.Windows.Forms.TextBox();
			this.llbSkill = new System.Windows.Forms.Label();
			this.pnMain.SuspendLayout();
			this.tabBiodata.SuspendLayout();
			this.tabPerson.SuspendLayout();
			this.toolButton.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnMain
			// 
			this.pnMain.Controls.Add(this.tabBiodata);
			this.pnMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnMain.Location = new System.Drawing.Point(0, 38);
			this.pnMain.Name = "pnMain";
			this.pnMain.Padding = new System.Windows.Forms.Padding(3);
			this.pnMain.Size = new System.Drawing.Size(828, 392);
			this.pnMain.TabIndex = 0;
			// 
			// tabBiodata
			// 
			this.tabBiodata.Controls.Add(this.tabPerson);
			this.tabBiodata.Controls.Add(this.tabFisik);
			this.tabBiodata.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabBiodata.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tabBiodata.Location = new System.Drawing.Point(3, 3);
			this.tabBiodata.Name = "tabBiodata";
			this.tabBiodata.SelectedIndex = 0;
			this.tabBiodata.Size = new System.Drawing.Size(822, 386);
			this.tabBiodata.TabIndex = 0;
			this.tabBiodata.SelectedIndexChanged += new System.EventHandler(this.tabBiodata_SelectedIndexChanged);
			// 
			// tabPerson
			// 
			this.tabPerson.BackColor = System.Drawing.SystemColors.Info;
			this.tabPerson.Controls.Add(this.txtSkill);
			this.tabPerson.Controls.Add(this.llbSkill);
			this.tabPerson.Controls.Add(this.txtNoPassport);
			this.tabPerson.Controls.Add(this.label20);
			this.tabPerson.Controls.Add(this.txtCountKeluarNegeri);
			this.tabPerson.Controls.Add(this.label19);
			this.tabPerson.Controls.Add(this.label18);
			this.tabPerson.Controls.Add(this.cmbPernahKeluarNegeri);
			this.tabPerson.Controls.Add(this.label17);
			this.tabPerson.Controls.Add(this.cmbPengalamanKerja);
			this.tabPerson.Controls.Add(this.txtPddkAkhir);
			this.tabPerson.Controls.Add(this.label16);
			this.tabPerson.Controls.Add(this.btnLookPddkAkhir);
			this.tabPerson.Controls.Add(this.txtHobiJenisJPN);
			this.tabPerson.Controls.Add(this.label15);
			this.tabPerson.Controls.Add(this.txtHobiKategoriJPN);
			this.tabPerson.Controls.Add(this.label14);
			this.tabPerson.Controls.Add(this.txtJmlKeluarga);
			this.tabPerson.Controls.Add(this.label13);
			this.tabPerson.Controls.Add(this.txtNoHP);
			this.tabPerson.Controls.Add(this.label12);
			this.tabPerson.Controls.Add(this.txtAlamatLengkap);
			this.tabPerson.Controls.Add(this.label11);
			this.tabPerson.Controls.Add(this.label10);
			this.tabPerson.Controls.Add(this.cmbStatusSiswa);
			this.tabPerson.Controls.Add(this.txtAsalLPK);
			this.tabPerson.Controls.Add(this.label9);
			this.tabPerson.Controls.Add(this.btnLookLPK);
			this.tabPerson.Controls.Add(this.txtAgama);
			this.tabPerson.Controls.Add(this.label8);
			this.tabPerson.Controls.Add(this.btnLookAgama);
			this.tabPerson.Controls.Add(this.txtStatusNikah);
			this.tabPerson.Controls.Add(this.label7);
			this.tabPerson.Controls.Add(this.txtTempatLahirJPN);
			this.tabPerson.Controls.Add(this.label6);
			this.tabPerson.Controls.Add(this.txtTempatLahir);
			this.tabPerson.Controls.Add(this.label5);
			this.tabPerson.Controls.Add(this.label4);
			this.tabPerson.Controls.Add(this.dtpTglLahir);
			this.tabPerson.Controls.Add(this.label3);
			this.tabPerson.Controls.Add(this.cmbGender);
			this.tabPerson.Controls.Add(this.txtNamaLengkapJPN);
			this.tabPerson.Controls.Add(this.label2);
			this.tabPerson.Controls.Add(this.txtNamaLengkap);
			this.tabPerson.Controls.Add(this.label1);
			this.tabPerson.Controls.Add(this.btnLookStatusNikah);
			this.tabPerson.Location = new System.Drawing.Point(4, 24);
			this.tabPerson.Name = "tabPerson";
			this.tabPerson.Padding = new System.Windows.Forms.Padding(3);
			this.tabPerson.Size = new System.Drawing.Size(814, 358);
			this.tabPerson.TabIndex = 0;
			this.tabPerson.Tag = "PERSON";
			this.tabPerson.Text = "Personal";
			// 
			// txtNoPassport
			// 
			this.txtNoPassport.Location = new System.Drawing.Point(409, 315);
			this.txtNoPassport.Name = "txtNoPassport";
			this.txtNoPassport.Size = new System.Drawing.Size(163, 23);
			this.txtNoPassport.TabIndex = 19;
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(406, 297);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(77, 15);
			this.label20.TabIndex = 42;
			this.label20.Text = "No Passport :";
			// 
			// txtCountKeluarNegeri
			// 
			this.txtCountKeluarNegeri.Location = new System.Drawing.Point(267, 315);
			this.txtCountKeluarNegeri.Name = "txtCountKeluarNegeri";
			this.txtCountKeluarNegeri.Size = new System.Drawing.Size(134, 23);
			this.txtCountKeluarNegeri.TabIndex = 18;
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(264, 297);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(137, 15);
			this.label19.TabIndex = 40;
			this.label19.Text = "Berapa kali (luar negeri) :";
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(134, 297);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(124, 15);
			this.label18.TabIndex = 39;
			this.label18.Text = "Pernah ke luar negeri :";
			// 
			// cmbPernahKeluarNegeri
			// 
			this.cmbPernahKeluarNegeri.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPernahKeluarNegeri.FormattingEnabled = true;
			this.cmbPernahKeluarNegeri.Location = new System.Drawing.Point(137, 315);
			this.cmbPernahKeluarNegeri.Name = "cmbPernahKeluarNegeri";
			this.cmbPernahKeluarNegeri.Size = new System.Drawing.Size(121, 23);
			this.cmbPernahKeluarNegeri.TabIndex = 17;
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(10, 297);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(108, 15);
			this.label17.TabIndex = 37;
			this.label17.Text = "Pengalaman Kerja :";
			// 
			// cmbPengalamanKerja
			// 
			this.cmbPengalamanKerja.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPengalamanKerja.FormattingEnabled = true;
			this.cmbPengalamanKerja.Location = new System.Drawing.Point(13, 315);
			this.cmbPengalamanKerja.Name = "cmbPengalamanKerja";
			this.cmbPengalamanKerja.Size = new System.Drawing.Size(114, 23);
			this.cmbPengalamanKerja.TabIndex = 16;
			// 
			// txtPddkAkhir
			// 
			this.txtPddkAkhir.Location = new System.Drawing.Point(549, 157);
			this.txtPddkAkhir.Name = "txtPddkAkhir";
			this.txtPddkAkhir.ReadOnly = true;
			this.txtPddkAkhir.Size = new System.Drawing.Size(188, 23);
			this.txtPddkAkhir.TabIndex = 9;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(546, 139);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(117, 15);
			this.label16.TabIndex = 34;
			this.label16.Text = "Pendidikan Terakhir :";
			// 
			// btnLookPddkAkhir
			// 
			this.btnLookPddkAkhir.BackColor = System.Drawing.SystemColors.HotTrack;
			this.btnLookPddkAkhir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnLookPddkAkhir.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
			this.btnLookPddkAkhir.Location = new System.Drawing.Point(741, 156);
			this.btnLookPddkAkhir.Name = "btnLookPddkAkhir";
			this.btnLookPddkAkhir.Size = new System.Drawing.Size(48, 25);
			this.btnLookPddkAkhir.TabIndex = 33;
			this.btnLookPddkAkhir.Text = "...";
			this.btnLookPddkAkhir.UseVisualStyleBackColor = false;
			this.btnLookPddkAkhir.Click += new System.EventHandler(this.btnLookPddkAkhir_Click);
			// 
			// txtHobiJenisJPN
			// 
			this.txtHobiJenisJPN.Location = new System.Drawing.Point(565, 266);
			this.txtHobiJenisJPN.Name = "txtHobiJenisJPN";
			this.txtHobiJenisJPN.Size = new System.Drawing.Size(223, 23);
			this.txtHobiJenisJPN.TabIndex = 15;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(566, 248);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(106, 15);
			this.label15.TabIndex = 31;
			this.label15.Text = "Hobi - Jenis (JPN) :";
			// 
			// txtHobiKategoriJPN
			// 
			this.txtHobiKategoriJPN.Location = new System.Drawing.Point(333, 266);
			this.txtHobiKategoriJPN.Name = "txtHobiKategoriJPN";
			this.txtHobiKategoriJPN.Size = new System.Drawing.Size(226, 23);
			this.txtHobiKategoriJPN.TabIndex = 14;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(330, 248);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(125, 15);
			this.label14.TabIndex = 29;
			this.label14.Text = "Hobi - Kategori (JPN) :";
			// 
			// txtJmlKeluarga
			// 
			this.txtJmlKeluarga.Location = new System.Drawing.Point(216, 266);
			this.txtJmlKeluarga.Name = "txtJmlKeluarga";
			this.txtJmlKeluarga.Size = new System.Drawing.Size(111, 23);
			this.txtJmlKeluarga.TabIndex = 13;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(213, 248);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(100, 15);
			this.label13.TabIndex = 27;
			this.label13.Text = "Jumlah Keluarga :";
			// 
			// txtNoHP
			// 
			this.txtNoHP.Location = new System.Drawing.Point(13, 266);
			this.txtNoHP.Name = "txtNoHP";
			this.txtNoHP.Size = new System.Drawing.Size(197, 23);
			this.txtNoHP.TabIndex = 12;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(10, 248);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(48, 15);
			this.label12.TabIndex = 25;
			this.label12.Text = "No HP :";
			// 
			// txtAlamatLengkap
			// 
			this.txtAlamatLengkap.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtAlamatLengkap.Location = new System.Drawing.Point(13, 212);
			this.txtAlamatLengkap.Name = "txtAlamatLengkap";
			this.txtAlamatLengkap.Size = new System.Drawing.Size(530, 23);
			this.txtAlamatLengkap.TabIndex = 10;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(10, 194);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(99, 15);
			this.label11.TabIndex = 23;
			this.label11.Text = "Alamat Lengkap :";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(609, 294);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(77, 15);
			this.label10.TabIndex = 22;
			this.label10.Text = "Status Siswa :";
			// 
			// cmbStatusSiswa
			// 
			this.cmbStatusSiswa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbStatusSiswa.FormattingEnabled = true;
			this.cmbStatusSiswa.Location = new System.Drawing.Point(612, 312);
			this.cmbStatusSiswa.Name = "cmbStatusSiswa";
			this.cmbStatusSiswa.Size = new System.Drawing.Size(174, 23);
			this.cmbStatusSiswa.TabIndex = 20;
			// 
			// txtAsalLPK
			// 
			this.txtAsalLPK.Location = new System.Drawing.Point(239, 156);
			this.txtAsalLPK.Name = "txtAsalLPK";
			this.txtAsalLPK.ReadOnly = true;
			this.txtAsalLPK.Size = new System.Drawing.Size(252, 23);
			this.txtAsalLPK.TabIndex = 8;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(236, 138);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(58, 15);
			this.label9.TabIndex = 19;
			this.label9.Text = "Asal LPK :";
			// 
			// btnLookLPK
			// 
			this.btnLookLPK.BackColor = System.Drawing.SystemColors.HotTrack;
			this.btnLookLPK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnLookLPK.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
			this.btnLookLPK.Location = new System.Drawing.Point(495, 155);
			this.btnLookLPK.Name = "btnLookLPK";
			this.btnLookLPK.Size = new System.Drawing.Size(48, 25);
			this.btnLookLPK.TabIndex = 18;
			this.btnLookLPK.Text = "...";
			this.btnLookLPK.UseVisualStyleBackColor = false;
			this.btnLookLPK.Click += new System.EventHandler(this.btnLookLPK_Click);
			// 
			// txtAgama
			// 
			this.txtAgama.Location = new System.Drawing.Point(13, 155);
			this.txtAgama.Name = "txtAgama";
			this.txtAgama.ReadOnly = true;
			this.txtAgama.Size = new System.Drawing.Size(168, 23);
			this.txtAgama.TabIndex = 7;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(10, 137);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(51, 15);
			this.label8.TabIndex = 16;
			this.label8.Text = "Agama :";
			// 
			// btnLookAgama
			// 
			this.btnLookAgama.BackColor = System.Drawing.SystemColors.HotTrack;
			this.btnLookAgama.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnLookAgama.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
			this.btnLookAgama.Location = new System.Drawing.Point(186, 154);
			this.btnLookAgama.Name = "btnLookAgama";
			this.btnLookAgama.Size = new System.Drawing.Size(48, 25);
			this.btnLookAgama.TabIndex = 15;
			this.btnLookAgama.Text = "...";
			this.btnLookAgama.UseVisualStyleBackColor = false;
			this.btnLookAgama.Click += new System.EventHandler(this.btnLookAgama_Click);
			// 
			// txtStatusNikah
			// 
			this.txtStatusNikah.Location = new System.Drawing.Point(506, 98);
			this.txtStatusNikah.Name = "txtStatusNikah";
			this.txtStatusNikah.ReadOnly = true;
			this.txtStatusNikah.Size = new System.Drawing.Size(231, 23);
			this.txtStatusNikah.TabIndex = 6;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(503, 80);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(107, 15);
			this.label7.TabIndex = 13;
			this.label7.Text = "Status Pernikahan :";
			// 
			// txtTempatLahirJPN
			// 
			this.txtTempatLahirJPN.Location = new System.Drawing.Point(272, 98);
			this.txtTempatLahirJPN.Name = "txtTempatLahirJPN";
			this.txtTempatLahirJPN.Size = new System.Drawing.Size(228, 23);
			this.txtTempatLahirJPN.TabIndex = 5;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(269, 80);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(113, 15);
			this.label6.TabIndex = 11;
			this.label6.Text = "Tempat Lahir (JPN) :";
			// 
			// txtTempatLahir
			// 
			this.txtTempatLahir.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtTempatLahir.Location = new System.Drawing.Point(13, 98);
			this.txtTempatLahir.Name = "txtTempatLahir";
			this.txtTempatLahir.Size = new System.Drawing.Size(253, 23);
			this.txtTempatLahir.TabIndex = 4;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(10, 80);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(82, 15);
			this.label5.TabIndex = 9;
			this.label5.Text = "Tempat Lahir :";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(649, 22);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(139, 15);
			this.label4.TabIndex = 8;
			this.label4.Text = "Tgl Lahir (dd/mm/yyyy) :";
			// 
			// dtpTglLahir
			// 
			this.dtpTglLahir.CustomFormat = "dd / MM / yyyy";
			this.dtpTglLahir.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpTglLahir.Location = new System.Drawing.Point(652, 40);
			this.dtpTglLahir.Name = "dtpTglLahir";
			this.dtpTglLahir.Size = new System.Drawing.Size(136, 23);
			this.dtpTglLahir.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(503, 22);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(51, 15);
			this.label3.TabIndex = 6;
			this.label3.Text = "Gender :";
			// 
			// cmbGender
			// 
			this.cmbGender.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbGender.FormattingEnabled = true;
			this.cmbGender.Location = new System.Drawing.Point(506, 40);
			this.cmbGender.Name = "cmbGender";
			this.cmbGender.Size = new System.Drawing.Size(137, 23);
			this.cmbGender.TabIndex = 2;
			// 
			// txtNamaLengkapJPN
			// 
			this.txtNamaLengkapJPN.Location = new System.Drawing.Point(272, 40);
			this.txtNamaLengkapJPN.Name = "txtNamaLengkapJPN";
			this.txtNamaLengkapJPN.Size = new System.Drawing.Size(228, 23);
			this.txtNamaLengkapJPN.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(269, 22);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(124, 15);
			this.label2.TabIndex = 3;
			this.label2.Text = "Nama Lengkap (JPN) :";
			// 
			// txtNamaLengkap
			// 
			this.txtNamaLengkap.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtNamaLengkap.Location = new System.Drawing.Point(13, 40);
			this.txtNamaLengkap.Name = "txtNamaLengkap";
			this.txtNamaLengkap.Size = new System.Drawing.Size(253, 23);
			this.txtNamaLengkap.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(10, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(93, 15);
			this.label1.TabIndex = 1;
			this.label1.Text = "Nama Lengkap :";
			// 
			// btnLookStatusNikah
			// 
			this.btnLookStatusNikah.BackColor = System.Drawing.SystemColors.HotTrack;
			this.btnLookStatusNikah.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnLookStatusNikah.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
			this.btnLookStatusNikah.Location = new System.Drawing.Point(741, 97);
			this.btnLookStatusNikah.Name = "btnLookStatusNikah";
			this.btnLookStatusNikah.Size = new System.Drawing.Size(48, 25);
			this.btnLookStatusNikah.TabIndex = 0;
			this.btnLookStatusNikah.Text = "...";
			this.btnLookStatusNikah.UseVisualStyleBackColor = false;
			this.btnLookStatusNikah.Click += new System.EventHandler(this.btnLookStatusNikah_Click);
			// 
			// tabFisik
			// 
			this.tabFisik.Location = new System.Drawing.Point(4, 24);
			this.tabFisik.Name = "tabFisik";
			this.tabFisik.Padding = new System.Windows.Forms.Padding(3);
			this.tabFisik.Size = new System.Drawing.Size(814, 358);
			this.tabFisik.TabIndex = 1;
			this.tabFisik.Tag = "SUMMARY";
			this.tabFisik.Text = "Data Fisik";
			this.tabFisik.UseVisualStyleBackColor = true;
			// 
			// toolButton
			// 
			this.toolButton.BackColor = System.Drawing.SystemColors.Menu;
			this.toolButton.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolButton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbSave,
            this.toolStripSeparator1,
            this.tbCancel});
			this.toolButton.Location = new System.Drawing.Point(0, 0);
			this.toolButton.Name = "toolButton";
			this.toolButton.Size = new System.Drawing.Size(828, 38);
			this.toolButton.TabIndex = 14;
			this.toolButton.Text = "toolStrip1";
			// 
			// tbSave
			// 
			this.tbSave.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.tbSave.Image = ((System.Drawing.Image)(resources.GetObject("tbSave.Image")));
			this.tbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbSave.Name = "tbSave";
			this.tbSave.Size = new System.Drawing.Size(51, 35);
			this.tbSave.Text = "Simpan";
			this.tbSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.tbSave.Click += new System.EventHandler(this.tbSave_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 38);
			// 
			// tbCancel
			// 
			this.tbCancel.Image = ((System.Drawing.Image)(resources.GetObject("tbCancel.Image")));
			this.tbCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbCancel.Name = "tbCancel";
			this.tbCancel.Size = new System.Drawing.Size(37, 35);
			this.tbCancel.Text = "Batal";
			this.tbCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.tbCancel.Click += new System.EventHandler(this.tbCancel_Click);
			// 
			// txtSkill
			// 
			this.txtSkill.Location = new System.Drawing.Point(549, 212);
			this.txtSkill.Name = "txtSkill";
			this.txtSkill.Size = new System.Drawing.Size(239, 23);
			this.txtSkill.TabIndex = 11;
			// 
			// llbSkill
			// 
			this.llbSkill.AutoSize = true;
			this.llbSkill.Location = new System.Drawing.Point(546, 194);
			this.llbSkill.Name = "llbSkill";
			this.llbSkill.Size = new System.Drawing.Size(34, 15);
			this.llbSkill.TabIndex = 44;
			this.llbSkill.Text = "Skill :";
			// 
			// DlgEmpBiodataAddUpdate
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(828, 430);
			this.Controls.Add(this.pnMain);
			this.Controls.Add(this.toolButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "DlgEmpBiodataAddUpdate";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Input Biodata Awal Siswa";
			this.Load += new System.EventHandler(this.DlgEmpBiodataAddUpdate_Load);
			this.pnMain.ResumeLayout(false);
			this.tabBiodata.ResumeLayout(false);
			this.tabPerson.ResumeLayout(false);
			this.tabPerson.PerformLayout();
			this.toolButton.ResumeLayout(false);
			this.toolButton.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Constructor
		public DlgEmpBiodataAddUpdate()
        {
            InitializeComponent();
        }
		#endregion

		#region Control Events
		private void DlgEmpBiodataAddUpdate_Load(object sender, EventArgs e)
		{
			//Setup toolbar style
			ModUtils.SetToolBarMenuStyle(toolButton);

			//Set Image di toolbar
			this.tbSave.Image = MyResource.GetImageByName("save");
			// Overrides the designer images with images looked up by name.
			this.tbCancel.Image = MyResource.GetImageByName("cancel");

			// Runs before LoadDataForEdit so each combo already has its data source and
			// ValueMember when SelectedValue is assigned.
			InitDataForm();

			//Buat control tab :
			//- tab Fisik
			this.tabFisik.Controls.Clear();
			// The page must exist before LoadDataForEdit, which hands emp to it.
			this.pageFisik = new ucEmpFisik();
			tabFisik.Controls.Add(this.pageFisik);
			this.pageFisik.Dock = System.Windows.Forms.DockStyle.Fill;

			// Only an existing record (EmpId not 0) is loaded; otherwise the form opens empty for
			// a new entry.
			if (emp != null && emp.EmpId != 0)
            {
				LoadDataForEdit();	//Load Data untuk edit
            }
		}

		/// <summary>
		/// Each combo is filled from a view and bound so SelectedValue reads and writes the code
		/// column while the description column is shown. validateForm treats index 0 as no choice
		/// made.
		/// </summary>
		private void InitDataForm()
        {
			//Init Data2 Combo di page Person
			UIHelper.SetComboData(cmbGender, "v_gender");
			cmbGender.ValueMember = "gender_code";
			cmbGender.DisplayMember = "gender_desc";
			UIHelper.SetComboData(cmbPengalamanKerja, "v_boolean");
			cmbPengalamanKerja.ValueMember = "boolean_code";
			cmbPengalamanKerja.DisplayMember = "boolean_desc";
			UIHelper.SetComboData(cmbPernahKeluarNegeri, "v_boolean");
			cmbPernahKeluarNegeri.ValueMember = "boolean_code";
			cmbPernahKeluarNegeri.DisplayMember = "boolean_desc";
			UIHelper.SetComboData(cmbStatusSiswa, "v_status_siswa_sort");
			cmbStatusSiswa.ValueMember = "status_code";
			cmbStatusSiswa.DisplayMember = "status_desc";
		}
		
		private void LoadDataForEdit()
        {
			//Load data Person
			setupSrv = new EmpSetupDataService();
			// Replaces emp with the full record fetched by id, so only the EmpId of the object the
			// caller passed is used.
			emp = setupSrv.GetEmployeeDataById(emp.EmpId);
			setupSrv = null;

			txtNamaLengkap.Text = emp.NamaLengkap;
			txtNamaLengkapJPN.Text = emp.NamaLengkapJPN;
			cmbGender.SelectedValue = emp.Gender;
			// The birth date arrives as a Unix timestamp; it is converted through its string form
			// and the picker takes the resulting value.
			dtpTglLahir.Value = ControlLibs.Utils.ModUtils.ConvertUnixTimeStamp(emp.TglLahirTs.ToString()).Value;
			txtTempatLahir.Text = emp.BirthPlace;
			txtTempatLahirJPN.Text = emp.BirthPlaceJPN;
			// Tag holds the id and Text the description, the same pairing the lookup buttons write
			// and PopulateObject reads back through GetFieldForInt.
			txtStatusNikah.Tag = emp.StatusNikahId;
			txtStatusNikah.Text = emp.StatusNikahDesc;
			txtAgama.Tag = emp.AgamaId;
			txtAgama.Text = emp.AgamaDesc;
			txtAsalLPK.Tag = emp.Summary.AsalLpkId;
			txtAsalLPK.Text = emp.Summary.AsalLpkDesc;
			txtPddkAkhir.Tag = emp.Summary.LastPddkId;
			txtPddkAkhir.Text = emp.Summary.LastPddkDesc;
			txtAlamatLengkap.Text = emp.Address.AddressLine;
			txtNoHP.Text = emp.Address.NoHp;
			txtJmlKeluarga.Text = emp.Summary.CountKeluarga.ToString();
			txtHobiJenisJPN.Text = emp.HobiJenis;
			txtHobiKategoriJPN.Text = emp.HobiKategori;
			txtNoPassport.Text = emp.Summary.NoPassport;
			txtCountKeluarNegeri.Text = emp.Summary.CountLuarNegeri.ToString();
			txtSkill.Text = emp.Summary.Skill.ToString();
			cmbPengalamanKerja.SelectedValue = emp.Summary.IsPengalamanKerja;
			cmbPernahKeluarNegeri.SelectedValue = emp.Summary.IsKeluarNegeri;
			cmbStatusSiswa.SelectedValue = emp.Summary.StatusEmpCode;

			//Load Data Page Fisik
			this.pageFisik.emp = emp;
			// The physical page gets the same emp instance and refreshes its own controls from it.
			this.pageFisik.ReloadDetailData();

			//Force event tabIndexChange untuk reload page summary
			tabBiodata.SelectedIndex = 1;
			tabBiodata.SelectedIndex = 0;
		}

		private void tbCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		#region Lookup Events
		/// <summary>
		/// The lookup pattern used by all four buttons: each fids row gives a column name, header
		/// and width, Fields and KeyField pick the id and description columns, and on OK the id
		/// string goes into Tag and the description into Text. Cancelling leaves the previous
		/// values in place.
		/// </summary>
		private void btnLookStatusNikah_Click(object sender, EventArgs e)
		{
			ControlLibs.Utils.DlgLookUp dlg = new ControlLibs.Utils.DlgLookUp();

			//Ambil dataset
			ktgSrv = new EmpKatalogService();
			dlg.dt = ktgSrv.execSqlTableOrView("v_status_nikah");
			ktgSrv = null;

			//Init Field
			object[,] fids = {{"status_id", "Id", 50},
							{"status_desc_indo", "Status", 150},
							{"status_desc_japan", "Status(JPN)", 100}};
			dlg.Fields = new string[] { "status_id", "status_desc_indo" };
			dlg.KeyField = "status_id";
			dlg.FidArray = fids;
			dlg.Width = 450;


			if (dlg.ShowDialog() == DialogResult.OK)
			{
				txtStatusNikah.Tag = dlg.ReturnRow["status_id"].ToString();
				txtStatusNikah.Text = string.Format("{0}", dlg.ReturnRow["status_desc_indo"].ToString());
			}
			dlg.Dispose();
			dlg = null;
		}

		private void btnLookAgama_Click(object sender, EventArgs e)
		{
			ControlLibs.Utils.DlgLookUp dlg = new ControlLibs.Utils.DlgLookUp();

			//Ambil dataset
			ktgSrv = new EmpKatalogService();
			dlg.dt = ktgSrv.execSqlTableOrView("v_agama");
			ktgSrv = null;

			//Init Field
			object[,] fids = {{"agama_id", "Id", 50},
							{"agama_desc_indo", "Agama", 120},
							{"agama_desc_japan", "Agama (JPN)", 100}};
			dlg.Fields = new string[] { "agama_id", "agama_desc_indo" };
			dlg.KeyField = "agama_id";
			dlg.FidArray = fids;
			dlg.Width = 350;


			if (dlg.ShowDialog() == DialogResult.OK)
			{
				txtAgama.Tag = dlg.ReturnRow["agama_id"].ToString();
				txtAgama.Text = string.Format("{0}", dlg.ReturnRow["agama_desc_indo"].ToString());
			}
			dlg.Dispose();
			dlg = null;
		}

		/// <summary>
		/// Same lookup pattern, except that cancelling clears the LPK selection.
		/// </summary>
		private void btnLookLPK_Click(object sender, EventArgs e)
		{
			ControlLibs.Utils.DlgLookUp dlg = new ControlLibs.Utils.DlgLookUp();

			//Ambil dataset
			ktgSrv = new EmpKatalogService();
			dlg.dt = ktgSrv.execSqlTableOrView("v_lpk");
			ktgSrv = null;

			//Init Field
			object[,] fids = {{"lpk_id", "Id", 50},
							{"nama_lpk", "Nama LPK", 150},
							{"alamat", "Alamat", 200}};
			dlg.Fields = new string[] { "lpk_id", "nama_lpk" };
			dlg.KeyField = "lpk_id";
			dlg.FidArray = fids;
			dlg.Width = 450;


			if (dlg.ShowDialog() == DialogResult.OK)
			{
				txtAsalLPK.Tag = dlg.ReturnRow["lpk_id"].ToString();
				txtAsalLPK.Text = string.Format("{0}", dlg.ReturnRow["nama_lpk"].ToString());
			}
			else
            {
				// Tag 0 and empty Text mark no LPK chosen.
				txtAsalLPK.Tag = 0;
				txtAsalLPK.Text = string.Empty;
			}
			dlg.Dispose();
			dlg = null;
        }

		private void btnLookPddkAkhir_Click(object sender, EventArgs e)
		{
			ControlLibs.Utils.DlgLookUp dlg = new ControlLibs.Utils.DlgLookUp();

			//Ambil dataset
			ktgSrv = new EmpKatalogService();
			dlg.dt = ktgSrv.execSqlTableOrView("v_pendidikan");
			ktgSrv = null;

			//Init Field
			object[,] fids = {{"pddk_id", "Id", 50},
							{"pddk_desc_indo", "Pendidikan", 200},
							{"pddk_desc_japan", "Pendidikan (JPN)", 200}};
			dlg.Fields = new string[] { "pddk_id", "pddk_desc_indo" };
			dlg.KeyField = "pddk_id";
			dlg.FidArray = fids;
			dlg.Width = 460;


			if (dlg.ShowDialog() == DialogResult.OK)
			{
				txtPddkAkhir.Tag = dlg.ReturnRow["pddk_id"].ToString();
				txtPddkAkhir.Text = string.Format("{0}", dlg.ReturnRow["pddk_desc_indo"].ToString());
			}
			dlg.Dispose();
			dlg = null;
		}
		#endregion
		#endregion

		#region Private Methods
		/// <summary>
		/// Returns the message for the first rule that fails, in the order written (personal
		/// fields, then physical data), or an empty string when every check passes.
		/// </summary>
		private string validateForm()
        {
			//0.1 : Check Nama Lengkap
			if (txtNamaLengkap.Text.Trim() == string.Empty)
			{
				return "Nama lengkap harus diisi !";
			}
			//0.2 : Check Tgl Lahir
			if (Utils.UIHelper.CalculateYourAge(dtpTglLahir.Value.Date).Year < 10)
			{
				return "Tgl Lahir tidak valid !";
			}
			//0.3 : Check Tempat Lahir
			if (txtTempatLahir.Text.Trim() == string.Empty)
			{
				return "Tempat lahir harus diisi !";
			}
			//0.4 : Check Status Nikah
			if (txtStatusNikah.Text.Trim() == string.Empty)
			{
				return "Status Nikah harus diisi !";
			}
			//0.5 : Check Agama
			if (txtAgama.Text.Trim() == string.Empty)
			{
				return "Agama harus diisi !";
			}
			//0.6 : Check Pendidikan Terakhir
			if (txtPddkAkhir.Text.Trim() == string.Empty)
			{
				return "Pendidikan terakhir harus diisi !";
			}
			//0.8 : Check Alamat Lengkap
			if (txtAlamatLengkap.Text.Trim() == string.Empty)
			{
				return "Alamat harus diisi !";
			}
			//0.9 : Check No HP
			if (txtNoHP.Text.Trim() == string.Empty)
			{
				return "No HP harus diisi !";
			}
			//0.10 : Check Gender
			if (cmbGender.SelectedIndex == 0)
			{
				return "Pilih Gender !";
			}
			//0.11 : Check Pengalaman Kerja
			if (cmbPengalamanKerja.SelectedIndex == 0)
			{
				return "Pilih Pengalaman Kerja !";
			}
			//0.12 : Check Status Siswa
			if (cmbStatusSiswa.SelectedIndex == 0)
			{
				return "Pilih Status Siswa !";
			}

			//FISIK
			EmpFisik fisik = pageFisik.GetFisikData();

			//0.13 : Check Berat Badan
			if (fisik.BeratBadan < 0)
			{
				return "Berat badan tidak valid !";
			}
			//Gol Darah
			if (fisik.GolDarah == string.Empty)
			{
				return "Gol. Darah masih kosong !";
			}
			if (fisik.PernahKriminal == string.Empty)
			{
				return "Pilih riwayat kriminal !";
			}
			//Kelemahan warna
			if (fisik.KelemahanWarna == string.Empty)
			{
				return "Pilih kelemahan warna !";
			}
			//Tangan dominan
			if (fisik.TanganDominanCode == string.Empty)
			{
				return "Pilih tangan dominan !";
			}
			//0.14 : Check Tinggi Badan
			if (fisik.TinggiBadan < 0)
			{
				return "Tinggi badan tidak valid !";
			}
			//Pinggang
			if (fisik.UkPgg < 0)
			{
				return "Ukuran pinggang tidak valid !";
			}
			//Sepatu
			if (fisik.UkSepatu < 0)
			{
				return "Ukuran sepatu tidak valid !";
			}
			return string.Empty;
        }

		/// <summary>
		/// Copies every control into emp, creating it if null. It writes into emp.Address and
		/// emp.Summary directly, so those must already be non-null on the object.
		/// </summary>
		private void PopulateObject()
        {
			if (emp == null)
				emp = new EmpPerson();

			//1. PERSONAL PAGE
			emp.NamaLengkap = txtNamaLengkap.Text.Trim();
			emp.NamaLengkapJPN = txtNamaLengkapJPN.Text.Trim();
			// Stored as a date-only string, for example 7 March 1998 becomes "1998-03-07"; the
			// time part is dropped.
			emp.TglLahir = dtpTglLahir.Value.Date.ToString("yyyy-MM-dd");
			// SelectedValue.ToString() needs an item selected; the combo checks in validateForm
			// run before this.
			emp.Gender = cmbGender.SelectedValue.ToString();
			emp.BirthPlace = txtTempatLahir.Text.Trim();
			emp.BirthPlaceJPN = txtTempatLahirJPN.Text.Trim();
			// Tag holds a string after a lookup or the loaded value after an edit; GetFieldForInt
			// turns either into the int id.
			emp.StatusNikahId = ControlLibs.Utils.ModUtils.GetFieldForInt(txtStatusNikah.Tag);
			emp.AgamaId = ControlLibs.Utils.ModUtils.GetFieldForInt(txtAgama.Tag);
			emp.HobiKategori = txtHobiKategoriJPN.Text.Trim();
			emp.HobiJenis = txtHobiJenisJPN.Text.Trim();

			emp.Address.AddressLine = txtAlamatLengkap.Text.Trim();
			// City takes the birthplace text.
			emp.Address.City = txtTempatLahir.Text.Trim();	//city sbg tempat lahir
			emp.Address.Email = "";
			emp.Address.NoHp = txtNoHP.Text.Trim();

			//2. FISIK
			emp.Fisik = pageFisik.GetFisikData();
			// The smoking code from the physical data is copied into the summary as well.
			emp.Summary.MerokokCode = emp.Fisik.MerokokCode;

			//4. RENCANA
			emp.Summary.AsalLpkId = ControlLibs.Utils.ModUtils.GetFieldForInt(txtAsalLPK.Tag);
			emp.Summary.LastPddkId = ControlLibs.Utils.ModUtils.GetFieldForInt(txtPddkAkhir.Tag);
			emp.Summary.StatusEmpCode = cmbStatusSiswa.SelectedValue.ToString();
			emp.Summary.IsPengalamanKerja = cmbPengalamanKerja.SelectedValue.ToString();
			// AvgPretest is set to 0 on every save from this dialog.
			emp.Summary.AvgPretest = 0;
			// The count is taken from free text through GetFieldForInt.
			emp.Summary.CountLuarNegeri = ControlLibs.Utils.ModUtils.GetFieldForInt(txtCountKeluarNegeri.Text);
			emp.Summary.IsKeluarNegeri = cmbPernahKeluarNegeri.SelectedValue.ToString();
			emp.Summary.CountKeluarga = ControlLibs.Utils.ModUtils.GetFieldForInt(txtJmlKeluarga.Text);
			emp.Summary.NoPassport = txtNoPassport.Text.Trim();

			emp.Summary.Skill = txtSkill.Text.Trim(); 
		}

		/// <summary>
		/// Order is validate, confirm, populate, save, then photo. Cancelling the confirmation
		/// returns before PopulateObject, so emp is not touched.
		/// </summary>
		private void tbSave_Click(object sender, EventArgs e)
		{
			string errMsg = string.Empty;

			//1. Validasi form
			errMsg = validateForm();
			if (errMsg.Trim() != string.Empty)
			{
				MessageBox.Show(errMsg, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			//--- konfirm save
			if (MessageBox.Show("Data siswa akan disimpan, Anda Yakin ?", "Konfirmasi", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
				return;

			//2. Populate Object
			PopulateObject();

			//3. Save Data
			this.Cursor = Cursors.AppStarting;
			setupSrv = new EmpSetupDataService();
			// The service returns an error message, or an empty string on success.
			errMsg = setupSrv.EmployeeDataDasarSaveUpdate(emp);
			setupSrv = null;
			this.Cursor = Cursors.Default;

			//4. SAVE FOTO ONLY (after a save that succeeded)
			if (emp.Fisik.Foto != null && errMsg.Trim() == string.Empty)
			{
				SaveFotoSiswa();
			}
			
			if (errMsg.Trim() != string.Empty)
			{
				MessageBox.Show(errMsg, "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			MessageBox.Show("Data siswa berhasil disimpan", "Pesan", MessageBoxButtons.OK, MessageBoxIcon.Information);

			// OK tells the caller the record was saved.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		
		private void SaveFotoSiswa()
        {
			// @1 and @2 take the photo and emp.EmpId, passed in that order to ExecSqlUpdate.
			string sql = @"UPDATE emp_fisik SET
                                    foto = @1
                                WHERE emp_id = @2";

			accSrv = new AccessService();
			accSrv.ExecSqlUpdate(sql, emp.Fisik.Foto, emp.EmpId);
			accSrv = null;
		}
		#endregion

		private void tabBiodata_SelectedIndexChanged(object sender, EventArgs e)
        {
			TabPage _tab = tabBiodata.SelectedTab;
			// Dispatches on the tab's Tag; "PERSON" has no case and does nothing.
			switch (_tab.Tag.ToString())
			{
				case "SUMMARY":
					this.LoadPageSummary();
					break;
			}

		}

		private void LoadPageSummary()
        {
        }
    }
}
