-- Sample luminaire database (schema version 5.0), made-up data.
-- Stands in for the Jet file zentevik.mdb: the build turns this script into an SQLite file with that
-- name (pps.csproj, target BuildSampleDatabase), read by the OleDb stand-in in stubs/oledb.
-- Column types: DOUBLE for numbers read with GetDouble, INT for those read with GetInt32, TEXT COLLATE
-- NOCASE for text (Jet compares text without case), NOT NULL where the code reads without IsDBNull.
-- Intensity tables: cd/klm, C-gamma, cone angles and C-planes in degrees, values plane by plane with
-- the cone angle varying fastest.

CREATE TABLE Version (
  Version      TEXT COLLATE NOCASE NOT NULL,
  Description  TEXT COLLATE NOCASE NOT NULL,
  CreationDate TEXT COLLATE NOCASE NOT NULL
);

-- Translation tables: one name per code and language.
CREATE TABLE ProductCategory (
  ProductCatCode TEXT COLLATE NOCASE NOT NULL,
  LanguageCode   TEXT COLLATE NOCASE NOT NULL,
  ProductCatName TEXT COLLATE NOCASE NOT NULL,
  PRIMARY KEY (ProductCatCode, LanguageCode)
);
CREATE TABLE ProductSubCategory (
  ProductSubCatCode TEXT COLLATE NOCASE NOT NULL,
  LanguageCode      TEXT COLLATE NOCASE NOT NULL,
  ProductSubCatName TEXT COLLATE NOCASE NOT NULL,
  PRIMARY KEY (ProductSubCatCode, LanguageCode)
);
CREATE TABLE CatalogGroup (
  CatGroupCode TEXT COLLATE NOCASE NOT NULL,
  LanguageCode TEXT COLLATE NOCASE NOT NULL,
  CatGroupName TEXT COLLATE NOCASE NOT NULL,
  PRIMARY KEY (CatGroupCode, LanguageCode)
);
CREATE TABLE LampCategory (
  LampCatCode  TEXT COLLATE NOCASE NOT NULL,
  LanguageCode TEXT COLLATE NOCASE NOT NULL,
  LampCatName  TEXT COLLATE NOCASE NOT NULL,
  PRIMARY KEY (LampCatCode, LanguageCode)
);
CREATE TABLE Gear (
  GearCode     TEXT COLLATE NOCASE NOT NULL,
  LanguageCode TEXT COLLATE NOCASE NOT NULL,
  GearName     TEXT COLLATE NOCASE NOT NULL,
  PRIMARY KEY (GearCode, LanguageCode)
);

-- Products: Brand - CatalogFamily - Housing - HousingOptics - PhotometricProduct - PhotometricProductDetail.
CREATE TABLE Brand (
  BrandCode     TEXT COLLATE NOCASE NOT NULL PRIMARY KEY,
  BrandName     TEXT COLLATE NOCASE NOT NULL,
  BrandSequence INT
);
CREATE TABLE CatalogFamily (
  CatalogFamilyID   INT NOT NULL PRIMARY KEY,
  CatalogFamilyCode TEXT COLLATE NOCASE NOT NULL,
  CatalogFamilyName TEXT COLLATE NOCASE NOT NULL,
  BrandCode         TEXT COLLATE NOCASE NOT NULL REFERENCES Brand (BrandCode),
  ProductCatCode    TEXT COLLATE NOCASE NOT NULL,
  ProductSubCatCode TEXT COLLATE NOCASE NOT NULL,
  CatGroupCode      TEXT COLLATE NOCASE NOT NULL,
  TemplateCode      TEXT COLLATE NOCASE,
  SecurityLevel     INT
);
CREATE TABLE CatalogFamilyText (
  CatalogFamilyID   INT NOT NULL REFERENCES CatalogFamily (CatalogFamilyID),
  LanguageCode      TEXT COLLATE NOCASE NOT NULL,
  CatalogFamilyText TEXT COLLATE NOCASE NOT NULL,
  PRIMARY KEY (CatalogFamilyID, LanguageCode)
);
-- GeometricType and OpticalType: 0 point, 1 round (length 1 = diameter), 2 cylinder (height,
-- diameter), 3 rectangular (height, width, length); lengths in metres.
CREATE TABLE Housing (
  HousingID         INT NOT NULL PRIMARY KEY,
  CatalogFamilyID   INT NOT NULL REFERENCES CatalogFamily (CatalogFamilyID),
  HousingName       TEXT COLLATE NOCASE NOT NULL,
  PFC               TEXT COLLATE NOCASE NOT NULL,
  GeometricType     INT NOT NULL,
  GeometricLength1  DOUBLE,
  GeometricLength2  DOUBLE,
  GeometricLength3  DOUBLE,
  RecessedDepth     DOUBLE
);
CREATE TABLE HousingOptics (
  HousingOpticsID INT NOT NULL PRIMARY KEY,
  HousingID       INT NOT NULL REFERENCES Housing (HousingID),
  OpticName       TEXT COLLATE NOCASE NOT NULL,
  OpticalType     INT NOT NULL,
  OpticalLength1  DOUBLE,
  OpticalLength2  DOUBLE,
  OpticalLength3  DOUBLE,
  Surface76       DOUBLE,
  Surface85       DOUBLE,
  PictureCode     TEXT COLLATE NOCASE,
  Model3DCode     TEXT COLLATE NOCASE
);
-- ReleaseStatus and MeasurementStatus: the first letter counts (Released, Preliminary, ...).
CREATE TABLE PhotometricProduct (
  PhmProductID     INT NOT NULL PRIMARY KEY,
  HousingOpticsID  INT NOT NULL REFERENCES HousingOptics (HousingOpticsID),
  LampName         TEXT COLLATE NOCASE NOT NULL REFERENCES Lamp (LampName),
  NrOfLamps        INT NOT NULL,
  CorrectionFactor DOUBLE,
  ReleaseStatus    TEXT COLLATE NOCASE NOT NULL,
  MeasurementCode  TEXT COLLATE NOCASE NOT NULL REFERENCES Measurement (MeasurementCode)
);
-- PhmProductFlux is the flux of all lamps. A NULL name gives a generated reference name, a NULL
-- flux the LampFlux value, a NULL power the LuminairePower value, a NULL voltage the lamp family's.
CREATE TABLE PhotometricProductDetail (
  PhmProductID               INT NOT NULL REFERENCES PhotometricProduct (PhmProductID),
  GearCode                   TEXT COLLATE NOCASE NOT NULL,
  PhmProductName             TEXT COLLATE NOCASE,
  PhmProductFlux             DOUBLE,
  PhmProductPowerConsumption DOUBLE,
  PhmProductVoltage          DOUBLE,
  PRIMARY KEY (PhmProductID, GearCode)
);

