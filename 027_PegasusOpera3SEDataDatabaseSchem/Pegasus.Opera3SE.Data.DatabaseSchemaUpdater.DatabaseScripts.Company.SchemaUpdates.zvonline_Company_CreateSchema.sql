-- Creation of table [zvonline] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'vrzfbws7LBhdYKrF8iWyCaq4GZg' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zvonline]') IS NULL
    CREATE TABLE [zvonline] (
        [vo_date] datetime NULL,
        [vo_notes] varchar(max) NULL DEFAULT '',
        [vo_comm1] numeric(20,6) NOT NULL DEFAULT 0,
        [vo_comm2] numeric(20,6) NOT NULL DEFAULT 0,
        [vo_comm4] numeric(20,6) NOT NULL DEFAULT 0,
        [vo_comm6] numeric(20,6) NOT NULL DEFAULT 0,
        [vo_comm7] numeric(20,6) NOT NULL DEFAULT 0,
        [vo_comm8] numeric(20,6) NOT NULL DEFAULT 0,
        [vo_comm9] numeric(20,6) NOT NULL DEFAULT 0,
        [vo_subm1] numeric(20,6) NOT NULL DEFAULT 0,
        [vo_subm2] numeric(20,6) NOT NULL DEFAULT 0,
        [vo_subm4] numeric(20,6) NOT NULL DEFAULT 0,
        [vo_subm6] numeric(20,6) NOT NULL DEFAULT 0,
        [vo_subm7] numeric(20,6) NOT NULL DEFAULT 0,
        [vo_subm8] numeric(20,6) NOT NULL DEFAULT 0,
        [vo_subm9] numeric(20,6) NOT NULL DEFAULT 0,
        [vo_aas] numeric(20,6) NOT NULL DEFAULT 0,
        [vo_useaas] bit NOT NULL DEFAULT 0,
        [vo_mtd] bit NOT NULL DEFAULT 0,
        [vo_resp] varchar(max) NULL DEFAULT '',
        [vo_consol] bit NOT NULL DEFAULT 0,
        [vo_source] varchar(max) NULL DEFAULT '',
        [vo_origin] numeric(20,6) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_zvonline] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zvonline'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zvonline', @version, GETDATE())
END
SELECT 'Created table zvonline'
