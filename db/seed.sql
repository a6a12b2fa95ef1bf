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
  ('07', '总和大小', 'C01', -0.01, -0.02, -0.03, -0.04, -0.05, -0.06, 8);

-- Items with their tier A odds; the other tiers are filled from the offsets at the end.
INSERT INTO tmtype (tmClassId, cono, TmTypeCaption, TmTypePl) SELECT '01', 'C01', no, 40 FROM nums;
INSERT INTO tmtype (tmClassId, cono, TmTypeCaption, TmTypePl) SELECT '41', 'C01', no, 41.5 FROM nums;
INSERT INTO tmtype (tmClassId, cono, TmTypeCaption, TmTypePl) VALUES
  ('02', 'C01', 'TmOdd', 1.9), ('02', 'C01', 'TmEven', 1.9),
  ('03', 'C01', 'TmBig', 1.9), ('03', 'C01', 'TmSmall', 1.9),
  ('04', 'C01', 'TmSumOdd', 1.9), ('04', 'C01', 'TmSumEven', 1.9),
  ('37', 'C01', 'TmRed', 2.8), ('37', 'C01', 'TmGreen', 2.85), ('37', 'C01', 'TmBlue', 2.85);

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
    UNION ALL SELECT 2026139, '010101', '01', '07', 999);

-- Tiers B..G of every item: tier A plus the class's offset.
UPDATE tmtype SET
  TmTypePl_b = TmTypePl + coalesce((SELECT TmPlB FROM tmplsetupauto s WHERE s.TmClassId = tmtype.tmClassId AND s.CoNo = tmtype.cono), 0),
  TmTypePl_c = TmTypePl + coalesce((SELECT TmPlC FROM tmplsetupauto s WHERE s.TmClassId = tmtype.tmClassId AND s.CoNo = tmtype.cono), 0),
  TmTypePl_d = TmTypePl + coalesce((SELECT TmPlD FROM tmplsetupauto s WHERE s.TmClassId = tmtype.tmClassId AND s.CoNo = tmtype.cono), 0),
  TmTypePl_e = TmTypePl + coalesce((SELECT TmPlE FROM tmplsetupauto s WHERE s.TmClassId = tmtype.tmClassId AND s.CoNo = tmtype.cono), 0),
  TmTypePl_f = TmTypePl + coalesce((SELECT TmPlF FROM tmplsetupauto s WHERE s.TmClassId = tmtype.tmClassId AND s.CoNo = tmtype.cono), 0),
  TmTypePl_g = TmTypePl + coalesce((SELECT TmPlG FROM tmplsetupauto s WHERE s.TmClassId = tmtype.tmClassId AND s.CoNo = tmtype.cono), 0),
  TmTypePlA_b = TmTypePlA + coalesce((SELECT TmPlB FROM tmplsetupauto s WHERE s.TmClassId = tmtype.tmClassId AND s.CoNo = tmtype.cono), 0),
  TmTypePlA_c = TmTypePlA + coalesce((SELECT TmPlC FROM tmplsetupauto s WHERE s.TmClassId = tmtype.tmClassId AND s.CoNo = tmtype.cono), 0),
  TmTypePlA_d = TmTypePlA + coalesce((SELECT TmPlD FROM tmplsetupauto s WHERE s.TmClassId = tmtype.tmClassId AND s.CoNo = tmtype.cono), 0),
  TmTypePlA_e = TmTypePlA + coalesce((SELECT TmPlE FROM tmplsetupauto s WHERE s.TmClassId = tmtype.tmClassId AND s.CoNo = tmtype.cono), 0),
  TmTypePlA_f = TmTypePlA + coalesce((SELECT TmPlF FROM tmplsetupauto s WHERE s.TmClassId = tmtype.tmClassId AND s.CoNo = tmtype.cono), 0),
  TmTypePlA_g = TmTypePlA + coalesce((SELECT TmPlG FROM tmplsetupauto s WHERE s.TmClassId = tmtype.tmClassId AND s.CoNo = tmtype.cono), 0);
