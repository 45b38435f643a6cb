-- The site's database (SQLite): only what the sign-in, the rights and the stock page methods read.
-- password: base64 salt:hash, PBKDF2-SHA256 of the password (Account/Login.aspx.cs)
create table users (id integer primary key, user_name text unique not null, password text not null, comp_id integer not null);
-- may user_id view (can_view) or add (can_add) on page number page_id (VerifyPermission)
create table rights (user_id integer not null, page_id integer not null, can_view integer not null, can_add integer not null, primary key (user_id, page_id));
-- prices and cost are per base unit (the unit whose u_val is 1)
create table items (id integer primary key, name text not null, comp_id integer not null, cost real not null default 0, sale_price real not null default 0, purchase_price real not null default 0);
create table units (id integer primary key, name text not null);
create table unit_item (item_id integer not null, unit_id integer not null, u_val real not null, primary key (item_id, unit_id));
-- the base currency's rate is 1
create table currencies (name text primary key, rate real not null);
-- what bill tr_id of type tr_type (1 sales, 2 purchases) holds, for returns
create table bill_items (tr_id integer not null, tr_type integer not null, item_id integer not null, price real not null);
-- the stock of an item at a branch, in its base unit
create table stock (item_id integer not null, br_id integer not null, qty real not null, primary key (item_id, br_id));

-- admin, password admin
insert into users values (1, 'admin', '67YLRKxwJFJZUqRc6QllYw==:GqT+K+Sn2tKM49A9sdi9AsrXyCCCBKPH0YJKKZmSxRw=', 1);
insert into rights with recursive n(page_id) as (select 1 union all select page_id + 1 from n where page_id < 25) select 1, page_id, 1, 1 from n;
