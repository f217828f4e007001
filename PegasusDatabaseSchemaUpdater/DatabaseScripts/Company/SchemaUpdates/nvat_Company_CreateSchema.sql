-- Creation of table [nvat] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '7p/AhK/L4V8bpDpczZIdnbSOF/0' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[nvat]') IS NULL
    CREATE TABLE [nvat] (
        [id] int NOT NULL,
        [nv_acnt] nvarchar(max) NULL DEFAULT '',
        [nv_cntr] nvarchar(max) NULL DEFAULT '',
        [nv_date] datetime NULL,
        [nv_crdate] datetime NULL,
        [nv_taxdate] datetime NULL,
        [nv_ref] nvarchar(max) NULL DEFAULT '',
        [nv_type] nvarchar(max) NULL DEFAULT '',
        [nv_advance] bit NOT NULL DEFAULT 0,
        [nv_value] decimal(18,2) NOT NULL DEFAULT 0,
        [nv_vatval] decimal(18,2) NOT NULL DEFAULT 0,
        [nv_vatctry] nvarchar(max) NULL DEFAULT '',
        [nv_vattype] nvarchar(max) NULL DEFAULT '',
        [nv_vatcode] nvarchar(max) NULL DEFAULT '',
        [nv_vatrate] decimal(18,2) NOT NULL DEFAULT 0,
        [nv_comment] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_nvat] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'nvat'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('nvat', @version, GETDATE())
END
SELECT 'Created table nvat'