-- Lamps, gears, colours and powers.
CREATE TABLE LampFamily (
  LampFamilyCode   TEXT COLLATE NOCASE NOT NULL PRIMARY KEY,
  LampInputVoltage DOUBLE,
  LampCatCode      TEXT COLLATE NOCASE NOT NULL
);
CREATE TABLE Lamp (
  LampName       TEXT COLLATE NOCASE NOT NULL PRIMARY KEY,
  LampFamilyCode TEXT COLLATE NOCASE NOT NULL REFERENCES LampFamily (LampFamilyCode)
);
CREATE TABLE LampGear (
  LampName TEXT COLLATE NOCASE NOT NULL REFERENCES Lamp (LampName),
  GearCode TEXT COLLATE NOCASE NOT NULL,
  PRIMARY KEY (LampName, GearCode)
);
-- ColourCode '-': the lamp has no colour choice.
CREATE TABLE LampFlux (
  LampName   TEXT COLLATE NOCASE NOT NULL,
  GearCode   TEXT COLLATE NOCASE NOT NULL,
  ColourCode TEXT COLLATE NOCASE NOT NULL,
  LampFlux   DOUBLE,
  PRIMARY KEY (LampName, GearCode, ColourCode)
);
-- Only the first row per lamp and gear is read: keep the nominal colour temperature first
-- (no key, so rows come back in the order given here).
CREATE TABLE LampColourTemperature (
  LampName          TEXT COLLATE NOCASE NOT NULL,
  GearCode          TEXT COLLATE NOCASE NOT NULL,
  ColourTemperature INT,
  Correction_phi    DOUBLE,
  Correction_power  DOUBLE
);
CREATE TABLE LuminairePower (
  LampName         TEXT COLLATE NOCASE NOT NULL,
  GearCode         TEXT COLLATE NOCASE NOT NULL,
  NrOfLamps        INT NOT NULL,
  PowerConsumption DOUBLE NOT NULL,
  PRIMARY KEY (LampName, GearCode, NrOfLamps)
);

-- Photometry. MeasurementSystem is 'C-GAMMA' or 'B-BETA' (exact case); dates are 'yyyy-MM-dd' text.
CREATE TABLE Measurement (
  MeasurementCode    TEXT COLLATE NOCASE NOT NULL PRIMARY KEY,
  MeasurementStatus  TEXT COLLATE NOCASE NOT NULL,
  MeasurementSystem  TEXT NOT NULL,
  MeasurementDate    TEXT NOT NULL,
  TiltAtMeasurement  DOUBLE,
  B_Angle            DOUBLE,
  LumenBasis         DOUBLE,
  SymmetryCodeCones  INT,
  SymmetryCodePlanes INT,
  TextualInfo        TEXT COLLATE NOCASE
);
CREATE TABLE IntensityTable (
  MeasurementCode     TEXT COLLATE NOCASE NOT NULL PRIMARY KEY REFERENCES Measurement (MeasurementCode),
  NrConeAngles        INT NOT NULL,
  NrPlaneAngles       INT NOT NULL,
  ListConeAngles      TEXT NOT NULL,
  ListPlaneAngles     TEXT NOT NULL,
  ListIntensityValues TEXT NOT NULL
);
CREATE TABLE PhotometricPerformance (
  MeasurementCode    TEXT COLLATE NOCASE NOT NULL PRIMARY KEY REFERENCES Measurement (MeasurementCode),
  SpaceHeightRatioL  DOUBLE,
  SpaceHeightRatioC  DOUBLE,
  VBA0               DOUBLE,
  VBA180             DOUBLE,
  K_Factor           INT,
  UTE_Classification TEXT COLLATE NOCASE,
  LumenDown          DOUBLE,
  LumenTotal         DOUBLE
);

CREATE TABLE Picture (
  PictureCode TEXT COLLATE NOCASE NOT NULL PRIMARY KEY,
  Picture     BLOB
);

-- ---------------------------------------------------------------------------------------------

INSERT INTO Version (Version, Description, CreationDate) VALUES
  ('5.0', 'Sample Photometric Database 2024-01-15', '2024-01-15');

INSERT INTO ProductCategory (ProductCatCode, LanguageCode, ProductCatName) VALUES
  ('IND', 'UK', 'Indoor'),
  ('OUT', 'UK', 'Outdoor'),
  ('IND', 'NL', 'Binnen'),
  ('OUT', 'NL', 'Buiten');

INSERT INTO ProductSubCategory (ProductSubCatCode, LanguageCode, ProductSubCatName) VALUES
  ('DOWNL', 'UK', 'Downlights'),
  ('FLOOD', 'UK', 'Floodlights'),
  ('REC', 'UK', 'Recessed luminaires'),
  ('ROAD', 'UK', 'Road lighting'),
  ('SUSP', 'UK', 'Suspended luminaires'),
  ('DOWNL', 'NL', 'Downlights'),
  ('FLOOD', 'NL', 'Schijnwerpers'),
  ('REC', 'NL', 'Inbouwarmaturen'),
  ('ROAD', 'NL', 'Wegverlichting'),
  ('SUSP', 'NL', 'Pendelarmaturen');

INSERT INTO CatalogGroup (CatGroupCode, LanguageCode, CatGroupName) VALUES
  ('COMM', 'UK', 'Commercial lighting'),
  ('PUBL', 'UK', 'Public lighting'),
  ('COMM', 'NL', 'Zakelijke verlichting'),
  ('PUBL', 'NL', 'Openbare verlichting');

