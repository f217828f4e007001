-- Creation of table [iwxhead] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'r5XXrBYhYLf2clRwVkSQAN59NHc' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[iwxhead]') IS NULL
    CREATE TABLE [iwxhead] (
        [id] int NOT NULL,
        [ii_doc] nvarchar(max) NULL DEFAULT '',
        [ii_account] nvarchar(max) NULL DEFAULT '',
        [ii_name] nvarchar(max) NULL DEFAULT '',
        [ii_addr1] nvarchar(max) NULL DEFAULT '',
        [ii_addr2] nvarchar(max) NULL DEFAULT '',
        [ii_addr3] nvarchar(max) NULL DEFAULT '',
        [ii_addr4] nvarchar(max) NULL DEFAULT '',
        [ii_addpc] nvarchar(max) NULL DEFAULT '',
        [ii_date] datetime NULL,
        [ii_custref] nvarchar(max) NULL DEFAULT '',
        [ii_delad1] nvarchar(max) NULL DEFAULT '',
        [ii_delad2] nvarchar(max) NULL DEFAULT '',
        [ii_delad3] nvarchar(max) NULL DEFAULT '',
        [ii_delad4] nvarchar(max) NULL DEFAULT '',
        [ii_delad5] nvarchar(max) NULL DEFAULT '',
        [ii_deladpc] nvarchar(max) NULL DEFAULT '',
        [ii_sdis1] decimal(18,2) NOT NULL DEFAULT 0,
        [ii_sdays1] decimal(18,2) NOT NULL DEFAULT 0,
        [ii_sdis2] decimal(18,2) NOT NULL DEFAULT 0,
        [ii_sdays2] decimal(18,2) NOT NULL DEFAULT 0,
        [ii_odisc] decimal(18,2) NOT NULL DEFAULT 0,
        [ii_narr1] nvarchar(max) NULL DEFAULT '',
        [ii_narr2] nvarchar(max) NULL DEFAULT '',
        [ii_exvat] decimal(18,2) NOT NULL DEFAULT 0,
        [ii_memo] nvarchar(max) NULL DEFAULT '',
        [ii_due] datetime NULL,
        [ii_raised] nvarchar(max) NULL DEFAULT '',
        [ii_odovr] bit NOT NULL DEFAULT 0,
        [ii_s1ovr] bit NOT NULL DEFAULT 0,
        [ii_sd1ovr] bit NOT NULL DEFAULT 0,
        [ii_s2ovr] bit NOT NULL DEFAULT 0,
        [ii_sd2ovr] bit NOT NULL DEFAULT 0,
        [ii_lpovr] bit NOT NULL DEFAULT 0,
        [ii_ldovr] bit NOT NULL DEFAULT 0,
        [ii_status] decimal(18,2) NOT NULL DEFAULT 0,
        [ii_cmt] nvarchar(max) NULL DEFAULT '',
        [ii_hidden] bit NOT NULL DEFAULT 0,
        [ii_said] decimal(18,2) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_amdate] datetime NULL,
        [ii_overval] decimal(18,2) NOT NULL DEFAULT 0,
        [ii_osdis1] decimal(18,2) NOT NULL DEFAULT 0,
        [ii_osdays1] decimal(18,2) NOT NULL DEFAULT 0,
        [ii_osdis2] decimal(18,2) NOT NULL DEFAULT 0,
        [ii_osdays2] decimal(18,2) NOT NULL DEFAULT 0,
        [ii_oodisc] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_iwxhead] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'iwxhead'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('iwxhead', @version, GETDATE())
END
SELECT 'Created table iwxhead'
