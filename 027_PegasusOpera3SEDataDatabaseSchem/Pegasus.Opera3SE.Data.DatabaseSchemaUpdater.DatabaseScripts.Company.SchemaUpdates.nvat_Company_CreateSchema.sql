-- Creation of table [nvat] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'GPcJYcaZgAwLMxUhIylszEcUwcA' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[nvat]') IS NULL
    CREATE TABLE [nvat] (
        [nv_acnt] varchar(max) NULL DEFAULT '',
        [nv_cntr] varchar(max) NULL DEFAULT '',
        [nv_date] datetime NULL,
        [nv_crdate] datetime NULL,
        [nv_taxdate] datetime NULL,
        [nv_ref] varchar(max) NULL DEFAULT '',
        [nv_type] varchar(max) NULL DEFAULT '',
        [nv_advance] bit NOT NULL DEFAULT 0,
        [nv_value] numeric(20,6) NOT NULL DEFAULT 0,
        [nv_vatval] numeric(20,6) NOT NULL DEFAULT 0,
        [nv_vatctry] varchar(max) NULL DEFAULT '',
        [nv_vattype] varchar(max) NULL DEFAULT '',
        [nv_vatcode] varchar(max) NULL DEFAULT '',
        [nv_vatrate] numeric(20,6) NOT NULL DEFAULT 0,
        [nv_comment] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_nvat] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'nvat'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('nvat', @version, GETDATE())
END
SELECT 'Created table nvat'