INSERT INTO LampCategory (LampCatCode, LanguageCode, LampCatName) VALUES
  ('FLU', 'UK', 'Fluorescent'),
  ('HID', 'UK', 'High-intensity discharge'),
  ('LED', 'UK', 'LED'),
  ('FLU', 'NL', 'Fluorescentie'),
  ('HID', 'NL', 'Hogedrukontlading'),
  ('LED', 'NL', 'LED');

INSERT INTO Gear (GearCode, LanguageCode, GearName) VALUES
  ('DALI', 'UK', 'DALI dimmable'),
  ('EM', 'UK', 'Electromagnetic ballast'),
  ('HF', 'UK', 'High-frequency electronic'),
  ('NO', 'UK', 'No separate gear'),
  ('DALI', 'NL', 'DALI dimbaar'),
  ('EM', 'NL', 'Elektromagnetisch voorschakelapparaat'),
  ('HF', 'NL', 'Hoogfrequent elektronisch'),
  ('NO', 'NL', 'Geen apart voorschakelapparaat');

INSERT INTO Brand (BrandCode, BrandName, BrandSequence) VALUES
  ('ZEN', 'Zentevik', 1),
  ('VLX', 'Vellabex', 2);

INSERT INTO CatalogFamily (CatalogFamilyID, CatalogFamilyCode, CatalogFamilyName, BrandCode, ProductCatCode, ProductSubCatCode, CatGroupCode, TemplateCode, SecurityLevel) VALUES
  (1, 'DL100', 'Aurora Downlight', 'ZEN', 'IND', 'DOWNL', 'COMM', 'IND_STD', 0),
  (2, 'DL110', 'Nova Downlight', 'VLX', 'IND', 'DOWNL', 'COMM', NULL, NULL),
  (3, 'RC200', 'Lumen Recessed', 'ZEN', 'IND', 'REC', 'COMM', 'IND_STD', 0),
  (4, 'SP300', 'Linea Suspended', 'VLX', 'IND', 'SUSP', 'COMM', 'IND_STD', 1),
  (5, 'FL500', 'Arena Flood', 'VLX', 'OUT', 'FLOOD', 'PUBL', 'OUT_STD', 0),
  (6, 'RD400', 'Via Road', 'ZEN', 'OUT', 'ROAD', 'PUBL', 'OUT_STD', 0);

INSERT INTO CatalogFamilyText (CatalogFamilyID, LanguageCode, CatalogFamilyText) VALUES
  (1, 'UK', 'Aurora is a recessed LED downlight for offices and corridors, with a wide or a narrow beam.'),
  (1, 'NL', 'Aurora is een inbouw-LED-downlight voor kantoren en gangen, met brede of smalle bundel.'),
  (2, 'UK', 'Nova is a surface-mounted downlight with an opal cover for soft, even light.'),
  (2, 'NL', 'Nova is een opbouwdownlight met opaal afdekking voor zacht, gelijkmatig licht.'),
  (3, 'UK', 'Lumen is a recessed module for fluorescent lamps with a mirror louvre or an opal diffuser.'),
  (3, 'NL', 'Lumen is een inbouwarmatuur voor TL-lampen met spiegelraster of opaal diffusor.'),
  (4, 'UK', 'Linea is a slim suspended LED profile, direct or direct/indirect.'),
  (4, 'NL', 'Linea is een slank LED-pendelprofiel, direct of direct/indirect.'),
  (5, 'UK', 'Arena is a compact floodlight with symmetric or asymmetric reflectors.'),
  (5, 'NL', 'Arena is een compacte schijnwerper met symmetrische of asymmetrische reflector.'),
  (6, 'UK', 'Via is a road luminaire in two sizes with wide and medium road optics.'),
  (6, 'NL', 'Via is een wegverlichtingsarmatuur in twee maten met brede en middelbrede wegoptiek.');

INSERT INTO Housing (HousingID, CatalogFamilyID, HousingName, PFC, GeometricType, GeometricLength1, GeometricLength2, GeometricLength3, RecessedDepth) VALUES
  (1, 1, 'DL100 LED24', 'DL100-24', 1, 0.22, NULL, NULL, 0.09),
  (2, 1, 'DL100 LED40', 'DL100-40', 1, 0.26, NULL, NULL, 0.11),
  (3, 2, 'DL110 LED40', 'DL110', 2, 0.12, 0.2, NULL, NULL),
  (4, 3, 'RC200 1x28W', 'RC200-1', 3, 0.07, 0.2, 1.2, 0.07),
  (5, 3, 'RC200 2x28W', 'RC200-2', 3, 0.07, 0.3, 1.2, 0.07),
  (6, 4, 'SP300 LED60', 'SP300', 3, 0.05, 0.06, 1.5, NULL),
  (7, 5, 'FL500 70W', 'FL500-70', 3, 0.12, 0.3, 0.35, NULL),
  (8, 5, 'FL500 LED', 'FL500-LED', 3, 0.1, 0.3, 0.35, NULL),
  (9, 6, 'RD400 Mini', 'RD400-S', 3, 0.1, 0.25, 0.5, NULL),
  (10, 6, 'RD400 Maxi', 'RD400-L', 3, 0.12, 0.32, 0.7, NULL);

