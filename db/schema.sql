-- The store of the return-blacklist module. Channels, goods (with brand, size class, colours, inner lengths),
-- sizes and the users' rights stand in for the master data that other modules keep.
CREATE TABLE IF NOT EXISTS customer (customer_id text PRIMARY KEY, abbrev text NOT NULL, customer_na text);
CREATE TABLE IF NOT EXISTS goods (goods_no text PRIMARY KEY, goods_name text NOT NULL, zhujima text,
    brand_id text NOT NULL, size_class text NOT NULL);
CREATE TABLE IF NOT EXISTS color (color_id text PRIMARY KEY, color_name text NOT NULL);
CREATE TABLE IF NOT EXISTS goods_color (goods_no text REFERENCES goods, color_id text REFERENCES color,
    PRIMARY KEY (goods_no, color_id));
CREATE TABLE IF NOT EXISTS goods_long (goods_no text REFERENCES goods, long_no text, PRIMARY KEY (goods_no, long_no));
CREATE TABLE IF NOT EXISTS sizes (size_class text, size_no text, seq int NOT NULL, PRIMARY KEY (size_class, size_no));
-- Sizes that are not made for that goods, colour and inner length.
CREATE TABLE IF NOT EXISTS goods_size_cancel (goods_no text REFERENCES goods, color_id text, long_no text, size_no text,
    PRIMARY KEY (goods_no, color_id, long_no, size_no));
CREATE TABLE IF NOT EXISTS user_customer (user_id text, customer_id text REFERENCES customer, PRIMARY KEY (user_id, customer_id));
CREATE TABLE IF NOT EXISTS user_brand (user_id text, brand_id text, PRIMARY KEY (user_id, brand_id));

CREATE TABLE IF NOT EXISTS rg_blacklist (customer_id text REFERENCES customer, goods_no text REFERENCES goods, remark text,
    PRIMARY KEY (customer_id, goods_no));
CREATE TABLE IF NOT EXISTS rg_blacklist_size (customer_id text REFERENCES customer, goods_no text REFERENCES goods,
    color_id text, long_no text, size_no text, remark text, PRIMARY KEY (customer_id, goods_no, color_id, long_no, size_no));
CREATE TABLE IF NOT EXISTS operate_log (id serial PRIMARY KEY, user_id text, action smallint, file_name text, module text,
    operation text, memo1 text, memo2 text, log_time timestamp NOT NULL DEFAULT now());
