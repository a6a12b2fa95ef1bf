-- Schema of the back end's SQLite database: the tables and views the pages read.
CREATE TABLE company (
  CoNo TEXT PRIMARY KEY,
  CoName TEXT NOT NULL,
  tmAtoBValue REAL NOT NULL DEFAULT 0,
  zmAtoBValue REAL NOT NULL DEFAULT 0
);

CREATE TABLE manager (
  UserName TEXT PRIMARY KEY,
  UserPass TEXT NOT NULL,
  CoNo TEXT NOT NULL REFERENCES company(CoNo),
  AdminLevel TEXT NOT NULL,
  class_id TEXT NOT NULL,
  SubShow TEXT NOT NULL DEFAULT '0',
  ChipList TEXT NOT NULL DEFAULT '0'
);

-- Draws; the company's current draw is the one with the highest tmwinno.
CREATE TABLE tmwin (
  tmwinno INTEGER NOT NULL,
  CoNo TEXT NOT NULL REFERENCES company(CoNo),
  tmwinName TEXT NOT NULL,
  tmwindate TEXT NOT NULL,
  TmStop TEXT NOT NULL,
  PRIMARY KEY (tmwinno, CoNo)
);

-- Bet items of every class with their odds (TmTypePl), second odds (TmTypePlA) and stop flags
-- on tiers A to G.
CREATE TABLE tmtype (
  TmTypeId INTEGER PRIMARY KEY,
  tmClassId TEXT NOT NULL,
  cono TEXT NOT NULL,
  TmTypeCaption TEXT NOT NULL,
  TmTypeValue TEXT NOT NULL DEFAULT '',
  tmje REAL NOT NULL DEFAULT 0,
  tmNumber INTEGER NOT NULL DEFAULT 0,
  TmTypePl REAL NOT NULL DEFAULT 0, TmTypePl_b REAL NOT NULL DEFAULT 0, TmTypePl_c REAL NOT NULL DEFAULT 0,
  TmTypePl_d REAL NOT NULL DEFAULT 0, TmTypePl_e REAL NOT NULL DEFAULT 0, TmTypePl_f REAL NOT NULL DEFAULT 0,
  TmTypePl_g REAL NOT NULL DEFAULT 0,
  TmTypeStop INTEGER NOT NULL DEFAULT 0, TmTypeStop_B INTEGER NOT NULL DEFAULT 0, TmTypeStop_C INTEGER NOT NULL DEFAULT 0,
  TmTypeStop_D INTEGER NOT NULL DEFAULT 0, TmTypeStop_E INTEGER NOT NULL DEFAULT 0, TmTypeStop_F INTEGER NOT NULL DEFAULT 0,
  TmTypeStop_G INTEGER NOT NULL DEFAULT 0,
  TmTypePlA REAL NOT NULL DEFAULT 0, TmTypePlA_b REAL NOT NULL DEFAULT 0, TmTypePlA_c REAL NOT NULL DEFAULT 0,
  TmTypePlA_d REAL NOT NULL DEFAULT 0, TmTypePlA_e REAL NOT NULL DEFAULT 0, TmTypePlA_f REAL NOT NULL DEFAULT 0,
  TmTypePlA_g REAL NOT NULL DEFAULT 0,
  UNIQUE (tmClassId, cono, TmTypeCaption)
);

-- Tier offsets B to G of each class, added to the tier A odds.
CREATE TABLE tmplsetupauto (
  SysId INTEGER PRIMARY KEY,
  TmClassId TEXT NOT NULL,
  TmClassName TEXT NOT NULL,
  CoNo TEXT NOT NULL,
  TmSetupAuto INTEGER NOT NULL DEFAULT 0,
  TmJe REAL NOT NULL DEFAULT 0,
  TmPlB REAL NOT NULL DEFAULT 0, TmPlC REAL NOT NULL DEFAULT 0, TmPlD REAL NOT NULL DEFAULT 0,
  TmPlE REAL NOT NULL DEFAULT 0, TmPlF REAL NOT NULL DEFAULT 0, TmPlG REAL NOT NULL DEFAULT 0,
  showid INTEGER NOT NULL DEFAULT 0
);

-- Number groups for the property links (TmCaption: tmpropertytype, TmQianHou, wx, tmproperty).
CREATE TABLE tmcombo (
  Tmid TEXT PRIMARY KEY,
  Tmvalue TEXT NOT NULL,
  TmNo TEXT NOT NULL,
  TmCaption TEXT NOT NULL
);

-- Stakes: one row per bet, class_id is the bettor's place in the account tree.
CREATE TABLE tmwinchip (
  ChipId INTEGER PRIMARY KEY,
  tmDateNo INTEGER NOT NULL,
  CoNo TEXT NOT NULL,
  class_id TEXT NOT NULL,
  TmTypeId INTEGER NOT NULL REFERENCES tmtype(TmTypeId),
  Chip_Number INTEGER NOT NULL DEFAULT 1,
  tmje REAL NOT NULL
);

CREATE VIEW v_tmwinchipsum AS
  SELECT c.tmDateNo, c.CoNo, c.class_id, t.tmClassId, c.TmTypeId, t.TmTypeCaption, c.Chip_Number, c.tmje
  FROM tmwinchip c INNER JOIN tmtype t ON t.TmTypeId = c.TmTypeId;

CREATE VIEW v_tmtype_a AS SELECT TmTypeId, tmClassId AS TmClassId, cono, TmTypeCaption, TmTypeValue, tmje, tmNumber,
  TmTypePl AS TmTypePl, TmTypePlA AS TmTypePlA, TmTypeStop AS TmTypeStop FROM tmtype;
CREATE VIEW v_tmtype_b AS SELECT TmTypeId, tmClassId AS TmClassId, cono, TmTypeCaption, TmTypeValue, tmje, tmNumber,
  TmTypePl_b AS TmTypePl, TmTypePlA_b AS TmTypePlA, TmTypeStop_B AS TmTypeStop FROM tmtype;
CREATE VIEW v_tmtype_c AS SELECT TmTypeId, tmClassId AS TmClassId, cono, TmTypeCaption, TmTypeValue, tmje, tmNumber,
  TmTypePl_c AS TmTypePl, TmTypePlA_c AS TmTypePlA, TmTypeStop_C AS TmTypeStop FROM tmtype;
CREATE VIEW v_tmtype_d AS SELECT TmTypeId, tmClassId AS TmClassId, cono, TmTypeCaption, TmTypeValue, tmje, tmNumber,
  TmTypePl_d AS TmTypePl, TmTypePlA_d AS TmTypePlA, TmTypeStop_D AS TmTypeStop FROM tmtype;
CREATE VIEW v_tmtype_e AS SELECT TmTypeId, tmClassId AS TmClassId, cono, TmTypeCaption, TmTypeValue, tmje, tmNumber,
  TmTypePl_e AS TmTypePl, TmTypePlA_e AS TmTypePlA, TmTypeStop_E AS TmTypeStop FROM tmtype;
CREATE VIEW v_tmtype_f AS SELECT TmTypeId, tmClassId AS TmClassId, cono, TmTypeCaption, TmTypeValue, tmje, tmNumber,
  TmTypePl_f AS TmTypePl, TmTypePlA_f AS TmTypePlA, TmTypeStop_F AS TmTypeStop FROM tmtype;
CREATE VIEW v_tmtype_g AS SELECT TmTypeId, tmClassId AS TmClassId, cono, TmTypeCaption, TmTypeValue, tmje, tmNumber,
  TmTypePl_g AS TmTypePl, TmTypePlA_g AS TmTypePlA, TmTypeStop_G AS TmTypeStop FROM tmtype;
