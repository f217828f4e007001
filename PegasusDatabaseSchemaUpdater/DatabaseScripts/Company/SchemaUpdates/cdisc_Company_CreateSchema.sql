-- Creation of table [cdisc] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'LLe6s+K+3aUBdV9D33JFJiMgK4o' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[cdisc]') IS NULL
    CREATE TABLE [cdisc] (
        [id] int NOT NULL,
        [sd_code] nvarchar(max) NULL DEFAULT '',
        [sd_desc] nvarchar(max) NULL DEFAULT '',
        [sd_disc] decimal(18,2) NOT NULL DEFAULT 0,
        [sd_quan1] decimal(18,2) NOT NULL DEFAULT 0,
        [sd_qdis1] decimal(18,2) NOT NULL DEFAULT 0,
        [sd_quan2] decimal(18,2) NOT NULL DEFAULT 0,
        [sd_qdis2] decimal(18,2) NOT NULL DEFAULT 0,
        [sd_quan3] decimal(18,2) NOT NULL DEFAULT 0,
        [sd_qdis3] decimal(18,2) NOT NULL DEFAULT 0,
        [sd_quan4] decimal(18,2) NOT NULL DEFAULT 0,
        [sd_qdis4] decimal(18,2) NOT NULL DEFAULT 0,
        [sd_quan5] decimal(18,2) NOT NULL DEFAULT 0,
        [sd_qdis5] decimal(18,2) NOT NULL DEFAULT 0,
        [sd_quan6] decimal(18,2) NOT NULL DEFAULT 0,
        [sd_qdis6] decimal(18,2) NOT NULL DEFAULT 0,
        [sd_quan7] decimal(18,2) NOT NULL DEFAULT 0,
        [sd_qdis7] decimal(18,2) NOT NULL DEFAULT 0,
        [sd_quan8] decimal(18,2) NOT NULL DEFAULT 0,
        [sd_qdis8] decimal(18,2) NOT NULL DEFAULT 0,
        [sd_quan9] decimal(18,2) NOT NULL DEFAULT 0,
        [sd_qdis9] decimal(18,2) NOT NULL DEFAULT 0,
        [sd_quan10] decimal(18,2) NOT NULL DEFAULT 0,
        [sd_qdis10] decimal(18,2) NOT NULL DEFAULT 0,
        [sd_cdis1] decimal(18,2) NOT NULL DEFAULT 0,
        [sd_cdis2] decimal(18,2) NOT NULL DEFAULT 0,
        [sd_cdis3] decimal(18,2) NOT NULL DEFAULT 0,
        [sd_lupdate] datetime NULL,
        [sd_luptime] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_cdisc] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'cdisc'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('cdisc', @version, GETDATE())
END
SELECT 'Created table cdisc'