INSERT INTO HousingOptics (HousingOpticsID, HousingID, OpticName, OpticalType, OpticalLength1, OpticalLength2, OpticalLength3, Surface76, Surface85, PictureCode, Model3DCode) VALUES
  (1, 1, 'WB', 1, 0.18, NULL, NULL, NULL, NULL, 'PIC_DL100', 'DL100_WB'),
  (2, 1, 'NB', 1, 0.18, NULL, NULL, NULL, NULL, 'PIC_DL100', NULL),
  (3, 2, 'WB', 1, 0.22, NULL, NULL, NULL, NULL, 'PIC_DL100', 'DL100_WB'),
  (4, 3, 'OPAL', 1, 0.19, NULL, NULL, NULL, NULL, 'PIC_DL110', NULL),
  (5, 4, 'MLO', 3, 0.0, 0.16, 1.15, 0.05, 0.03, 'PIC_RC200', 'RC200_MLO'),
  (6, 4, 'OPAL', 3, 0.0, 0.18, 1.17, NULL, NULL, 'PIC_RC200', NULL),
  (7, 5, 'MLO', 3, 0.0, 0.26, 1.15, 0.08, 0.05, 'PIC_RC200', 'RC200_MLO'),
  (8, 6, 'DIR', 3, 0.0, 0.05, 1.45, NULL, NULL, 'PIC_SP300', NULL),
  (9, 6, 'DIR-IND', 3, 0.0, 0.05, 1.45, NULL, NULL, 'PIC_SP300', NULL),
  (10, 7, 'S', 3, 0.0, 0.25, 0.3, NULL, NULL, 'PIC_FL500', 'FL500_S'),
  (11, 7, 'A', 3, 0.0, 0.25, 0.3, NULL, NULL, 'PIC_FL500', NULL),
  (12, 8, 'S', 3, 0.0, 0.25, 0.3, NULL, NULL, 'PIC_FL500', 'FL500_S'),
  (13, 9, 'DW', 3, 0.0, 0.2, 0.4, NULL, NULL, 'PIC_RD400', 'RD400_DW'),
  (14, 9, 'DM', 3, 0.0, 0.2, 0.4, NULL, NULL, 'PIC_RD400', NULL),
  (15, 10, 'DW', 3, 0.0, 0.26, 0.6, NULL, NULL, 'PIC_RD400', 'RD400_DW');

INSERT INTO PhotometricProduct (PhmProductID, HousingOpticsID, LampName, NrOfLamps, CorrectionFactor, ReleaseStatus, MeasurementCode) VALUES
  (1, 1, 'LED24S/840', 1, 1.0, 'Released', 'M_DL100_WB'),
  (2, 2, 'LED24S/840', 1, 1.0, 'Released', 'M_DL100_NB'),
  (3, 3, 'LED40S/830', 1, 0.98, 'Released', 'M_DL100_WB'),
  (4, 4, 'LED40S/830', 1, 1.0, 'Preliminary', 'M_DL110_OPAL'),
  (5, 5, 'TL5-28W', 1, 1.0, 'Released', 'M_RC200_MLO'),
  (6, 6, 'TL5-28W', 1, 1.0, 'Released', 'M_RC200_OPAL'),
  (7, 7, 'TL5-28W', 2, 1.0, 'Released', 'M_RC200_MLO'),
  (8, 8, 'LED60-CLO/740', 1, 1.0, 'Released', 'M_SP300_DIR'),
  (9, 9, 'LED60-CLO/740', 1, 1.0, 'Released', 'M_SP300_DI'),
  (10, 10, 'CDO-TT70W', 1, 1.0, 'Released', 'M_FL500_S'),
  (11, 11, 'CDO-TT70W', 1, 1.0, 'Preliminary', 'M_FL500_A'),
  (12, 12, 'LED90-CLO/740', 1, 1.0, 'Released', 'M_FL500_LED'),
  (13, 13, 'LED60-CLO/740', 1, 1.0, 'Released', 'M_RD400_DW'),
  (14, 14, 'LED60-CLO/740', 1, 1.0, 'Released', 'M_RD400_DM'),
  (15, 15, 'LED90-CLO/740', 1, 1.0, 'Released', 'M_RD400_DW'),
  (16, 15, 'CDO-TT70W', 2, 0.95, 'Preliminary', 'M_RD400_CDO');

INSERT INTO PhotometricProductDetail (PhmProductID, GearCode, PhmProductName, PhmProductFlux, PhmProductPowerConsumption, PhmProductVoltage) VALUES
  (1, 'DALI', 'DL100 LED24S/840 WB DALI', 2400.0, 25.0, 230.0),
  (1, 'NO', 'DL100 LED24S/840 WB', 2400.0, 24.0, NULL),
  (2, 'NO', NULL, 2400.0, 24.0, NULL),
  (3, 'DALI', NULL, 4000.0, 40.0, NULL),
  (3, 'NO', 'DL100 LED40S/830 WB', 4000.0, 38.5, NULL),
  (4, 'NO', NULL, 4000.0, NULL, NULL),
  (5, 'DALI', NULL, 2625.0, 33.0, NULL),
  (5, 'HF', NULL, 2625.0, NULL, NULL),
  (6, 'HF', NULL, NULL, NULL, NULL),
  (7, 'HF', NULL, NULL, NULL, NULL),
  (8, 'DALI', NULL, 6000.0, 54.0, NULL),
  (8, 'NO', 'SP300 LED60-CLO/740 DIR', 6000.0, 52.0, NULL),
  (9, 'NO', NULL, 6000.0, 52.0, NULL),
  (10, 'EM', NULL, 6600.0, 83.0, NULL),
  (10, 'HF', NULL, 6700.0, 78.0, NULL),
  (11, 'EM', NULL, 6600.0, 83.0, NULL),
  (12, 'NO', NULL, 9000.0, 75.0, NULL),
  (13, 'DALI', NULL, 6000.0, 54.0, NULL),
  (13, 'NO', 'RD400 Mini LED60-CLO/740 DW', 6000.0, 52.0, NULL),
  (14, 'NO', NULL, 6000.0, 52.0, NULL),
  (15, 'NO', NULL, 9000.0, 75.0, NULL),
  (16, 'EM', NULL, NULL, NULL, NULL),
  (16, 'HF', NULL, NULL, NULL, NULL);

INSERT INTO LampFamily (LampFamilyCode, LampInputVoltage, LampCatCode) VALUES
  ('CDO', 230.0, 'HID'),
  ('LEDCLO', 230.0, 'LED'),
  ('LEDMOD', 230.0, 'LED'),
  ('TL5', NULL, 'FLU');

INSERT INTO Lamp (LampName, LampFamilyCode) VALUES
  ('CDO-TT70W', 'CDO'),
  ('LED24S/840', 'LEDMOD'),
  ('LED40S/830', 'LEDMOD'),
  ('LED60-CLO/740', 'LEDCLO'),
  ('LED90-CLO/740', 'LEDCLO'),
  ('TL5-28W', 'TL5');

