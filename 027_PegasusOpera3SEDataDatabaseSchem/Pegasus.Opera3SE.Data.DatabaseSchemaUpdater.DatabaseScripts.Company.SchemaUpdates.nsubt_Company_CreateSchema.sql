-- Creation of table [nsubt] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'h11+bHHXiGdl17QMfh/2NGH9+z4' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[nsubt]') IS NULL
    CREATE TABLE [nsubt] (
        [ns_subt] varchar(max) NULL DEFAULT '',
        [ns_desc] varchar(max) NULL DEFAULT '',
        [ns_type] varchar(max) NULL DEFAULT '',
        [ns_balance] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_nsubt_ntype_nominaltype_nt_type] varchar(max) NULL DEFAULT '',
        [id] int NOT NULL,
        CONSTRAINT [PK_nsubt] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'nsubt'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('nsubt', @version, GETDATE())
END
SELECT 'Created table nsubt'
