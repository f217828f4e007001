-- Creation of table [wsspt] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'XxnvBJABHJ6GQaa5GbXHLcb7wuI' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wsspt]') IS NULL
    CREATE TABLE [wsspt] (
        [id] int NOT NULL,
        [ws_number] decimal(18,2) NOT NULL DEFAULT 0,
        [ws_ssprt] decimal(18,2) NOT NULL DEFAULT 0,
        [ws_ssprg] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_wsspt] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wsspt'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wsspt', @version, GETDATE())
END
SELECT 'Created table wsspt'
