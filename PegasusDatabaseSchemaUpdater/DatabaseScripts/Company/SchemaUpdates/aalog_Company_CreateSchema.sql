-- Creation of table [aalog] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'uoICUvmayZCaCrtKrsk6xN9wDPE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[aalog]') IS NULL
    CREATE TABLE [aalog] (
        [id] int NOT NULL,
        [aa_acnt] nvarchar(max) NULL DEFAULT '',
        [aa_cntr] nvarchar(max) NULL DEFAULT '',
        [aa_user] nvarchar(max) NULL DEFAULT '',
        [aa_date] datetime NULL,
        [aa_time] nvarchar(max) NULL DEFAULT '',
        [aa_bksoft] nvarchar(max) NULL DEFAULT '',
        [aa_func] nvarchar(max) NULL DEFAULT '',
        [aa_extra] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_aalog] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'aalog'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('aalog', @version, GETDATE())
END
SELECT 'Created table aalog'
