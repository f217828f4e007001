-- Creation of table [jccost] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'RjfRHh/1ZBkTOrrFaIn9m+Ll8rc' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[jccost]') IS NULL
    CREATE TABLE [jccost] (
        [jo_ccode] varchar(max) NULL DEFAULT '',
        [jo_rate] numeric(20,6) NOT NULL DEFAULT 0,
        [jo_wgpay] varchar(max) NULL DEFAULT '',
        [jo_extcost] numeric(20,6) NOT NULL DEFAULT 0,
        [jo_cstunit] numeric(20,6) NOT NULL DEFAULT 0,
        [jo_ohval] numeric(20,6) NOT NULL DEFAULT 0,
        [jo_ohmult] bit NOT NULL DEFAULT 0,
        [jo_ohperc] numeric(20,6) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_jccost_jccode_costingcostcode_ja_ccode] varchar(max) NULL DEFAULT '',
        [id] int NOT NULL,
        CONSTRAINT [PK_jccost] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'jccost'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('jccost', @version, GETDATE())
END
SELECT 'Created table jccost'
