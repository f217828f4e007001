-- Creation of table [dmoview] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'Zakn95vs02vwnZjkTJxAqTCJ4Bc' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmoview]') IS NULL
    CREATE TABLE [dmoview] (
        [id] int NOT NULL,
        [op_code] nvarchar(max) NULL DEFAULT '',
        [op_name] nvarchar(max) NULL DEFAULT '',
        [op_sysview] bit NOT NULL DEFAULT 0,
        [op_lvl1] nvarchar(max) NULL DEFAULT '',
        [op_lvl2] nvarchar(max) NULL DEFAULT '',
        [op_lvl3] nvarchar(max) NULL DEFAULT '',
        [op_lvl4] nvarchar(max) NULL DEFAULT '',
        [op_lvl5] nvarchar(max) NULL DEFAULT '',
        [op_lvl6] nvarchar(max) NULL DEFAULT '',
        [op_default] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dmoview] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmoview'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmoview', @version, GETDATE())
END
SELECT 'Created table dmoview'
