-- Sample luminaire database (schema version 5.0), made-up data.
-- Stands in for the Jet file zentevik.mdb: the build turns this script into an SQLite file with that
-- name (pps.csproj, target BuildSampleDatabase), read by the OleDb stand-in in stubs/oledb.
-- Column types: DOUBLE for numbers read with GetDouble, INT for those read with GetInt32, TEXT COLLATE
-- NOCASE for text (Jet compares text without case), NOT NULL where the code reads without IsDBNull.
-- Intensity tables: cd for the measurement's LumenBasis lm (as the code and PDT-COM read them),
-- C-gamma, cone angles and C-planes in degrees, values plane by plane with the cone angle varying
-- fastest.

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
  (10, 6, 'RD400 Maxi', 'RD400-L', 3, 0.12, 0.32, 0.7, NULL),
  (11, 4, 'SP300 LED range', 'SP300-R', 3, 0.05, 0.06, 1.5, NULL);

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
  (15, 10, 'DW', 3, 0.0, 0.26, 0.6, NULL, NULL, 'PIC_RD400', 'RD400_DW'),
  (16, 11, 'DIR', 3, 0.0, 0.05, 1.45, NULL, NULL, 'PIC_SP300', NULL);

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
  (16, 15, 'CDO-TT70W', 2, 0.95, 'Preliminary', 'M_RD400_CDO'),
  (17, 16, 'LED040-2S/840', 1, 1.0, 'Released', 'M_SP300_DIR'),
  (18, 16, 'LED065-2S/840', 1, 1.0, 'Released', 'M_SP300_DIR'),
  (19, 16, 'LED-HB-2S/840', 1, 1.0, 'Released', 'M_SP300_DIR');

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
  (16, 'HF', NULL, NULL, NULL, NULL),
  (17, 'NO', 'SP300 LED040-2S/840 DIR', 4000.0, 36.0, NULL),
  (18, 'NO', 'SP300 LED065-2S/840 DIR', 6500.0, 57.0, NULL),
  (19, 'NO', 'SP300 LED-HB-2S/840 DIR', 6500.0, 57.0, NULL);

INSERT INTO LampFamily (LampFamilyCode, LampInputVoltage, LampCatCode) VALUES
  ('CDO', 230.0, 'HID'),
  ('LEDCLO', 230.0, 'LED'),
  ('LEDMOD', 230.0, 'LED'),
  ('TL5', NULL, 'FLU');

INSERT INTO Lamp (LampName, LampFamilyCode) VALUES
  ('CDO-TT70W', 'CDO'),
  ('LED-HB-2S/840', 'LEDMOD'),
  ('LED040-2S/840', 'LEDMOD'),
  ('LED065-2S/840', 'LEDMOD'),
  ('LED24S/840', 'LEDMOD'),
  ('LED40S/830', 'LEDMOD'),
  ('LED60-CLO/740', 'LEDCLO'),
  ('LED90-CLO/740', 'LEDCLO'),
  ('TL5-28W', 'TL5');

