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
