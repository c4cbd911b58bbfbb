-- Stored procedures the program calls. The program's calls are positional, so parameter names
-- are free: they carry a p_ prefix, because a parameter named like a column would silently
-- replace that column inside the procedure. Kas parameters take the user's Uid; result sets give
-- the user's name as Kas. A procedure that "returns an id" returns one row with one BIGINT
-- column `Result`. Faults are raised with SIGNAL, so the program sees them as exceptions.

DELIMITER //

-- T-SQL's GETDATE() for SQL texts that ask the server for its time.
CREATE FUNCTION getdate() RETURNS DATETIME NOT DETERMINISTIC
  RETURN NOW() //

-- The i-th (1-based) space-separated token of p_List, or NULL when there are fewer tokens.
CREATE FUNCTION fListToken(p_List TEXT, p_Index INT) RETURNS VARCHAR(50) DETERMINISTIC
BEGIN
  DECLARE v_List TEXT DEFAULT REGEXP_REPLACE(TRIM(IFNULL(p_List, '')), '[[:space:]]+', ' ');
  IF v_List = '' OR p_Index < 1
     OR p_Index > CHAR_LENGTH(v_List) - CHAR_LENGTH(REPLACE(v_List, ' ', '')) + 1 THEN
    RETURN NULL;
  END IF;
  RETURN SUBSTRING_INDEX(SUBSTRING_INDEX(v_List, ' ', p_Index), ' ', -1);
END //

-- The newest issue ('I') of an EPD that has no return row yet, or NULL.
CREATE FUNCTION fEPDOpenIssue(p_Did BIGINT) RETURNS BIGINT READS SQL DATA
  RETURN (SELECT i.DIid FROM tEPDsIssue i
          WHERE i.Did = p_Did AND i.Statuss = 'I'
            AND NOT EXISTS (SELECT 1 FROM tEPDsIssue r WHERE r.PDIid = i.DIid AND r.Statuss = 'D')
          ORDER BY i.`When` DESC, i.DIid DESC LIMIT 1) //

-- ---------------------------------------------------------------- dosimeters

-- Adds dosimeters No = NoMin..NoMax of type Tid; returns the Did of the first one.
-- Any number of the range that the type already has is an error and nothing is added.
CREATE PROCEDURE pDosimetersInsert(p_Tid BIGINT, p_Enabled CHAR(1), p_NoMin INT, p_NoMax INT, p_Kas BIGINT)
BEGIN
  DECLARE v_No INT;
  DECLARE v_First BIGINT;
  DECLARE v_Taken VARCHAR(200);
  IF NOT EXISTS (SELECT 1 FROM tDosimeterTypes t WHERE t.Tid = p_Tid) THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Dosimeter type not found!';
  END IF;
  IF p_NoMin IS NULL OR p_NoMax IS NULL OR p_NoMin < 1 OR p_NoMax < p_NoMin THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Incorrect dosimeter number range!';
  END IF;
  IF p_NoMax - p_NoMin >= 10000 THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'At most 10000 dosimeters can be added at once!';
  END IF;
  SELECT GROUP_CONCAT(LPAD(d.No, 7, '0') ORDER BY d.No SEPARATOR ', ') INTO v_Taken
  FROM tDosimeters d WHERE d.Tid = p_Tid AND d.No BETWEEN p_NoMin AND p_NoMax;
  IF v_Taken IS NOT NULL THEN
    SET v_Taken = CONCAT('Dosimeter already exists: ', LEFT(v_Taken, 150));
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = v_Taken;
  END IF;
  START TRANSACTION;
  SET v_No = p_NoMin;
  WHILE v_No <= p_NoMax DO
    INSERT INTO tDosimeters (Tid, No, Enabled, Kas, Kad)
    VALUES (p_Tid, v_No, IFNULL(NULLIF(p_Enabled, ''), 'T'), p_Kas, NOW());
    IF v_First IS NULL THEN SET v_First = LAST_INSERT_ID(); END IF;
    SET v_No = v_No + 1;
  END WHILE;
  COMMIT;
  SELECT v_First AS Result;
END //

