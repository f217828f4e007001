-- Creation of table [vcomm] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'Em0jW4X/QyfIAYf6aPpZNxlnM84' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[vcomm]') IS NULL
    CREATE TABLE [vcomm] (
        [id] int NOT NULL,
        [vc_commod] nvarchar(max) NULL DEFAULT '',
        [vc_desc] nvarchar(max) NULL DEFAULT '',
        [vc_2ndqty] nvarchar(max) NULL DEFAULT '',
        [vc_key1] nvarchar(max) NULL DEFAULT '',
        [vc_key2] nvarchar(max) NULL DEFAULT '',
        [vc_key3] nvarchar(max) NULL DEFAULT '',
        [vc_key4] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_vcomm] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'vcomm'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('vcomm', @version, GETDATE())
END
SELECT 'Created table vcomm'
