-- Creation of table [admap] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'i2HyV3Cym4yFtXmu4idx00GyHKE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[admap]') IS NULL
    CREATE TABLE [admap] (
        [ad_bksoft] varchar(max) NULL DEFAULT '',
        [ad_func] varchar(max) NULL DEFAULT '',
        [ad_parm] numeric(20,6) NOT NULL DEFAULT 0,
        [ad_part] numeric(20,6) NOT NULL DEFAULT 0,
        [ad_name] varchar(max) NULL DEFAULT '',
        [ad_type] varchar(max) NULL DEFAULT '',
        [ad_size] numeric(20,6) NOT NULL DEFAULT 0,
        [ad_dps] numeric(20,6) NOT NULL DEFAULT 0,
        [ad_padding] numeric(20,6) NOT NULL DEFAULT 0,
        [ad_dsend] varchar(max) NULL DEFAULT '',
        [ad_dstore] varchar(max) NULL DEFAULT '',
        [ad_csend] varchar(max) NULL DEFAULT '',
        [ad_cstore] varchar(max) NULL DEFAULT '',
        [ad_version] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_admap] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'admap'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('admap', @version, GETDATE())
END
SELECT 'Created table admap'
