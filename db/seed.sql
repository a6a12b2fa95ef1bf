-- Seed: one company, a top manager and a lower manager, the current draw, the bet classes of the
-- odds pages with their items and tier offsets, the property number groups and some stakes.
INSERT INTO company (CoNo, CoName, tmAtoBValue, zmAtoBValue) VALUES ('C01', 'Company One', 0, 0);

INSERT INTO manager (UserName, UserPass, CoNo, AdminLevel, class_id, SubShow, ChipList) VALUES
  ('admin', 'admin123', 'C01', '0', '01', '0', '0'),
  ('agent', 'agent123', 'C01', '1', '0101', '1', '0');

INSERT INTO tmwin (tmwinno, CoNo, tmwinName, tmwindate, TmStop) VALUES
  (2026139, 'C01', '2026139', '2026-12-12 21:30:00', 'stop'),
  (2026140, 'C01', '2026140', '2026-12-15 21:30:00', 'play');

CREATE TEMP TABLE nums AS
  WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 49)
  SELECT i, printf('%02d', i) AS no FROM n;

-- Tier offsets B..G of each class.
INSERT INTO tmplsetupauto (TmClassId, TmClassName, CoNo, TmPlB, TmPlC, TmPlD, TmPlE, TmPlF, TmPlG, showid) VALUES
  ('01', '特码A', 'C01', -1, -2, -3, -4, -5, -6, 1),
  ('02', '特码单双', 'C01', -0.01, -0.02, -0.03, -0.04, -0.05, -0.06, 2),
  ('03', '特码大小', 'C01', -0.01, -0.02, -0.03, -0.04, -0.05, -0.06, 3),
  ('04', '特码合数单双', 'C01', -0.01, -0.02, -0.03, -0.04, -0.05, -0.06, 4),
  ('37', '特码波色', 'C01', -0.02, -0.04, -0.06, -0.08, -0.1, -0.12, 5),
  ('41', '特码B', 'C01', -0.5, -1, -1.5, -2, -2.5, -3, 6),
  ('06', '总和单双', 'C01', -0.01, -0.02, -0.03, -0.04, -0.05, -0.06, 7),
  ('07', '总和大小', 'C01', -0.01, -0.02, -0.03, -0.04, -0.05, -0.06, 8),
  ('42', 'B盘正码', 'C01', -0.05, -0.1, -0.15, -0.2, -0.25, -0.3, 9),
  ('05', '正码', 'C01', -0.1, -0.2, -0.3, -0.4, -0.5, -0.6, 10),
  ('26', '正码1特', 'C01', -1, -2, -3, -4, -5, -6, 11),
  ('27', '正码2特', 'C01', -1, -2, -3, -4, -5, -6, 12),
  ('28', '正码3特', 'C01', -1, -2, -3, -4, -5, -6, 13),
  ('29', '正码4特', 'C01', -1, -2, -3, -4, -5, -6, 14),
  ('30', '正码5特', 'C01', -1, -2, -3, -4, -5, -6, 15),
  ('31', '正码6特', 'C01', -1.5, -2.5, -3.5, -4.5, -5.5, -6.5, 16),
  ('16', '正码单双', 'C01', -0.01, -0.02, -0.03, -0.04, -0.05, -0.06, 17),
  ('17', '正码大小', 'C01', -0.01, -0.02, -0.03, -0.04, -0.05, -0.06, 18),
  ('18', '正码合数单双', 'C01', -0.01, -0.02, -0.03, -0.04, -0.05, -0.06, 19),
  ('35', '正码波色', 'C01', -0.02, -0.04, -0.06, -0.08, -0.1, -0.12, 20),
  ('08', '平特码', 'C01', -0.1, -0.2, -0.3, -0.4, -0.5, -0.6, 21),
  ('11', '特肖', 'C01', -0.1, -0.2, -0.3, -0.4, -0.5, -0.6, 22),
  ('10', '生肖连肖', 'C01', -0.1, -0.2, -0.3, -0.4, -0.5, -0.6, 23),
  ('09', '正码连码', 'C01', -1, -2, -3, -4, -5, -6, 24),
  ('12', '半波', 'C01', -0.1, -0.2, -0.3, -0.4, -0.5, -0.6, 25),
  ('25', '四合一', 'C01', -0.1, -0.2, -0.3, -0.4, -0.5, -0.6, 26),
  ('38', '两面', 'C01', -0.01, -0.02, -0.03, -0.04, -0.05, -0.06, 27),
  ('39', '尾数连', 'C01', -0.1, -0.2, -0.3, -0.4, -0.5, -0.6, 28),
  ('43', '总和', 'C01', -0.01, -0.02, -0.03, -0.04, -0.05, -0.06, 29),
  ('44', '三帐', 'C01', -0.1, -0.2, -0.3, -0.4, -0.5, -0.6, 30),
  ('45', '一字', 'C01', -0.1, -0.2, -0.3, -0.4, -0.5, -0.6, 31),
  ('46', '二字', 'C01', -0.1, -0.2, -0.3, -0.4, -0.5, -0.6, 32),
  ('47', '三字', 'C01', -0.1, -0.2, -0.3, -0.4, -0.5, -0.6, 33),
  ('48', '四字', 'C01', -0.1, -0.2, -0.3, -0.4, -0.5, -0.6, 34),
  ('21', '半波', 'C01', -0.05, -0.1, -0.15, -0.2, -0.25, -0.3, 35),
  ('19', '一肖', 'C01', -0.01, -0.02, -0.03, -0.04, -0.05, -0.06, 36),
  ('24', '尾数', 'C01', -0.01, -0.02, -0.03, -0.04, -0.05, -0.06, 37);

