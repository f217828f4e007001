-- Creation of table [hrparm] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '6sbC3CIGAujzrEkm3KHp6Pp2Krw' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[hrparm]') IS NULL
    CREATE TABLE [hrparm] (
        [hm_keepr] numeric(20,6) NOT NULL DEFAULT 0,
        [hm_keept] numeric(20,6) NOT NULL DEFAULT 0,
        [hm_hours] numeric(20,6) NOT NULL DEFAULT 0,
        [hm_hrssal] bit NOT NULL DEFAULT 0,
        [hm_payno] numeric(20,6) NOT NULL DEFAULT 0,
        [hm_holsrt] numeric(20,6) NOT NULL DEFAULT 0,
        [hm_butt4] varchar(max) NULL DEFAULT '',
        [hm_butt5] varchar(max) NULL DEFAULT '',
        [hm_basno] numeric(20,6) NOT NULL DEFAULT 0,
        [hm_hrsdorm] bit NOT NULL DEFAULT 0,
        [hm_holent] bit NOT NULL DEFAULT 0,
        [hm_hcdate] datetime NULL,
        [hm_hcdays] numeric(20,6) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [hm_hcactiv] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_hrparm] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'hrparm'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('hrparm', @version, GETDATE())
END
SELECT 'Created table hrparm'
