-- Table and record locks: every request is granted (result 0); the plain schema keeps no lock bookkeeping.
IF OBJECT_ID('pgspUnlockRecords') IS NOT NULL
    DROP PROCEDURE pgspUnlockRecords
GO
CREATE PROCEDURE pgspUnlockRecords @tnResult int OUTPUT, @tcTable varchar(128), @tcRecords varchar(max)
AS
BEGIN
    SET @tnResult = 0
END
GO
