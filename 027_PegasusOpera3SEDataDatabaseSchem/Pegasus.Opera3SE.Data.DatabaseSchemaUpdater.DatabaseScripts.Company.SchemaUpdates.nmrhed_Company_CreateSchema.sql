-- Creation of table [nmrhed] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'bcSQC25+wuy9NoKH3pxRD+1Rb/o' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[nmrhed]') IS NULL
    CREATE TABLE [nmrhed] (
        [nmh_code] varchar(max) NULL DEFAULT '',
        [nmh_desc] varchar(max) NULL DEFAULT '',
        [nmh_summry] bit NOT NULL DEFAULT 0,
        [nmh_zero] bit NOT NULL DEFAULT 0,
        [nmh_xtract] bit NOT NULL DEFAULT 0,
        [nmh_missng] bit NOT NULL DEFAULT 0,
        [nmh_scntr] varchar(max) NULL DEFAULT '',
        [nmh_fcntr] varchar(max) NULL DEFAULT '',
        [nmh_srep1] varchar(max) NULL DEFAULT '',
        [nmh_frep1] varchar(max) NULL DEFAULT '',
        [nmh_srep2] varchar(max) NULL DEFAULT '',
        [nmh_frep2] varchar(max) NULL DEFAULT '',
        [nmh_srep3] varchar(max) NULL DEFAULT '',
        [nmh_frep3] varchar(max) NULL DEFAULT '',
        [nmh_srep4] varchar(max) NULL DEFAULT '',
        [nmh_frep4] varchar(max) NULL DEFAULT '',
        [nmh_srep5] varchar(max) NULL DEFAULT '',
        [nmh_frep5] varchar(max) NULL DEFAULT '',
        [nmh_colwid] varchar(max) NULL DEFAULT '',
        [nmh_hfrom] numeric(20,6) NOT NULL DEFAULT 0,
        [nmh_hto] numeric(20,6) NOT NULL DEFAULT 0,
        [nmh_ffrom] numeric(20,6) NOT NULL DEFAULT 0,
        [nmh_fto] numeric(20,6) NOT NULL DEFAULT 0,
        [nmh_depth] numeric(20,6) NOT NULL DEFAULT 0,
        [nmh_width] numeric(20,6) NOT NULL DEFAULT 0,
        [nmh_mrows] numeric(20,6) NOT NULL DEFAULT 0,
        [nmh_mcols] numeric(20,6) NOT NULL DEFAULT 0,
        [nmh_currcy] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [nmh_port] bit NOT NULL DEFAULT 0,
        [nmh_ccran] numeric(20,6) NOT NULL DEFAULT 0,
        [nmh_prran] numeric(20,6) NOT NULL DEFAULT 0,
        [nmh_jbran] numeric(20,6) NOT NULL DEFAULT 0,
        [nmh_prfr] varchar(max) NULL DEFAULT '',
        [nmh_prto] varchar(max) NULL DEFAULT '',
        [nmh_jbfr] varchar(max) NULL DEFAULT '',
        [nmh_jbto] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_nmrhed] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'nmrhed'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('nmrhed', @version, GETDATE())
END
SELECT 'Created table nmrhed'
