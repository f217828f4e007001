-- Table and record locks: every request is granted (result 0); the plain schema keeps no lock bookkeeping.
IF OBJECT_ID('pgspUse') IS NOT NULL
    DROP PROCEDURE pgspUse
GO
CREATE PROCEDURE pgspUse @tnResult int OUTPUT, @tcTable varchar(128)
AS
BEGIN
    SET @tnResult = 0
END
GO
