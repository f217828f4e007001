-- Table and record locks: every request is granted (result 0); the plain schema keeps no lock bookkeeping.
IF OBJECT_ID('pgspRelease') IS NOT NULL
    DROP PROCEDURE pgspRelease
GO
CREATE PROCEDURE pgspRelease @tnResult int OUTPUT, @tcTables varchar(max)
AS
BEGIN
    SET @tnResult = 0
END
GO
