-- Creation of table [salloc] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '1ISTQzXFfep2l077aH9NqdSZxwQ' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[salloc]') IS NULL
    CREATE TABLE [salloc] (
        [al_account] varchar(max) NULL DEFAULT '',
        [al_date] datetime NULL,
        [al_ref1] varchar(max) NULL DEFAULT '',
        [al_ref2] varchar(max) NULL DEFAULT '',
        [al_type] varchar(max) NULL DEFAULT '',
        [al_val] numeric(20,6) NOT NULL DEFAULT 0,
        [al_payind] varchar(max) NULL DEFAULT '',
        [al_payflag] numeric(20,6) NOT NULL DEFAULT 0,
        [al_payday] datetime NULL,
        [al_fcurr] varchar(max) NULL DEFAULT '',
        [al_fval] numeric(20,6) NOT NULL DEFAULT 0,
        [al_fdec] numeric(20,6) NOT NULL DEFAULT 0,
        [al_advind] bit NOT NULL DEFAULT 0,
        [al_acnt] varchar(max) NULL DEFAULT '',
        [al_cntr] varchar(max) NULL DEFAULT '',
        [al_preprd] bit NOT NULL DEFAULT 0,
        [al_unique] int NOT NULL DEFAULT 0,
        [al_adjsv] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_salloc] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'salloc'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('salloc', @version, GETDATE())
END
SELECT 'Created table salloc'
