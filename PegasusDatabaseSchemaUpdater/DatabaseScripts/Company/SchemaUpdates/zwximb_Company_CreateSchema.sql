-- Creation of table [zwximb] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '1JcDnLG3oTHiAIR60W2jYy2toT8' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zwximb]') IS NULL
    CREATE TABLE [zwximb] (
        [id] int NOT NULL,
        [zb_svccode] nvarchar(max) NULL DEFAULT '',
        [zb_getxml] nvarchar(max) NULL DEFAULT '',
        [zb_setcsv] nvarchar(max) NULL DEFAULT '',
        [zb_btchcmt] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [zb_failure] bit NOT NULL DEFAULT 0,
        [zb_faildet] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_zwximb] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zwximb'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zwximb', @version, GETDATE())
END
SELECT 'Created table zwximb'