-- Changes a dosimeter's type, number and Enabled; returns its Did.
CREATE PROCEDURE pDosimetersUpdate(p_Did BIGINT, p_Tid BIGINT, p_Enabled CHAR(1), p_No INT, p_Kas BIGINT)
BEGIN
  IF NOT EXISTS (SELECT 1 FROM tDosimeters d WHERE d.Did = p_Did) THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Dosimeter not found!';
  END IF;
  IF NOT EXISTS (SELECT 1 FROM tDosimeterTypes t WHERE t.Tid = p_Tid) THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Dosimeter type not found!';
  END IF;
  IF EXISTS (SELECT 1 FROM tDosimeters d WHERE d.Tid = p_Tid AND d.No = p_No AND d.Did <> p_Did) THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Dosimeter already exists!';
  END IF;
  UPDATE tDosimeters
  SET Tid = p_Tid, No = p_No, Enabled = IFNULL(NULLIF(p_Enabled, ''), 'T'), Kas = p_Kas, Kad = NOW()
  WHERE Did = p_Did;
  SELECT p_Did AS Result;
END //

-- Deletes a dosimeter that has no readings, assignments or EPD issues; returns its Did.
CREATE PROCEDURE pDosimetersDelete(p_Did BIGINT, p_Kas BIGINT)
BEGIN
  IF EXISTS (SELECT 1 FROM tDosimetersData x WHERE x.Did = p_Did)
     OR EXISTS (SELECT 1 FROM tDosimetersAssignments x WHERE x.Did = p_Did)
     OR EXISTS (SELECT 1 FROM tEPDsIssue x WHERE x.Did = p_Did) THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Dosimeter is in use and cannot be deleted!';
  END IF;
  DELETE FROM tCalibrations WHERE Did = p_Did;
  DELETE FROM tDosimeters WHERE Did = p_Did;
  SELECT p_Did AS Result;
END //

-- Adds an EPD (a dosimeter of an EPD type, No = device serial number); returns its Did.
CREATE PROCEDURE pEPDsInsert(p_Tid BIGINT, p_No BIGINT, p_Kas BIGINT)
BEGIN
  IF NOT EXISTS (SELECT 1 FROM tDosimeterTypes t WHERE t.Tid = p_Tid AND t.IsEPD = 'T') THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'EPD type not found!';
  END IF;
  IF EXISTS (SELECT 1 FROM tDosimeters d WHERE d.Tid = p_Tid AND d.No = p_No) THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'EPD already exists!';
  END IF;
  INSERT INTO tDosimeters (Tid, No, Enabled, Kas, Kad) VALUES (p_Tid, p_No, 'T', p_Kas, NOW());
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS Result;
END //

-- ---------------------------------------------------------------- dosimeter types

CREATE PROCEDURE pDosimeterTypesInsert(p_Type VARCHAR(50), p_TypeName VARCHAR(200), p_MaxTimes INT,
  p_MaxCalibration INT, p_MaxDays INT, p_Element1 INT, p_Element2 INT, p_Element3 INT, p_Element4 INT,
  p_Kas BIGINT, p_Coef1 DECIMAL(18,6), p_Coef2 DECIMAL(18,6), p_Coef3 DECIMAL(18,6), p_Coef4 DECIMAL(18,6),
  p_DTid BIGINT)
BEGIN
  IF TRIM(IFNULL(p_Type, '')) = '' THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Dosimeter type is mandatory!';
  END IF;
  IF EXISTS (SELECT 1 FROM tDosimeterTypes t WHERE t.Type = TRIM(p_Type)) THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Dosimeter type already exists!';
  END IF;
  INSERT INTO tDosimeterTypes (Type, TypeName, MaxTimes, MaxCalibration, MaxDays,
    Element1, Element2, Element3, Element4, Coef1, Coef2, Coef3, Coef4, DTid, Kas, Kad)
  VALUES (TRIM(p_Type), IFNULL(p_TypeName, ''), p_MaxTimes, p_MaxCalibration, p_MaxDays,
    p_Element1, p_Element2, p_Element3, p_Element4, p_Coef1, p_Coef2, p_Coef3, p_Coef4,
    NULLIF(p_DTid, 0), p_Kas, NOW());
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS Result;
END //

-- DTid 0 keeps the type's dose type (the edit form sends 0 unless a dose type was picked).
CREATE PROCEDURE pDosimeterTypesUpdate(p_Tid BIGINT, p_Type VARCHAR(50), p_TypeName VARCHAR(200),
  p_MaxTimes INT, p_MaxCalibration INT, p_MaxDays INT, p_Element1 INT, p_Element2 INT, p_Element3 INT,
  p_Element4 INT, p_Kas BIGINT, p_Coef1 DECIMAL(18,6), p_Coef2 DECIMAL(18,6), p_Coef3 DECIMAL(18,6),
  p_Coef4 DECIMAL(18,6), p_DTid BIGINT)
