-- Creation of table [dmdocket] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'ysSCy2FGikF62odWQOTnl0QVY2o' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmdocket]') IS NULL
    CREATE TABLE [dmdocket] (
        [id] int NOT NULL,
        [docketid] int NOT NULL DEFAULT 0,
        [docketdesc] nvarchar(max) NULL DEFAULT '',
        [docketdate] datetime NULL,
        [contid] int NOT NULL DEFAULT 0,
        [createdid] int NOT NULL DEFAULT 0,
        [engineerid] int NOT NULL DEFAULT 0,
        [createdon] datetime NULL,
        [docketno] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dmdocket] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmdocket'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmdocket', @version, GETDATE())
END
SELECT 'Created table dmdocket'
