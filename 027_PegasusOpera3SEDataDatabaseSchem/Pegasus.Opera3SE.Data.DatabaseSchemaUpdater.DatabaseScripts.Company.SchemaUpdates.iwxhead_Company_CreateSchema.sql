-- Creation of table [iwxhead] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'WVxUB34/We00Jv0LKNBWpE3kzLE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[iwxhead]') IS NULL
    CREATE TABLE [iwxhead] (
        [ii_doc] varchar(max) NULL DEFAULT '',
        [ii_account] varchar(max) NULL DEFAULT '',
        [ii_name] varchar(max) NULL DEFAULT '',
        [ii_addr1] varchar(max) NULL DEFAULT '',
        [ii_addr2] varchar(max) NULL DEFAULT '',
        [ii_addr3] varchar(max) NULL DEFAULT '',
        [ii_addr4] varchar(max) NULL DEFAULT '',
        [ii_addpc] varchar(max) NULL DEFAULT '',
        [ii_date] datetime NULL,
        [ii_custref] varchar(max) NULL DEFAULT '',
        [ii_delad1] varchar(max) NULL DEFAULT '',
        [ii_delad2] varchar(max) NULL DEFAULT '',
        [ii_delad3] varchar(max) NULL DEFAULT '',
        [ii_delad4] varchar(max) NULL DEFAULT '',
        [ii_delad5] varchar(max) NULL DEFAULT '',
        [ii_deladpc] varchar(max) NULL DEFAULT '',
        [ii_sdis1] numeric(20,6) NOT NULL DEFAULT 0,
        [ii_sdays1] numeric(20,6) NOT NULL DEFAULT 0,
        [ii_sdis2] numeric(20,6) NOT NULL DEFAULT 0,
        [ii_sdays2] numeric(20,6) NOT NULL DEFAULT 0,
        [ii_odisc] numeric(20,6) NOT NULL DEFAULT 0,
        [ii_narr1] varchar(max) NULL DEFAULT '',
        [ii_narr2] varchar(max) NULL DEFAULT '',
        [ii_exvat] numeric(20,6) NOT NULL DEFAULT 0,
        [ii_memo] varchar(max) NULL DEFAULT '',
        [ii_due] datetime NULL,
        [ii_raised] varchar(max) NULL DEFAULT '',
        [ii_odovr] bit NOT NULL DEFAULT 0,
        [ii_s1ovr] bit NOT NULL DEFAULT 0,
        [ii_sd1ovr] bit NOT NULL DEFAULT 0,
        [ii_s2ovr] bit NOT NULL DEFAULT 0,
        [ii_sd2ovr] bit NOT NULL DEFAULT 0,
        [ii_lpovr] bit NOT NULL DEFAULT 0,
        [ii_ldovr] bit NOT NULL DEFAULT 0,
        [ii_status] numeric(20,6) NOT NULL DEFAULT 0,
        [ii_cmt] varchar(max) NULL DEFAULT '',
        [ii_hidden] bit NOT NULL DEFAULT 0,
        [ii_said] numeric(20,6) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_amdate] datetime NULL,
        [ii_overval] numeric(20,6) NOT NULL DEFAULT 0,
        [ii_osdis1] numeric(20,6) NOT NULL DEFAULT 0,
        [ii_osdays1] numeric(20,6) NOT NULL DEFAULT 0,
        [ii_osdis2] numeric(20,6) NOT NULL DEFAULT 0,
        [ii_osdays2] numeric(20,6) NOT NULL DEFAULT 0,
        [ii_oodisc] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_iwxhead] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'iwxhead'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('iwxhead', @version, GETDATE())
END
SELECT 'Created table iwxhead'