INSERT INTO LampGear (LampName, GearCode) VALUES
  ('CDO-TT70W', 'EM'),
  ('CDO-TT70W', 'HF'),
  ('LED24S/840', 'DALI'),
  ('LED24S/840', 'NO'),
  ('LED40S/830', 'DALI'),
  ('LED40S/830', 'NO'),
  ('LED60-CLO/740', 'DALI'),
  ('LED60-CLO/740', 'NO'),
  ('LED90-CLO/740', 'DALI'),
  ('LED90-CLO/740', 'NO'),
  ('TL5-28W', 'DALI'),
  ('TL5-28W', 'HF');

INSERT INTO LampFlux (LampName, GearCode, ColourCode, LampFlux) VALUES
  ('CDO-TT70W', 'EM', '-', 6600.0),
  ('CDO-TT70W', 'HF', '-', 6700.0),
  ('LED24S/840', 'DALI', '830', 2300.0),
  ('LED24S/840', 'DALI', '840', 2400.0),
  ('LED24S/840', 'NO', '830', 2300.0),
  ('LED24S/840', 'NO', '840', 2400.0),
  ('LED40S/830', 'DALI', '830', 4000.0),
  ('LED40S/830', 'NO', '830', 4000.0),
  ('LED40S/830', 'NO', '840', 4100.0),
  ('LED60-CLO/740', 'DALI', '740', 6000.0),
  ('LED60-CLO/740', 'NO', '740', 6000.0),
  ('LED60-CLO/740', 'NO', '757', 6200.0),
  ('LED90-CLO/740', 'DALI', '740', 9000.0),
  ('LED90-CLO/740', 'NO', '740', 9000.0),
  ('LED90-CLO/740', 'NO', '757', 9300.0),
  ('TL5-28W', 'DALI', '840', 2625.0),
  ('TL5-28W', 'HF', '830', 2600.0),
  ('TL5-28W', 'HF', '840', 2625.0),
  ('TL5-28W', 'HF', '865', 2500.0);

INSERT INTO LampColourTemperature (LampName, GearCode, ColourTemperature, Correction_phi, Correction_power) VALUES
  ('CDO-TT70W', 'EM', 2800, 1.0, 1.0),
  ('CDO-TT70W', 'HF', 2800, 1.0, 1.0),
  ('LED24S/840', 'DALI', 4000, 1.0, 1.0),
  ('LED24S/840', 'NO', 4000, 1.0, 1.0),
  ('LED24S/840', 'NO', 3000, 0.96, 1.0),
  ('LED40S/830', 'DALI', 3000, 1.0, 1.0),
  ('LED40S/830', 'NO', 3000, 1.0, 1.0),
  ('LED40S/830', 'NO', 4000, 1.02, 1.0),
  ('LED60-CLO/740', 'DALI', 4000, 1.0, 1.0),
  ('LED60-CLO/740', 'NO', 4000, 1.0, 1.0),
  ('LED60-CLO/740', 'NO', 5700, 1.03, 1.0),
  ('LED90-CLO/740', 'DALI', 4000, 1.0, 1.0),
  ('LED90-CLO/740', 'NO', 4000, 1.0, 1.0),
  ('LED90-CLO/740', 'NO', 5700, 1.03, 1.0),
  ('TL5-28W', 'DALI', 4000, 1.0, 1.0),
  ('TL5-28W', 'HF', 4000, 1.0, 1.0),
  ('TL5-28W', 'HF', 3000, 0.99, 1.0),
  ('TL5-28W', 'HF', 6500, 0.95, 1.0);

INSERT INTO LuminairePower (LampName, GearCode, NrOfLamps, PowerConsumption) VALUES
  ('CDO-TT70W', 'EM', 1, 83.0),
  ('CDO-TT70W', 'EM', 2, 164.0),
  ('CDO-TT70W', 'HF', 1, 78.0),
  ('CDO-TT70W', 'HF', 2, 154.0),
  ('LED24S/840', 'DALI', 1, 25.0),
  ('LED24S/840', 'NO', 1, 24.0),
  ('LED40S/830', 'DALI', 1, 40.0),
  ('LED40S/830', 'NO', 1, 38.5),
  ('LED60-CLO/740', 'DALI', 1, 54.0),
  ('LED60-CLO/740', 'NO', 1, 52.0),
  ('LED90-CLO/740', 'DALI', 1, 78.0),
  ('LED90-CLO/740', 'NO', 1, 75.0),
  ('TL5-28W', 'DALI', 1, 33.0),
  ('TL5-28W', 'DALI', 2, 64.0),
  ('TL5-28W', 'HF', 1, 32.0),
  ('TL5-28W', 'HF', 2, 62.0);

