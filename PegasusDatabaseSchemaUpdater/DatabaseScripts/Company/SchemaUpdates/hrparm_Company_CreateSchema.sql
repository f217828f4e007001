-- Creation of table [hrparm] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'O/Tur1IzDuDoPfD4Upe9NTVgvxs' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[hrparm]') IS NULL
    CREATE TABLE [hrparm] (
        [id] int NOT NULL,
        [hm_keepr] decimal(18,2) NOT NULL DEFAULT 0,
        [hm_keept] decimal(18,2) NOT NULL DEFAULT 0,
        [hm_hours] decimal(18,2) NOT NULL DEFAULT 0,
        [hm_hrssal] bit NOT NULL DEFAULT 0,
        [hm_payno] decimal(18,2) NOT NULL DEFAULT 0,
        [hm_holsrt] decimal(18,2) NOT NULL DEFAULT 0,
        [hm_butt4] nvarchar(max) NULL DEFAULT '',
        [hm_butt5] nvarchar(max) NULL DEFAULT '',
        [hm_basno] decimal(18,2) NOT NULL DEFAULT 0,
        [hm_hrsdorm] bit NOT NULL DEFAULT 0,
        [hm_holent] bit NOT NULL DEFAULT 0,
        [hm_hcdate] datetime NULL,
        [hm_hcdays] decimal(18,2) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [hm_hcactiv] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_hrparm] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'hrparm'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('hrparm', @version, GETDATE())
END
SELECT 'Created table hrparm'
