-- ERPView reference rows. Role 0 is the "nothing chosen" row of the role lists.
INSERT INTO ms_role (id, role_name) VALUES
    (0, '-- Pilih Role --'), (1, 'ADMINISTRATOR'), (2, 'SUPERVISOR'), (3, 'GUDANG');

-- The first user: login super, password super.
INSERT INTO user_login (login, pwd, full_name, role_id, is_active) VALUES ('super', md5('super'), 'Super User', 1, true);

INSERT INTO ms_menu (id, parent_id, caption, dll_name, module_name) VALUES
    (1, 0, 'Control Panel', '', ''),
    (2, 1, 'User Login', 'ERPView', 'ERPView.Cpanel.ModUserLogin'),
    (3, 1, 'Role Akses Menu', 'ERPView', 'ERPView.Cpanel.FrmMenuControl');
INSERT INTO ms_menu (id, parent_id, caption, dll_name, module_name) VALUES
    (10, 0, 'Master', '', ''),
    (11, 10, 'Produk', 'ERPView', 'ERPView.Master.ModSetupProduct'),
    (12, 10, 'Biodata Siswa', 'ERPView', 'ERPView.Master.ModMasterEmpBiodata');
INSERT INTO ms_menu (id, parent_id, caption, dll_name, module_name) VALUES
    (20, 0, 'Transaksi', '', ''),
    (21, 20, 'Penjualan', 'ERPView', 'ERPView.Trans.ModProductSale'),
    (22, 20, 'Pembelian', 'ERPView', 'ERPView.Trans.ModPurchase'),
    (23, 20, 'Retur penjualan', 'ERPView', 'ERPView.Trans.ModReturBarang'),
    (24, 20, 'Retur Pembelian', 'ERPView', 'ERPView.Trans.ModReturBarang'),
    (25, 20, 'Posting Invoice', 'ERPView', 'ERPView.Trans.ModPostInvoice');
INSERT INTO ms_menu (id, parent_id, caption, dll_name, module_name) VALUES
    (40, 0, 'Siswa', '', ''),
    (41, 40, 'Daftar Trainee', 'ERPView', 'ERPView.Trans.ModTraineeMonitor'),
    (42, 40, 'Database Siswa', 'ERPView', 'ERPView.Report.ModDatabaseSiswaList'),
    (43, 40, 'Nilai Pretest', 'ERPView', 'ERPView.Trans.ModNilaiPretest'),
    (44, 40, 'Riwayat Siswa', 'ERPView', 'ERPView.Trans.ModSiswaHistory');
INSERT INTO ms_menu (id, parent_id, caption, dll_name, module_name) VALUES
    (30, 0, 'Laporan', '', ''),
    (31, 30, 'Kartu Stock', 'ERPView', 'ERPView.Report.ModRptKartuStock'),
    (32, 30, 'Barang Masuk-Keluar Bulanan', 'ERPView', 'ERPView.Report.ModRptKeluarMasukBarang'),
    (33, 30, 'Piutang Dagang Bulanan', 'ERPView', 'ERPView.Report.ModRptPiutangDagangBulanan'),
    (34, 30, 'Collector Piutang', 'ERPView', 'ERPView.Report.ModRptCollectorPiutangDagang'),
    (35, 30, 'Penjualan Barang', 'ERPView', 'ERPView.Report.ModRptPenjualanBarang'),
    (36, 30, 'Laba Rugi', 'ERPView', 'ERPView.Report.ModRptLabaRugi');
SELECT setval('ms_menu_id_seq', 1000);

INSERT INTO cstore (param_code, param_value) VALUES ('CABANG_NAME', 'SEMARANG'), ('CABANG_CLIENT_ID', 'landalor_smg'),
    ('HEADER_ALAMAT', 'JL. PANDANARAN 12, SEMARANG'), ('BANK_ACCOUNT_NO', 'BCA 123-456-7890'),
    ('BANK_ACCOUNT_OWNER', 'a/n PT JALRINIX'), ('ADM_GUDANG', 'ADMIN GUDANG');
INSERT INTO payment_method (pay_method_code, pay_method_desc, sort_no) VALUES
    ('', '-- Pilih --', 0), ('TUNAI', 'TUNAI', 1), ('TRANSFER', 'TRANSFER BANK', 2), ('GIRO', 'GIRO', 3), ('SALDO', 'SALDO PELANGGAN', 4);

INSERT INTO ms_gudang (gudang_code, gudang_name) VALUES ('', '-- Pilih Gudang --'), ('GST', 'GUDANG UTAMA');
INSERT INTO ms_product_type (product_type_code, product_type_desc) VALUES ('BRG', 'BARANG'), ('JSA', 'JASA');
INSERT INTO ms_uom (uom_name) VALUES ('PCS'), ('BOX'), ('KG'), ('LUSIN');

-- Student reference lists
INSERT INTO ms_gender (gender_code, gender_desc, gender_desc_japan) VALUES ('L', 'LAKI-LAKI', '男'), ('P', 'PEREMPUAN', '女');
INSERT INTO ms_status_nikah (status_id, status_desc_indo, status_desc_japan) VALUES
    (1, 'BELUM MENIKAH', '未婚'), (2, 'MENIKAH', '既婚'), (3, 'CERAI', '離婚');
INSERT INTO ms_agama (agama_id, agama_desc_indo, agama_desc_japan) VALUES
    (1, 'ISLAM', 'イスラム教'), (2, 'KRISTEN', 'キリスト教'), (3, 'KATOLIK', 'カトリック'), (4, 'HINDU', 'ヒンドゥー教'), (5, 'BUDDHA', '仏教');
INSERT INTO ms_pendidikan (pddk_id, pddk_desc_indo, pddk_desc_japan) VALUES
    (1, 'SD', '小学校'), (2, 'SMP', '中学校'), (3, 'SMA/SMK', '高等学校'), (4, 'D3', '短期大学'), (5, 'S1', '大学');
INSERT INTO ms_status_siswa (status_code, status_desc, sort_no) VALUES
    ('NEW', 'SISWA BARU', 1), ('PRO', 'PROSES SELEKSI', 2), ('TRN', 'TRAINEE', 3), ('OUT', 'KELUAR', 4);
INSERT INTO ms_tangan_dominan (tangan_code, tangan_desc, tangan_desc_japan) VALUES ('KA', 'KANAN', '右利き'), ('KI', 'KIRI', '左利き');
INSERT INTO ms_keluarga (keluarga_code, keluarga_desc_indo, keluarga_desc_japan) VALUES
    ('AYH', 'AYAH', '父'), ('IBU', 'IBU', '母'), ('KAK', 'KAKAK', '兄/姉'), ('ADK', 'ADIK', '弟/妹'), ('PSG', 'SUAMI/ISTRI', '配偶者'), ('ANK', 'ANAK', '子供');

-- ADMINISTRATOR may do everything on every menu.
INSERT INTO role_access (role_id, menu_id, allow_view, allow_save, allow_edit, allow_delete, allow_print)
    SELECT 1, id, true, true, true, true, true FROM ms_menu;