INSERT INTO Measurement (MeasurementCode, MeasurementStatus, MeasurementSystem, MeasurementDate, TiltAtMeasurement, B_Angle, LumenBasis, SymmetryCodeCones, SymmetryCodePlanes, TextualInfo) VALUES
  ('M_DL100_NB', 'Released', 'C-GAMMA', '2023-04-18', 0.0, 0.0, 2400.0, 4, 4, 'Downlight, narrow beam reflector'),
  ('M_DL100_WB', 'Released', 'C-GAMMA', '2023-04-18', 0.0, 0.0, 2400.0, 4, 4, 'Downlight, wide beam diffuser'),
  ('M_DL110_OPAL', 'Preliminary', 'C-GAMMA', '2023-09-02', 0.0, 0.0, 4000.0, 4, 4, 'Surface downlight, opal cover'),
  ('M_FL500_A', 'Preliminary', 'C-GAMMA', '2023-11-20', 0.0, 0.0, 6600.0, 4, 4, 'Floodlight, asymmetric reflector'),
  ('M_FL500_LED', 'Released', 'C-GAMMA', '2023-11-20', 0.0, 0.0, 9000.0, 4, 4, 'Floodlight LED, symmetric lens'),
  ('M_FL500_S', 'Released', 'C-GAMMA', '2023-10-05', 0.0, 0.0, 6600.0, 4, 4, 'Floodlight, narrow symmetric reflector'),
  ('M_RC200_MLO', 'Released', 'C-GAMMA', '2022-12-01', 0.0, 0.0, 2625.0, 4, 4, 'Recessed, mirror louvre'),
  ('M_RC200_OPAL', 'Released', 'C-GAMMA', '2022-12-01', 0.0, 0.0, 2625.0, 4, 4, 'Recessed, opal diffuser'),
  ('M_RD400_CDO', 'Preliminary', 'C-GAMMA', '2022-06-30', 0.0, 0.0, 13200.0, 4, 4, 'Road lantern, 2 discharge lamps'),
  ('M_RD400_DM', 'Released', 'C-GAMMA', '2023-02-14', 0.0, 0.0, 6000.0, 4, 4, 'Road luminaire, medium distribution'),
  ('M_RD400_DW', 'Released', 'C-GAMMA', '2023-02-14', 0.0, 0.0, 6000.0, 4, 4, 'Road luminaire, wide distribution'),
  ('M_SP300_DI', 'Released', 'C-GAMMA', '2023-07-07', 0.0, 0.0, 6000.0, 4, 4, 'Suspended, direct/indirect'),
  ('M_SP300_DIR', 'Released', 'C-GAMMA', '2023-07-07', 0.0, 0.0, 6000.0, 4, 4, 'Suspended, direct');

