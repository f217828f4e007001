-- Frees each key of a list ('|' or '#' before each) of whatever locks this session holds on it; 0 when done.
IF OBJECT_ID('pglocks') IS NULL
    CREATE TABLE [pglocks] ([id] int IDENTITY(1, 1) NOT NULL PRIMARY KEY, [resource] nvarchar(255) NOT NULL, [owner] nvarchar(256) NOT NULL, [mode] char(1) NOT NULL)
GO
IF OBJECT_ID('pgspUnlockRecords') IS NOT NULL
    DROP PROCEDURE pgspUnlockRecords
GO
CREATE PROCEDURE pgspUnlockRecords @tnResult int OUTPUT, @tcTable varchar(128), @tcRecords varchar(max)
AS
BEGIN
    DECLARE @rest varchar(max)
    DECLARE @resource nvarchar(255)
    DECLARE @owner nvarchar(256)
    DECLARE @at int
    DECLARE @id int
    DECLARE @lock nvarchar(255)
    SET @owner = HOST_NAME() + '|' + APP_NAME()
    SET @rest = SUBSTRING(REPLACE(@tcRecords, '#', '|'), 2, LEN(@tcRecords)) + '|'
    WHILE LEN(@rest) > 1
    BEGIN
        SET @at = CHARINDEX('|', @rest)
        SET @resource = @tcTable + '|~id = ' + LEFT(@rest, @at - 1)
        SET @rest = SUBSTRING(@rest, @at + 1, LEN(@rest))
        SELECT @id = MIN([id]) FROM [pglocks] WHERE [resource] = @resource AND [owner] = @owner
        WHILE @id IS NOT NULL
        BEGIN
            SET @lock = 'pglock' + CAST(@id AS varchar(12))
            WHILE APPLOCK_MODE('public', @lock, 'Session') <> 'NoLock'
                EXEC sp_releaseapplock @Resource = @lock, @LockOwner = 'Session'
            SELECT @id = MIN([id]) FROM [pglocks] WHERE [resource] = @resource AND [owner] = @owner AND [id] > @id
        END
    END
    SET @tnResult = 0
END
GO
