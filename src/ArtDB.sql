-- The ArtDB: the school, its pupils and their works. The forms never add or delete rows, so
-- the pupil and work IDs come with the ArtDB as blank rows.
CREATE TABLE 学校 (学校ID TEXT NOT NULL, 正式名 TEXT NOT NULL);
INSERT INTO 学校 VALUES ('000', '○○高等学校');

CREATE TABLE 生徒名簿 (
    生徒ID TEXT PRIMARY KEY,
    生徒氏名 TEXT DEFAULT '',
    学年 INTEGER DEFAULT 0
);
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 60)
INSERT INTO 生徒名簿 (生徒ID) SELECT printf('%02d', i) FROM n;

CREATE TABLE 作品一覧 (
    作品ID TEXT PRIMARY KEY,
    非選考 BOOLEAN NOT NULL DEFAULT 0,
    制作者ID TEXT DEFAULT '',
    種別 TEXT DEFAULT '',
    サイズ TEXT DEFAULT '',
    素材 TEXT DEFAULT '',
    備考 TEXT DEFAULT ''
);
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 30)
INSERT INTO 作品一覧 (作品ID) SELECT printf('%03d', i) FROM n;
