-- Views the program reads with SELECT *. Kas is the NAME of the user who last changed the row.
-- Columns read into non-nullable C# members are NOT NULL here.

-- Passive dosimeters only; EPDs are listed by vEPDs.
CREATE VIEW vDosimeters4List AS
SELECT d.Did, d.No, t.Type, d.Enabled, d.Tid
FROM tDosimeters d
JOIN tDosimeterTypes t ON t.Tid = d.Tid
WHERE t.IsEPD = 'F';

CREATE VIEW vDosimeters AS
SELECT d.Did, d.Tid, d.No, t.Type, t.TypeName, t.MaxTimes, t.MaxCalibration, t.MaxDays,
       d.Enabled, t.IsEPD, IFNULL(u.Name, '') AS Kas, d.Kad
FROM tDosimeters d
JOIN tDosimeterTypes t ON t.Tid = d.Tid
LEFT JOIN tUsers u ON u.Uid = d.Kas;

-- Passive dosimeter types only, as vDosimeters4List: the types dosimeters are added with
-- (EPDs come in through pEPDsInsert).
CREATE VIEW vDosimeterTypes4List AS
SELECT t.Tid, t.Type, t.TypeName, t.IsEPD
FROM tDosimeterTypes t
WHERE t.IsEPD = 'F';

CREATE VIEW vDosimeterTypes AS
SELECT t.Tid, t.Type, t.TypeName, t.MaxTimes, t.MaxCalibration, t.MaxDays,
       t.Element1, t.Element2, t.Element3, t.Element4,
       t.Coef1, t.Coef2, t.Coef3, t.Coef4,
       IFNULL(t.DTid, 0) AS DTid, IFNULL(dt.Code, '') AS DTCode, IFNULL(dt.Name, '') AS DTName,
       t.IsEPD, IFNULL(u.Name, '') AS Kas, t.Kad
FROM tDosimeterTypes t
LEFT JOIN tDoseTypes dt ON dt.DTid = t.DTid
LEFT JOIN tUsers u ON u.Uid = t.Kas;

CREATE VIEW vEPDs AS
SELECT d.Did, d.Tid, d.No, t.Type, t.TypeName, d.Enabled, IFNULL(u.Name, '') AS Kas, d.Kad
FROM tDosimeters d
JOIN tDosimeterTypes t ON t.Tid = d.Tid
LEFT JOIN tUsers u ON u.Uid = d.Kas
WHERE t.IsEPD = 'T';

-- Name is the person's name; Kas the user's name.
CREATE VIEW vEPDsIssue AS
SELECT i.DIid, i.PDIid, i.Cid, i.Did, IFNULL(d.No, 0) AS No, i.Statuss, i.`When`,
       IFNULL(c.Name, '') AS Name, c.RegNo, i.EPDDeviceThresholdId,
       i.Dose1, i.Dose2, i.Dose3, i.Dose4, i.Dose1Peak, i.Dose2Peak, i.Dose3Peak, i.Dose4Peak,
       i.Dose1PeakTimeUTC, i.Dose2PeakTimeUTC, i.Dose3PeakTimeUTC, i.Dose4PeakTimeUTC,
       IFNULL(u.Name, '') AS Kas, i.Kad
FROM tEPDsIssue i
LEFT JOIN tDosimeters d ON d.Did = i.Did
LEFT JOIN tClients c ON c.Cid = i.Cid
LEFT JOIN tUsers u ON u.Uid = i.Kas;

CREATE VIEW vClients AS
SELECT c.Cid, c.Pid, c.Type, c.Name, c.RegNo, c.Address, c.ContactName, c.Phone, c.Fax, c.Email,
       c.Notes, c.Enabled, c.Hide, c.DateOfBirth, c.Gender, c.PRid, c.COid, c.Oid, c.RCid,
       IFNULL(u.Name, '') AS Kas, c.Kad
FROM tClients c
LEFT JOIN tUsers u ON u.Uid = c.Kas;
