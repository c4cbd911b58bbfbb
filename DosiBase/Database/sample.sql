-- A small sample for trying the program and for the tests (loaded after the 0*.sql scripts).
-- Second sign-in: operator / operator, not a sysadmin.

INSERT INTO tUsers (Uid, LoginName, Name, IsSysadmin, Enabled) VALUES
  (2, 'operator', 'Operator', 0, 'T');

CREATE USER IF NOT EXISTS 'operator'@'localhost' IDENTIFIED BY 'operator';
CREATE USER IF NOT EXISTS 'operator'@'127.0.0.1' IDENTIFIED BY 'operator';
CREATE USER IF NOT EXISTS 'operator'@'%' IDENTIFIED BY 'operator';
GRANT SELECT, INSERT, UPDATE, DELETE, EXECUTE ON dosibase.* TO 'operator'@'localhost';
GRANT SELECT, INSERT, UPDATE, DELETE, EXECUTE ON dosibase.* TO 'operator'@'127.0.0.1';
GRANT SELECT, INSERT, UPDATE, DELETE, EXECUTE ON dosibase.* TO 'operator'@'%';

INSERT INTO tProfessions (PRid, Code, Name) VALUES (1, 'RAD', 'Radiographer'), (2, 'NUC', 'Nuclear medicine technologist');
INSERT INTO tOperations (Oid, Code, Name) VALUES (1, 'XR', 'X-ray diagnostics');
INSERT INTO tRiskCategories (RCid, Code, Name) VALUES (1, 'A', 'Category A');
INSERT INTO tCountries (COid, Code, Name) VALUES (1, 'LV', 'Latvia'), (2, 'EE', 'Estonia');

-- Cid 3 is the organisation both persons belong to.
INSERT INTO tClients (Cid, Pid, Type, Name, RegNo, Enabled, Hide, DateOfBirth, Gender, PRid, COid, Oid, RCid, Kas) VALUES
  (1, 3, 'U', 'Anna Sample', '010180-11111', 'T', 'F', '1980-01-01', 'F', 1, 1, 1, 1, 1),
  (2, 3, 'U', 'Peter Example', '020290-22222', 'T', 'F', '1990-02-02', 'M', 2, 2, NULL, NULL, 1),
  (3, 0, 'O', 'Sample Hospital', '40000000001', 'T', 'F', NULL, NULL, NULL, NULL, NULL, NULL, 1);

INSERT INTO tNFCCode (NFCCode, IDx, Type, Kas) VALUES ('04A1B2C3D4', 1, 1, 1);

-- Element codes: 1 Hp10, 2 Hp10G, 3 Hp07, 4 Hp10N.
INSERT INTO tDosimeterTypes (Tid, Type, TypeName, MaxTimes, MaxCalibration, MaxDays,
  Element1, Element2, Element3, Element4, Coef1, Coef2, Coef3, Coef4, DTid, IsEPD, Kas, Kad) VALUES
  (1, 'TLD-WB', 'Whole-body TLD badge', 20, 365, 90, 1, 3, 0, 0, 1, 1, 1, 1, 1, 'F', 1, '2024-01-01 09:00:00'),
  (2, 'TLD-EXT', 'Extremity TLD ring', 10, 365, 60, 3, 0, 0, 0, 1, 1, 1, 1, 2, 'F', 1, '2024-01-01 09:00:00'),
  (3, 'EPD', 'Electronic personal dosimeter', 0, 365, 0, 1, 3, 2, 4, 1, 1, 1, 1, 1, 'T', 1, '2024-01-01 09:00:00');

INSERT INTO tDosimeters (Did, Tid, No, Enabled, Kas, Kad) VALUES
  (1, 1, 1000001, 'T', 1, '2024-01-02 09:00:00'),
  (2, 1, 1000002, 'T', 1, '2024-01-02 09:00:00'),
  (3, 1, 1000003, 'F', 1, '2024-01-02 09:00:00'),
  (4, 2, 2000001, 'T', 1, '2024-01-02 09:00:00'),
  (5, 3, 1234567, 'T', 1, '2024-01-02 09:00:00'),
  (6, 3, 1234568, 'T', 1, '2024-01-02 09:00:00');

INSERT INTO tCalibrations (Did, Calibrated, Kas, Kad) VALUES (1, '2023-12-15 10:00:00', 1, '2023-12-15 10:05:00');

