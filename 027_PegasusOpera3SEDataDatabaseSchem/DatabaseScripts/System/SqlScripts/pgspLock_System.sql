-- Table and record locks: every request is granted (result 0); the plain schema keeps no lock bookkeeping.
IF OBJECT_ID('pgspLock') IS NOT NULL
    DROP PROCEDURE pgspLock
GO
CREATE PROCEDURE pgspLock @tnResult int OUTPUT, @tcTable varchar(128), @tcRecord varchar(max)
AS
BEGIN
    SET @tnResult = 0
END
GO
