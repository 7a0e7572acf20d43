-- SST: the framework's system schema on MariaDB (10.3 or later): tickets and transaction ids,
-- cluster locks and synch points, async and scheduled jobs, LOBs, and the code lists the
-- framework keeps (C_TABLE, C_TID_STATE, C_MESSAGE_SEVERITY), operation names (T_OPER) and the
-- archive of service calls (T_ARCHIVE_LOG).
-- It holds the tables and the stored procedures that the wrappers of
-- Components.Weltetra.WSFramework.NG.DataClasses.WeltetraWSFrameworkNGDataContext call, with the
-- parameter names, directions and order declared there.
--
-- Load as an administrator (the procedures run with the rights of the account that creates them;
-- SP_CREATE_LOB_FROM_FILE reads files through LOAD_FILE, which needs the FILE privilege):
--     mariadb < Weltetra.WSFramework.Implementation/Sql/SST.sql
-- The script can be run again: tables are kept, procedures replaced.
--
-- Conventions of every procedure:
--   ERROR  OUT INT       0 when the call succeeded, otherwise the error code listed below
--   PARAMS OUT TEXT      the error's parameters (e.g. the key that was not found), else NULL
--   DEBUG  OUT TEXT      extra text for the log, else NULL
--   Times are UTC. Procedure parameters carry the names of columns, so inside the procedures
--   columns are always qualified with their table's alias.
-- Error codes:
--   1001 ticket not found           1002 ticket already used     1003 TID not found
--   1004 TID already completed      1010 lock not held            1013 record does not exist
--   1014 unknown table              1020 LOB not found            1021 LOB file cannot be read

CREATE DATABASE IF NOT EXISTS SST CHARACTER SET utf8mb4 COLLATE utf8mb4_bin;

-- ---------------------------------------------------------------------------------------------
-- Code lists and registers (one row per record; a delete ends the record's business validity
-- TH_TO; the key NL_*_ID doubles as the surrogate NJ_*_SID and as the instance id IID)
-- ---------------------------------------------------------------------------------------------

