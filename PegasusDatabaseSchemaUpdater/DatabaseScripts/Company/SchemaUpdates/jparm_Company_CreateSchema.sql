-- Creation of table [jparm] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'WW4KO5NENnjBvHYumHNqAaSgP9U' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[jparm]') IS NULL
    CREATE TABLE [jparm] (
        [id] int NOT NULL,
        [jp_batchno] nvarchar(max) NULL DEFAULT '',
        [jp_tperiod] decimal(18,2) NOT NULL DEFAULT 0,
        [jp_periods] decimal(18,2) NOT NULL DEFAULT 0,
        [jp_year] decimal(18,2) NOT NULL DEFAULT 0,
        [jp_maxhrs] decimal(18,2) NOT NULL DEFAULT 0,
        [jp_backdat] bit NOT NULL DEFAULT 0,
        [jp_hrsmins] bit NOT NULL DEFAULT 0,
        [jp_cntract] bit NOT NULL DEFAULT 0,
        [jp_phase] bit NOT NULL DEFAULT 0,
        [jp_batchc] bit NOT NULL DEFAULT 0,
        [jp_batcht] bit NOT NULL DEFAULT 0,
        [jp_useper] bit NOT NULL DEFAULT 0,
        [jp_headbud] bit NOT NULL DEFAULT 0,
        [jp_crcodes] bit NOT NULL DEFAULT 0,
        [jp_specrtn] nvarchar(max) NULL DEFAULT '',
        [jp_invmeth] decimal(18,2) NOT NULL DEFAULT 0,
        [jp_cstprn] bit NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [jp_pctcomp] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_jparm] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'jparm'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('jparm', @version, GETDATE())
END
SELECT 'Created table jparm'
