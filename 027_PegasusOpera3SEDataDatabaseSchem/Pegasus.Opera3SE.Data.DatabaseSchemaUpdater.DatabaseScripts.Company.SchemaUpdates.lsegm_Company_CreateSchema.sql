-- Creation of table [lsegm] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'ubHWrYA7vdu5tSZUdehR5LbbCIY' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[lsegm]') IS NULL
    CREATE TABLE [lsegm] (
        [ls_message] varchar(max) NULL DEFAULT '',
        [ls_segment] varchar(max) NULL DEFAULT '',
        [ls_desc] varchar(max) NULL DEFAULT '',
        [ls_segman] varchar(max) NULL DEFAULT '',
        [ls_field] varchar(max) NULL DEFAULT '',
        [ls_length] varchar(max) NULL DEFAULT '',
        [ls_dps] varchar(max) NULL DEFAULT '',
        [ls_type] varchar(max) NULL DEFAULT '',
        [ls_mancon] varchar(max) NULL DEFAULT '',
        [ls_valid] varchar(max) NULL DEFAULT '',
        [ls_memo] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_lsegm] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'lsegm'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('lsegm', @version, GETDATE())
END
SELECT 'Created table lsegm'
