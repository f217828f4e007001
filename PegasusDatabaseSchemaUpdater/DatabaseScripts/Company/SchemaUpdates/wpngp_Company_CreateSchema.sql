-- Creation of table [wpngp] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '4SJIIxcpHD8+SUEYVp2yj403NMw' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wpngp]') IS NULL
    CREATE TABLE [wpngp] (
        [id] int NOT NULL,
        [wpg_code] nvarchar(max) NULL DEFAULT '',
        [wpg_desc] nvarchar(max) NULL DEFAULT '',
        [wpg_freq] nvarchar(max) NULL DEFAULT '',
        [wpg_memo] nvarchar(max) NULL DEFAULT '',
        [wpg_prvdr] decimal(18,2) NOT NULL DEFAULT 0,
        [wpg_schcd] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_wpngp] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wpngp'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wpngp', @version, GETDATE())
END
SELECT 'Created table wpngp'
