-- Creation of table [dmactcont] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'hAoyWT+TiRBTY5+G7zXUQmkBFRQ' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmactcont]') IS NULL
    CREATE TABLE [dmactcont] (
        [id] int NOT NULL,
        [actcontid] int NOT NULL DEFAULT 0,
        [activid] int NOT NULL DEFAULT 0,
        [contid] int NOT NULL DEFAULT 0,
        [ctentryid] nvarchar(max) NULL DEFAULT '',
        [ctstoreid] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_dmactcont_dmactiv_crmactivity_id] int NULL DEFAULT 0,
        [_fk_company_dmactcont_dmcont_crmcontact_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_dmactcont] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmactcont'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmactcont', @version, GETDATE())
END
SELECT 'Created table dmactcont'