BEGIN
  IF NOT EXISTS (SELECT 1 FROM tDosimeterTypes t WHERE t.Tid = p_Tid) THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Dosimeter type not found!';
  END IF;
  IF TRIM(IFNULL(p_Type, '')) = '' THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Dosimeter type is mandatory!';
  END IF;
  IF EXISTS (SELECT 1 FROM tDosimeterTypes t WHERE t.Type = TRIM(p_Type) AND t.Tid <> p_Tid) THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Dosimeter type already exists!';
  END IF;
  UPDATE tDosimeterTypes
  SET Type = TRIM(p_Type), TypeName = IFNULL(p_TypeName, ''), MaxTimes = p_MaxTimes,
      MaxCalibration = p_MaxCalibration, MaxDays = p_MaxDays,
      Element1 = p_Element1, Element2 = p_Element2, Element3 = p_Element3, Element4 = p_Element4,
      Coef1 = p_Coef1, Coef2 = p_Coef2, Coef3 = p_Coef3, Coef4 = p_Coef4,
      DTid = IF(IFNULL(p_DTid, 0) = 0, DTid, p_DTid), Kas = p_Kas, Kad = NOW()
  WHERE Tid = p_Tid;
  SELECT p_Tid AS Result;
END //

CREATE PROCEDURE pDosimeterTypesDelete(p_Tid BIGINT, p_Kas BIGINT)
BEGIN
  IF EXISTS (SELECT 1 FROM tDosimeters d WHERE d.Tid = p_Tid)
     OR EXISTS (SELECT 1 FROM tDosimetersData x WHERE x.Tid = p_Tid) THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Dosimeter type is in use and cannot be deleted!';
  END IF;
  DELETE FROM tDosimeterTypes WHERE Tid = p_Tid;
  SELECT p_Tid AS Result;
END //

-- ---------------------------------------------------------------- history

-- A dosimeter's readings ('R'), calibrations ('C'), assignments ('I') and returns without a
-- reading ('D'), newest first.
CREATE PROCEDURE pGetDosimeterHistory(p_Did BIGINT)
BEGIN
  SELECT h.DIid, h.`When`, h.Status, h.Darbiba, CAST(h.Hp10 AS DECIMAL(18,3)) AS Hp10, CAST(h.Hp10G AS DECIMAL(18,3)) AS Hp10G,
         CAST(h.Hp07 AS DECIMAL(18,3)) AS Hp07, CAST(h.Hp10N AS DECIMAL(18,3)) AS Hp10N, IFNULL(u.Name, '') AS Kas, h.Kad
  FROM (
    SELECT CAST(0 AS SIGNED) AS DIid, x.DataGot AS `When`, CONCAT('Data for ', IFNULL(c.Name, '')) AS Status,
           'R' AS Darbiba, x.Hp10, x.Hp10G, x.Hp07, x.Hp10N, x.Kas, x.Kad
    FROM tDosimetersData x LEFT JOIN tClients c ON c.Cid = x.Cid
    WHERE x.Did = p_Did
    UNION ALL
    SELECT 0, cb.Calibrated, 'Calibration', 'C', 0, 0, 0, 0, cb.Kas, cb.Kad
    FROM tCalibrations cb
    WHERE cb.Did = p_Did
    UNION ALL
    SELECT 0, a.DateFrom, CONCAT('Assigned to ', IFNULL(c.Name, '')), 'I', 0, 0, 0, 0, a.Kas, a.Kad
    FROM tDosimetersAssignments a LEFT JOIN tClients c ON c.Cid = a.Cid
    WHERE a.Did = p_Did
    UNION ALL
    SELECT 0, a.Returned, CONCAT('Returned without data reading from ', IFNULL(c.Name, '')), 'D', 0, 0, 0, 0, a.Kas, a.Kad
    FROM tDosimetersAssignments a LEFT JOIN tClients c ON c.Cid = a.Cid
    WHERE a.Did = p_Did AND a.Returned IS NOT NULL
      AND NOT EXISTS (SELECT 1 FROM tDosimetersData x WHERE x.Did = a.Did AND x.Cid = a.Cid AND x.DataGot >= a.DateFrom)
  ) h
  LEFT JOIN tUsers u ON u.Uid = h.Kas
  ORDER BY h.`When` DESC;
END //