-- Items with their tier A odds; the other tiers are filled from the offsets at the end.
INSERT INTO tmtype (tmClassId, cono, TmTypeCaption, TmTypePl) SELECT '01', 'C01', no, 40 FROM nums;
INSERT INTO tmtype (tmClassId, cono, TmTypeCaption, TmTypePl) SELECT '41', 'C01', no, 41.5 FROM nums;
INSERT INTO tmtype (tmClassId, cono, TmTypeCaption, TmTypePl) VALUES
  ('02', 'C01', 'TmOdd', 1.9), ('02', 'C01', 'TmEven', 1.9),
  ('03', 'C01', 'TmBig', 1.9), ('03', 'C01', 'TmSmall', 1.9),
  ('04', 'C01', 'TmSumOdd', 1.9), ('04', 'C01', 'TmSumEven', 1.9),
  ('37', 'C01', 'TmRed', 2.8), ('37', 'C01', 'TmGreen', 2.85), ('37', 'C01', 'TmBlue', 2.85),
  ('06', 'C01', 'ZhOdd', 1.9), ('06', 'C01', 'ZhEven', 1.9), ('07', 'C01', 'ZhBig', 1.9), ('07', 'C01', 'ZhSmall', 1.9),
  ('08', 'C01', 'pt1', 2.1), ('08', 'C01', 'pt2', 1.8),
  ('09', 'C01', '3z2', 20), ('09', 'C01', '3z3', 100), ('09', 'C01', '2z', 60), ('09', 'C01', 'tc', 150),
  ('12', 'C01', 'hbr', 5.6), ('12', 'C01', 'hbg', 5.6), ('12', 'C01', 'hbb', 5.6),
  ('25', 'C01', '4h1', 3.5);
INSERT INTO tmtype (tmClassId, cono, TmTypeCaption, TmTypePl) SELECT '42', 'C01', no, 6.9 FROM nums;
INSERT INTO tmtype (tmClassId, cono, TmTypeCaption, TmTypePl) SELECT '05', 'C01', no, 6.8 FROM nums;
INSERT INTO tmtype (tmClassId, cono, TmTypeCaption, TmTypePl)
  SELECT printf('%d', 26 + k), 'C01', no, 40 FROM nums, (SELECT 0 AS k UNION ALL SELECT 1 UNION ALL SELECT 2 UNION ALL SELECT 3 UNION ALL SELECT 4 UNION ALL SELECT 5);
