-- ERPView schema (PostgreSQL). Loaded into a new database by run.sh, before seed.sql.

-- Users, roles and menus
CREATE TABLE ms_role (
    id int PRIMARY KEY,
    role_name text NOT NULL
);

CREATE TABLE user_login (
    id serial PRIMARY KEY,
    login text NOT NULL UNIQUE,
    pwd text NOT NULL,
    full_name text NOT NULL,
    role_id int NOT NULL REFERENCES ms_role (id),
    is_active boolean NOT NULL DEFAULT true
);

-- parent_id 0 is the top level; dll_name and module_name are empty for a group.
CREATE TABLE ms_menu (
    id serial PRIMARY KEY,
    parent_id int NOT NULL DEFAULT 0,
    caption text NOT NULL,
    dll_name text NOT NULL DEFAULT '',
    module_name text NOT NULL DEFAULT ''
);

CREATE TABLE role_access (
    role_id int NOT NULL REFERENCES ms_role (id),
    menu_id int NOT NULL REFERENCES ms_menu (id),
    allow_view boolean NOT NULL DEFAULT false,
    allow_save boolean NOT NULL DEFAULT false,
    allow_edit boolean NOT NULL DEFAULT false,
    allow_delete boolean NOT NULL DEFAULT false,
    allow_print boolean NOT NULL DEFAULT false,
    PRIMARY KEY (role_id, menu_id)
);

-- Settings of this branch, by code.
CREATE TABLE cstore (
    param_code text PRIMARY KEY,
    param_value text
);

-- Products and warehouses. ms_gudang's row '' is the "nothing chosen" row of the lists.
CREATE TABLE ms_product_type (
    product_type_code text PRIMARY KEY,
    product_type_desc text NOT NULL
);

CREATE TABLE ms_uom (
    uom_id serial PRIMARY KEY,
    uom_name text NOT NULL
);

-- hpp_unit_cost is the average cost of the stock, hpp_unit_real the cost of the last purchase.
CREATE TABLE ms_product (
    product_id serial PRIMARY KEY,
    product_sku text NOT NULL UNIQUE,
    product_name text NOT NULL,
    product_type_code text REFERENCES ms_product_type (product_type_code),
    uom_id int REFERENCES ms_uom (uom_id),
    stock_min int NOT NULL DEFAULT 0,
    price numeric(18, 2) NOT NULL DEFAULT 0,
    price_grosir numeric(18, 2) NOT NULL DEFAULT 0,
    price_retail numeric(18, 2) NOT NULL DEFAULT 0,
    hpp_unit_cost numeric(18, 2) NOT NULL DEFAULT 0,
    hpp_unit_real numeric(18, 2) NOT NULL DEFAULT 0
);

CREATE TABLE ms_gudang (
    gudang_code text PRIMARY KEY,
    gudang_name text NOT NULL
);

-- Customers, salesmen and suppliers (rows a user enters, see README).
CREATE TABLE ms_customer (
    customer_id serial PRIMARY KEY,
    customer_code text NOT NULL DEFAULT '',
    customer_name text NOT NULL,
    person_name text NOT NULL DEFAULT '',
    address text NOT NULL DEFAULT '',
    no_telp text NOT NULL DEFAULT '',
    saldo_balance numeric(18, 2) NOT NULL DEFAULT 0
);

CREATE TABLE ms_salesman (
    salesman_id serial PRIMARY KEY,
    salesman_code text NOT NULL DEFAULT '',
    salesman_name text NOT NULL,
    no_hp text NOT NULL DEFAULT '',
    address text NOT NULL DEFAULT ''
);

CREATE TABLE ms_supplier (
    supplier_id serial PRIMARY KEY,
    supplier_name text NOT NULL,
    supplier_address text NOT NULL DEFAULT ''
);

-- Sales
CREATE TABLE sales (
    sale_id bigserial PRIMARY KEY,
    sale_no text NOT NULL UNIQUE,
    sale_date date NOT NULL,
    customer_id int NOT NULL REFERENCES ms_customer (customer_id),
    total_price numeric(18, 2) NOT NULL DEFAULT 0,
    create_by int,
    create_at timestamp NOT NULL DEFAULT now()
);