-- An EPD's issues (Darbiba 'I') and returns ('D', with the doses read at return:
-- Dose1..4 = Hp10, Hp07, Hp10G, Hp10N), newest first.
CREATE PROCEDURE pGetEPDHistory(p_Did BIGINT)
BEGIN
  SELECT i.DIid, i.`When`,
         CONCAT(IF(i.Statuss = 'I', 'EPD issued to ', 'EPD deissued from '), IFNULL(c.Name, '')) AS Status,
         i.Statuss AS Darbiba,
         IFNULL(i.Dose1, 0) AS Hp10,
         IFNULL(i.Dose3, 0) AS Hp10G,
         IFNULL(i.Dose2, 0) AS Hp07,
         IFNULL(i.Dose4, 0) AS Hp10N,
         IFNULL(u.Name, '') AS Kas, i.Kad
  FROM tEPDsIssue i
  LEFT JOIN tClients c ON c.Cid = i.Cid
  LEFT JOIN tUsers u ON u.Uid = i.Kas
  WHERE i.Did = p_Did
  ORDER BY i.`When` DESC, i.DIid DESC;
END //

-- ---------------------------------------------------------------- calibrations

-- Seven lists of space-separated numbers, token i of each making up line i. Checks each line
-- and returns it with Status 'Success!' or the fault; with p_Insert = 'T' stores the good ones.
CREATE PROCEDURE pImportCalibrations(p_Serials TEXT, p_Years TEXT, p_Months TEXT, p_Days TEXT,
  p_Hours TEXT, p_Minutes TEXT, p_Seconds TEXT, p_Kas BIGINT, p_Insert CHAR(1))
BEGIN
  DECLARE v_i INT DEFAULT 1;
  DECLARE v_No, v_Y, v_Mo, v_D, v_H, v_Mi, v_S VARCHAR(50);
  DECLARE v_Cal DATETIME;
  DECLARE v_Did BIGINT;
  DECLARE v_Count INT;
  DECLARE v_Status VARCHAR(100);

  DROP TEMPORARY TABLE IF EXISTS tmpImportCalibrations;
  CREATE TEMPORARY TABLE tmpImportCalibrations (
    Line INT NOT NULL, No INT NOT NULL, Calibrated DATETIME NOT NULL, Status VARCHAR(100) NOT NULL, Did BIGINT NULL);

  WHILE fListToken(p_Serials, v_i) IS NOT NULL DO
    SET v_No = fListToken(p_Serials, v_i), v_Y = fListToken(p_Years, v_i), v_Mo = fListToken(p_Months, v_i),
        v_D = fListToken(p_Days, v_i), v_H = fListToken(p_Hours, v_i), v_Mi = fListToken(p_Minutes, v_i),
        v_S = fListToken(p_Seconds, v_i);
    SET v_Cal = NULL, v_Did = NULL, v_Status = 'Success!';

    IF CONCAT(v_Y, '|', v_Mo, '|', v_D, '|', v_H, '|', v_Mi, '|', v_S) REGEXP '^[0-9]{1,4}(\\|[0-9]{1,2}){5}$'
       AND CAST(v_Y AS UNSIGNED) BETWEEN 1900 AND 9999 AND CAST(v_Mo AS UNSIGNED) BETWEEN 1 AND 12
       AND CAST(v_H AS UNSIGNED) < 24 AND CAST(v_Mi AS UNSIGNED) < 60 AND CAST(v_S AS UNSIGNED) < 60 THEN
      SET v_Cal = MAKEDATE(CAST(v_Y AS UNSIGNED), 1) + INTERVAL (CAST(v_Mo AS UNSIGNED) - 1) MONTH;
      IF CAST(v_D AS UNSIGNED) BETWEEN 1 AND DAY(LAST_DAY(v_Cal)) THEN
        SET v_Cal = v_Cal + INTERVAL (CAST(v_D AS UNSIGNED) - 1) DAY
                          + INTERVAL (CAST(v_H AS UNSIGNED) * 3600 + CAST(v_Mi AS UNSIGNED) * 60 + CAST(v_S AS UNSIGNED)) SECOND;
      ELSE
        SET v_Cal = NULL;
      END IF;
    END IF;

    IF v_No NOT REGEXP '^[0-9]{1,9}$' THEN
      SET v_Status = 'Incorrect dosimeter number!';
    ELSEIF v_Cal IS NULL THEN
      SET v_Status = 'Incorrect date!';
    ELSEIF v_Cal > NOW() THEN
      SET v_Status = 'Date is in the future!';
    ELSE
      SELECT COUNT(*), MIN(d.Did) INTO v_Count, v_Did
      FROM tDosimeters d JOIN tDosimeterTypes t ON t.Tid = d.Tid
      WHERE d.No = CAST(v_No AS UNSIGNED) AND t.IsEPD = 'F';
      IF v_Count = 0 THEN
        SET v_Status = 'Dosimeter not found!';
      ELSEIF v_Count > 1 THEN
        SET v_Status = 'More than one dosimeter with this number!';
      ELSEIF (SELECT d.Enabled FROM tDosimeters d WHERE d.Did = v_Did) <> 'T' THEN
        SET v_Status = 'Dosimeter is disabled!';
      ELSEIF EXISTS (SELECT 1 FROM tCalibrations cb WHERE cb.Did = v_Did AND cb.Calibrated = v_Cal) THEN
        SET v_Status = 'Calibration already imported!';
      END IF;
    END IF;

    INSERT INTO tmpImportCalibrations (Line, No, Calibrated, Status, Did)
    VALUES (v_i, IF(v_No REGEXP '^[0-9]{1,9}$', CAST(v_No AS UNSIGNED), 0),
            IFNULL(v_Cal, '1900-01-01'), v_Status, IF(v_Status = 'Success!', v_Did, NULL));
    SET v_i = v_i + 1;
  END WHILE;

  IF p_Insert = 'T' THEN
    INSERT IGNORE INTO tCalibrations (Did, Calibrated, Kas, Kad)
    SELECT x.Did, x.Calibrated, p_Kas, NOW() FROM tmpImportCalibrations x WHERE x.Did IS NOT NULL;
  END IF;

  SELECT x.No, x.Calibrated, x.Status FROM tmpImportCalibrations x ORDER BY x.Line;
  DROP TEMPORARY TABLE tmpImportCalibrations;
