-- Creation of table [seqnavgrps] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'e911+I+VVbZu4Eh4rP/X7g0d7u8' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[seqnavgrps]') IS NULL
    CREATE TABLE [seqnavgrps] (
        [commandid] varchar(max) NULL DEFAULT '',
        [order] numeric(20,6) NOT NULL DEFAULT 0,
        [user] varchar(max) NULL DEFAULT '',
        [sysid] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_seqnavgrps] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'seqnavgrps'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('seqnavgrps', @version, GETDATE())
END
SELECT 'Created table seqnavgrps'
