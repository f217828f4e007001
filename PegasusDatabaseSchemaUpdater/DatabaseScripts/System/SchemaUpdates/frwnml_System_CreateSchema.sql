-- Creation of table [frwnml] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '+xcZGDj5h5dmwjkrzb4KPvhgq4c' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[frwnml]') IS NULL
    CREATE TABLE [frwnml] (
        [id] int NOT NULL,
        [wmw_dtfr] datetime NULL,
        [wmw_fromag] decimal(18,2) NOT NULL DEFAULT 0,
        [wmw_toag] decimal(18,2) NOT NULL DEFAULT 0,
        [wmw_type] nvarchar(max) NULL DEFAULT '',
        [wmw_desc] nvarchar(max) NULL DEFAULT '',
        [wmw_status] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_frwnml] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'frwnml'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('frwnml', @version, GETDATE())
END
SELECT 'Created table frwnml'