END //

-- ---------------------------------------------------------------- EPD issues and returns

-- Stores an issue ('I') of EPD Did to person Cid, or a return ('D', of PDIid or else of the
-- open issue); returns the new DIid.
CREATE PROCEDURE pEPDsIssue(p_PDIid BIGINT, p_Cid BIGINT, p_Did BIGINT, p_Statuss CHAR(1), p_Kas BIGINT,
  p_When DATETIME, p_deviceThresholdId BIGINT)
BEGIN
  DECLARE v_Open BIGINT DEFAULT fEPDOpenIssue(p_Did);
  IF NOT EXISTS (SELECT 1 FROM tClients c WHERE c.Cid = p_Cid) THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Person not found!';
  END IF;
  IF NOT EXISTS (SELECT 1 FROM vEPDs e WHERE e.Did = p_Did) THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'EPD does not exist!';
  END IF;
  IF p_Statuss = 'I' THEN
    IF (SELECT e.Enabled FROM vEPDs e WHERE e.Did = p_Did) <> 'T' THEN
      SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'EPD is disabled!';
    END IF;
    IF v_Open IS NOT NULL THEN
      SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'EPD already issued!';
    END IF;
    IF p_deviceThresholdId IS NOT NULL AND NOT EXISTS
       (SELECT 1 FROM tEPDsDeviceThresholds x WHERE x.EPDDeviceThresholdId = p_deviceThresholdId) THEN
      SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Device alarm threshold not found!';
    END IF;
    SET v_Open = 0;
  ELSEIF p_Statuss = 'D' THEN
    SET v_Open = IF(IFNULL(p_PDIid, 0) > 0, p_PDIid, v_Open);
    IF v_Open IS NULL THEN
      SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'EPD is not issued!';
    END IF;
  ELSE
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Status must be I or D!';
  END IF;
  INSERT INTO tEPDsIssue (PDIid, Cid, Did, Statuss, `When`, EPDDeviceThresholdId, Kas, Kad)
  VALUES (v_Open, p_Cid, p_Did, p_Statuss, IFNULL(p_When, NOW()), p_deviceThresholdId, p_Kas, NOW(6));
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS Result;
END //

-- Stores the return of an EPD with the doses read from it; PDIid 0 = the EPD's open issue.
-- Returns the DIid of the return row.
CREATE PROCEDURE pEPDsDeIssue(p_PDIid BIGINT, p_Cid BIGINT, p_Did BIGINT, p_Statuss CHAR(1), p_Kas BIGINT,
  p_Dose1 DECIMAL(18,3), p_Dose2 DECIMAL(18,3), p_Dose3 DECIMAL(18,3), p_Dose4 DECIMAL(18,3),
  p_Dose1Peak DECIMAL(18,3), p_Dose2Peak DECIMAL(18,3), p_Dose3Peak DECIMAL(18,3), p_Dose4Peak DECIMAL(18,3),
  p_Dose1PeakTimeUTC DATETIME, p_Dose2PeakTimeUTC DATETIME, p_Dose3PeakTimeUTC DATETIME, p_Dose4PeakTimeUTC DATETIME,
  p_When DATETIME)
