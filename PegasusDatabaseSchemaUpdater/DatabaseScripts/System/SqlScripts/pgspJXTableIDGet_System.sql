-- Hands out @tnNumberToGet new record ids for a table from [nextid], starting at 1 for a table it has no row for.
IF OBJECT_ID('pgspJXTableIDGet') IS NOT NULL
    DROP PROCEDURE pgspJXTableIDGet
GO
CREATE PROCEDURE pgspJXTableIDGet @tnReturn int OUTPUT, @tnTablename char(30), @tnNumberToGet int, @tnRecordID int OUTPUT
AS
BEGIN
    DECLARE @table varchar(30)
    SET @table = RTRIM(@tnTablename)
    SET @tnRecordID = NULL
    SELECT @tnRecordID = [nextid] FROM [nextid] WHERE [tablename] = @table
    IF @tnRecordID IS NULL
    BEGIN
        SET @tnRecordID = 1
        INSERT INTO [nextid] ([id], [tablename], [nextid], [datecreated], [datemodified], [state])
            VALUES (ISNULL((SELECT MAX([id]) FROM [nextid]), 0) + 1, @table, @tnRecordID + @tnNumberToGet, GETDATE(), GETDATE(), 1)
    END
    ELSE
        UPDATE [nextid] SET [nextid] = [nextid] + @tnNumberToGet, [datemodified] = GETDATE() WHERE [tablename] = @table
    SET @tnReturn = 0
END
GO
