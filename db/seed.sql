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
    (30, 0, 'Laporan', '', ''),
    (31, 30, 'Kartu Stock', 'ERPView', 'ERPView.Report.ModRptKartuStock'),
    (32, 30, 'Barang Masuk-Keluar Bulanan', 'ERPView', 'ERPView.Report.ModRptKeluarMasukBarang');
SELECT setval('ms_menu_id_seq', 1000);

INSERT INTO cstore (param_code, param_value) VALUES ('CABANG_NAME', 'SEMARANG'), ('CABANG_CLIENT_ID', 'landalor_smg');

INSERT INTO ms_gudang (gudang_code, gudang_name) VALUES ('', '-- Pilih Gudang --'), ('GST', 'GUDANG UTAMA');
INSERT INTO ms_product_type (product_type_code, product_type_desc) VALUES ('BRG', 'BARANG'), ('JSA', 'JASA');
INSERT INTO ms_uom (uom_name) VALUES ('PCS'), ('BOX'), ('KG'), ('LUSIN');

-- ADMINISTRATOR may do everything on every menu.
INSERT INTO role_access (role_id, menu_id, allow_view, allow_save, allow_edit, allow_delete, allow_print)
    SELECT 1, id, true, true, true, true, true FROM ms_menu;