CREATE TABLE sale_product (
    sale_product_id bigserial PRIMARY KEY,
    sale_id bigint NOT NULL REFERENCES sales (sale_id),
    product_id int NOT NULL REFERENCES ms_product (product_id),
    qty numeric(18, 2) NOT NULL,
    unit_price numeric(18, 2) NOT NULL
);

-- Sale lines as they were before a revision.
CREATE TABLE sale_product_log (
    sale_product_id bigint NOT NULL,
    sale_id bigint NOT NULL,
    product_id int NOT NULL,
    qty numeric(18, 2) NOT NULL,
    unit_price numeric(18, 2) NOT NULL,
    create_at timestamp NOT NULL DEFAULT now()
);

-- The invoice of a sale: charge_amount = total_price - discount - total_retur, invoice_balance =
-- charge_amount - total_paid; settlement_date is the day the balance reached 0.
CREATE TABLE invoice (
    invoice_id bigserial PRIMARY KEY,
    sale_id bigint NOT NULL UNIQUE REFERENCES sales (sale_id),
    invoice_no text NOT NULL UNIQUE,
    invoice_date date NOT NULL,
    due_date date NOT NULL,
    salesman_id int REFERENCES ms_salesman (salesman_id),
    total_price numeric(18, 2) NOT NULL DEFAULT 0,
    discount numeric(18, 2) NOT NULL DEFAULT 0,
    total_retur numeric(18, 2) NOT NULL DEFAULT 0,
    charge_amount numeric(18, 2) NOT NULL DEFAULT 0,
    total_paid numeric(18, 2) NOT NULL DEFAULT 0,
    invoice_balance numeric(18, 2) NOT NULL DEFAULT 0,
    settlement_date date,
    create_by int,
    create_at timestamp NOT NULL DEFAULT now()
);

-- Each change of an invoice (new, discount, salesman, customer, due date, return).
CREATE TABLE invoice_log (
    invoice_log_id bigserial PRIMARY KEY,
    invoice_id bigint NOT NULL REFERENCES invoice (invoice_id),
    log_type text NOT NULL,
    remarks text NOT NULL DEFAULT '',
    create_by int,
    create_at timestamp NOT NULL DEFAULT now()
);

CREATE TABLE invoice_print_log (
    print_log_id bigserial PRIMARY KEY,
    invoice_id bigint NOT NULL REFERENCES invoice (invoice_id),
    print_by int,
    remarks text NOT NULL DEFAULT '',
    create_at timestamp NOT NULL DEFAULT now()
);

CREATE TABLE shipment (
    shipment_id bigserial PRIMARY KEY,
    sale_id bigint NOT NULL UNIQUE REFERENCES sales (sale_id),
    shipment_date date NOT NULL,
    vehicle_desc text NOT NULL DEFAULT '',
    vehicle_nopol text NOT NULL DEFAULT '',
    driver_name text NOT NULL DEFAULT '',
    driver_contact_no text NOT NULL DEFAULT '',
    create_by int,
    create_at timestamp NOT NULL DEFAULT now()
);

-- Payments. pay_method_code '' is the "nothing chosen" row; SALDO pays from the customer's
-- balance. pay_group MX is a payment of an invoice, RP a refund of an overpayment to the balance.
CREATE TABLE payment_method (
    pay_method_code text PRIMARY KEY,
    pay_method_desc text NOT NULL,
    sort_no int NOT NULL DEFAULT 0
);

CREATE TABLE payment (
    payment_id bigserial PRIMARY KEY,
    payment_no text NOT NULL UNIQUE,
    customer_id int NOT NULL REFERENCES ms_customer (customer_id),
    pay_date date NOT NULL,
    pay_group text NOT NULL,
    pay_method_code text NOT NULL REFERENCES payment_method (pay_method_code),
    amount numeric(18, 2) NOT NULL,
    remarks text NOT NULL DEFAULT '',
    nama_pembayar text NOT NULL DEFAULT '',
    create_by int,
    create_at timestamp NOT NULL DEFAULT now(),
    cancel_date timestamp,
    cancel_by int,
    cancel_remarks text
);

CREATE TABLE payment_invoice (
    payment_id bigint NOT NULL REFERENCES payment (payment_id),
    invoice_id bigint NOT NULL REFERENCES invoice (invoice_id),
    amount numeric(18, 2) NOT NULL,
    PRIMARY KEY (payment_id, invoice_id)
);

