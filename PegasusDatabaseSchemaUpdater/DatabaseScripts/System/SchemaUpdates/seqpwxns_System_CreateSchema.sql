-- Creation of table [seqpwxns] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'pM8ts8/PNl1NIVQVDLilmDK1ARY' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[seqpwxns]') IS NULL
    CREATE TABLE [seqpwxns] (
        [id] int NOT NULL,
        [sw_service] nvarchar(max) NULL DEFAULT '',
        [sw_users] nvarchar(max) NULL DEFAULT '',
        [sw_groups] nvarchar(max) NULL DEFAULT '',
        [sw_system] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_seqpwxns] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'seqpwxns'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('seqpwxns', @version, GETDATE())
END
SELECT 'Created table seqpwxns'
