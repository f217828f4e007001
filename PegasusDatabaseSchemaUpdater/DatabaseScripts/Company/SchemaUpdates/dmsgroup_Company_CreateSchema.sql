-- Creation of table [dmsgroup] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'DjjZAux4vOa/fPDjL1jMarIzjtY' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmsgroup]') IS NULL
    CREATE TABLE [dmsgroup] (
        [id] int NOT NULL,
        [sgroupid] int NOT NULL DEFAULT 0,
        [groupcode] nvarchar(max) NULL DEFAULT '',
        [groupdesc] nvarchar(max) NULL DEFAULT '',
        [groupnotes] nvarchar(max) NULL DEFAULT '',
        [contrdesc] nvarchar(max) NULL DEFAULT '',
        [contradd1] nvarchar(max) NULL DEFAULT '',
        [contradd2] nvarchar(max) NULL DEFAULT '',
        [contradd3] nvarchar(max) NULL DEFAULT '',
        [contradd4] nvarchar(max) NULL DEFAULT '',
        [contrpcode] nvarchar(max) NULL DEFAULT '',
        [contrsite1] nvarchar(max) NULL DEFAULT '',
        [contrsite2] nvarchar(max) NULL DEFAULT '',
        [contid] int NOT NULL DEFAULT 0,
        [ownerid] int NOT NULL DEFAULT 0,
        [createdid] int NOT NULL DEFAULT 0,
        [createdon] datetime NULL,
        [changedon] datetime NULL,
        [servarea] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dmsgroup] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmsgroup'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmsgroup', @version, GETDATE())
END
SELECT 'Created table dmsgroup'
