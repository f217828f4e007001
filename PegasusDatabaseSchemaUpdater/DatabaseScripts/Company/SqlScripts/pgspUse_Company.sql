-- A shared lock on a table for this program: 0 granted, 3 held by another.
IF OBJECT_ID('pglocks') IS NULL
    CREATE TABLE [pglocks] ([id] int IDENTITY(1, 1) NOT NULL PRIMARY KEY, [resource] nvarchar(255) NOT NULL, [owner] nvarchar(256) NOT NULL, [mode] char(1) NOT NULL)
GO
IF OBJECT_ID('pgspUse') IS NOT NULL
    DROP PROCEDURE pgspUse
GO
CREATE PROCEDURE pgspUse @tnResult int OUTPUT, @tcTable varchar(128)
AS
BEGIN
    DECLARE @resource nvarchar(255)
    DECLARE @owner nvarchar(256)
    DECLARE @id int
    DECLARE @lock nvarchar(255)
    SET @resource = @tcTable
    SET @owner = HOST_NAME() + '|' + APP_NAME()
    SELECT @id = MIN([id]) FROM [pglocks] WHERE [resource] = @resource AND [owner] = @owner AND [mode] = 'S'
    IF @id IS NULL
    BEGIN
        INSERT INTO [pglocks] ([resource], [owner], [mode]) VALUES (@resource, @owner, 'S')
        SET @id = SCOPE_IDENTITY()
    END
    SET @lock = 'pglock' + CAST(@id AS varchar(12))
    EXEC sp_getapplock @Resource = @lock, @LockMode = 'Shared', @LockOwner = 'Session', @LockTimeout = 0
    SET @tnResult = 0
    -- Taken first, then checked: of two programs asking at once, neither gets what the other holds.
    IF EXISTS (SELECT 1 FROM [pglocks] WHERE [resource] = @resource AND [owner] <> @owner AND ([mode] = 'X' OR 'S' = 'X')
               AND APPLOCK_TEST('public', 'pglock' + CAST([id] AS varchar(12)), 'Exclusive', 'Session') = 0)
    BEGIN
        EXEC sp_releaseapplock @Resource = @lock, @LockOwner = 'Session'
        SET @tnResult = 3
    END
END
GO