INSERT INTO tmtype (tmClassId, cono, TmTypeCaption, TmTypePl)
  SELECT c, 'C01', 'Z' || z || kind, pl FROM
    (SELECT 1 AS z UNION ALL SELECT 2 UNION ALL SELECT 3 UNION ALL SELECT 4 UNION ALL SELECT 5 UNION ALL SELECT 6),
    (SELECT '16' AS c, 'Odd' AS kind, 1.9 AS pl UNION ALL SELECT '16', 'Even', 1.9 UNION ALL SELECT '17', 'Big', 1.9
     UNION ALL SELECT '17', 'Small', 1.9 UNION ALL SELECT '18', 'SumOdd', 1.9 UNION ALL SELECT '18', 'SumEven', 1.9
     UNION ALL SELECT '35', 'Red', 2.8 UNION ALL SELECT '35', 'Green', 2.85 UNION ALL SELECT '35', 'Blue', 2.85);
-- Classes with second odds (TmTypePlA).
INSERT INTO tmtype (tmClassId, cono, TmTypeCaption, TmTypePl, TmTypePlA) VALUES
  ('11', 'C01', 'tx1', 2.0, 1.8), ('11', 'C01', 'tx2', 11.5, 10.5), ('11', 'C01', 'tx3', 11.5, 10.5),
  ('10', 'C01', '2y', 4.5, 3.9), ('10', 'C01', '3y', 12, 10), ('10', 'C01', '4y', 35, 30),
  ('38', 'C01', 'lmOdd', 1.9, 1.8), ('38', 'C01', 'lmEven', 1.9, 1.8),
  ('39', 'C01', 'ws2', 3.2, 2.9), ('39', 'C01', 'ws3', 8, 7),
  ('43', 'C01', 'zh1', 1.9, 1.85), ('43', 'C01', 'zh2', 1.9, 1.85),
  ('44', 'C01', 'sz1', 9.5, 9), ('45', 'C01', 'yz1', 3.8, 3.5), ('46', 'C01', 'ez1', 90, 85),
  ('47', 'C01', 'sz3', 800, 750), ('48', 'C01', 'sz4', 8000, 7500);
INSERT INTO tmtype (tmClassId, cono, TmTypeCaption, TmTypePl)
  SELECT '21', 'C01', c || k, 5.6 FROM (SELECT 'r' AS c UNION ALL SELECT 'g' UNION ALL SELECT 'b'),
    (SELECT 'Odd' AS k UNION ALL SELECT 'Even' UNION ALL SELECT 'Big' UNION ALL SELECT 'Small');
-- One zodiac: TmTypeValue holds the numbers of each zodiac; tails ws0..ws9.
INSERT INTO tmtype (tmClassId, cono, TmTypeCaption, TmTypeValue, TmTypePl)
  SELECT '19', 'C01', 'yx' || ((i - 1) % 12 + 1), group_concat(no, ','), 1.8 FROM nums GROUP BY (i - 1) % 12;
INSERT INTO tmtype (tmClassId, cono, TmTypeCaption, TmTypeValue, TmTypePl)
  SELECT '24', 'C01', 'ws' || (i % 10), group_concat(no, ','), 1.8 FROM nums GROUP BY i % 10;

-- Property number groups: links Cont_ + Tmvalue (tmpropertytype, TmQianHou, wx) or Cont_ + Tmid
-- (tmproperty).
INSERT INTO tmcombo (Tmid, Tmvalue, TmNo, TmCaption) VALUES
  ('p01', 'red', '01,02,07,08,12,13,18,19,23,24,29,30,34,35,40,45,46', 'tmpropertytype'),
  ('p02', 'blue', '03,04,09,10,14,15,20,25,26,31,36,37,41,42,47,48', 'tmpropertytype'),
  ('p03', 'green', '05,06,11,16,17,21,22,27,28,32,33,38,39,43,44,49', 'tmpropertytype');
INSERT INTO tmcombo (Tmid, Tmvalue, TmNo, TmCaption)
  SELECT 'p04', 'odd', group_concat(no, ','), 'tmpropertytype' FROM nums WHERE i % 2 = 1;
INSERT INTO tmcombo (Tmid, Tmvalue, TmNo, TmCaption)
  SELECT 'p05', 'even', group_concat(no, ','), 'tmpropertytype' FROM nums WHERE i % 2 = 0;
INSERT INTO tmcombo (Tmid, Tmvalue, TmNo, TmCaption)
  SELECT 'p06', 'big', group_concat(no, ','), 'tmpropertytype' FROM nums WHERE i >= 25;
INSERT INTO tmcombo (Tmid, Tmvalue, TmNo, TmCaption)
  SELECT 'p07', 'small', group_concat(no, ','), 'tmpropertytype' FROM nums WHERE i < 25;
