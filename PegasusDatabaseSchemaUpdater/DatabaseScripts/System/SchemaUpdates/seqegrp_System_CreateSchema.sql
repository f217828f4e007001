-- Creation of table [seqegrp] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'zt0+Oym5YkV/Yg/XmH5UQ1tt6r8' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[seqegrp]') IS NULL
    CREATE TABLE [seqegrp] (
        [id] int NOT NULL,
        [eg_reptid] nvarchar(max) NULL DEFAULT '',
        [eg_group] nvarchar(max) NULL DEFAULT '',
        [eg_grptext] nvarchar(max) NULL DEFAULT '',
        [eg_order] decimal(18,2) NOT NULL DEFAULT 0,
        [eg_modules] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_seqegrp] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'seqegrp'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('seqegrp', @version, GETDATE())
END
SELECT 'Created table seqegrp'
