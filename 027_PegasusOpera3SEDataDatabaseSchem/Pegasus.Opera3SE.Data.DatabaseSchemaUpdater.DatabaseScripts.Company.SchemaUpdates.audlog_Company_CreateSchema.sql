-- Creation of table [audlog] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'yFk0uygBTvTlRkRfqlvdlDYmDAA' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[audlog]') IS NULL
    CREATE TABLE [audlog] (
        [al_type] varchar(max) NULL DEFAULT '',
        [al_module] varchar(max) NULL DEFAULT '',
        [al_process] varchar(max) NULL DEFAULT '',
        [al_user] varchar(max) NULL DEFAULT '',
        [al_date] datetime NULL,
        [al_time] varchar(max) NULL DEFAULT '',
        [al_table] varchar(max) NULL DEFAULT '',
        [al_field] varchar(max) NULL DEFAULT '',
        [al_key1] varchar(max) NULL DEFAULT '',
        [al_key2] varchar(max) NULL DEFAULT '',
        [al_oldval] varchar(max) NULL DEFAULT '',
        [al_newval] varchar(max) NULL DEFAULT '',
        [al_recno] numeric(20,6) NOT NULL DEFAULT 0,
        [al_version] varchar(max) NULL DEFAULT '',
        [al_dttime] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_audlog] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'audlog'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('audlog', @version, GETDATE())
END
SELECT 'Created table audlog'