INSERT INTO tmcombo (Tmid, Tmvalue, TmNo, TmCaption)
  SELECT 'q01', 'qx', group_concat(no, ','), 'TmQianHou' FROM nums WHERE (i - 1) % 12 < 6;
INSERT INTO tmcombo (Tmid, Tmvalue, TmNo, TmCaption)
  SELECT 'q02', 'hx', group_concat(no, ','), 'TmQianHou' FROM nums WHERE (i - 1) % 12 >= 6;
INSERT INTO tmcombo (Tmid, Tmvalue, TmNo, TmCaption)
  SELECT 'w0' || k, 'wx_' || substr('jmsht', k + 1, 1), group_concat(no, ','), 'wx'
  FROM (SELECT i % 5 AS k, no FROM nums) GROUP BY k;
INSERT INTO tmcombo (Tmid, Tmvalue, TmNo, TmCaption)
  SELECT 'jq', '家禽', group_concat(no, ','), 'tmproperty' FROM nums WHERE (i - 1) % 12 IN (1, 6, 7, 9, 10, 11);
INSERT INTO tmcombo (Tmid, Tmvalue, TmNo, TmCaption)
  SELECT 'ys', '野兽', group_concat(no, ','), 'tmproperty' FROM nums WHERE (i - 1) % 12 NOT IN (1, 6, 7, 9, 10, 11);

-- Stakes: 010101 is under the lower manager 0101, 010201 is not; draw 2026139 is a past draw.
INSERT INTO tmwinchip (tmDateNo, CoNo, class_id, TmTypeId, Chip_Number, tmje)
  SELECT d, 'C01', cid, (SELECT TmTypeId FROM tmtype WHERE tmClassId = c AND TmTypeCaption = cap), 1, je FROM (
    SELECT 2026140 AS d, '010101' AS cid, '01' AS c, '07' AS cap, 100 AS je
    UNION ALL SELECT 2026140, '010201', '01', '07', 200
    UNION ALL SELECT 2026140, '010101', '01', '49', 30
    UNION ALL SELECT 2026140, '010101', '02', 'TmOdd', 50
    UNION ALL SELECT 2026140, '010201', '37', 'TmRed', 80
    UNION ALL SELECT 2026139, '010101', '01', '07', 999
    UNION ALL SELECT 2026140, '010101', '41', '07', 60
    UNION ALL SELECT 2026140, '010201', '42', '07', 40
    UNION ALL SELECT 2026140, '010101', '05', '07', 70
    UNION ALL SELECT 2026140, '010101', '06', 'ZhOdd', 20
    UNION ALL SELECT 2026140, '010101', '26', '07', 15
    UNION ALL SELECT 2026140, '010201', '31', '07', 25
    UNION ALL SELECT 2026140, '010101', '16', 'Z1Odd', 35
    UNION ALL SELECT 2026140, '010101', '10', '2y', 45
    UNION ALL SELECT 2026140, '010201', '48', 'sz4', 5
    UNION ALL SELECT 2026140, '010101', '21', 'rOdd', 55
    UNION ALL SELECT 2026140, '010101', '19', 'yx1', 65
    UNION ALL SELECT 2026140, '010201', '24', 'ws0', 75);

-- Tiers B..G of every item: tier A plus the class's offset.
UPDATE tmtype SET
  TmTypePl_b = TmTypePl + s.TmPlB, TmTypePl_c = TmTypePl + s.TmPlC, TmTypePl_d = TmTypePl + s.TmPlD,
  TmTypePl_e = TmTypePl + s.TmPlE, TmTypePl_f = TmTypePl + s.TmPlF, TmTypePl_g = TmTypePl + s.TmPlG,
  TmTypePlA_b = TmTypePlA + s.TmPlB, TmTypePlA_c = TmTypePlA + s.TmPlC, TmTypePlA_d = TmTypePlA + s.TmPlD,
  TmTypePlA_e = TmTypePlA + s.TmPlE, TmTypePlA_f = TmTypePlA + s.TmPlF, TmTypePlA_g = TmTypePlA + s.TmPlG
FROM tmplsetupauto s WHERE s.TmClassId = tmtype.tmClassId AND s.CoNo = tmtype.cono;
