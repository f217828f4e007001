-- Creation of table [jccost] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'wa3O4yrhLTMT99fBNwsJGZ3T8d0' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[jccost]') IS NULL
    CREATE TABLE [jccost] (
        [id] int NOT NULL,
        [jo_ccode] nvarchar(max) NULL DEFAULT '',
        [jo_rate] decimal(18,2) NOT NULL DEFAULT 0,
        [jo_wgpay] nvarchar(max) NULL DEFAULT '',
        [jo_extcost] decimal(18,2) NOT NULL DEFAULT 0,
        [jo_cstunit] decimal(18,4) NOT NULL DEFAULT 0,
        [jo_ohval] decimal(18,2) NOT NULL DEFAULT 0,
        [jo_ohmult] bit NOT NULL DEFAULT 0,
        [jo_ohperc] decimal(18,2) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_jccost_jccode_costingcostcode_ja_ccode] nvarchar(max) NULL DEFAULT '',
        [_fk_company_jccost_jccode_costingcostcode_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_jccost] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'jccost'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('jccost', @version, GETDATE())
END
SELECT 'Created table jccost'
