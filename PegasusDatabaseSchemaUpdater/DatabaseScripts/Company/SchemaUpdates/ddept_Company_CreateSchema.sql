-- Creation of table [ddept] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'Agn4/8ztqiMh1sRTRnIkFsvT3LM' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ddept]') IS NULL
    CREATE TABLE [ddept] (
        [id] int NOT NULL,
        [dd_ref] nvarchar(max) NULL DEFAULT '',
        [dd_name] nvarchar(max) NULL DEFAULT '',
        [dd_locatio] nvarchar(max) NULL DEFAULT '',
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_ddept] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ddept'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ddept', @version, GETDATE())
END
SELECT 'Created table ddept'
