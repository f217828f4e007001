-- Creation of table [dmoview] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'zF7MzjknWU8sGzsy4jxz96WAk0o' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmoview]') IS NULL
    CREATE TABLE [dmoview] (
        [op_code] varchar(max) NULL DEFAULT '',
        [op_name] varchar(max) NULL DEFAULT '',
        [op_sysview] bit NOT NULL DEFAULT 0,
        [op_lvl1] varchar(max) NULL DEFAULT '',
        [op_lvl2] varchar(max) NULL DEFAULT '',
        [op_lvl3] varchar(max) NULL DEFAULT '',
        [op_lvl4] varchar(max) NULL DEFAULT '',
        [op_lvl5] varchar(max) NULL DEFAULT '',
        [op_lvl6] varchar(max) NULL DEFAULT '',
        [op_default] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_dmoview] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmoview'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmoview', @version, GETDATE())
END
SELECT 'Created table dmoview'
