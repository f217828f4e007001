-- Creation of table [nrpkey] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'ukNbwQqHZwmb2MKh0Lj32wJjs9Q' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[nrpkey]') IS NULL
    CREATE TABLE [nrpkey] (
        [id] int NOT NULL,
        [nr_key] nvarchar(max) NULL DEFAULT '',
        [nr_code] nvarchar(max) NULL DEFAULT '',
        [nr_desc] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_nrpkey] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'nrpkey'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('nrpkey', @version, GETDATE())
END
SELECT 'Created table nrpkey'
