-- Table and record locks: every request is granted (result 0); the plain schema keeps no lock bookkeeping.
IF OBJECT_ID('pgspUnlock') IS NOT NULL
    DROP PROCEDURE pgspUnlock
GO
CREATE PROCEDURE pgspUnlock @tnResult int OUTPUT, @tcTable varchar(128), @tcRecord varchar(max)
AS
BEGIN
    SET @tnResult = 0
END
GO
