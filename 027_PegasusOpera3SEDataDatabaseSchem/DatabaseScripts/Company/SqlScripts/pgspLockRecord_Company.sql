-- Table and record locks: every request is granted (result 0); the plain schema keeps no lock bookkeeping.
IF OBJECT_ID('pgspLockRecord') IS NOT NULL
    DROP PROCEDURE pgspLockRecord
GO
CREATE PROCEDURE pgspLockRecord @tnResult int OUTPUT, @tcTable varchar(128), @tnRecordID int
AS
BEGIN
    SET @tnResult = 0
END
GO