BEGIN
  DECLARE v_Issue BIGINT DEFAULT IF(IFNULL(p_PDIid, 0) > 0, p_PDIid, fEPDOpenIssue(p_Did));
  DECLARE v_Cid BIGINT;
  SET v_Cid = (SELECT i.Cid FROM tEPDsIssue i WHERE i.DIid = v_Issue AND i.Did = p_Did AND i.Statuss = 'I');
  IF v_Cid IS NULL THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'EPD is not issued!';
  END IF;
  INSERT INTO tEPDsIssue (PDIid, Cid, Did, Statuss, `When`, Dose1, Dose2, Dose3, Dose4,
    Dose1Peak, Dose2Peak, Dose3Peak, Dose4Peak, Dose1PeakTimeUTC, Dose2PeakTimeUTC, Dose3PeakTimeUTC,
    Dose4PeakTimeUTC, Kas, Kad)
  VALUES (v_Issue, IF(IFNULL(p_Cid, 0) > 0, p_Cid, v_Cid), p_Did, IFNULL(NULLIF(p_Statuss, ''), 'D'),
    IFNULL(p_When, NOW()), p_Dose1, p_Dose2, p_Dose3, p_Dose4, p_Dose1Peak, p_Dose2Peak, p_Dose3Peak, p_Dose4Peak,
    p_Dose1PeakTimeUTC, p_Dose2PeakTimeUTC, p_Dose3PeakTimeUTC, p_Dose4PeakTimeUTC, p_Kas, NOW(6));
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS Result;
END //

-- As pEPDsDeIssue for an EPD read without a recorded issue: when the EPD has no open issue,
-- an issue of person Cid at Issued is stored first. Returns the DIid of the return row.
CREATE PROCEDURE pEPDsDeIssueExtended(p_Cid BIGINT, p_Did BIGINT, p_Kas BIGINT,
  p_Dose1 DECIMAL(18,3), p_Dose2 DECIMAL(18,3), p_Dose3 DECIMAL(18,3), p_Dose4 DECIMAL(18,3),
  p_Dose1Peak DECIMAL(18,3), p_Dose2Peak DECIMAL(18,3), p_Dose3Peak DECIMAL(18,3), p_Dose4Peak DECIMAL(18,3),
  p_Dose1PeakTimeUTC DATETIME, p_Dose2PeakTimeUTC DATETIME, p_Dose3PeakTimeUTC DATETIME, p_Dose4PeakTimeUTC DATETIME,
  p_Issued DATETIME, p_DeIssued DATETIME)
BEGIN
  DECLARE v_Issue BIGINT DEFAULT fEPDOpenIssue(p_Did);
  IF NOT EXISTS (SELECT 1 FROM vEPDs e WHERE e.Did = p_Did) THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'EPD does not exist!';
  END IF;
  IF NOT EXISTS (SELECT 1 FROM tClients c WHERE c.Cid = p_Cid) THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Person not found!';
  END IF;
  START TRANSACTION;
  IF v_Issue IS NULL THEN
    INSERT INTO tEPDsIssue (PDIid, Cid, Did, Statuss, `When`, Kas, Kad)
    VALUES (0, p_Cid, p_Did, 'I', IFNULL(p_Issued, NOW()), p_Kas, NOW(6));
    SET v_Issue = LAST_INSERT_ID();
  END IF;
  INSERT INTO tEPDsIssue (PDIid, Cid, Did, Statuss, `When`, Dose1, Dose2, Dose3, Dose4,
    Dose1Peak, Dose2Peak, Dose3Peak, Dose4Peak, Dose1PeakTimeUTC, Dose2PeakTimeUTC, Dose3PeakTimeUTC,
    Dose4PeakTimeUTC, Kas, Kad)
  VALUES (v_Issue, p_Cid, p_Did, 'D', IFNULL(p_DeIssued, NOW()), p_Dose1, p_Dose2, p_Dose3, p_Dose4,
    p_Dose1Peak, p_Dose2Peak, p_Dose3Peak, p_Dose4Peak,
    p_Dose1PeakTimeUTC, p_Dose2PeakTimeUTC, p_Dose3PeakTimeUTC, p_Dose4PeakTimeUTC, p_Kas, NOW(6));
  COMMIT;
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS Result;
END //

