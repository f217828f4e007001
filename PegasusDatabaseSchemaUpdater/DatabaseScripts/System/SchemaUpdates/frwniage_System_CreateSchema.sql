-- Creation of table [frwniage] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'Q6OGhoeXj7dh2IzWkPn0AqCi/Dg' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[frwniage]') IS NULL
    CREATE TABLE [frwniage] (
        [id] int NOT NULL,
        [wni_year] decimal(18,2) NOT NULL DEFAULT 0,
        [wni_dtfr] datetime NULL,
        [wni_agefr] decimal(18,2) NOT NULL DEFAULT 0,
        [wni_ageto] decimal(18,2) NOT NULL DEFAULT 0,
        [wni_rate] decimal(18,2) NOT NULL DEFAULT 0,
        [wni_lettrs] nvarchar(max) NULL DEFAULT '',
        [wni_mapex] nvarchar(max) NULL DEFAULT '',
        [wni_type] decimal(18,2) NOT NULL DEFAULT 0,
        [wni_freep] bit NOT NULL DEFAULT 0,
        [wni_izenr] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_frwniage] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'frwniage'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('frwniage', @version, GETDATE())
END
SELECT 'Created table frwniage'
