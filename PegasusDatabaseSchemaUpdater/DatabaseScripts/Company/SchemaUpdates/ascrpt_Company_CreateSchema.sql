-- Creation of table [ascrpt] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'ne1+N1FRNv79vWAYWTiQyxU3ITg' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ascrpt]') IS NULL
    CREATE TABLE [ascrpt] (
        [id] int NOT NULL,
        [ac_hook] nvarchar(max) NULL DEFAULT '',
        [ac_bksoft] nvarchar(max) NULL DEFAULT '',
        [ac_desc] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_ascrpt] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ascrpt'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ascrpt', @version, GETDATE())
END
SELECT 'Created table ascrpt'