-- The status the EPD reported at issue DIid; returns the new row's id.
CREATE PROCEDURE pEpdStatus_Insert(p_DIid BIGINT, p_OperatingStatus BIGINT, p_FaultStatus BIGINT,
  p_AlarmStatus BIGINT, p_IssueCount SMALLINT, p_FaultCode SMALLINT, p_FaultCodeDecoded VARCHAR(255),
  p_OtherBits BIGINT, p_DoseAlarmsJson TEXT)
BEGIN
  IF NOT EXISTS (SELECT 1 FROM tEPDsIssue i WHERE i.DIid = p_DIid) THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'EPD issue not found!';
  END IF;
  INSERT INTO tEpdStatus (DIid, OperatingStatus, FaultStatus, AlarmStatus, IssueCount, FaultCode,
    FaultCodeDecoded, OtherBits, DoseAlarmsJson, Kad)
  VALUES (p_DIid, p_OperatingStatus, p_FaultStatus, p_AlarmStatus, p_IssueCount, p_FaultCode,
    p_FaultCodeDecoded, p_OtherBits, p_DoseAlarmsJson, NOW());
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS Result;
END //

-- Journal of EPD dose data changes; each argument may be NULL (= no filter).
CREATE PROCEDURE pEPDsDataJnRead(p_Cid BIGINT, p_Did BIGINT, p_DDid BIGINT)
BEGIN
  SELECT j.JNid, j.DDid, j.DIid, j.Cid, j.Did, j.Dose1, j.Dose2, j.Dose3, j.Dose4, j.Notes,
         IFNULL(u.Name, '') AS Kas, j.Kad
  FROM tEPDsDataJn j
  LEFT JOIN tUsers u ON u.Uid = j.Kas
  WHERE (p_Cid IS NULL OR j.Cid = p_Cid)
    AND (p_Did IS NULL OR j.Did = p_Did)
    AND (p_DDid IS NULL OR j.DDid = p_DDid)
  ORDER BY j.Kad DESC, j.JNid DESC;
END //

-- ---------------------------------------------------------------- dose data

CREATE PROCEDURE pDosimetersDataEdit(p_DDid BIGINT)
BEGIN
  SELECT x.DDid, x.Cid, x.Did, x.Tid, CAST(IFNULL(d.No, 0) AS SIGNED) AS No, t.Type,
         x.Hp10, x.Hp10G, x.Hp07, x.Hp10N, x.DataGot, IFNULL(u.Name, '') AS Kas, x.Kad
  FROM tDosimetersData x
  JOIN tDosimeterTypes t ON t.Tid = x.Tid
  LEFT JOIN tDosimeters d ON d.Did = x.Did
  LEFT JOIN tUsers u ON u.Uid = x.Kas
  WHERE x.DDid = p_DDid;
END //

-- Stores a dose of person Cid for dosimeter type Tid on InitDate without a dosimeter
-- (Hp1000 = Hp(10), Hp0300 = Hp(10) gamma, Hp0007 = Hp(0.07), Hn = Hp(10) neutron);
-- returns the stored tDosimetersData row.
CREATE PROCEDURE pDosimetersDataInit(p_Cid BIGINT, p_InitDate DATETIME, p_Kas BIGINT, p_Tid BIGINT,
  p_Hp1000 BIGINT, p_Hp0300 BIGINT, p_Hp0007 BIGINT, p_Hn BIGINT)
BEGIN
  IF NOT EXISTS (SELECT 1 FROM tClients c WHERE c.Cid = p_Cid) THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Person not found!';
  END IF;
  IF NOT EXISTS (SELECT 1 FROM tDosimeterTypes t WHERE t.Tid = p_Tid) THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Dosimeter type not found!';
  END IF;
  INSERT INTO tDosimetersData (Cid, Did, Tid, DataGot, Hp10, Hp10G, Hp07, Hp10N, Kas, Kad)
  VALUES (p_Cid, NULL, p_Tid, p_InitDate, IFNULL(p_Hp1000, 0), IFNULL(p_Hp0300, 0), IFNULL(p_Hp0007, 0),
          IFNULL(p_Hn, 0), p_Kas, NOW());
  SELECT x.DDid, x.Cid, x.Did, x.Tid, x.DataGot, x.Hp10, x.Hp10G, x.Hp07, x.Hp10N, x.Kas, x.Kad
  FROM tDosimetersData x WHERE x.DDid = LAST_INSERT_ID();
END //

-- ---------------------------------------------------------------- device alarm thresholds

