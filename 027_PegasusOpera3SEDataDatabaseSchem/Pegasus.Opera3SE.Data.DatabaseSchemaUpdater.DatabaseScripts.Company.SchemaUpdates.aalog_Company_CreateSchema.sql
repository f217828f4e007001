-- Creation of table [aalog] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'L4zDWAy7egdl9IyoT7wEUu48UfE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[aalog]') IS NULL
    CREATE TABLE [aalog] (
        [aa_acnt] varchar(max) NULL DEFAULT '',
        [aa_cntr] varchar(max) NULL DEFAULT '',
        [aa_user] varchar(max) NULL DEFAULT '',
        [aa_date] datetime NULL,
        [aa_time] varchar(max) NULL DEFAULT '',
        [aa_bksoft] varchar(max) NULL DEFAULT '',
        [aa_func] varchar(max) NULL DEFAULT '',
        [aa_extra] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_aalog] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'aalog'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('aalog', @version, GETDATE())
END
SELECT 'Created table aalog'
