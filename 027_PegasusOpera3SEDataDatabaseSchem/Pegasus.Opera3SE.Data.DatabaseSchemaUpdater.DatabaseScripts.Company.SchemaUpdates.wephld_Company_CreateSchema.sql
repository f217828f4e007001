-- Creation of table [wephld] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '7CwUU1CnxOzMXTiO1XxmVYCzBTE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wephld]') IS NULL
    CREATE TABLE [wephld] (
        [wph_ref] varchar(max) NULL DEFAULT '',
        [wph_group] varchar(max) NULL DEFAULT '',
        [wph_code] varchar(max) NULL DEFAULT '',
        [wph_year] varchar(max) NULL DEFAULT '',
        [wph_period] varchar(max) NULL DEFAULT '',
        [wph_payfrq] varchar(max) NULL DEFAULT '',
        [wph_epstdt] datetime NULL,
        [wph_ependt] datetime NULL,
        [wph_memo] varchar(max) NULL DEFAULT '',
        [wph_eepen] numeric(20,6) NOT NULL DEFAULT 0,
        [wph_erpen] numeric(20,6) NOT NULL DEFAULT 0,
        [wph_penbl] numeric(20,6) NOT NULL DEFAULT 0,
        [wph_lprel] numeric(20,6) NOT NULL DEFAULT 0,
        [wph_tprel] numeric(20,6) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [wph_prntid] int NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_wephld] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wephld'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wephld', @version, GETDATE())
END
SELECT 'Created table wephld'
