-- DosiBase schema for MariaDB (10.6 or later), loaded into database `dosibase` in file-name order.
-- Conventions: Kas = the user (tUsers.Uid) who last changed the row, Kad = when;
-- Enabled/Hide/IsEPD/SystemBaseUnit are 'T'/'F'. Doses are whole numbers in the base unit (uSv).
-- The server must run with lower_case_table_names=1 (the program writes names in mixed case).

CREATE TABLE tUsers (
  Uid        BIGINT       NOT NULL AUTO_INCREMENT PRIMARY KEY,
  LoginName  VARCHAR(128) NOT NULL,
  Name       VARCHAR(100) NOT NULL,
  IsSysadmin INT          NOT NULL DEFAULT 0,
  Enabled    CHAR(1)      NOT NULL DEFAULT 'T',
  Sid        VARBINARY(85) NULL,
  Kas        BIGINT       NULL,
  Kad        DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UNIQUE KEY ux_tUsers_LoginName (LoginName)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE tUnits (
  UNid           VARCHAR(10)   NOT NULL PRIMARY KEY,
  Coefficient    DECIMAL(18,6) NOT NULL,
  SystemBaseUnit CHAR(1)       NOT NULL DEFAULT 'F',
  Kas            BIGINT        NULL,
  Kad            DATETIME      NOT NULL DEFAULT CURRENT_TIMESTAMP
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE tDoseTypes (
  DTid BIGINT       NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(20)  NOT NULL,
  Name VARCHAR(100) NOT NULL,
  Kas  BIGINT       NULL,
  Kad  DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- The four registers (LINQ to SQL entities: only these three columns are mapped).
CREATE TABLE tProfessions (
  PRid BIGINT       NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(20)  NULL,
  Name VARCHAR(255) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE tOperations (
  Oid  BIGINT       NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(20)  NULL,
  Name VARCHAR(255) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE tRiskCategories (
  RCid BIGINT       NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(20)  NULL,
  Name VARCHAR(255) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE tCountries (
  COid BIGINT       NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(20)  NULL,
  Name VARCHAR(255) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Clients: persons (Type 'U') and the organisations/departments above them (Pid = parent Cid, 0 = top).
CREATE TABLE tClients (
  Cid         BIGINT       NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Pid         BIGINT       NOT NULL DEFAULT 0,
  Type        CHAR(1)      NOT NULL DEFAULT 'U',
  Name        VARCHAR(200) NOT NULL,
  RegNo       VARCHAR(50)  NULL,
  Address     VARCHAR(255) NULL,
  ContactName VARCHAR(100) NULL,
  Phone       VARCHAR(50)  NULL,
  Fax         VARCHAR(50)  NULL,
  Email       VARCHAR(100) NULL,
  Notes       TEXT         NULL,
  Enabled     CHAR(1)      NOT NULL DEFAULT 'T',
  Hide        CHAR(1)      NOT NULL DEFAULT 'F',
  DateOfBirth VARCHAR(20)  NULL,
  Gender      VARCHAR(10)  NULL,
  PRid        BIGINT       NULL,
  COid        BIGINT       NULL,
  Oid         BIGINT       NULL,
  RCid        BIGINT       NULL,
  Kas         BIGINT       NULL,
  Kad         DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY ix_tClients_RegNo (RegNo),
  KEY ix_tClients_Pid (Pid)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- NFC tags: Type 1 = a person's tag, IDx = tClients.Cid.
CREATE TABLE tNFCCode (
  NFCid   BIGINT      NOT NULL AUTO_INCREMENT PRIMARY KEY,
  NFCCode VARCHAR(50) NOT NULL,
  IDx     BIGINT      NOT NULL,
  Type    INT         NOT NULL DEFAULT 1,
  Kas     BIGINT      NULL,
  Kad     DATETIME    NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UNIQUE KEY ux_tNFCCode (NFCCode),
  KEY ix_tNFCCode_IDx (IDx, Type)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Element1..4 hold ElementType codes (0 None, 1 Hp10, 2 Hp10G, 3 Hp07, 4 Hp10N).
-- IsEPD = 'T' marks electronic personal dosimeter types.
CREATE TABLE tDosimeterTypes (
  Tid            BIGINT        NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Type           VARCHAR(50)   NOT NULL,
  TypeName       VARCHAR(200)  NOT NULL DEFAULT '',
  MaxTimes       INT           NOT NULL DEFAULT 0,
  MaxCalibration INT           NOT NULL DEFAULT 0,
  MaxDays        INT           NOT NULL DEFAULT 0,
  Element1       INT           NOT NULL DEFAULT 0,
  Element2       INT           NOT NULL DEFAULT 0,
  Element3       INT           NOT NULL DEFAULT 0,
  Element4       INT           NOT NULL DEFAULT 0,
  Coef1          DECIMAL(18,6) NOT NULL DEFAULT 1,
  Coef2          DECIMAL(18,6) NOT NULL DEFAULT 1,
  Coef3          DECIMAL(18,6) NOT NULL DEFAULT 1,
  Coef4          DECIMAL(18,6) NOT NULL DEFAULT 1,
  DTid           BIGINT        NULL,
  IsEPD          CHAR(1)       NOT NULL DEFAULT 'F',
  Kas            BIGINT        NULL,
  Kad            DATETIME      NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UNIQUE KEY ux_tDosimeterTypes_Type (Type)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Dosimeters; an EPD is a dosimeter of an IsEPD type whose No is the device's serial number.
CREATE TABLE tDosimeters (
  Did     BIGINT   NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Tid     BIGINT   NOT NULL,
  No      BIGINT   NOT NULL,
  Enabled CHAR(1)  NOT NULL DEFAULT 'T',
  Kas     BIGINT   NULL,
  Kad     DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UNIQUE KEY ux_tDosimeters_Tid_No (Tid, No),
  KEY ix_tDosimeters_No (No),
  CONSTRAINT fk_tDosimeters_Tid FOREIGN KEY (Tid) REFERENCES tDosimeterTypes (Tid)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- A passive dosimeter issued to a person (DateFrom..DateTo); Returned is set when it comes back.
CREATE TABLE tDosimetersAssignments (
  DAid      BIGINT       NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Cid       BIGINT       NOT NULL,
  Did       BIGINT       NOT NULL,
  DateFrom  DATETIME     NOT NULL,
  DateTo    DATETIME     NULL,
  Confirmed CHAR(1)      NOT NULL DEFAULT 'F',
  Returned  DATETIME     NULL,
  Notes     VARCHAR(255) NULL,
  Kas       BIGINT       NULL,
  Kad       DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY ix_tDosimetersAssignments_Did (Did),
  KEY ix_tDosimetersAssignments_Cid (Cid)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Dose readings (LINQ to SQL entity tDosimetersData). Did is NULL for a reading entered by hand
-- for a dosimeter type (pDosimetersDataInit); DIid links an EPD reading to its issue.
CREATE TABLE tDosimetersData (
  DDid    BIGINT       NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Cid     BIGINT       NOT NULL,
  Did     BIGINT       NULL,
  Tid     BIGINT       NOT NULL,
  DataGot DATETIME     NOT NULL,
  Hp10    BIGINT       NOT NULL DEFAULT 0,
  Hp10G   BIGINT       NOT NULL DEFAULT 0,
  Hp07    BIGINT       NOT NULL DEFAULT 0,
  Hp10N   BIGINT       NOT NULL DEFAULT 0,
  DIid    BIGINT       NULL,
  Notes   VARCHAR(255) NULL,
  Kas     BIGINT       NULL,
  Kad     DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY ix_tDosimetersData_Cid (Cid),
  KEY ix_tDosimetersData_Did (Did)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE tCalibrations (
  CAid       BIGINT   NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Did        BIGINT   NOT NULL,
  Calibrated DATETIME NOT NULL,
  Kas        BIGINT   NULL,
  Kad        DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UNIQUE KEY ux_tCalibrations_Did (Did, Calibrated)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Device alarm thresholds written to an EPD on issue. Doses in uSv, rates in uSv/h, StayTime in minutes.
CREATE TABLE tEPDsDeviceThresholds (
  EPDDeviceThresholdId            BIGINT        NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Description                     VARCHAR(100)  NOT NULL,
  DoseWarningThreshold            DECIMAL(18,3) NOT NULL,
  DoseAlarmThreshold              DECIMAL(18,3) NOT NULL,
  DoseRateWarningThreshold        DECIMAL(18,3) NOT NULL,
  DoseRateAlarmThreshold          DECIMAL(18,3) NOT NULL,
  DoseWarningThresholdShallow     DECIMAL(18,3) NULL,
  DoseAlarmThresholdShallow       DECIMAL(18,3) NULL,
  DoseRateWarningThresholdShallow DECIMAL(18,3) NULL,
  DoseRateAlarmThresholdShallow   DECIMAL(18,3) NULL,
  DoseWarningThresholdHP10G       DECIMAL(18,3) NULL,
  DoseAlarmThresholdHP10G         DECIMAL(18,3) NULL,
  DoseRateWarningThresholdHP10G   DECIMAL(18,3) NULL,
  DoseRateAlarmThresholdHP10G     DECIMAL(18,3) NULL,
  DoseWarningThresholdHP10N       DECIMAL(18,3) NULL,
  DoseAlarmThresholdHP10N         DECIMAL(18,3) NULL,
  DoseRateWarningThresholdHP10N   DECIMAL(18,3) NULL,
  DoseRateAlarmThresholdHP10N     DECIMAL(18,3) NULL,
  StayTime                        INT           NOT NULL DEFAULT 0,
  Reserve                         INT           NOT NULL DEFAULT 0,
  Kas                             BIGINT        NULL,
  Kad                             DATETIME      NOT NULL DEFAULT CURRENT_TIMESTAMP
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- EPD issues ('I') and returns ('D'). A return row has PDIid = DIid of its issue row and
-- carries the doses read at return (Dose1..4 = Hp10, Hp07, Hp10G, Hp10N in uSv).
CREATE TABLE tEPDsIssue (
  DIid                 BIGINT        NOT NULL AUTO_INCREMENT PRIMARY KEY,
  PDIid                BIGINT        NOT NULL DEFAULT 0,
  Cid                  BIGINT        NOT NULL,
  Did                  BIGINT        NOT NULL,
  Statuss              CHAR(1)       NOT NULL,
  `When`               DATETIME      NOT NULL,
  EPDDeviceThresholdId BIGINT        NULL,
  Dose1                DECIMAL(18,3) NULL,
  Dose2                DECIMAL(18,3) NULL,
  Dose3                DECIMAL(18,3) NULL,
  Dose4                DECIMAL(18,3) NULL,
  Dose1Peak            DECIMAL(18,3) NULL,
  Dose2Peak            DECIMAL(18,3) NULL,
  Dose3Peak            DECIMAL(18,3) NULL,
  Dose4Peak            DECIMAL(18,3) NULL,
  Dose1PeakTimeUTC     DATETIME      NULL,
  Dose2PeakTimeUTC     DATETIME      NULL,
  Dose3PeakTimeUTC     DATETIME      NULL,
  Dose4PeakTimeUTC     DATETIME      NULL,
  Kas                  BIGINT        NULL,
  Kad                  DATETIME(6)   NOT NULL DEFAULT CURRENT_TIMESTAMP(6), -- the newest row by Kad decides whether an EPD is out
  KEY ix_tEPDsIssue_Did (Did),
  KEY ix_tEPDsIssue_Cid (Cid),
  KEY ix_tEPDsIssue_PDIid (PDIid)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- The status an EPD reported when it was issued (one row per issue, DIid = tEPDsIssue.DIid).
CREATE TABLE tEpdStatus (
  ESid             BIGINT       NOT NULL AUTO_INCREMENT PRIMARY KEY,
  DIid             BIGINT       NOT NULL,
  OperatingStatus  BIGINT       NOT NULL DEFAULT 0,
  FaultStatus      BIGINT       NOT NULL DEFAULT 0,
  AlarmStatus      BIGINT       NOT NULL DEFAULT 0,
  IssueCount       SMALLINT     NOT NULL DEFAULT 0,
  FaultCode        SMALLINT     NOT NULL DEFAULT 0,
  FaultCodeDecoded VARCHAR(255) NULL,
  OtherBits        BIGINT       NOT NULL DEFAULT 0,
  DoseAlarmsJson   TEXT         NULL,
  Kad              DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY ix_tEpdStatus_DIid (DIid)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Journal of changes to EPD dose data (one row per edit of an EPD reading).
CREATE TABLE tEPDsDataJn (
  JNid  BIGINT        NOT NULL AUTO_INCREMENT PRIMARY KEY,
  DDid  BIGINT        NOT NULL,
  DIid  BIGINT        NOT NULL DEFAULT 0,
  Cid   BIGINT        NOT NULL,
  Did   BIGINT        NOT NULL,
  Dose1 DECIMAL(18,3) NULL,
  Dose2 DECIMAL(18,3) NULL,
  Dose3 DECIMAL(18,3) NULL,
  Dose4 DECIMAL(18,3) NULL,
  Notes VARCHAR(255)  NULL,
  Kas   BIGINT        NULL,
  Kad   DATETIME      NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY ix_tEPDsDataJn_Did (Did),
  KEY ix_tEPDsDataJn_Cid (Cid),
  KEY ix_tEPDsDataJn_DDid (DDid)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