INSERT INTO IntensityTable (MeasurementCode, NrConeAngles, NrPlaneAngles, ListConeAngles, ListPlaneAngles, ListIntensityValues) VALUES
  ('M_DL100_NB', 13, 8, '0 15 30 45 60 75 90 105 120 135 150 165 180', '0 45 90 135 180 225 270 315', '1122.0 850.2 355.0 70.1 4.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 1122.0 850.2 355.0 70.1 4.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 1122.0 850.2 355.0 70.1 4.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 1122.0 850.2 355.0 70.1 4.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 1122.0 850.2 355.0 70.1 4.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 1122.0 850.2 355.0 70.1 4.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 1122.0 850.2 355.0 70.1 4.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 1122.0 850.2 355.0 70.1 4.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0'),
  ('M_DL100_WB', 13, 8, '0 15 30 45 60 75 90 105 120 135 150 165 180', '0 45 90 135 180 225 270 315', '272.9 263.6 236.4 193.0 136.5 70.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 272.9 263.6 236.4 193.0 136.5 70.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 272.9 263.6 236.4 193.0 136.5 70.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 272.9 263.6 236.4 193.0 136.5 70.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 272.9 263.6 236.4 193.0 136.5 70.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 272.9 263.6 236.4 193.0 136.5 70.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 272.9 263.6 236.4 193.0 136.5 70.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 272.9 263.6 236.4 193.0 136.5 70.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0'),
  ('M_DL110_OPAL', 13, 8, '0 15 30 45 60 75 90 105 120 135 150 165 180', '0 45 90 135 180 225 270 315', '252.9 242.5 212.8 166.8 110.1 49.9 0.0 0.0 0.0 0.0 0.0 0.0 0.0 252.9 242.5 212.8 166.8 110.1 49.9 0.0 0.0 0.0 0.0 0.0 0.0 0.0 252.9 242.5 212.8 166.8 110.1 49.9 0.0 0.0 0.0 0.0 0.0 0.0 0.0 252.9 242.5 212.8 166.8 110.1 49.9 0.0 0.0 0.0 0.0 0.0 0.0 0.0 252.9 242.5 212.8 166.8 110.1 49.9 0.0 0.0 0.0 0.0 0.0 0.0 0.0 252.9 242.5 212.8 166.8 110.1 49.9 0.0 0.0 0.0 0.0 0.0 0.0 0.0 252.9 242.5 212.8 166.8 110.1 49.9 0.0 0.0 0.0 0.0 0.0 0.0 0.0 252.9 242.5 212.8 166.8 110.1 49.9 0.0 0.0 0.0 0.0 0.0 0.0 0.0'),
  ('M_FL500_A', 13, 8, '0 15 30 45 60 75 90 105 120 135 150 165 180', '0 45 90 135 180 225 270 315', '84.2 88.8 170.6 370.6 288.9 70.6 2.4 0.0 0.0 0.0 0.0 0.0 0.0 84.2 87.7 156.3 325.1 252.8 63.4 2.1 0.0 0.0 0.0 0.0 0.0 0.0 84.1 85.0 121.7 215.0 165.5 46.2 1.2 0.0 0.0 0.0 0.0 0.0 0.0 84.1 82.3 87.1 105.0 78.2 28.9 0.4 0.0 0.0 0.0 0.0 0.0 0.0 84.0 81.2 72.8 59.4 42.0 21.8 0.0 0.0 0.0 0.0 0.0 0.0 0.0 84.1 82.3 87.1 105.0 78.2 28.9 0.4 0.0 0.0 0.0 0.0 0.0 0.0 84.1 85.0 121.7 215.0 165.5 46.2 1.2 0.0 0.0 0.0 0.0 0.0 0.0 84.2 87.7 156.3 325.1 252.8 63.4 2.1 0.0 0.0 0.0 0.0 0.0 0.0'),
  ('M_FL500_LED', 13, 8, '0 15 30 45 60 75 90 105 120 135 150 165 180', '0 45 90 135 180 225 270 315', '2936.6 1468.0 165.4 2.9 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 2936.6 1468.0 165.4 2.9 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 2936.6 1468.0 165.4 2.9 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 2936.6 1468.0 165.4 2.9 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 2936.6 1468.0 165.4 2.9 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 2936.6 1468.0 165.4 2.9 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 2936.6 1468.0 165.4 2.9 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 2936.6 1468.0 165.4 2.9 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0'),
  ('M_FL500_S', 13, 8, '0 15 30 45 60 75 90 105 120 135 150 165 180', '0 45 90 135 180 225 270 315', '3491.7 1234.1 46.7 0.1 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 3491.7 1234.1 46.7 0.1 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 3491.7 1234.1 46.7 0.1 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 3491.7 1234.1 46.7 0.1 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 3491.7 1234.1 46.7 0.1 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 3491.7 1234.1 46.7 0.1 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 3491.7 1234.1 46.7 0.1 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 3491.7 1234.1 46.7 0.1 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0'),
  ('M_RC200_MLO', 13, 8, '0 15 30 45 60 75 90 105 120 135 150 165 180', '0 45 90 135 180 225 270 315', '368.3 353.3 309.9 243.0 160.3 29.1 0.0 0.0 0.0 0.0 0.0 0.0 0.0 368.3 338.3 258.9 157.6 67.4 5.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0 368.3 323.9 216.3 102.2 28.3 1.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 368.3 338.3 258.9 157.6 67.4 5.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0 368.3 353.3 309.9 243.0 160.3 29.1 0.0 0.0 0.0 0.0 0.0 0.0 0.0 368.3 338.3 258.9 157.6 67.4 5.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0 368.3 323.9 216.3 102.2 28.3 1.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 368.3 338.3 258.9 157.6 67.4 5.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0'),
  ('M_RC200_OPAL', 13, 8, '0 15 30 45 60 75 90 105 120 135 150 165 180', '0 45 90 135 180 225 270 315', '210.0 202.8 181.9 148.5 105.0 54.3 0.0 0.0 0.0 0.0 0.0 0.0 0.0 210.0 201.4 176.7 138.5 91.4 41.5 0.0 0.0 0.0 0.0 0.0 0.0 0.0 210.0 200.0 171.7 129.3 79.6 31.7 0.0 0.0 0.0 0.0 0.0 0.0 0.0 210.0 201.4 176.7 138.5 91.4 41.5 0.0 0.0 0.0 0.0 0.0 0.0 0.0 210.0 202.8 181.9 148.5 105.0 54.3 0.0 0.0 0.0 0.0 0.0 0.0 0.0 210.0 201.4 176.7 138.5 91.4 41.5 0.0 0.0 0.0 0.0 0.0 0.0 0.0 210.0 200.0 171.7 129.3 79.6 31.7 0.0 0.0 0.0 0.0 0.0 0.0 0.0 210.0 201.4 176.7 138.5 91.4 41.5 0.0 0.0 0.0 0.0 0.0 0.0 0.0'),
  ('M_RD400_CDO', 19, 12, '0 10 20 30 40 50 60 70 80 90 100 110 120 130 140 150 160 170 180', '0 30 60 90 120 150 180 210 240 270 300 330', '152.3 150.0 143.2 134.5 152.9 270.1 349.8 189.9 45.0 0.5 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 152.3 150.0 143.2 134.1 147.0 242.1 305.3 167.5 42.0 0.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 152.3 150.0 143.2 133.3 135.2 186.2 216.4 122.7 36.0 0.3 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 152.3 150.0 143.2 132.8 129.4 158.2 171.9 100.3 33.0 0.2 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 152.3 150.0 143.2 133.3 135.2 186.2 216.4 122.7 36.0 0.3 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 152.3 150.0 143.2 134.1 147.0 242.1 305.3 167.5 42.0 0.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 152.3 150.0 143.2 134.5 152.9 270.1 349.8 189.9 45.0 0.5 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 83.8 82.5 78.8 73.8 80.9 133.2 167.9 92.1 23.1 0.2 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 83.8 82.5 78.7 73.3 74.4 102.4 119.0 67.5 19.8 0.1 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 83.8 82.5 78.7 73.1 71.2 87.0 94.6 55.2 18.1 0.1 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 83.8 82.5 78.7 73.3 74.4 102.4 119.0 67.5 19.8 0.1 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 83.8 82.5 78.8 73.8 80.9 133.2 167.9 92.1 23.1 0.2 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0'),
  ('M_RD400_DM', 19, 12, '0 10 20 30 40 50 60 70 80 90 100 110 120 130 140 150 160 170 180', '0 30 60 90 120 150 180 210 240 270 300 330', '208.6 205.4 196.0 180.7 170.5 314.9 486.7 167.6 38.7 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 208.6 205.4 196.0 180.7 168.8 285.5 424.5 151.9 38.3 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 208.6 205.4 196.0 180.7 165.3 226.7 300.3 120.7 37.5 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 208.6 205.4 196.0 180.7 163.5 197.4 238.1 105.0 37.1 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 208.6 205.4 196.0 180.7 165.3 226.7 300.3 120.7 37.5 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 208.6 205.4 196.0 180.7 168.8 285.5 424.5 151.9 38.3 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 208.6 205.4 196.0 180.7 170.5 314.9 486.7 167.6 38.7 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 114.7 113.0 107.8 99.4 92.8 157.0 233.5 83.6 21.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 114.7 113.0 107.8 99.4 90.9 124.7 165.1 66.4 20.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 114.7 113.0 107.8 99.4 89.9 108.5 131.0 57.8 20.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 114.7 113.0 107.8 99.4 90.9 124.7 165.1 66.4 20.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 114.7 113.0 107.8 99.4 92.8 157.0 233.5 83.6 21.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0'),
  ('M_RD400_DW', 19, 12, '0 10 20 30 40 50 60 70 80 90 100 110 120 130 140 150 160 170 180', '0 30 60 90 120 150 180 210 240 270 300 330', '217.5 214.1 204.3 188.3 169.2 193.8 364.3 339.6 88.7 1.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 217.5 214.1 204.3 188.3 168.8 185.0 322.8 296.5 80.4 1.2 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 217.5 214.1 204.3 188.3 167.9 167.5 239.7 210.3 63.9 0.7 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 217.5 214.1 204.3 188.3 167.5 158.7 198.2 167.2 55.6 0.5 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 217.5 214.1 204.3 188.3 167.9 167.5 239.7 210.3 63.9 0.7 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 217.5 214.1 204.3 188.3 168.8 185.0 322.8 296.5 80.4 1.2 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 217.5 214.1 204.3 188.3 169.2 193.8 364.3 339.6 88.7 1.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 119.6 117.8 112.4 103.6 92.8 101.8 177.5 163.1 44.2 0.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 119.6 117.8 112.4 103.6 92.4 92.1 131.9 115.7 35.1 0.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 119.6 117.8 112.4 103.6 92.1 87.3 109.0 92.0 30.6 0.3 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 119.6 117.8 112.4 103.6 92.4 92.1 131.9 115.7 35.1 0.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 119.6 117.8 112.4 103.6 92.8 101.8 177.5 163.1 44.2 0.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0'),
  ('M_SP300_DI', 13, 8, '0 15 30 45 60 75 90 105 120 135 150 165 180', '0 45 90 135 180 225 270 315', '241.6 225.4 181.2 120.8 60.4 16.2 0.0 20.5 54.9 92.4 125.2 147.5 155.3 241.6 225.4 181.2 120.8 60.4 16.2 0.0 20.5 54.9 92.4 125.2 147.5 155.3 241.6 225.4 181.2 120.8 60.4 16.2 0.0 20.5 54.9 92.4 125.2 147.5 155.3 241.6 225.4 181.2 120.8 60.4 16.2 0.0 20.5 54.9 92.4 125.2 147.5 155.3 241.6 225.4 181.2 120.8 60.4 16.2 0.0 20.5 54.9 92.4 125.2 147.5 155.3 241.6 225.4 181.2 120.8 60.4 16.2 0.0 20.5 54.9 92.4 125.2 147.5 155.3 241.6 225.4 181.2 120.8 60.4 16.2 0.0 20.5 54.9 92.4 125.2 147.5 155.3 241.6 225.4 181.2 120.8 60.4 16.2 0.0 20.5 54.9 92.4 125.2 147.5 155.3'),
  ('M_SP300_DIR', 13, 8, '0 15 30 45 60 75 90 105 120 135 150 165 180', '0 45 90 135 180 225 270 315', '417.8 389.8 313.4 208.9 104.5 28.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 417.8 389.8 313.4 208.9 104.5 28.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 417.8 389.8 313.4 208.9 104.5 28.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 417.8 389.8 313.4 208.9 104.5 28.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 417.8 389.8 313.4 208.9 104.5 28.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 417.8 389.8 313.4 208.9 104.5 28.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 417.8 389.8 313.4 208.9 104.5 28.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 417.8 389.8 313.4 208.9 104.5 28.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0');

