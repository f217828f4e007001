-- Creation of table [ccatg] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'WdAK2PGPYWp2tEatJksFWp1WsN0' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ccatg]') IS NULL
    CREATE TABLE [ccatg] (
        [id] int NOT NULL,
        [cg_code] nvarchar(max) NULL DEFAULT '',
        [cg_desc] nvarchar(max) NULL DEFAULT '',
        [cg_estore] nvarchar(max) NULL DEFAULT '',
        [cg_stgdia] nvarchar(max) NULL DEFAULT '',
        [cg_stgdoa] nvarchar(max) NULL DEFAULT '',
        [cg_stocka] nvarchar(max) NULL DEFAULT '',
        [cg_bomwima] nvarchar(max) NULL DEFAULT '',
        [cg_bomwia] nvarchar(max) NULL DEFAULT '',
        [cg_sttrin] nvarchar(max) NULL DEFAULT '',
        [cg_sttrout] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_ccatg] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ccatg'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ccatg', @version, GETDATE())
END
SELECT 'Created table ccatg'
