-- Creation of table [jbline] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'aDppiYPI2JcTlElShw4rPM+Fb8I' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[jbline]') IS NULL
    CREATE TABLE [jbline] (
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [id] int NOT NULL,
        [jb_batch] varchar(max) NULL DEFAULT '',
        [jb_ccode] varchar(max) NULL DEFAULT '',
        [jb_comment] varchar(max) NULL DEFAULT '',
        [jb_cstdoc] varchar(max) NULL DEFAULT '',
        [jb_cstunit] int NOT NULL DEFAULT 0,
        [jb_desc] varchar(max) NULL DEFAULT '',
        [jb_line] varchar(max) NULL DEFAULT '',
        [jb_ohead] int NOT NULL DEFAULT 0,
        [jb_pcode] varchar(max) NULL DEFAULT '',
        [jb_period] int NOT NULL DEFAULT 0,
        [jb_phase] varchar(max) NULL DEFAULT '',
        [jb_qty] int NOT NULL DEFAULT 0,
        [jb_rate] int NOT NULL DEFAULT 0,
        [jb_scode] varchar(max) NULL DEFAULT '',
        [jb_stref] varchar(max) NULL DEFAULT '',
        [jb_stwh] varchar(max) NULL DEFAULT '',
        [jb_subcnt] varchar(max) NULL DEFAULT '',
        [jb_trdate] datetime NULL,
        [jb_trref] varchar(max) NULL DEFAULT '',
        [jb_value] int NOT NULL DEFAULT 0,
        [jb_wgemp] varchar(max) NULL DEFAULT '',
        [jb_wgpay] varchar(max) NULL DEFAULT '',
        [jb_wgper] int NOT NULL DEFAULT 0,
        [jb_wgrup] varchar(max) NULL DEFAULT '',
        [jb_year] int NOT NULL DEFAULT 0,
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_memo] varchar(max) NULL DEFAULT '',
        [state] smallint NOT NULL DEFAULT 0,
        [jb_csttype] int NOT NULL DEFAULT 0,
        [jb_trtype] int NOT NULL DEFAULT 0,
        CONSTRAINT [PK_jbline] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'jbline'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('jbline', @version, GETDATE())
END
SELECT 'Created table jbline'
