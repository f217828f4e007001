-- Creation of table [njmemo] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'FQQSja1tPNZk3/np6ovL4TcVqdM' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[njmemo]') IS NULL
    CREATE TABLE [njmemo] (
        [id] int NOT NULL,
        [nj_journal] decimal(18,2) NOT NULL DEFAULT 0,
        [nj_memo] nvarchar(max) NULL DEFAULT '',
        [nj_image] nvarchar(max) NULL DEFAULT '',
        [nj_txtrep] nvarchar(max) NULL DEFAULT '',
        [nj_binrep] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_njmemo] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'njmemo'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('njmemo', @version, GETDATE())
END
SELECT 'Created table njmemo'
