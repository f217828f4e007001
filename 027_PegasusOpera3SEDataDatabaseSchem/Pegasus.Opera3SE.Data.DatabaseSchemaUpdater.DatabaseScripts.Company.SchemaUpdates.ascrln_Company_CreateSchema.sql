-- Creation of table [ascrln] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'Cs+BRXo9o1zZE8fDmcAk7MzcCbc' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ascrln]') IS NULL
    CREATE TABLE [ascrln] (
        [al_hook] varchar(max) NULL DEFAULT '',
        [al_bksoft] varchar(max) NULL DEFAULT '',
        [al_line] numeric(20,6) NOT NULL DEFAULT 0,
        [al_func] varchar(max) NULL DEFAULT '',
        [al_jumpcd] varchar(max) NULL DEFAULT '',
        [al_jumpto] numeric(20,6) NOT NULL DEFAULT 0,
        [al_exitcd] varchar(max) NULL DEFAULT '',
        [al_memo] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_ascrln] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ascrln'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ascrln', @version, GETDATE())
END
SELECT 'Created table ascrln'