-- Purchases
CREATE TABLE purchase (
    purchase_id bigserial PRIMARY KEY,
    purchase_no text NOT NULL UNIQUE,
    purchase_date date NOT NULL,
    supplier_id int NOT NULL REFERENCES ms_supplier (supplier_id),
    total_items_cost numeric(18, 2) NOT NULL DEFAULT 0,
    kurir_cost numeric(18, 2) NOT NULL DEFAULT 0,
    create_by int,
    create_at timestamp NOT NULL DEFAULT now()
);

CREATE TABLE purchase_product (
    purchase_product_id bigserial PRIMARY KEY,
    purchase_id bigint NOT NULL REFERENCES purchase (purchase_id),
    product_id int NOT NULL REFERENCES ms_product (product_id),
    qty numeric(18, 2) NOT NULL,
    unit_cost numeric(18, 2) NOT NULL
);

-- Changes recorded for audit; content_log holds the JSON of the change (CHSPL: supplier change).
CREATE TABLE audit_log (
    audit_log_id bigserial PRIMARY KEY,
    log_type_code text NOT NULL,
    content_log text NOT NULL,
    create_at timestamp NOT NULL DEFAULT now()
);

-- Returns: retur_type_code JUAL (trans_ref_id is a sale) or BELI (a purchase).
CREATE TABLE retur_master (
    retur_id bigserial PRIMARY KEY,
    retur_no text NOT NULL UNIQUE,
    retur_type_code text NOT NULL,
    trans_ref_id bigint NOT NULL,
    retur_date date NOT NULL,
    remarks text NOT NULL DEFAULT '',
    create_by int,
    create_at timestamp NOT NULL DEFAULT now()
);

CREATE TABLE retur_details (
    retur_detail_id bigserial PRIMARY KEY,
    retur_id bigint NOT NULL REFERENCES retur_master (retur_id),
    product_id int NOT NULL REFERENCES ms_product (product_id),
    qty_retur numeric(18, 2) NOT NULL,
    unit_price numeric(18, 2) NOT NULL,
    unit_hpp numeric(18, 2) NOT NULL DEFAULT 0
);

-- Return lines whose quantity was changed afterwards.
CREATE TABLE retur_detail_change (
    retur_detail_id bigint NOT NULL REFERENCES retur_details (retur_detail_id),
    qty_before numeric(18, 2) NOT NULL,
    qty_after numeric(18, 2) NOT NULL,
    create_at timestamp NOT NULL DEFAULT now()
);

-- Stock movements, in posting order (trans_id). io_flag I or O; qty_saldo, total_cost_saldo and
-- hpp_avg are the product's running balance in that warehouse after the movement. ref_trans_id
-- is the document line: sale_product (JUAL, JUALREV O), sale_product_log (JUALREV I),
-- purchase_product (BELI), retur_details (RTJL, RTBL, RTCH).
CREATE TABLE trans_mutasi (
    trans_id bigserial PRIMARY KEY,
    create_at timestamp NOT NULL DEFAULT now(),
    trans_date date NOT NULL DEFAULT current_date,
    product_id int NOT NULL REFERENCES ms_product (product_id),
    gudang_code text NOT NULL REFERENCES ms_gudang (gudang_code),
    trans_type_code text NOT NULL,
    io_flag char(1) NOT NULL,
    qty numeric(18, 2) NOT NULL,
    unit_cost numeric(18, 2) NOT NULL DEFAULT 0,
    total_cost numeric(18, 2) NOT NULL DEFAULT 0,
    qty_saldo numeric(18, 2) NOT NULL DEFAULT 0,
    total_cost_saldo numeric(18, 2) NOT NULL DEFAULT 0,
    hpp_avg numeric(18, 2) NOT NULL DEFAULT 0,
    ref_trans_id bigint NOT NULL DEFAULT 0,
    create_by int
);

