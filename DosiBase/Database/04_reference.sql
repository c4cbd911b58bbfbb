-- Reference rows the program needs to start, and the sysadmin's sign-in.
-- Sign-in is a real MariaDB account: login admin, password admin (change it after installing).

INSERT INTO tUsers (Uid, LoginName, Name, IsSysadmin, Enabled) VALUES
  (1, 'admin', 'Administrator', 1, 'T');

-- Doses are stored in the system base unit (uSv); Coefficient converts a stored value to the unit.
INSERT INTO tUnits (UNid, Coefficient, SystemBaseUnit, Kas) VALUES
  ('uSv', 1, 'T', 1),
  ('mSv', 1000, 'F', 1);

INSERT INTO tDoseTypes (DTid, Code, Name, Kas) VALUES
  (1, 'WB', 'Whole body', 1),
  (2, 'EXT', 'Extremity', 1),
  (3, 'EYE', 'Eye lens', 1);

CREATE USER IF NOT EXISTS 'admin'@'localhost' IDENTIFIED BY 'admin';
CREATE USER IF NOT EXISTS 'admin'@'127.0.0.1' IDENTIFIED BY 'admin';
CREATE USER IF NOT EXISTS 'admin'@'%' IDENTIFIED BY 'admin';
GRANT ALL PRIVILEGES ON dosibase.* TO 'admin'@'localhost';
GRANT ALL PRIVILEGES ON dosibase.* TO 'admin'@'127.0.0.1';
GRANT ALL PRIVILEGES ON dosibase.* TO 'admin'@'%';
