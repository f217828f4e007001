-- Creation of table [nmrdet] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'hLVA3rwBcd5VhtwU9liHu4LmnQ8' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[nmrdet]') IS NULL
    CREATE TABLE [nmrdet] (
        [id] int NOT NULL,
        [nmd_report] nvarchar(max) NULL DEFAULT '',
        [nmd_row] nvarchar(max) NULL DEFAULT '',
        [nmd_col] nvarchar(max) NULL DEFAULT '',
        [nmd_con] nvarchar(max) NULL DEFAULT '',
        [nmd_al] nvarchar(max) NULL DEFAULT '',
        [nmd_fmt] nvarchar(max) NULL DEFAULT '',
        [nmd_print] nvarchar(max) NULL DEFAULT '',
        [nmd_commnt] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_nmrdet] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'nmrdet'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('nmrdet', @version, GETDATE())
END
SELECT 'Created table nmrdet'
