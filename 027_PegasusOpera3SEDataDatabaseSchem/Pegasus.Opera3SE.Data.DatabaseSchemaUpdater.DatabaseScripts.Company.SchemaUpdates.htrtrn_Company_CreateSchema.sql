-- Creation of table [htrtrn] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'hVvVWG8s+erpqaggF01IrPdzIhw' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[htrtrn]') IS NULL
    CREATE TABLE [htrtrn] (
        [hn_ref] varchar(max) NULL DEFAULT '',
        [hn_group] varchar(max) NULL DEFAULT '',
        [hn_code] varchar(max) NULL DEFAULT '',
        [hn_fdate] datetime NULL,
        [hn_tdate] datetime NULL,
        [hn_days] numeric(20,6) NOT NULL DEFAULT 0,
        [hn_suppl] varchar(max) NULL DEFAULT '',
        [hn_venue] varchar(max) NULL DEFAULT '',
        [hn_ecosts] numeric(20,6) NOT NULL DEFAULT 0,
        [hn_ccosts] numeric(20,6) NOT NULL DEFAULT 0,
        [hn_memo] varchar(max) NULL DEFAULT '',
        [hn_result] varchar(max) NULL DEFAULT '',
        [hn_fhalf] bit NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [hn_review] datetime NULL,
        [pwxid] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_htrtrn] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'htrtrn'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('htrtrn', @version, GETDATE())
END
SELECT 'Created table htrtrn'
