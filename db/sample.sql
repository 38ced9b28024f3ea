-- Sample data for the example host (it replaces what the store holds); its user U001 has rights to channels C001-C003 (not C004) and to brands
-- B1 and B2 (not B3); size XL of G1001 in colour 01, inner length 30 is cancelled.
TRUNCATE customer, goods, color, goods_color, goods_long, sizes, goods_size_cancel, user_customer, user_brand,
    rg_blacklist, rg_blacklist_size, operate_log CASCADE;
INSERT INTO customer VALUES ('C001', '北京王府井店', '北京王府井专卖店'), ('C002', '上海南京路店', '上海南京路专卖店'),
    ('C003', '广州天河店', '广州天河城专柜'), ('C004', '深圳华强店', '深圳华强北专卖店') ON CONFLICT DO NOTHING;
INSERT INTO goods VALUES ('G1001', '男士休闲裤', 'NSXXK', 'B1', 'S1'), ('G1002', '女士牛仔裤', 'NSNZK', 'B1', 'S1'),
    ('G2001', '运动鞋', 'YDX', 'B2', 'S2'), ('G3001', '羊毛衫', 'YMS', 'B3', 'S1') ON CONFLICT DO NOTHING;
INSERT INTO color VALUES ('01', '黑色'), ('02', '白色'), ('03', '红色') ON CONFLICT DO NOTHING;
INSERT INTO goods_color VALUES ('G1001', '01'), ('G1001', '02'), ('G1002', '01'), ('G2001', '02'), ('G2001', '03'),
    ('G3001', '01') ON CONFLICT DO NOTHING;
INSERT INTO goods_long VALUES ('G1001', '28'), ('G1001', '30'), ('G1002', '30'), ('G2001', '00'), ('G3001', '00') ON CONFLICT DO NOTHING;
INSERT INTO sizes VALUES ('S1', 'S', 1), ('S1', 'M', 2), ('S1', 'L', 3), ('S1', 'XL', 4), ('S2', '38', 1), ('S2', '39', 2),
    ('S2', '40', 3) ON CONFLICT DO NOTHING;
INSERT INTO goods_size_cancel VALUES ('G1001', '01', '30', 'XL') ON CONFLICT DO NOTHING;
INSERT INTO user_customer VALUES ('U001', 'C001'), ('U001', 'C002'), ('U001', 'C003') ON CONFLICT DO NOTHING;
INSERT INTO user_brand VALUES ('U001', 'B1'), ('U001', 'B2') ON CONFLICT DO NOTHING;
INSERT INTO rg_blacklist VALUES ('C001', 'G1001', '非退货货品'), ('C002', 'G2001', '非退货货品') ON CONFLICT DO NOTHING;
INSERT INTO rg_blacklist_size VALUES ('C001', 'G1001', '01', '28', 'S', '非退货货品') ON CONFLICT DO NOTHING;
