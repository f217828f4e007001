-- Creation of table [wp32py] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'eD/BToN3Po8C/LgI9fL7XcR0SKs' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wp32py]') IS NULL
    CREATE TABLE [wp32py] (
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [id] int NOT NULL,
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [state] smallint NOT NULL DEFAULT 0,
        [wpy_amntpd] numeric(20,6) NOT NULL DEFAULT 0,
        [wpy_comp] varchar(max) NULL DEFAULT '',
        [wpy_dtepd] datetime NULL,
        [wpy_eaamnt] numeric(20,6) NOT NULL DEFAULT 0,
        [wpy_frmonth] numeric(20,6) NOT NULL DEFAULT 0,
        [wpy_lvdue] numeric(20,6) NOT NULL DEFAULT 0,
        [wpy_memo] varchar(max) NULL DEFAULT '',
        [wpy_netnic] numeric(20,6) NOT NULL DEFAULT 0,
        [wpy_nettax] numeric(20,6) NOT NULL DEFAULT 0,
        [wpy_ref] varchar(max) NULL DEFAULT '',
        [wpy_tomonth] numeric(20,6) NOT NULL DEFAULT 0,
        [wpy_week] numeric(20,6) NOT NULL DEFAULT 0,
        [wpy_year] varchar(max) NULL DEFAULT '',
        CONSTRAINT [PK_wp32py] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wp32py'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wp32py', @version, GETDATE())
END
SELECT 'Created table wp32py'
