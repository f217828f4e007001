-- Creation of table [dmcontprps] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'isbBiWJ+YWWJUkFJ6p6XjuZORsA' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmcontprps]') IS NULL
    CREATE TABLE [dmcontprps] (
        [id] int NOT NULL,
        [contid] int NOT NULL DEFAULT 0,
        [procprps] nvarchar(max) NULL DEFAULT '',
        [reviewdate] datetime NULL,
        [cnsntgdate] datetime NULL,
        [cnsntgby] int NOT NULL DEFAULT 0,
        [cnsntgrec] int NOT NULL DEFAULT 0,
        [cnsntwdate] datetime NULL,
        [cnsntwby] int NOT NULL DEFAULT 0,
        [cnsntwrec] int NOT NULL DEFAULT 0,
        [speccnd] nvarchar(max) NULL DEFAULT '',
        [details] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_dmcontprps_dmcont_crmcontact_id] int NULL DEFAULT 0,
        [_fk_company_dmcontprps_dmprocprps_crmgdprprocessingpurpose_id] int NULL DEFAULT 0,
        [_fk_company_dmcontprps_dmspeccnd_crmgdprspecialcondition_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_dmcontprps] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmcontprps'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmcontprps', @version, GETDATE())
END
SELECT 'Created table dmcontprps'
