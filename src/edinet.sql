-- edinet2csv のデータベース。ビルドが sqlite3 でこのファイルから edinet.mdb を作る。

-- 前回の CSV ファイルと EDINET フォルダ
CREATE TABLE tb_prepath (
	csvpath TEXT NOT NULL,
	edinetpath TEXT NOT NULL
);

-- 出力項目（showorder は出力項目リストでの位置）
CREATE TABLE tb_export (
	showorder INTEGER NOT NULL,
	tagid INTEGER NOT NULL
);

-- XBRL のタグ（frequentflg が true のものを頻繁に使用する項目リストに表示する）
CREATE TABLE tb_tag (
	id INTEGER PRIMARY KEY,
	name_space TEXT NOT NULL,
	tag TEXT NOT NULL,
	label1 TEXT NOT NULL,
	label2 TEXT NOT NULL,
	frequentflg BOOLEAN NOT NULL
);

INSERT INTO tb_tag (id, name_space, tag, label1, label2, frequentflg) VALUES (1, 'jpfr-t-cte', 'NetSales', 'Net sales', '売上高', true);
INSERT INTO tb_tag (id, name_space, tag, label1, label2, frequentflg) VALUES (2, 'jpfr-t-cte', 'OperatingIncome', 'Operating income', '営業利益', true);
INSERT INTO tb_tag (id, name_space, tag, label1, label2, frequentflg) VALUES (3, 'jpfr-t-cte', 'OrdinaryIncome', 'Ordinary income', '経常利益', true);
INSERT INTO tb_tag (id, name_space, tag, label1, label2, frequentflg) VALUES (4, 'jpfr-t-cte', 'NetIncome', 'Net income', '当期純利益', true);
INSERT INTO tb_tag (id, name_space, tag, label1, label2, frequentflg) VALUES (5, 'jpfr-t-cte', 'Assets', 'Assets', '資産', false);
INSERT INTO tb_tag (id, name_space, tag, label1, label2, frequentflg) VALUES (6, 'jpfr-t-cte', 'NetAssets', 'Net assets', '純資産', false);