-- Students (emp_*) and their reference lists. Names and addresses are kept in upper case.
CREATE TABLE ms_gender (gender_code text PRIMARY KEY, gender_desc text NOT NULL, gender_desc_japan text NOT NULL DEFAULT '');
CREATE TABLE ms_status_nikah (status_id int PRIMARY KEY, status_desc_indo text NOT NULL, status_desc_japan text NOT NULL DEFAULT '');
CREATE TABLE ms_agama (agama_id int PRIMARY KEY, agama_desc_indo text NOT NULL, agama_desc_japan text NOT NULL DEFAULT '');
CREATE TABLE ms_pendidikan (pddk_id int PRIMARY KEY, pddk_desc_indo text NOT NULL, pddk_desc_japan text NOT NULL DEFAULT '');
CREATE TABLE ms_status_siswa (status_code text PRIMARY KEY, status_desc text NOT NULL, sort_no int NOT NULL DEFAULT 0);
CREATE TABLE ms_tangan_dominan (tangan_code text PRIMARY KEY, tangan_desc text NOT NULL, tangan_desc_japan text NOT NULL DEFAULT '');
-- LPK: the training institutes the students come from (rows a user enters, see README).
CREATE TABLE ms_lpk (lpk_id serial PRIMARY KEY, nama_lpk text NOT NULL, alamat text NOT NULL DEFAULT '');

CREATE TABLE emp_person (
    emp_id bigserial PRIMARY KEY,
    emp_name text NOT NULL,
    emp_name_jpn text NOT NULL DEFAULT '',
    sex text NOT NULL REFERENCES ms_gender (gender_code),
    dob date NOT NULL,
    birth_place text NOT NULL DEFAULT '',
    birth_place_jpn text NOT NULL DEFAULT '',
    status_nikah_id int REFERENCES ms_status_nikah (status_id),
    agama_id int REFERENCES ms_agama (agama_id),
    hobi_jenis text NOT NULL DEFAULT '',
    hobi_kategori text NOT NULL DEFAULT '',
    create_date timestamp NOT NULL DEFAULT now(),
    cancel_date timestamp
);

CREATE TABLE emp_address (
    emp_id bigint PRIMARY KEY REFERENCES emp_person (emp_id),
    address_line text NOT NULL DEFAULT '',
    city text NOT NULL DEFAULT '',
    no_hp text NOT NULL DEFAULT '',
    email text NOT NULL DEFAULT ''
);

CREATE TABLE emp_summary (
    emp_id bigint PRIMARY KEY REFERENCES emp_person (emp_id),
    asal_lpk_id int,
    last_pddk_id int REFERENCES ms_pendidikan (pddk_id),
    count_keluarga int NOT NULL DEFAULT 0,
    count_luar_negeri int NOT NULL DEFAULT 0,
    no_passport text NOT NULL DEFAULT '',
    skill text NOT NULL DEFAULT '',
    is_pengalaman_kerja text NOT NULL DEFAULT 'N',
    is_keluar_negeri text NOT NULL DEFAULT 'N',
    status_code text REFERENCES ms_status_siswa (status_code),
    merokok_code text NOT NULL DEFAULT 'N',
    avg_pretest numeric(18, 2) NOT NULL DEFAULT 0
);

CREATE TABLE emp_fisik (
    emp_id bigint PRIMARY KEY REFERENCES emp_person (emp_id),
    berat_badan numeric(18, 2) NOT NULL DEFAULT 0,
    tinggi_badan numeric(18, 2) NOT NULL DEFAULT 0,
    uk_pgg numeric(18, 2) NOT NULL DEFAULT 0,
    uk_sepatu numeric(18, 2) NOT NULL DEFAULT 0,
    gol_darah text NOT NULL DEFAULT '',
    pernah_kriminal text NOT NULL DEFAULT 'N',
    kelemahan_warna text NOT NULL DEFAULT 'N',
    tangan_dominan_code text NOT NULL DEFAULT '',
    merokok_code text NOT NULL DEFAULT 'N',
    foto bytea
);

-- Company orders for students (rows a user enters, see README) and the students assigned.
CREATE TABLE ms_company (company_id serial PRIMARY KEY, nama_company text NOT NULL);
CREATE TABLE order_company (
    order_id bigserial PRIMARY KEY,
    company_id int NOT NULL REFERENCES ms_company (company_id),
    order_date date NOT NULL DEFAULT current_date,
    emp_needs_count int NOT NULL DEFAULT 0,
    comments text NOT NULL DEFAULT ''
);
CREATE TABLE order_company_item (
    order_id bigint NOT NULL REFERENCES order_company (order_id),
    emp_id bigint NOT NULL REFERENCES emp_person (emp_id),
    emp_status_code text NOT NULL,
    create_at timestamp NOT NULL DEFAULT now(),
    PRIMARY KEY (order_id, emp_id)
);