CREATE PROCEDURE pEPDsDeviceThresholdsInsert(p_description VARCHAR(100), p_doseWarningThreshold DECIMAL(18,3),
  p_doseAlarmThreshold DECIMAL(18,3), p_doseRateWarningThreshold DECIMAL(18,3), p_doseRateAlarmThreshold DECIMAL(18,3),
  p_stayTime INT, p_reserve INT, p_userId BIGINT,
  p_dwS DECIMAL(18,3), p_daS DECIMAL(18,3), p_drwS DECIMAL(18,3), p_draS DECIMAL(18,3),
  p_dwG DECIMAL(18,3), p_daG DECIMAL(18,3), p_drwG DECIMAL(18,3), p_draG DECIMAL(18,3),
  p_dwN DECIMAL(18,3), p_daN DECIMAL(18,3), p_drwN DECIMAL(18,3), p_draN DECIMAL(18,3))
BEGIN
  INSERT INTO tEPDsDeviceThresholds (Description, DoseWarningThreshold, DoseAlarmThreshold,
    DoseRateWarningThreshold, DoseRateAlarmThreshold, StayTime, Reserve, Kas, Kad,
    DoseWarningThresholdShallow, DoseAlarmThresholdShallow, DoseRateWarningThresholdShallow, DoseRateAlarmThresholdShallow,
    DoseWarningThresholdHP10G, DoseAlarmThresholdHP10G, DoseRateWarningThresholdHP10G, DoseRateAlarmThresholdHP10G,
    DoseWarningThresholdHP10N, DoseAlarmThresholdHP10N, DoseRateWarningThresholdHP10N, DoseRateAlarmThresholdHP10N)
  VALUES (p_description, p_doseWarningThreshold, p_doseAlarmThreshold, p_doseRateWarningThreshold,
    p_doseRateAlarmThreshold, p_stayTime, p_reserve, p_userId, NOW(),
    p_dwS, p_daS, p_drwS, p_draS, p_dwG, p_daG, p_drwG, p_draG, p_dwN, p_daN, p_drwN, p_draN);
  SELECT CAST(LAST_INSERT_ID() AS SIGNED) AS Result;
END //

CREATE PROCEDURE pEPDsDeviceThresholdsUpdate(p_id BIGINT, p_description VARCHAR(100), p_doseWarningThreshold DECIMAL(18,3),
  p_doseAlarmThreshold DECIMAL(18,3), p_doseRateWarningThreshold DECIMAL(18,3), p_doseRateAlarmThreshold DECIMAL(18,3),
  p_stayTime INT, p_userId BIGINT,
  p_dwS DECIMAL(18,3), p_daS DECIMAL(18,3), p_drwS DECIMAL(18,3), p_draS DECIMAL(18,3),
  p_dwG DECIMAL(18,3), p_daG DECIMAL(18,3), p_drwG DECIMAL(18,3), p_draG DECIMAL(18,3),
  p_dwN DECIMAL(18,3), p_daN DECIMAL(18,3), p_drwN DECIMAL(18,3), p_draN DECIMAL(18,3))
BEGIN
  UPDATE tEPDsDeviceThresholds
  SET Description = p_description, DoseWarningThreshold = p_doseWarningThreshold,
      DoseAlarmThreshold = p_doseAlarmThreshold, DoseRateWarningThreshold = p_doseRateWarningThreshold,
      DoseRateAlarmThreshold = p_doseRateAlarmThreshold, StayTime = p_stayTime, Kas = p_userId, Kad = NOW(),
      DoseWarningThresholdShallow = p_dwS, DoseAlarmThresholdShallow = p_daS,
      DoseRateWarningThresholdShallow = p_drwS, DoseRateAlarmThresholdShallow = p_draS,
      DoseWarningThresholdHP10G = p_dwG, DoseAlarmThresholdHP10G = p_daG,
      DoseRateWarningThresholdHP10G = p_drwG, DoseRateAlarmThresholdHP10G = p_draG,
      DoseWarningThresholdHP10N = p_dwN, DoseAlarmThresholdHP10N = p_daN,
      DoseRateWarningThresholdHP10N = p_drwN, DoseRateAlarmThresholdHP10N = p_draN
  WHERE EPDDeviceThresholdId = p_id;
  SELECT p_id AS Result;
END //

-- Result = how many EPD issues used the threshold set (0 = it may be changed freely).
CREATE PROCEDURE pEPDsDeviceThresholdsIssueExist(p_id BIGINT)
BEGIN
  SELECT CAST(COUNT(*) AS SIGNED) AS Result FROM tEPDsIssue i WHERE i.EPDDeviceThresholdId = p_id;
END //

DELIMITER ;
