-- Creation of table [jscon] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'dqiiu4Tw6CyBV2H+kXyGzX6miOI' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[jscon]') IS NULL
    CREATE TABLE [jscon] (
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [id] int NOT NULL,
        [js_crtcode] varchar(max) NULL DEFAULT '',
        [js_crtregno] numeric(20,6) NOT NULL DEFAULT 0,
        [js_expdate] datetime NULL,
        [js_nicomp] varchar(max) NULL DEFAULT '',
        [js_search] varchar(max) NULL DEFAULT '',
        [js_stdate] datetime NULL,
        [js_subcnt] varchar(max) NULL DEFAULT '',
        [js_taxrate] numeric(20,6) NOT NULL DEFAULT 0,
        [js_taxref] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_memo] varchar(max) NULL DEFAULT '',
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_jscon] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'jscon'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('jscon', @version, GETDATE())
END
SELECT 'Created table jscon'