INSERT INTO PhotometricPerformance (MeasurementCode, SpaceHeightRatioL, SpaceHeightRatioC, VBA0, VBA180, K_Factor, UTE_Classification, LumenDown, LumenTotal) VALUES
  ('M_DL100_NB', 0.8, 0.8, 23.8, 23.8, 0, '0.80 C + 0.00 T', 1920.0, 1920.0),
  ('M_DL100_WB', 1.3, 1.3, 60.0, 60.0, 0, '0.85 C + 0.00 T', 2040.0, 2040.0),
  ('M_DL110_OPAL', 1.25, 1.25, 55.7, 55.7, 0, '0.72 C + 0.00 T', 2880.0, 2880.0),
  ('M_FL500_A', NULL, NULL, 67.1, 60.0, NULL, '0.70 C + 0.00 T', 4613.5, 4620.0),
  ('M_FL500_LED', NULL, NULL, 15.0, 15.0, NULL, '0.92 C + 0.00 T', 8280.0, 8280.0),
  ('M_FL500_S', NULL, NULL, 11.6, 11.6, NULL, '0.75 C + 0.00 T', 4950.0, 4950.0),
  ('M_RC200_MLO', 1.5, 1.25, 55.7, 55.7, 0, '0.70 C + 0.00 T', 1837.5, 1837.5),
  ('M_RC200_OPAL', 1.4, 1.3, 60.0, 60.0, 0, '0.60 C + 0.00 T', 1575.0, 1575.0),
  ('M_RD400_CDO', NULL, NULL, 71.0, 71.0, NULL, '0.72 C + 0.00 T', 9501.9, 9504.0),
  ('M_RD400_DM', NULL, NULL, 67.6, 67.6, NULL, '0.88 C + 0.00 T', 5280.0, 5280.0),
  ('M_RD400_DW', NULL, NULL, 76.3, 76.3, NULL, '0.90 C + 0.00 T', 5397.5, 5400.0),
  ('M_SP300_DI', 1.6, 1.5, 45.0, 45.0, 1, '0.51 C + 0.39 T', 3053.2, 5400.0),
  ('M_SP300_DIR', 1.2, 1.1, 45.0, 45.0, 0, '0.88 C + 0.00 T', 5280.0, 5280.0);

-- Placeholder pictures: small one-colour PNG images.
INSERT INTO Picture (PictureCode, Picture) VALUES
  ('PIC_DL100', X'89504E470D0A1A0A0000000D49484452000000100000000C0802000000E485AAD6000000134944415478DA63784D226018D530AA013B0000625D10DFE9400DFF0000000049454E44AE426082'),
  ('PIC_DL110', X'89504E470D0A1A0A0000000D49484452000000100000000C0802000000E485AAD6000000154944415478DA63B8F3E83549886154C3A806EC0800A9E2FED06DE383EF0000000049454E44AE426082'),
  ('PIC_FL500', X'89504E470D0A1A0A0000000D49484452000000100000000C0802000000E485AAD6000000154944415478DA6378F4FA0E49886154C3A806EC0800B9A2FED00AC0AFC80000000049454E44AE426082'),
  ('PIC_RC200', X'89504E470D0A1A0A0000000D49484452000000100000000C0802000000E485AAD6000000154944415478DA6378FDEC3A49886154C3A806EC0800E793FE100D048D5B0000000049454E44AE426082'),
  ('PIC_RD400', X'89504E470D0A1A0A0000000D49484452000000100000000C0802000000E485AAD6000000154944415478DA63B87EEF1949886154C3A806EC08009A2EF4509864D7DB0000000049454E44AE426082'),
  ('PIC_SP300', X'89504E470D0A1A0A0000000D49484452000000100000000C0802000000E485AAD6000000154944415478DA63787DE71149886154C3A806EC0800BBE2FED0F4EE85A30000000049454E44AE426082');