INSERT INTO tDosimetersAssignments (DAid, Cid, Did, DateFrom, DateTo, Confirmed, Returned, Kas, Kad) VALUES
  (1, 1, 1, '2024-01-05 00:00:00', '2024-02-05 00:00:00', 'T', '2024-02-05 12:00:00', 1, '2024-01-05 08:00:00'),
  (2, 2, 2, '2024-01-05 00:00:00', '2024-02-05 00:00:00', 'T', NULL, 1, '2024-01-05 08:00:00');

-- EPD.Issue writes every group (the Shallow, HP10G and HP10N ones too), so each has values.
INSERT INTO tEPDsDeviceThresholds (EPDDeviceThresholdId, Description, DoseWarningThreshold, DoseAlarmThreshold,
  DoseRateWarningThreshold, DoseRateAlarmThreshold, DoseWarningThresholdShallow, DoseAlarmThresholdShallow,
  DoseRateWarningThresholdShallow, DoseRateAlarmThresholdShallow, DoseWarningThresholdHP10G, DoseAlarmThresholdHP10G,
  DoseRateWarningThresholdHP10G, DoseRateAlarmThresholdHP10G, DoseWarningThresholdHP10N, DoseAlarmThresholdHP10N,
  DoseRateWarningThresholdHP10N, DoseRateAlarmThresholdHP10N, StayTime, Reserve, Kas) VALUES
  (1, 'Standard', 50, 100, 500, 1000, 250, 500, 2500, 5000, 50, 100, 500, 1000, 50, 100, 500, 1000, 0, 0, 1),
  (2, 'Interventional', 200, 400, 2000, 5000, 1000, 2000, 10000, 20000, 200, 400, 2000, 5000, 200, 400, 2000, 5000, 60, 0, 1);

-- EPD 1234567: issued to Anna and returned (DIid 1, 2), then issued to Peter (DIid 3, still out).
-- EPD 1234568 (Did 6) has never been issued: scripts/sample-epd.txt attaches it to the simulated reader.
INSERT INTO tEPDsIssue (DIid, PDIid, Cid, Did, Statuss, `When`, EPDDeviceThresholdId,
  Dose1, Dose2, Dose3, Dose4, Dose1Peak, Dose2Peak, Dose3Peak, Dose4Peak, Kas, Kad) VALUES
  (1, 0, 1, 5, 'I', '2024-03-01 08:00:00', 1, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, 1, '2024-03-01 08:00:00'),
  (2, 1, 1, 5, 'D', '2024-03-01 16:00:00', NULL, 12.4, 13.1, 11.0, 0, 2.5, 2.8, 2.1, 0, 1, '2024-03-01 16:00:00'),
  (3, 0, 2, 5, 'I', '2024-03-02 08:00:00', 2, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, 2, '2024-03-02 08:00:00');

INSERT INTO tEpdStatus (DIid, OperatingStatus, FaultStatus, AlarmStatus, IssueCount, FaultCode, FaultCodeDecoded,
  OtherBits, DoseAlarmsJson, Kad) VALUES
  (1, 1, 0, 0, 11, 0, 'No fault', 0, NULL, '2024-03-01 08:00:00'),
  (3, 1, 0, 0, 12, 0, 'No fault', 0, '[]', '2024-03-02 08:00:00');

-- Readings: Anna's badge 1000001 (DDid 1) and the EPD reading at the return of DIid 2 (DDid 2).
INSERT INTO tDosimetersData (DDid, Cid, Did, Tid, DataGot, Hp10, Hp10G, Hp07, Hp10N, DIid, Kas, Kad) VALUES
  (1, 1, 1, 1, '2024-02-10 10:00:00', 120, 0, 150, 0, NULL, 1, '2024-02-10 10:00:00'),
  (2, 1, 5, 3, '2024-03-01 16:00:00', 12, 11, 13, 0, 2, 1, '2024-03-01 16:00:00');

-- The EPD reading DDid 2 was corrected once.
INSERT INTO tEPDsDataJn (DDid, DIid, Cid, Did, Dose1, Dose2, Dose3, Dose4, Notes, Kas, Kad) VALUES
  (2, 2, 1, 5, 12.4, 13.1, 11.0, 0, 'Corrected after re-reading', 1, '2024-03-04 09:30:00');
