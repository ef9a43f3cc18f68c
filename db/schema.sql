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
