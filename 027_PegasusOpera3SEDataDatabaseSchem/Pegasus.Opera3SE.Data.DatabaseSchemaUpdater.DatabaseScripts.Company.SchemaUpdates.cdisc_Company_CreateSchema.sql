-- Creation of table [cdisc] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'TMFP8eqPWD1wJ6Biuq4iCEWoukk' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[cdisc]') IS NULL
    CREATE TABLE [cdisc] (
        [sd_code] varchar(max) NULL DEFAULT '',
        [sd_desc] varchar(max) NULL DEFAULT '',
        [sd_disc] numeric(20,6) NOT NULL DEFAULT 0,
        [sd_quan1] numeric(20,6) NOT NULL DEFAULT 0,
        [sd_qdis1] numeric(20,6) NOT NULL DEFAULT 0,
        [sd_quan2] numeric(20,6) NOT NULL DEFAULT 0,
        [sd_qdis2] numeric(20,6) NOT NULL DEFAULT 0,
        [sd_quan3] numeric(20,6) NOT NULL DEFAULT 0,
        [sd_qdis3] numeric(20,6) NOT NULL DEFAULT 0,
        [sd_quan4] numeric(20,6) NOT NULL DEFAULT 0,
        [sd_qdis4] numeric(20,6) NOT NULL DEFAULT 0,
        [sd_quan5] numeric(20,6) NOT NULL DEFAULT 0,
        [sd_qdis5] numeric(20,6) NOT NULL DEFAULT 0,
        [sd_quan6] numeric(20,6) NOT NULL DEFAULT 0,
        [sd_qdis6] numeric(20,6) NOT NULL DEFAULT 0,
        [sd_quan7] numeric(20,6) NOT NULL DEFAULT 0,
        [sd_qdis7] numeric(20,6) NOT NULL DEFAULT 0,
        [sd_quan8] numeric(20,6) NOT NULL DEFAULT 0,
        [sd_qdis8] numeric(20,6) NOT NULL DEFAULT 0,
        [sd_quan9] numeric(20,6) NOT NULL DEFAULT 0,
        [sd_qdis9] numeric(20,6) NOT NULL DEFAULT 0,
        [sd_quan10] numeric(20,6) NOT NULL DEFAULT 0,
        [sd_qdis10] numeric(20,6) NOT NULL DEFAULT 0,
        [sd_cdis1] numeric(20,6) NOT NULL DEFAULT 0,
        [sd_cdis2] numeric(20,6) NOT NULL DEFAULT 0,
        [sd_cdis3] numeric(20,6) NOT NULL DEFAULT 0,
        [sd_lupdate] datetime NULL,
        [sd_luptime] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_cdisc] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'cdisc'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('cdisc', @version, GETDATE())
END
SELECT 'Created table cdisc'