INSERT INTO LampGear (LampName, GearCode) VALUES
  ('CDO-TT70W', 'EM'),
  ('CDO-TT70W', 'HF'),
  ('LED-HB-2S/840', 'NO'),
  ('LED040-2S/840', 'NO'),
  ('LED065-2S/840', 'NO'),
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
  ('LED-HB-2S/840', 'NO', '840', 6500.0),
  ('LED040-2S/840', 'NO', '840', 4000.0),
  ('LED065-2S/840', 'NO', '840', 6500.0),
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
  ('LED-HB-2S/840', 'NO', 4000, 1.0, 1.0),
  ('LED040-2S/840', 'NO', 4000, 1.0, 1.0),
  ('LED065-2S/840', 'NO', 4000, 1.0, 1.0),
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
  ('LED-HB-2S/840', 'NO', 1, 57.0),
  ('LED040-2S/840', 'NO', 1, 36.0),
  ('LED065-2S/840', 'NO', 1, 57.0),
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
  ('M_DL100_NB', 13, 8, '0 15 30 45 60 75 90 105 120 135 150 165 180', '0 45 90 135 180 225 270 315', '2692.8 2040.5 852.0 168.2 10.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 2692.8 2040.5 852.0 168.2 10.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 2692.8 2040.5 852.0 168.2 10.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 2692.8 2040.5 852.0 168.2 10.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 2692.8 2040.5 852.0 168.2 10.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 2692.8 2040.5 852.0 168.2 10.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 2692.8 2040.5 852.0 168.2 10.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 2692.8 2040.5 852.0 168.2 10.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0'),
  ('M_DL100_WB', 13, 8, '0 15 30 45 60 75 90 105 120 135 150 165 180', '0 45 90 135 180 225 270 315', '655.0 632.6 567.4 463.2 327.6 169.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0 655.0 632.6 567.4 463.2 327.6 169.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0 655.0 632.6 567.4 463.2 327.6 169.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0 655.0 632.6 567.4 463.2 327.6 169.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0 655.0 632.6 567.4 463.2 327.6 169.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0 655.0 632.6 567.4 463.2 327.6 169.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0 655.0 632.6 567.4 463.2 327.6 169.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0 655.0 632.6 567.4 463.2 327.6 169.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0'),
  ('M_DL110_OPAL', 13, 8, '0 15 30 45 60 75 90 105 120 135 150 165 180', '0 45 90 135 180 225 270 315', '1011.6 970.0 851.2 667.2 440.4 199.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 1011.6 970.0 851.2 667.2 440.4 199.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 1011.6 970.0 851.2 667.2 440.4 199.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 1011.6 970.0 851.2 667.2 440.4 199.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 1011.6 970.0 851.2 667.2 440.4 199.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 1011.6 970.0 851.2 667.2 440.4 199.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 1011.6 970.0 851.2 667.2 440.4 199.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 1011.6 970.0 851.2 667.2 440.4 199.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0'),
  ('M_FL500_A', 13, 8, '0 15 30 45 60 75 90 105 120 135 150 165 180', '0 45 90 135 180 225 270 315', '555.7 586.1 1126.0 2446.0 1906.7 466.0 15.8 0.0 0.0 0.0 0.0 0.0 0.0 555.7 578.8 1031.6 2145.7 1668.5 418.4 13.9 0.0 0.0 0.0 0.0 0.0 0.0 555.1 561.0 803.2 1419.0 1092.3 304.9 7.9 0.0 0.0 0.0 0.0 0.0 0.0 555.1 543.2 574.9 693.0 516.1 190.7 2.6 0.0 0.0 0.0 0.0 0.0 0.0 554.4 535.9 480.5 392.0 277.2 143.9 0.0 0.0 0.0 0.0 0.0 0.0 0.0 555.1 543.2 574.9 693.0 516.1 190.7 2.6 0.0 0.0 0.0 0.0 0.0 0.0 555.1 561.0 803.2 1419.0 1092.3 304.9 7.9 0.0 0.0 0.0 0.0 0.0 0.0 555.7 578.8 1031.6 2145.7 1668.5 418.4 13.9 0.0 0.0 0.0 0.0 0.0 0.0'),
  ('M_FL500_LED', 13, 8, '0 15 30 45 60 75 90 105 120 135 150 165 180', '0 45 90 135 180 225 270 315', '26429.4 13212.0 1488.6 26.1 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 26429.4 13212.0 1488.6 26.1 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 26429.4 13212.0 1488.6 26.1 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 26429.4 13212.0 1488.6 26.1 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 26429.4 13212.0 1488.6 26.1 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 26429.4 13212.0 1488.6 26.1 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 26429.4 13212.0 1488.6 26.1 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 26429.4 13212.0 1488.6 26.1 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0'),
  ('M_FL500_S', 13, 8, '0 15 30 45 60 75 90 105 120 135 150 165 180', '0 45 90 135 180 225 270 315', '23045.2 8145.1 308.2 0.7 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 23045.2 8145.1 308.2 0.7 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 23045.2 8145.1 308.2 0.7 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 23045.2 8145.1 308.2 0.7 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 23045.2 8145.1 308.2 0.7 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 23045.2 8145.1 308.2 0.7 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 23045.2 8145.1 308.2 0.7 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 23045.2 8145.1 308.2 0.7 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0'),
  ('M_RC200_MLO', 13, 8, '0 15 30 45 60 75 90 105 120 135 150 165 180', '0 45 90 135 180 225 270 315', '966.8 927.4 813.5 637.9 420.8 76.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0 966.8 888.0 679.6 413.7 176.9 14.2 0.0 0.0 0.0 0.0 0.0 0.0 0.0 966.8 850.2 567.8 268.3 74.3 2.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 966.8 888.0 679.6 413.7 176.9 14.2 0.0 0.0 0.0 0.0 0.0 0.0 0.0 966.8 927.4 813.5 637.9 420.8 76.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0 966.8 888.0 679.6 413.7 176.9 14.2 0.0 0.0 0.0 0.0 0.0 0.0 0.0 966.8 850.2 567.8 268.3 74.3 2.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 966.8 888.0 679.6 413.7 176.9 14.2 0.0 0.0 0.0 0.0 0.0 0.0 0.0'),
  ('M_RC200_OPAL', 13, 8, '0 15 30 45 60 75 90 105 120 135 150 165 180', '0 45 90 135 180 225 270 315', '551.2 532.4 477.5 389.8 275.6 142.5 0.0 0.0 0.0 0.0 0.0 0.0 0.0 551.2 528.7 463.8 363.6 239.9 108.9 0.0 0.0 0.0 0.0 0.0 0.0 0.0 551.2 525.0 450.7 339.4 208.9 83.2 0.0 0.0 0.0 0.0 0.0 0.0 0.0 551.2 528.7 463.8 363.6 239.9 108.9 0.0 0.0 0.0 0.0 0.0 0.0 0.0 551.2 532.4 477.5 389.8 275.6 142.5 0.0 0.0 0.0 0.0 0.0 0.0 0.0 551.2 528.7 463.8 363.6 239.9 108.9 0.0 0.0 0.0 0.0 0.0 0.0 0.0 551.2 525.0 450.7 339.4 208.9 83.2 0.0 0.0 0.0 0.0 0.0 0.0 0.0 551.2 528.7 463.8 363.6 239.9 108.9 0.0 0.0 0.0 0.0 0.0 0.0 0.0'),
  ('M_RD400_CDO', 19, 12, '0 10 20 30 40 50 60 70 80 90 100 110 120 130 140 150 160 170 180', '0 30 60 90 120 150 180 210 240 270 300 330', '2010.4 1980.0 1890.2 1775.4 2018.3 3565.3 4617.4 2506.7 594.0 6.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 2010.4 1980.0 1890.2 1770.1 1940.4 3195.7 4030.0 2211.0 554.4 5.3 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 2010.4 1980.0 1890.2 1759.6 1784.6 2457.8 2856.5 1619.6 475.2 4.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 2010.4 1980.0 1890.2 1753.0 1708.1 2088.2 2269.1 1324.0 435.6 2.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 2010.4 1980.0 1890.2 1759.6 1784.6 2457.8 2856.5 1619.6 475.2 4.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 2010.4 1980.0 1890.2 1770.1 1940.4 3195.7 4030.0 2211.0 554.4 5.3 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 2010.4 1980.0 1890.2 1775.4 2018.3 3565.3 4617.4 2506.7 594.0 6.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 1106.2 1089.0 1040.2 974.2 1067.9 1758.2 2216.3 1215.7 304.9 2.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 1106.2 1089.0 1038.8 967.6 982.1 1351.7 1570.8 891.0 261.4 1.3 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 1106.2 1089.0 1038.8 964.9 939.8 1148.4 1248.7 728.6 238.9 1.3 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 1106.2 1089.0 1038.8 967.6 982.1 1351.7 1570.8 891.0 261.4 1.3 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 1106.2 1089.0 1040.2 974.2 1067.9 1758.2 2216.3 1215.7 304.9 2.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0'),
  ('M_RD400_DM', 19, 12, '0 10 20 30 40 50 60 70 80 90 100 110 120 130 140 150 160 170 180', '0 30 60 90 120 150 180 210 240 270 300 330', '1251.6 1232.4 1176.0 1084.2 1023.0 1889.4 2920.2 1005.6 232.2 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 1251.6 1232.4 1176.0 1084.2 1012.8 1713.0 2547.0 911.4 229.8 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 1251.6 1232.4 1176.0 1084.2 991.8 1360.2 1801.8 724.2 225.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 1251.6 1232.4 1176.0 1084.2 981.0 1184.4 1428.6 630.0 222.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 1251.6 1232.4 1176.0 1084.2 991.8 1360.2 1801.8 724.2 225.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 1251.6 1232.4 1176.0 1084.2 1012.8 1713.0 2547.0 911.4 229.8 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 1251.6 1232.4 1176.0 1084.2 1023.0 1889.4 2920.2 1005.6 232.2 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 688.2 678.0 646.8 596.4 556.8 942.0 1401.0 501.6 126.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 688.2 678.0 646.8 596.4 545.4 748.2 990.6 398.4 123.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 688.2 678.0 646.8 596.4 539.4 651.0 786.0 346.8 122.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 688.2 678.0 646.8 596.4 545.4 748.2 990.6 398.4 123.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 688.2 678.0 646.8 596.4 556.8 942.0 1401.0 501.6 126.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0'),
  ('M_RD400_DW', 19, 12, '0 10 20 30 40 50 60 70 80 90 100 110 120 130 140 150 160 170 180', '0 30 60 90 120 150 180 210 240 270 300 330', '1305.0 1284.6 1225.8 1129.8 1015.2 1162.8 2185.8 2037.6 532.2 8.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 1305.0 1284.6 1225.8 1129.8 1012.8 1110.0 1936.8 1779.0 482.4 7.2 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 1305.0 1284.6 1225.8 1129.8 1007.4 1005.0 1438.2 1261.8 383.4 4.2 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 1305.0 1284.6 1225.8 1129.8 1005.0 952.2 1189.2 1003.2 333.6 3.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 1305.0 1284.6 1225.8 1129.8 1007.4 1005.0 1438.2 1261.8 383.4 4.2 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 1305.0 1284.6 1225.8 1129.8 1012.8 1110.0 1936.8 1779.0 482.4 7.2 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 1305.0 1284.6 1225.8 1129.8 1015.2 1162.8 2185.8 2037.6 532.2 8.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 717.6 706.8 674.4 621.6 556.8 610.8 1065.0 978.6 265.2 3.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 717.6 706.8 674.4 621.6 554.4 552.6 791.4 694.2 210.6 2.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 717.6 706.8 674.4 621.6 552.6 523.8 654.0 552.0 183.6 1.8 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 717.6 706.8 674.4 621.6 554.4 552.6 791.4 694.2 210.6 2.4 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 717.6 706.8 674.4 621.6 556.8 610.8 1065.0 978.6 265.2 3.6 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0'),
  ('M_SP300_DI', 13, 8, '0 15 30 45 60 75 90 105 120 135 150 165 180', '0 45 90 135 180 225 270 315', '1449.6 1352.4 1087.2 724.8 362.4 97.2 0.0 123.0 329.4 554.4 751.2 885.0 931.8 1449.6 1352.4 1087.2 724.8 362.4 97.2 0.0 123.0 329.4 554.4 751.2 885.0 931.8 1449.6 1352.4 1087.2 724.8 362.4 97.2 0.0 123.0 329.4 554.4 751.2 885.0 931.8 1449.6 1352.4 1087.2 724.8 362.4 97.2 0.0 123.0 329.4 554.4 751.2 885.0 931.8 1449.6 1352.4 1087.2 724.8 362.4 97.2 0.0 123.0 329.4 554.4 751.2 885.0 931.8 1449.6 1352.4 1087.2 724.8 362.4 97.2 0.0 123.0 329.4 554.4 751.2 885.0 931.8 1449.6 1352.4 1087.2 724.8 362.4 97.2 0.0 123.0 329.4 554.4 751.2 885.0 931.8 1449.6 1352.4 1087.2 724.8 362.4 97.2 0.0 123.0 329.4 554.4 751.2 885.0 931.8'),
  ('M_SP300_DIR', 13, 8, '0 15 30 45 60 75 90 105 120 135 150 165 180', '0 45 90 135 180 225 270 315', '2506.8 2338.8 1880.4 1253.4 627.0 168.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 2506.8 2338.8 1880.4 1253.4 627.0 168.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 2506.8 2338.8 1880.4 1253.4 627.0 168.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 2506.8 2338.8 1880.4 1253.4 627.0 168.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 2506.8 2338.8 1880.4 1253.4 627.0 168.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 2506.8 2338.8 1880.4 1253.4 627.0 168.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 2506.8 2338.8 1880.4 1253.4 627.0 168.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0 2506.8 2338.8 1880.4 1253.4 627.0 168.0 0.0 0.0 0.0 0.0 0.0 0.0 0.0');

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