-- Lists for the combos: the first row ('') stands for "nothing chosen".
CREATE VIEW v_gender AS
    SELECT gender_code, gender_desc FROM (SELECT '' AS gender_code, '-- Pilih --' AS gender_desc, 0 AS s
        UNION ALL SELECT gender_code, gender_desc, 1 FROM ms_gender) x ORDER BY s, gender_code;
CREATE VIEW v_boolean AS
    SELECT boolean_code, boolean_desc FROM (VALUES ('', '-- Pilih --', 0), ('Y', 'YA', 1), ('N', 'TIDAK', 2)) x (boolean_code, boolean_desc, s) ORDER BY s;
CREATE VIEW v_status_siswa_sort AS
    SELECT status_code, status_desc FROM (SELECT '' AS status_code, '-- Pilih --' AS status_desc, 0 AS sort_no
        UNION ALL SELECT status_code, status_desc, sort_no FROM ms_status_siswa) x ORDER BY sort_no, status_code;
CREATE VIEW v_status_nikah AS SELECT status_id, status_desc_indo, status_desc_japan FROM ms_status_nikah ORDER BY status_id;
CREATE VIEW v_agama AS SELECT agama_id, agama_desc_indo, agama_desc_japan FROM ms_agama ORDER BY agama_id;
CREATE VIEW v_pendidikan AS SELECT pddk_id, pddk_desc_indo, pddk_desc_japan FROM ms_pendidikan ORDER BY pddk_id;
CREATE VIEW v_lpk AS SELECT lpk_id, nama_lpk, alamat FROM ms_lpk ORDER BY nama_lpk;
CREATE VIEW v_tangan_dominan AS
    SELECT tangan_code, tangan_desc FROM (SELECT '' AS tangan_code, '-- Pilih --' AS tangan_desc, 0 AS s
        UNION ALL SELECT tangan_code, tangan_desc, 1 FROM ms_tangan_dominan) x ORDER BY s, tangan_code;
CREATE VIEW v_order_company_list AS
    SELECT o.order_id, o.order_date, c.nama_company, o.emp_needs_count,
        (SELECT COUNT(*) FROM order_company_item i WHERE i.order_id = o.order_id) AS emp_count, o.comments
    FROM order_company o INNER JOIN ms_company c ON c.company_id = o.company_id ORDER BY o.order_date DESC, o.order_id DESC;

-- Student histories (months 1-12, years as numbers). Education rows have no screen of their own:
-- a user enters them in the database (see README); the CVs read them.
CREATE TABLE ms_keluarga (keluarga_code text PRIMARY KEY, keluarga_desc_indo text NOT NULL, keluarga_desc_japan text NOT NULL DEFAULT '');

CREATE TABLE hst_belajar_jepang (
    id bigserial PRIMARY KEY,
    emp_id bigint NOT NULL REFERENCES emp_person (emp_id),
    bulan_masuk int NOT NULL, tahun_masuk int NOT NULL,
    bulan_keluar int NOT NULL, tahun_keluar int NOT NULL,
    lama_belajar text NOT NULL DEFAULT ''
);

CREATE TABLE hst_keluarga (
    id bigserial PRIMARY KEY,
    emp_id bigint NOT NULL REFERENCES emp_person (emp_id),
    nama text NOT NULL,
    keluarga_code text NOT NULL REFERENCES ms_keluarga (keluarga_code),
    usia int NOT NULL DEFAULT 0,
    pekerjaan_jpn text NOT NULL DEFAULT '',
    jenis_kerja_jpn text NOT NULL DEFAULT ''
);

CREATE TABLE hst_pekerjaan (
    id bigserial PRIMARY KEY,
    emp_id bigint NOT NULL REFERENCES emp_person (emp_id),
    bulan_masuk int NOT NULL, tahun_masuk int NOT NULL,
    bulan_keluar int NOT NULL, tahun_keluar int NOT NULL,
    gaji_jpy int NOT NULL DEFAULT 0,
    nama_perusahaan text NOT NULL DEFAULT '',
    posisi_pekerjaan_jpn text NOT NULL DEFAULT ''
);