CREATE TABLE IF NOT EXISTS SST.C_TABLE (
    NL_TABLE_ID          INT           NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SV_SCHEMA            VARCHAR(64)   NOT NULL,
    SV_NAME              VARCHAR(64)   NOT NULL,
    UV_PACKAGE_NAME      VARCHAR(255)  NULL,
    UV_FULL_PACKAGE_NAME VARCHAR(255)  NULL,
    UV_LOGICAL_NAME      VARCHAR(255)  NULL,
    LV_ENUM              TINYINT(1)    NULL,
    IMPL_ALIAS           CHAR(18)      NULL,
    SV_EXTERNAL_CODE     VARCHAR(32)   NULL,
    TH_FROM              DATETIME(6)   NOT NULL,
    TH_TO                DATETIME(6)   NOT NULL,
    TID                  BIGINT        NULL,
    SV_CALLID            VARCHAR(255)  NULL,
    TW_CREATE            DATETIME(6)   NOT NULL,
    TW_LAST_MODIFY       DATETIME(6)   NOT NULL
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS SST.C_TID_STATE (
    NL_TID_STATE_ID      INT           NOT NULL AUTO_INCREMENT PRIMARY KEY,
    IMPL_ALIAS           CHAR(18)      NULL,
    SV_EXTERNAL_CODE     VARCHAR(32)   NULL,
    TH_FROM              DATETIME(6)   NOT NULL,
    TH_TO                DATETIME(6)   NOT NULL,
    TID                  BIGINT        NULL,
    SV_CALLID            VARCHAR(255)  NULL,
    TW_CREATE            DATETIME(6)   NOT NULL,
    TW_LAST_MODIFY       DATETIME(6)   NOT NULL
) ENGINE=InnoDB;

-- The generated wrappers of SG_C_MESSAGE_SEVERITY_S/_M name its key NL_TID_STATE_ID /
-- NJ_TID_STATE_SID; the table keeps those names.
CREATE TABLE IF NOT EXISTS SST.C_MESSAGE_SEVERITY (
    NL_TID_STATE_ID      INT           NOT NULL AUTO_INCREMENT PRIMARY KEY,
    IMPL_ALIAS           CHAR(18)      NULL,
    SV_EXTERNAL_CODE     VARCHAR(32)   NULL,
    TH_FROM              DATETIME(6)   NOT NULL,
    TH_TO                DATETIME(6)   NOT NULL,
    TID                  BIGINT        NULL,
    SV_CALLID            VARCHAR(255)  NULL,
    TW_CREATE            DATETIME(6)   NOT NULL,
    TW_LAST_MODIFY       DATETIME(6)   NOT NULL
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS SST.T_OPER (
    NL_OPER_ID           INT           NOT NULL AUTO_INCREMENT PRIMARY KEY,
    UV_OPER_NAME         VARCHAR(255)  NOT NULL,
    TH_FROM              DATETIME(6)   NOT NULL,
    TH_TO                DATETIME(6)   NOT NULL,
    TID                  BIGINT        NULL,
    SV_CALLID            VARCHAR(255)  NULL,
    TW_CREATE            DATETIME(6)   NOT NULL,
    TW_LAST_MODIFY       DATETIME(6)   NOT NULL,
    KEY IX_T_OPER_NAME (UV_OPER_NAME)
) ENGINE=InnoDB;

INSERT IGNORE INTO SST.C_TABLE (NL_TABLE_ID, SV_SCHEMA, SV_NAME, UV_LOGICAL_NAME, LV_ENUM, IMPL_ALIAS, SV_EXTERNAL_CODE, TH_FROM, TH_TO, TW_CREATE, TW_LAST_MODIFY) VALUES
    (1, 'SST', 'C_TABLE',            'Tables',             1, 'C_TABLE',            'C_TABLE',            '1900-01-01', '9999-12-31 23:59:59', UTC_TIMESTAMP(6), UTC_TIMESTAMP(6)),
    (2, 'SST', 'C_TID_STATE',        'Transaction states', 1, 'C_TID_STATE',        'C_TID_STATE',        '1900-01-01', '9999-12-31 23:59:59', UTC_TIMESTAMP(6), UTC_TIMESTAMP(6)),
    (3, 'SST', 'C_MESSAGE_SEVERITY', 'Message severities', 1, 'C_MESSAGE_SEVERITY', 'C_MESSAGE_SEVERITY', '1900-01-01', '9999-12-31 23:59:59', UTC_TIMESTAMP(6), UTC_TIMESTAMP(6)),
    (4, 'SST', 'T_OPER',             'Operations',         0, 'T_OPER',             'T_OPER',             '1900-01-01', '9999-12-31 23:59:59', UTC_TIMESTAMP(6), UTC_TIMESTAMP(6)),
    (5, 'AAM', 'T_PRINCIPAL',        'Principals',         0, 'T_PRINCIPAL',        'T_PRINCIPAL',        '1900-01-01', '9999-12-31 23:59:59', UTC_TIMESTAMP(6), UTC_TIMESTAMP(6));

-- States of a ticket and of the transaction id it becomes (T_TID.NL_TID_STATE_ID).
INSERT IGNORE INTO SST.C_TID_STATE (NL_TID_STATE_ID, IMPL_ALIAS, SV_EXTERNAL_CODE, TH_FROM, TH_TO, TW_CREATE, TW_LAST_MODIFY) VALUES
    (1, 'REGISTERED',  'REGISTERED',  '1900-01-01', '9999-12-31 23:59:59', UTC_TIMESTAMP(6), UTC_TIMESTAMP(6)),
    (2, 'USED',        'USED',        '1900-01-01', '9999-12-31 23:59:59', UTC_TIMESTAMP(6), UTC_TIMESTAMP(6)),
    (3, 'COMMITTED',   'COMMITTED',   '1900-01-01', '9999-12-31 23:59:59', UTC_TIMESTAMP(6), UTC_TIMESTAMP(6)),
    (4, 'ROLLED_BACK', 'ROLLED_BACK', '1900-01-01', '9999-12-31 23:59:59', UTC_TIMESTAMP(6), UTC_TIMESTAMP(6));

INSERT IGNORE INTO SST.C_MESSAGE_SEVERITY (NL_TID_STATE_ID, IMPL_ALIAS, SV_EXTERNAL_CODE, TH_FROM, TH_TO, TW_CREATE, TW_LAST_MODIFY) VALUES
    (1, 'INFO',    'INFO',    '1900-01-01', '9999-12-31 23:59:59', UTC_TIMESTAMP(6), UTC_TIMESTAMP(6)),
    (2, 'WARNING', 'WARNING', '1900-01-01', '9999-12-31 23:59:59', UTC_TIMESTAMP(6), UTC_TIMESTAMP(6)),
    (3, 'ERROR',   'ERROR',   '1900-01-01', '9999-12-31 23:59:59', UTC_TIMESTAMP(6), UTC_TIMESTAMP(6));

-- ---------------------------------------------------------------------------------------------
-- Tickets and transaction ids: a registered ticket is used once and becomes the TID of one
-- transaction, which is then committed or rolled back.
-- ---------------------------------------------------------------------------------------------

CREATE TABLE IF NOT EXISTS SST.T_TID (
    NJ_TID_ID             BIGINT        NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SV_TICKET             VARCHAR(64)   NOT NULL,
    SV_TICKET_RANDOM_PART VARCHAR(64)   NULL,
    NL_OPER_ID            INT           NULL,
    NL_PRINCIPAL_ID       INT           NULL,
    NL_TID_STATE_ID       INT           NOT NULL,
    TS_CREATED            DATETIME(6)   NOT NULL,
    TS_USED               DATETIME(6)   NULL,
    TS_COMPLETED          DATETIME(6)   NULL,
    UV_PRINCIPAL_NAME     VARCHAR(255)  NULL,
    UU_MODULE_ID          CHAR(36)      NULL,
    UV_EXTERNAL_PRINCIPAL VARCHAR(255)  NULL,
    SV_CALLID             VARCHAR(255)  NULL,
    UNIQUE KEY UX_T_TID_TICKET (SV_TICKET)
) ENGINE=InnoDB;

-- ---------------------------------------------------------------------------------------------
-- Cluster synchronisation: every change of a synch point takes the next counter value.
-- ---------------------------------------------------------------------------------------------

CREATE SEQUENCE IF NOT EXISTS SST.SEQ_SYNCH_POINT START WITH 1 INCREMENT BY 1;

CREATE TABLE IF NOT EXISTS SST.T_SYNCH_POINT (
    SV_NAME               VARCHAR(255)  NOT NULL PRIMARY KEY,
    SV_OWNER              VARCHAR(255)  NULL,
    NJ_COUNTER            BIGINT        NOT NULL,
    TS_CHANGED            DATETIME(6)   NOT NULL,
    KEY IX_T_SYNCH_POINT_COUNTER (NJ_COUNTER)
) ENGINE=InnoDB;

-- ---------------------------------------------------------------------------------------------
-- Jobs
-- ---------------------------------------------------------------------------------------------

CREATE TABLE IF NOT EXISTS SST.T_ASYNC_JOB (
    NJ_ASYNC_JOB_ID       BIGINT        NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SV_JOB_NAME           VARCHAR(255)  NOT NULL,
    TS_RUN_AT             DATETIME(6)   NOT NULL,
    UU_COMPONENT          CHAR(36)      NOT NULL,
    SV_USER_DATA          LONGTEXT      NULL,
    SV_KEY                VARCHAR(255)  NULL,
    KEY IX_T_ASYNC_JOB_DUE (SV_KEY, TS_RUN_AT)
) ENGINE=InnoDB;

-- NL_DONE: 0 waiting, 1 done, 2 failed (invalid cron expression).
CREATE TABLE IF NOT EXISTS SST.T_SCHEDULED_JOB (
    NJ_JOB_ID             BIGINT        NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SV_JOB_NAME           VARCHAR(255)  NOT NULL,
    SV_CRON_SCHEDULE      VARCHAR(255)  NULL,
    TS_RUN_AT             DATETIME(6)   NULL,
    UU_COMPONENT          CHAR(36)      NOT NULL,
    UV_USER_DATA_IN       LONGTEXT      NULL,
    TS_LAST_RUN           DATETIME(6)   NULL,
    LV_RUN_ONLY_ONCE      TINYINT(1)    NOT NULL DEFAULT 0,
    NL_DONE               INT           NOT NULL DEFAULT 0,
    KEY IX_T_SCHEDULED_JOB_DUE (NL_DONE, TS_RUN_AT)
) ENGINE=InnoDB;

-- ---------------------------------------------------------------------------------------------
-- Large objects: BL_DATA for binary ones (from a file), CL_DATA for text.
-- SV_LOB_STORAGE names the owner as "schema.name".
-- ---------------------------------------------------------------------------------------------

CREATE TABLE IF NOT EXISTS SST.T_LOB (
    UV_LOB_REF            VARCHAR(60)   NOT NULL PRIMARY KEY,
    SV_LOB_STORAGE        VARCHAR(255)  NULL,
    UV_CONTENT_TYPE       VARCHAR(100)  NULL,
    NJ_SIZE               BIGINT        NULL,
    BL_DATA               LONGBLOB      NULL,
    CL_DATA               LONGTEXT      NULL,
    TS_CREATED            DATETIME(6)   NOT NULL
) ENGINE=InnoDB;

-- ---------------------------------------------------------------------------------------------
-- Archive of service calls: each request (NL_TYPE 0), reply (1) or fault (2), written by Weltetra.WSFramework.Implementation's
-- WSArchiveLogService.
-- ---------------------------------------------------------------------------------------------

CREATE TABLE IF NOT EXISTS SST.T_ARCHIVE_LOG (
    NJ_ARCHIVE_LOG_ID     BIGINT        NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SV_CALLID             VARCHAR(255)  NULL,
    TS_CALL_TIME          DATETIME(6)   NOT NULL,
    NL_TYPE               INT           NOT NULL,
    SV_METHOD_NAME        VARCHAR(255)  NULL,
    BL_MESSAGE_BODY       LONGBLOB      NULL,
    UV_PRINCIPAL_NAME     VARCHAR(255)  NULL,
    KEY IX_T_ARCHIVE_LOG_CALLID (SV_CALLID)
) ENGINE=InnoDB;

DELIMITER //

-- ---------------------------------------------------------------------------------------------
-- Tickets and TIDs
-- ---------------------------------------------------------------------------------------------

-- Id of the operation with this name in T_OPER; the name is registered on first use.
CREATE OR REPLACE FUNCTION SST.FN_OPER_ID(P_OPER_NAME VARCHAR(255)) RETURNS INT
    MODIFIES SQL DATA
BEGIN
    DECLARE v_id INT DEFAULT NULL;
    IF P_OPER_NAME IS NULL THEN
        RETURN NULL;
    END IF;
    SELECT o.NL_OPER_ID INTO v_id FROM SST.T_OPER o
        WHERE o.UV_OPER_NAME = P_OPER_NAME AND o.TH_TO > UTC_TIMESTAMP(6)
        ORDER BY o.NL_OPER_ID LIMIT 1;
    IF v_id IS NULL THEN
        INSERT INTO SST.T_OPER (UV_OPER_NAME, TH_FROM, TH_TO, TW_CREATE, TW_LAST_MODIFY)
            VALUES (P_OPER_NAME, UTC_TIMESTAMP(6), '9999-12-31 23:59:59', UTC_TIMESTAMP(6), UTC_TIMESTAMP(6));
        SET v_id = LAST_INSERT_ID();
    END IF;
    RETURN v_id;
END//

-- Registers a ticket (state REGISTERED) and returns it in SV_TICKET.
CREATE OR REPLACE PROCEDURE SST.ST_REGISTER_TICKET(
    OUT ERROR INT, OUT PARAMS TEXT, OUT DEBUG TEXT,
    IN SV_TICKET_RANDOM_PART VARCHAR(64), IN UV_TID_OPER_NAME VARCHAR(255), IN NL_TID_PRINCIPAL_ID INT,
    IN UV_PRINCIPAL_NAME VARCHAR(255), IN UU_MODULE_ID CHAR(36), IN UV_EXTERNAL_PRINCIPAL VARCHAR(255),
    OUT SV_TICKET VARCHAR(64))
BEGIN
    SET ERROR = 0, PARAMS = NULL, DEBUG = NULL;
    SET SV_TICKET = SHA2(CONCAT(UUID(), '|', IFNULL(SV_TICKET_RANDOM_PART, ''), '|', RAND()), 256);
    INSERT INTO SST.T_TID (SV_TICKET, SV_TICKET_RANDOM_PART, NL_OPER_ID, NL_PRINCIPAL_ID, NL_TID_STATE_ID, TS_CREATED,
                           UV_PRINCIPAL_NAME, UU_MODULE_ID, UV_EXTERNAL_PRINCIPAL)
        VALUES (SV_TICKET, SV_TICKET_RANDOM_PART, SST.FN_OPER_ID(UV_TID_OPER_NAME), NL_TID_PRINCIPAL_ID, 1, UTC_TIMESTAMP(6),
                UV_PRINCIPAL_NAME, UU_MODULE_ID, UV_EXTERNAL_PRINCIPAL);
END//

-- Uses a registered ticket: it becomes the TID of the calling transaction (state USED).
CREATE OR REPLACE PROCEDURE SST.ST_USE_TICKET(
    OUT ERROR INT, OUT PARAMS TEXT, OUT DEBUG TEXT,
    IN SV_TICKET VARCHAR(64), IN UV_TID_OPER_NAME VARCHAR(255), IN NL_TID_PRINCIPAL_ID INT,
    IN SV_CALLID VARCHAR(255), IN UU_MODULE_ID CHAR(36), IN UV_EXTERNAL_PRINCIPAL VARCHAR(255),
    OUT TID BIGINT)
BEGIN
    DECLARE v_state INT DEFAULT NULL;
    SET ERROR = 0, PARAMS = NULL, DEBUG = NULL, TID = NULL;
    SELECT t.NJ_TID_ID, t.NL_TID_STATE_ID INTO TID, v_state FROM SST.T_TID t WHERE t.SV_TICKET = SV_TICKET FOR UPDATE;
    IF TID IS NULL THEN
        SET ERROR = 1001, PARAMS = SV_TICKET;
    ELSEIF v_state <> 1 THEN
        SET ERROR = 1002, PARAMS = SV_TICKET, TID = NULL;
    ELSE
        UPDATE SST.T_TID t
           SET t.NL_TID_STATE_ID = 2, t.TS_USED = UTC_TIMESTAMP(6), t.SV_CALLID = SV_CALLID,
               t.NL_OPER_ID = IFNULL(SST.FN_OPER_ID(UV_TID_OPER_NAME), t.NL_OPER_ID),
               t.NL_PRINCIPAL_ID = IFNULL(NL_TID_PRINCIPAL_ID, t.NL_PRINCIPAL_ID),
               t.UU_MODULE_ID = IFNULL(UU_MODULE_ID, t.UU_MODULE_ID),
               t.UV_EXTERNAL_PRINCIPAL = IFNULL(UV_EXTERNAL_PRINCIPAL, t.UV_EXTERNAL_PRINCIPAL)
         WHERE t.NJ_TID_ID = TID;
    END IF;
END//

-- Joins a further call to an open TID.
CREATE OR REPLACE PROCEDURE SST.ST_USE_TID(
    OUT ERROR INT, OUT PARAMS TEXT, OUT DEBUG TEXT,
    IN TID BIGINT, IN UV_TID_OPER_NAME VARCHAR(255), IN NL_TID_PRINCIPAL_ID INT,
    IN SV_CALLID VARCHAR(255), IN UU_MODULE_ID CHAR(36), IN UV_EXTERNAL_PRINCIPAL VARCHAR(255))
BEGIN
    DECLARE v_state INT DEFAULT NULL;
    SET ERROR = 0, PARAMS = NULL, DEBUG = NULL;
    SELECT t.NL_TID_STATE_ID INTO v_state FROM SST.T_TID t WHERE t.NJ_TID_ID = TID FOR UPDATE;
    IF v_state IS NULL THEN
        SET ERROR = 1003, PARAMS = TID;
    ELSEIF v_state > 2 THEN
        SET ERROR = 1004, PARAMS = TID;
    ELSE
        UPDATE SST.T_TID t
           SET t.NL_TID_STATE_ID = 2, t.TS_USED = IFNULL(t.TS_USED, UTC_TIMESTAMP(6)), t.SV_CALLID = IFNULL(SV_CALLID, t.SV_CALLID),
               t.NL_OPER_ID = IFNULL(SST.FN_OPER_ID(UV_TID_OPER_NAME), t.NL_OPER_ID),
               t.NL_PRINCIPAL_ID = IFNULL(NL_TID_PRINCIPAL_ID, t.NL_PRINCIPAL_ID),
               t.UU_MODULE_ID = IFNULL(UU_MODULE_ID, t.UU_MODULE_ID),
               t.UV_EXTERNAL_PRINCIPAL = IFNULL(UV_EXTERNAL_PRINCIPAL, t.UV_EXTERNAL_PRINCIPAL)
         WHERE t.NJ_TID_ID = TID;
    END IF;
END//

-- Registers NL_COUNT tickets and returns them.
CREATE OR REPLACE PROCEDURE SST.ST_GET_NEW_TIDS(
    OUT ERROR INT, OUT PARAMS TEXT, OUT DEBUG TEXT,
    IN UV_TID_OPER_NAME VARCHAR(255), IN NL_TID_PRINCIPAL_ID INT, IN UV_PRINCIPAL_NAME VARCHAR(255),
    IN UU_MODULE_ID CHAR(36), IN UV_EXTERNAL_PRINCIPAL VARCHAR(255), IN NL_COUNT INT)
BEGIN
    DECLARE v_batch VARCHAR(64) DEFAULT SHA2(CONCAT(UUID(), '|', RAND()), 256);
    DECLARE v_oper INT DEFAULT SST.FN_OPER_ID(UV_TID_OPER_NAME);
    DECLARE v_i INT DEFAULT 0;
    DECLARE v_first BIGINT DEFAULT NULL;
    SET ERROR = 0, PARAMS = NULL, DEBUG = NULL;
    WHILE v_i < IFNULL(NL_COUNT, 1) DO
        INSERT INTO SST.T_TID (SV_TICKET, SV_TICKET_RANDOM_PART, NL_OPER_ID, NL_PRINCIPAL_ID, NL_TID_STATE_ID, TS_CREATED,
                               UV_PRINCIPAL_NAME, UU_MODULE_ID, UV_EXTERNAL_PRINCIPAL)
            VALUES (SHA2(CONCAT(UUID(), '|', v_batch, '|', v_i, '|', RAND()), 256), v_batch, v_oper, NL_TID_PRINCIPAL_ID, 1, UTC_TIMESTAMP(6),
                    UV_PRINCIPAL_NAME, UU_MODULE_ID, UV_EXTERNAL_PRINCIPAL);
        SET v_first = IFNULL(v_first, LAST_INSERT_ID());
        SET v_i = v_i + 1;
    END WHILE;
    SELECT t.SV_TICKET_RANDOM_PART, UV_TID_OPER_NAME AS UV_TID_OPER_NAME, t.NL_PRINCIPAL_ID AS NL_TID_PRINCIPAL_ID,
           t.UU_MODULE_ID, t.UV_EXTERNAL_PRINCIPAL, t.SV_TICKET, NL_COUNT AS NL_COUNT
      FROM SST.T_TID t
     WHERE t.NJ_TID_ID >= v_first AND t.SV_TICKET_RANDOM_PART = v_batch
     ORDER BY t.NJ_TID_ID;
END//

CREATE OR REPLACE PROCEDURE SST.ST_GET_TICKET_INFO(
    OUT ERROR INT, OUT PARAMS TEXT, OUT DEBUG TEXT,
    IN SV_TICKET VARCHAR(64))
BEGIN
    SET ERROR = 0, PARAMS = NULL, DEBUG = NULL;
    SELECT t.NJ_TID_ID, t.NL_OPER_ID, t.NL_PRINCIPAL_ID, t.NL_TID_STATE_ID, t.TS_CREATED, t.TS_USED, t.TS_COMPLETED,
           t.UV_PRINCIPAL_NAME, t.UU_MODULE_ID, t.UV_EXTERNAL_PRINCIPAL, t.SV_TICKET, t.SV_CALLID
      FROM SST.T_TID t
     WHERE t.SV_TICKET = SV_TICKET;
END//

CREATE OR REPLACE PROCEDURE SST.ST_COMMIT_TID(
    OUT ERROR INT, OUT PARAMS TEXT, OUT DEBUG TEXT,
    IN TID BIGINT, IN NL_TID_PRINCIPAL_ID INT)
BEGIN
    DECLARE v_state INT DEFAULT NULL;
    SET ERROR = 0, PARAMS = NULL, DEBUG = NULL;
    SELECT t.NL_TID_STATE_ID INTO v_state FROM SST.T_TID t WHERE t.NJ_TID_ID = TID FOR UPDATE;
    IF v_state IS NULL THEN
        SET ERROR = 1003, PARAMS = TID;
    ELSEIF v_state > 2 THEN
        SET ERROR = 1004, PARAMS = TID;
    ELSE
        UPDATE SST.T_TID t
           SET t.NL_TID_STATE_ID = 3, t.TS_COMPLETED = UTC_TIMESTAMP(6), t.NL_PRINCIPAL_ID = IFNULL(NL_TID_PRINCIPAL_ID, t.NL_PRINCIPAL_ID)
         WHERE t.NJ_TID_ID = TID;
    END IF;
END//

CREATE OR REPLACE PROCEDURE SST.ST_ROLLBACK_TID(
    OUT ERROR INT, OUT PARAMS TEXT, OUT DEBUG TEXT,
    IN TID BIGINT)
BEGIN
    DECLARE v_state INT DEFAULT NULL;
    SET ERROR = 0, PARAMS = NULL, DEBUG = NULL;
    SELECT t.NL_TID_STATE_ID INTO v_state FROM SST.T_TID t WHERE t.NJ_TID_ID = TID FOR UPDATE;
    IF v_state IS NULL THEN
        SET ERROR = 1003, PARAMS = TID;
    ELSEIF v_state > 2 THEN
        SET ERROR = 1004, PARAMS = TID;
    ELSE
        UPDATE SST.T_TID t SET t.NL_TID_STATE_ID = 4, t.TS_COMPLETED = UTC_TIMESTAMP(6) WHERE t.NJ_TID_ID = TID;
    END IF;
END//

-- Start of a service call: finds the caller's principal (AAM.T_PRINCIPAL), turns a given ticket
-- into the call's TID, and returns the synch points changed since the caller's counter NJ_COUNTER.
CREATE OR REPLACE PROCEDURE SST.SP_INIT(
    OUT ERROR INT, OUT PARAMS TEXT, OUT DEBUG TEXT,
    IN SV_TICKET VARCHAR(64), IN SV_TICKET_RANDOM_PART VARCHAR(64), IN UV_TID_OPER_NAME VARCHAR(255),
    OUT NL_TID_PRINCIPAL_ID INT, IN SV_CALLID VARCHAR(255), IN UU_MODULE_ID CHAR(36),
    IN UV_EXTERNAL_PRINCIPAL VARCHAR(255), INOUT TID BIGINT, IN SV_PRINCIPAL_SID VARCHAR(255),
    IN UV_PRINCIPAL_NAME VARCHAR(255), IN NJ_COUNTER BIGINT)
BEGIN
    DECLARE v_error INT DEFAULT 0;
    DECLARE v_params TEXT DEFAULT NULL;
    DECLARE v_debug TEXT DEFAULT NULL;
    DECLARE v_tid BIGINT DEFAULT NULL;
    SET ERROR = 0, PARAMS = NULL, DEBUG = NULL;
    CALL AAM.SP_GET_PRINCIPAL_ID(v_error, v_params, v_debug, SV_PRINCIPAL_SID, UV_PRINCIPAL_NAME, NL_TID_PRINCIPAL_ID);
    IF SV_TICKET IS NOT NULL THEN
        CALL SST.ST_USE_TICKET(v_error, v_params, v_debug, SV_TICKET, UV_TID_OPER_NAME, NL_TID_PRINCIPAL_ID,
                               SV_CALLID, UU_MODULE_ID, UV_EXTERNAL_PRINCIPAL, v_tid);
        IF v_error <> 0 THEN
            SET ERROR = v_error, PARAMS = v_params;
        ELSE
            SET TID = v_tid;
        END IF;
    END IF;
    SELECT s.SV_NAME, s.SV_OWNER, s.NJ_COUNTER
      FROM SST.T_SYNCH_POINT s
     WHERE s.NJ_COUNTER > IFNULL(NJ_COUNTER, -9223372036854775807 - 1)
     ORDER BY s.NJ_COUNTER;
END//

-- ---------------------------------------------------------------------------------------------
-- Cluster locks: sp_getapplock's modes and result codes on MariaDB's named locks. A named lock
-- belongs to the connection and is exclusive, whatever the mode; it is held until
-- SP_RELEASE_LOCK (or the connection's end).
--   NL_LOCK_TIMEOUT  milliseconds; 0 = do not wait; NULL or negative = wait without limit
--   NL_LOCK_RESULT   0 granted at once, 1 granted after waiting, -1 timeout, -3 deadlock,
--                    -999 invalid parameters or server error
-- ---------------------------------------------------------------------------------------------

-- Lock name of a resource: "SST." + name, or a hash when that is longer than a named lock may be.
CREATE OR REPLACE FUNCTION SST.FN_LOCK_NAME(P_RESOURCE VARCHAR(255)) RETURNS VARCHAR(64)
    DETERMINISTIC
BEGIN
    RETURN IF(CHAR_LENGTH(P_RESOURCE) <= 60, CONCAT('SST.', P_RESOURCE), CONCAT('SST#', LEFT(SHA2(P_RESOURCE, 256), 60)));
END//

CREATE OR REPLACE PROCEDURE SST.SP_GET_LOCK(
    OUT ERROR INT, OUT PARAMS TEXT, OUT DEBUG TEXT,
    IN UV_RESOUCE_NAME VARCHAR(255), IN UV_LOCK_MODE VARCHAR(32), IN NL_LOCK_TIMEOUT INT,
    OUT NL_LOCK_RESULT INT)
proc: BEGIN
    DECLARE v_name VARCHAR(64);
    DECLARE v_holder BIGINT;
    DECLARE v_result INT;
    DECLARE EXIT HANDLER FOR 1213 SET NL_LOCK_RESULT = -3;
    SET ERROR = 0, PARAMS = NULL, DEBUG = NULL;
    IF UV_RESOUCE_NAME IS NULL OR UV_RESOUCE_NAME = ''
       OR IFNULL(UV_LOCK_MODE, '') NOT IN ('Shared', 'Update', 'IntentShared', 'IntentExclusive', 'Exclusive') THEN
        SET NL_LOCK_RESULT = -999, DEBUG = CONCAT('resource ''', IFNULL(UV_RESOUCE_NAME, 'NULL'), ''' mode ''', IFNULL(UV_LOCK_MODE, 'NULL'), '''');
        LEAVE proc;
    END IF;
    SET v_name = SST.FN_LOCK_NAME(UV_RESOUCE_NAME);
    SET v_holder = IS_USED_LOCK(v_name);
    SET v_result = GET_LOCK(v_name, IF(NL_LOCK_TIMEOUT IS NULL OR NL_LOCK_TIMEOUT < 0, 31536000, NL_LOCK_TIMEOUT / 1000.0));
    SET NL_LOCK_RESULT = CASE
        WHEN v_result = 1 AND (v_holder IS NULL OR v_holder = CONNECTION_ID()) THEN 0
        WHEN v_result = 1 THEN 1
        WHEN v_result = 0 THEN -1
        ELSE -999 END;
END//

CREATE OR REPLACE PROCEDURE SST.SP_RELEASE_LOCK(
    OUT ERROR INT, OUT PARAMS TEXT, OUT DEBUG TEXT,
    IN UV_RESOUCE_NAME VARCHAR(255))
BEGIN
    SET ERROR = 0, PARAMS = NULL, DEBUG = NULL;
    IF IFNULL(RELEASE_LOCK(SST.FN_LOCK_NAME(UV_RESOUCE_NAME)), 0) <> 1 THEN
        SET ERROR = 1010, PARAMS = UV_RESOUCE_NAME;
    END IF;
END//

-- ---------------------------------------------------------------------------------------------
-- Synch points
-- ---------------------------------------------------------------------------------------------

CREATE OR REPLACE PROCEDURE SST.SP_SET_SYNCH_POINT(
    OUT ERROR INT, OUT PARAMS TEXT, OUT DEBUG TEXT,
    IN SV_NAME VARCHAR(255), IN SV_OWNER VARCHAR(255))
BEGIN
    DECLARE v_counter BIGINT DEFAULT NEXT VALUE FOR SST.SEQ_SYNCH_POINT;
    SET ERROR = 0, PARAMS = NULL, DEBUG = NULL;
    INSERT INTO SST.T_SYNCH_POINT (SV_NAME, SV_OWNER, NJ_COUNTER, TS_CHANGED)
        VALUES (SV_NAME, SV_OWNER, v_counter, UTC_TIMESTAMP(6))
        ON DUPLICATE KEY UPDATE SV_OWNER = VALUES(SV_OWNER), NJ_COUNTER = VALUES(NJ_COUNTER), TS_CHANGED = VALUES(TS_CHANGED);
END//

-- ---------------------------------------------------------------------------------------------
-- Async jobs (SV_KEY separates the hosts that run them)
-- ---------------------------------------------------------------------------------------------

CREATE OR REPLACE PROCEDURE SST.SP_INSERT_ASYNC_JOB(
    OUT ERROR INT, OUT PARAMS TEXT, OUT DEBUG TEXT,
    OUT NJ_ASYNC_JOB_ID BIGINT, IN SV_JOB_NAME VARCHAR(255), IN TS_RUN_AT DATETIME(6),
    IN UU_COMPONENT CHAR(36), IN SV_USER_DATA LONGTEXT, IN SV_KEY VARCHAR(255))
BEGIN
    SET ERROR = 0, PARAMS = NULL, DEBUG = NULL;
    INSERT INTO SST.T_ASYNC_JOB (SV_JOB_NAME, TS_RUN_AT, UU_COMPONENT, SV_USER_DATA, SV_KEY)
        VALUES (SV_JOB_NAME, IFNULL(TS_RUN_AT, UTC_TIMESTAMP(6)), UU_COMPONENT, SV_USER_DATA, SV_KEY);
    SET NJ_ASYNC_JOB_ID = LAST_INSERT_ID();
END//

-- The job NJ_ASYNC_JOB_ID, or all jobs; of those, the ones due at TS_RUN_AT and of key SV_KEY.
CREATE OR REPLACE PROCEDURE SST.SP_GET_ASYNC_JOB(
    OUT ERROR INT, OUT PARAMS TEXT, OUT DEBUG TEXT,
    IN NJ_ASYNC_JOB_ID BIGINT, IN TS_RUN_AT DATETIME(6), IN SV_KEY VARCHAR(255))
BEGIN
    SET ERROR = 0, PARAMS = NULL, DEBUG = NULL;
    SELECT j.NJ_ASYNC_JOB_ID, j.SV_JOB_NAME, j.TS_RUN_AT, j.UU_COMPONENT, j.SV_USER_DATA, j.SV_KEY
      FROM SST.T_ASYNC_JOB j
     WHERE (NJ_ASYNC_JOB_ID IS NULL OR j.NJ_ASYNC_JOB_ID = NJ_ASYNC_JOB_ID)
       AND (TS_RUN_AT IS NULL OR j.TS_RUN_AT <= TS_RUN_AT)
       AND (SV_KEY IS NULL OR j.SV_KEY = SV_KEY)
     ORDER BY j.TS_RUN_AT, j.NJ_ASYNC_JOB_ID;
END//

CREATE OR REPLACE PROCEDURE SST.SP_DELETE_ASYNC_JOB(
    OUT ERROR INT, OUT PARAMS TEXT, OUT DEBUG TEXT,
    IN NJ_ASYNC_JOB_ID BIGINT)
BEGIN
    SET ERROR = 0, PARAMS = NULL, DEBUG = NULL;
    DELETE j FROM SST.T_ASYNC_JOB j WHERE j.NJ_ASYNC_JOB_ID = NJ_ASYNC_JOB_ID;
END//

-- ---------------------------------------------------------------------------------------------
-- Scheduled jobs
-- ---------------------------------------------------------------------------------------------

-- Inserts a job (NJ_JOB_ID NULL, returns the new id) or updates job NJ_JOB_ID; on update a NULL
-- parameter keeps the stored value.
CREATE OR REPLACE PROCEDURE SST.SP_INSERT_UPDATE_SCHEDULED_JOB(
    OUT ERROR INT, OUT PARAMS TEXT, OUT DEBUG TEXT,
    INOUT NJ_JOB_ID BIGINT, IN SV_JOB_NAME VARCHAR(255), IN SV_CRON_SCHEDULE VARCHAR(255),
    IN TS_RUN_AT DATETIME(6), IN UU_COMPONENT CHAR(36), IN UV_USER_DATA_IN LONGTEXT,
    IN TS_LAST_RUN DATETIME(6), IN LV_RUN_ONLY_ONCE TINYINT(1), IN NL_DONE INT)
BEGIN
    SET ERROR = 0, PARAMS = NULL, DEBUG = NULL;
    IF NJ_JOB_ID IS NULL THEN
        INSERT INTO SST.T_SCHEDULED_JOB (SV_JOB_NAME, SV_CRON_SCHEDULE, TS_RUN_AT, UU_COMPONENT, UV_USER_DATA_IN,
                                         TS_LAST_RUN, LV_RUN_ONLY_ONCE, NL_DONE)
            VALUES (SV_JOB_NAME, SV_CRON_SCHEDULE, TS_RUN_AT, UU_COMPONENT, UV_USER_DATA_IN,
                    TS_LAST_RUN, IFNULL(LV_RUN_ONLY_ONCE, 0), IFNULL(NL_DONE, 0));
        SET NJ_JOB_ID = LAST_INSERT_ID();
    ELSEIF NOT EXISTS (SELECT 1 FROM SST.T_SCHEDULED_JOB j WHERE j.NJ_JOB_ID = NJ_JOB_ID) THEN
        SET ERROR = 1013, PARAMS = NJ_JOB_ID;
    ELSE
        UPDATE SST.T_SCHEDULED_JOB j
           SET j.SV_JOB_NAME = IFNULL(SV_JOB_NAME, j.SV_JOB_NAME),
               j.SV_CRON_SCHEDULE = IFNULL(SV_CRON_SCHEDULE, j.SV_CRON_SCHEDULE),
               j.TS_RUN_AT = IFNULL(TS_RUN_AT, j.TS_RUN_AT),
               j.UU_COMPONENT = IFNULL(UU_COMPONENT, j.UU_COMPONENT),
               j.UV_USER_DATA_IN = IFNULL(UV_USER_DATA_IN, j.UV_USER_DATA_IN),
               j.TS_LAST_RUN = IFNULL(TS_LAST_RUN, j.TS_LAST_RUN),
               j.LV_RUN_ONLY_ONCE = IFNULL(LV_RUN_ONLY_ONCE, j.LV_RUN_ONLY_ONCE),
               j.NL_DONE = IFNULL(NL_DONE, j.NL_DONE)
         WHERE j.NJ_JOB_ID = NJ_JOB_ID;
    END IF;
END//

-- The job NJ_JOB_ID, or else the waiting jobs due at TS_RUN_AT (now when NULL).
CREATE OR REPLACE PROCEDURE SST.SP_GET_SCHEDULED_JOB(
    OUT ERROR INT, OUT PARAMS TEXT, OUT DEBUG TEXT,
    IN NJ_JOB_ID BIGINT, IN TS_RUN_AT DATETIME(6))
BEGIN
    SET ERROR = 0, PARAMS = NULL, DEBUG = NULL;
    SELECT j.NJ_JOB_ID, j.SV_JOB_NAME, j.SV_CRON_SCHEDULE, j.TS_RUN_AT, j.UU_COMPONENT, j.UV_USER_DATA_IN,
           j.TS_LAST_RUN, j.LV_RUN_ONLY_ONCE, j.NL_DONE
      FROM SST.T_SCHEDULED_JOB j
     WHERE (NJ_JOB_ID IS NOT NULL AND j.NJ_JOB_ID = NJ_JOB_ID)
        OR (NJ_JOB_ID IS NULL AND j.NL_DONE = 0 AND j.TS_RUN_AT <= IFNULL(TS_RUN_AT, UTC_TIMESTAMP(6)))
     ORDER BY j.TS_RUN_AT, j.NJ_JOB_ID;
END//

-- ---------------------------------------------------------------------------------------------
-- LOBs
-- ---------------------------------------------------------------------------------------------

-- Stores the file UV_LOB_FILE_PATH, which the database server reads (LOAD_FILE: the server's
-- account must be able to read it and it must not exceed max_allowed_packet).
CREATE OR REPLACE PROCEDURE SST.SP_CREATE_LOB_FROM_FILE(
    OUT ERROR INT, OUT PARAMS TEXT, OUT DEBUG TEXT,
    IN SV_LOB_STORAGE VARCHAR(255), IN UV_LOB_FILE_PATH VARCHAR(1024), IN UV_CONTENT_TYPE VARCHAR(100),
    IN NJ_SIZE BIGINT, OUT UV_LOB_REF VARCHAR(60))
BEGIN
    DECLARE v_data LONGBLOB DEFAULT LOAD_FILE(UV_LOB_FILE_PATH);
    SET ERROR = 0, PARAMS = NULL, DEBUG = NULL, UV_LOB_REF = NULL;
    IF v_data IS NULL THEN
        SET ERROR = 1021, PARAMS = UV_LOB_FILE_PATH;
    ELSE
        SET UV_LOB_REF = UUID();
        INSERT INTO SST.T_LOB (UV_LOB_REF, SV_LOB_STORAGE, UV_CONTENT_TYPE, NJ_SIZE, BL_DATA, TS_CREATED)
            VALUES (UV_LOB_REF, SV_LOB_STORAGE, UV_CONTENT_TYPE, IFNULL(NJ_SIZE, LENGTH(v_data)), v_data, UTC_TIMESTAMP(6));
    END IF;
END//

CREATE OR REPLACE PROCEDURE SST.SP_DIRECT_INSERT_CLOB(
    OUT ERROR INT, OUT PARAMS TEXT, OUT DEBUG TEXT,
    IN SV_LOB_STORAGE VARCHAR(255), IN CL_DATA LONGTEXT, IN UV_CONTENT_TYPE VARCHAR(100),
    IN NJ_SIZE BIGINT, OUT UV_LOB_REF VARCHAR(60))
BEGIN
    SET ERROR = 0, PARAMS = NULL, DEBUG = NULL;
    SET UV_LOB_REF = UUID();
    INSERT INTO SST.T_LOB (UV_LOB_REF, SV_LOB_STORAGE, UV_CONTENT_TYPE, NJ_SIZE, CL_DATA, TS_CREATED)
        VALUES (UV_LOB_REF, SV_LOB_STORAGE, UV_CONTENT_TYPE, IFNULL(NJ_SIZE, CHAR_LENGTH(CL_DATA)), CL_DATA, UTC_TIMESTAMP(6));
END//

CREATE OR REPLACE PROCEDURE SST.SP_GET_BLOB(
    OUT ERROR INT, OUT PARAMS TEXT, OUT DEBUG TEXT,
    IN UV_LOB_REF VARCHAR(60))
BEGIN
    SET ERROR = 0, PARAMS = NULL, DEBUG = NULL;
    IF NOT EXISTS (SELECT 1 FROM SST.T_LOB l WHERE l.UV_LOB_REF = UV_LOB_REF) THEN
        SET ERROR = 1020, PARAMS = UV_LOB_REF;
    END IF;
    SELECT l.BL_DATA FROM SST.T_LOB l WHERE l.UV_LOB_REF = UV_LOB_REF;
END//

CREATE OR REPLACE PROCEDURE SST.SP_GET_CLOB(
    OUT ERROR INT, OUT PARAMS TEXT, OUT DEBUG TEXT,
    IN UV_LOB_REF VARCHAR(60))
BEGIN
    SET ERROR = 0, PARAMS = NULL, DEBUG = NULL;
    IF NOT EXISTS (SELECT 1 FROM SST.T_LOB l WHERE l.UV_LOB_REF = UV_LOB_REF) THEN
        SET ERROR = 1020, PARAMS = UV_LOB_REF;
    END IF;
    SELECT l.CL_DATA FROM SST.T_LOB l WHERE l.UV_LOB_REF = UV_LOB_REF;
END//

CREATE OR REPLACE PROCEDURE SST.SP_CHECK_BLOB(
    OUT ERROR INT, OUT PARAMS TEXT, OUT DEBUG TEXT,
    IN UV_LOB_REF VARCHAR(60))
BEGIN
    SET ERROR = 0, PARAMS = NULL, DEBUG = NULL;
    IF NOT EXISTS (SELECT 1 FROM SST.T_LOB l WHERE l.UV_LOB_REF = UV_LOB_REF) THEN
        SET ERROR = 1020, PARAMS = UV_LOB_REF;
    END IF;
END//

-- ---------------------------------------------------------------------------------------------
-- Spans: removes the record NJ_IID of the table NL_TABLE_ID (C_TABLE).
-- ---------------------------------------------------------------------------------------------

CREATE OR REPLACE PROCEDURE SST.SP_DELETE_SPAN(
    OUT ERROR INT, OUT PARAMS TEXT, OUT DEBUG TEXT,
    IN SV_CALLID VARCHAR(255), IN TID BIGINT, IN NL_TABLE_ID INT, IN NJ_IID BIGINT)
BEGIN
    DECLARE v_table VARCHAR(130) DEFAULT NULL;
    SET ERROR = 0, PARAMS = NULL, DEBUG = NULL;
    SELECT CONCAT(c.SV_SCHEMA, '.', c.SV_NAME) INTO v_table FROM SST.C_TABLE c WHERE c.NL_TABLE_ID = NL_TABLE_ID;
    CASE v_table
        WHEN 'SST.C_TABLE' THEN DELETE c FROM SST.C_TABLE c WHERE c.NL_TABLE_ID = NJ_IID;
        WHEN 'SST.C_TID_STATE' THEN DELETE c FROM SST.C_TID_STATE c WHERE c.NL_TID_STATE_ID = NJ_IID;
        WHEN 'SST.C_MESSAGE_SEVERITY' THEN DELETE c FROM SST.C_MESSAGE_SEVERITY c WHERE c.NL_TID_STATE_ID = NJ_IID;
        WHEN 'SST.T_OPER' THEN DELETE o FROM SST.T_OPER o WHERE o.NL_OPER_ID = NJ_IID;
        WHEN 'AAM.T_PRINCIPAL' THEN DELETE p FROM AAM.T_PRINCIPAL p WHERE p.NL_PRINCIPAL_ID = NJ_IID;
        ELSE SET ERROR = 1014, PARAMS = NL_TABLE_ID;
    END CASE;
    IF ERROR = 0 AND ROW_COUNT() = 0 THEN
        SET ERROR = 1013, PARAMS = CONCAT(v_table, ';', NJ_IID);
    END IF;
END//

-- ---------------------------------------------------------------------------------------------
-- Select (S) and modify (M) procedures of the code lists and registers.
-- S: the records given by key, surrogate and the other given columns; current ones (valid at
--    TH_WHEN, now when NULL), or all of them with HISTORICAL = 1 or FLAGS_S = '4'.
-- M: OPER 'I' inserts, 'U' updates the given columns (NULL keeps the stored value), 'D' ends the
--    validity at TH_TO (now when NULL); without OPER a record without key is inserted and one
--    with key updated. FLAGS_M containing 'E': error 1013 when the record does not exist.
--    The key (and surrogate, and IID) of the record come back.
-- ---------------------------------------------------------------------------------------------

CREATE OR REPLACE PROCEDURE SST.SG_C_TABLE_S(
    IN FLAGS_S VARCHAR(60), IN HISTORICAL INT, IN PLACELOCK INT,
    OUT ERROR INT, OUT PARAMS TEXT, OUT DEBUG TEXT,
    IN SV_CALLID VARCHAR(255), IN TID BIGINT, IN TH_WHEN DATETIME(6), IN TW_WHEN DATETIME(6), IN IMPL_ALIAS CHAR(18),
    INOUT NL_TABLE_ID INT, INOUT NJ_TABLE_SID BIGINT,
    IN SV_SCHEMA VARCHAR(64), IN SV_NAME VARCHAR(64), IN UV_PACKAGE_NAME VARCHAR(255), IN UV_FULL_PACKAGE_NAME VARCHAR(255),
    IN UV_LOGICAL_NAME VARCHAR(255), IN LV_ENUM TINYINT(1), IN SV_EXTERNAL_CODE VARCHAR(32))
BEGIN
    DECLARE v_when DATETIME(6) DEFAULT IFNULL(TH_WHEN, UTC_TIMESTAMP(6));
    SET ERROR = 0, PARAMS = NULL, DEBUG = NULL;
    SELECT c.NL_TABLE_ID, CAST(c.NL_TABLE_ID AS SIGNED) AS NJ_TABLE_SID, CAST(c.NL_TABLE_ID AS SIGNED) AS IID,
           c.SV_SCHEMA, c.SV_NAME, c.UV_PACKAGE_NAME, c.UV_FULL_PACKAGE_NAME, c.UV_LOGICAL_NAME, c.LV_ENUM,
           c.IMPL_ALIAS, c.SV_EXTERNAL_CODE, c.TH_FROM, c.TH_TO, c.TID, c.TW_CREATE, c.TW_LAST_MODIFY
      FROM SST.C_TABLE c
     WHERE (NL_TABLE_ID IS NULL OR c.NL_TABLE_ID = NL_TABLE_ID)
       AND (NJ_TABLE_SID IS NULL OR c.NL_TABLE_ID = NJ_TABLE_SID)
       AND (SV_SCHEMA IS NULL OR c.SV_SCHEMA = SV_SCHEMA)
       AND (SV_NAME IS NULL OR c.SV_NAME = SV_NAME)
       AND (UV_PACKAGE_NAME IS NULL OR c.UV_PACKAGE_NAME = UV_PACKAGE_NAME)
       AND (UV_FULL_PACKAGE_NAME IS NULL OR c.UV_FULL_PACKAGE_NAME = UV_FULL_PACKAGE_NAME)
       AND (UV_LOGICAL_NAME IS NULL OR c.UV_LOGICAL_NAME = UV_LOGICAL_NAME)
       AND (LV_ENUM IS NULL OR c.LV_ENUM = LV_ENUM)
       AND (IMPL_ALIAS IS NULL OR c.IMPL_ALIAS = IMPL_ALIAS)
       AND (SV_EXTERNAL_CODE IS NULL OR c.SV_EXTERNAL_CODE = SV_EXTERNAL_CODE)
       AND (IFNULL(HISTORICAL, 0) = 1 OR IFNULL(FLAGS_S, '') = '4' OR (c.TH_FROM <= v_when AND v_when < c.TH_TO))
     ORDER BY c.NL_TABLE_ID;
END//

CREATE OR REPLACE PROCEDURE SST.SG_C_TABLE_M(
    IN OPER CHAR(1), IN FLAGS_M VARCHAR(60), IN TH_FROM DATETIME(6), IN TH_TO DATETIME(6),
    OUT IID BIGINT, OUT ERROR INT, OUT PARAMS TEXT, OUT DEBUG TEXT,
    IN SV_CALLID VARCHAR(255), IN TID BIGINT, IN IMPL_ALIAS CHAR(18),
    INOUT NL_TABLE_ID INT, INOUT NJ_TABLE_SID BIGINT,
    IN SV_SCHEMA VARCHAR(64), IN SV_NAME VARCHAR(64), IN UV_PACKAGE_NAME VARCHAR(255), IN UV_FULL_PACKAGE_NAME VARCHAR(255),
    IN UV_LOGICAL_NAME VARCHAR(255), IN LV_ENUM TINYINT(1), IN SV_EXTERNAL_CODE VARCHAR(32))
BEGIN
    DECLARE v_id INT DEFAULT IFNULL(NL_TABLE_ID, NJ_TABLE_SID);
    DECLARE v_oper CHAR(1) DEFAULT IFNULL(OPER, IF(v_id IS NULL, 'I', 'U'));
    SET ERROR = 0, PARAMS = NULL, DEBUG = NULL, IID = NULL;
    IF v_oper = 'I' THEN
        INSERT INTO SST.C_TABLE (NL_TABLE_ID, SV_SCHEMA, SV_NAME, UV_PACKAGE_NAME, UV_FULL_PACKAGE_NAME, UV_LOGICAL_NAME, LV_ENUM,
                                 IMPL_ALIAS, SV_EXTERNAL_CODE, TH_FROM, TH_TO, TID, SV_CALLID, TW_CREATE, TW_LAST_MODIFY)
            VALUES (v_id, SV_SCHEMA, SV_NAME, UV_PACKAGE_NAME, UV_FULL_PACKAGE_NAME, UV_LOGICAL_NAME, LV_ENUM,
                    IMPL_ALIAS, SV_EXTERNAL_CODE, IFNULL(TH_FROM, UTC_TIMESTAMP(6)), IFNULL(TH_TO, '9999-12-31 23:59:59'),
                    TID, SV_CALLID, UTC_TIMESTAMP(6), UTC_TIMESTAMP(6));
        SET v_id = IFNULL(v_id, LAST_INSERT_ID());
    ELSEIF NOT EXISTS (SELECT 1 FROM SST.C_TABLE c WHERE c.NL_TABLE_ID = v_id) THEN
        IF INSTR(IFNULL(FLAGS_M, ''), 'E') > 0 THEN
            SET ERROR = 1013, PARAMS = v_id;
        END IF;
        SET v_id = NULL;
    ELSEIF v_oper = 'U' THEN
        UPDATE SST.C_TABLE c
           SET c.SV_SCHEMA = IFNULL(SV_SCHEMA, c.SV_SCHEMA), c.SV_NAME = IFNULL(SV_NAME, c.SV_NAME),
               c.UV_PACKAGE_NAME = IFNULL(UV_PACKAGE_NAME, c.UV_PACKAGE_NAME),
               c.UV_FULL_PACKAGE_NAME = IFNULL(UV_FULL_PACKAGE_NAME, c.UV_FULL_PACKAGE_NAME),
               c.UV_LOGICAL_NAME = IFNULL(UV_LOGICAL_NAME, c.UV_LOGICAL_NAME), c.LV_ENUM = IFNULL(LV_ENUM, c.LV_ENUM),
               c.IMPL_ALIAS = IFNULL(IMPL_ALIAS, c.IMPL_ALIAS), c.SV_EXTERNAL_CODE = IFNULL(SV_EXTERNAL_CODE, c.SV_EXTERNAL_CODE),
               c.TH_FROM = IFNULL(TH_FROM, c.TH_FROM), c.TH_TO = IFNULL(TH_TO, c.TH_TO),
               c.TID = IFNULL(TID, c.TID), c.SV_CALLID = IFNULL(SV_CALLID, c.SV_CALLID), c.TW_LAST_MODIFY = UTC_TIMESTAMP(6)
         WHERE c.NL_TABLE_ID = v_id;
    ELSEIF v_oper = 'D' THEN
        UPDATE SST.C_TABLE c
           SET c.TH_TO = IFNULL(TH_TO, UTC_TIMESTAMP(6)), c.TID = IFNULL(TID, c.TID), c.SV_CALLID = IFNULL(SV_CALLID, c.SV_CALLID),
               c.TW_LAST_MODIFY = UTC_TIMESTAMP(6)
         WHERE c.NL_TABLE_ID = v_id;
    END IF;
    SET NL_TABLE_ID = v_id, NJ_TABLE_SID = v_id, IID = v_id;
END//

CREATE OR REPLACE PROCEDURE SST.SG_C_TID_STATE_S(
    IN FLAGS_S VARCHAR(60), IN HISTORICAL INT, IN PLACELOCK INT,
    OUT ERROR INT, OUT PARAMS TEXT, OUT DEBUG TEXT,
    IN SV_CALLID VARCHAR(255), IN TID BIGINT, IN TH_WHEN DATETIME(6), IN TW_WHEN DATETIME(6),
    IN IMPL_ALIAS CHAR(18), IN SV_EXTERNAL_CODE VARCHAR(32),
    INOUT NL_TID_STATE_ID INT, INOUT NJ_TID_STATE_SID BIGINT)
BEGIN
    DECLARE v_when DATETIME(6) DEFAULT IFNULL(TH_WHEN, UTC_TIMESTAMP(6));
    SET ERROR = 0, PARAMS = NULL, DEBUG = NULL;
    SELECT c.NL_TID_STATE_ID, CAST(c.NL_TID_STATE_ID AS SIGNED) AS NJ_TID_STATE_SID, c.IMPL_ALIAS, c.SV_EXTERNAL_CODE,
           c.TH_FROM, c.TH_TO, c.TID, c.TW_CREATE, c.TW_LAST_MODIFY
      FROM SST.C_TID_STATE c
     WHERE (NL_TID_STATE_ID IS NULL OR c.NL_TID_STATE_ID = NL_TID_STATE_ID)
       AND (NJ_TID_STATE_SID IS NULL OR c.NL_TID_STATE_ID = NJ_TID_STATE_SID)
       AND (IMPL_ALIAS IS NULL OR c.IMPL_ALIAS = IMPL_ALIAS)
       AND (SV_EXTERNAL_CODE IS NULL OR c.SV_EXTERNAL_CODE = SV_EXTERNAL_CODE)
       AND (IFNULL(HISTORICAL, 0) = 1 OR IFNULL(FLAGS_S, '') = '4' OR (c.TH_FROM <= v_when AND v_when < c.TH_TO))
     ORDER BY c.NL_TID_STATE_ID;
END//

CREATE OR REPLACE PROCEDURE SST.SG_C_TID_STATE_M(
    IN OPER CHAR(1), IN FLAGS_M VARCHAR(60), IN TH_FROM DATETIME(6), IN TH_TO DATETIME(6),
    OUT IID BIGINT, OUT ERROR INT, OUT PARAMS TEXT, OUT DEBUG TEXT,
    IN SV_CALLID VARCHAR(255), IN TID BIGINT, IN IMPL_ALIAS CHAR(18), IN SV_EXTERNAL_CODE VARCHAR(32),
    INOUT NL_TID_STATE_ID INT, INOUT NJ_TID_STATE_SID BIGINT)
BEGIN
    DECLARE v_id INT DEFAULT IFNULL(NL_TID_STATE_ID, NJ_TID_STATE_SID);
    DECLARE v_oper CHAR(1) DEFAULT IFNULL(OPER, IF(v_id IS NULL, 'I', 'U'));
    SET ERROR = 0, PARAMS = NULL, DEBUG = NULL, IID = NULL;
    IF v_oper = 'I' THEN
        INSERT INTO SST.C_TID_STATE (NL_TID_STATE_ID, IMPL_ALIAS, SV_EXTERNAL_CODE, TH_FROM, TH_TO, TID, SV_CALLID, TW_CREATE, TW_LAST_MODIFY)
            VALUES (v_id, IMPL_ALIAS, SV_EXTERNAL_CODE, IFNULL(TH_FROM, UTC_TIMESTAMP(6)), IFNULL(TH_TO, '9999-12-31 23:59:59'),
                    TID, SV_CALLID, UTC_TIMESTAMP(6), UTC_TIMESTAMP(6));
        SET v_id = IFNULL(v_id, LAST_INSERT_ID());
    ELSEIF NOT EXISTS (SELECT 1 FROM SST.C_TID_STATE c WHERE c.NL_TID_STATE_ID = v_id) THEN
        IF INSTR(IFNULL(FLAGS_M, ''), 'E') > 0 THEN
            SET ERROR = 1013, PARAMS = v_id;
        END IF;
        SET v_id = NULL;
    ELSEIF v_oper = 'U' THEN
        UPDATE SST.C_TID_STATE c
           SET c.IMPL_ALIAS = IFNULL(IMPL_ALIAS, c.IMPL_ALIAS), c.SV_EXTERNAL_CODE = IFNULL(SV_EXTERNAL_CODE, c.SV_EXTERNAL_CODE),
               c.TH_FROM = IFNULL(TH_FROM, c.TH_FROM), c.TH_TO = IFNULL(TH_TO, c.TH_TO),
               c.TID = IFNULL(TID, c.TID), c.SV_CALLID = IFNULL(SV_CALLID, c.SV_CALLID), c.TW_LAST_MODIFY = UTC_TIMESTAMP(6)
         WHERE c.NL_TID_STATE_ID = v_id;
    ELSEIF v_oper = 'D' THEN
        UPDATE SST.C_TID_STATE c
           SET c.TH_TO = IFNULL(TH_TO, UTC_TIMESTAMP(6)), c.TID = IFNULL(TID, c.TID), c.SV_CALLID = IFNULL(SV_CALLID, c.SV_CALLID),
               c.TW_LAST_MODIFY = UTC_TIMESTAMP(6)
         WHERE c.NL_TID_STATE_ID = v_id;
    END IF;
    SET NL_TID_STATE_ID = v_id, NJ_TID_STATE_SID = v_id, IID = v_id;
END//

CREATE OR REPLACE PROCEDURE SST.SG_C_MESSAGE_SEVERITY_S(
    IN FLAGS_S VARCHAR(60), IN HISTORICAL INT, IN PLACELOCK INT,
    OUT ERROR INT, OUT PARAMS TEXT, OUT DEBUG TEXT,
    IN SV_CALLID VARCHAR(255), IN TID BIGINT, IN TH_WHEN DATETIME(6), IN TW_WHEN DATETIME(6),
    IN IMPL_ALIAS CHAR(18), IN SV_EXTERNAL_CODE VARCHAR(32),
    INOUT NL_TID_STATE_ID INT, INOUT NJ_TID_STATE_SID BIGINT)
BEGIN
    DECLARE v_when DATETIME(6) DEFAULT IFNULL(TH_WHEN, UTC_TIMESTAMP(6));
    SET ERROR = 0, PARAMS = NULL, DEBUG = NULL;
    SELECT c.NL_TID_STATE_ID, CAST(c.NL_TID_STATE_ID AS SIGNED) AS NJ_TID_STATE_SID, CAST(c.NL_TID_STATE_ID AS SIGNED) AS IID,
           c.IMPL_ALIAS, c.SV_EXTERNAL_CODE, c.TH_FROM, c.TH_TO, c.TID, c.TW_CREATE, c.TW_LAST_MODIFY
      FROM SST.C_MESSAGE_SEVERITY c
     WHERE (NL_TID_STATE_ID IS NULL OR c.NL_TID_STATE_ID = NL_TID_STATE_ID)
       AND (NJ_TID_STATE_SID IS NULL OR c.NL_TID_STATE_ID = NJ_TID_STATE_SID)
       AND (IMPL_ALIAS IS NULL OR c.IMPL_ALIAS = IMPL_ALIAS)
       AND (SV_EXTERNAL_CODE IS NULL OR c.SV_EXTERNAL_CODE = SV_EXTERNAL_CODE)
       AND (IFNULL(HISTORICAL, 0) = 1 OR IFNULL(FLAGS_S, '') = '4' OR (c.TH_FROM <= v_when AND v_when < c.TH_TO))
     ORDER BY c.NL_TID_STATE_ID;
END//

CREATE OR REPLACE PROCEDURE SST.SG_C_MESSAGE_SEVERITY_M(
    IN OPER CHAR(1), IN FLAGS_M VARCHAR(60), IN TH_FROM DATETIME(6), IN TH_TO DATETIME(6),
    OUT IID BIGINT, OUT ERROR INT, OUT PARAMS TEXT, OUT DEBUG TEXT,
    IN SV_CALLID VARCHAR(255), IN TID BIGINT, IN IMPL_ALIAS CHAR(18), IN SV_EXTERNAL_CODE VARCHAR(32),
    INOUT NL_TID_STATE_ID INT, INOUT NJ_TID_STATE_SID BIGINT)
BEGIN
    DECLARE v_id INT DEFAULT IFNULL(NL_TID_STATE_ID, NJ_TID_STATE_SID);
    DECLARE v_oper CHAR(1) DEFAULT IFNULL(OPER, IF(v_id IS NULL, 'I', 'U'));
    SET ERROR = 0, PARAMS = NULL, DEBUG = NULL, IID = NULL;
    IF v_oper = 'I' THEN
        INSERT INTO SST.C_MESSAGE_SEVERITY (NL_TID_STATE_ID, IMPL_ALIAS, SV_EXTERNAL_CODE, TH_FROM, TH_TO, TID, SV_CALLID, TW_CREATE, TW_LAST_MODIFY)
            VALUES (v_id, IMPL_ALIAS, SV_EXTERNAL_CODE, IFNULL(TH_FROM, UTC_TIMESTAMP(6)), IFNULL(TH_TO, '9999-12-31 23:59:59'),
                    TID, SV_CALLID, UTC_TIMESTAMP(6), UTC_TIMESTAMP(6));
        SET v_id = IFNULL(v_id, LAST_INSERT_ID());
    ELSEIF NOT EXISTS (SELECT 1 FROM SST.C_MESSAGE_SEVERITY c WHERE c.NL_TID_STATE_ID = v_id) THEN
        IF INSTR(IFNULL(FLAGS_M, ''), 'E') > 0 THEN
            SET ERROR = 1013, PARAMS = v_id;
        END IF;
        SET v_id = NULL;
    ELSEIF v_oper = 'U' THEN
        UPDATE SST.C_MESSAGE_SEVERITY c
           SET c.IMPL_ALIAS = IFNULL(IMPL_ALIAS, c.IMPL_ALIAS), c.SV_EXTERNAL_CODE = IFNULL(SV_EXTERNAL_CODE, c.SV_EXTERNAL_CODE),
               c.TH_FROM = IFNULL(TH_FROM, c.TH_FROM), c.TH_TO = IFNULL(TH_TO, c.TH_TO),
               c.TID = IFNULL(TID, c.TID), c.SV_CALLID = IFNULL(SV_CALLID, c.SV_CALLID), c.TW_LAST_MODIFY = UTC_TIMESTAMP(6)
         WHERE c.NL_TID_STATE_ID = v_id;
    ELSEIF v_oper = 'D' THEN
        UPDATE SST.C_MESSAGE_SEVERITY c
           SET c.TH_TO = IFNULL(TH_TO, UTC_TIMESTAMP(6)), c.TID = IFNULL(TID, c.TID), c.SV_CALLID = IFNULL(SV_CALLID, c.SV_CALLID),
               c.TW_LAST_MODIFY = UTC_TIMESTAMP(6)
         WHERE c.NL_TID_STATE_ID = v_id;
    END IF;
    SET NL_TID_STATE_ID = v_id, NJ_TID_STATE_SID = v_id, IID = v_id;
END//

CREATE OR REPLACE PROCEDURE SST.SG_T_OPER_S(
    IN FLAGS_S VARCHAR(60), IN HISTORICAL INT, IN PLACELOCK INT,
    OUT ERROR INT, OUT PARAMS TEXT, OUT DEBUG TEXT,
    IN SV_CALLID VARCHAR(255), IN TID BIGINT, IN TH_WHEN DATETIME(6), IN TW_WHEN DATETIME(6),
    INOUT NL_OPER_ID INT, INOUT NJ_OPER_SID BIGINT, IN UV_OPER_NAME VARCHAR(255))
BEGIN
    DECLARE v_when DATETIME(6) DEFAULT IFNULL(TH_WHEN, UTC_TIMESTAMP(6));
    SET ERROR = 0, PARAMS = NULL, DEBUG = NULL;
    SELECT o.NL_OPER_ID, CAST(o.NL_OPER_ID AS SIGNED) AS NJ_OPER_SID, o.UV_OPER_NAME, o.TH_FROM, o.TH_TO, o.TID,
           o.TW_CREATE, o.TW_LAST_MODIFY
      FROM SST.T_OPER o
     WHERE (NL_OPER_ID IS NULL OR o.NL_OPER_ID = NL_OPER_ID)
       AND (NJ_OPER_SID IS NULL OR o.NL_OPER_ID = NJ_OPER_SID)
       AND (UV_OPER_NAME IS NULL OR o.UV_OPER_NAME = UV_OPER_NAME)
       AND (IFNULL(HISTORICAL, 0) = 1 OR IFNULL(FLAGS_S, '') = '4' OR (o.TH_FROM <= v_when AND v_when < o.TH_TO))
     ORDER BY o.NL_OPER_ID;
END//

CREATE OR REPLACE PROCEDURE SST.SG_T_OPER_M(
    IN OPER CHAR(1), IN FLAGS_M VARCHAR(60), IN TH_FROM DATETIME(6), IN TH_TO DATETIME(6),
    OUT IID BIGINT, OUT ERROR INT, OUT PARAMS TEXT, OUT DEBUG TEXT,
    IN SV_CALLID VARCHAR(255), IN TID BIGINT,
    INOUT NL_OPER_ID INT, INOUT NJ_OPER_SID BIGINT, IN UV_OPER_NAME VARCHAR(255))
BEGIN
    DECLARE v_id INT DEFAULT IFNULL(NL_OPER_ID, NJ_OPER_SID);
    DECLARE v_oper CHAR(1) DEFAULT IFNULL(OPER, IF(v_id IS NULL, 'I', 'U'));
    SET ERROR = 0, PARAMS = NULL, DEBUG = NULL, IID = NULL;
    IF v_oper = 'I' THEN
        INSERT INTO SST.T_OPER (NL_OPER_ID, UV_OPER_NAME, TH_FROM, TH_TO, TID, SV_CALLID, TW_CREATE, TW_LAST_MODIFY)
            VALUES (v_id, UV_OPER_NAME, IFNULL(TH_FROM, UTC_TIMESTAMP(6)), IFNULL(TH_TO, '9999-12-31 23:59:59'),
                    TID, SV_CALLID, UTC_TIMESTAMP(6), UTC_TIMESTAMP(6));
        SET v_id = IFNULL(v_id, LAST_INSERT_ID());
    ELSEIF NOT EXISTS (SELECT 1 FROM SST.T_OPER o WHERE o.NL_OPER_ID = v_id) THEN
        IF INSTR(IFNULL(FLAGS_M, ''), 'E') > 0 THEN
            SET ERROR = 1013, PARAMS = v_id;
        END IF;
        SET v_id = NULL;
    ELSEIF v_oper = 'U' THEN
        UPDATE SST.T_OPER o
           SET o.UV_OPER_NAME = IFNULL(UV_OPER_NAME, o.UV_OPER_NAME),
               o.TH_FROM = IFNULL(TH_FROM, o.TH_FROM), o.TH_TO = IFNULL(TH_TO, o.TH_TO),
               o.TID = IFNULL(TID, o.TID), o.SV_CALLID = IFNULL(SV_CALLID, o.SV_CALLID), o.TW_LAST_MODIFY = UTC_TIMESTAMP(6)
         WHERE o.NL_OPER_ID = v_id;
    ELSEIF v_oper = 'D' THEN
        UPDATE SST.T_OPER o
           SET o.TH_TO = IFNULL(TH_TO, UTC_TIMESTAMP(6)), o.TID = IFNULL(TID, o.TID), o.SV_CALLID = IFNULL(SV_CALLID, o.SV_CALLID),
               o.TW_LAST_MODIFY = UTC_TIMESTAMP(6)
         WHERE o.NL_OPER_ID = v_id;
    END IF;
    SET NL_OPER_ID = v_id, NJ_OPER_SID = v_id, IID = v_id;
END//

DELIMITER ;

-- ---------------------------------------------------------------------------------------------
-- The application's account (connection string Components.Weltetra.WSFramework.NG.ConnectionString)
-- ---------------------------------------------------------------------------------------------

CREATE USER IF NOT EXISTS 'wsframework'@'localhost' IDENTIFIED BY 'wsframework';
CREATE USER IF NOT EXISTS 'wsframework'@'127.0.0.1' IDENTIFIED BY 'wsframework';
GRANT EXECUTE ON SST.* TO 'wsframework'@'localhost';
GRANT EXECUTE ON SST.* TO 'wsframework'@'127.0.0.1';
GRANT SELECT, INSERT ON SST.T_ARCHIVE_LOG TO 'wsframework'@'localhost';
GRANT SELECT, INSERT ON SST.T_ARCHIVE_LOG TO 'wsframework'@'127.0.0.1';
