-- Creation of table [jpline] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'vzIHR+TiWPi3vTTbaTParCf/oAk' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[jpline]') IS NULL
    CREATE TABLE [jpline] (
        [id] int NOT NULL,
        [jr_profile] nvarchar(max) NULL DEFAULT '',
        [jr_line] nvarchar(max) NULL DEFAULT '',
        [jr_ccode] nvarchar(max) NULL DEFAULT '',
        [jr_desc] nvarchar(max) NULL DEFAULT '',
        [jr_qty] decimal(18,2) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [jr_rate] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_jpline_jccode_costingcostcode_id] int NULL DEFAULT 0,
        [_fk_company_jpline_jphead_costingframework_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_jpline] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'jpline'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('jpline', @version, GETDATE())
END
SELECT 'Created table jpline'