CREATE TABLE hst_pendidikan (
    id bigserial PRIMARY KEY,
    emp_id bigint NOT NULL REFERENCES emp_person (emp_id),
    pddk_id int REFERENCES ms_pendidikan (pddk_id),
    nama_sekolah text NOT NULL DEFAULT '',
    jurusan_jpn text NOT NULL DEFAULT '',
    bulan_masuk int NOT NULL, tahun_masuk int NOT NULL,
    bulan_keluar int NOT NULL, tahun_keluar int NOT NULL
);

-- Pretest scores: one row per student and test (JPNG, GMBR, PJML, MATH, KTLT).
CREATE TABLE pretest_nilai (
    emp_id bigint NOT NULL REFERENCES emp_person (emp_id),
    pretest_type_code text NOT NULL,
    test_date date NOT NULL DEFAULT current_date,
    jml_soal int NOT NULL DEFAULT 0,
    jml_benar int NOT NULL DEFAULT 0,
    jml_salah int NOT NULL DEFAULT 0,
    nilai_presentase int NOT NULL DEFAULT 0,
    PRIMARY KEY (emp_id, pretest_type_code)
);

-- Trainees: students registered for a year (tahun) and their plan to Japan.
CREATE TABLE trainee (
    id bigserial PRIMARY KEY,
    emp_id bigint NOT NULL REFERENCES emp_person (emp_id),
    tahun int NOT NULL,
    tgl_seleksi date,
    nama_kumiai text NOT NULL DEFAULT '',
    perusahaan_penerima text NOT NULL DEFAULT '',
    jenis_pekerjaan text NOT NULL DEFAULT '',
    lama_kontrak_kerja int NOT NULL DEFAULT 0,
    tgl_berangkat_plan date,
    tgl_pddk_plan date,
    tgl_pulang date,
    keterangan text NOT NULL DEFAULT '',
    create_at timestamp NOT NULL DEFAULT now(),
    UNIQUE (emp_id, tahun)
);

-- The students that are not cancelled, for the lists (cek is the tick box of the grid).
CREATE VIEW v_siswa_list AS
    SELECT false AS cek, e.emp_id, e.emp_name, COALESCE(a.address_line, '') AS address_line,
        to_char(e.create_date, 'DD/MM/YYYY') AS tgl_input, COALESCE(st.status_desc, '') AS status_desc,
        COALESCE(a.no_hp, '') AS no_hp, COALESCE(l.nama_lpk, '') AS nama_lpk, e.birth_place,
        to_char(e.dob, 'DD/MM/YYYY') AS dob,
        date_part('year', age(e.dob)) || ' Thn ' || date_part('month', age(e.dob)) || ' Bln' AS umur,
        e.sex, COALESCE(ag.agama_desc_indo, '') AS agama_desc_indo, COALESCE(p.pddk_desc_indo, '') AS pddk_desc_indo,
        COALESCE((SELECT MAX(t.tahun) FROM trainee t WHERE t.emp_id = e.emp_id)::text, '') AS tahun_seleksi,
        e.cancel_date, e.create_date::date AS create_date, date_part('year', age(e.dob)) AS umur_tahun, s.status_code
    FROM emp_person e
    LEFT JOIN emp_address a ON a.emp_id = e.emp_id
    LEFT JOIN emp_summary s ON s.emp_id = e.emp_id
    LEFT JOIN ms_status_siswa st ON st.status_code = s.status_code
    LEFT JOIN ms_lpk l ON l.lpk_id = s.asal_lpk_id
    LEFT JOIN ms_agama ag ON ag.agama_id = e.agama_id
    LEFT JOIN ms_pendidikan p ON p.pddk_id = s.last_pddk_id
    WHERE e.cancel_date IS NULL;

-- Expenses (rows a user enters, see README), read by the profit and loss.
CREATE TABLE kas_keluar_type (kas_keluar_type_id serial PRIMARY KEY, description text NOT NULL);
CREATE TABLE transaction_kas_keluar (
    kas_keluar_id bigserial PRIMARY KEY,
    kas_keluar_type_id int NOT NULL REFERENCES kas_keluar_type (kas_keluar_type_id),
    trans_date date NOT NULL,
    amount numeric(18, 2) NOT NULL,
    remarks text NOT NULL DEFAULT '',
    cancel_date timestamp
);
