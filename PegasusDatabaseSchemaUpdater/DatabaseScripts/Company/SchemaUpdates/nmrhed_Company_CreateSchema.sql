-- Creation of table [nmrhed] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'DWXzCdP7gMsncvR8d179RFVmXWw' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[nmrhed]') IS NULL
    CREATE TABLE [nmrhed] (
        [id] int NOT NULL,
        [nmh_code] nvarchar(max) NULL DEFAULT '',
        [nmh_desc] nvarchar(max) NULL DEFAULT '',
        [nmh_summry] bit NOT NULL DEFAULT 0,
        [nmh_zero] bit NOT NULL DEFAULT 0,
        [nmh_xtract] bit NOT NULL DEFAULT 0,
        [nmh_missng] bit NOT NULL DEFAULT 0,
        [nmh_scntr] nvarchar(max) NULL DEFAULT '',
        [nmh_fcntr] nvarchar(max) NULL DEFAULT '',
        [nmh_srep1] nvarchar(max) NULL DEFAULT '',
        [nmh_frep1] nvarchar(max) NULL DEFAULT '',
        [nmh_srep2] nvarchar(max) NULL DEFAULT '',
        [nmh_frep2] nvarchar(max) NULL DEFAULT '',
        [nmh_srep3] nvarchar(max) NULL DEFAULT '',
        [nmh_frep3] nvarchar(max) NULL DEFAULT '',
        [nmh_srep4] nvarchar(max) NULL DEFAULT '',
        [nmh_frep4] nvarchar(max) NULL DEFAULT '',
        [nmh_srep5] nvarchar(max) NULL DEFAULT '',
        [nmh_frep5] nvarchar(max) NULL DEFAULT '',
        [nmh_colwid] nvarchar(max) NULL DEFAULT '',
        [nmh_hfrom] decimal(18,2) NOT NULL DEFAULT 0,
        [nmh_hto] decimal(18,2) NOT NULL DEFAULT 0,
        [nmh_ffrom] decimal(18,2) NOT NULL DEFAULT 0,
        [nmh_fto] decimal(18,2) NOT NULL DEFAULT 0,
        [nmh_depth] decimal(18,2) NOT NULL DEFAULT 0,
        [nmh_width] decimal(18,2) NOT NULL DEFAULT 0,
        [nmh_mrows] decimal(18,2) NOT NULL DEFAULT 0,
        [nmh_mcols] decimal(18,2) NOT NULL DEFAULT 0,
        [nmh_currcy] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [nmh_port] bit NOT NULL DEFAULT 0,
        [nmh_ccran] decimal(18,2) NOT NULL DEFAULT 0,
        [nmh_prran] decimal(18,2) NOT NULL DEFAULT 0,
        [nmh_jbran] decimal(18,2) NOT NULL DEFAULT 0,
        [nmh_prfr] nvarchar(max) NULL DEFAULT '',
        [nmh_prto] nvarchar(max) NULL DEFAULT '',
        [nmh_jbfr] nvarchar(max) NULL DEFAULT '',
        [nmh_jbto] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_nmrhed] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'nmrhed'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('nmrhed', @version, GETDATE())
END
SELECT 'Created table nmrhed'
