-- Creation of table [seqerpt] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'ECiRYrOQws/oBi3Qsl0dYamE5ec' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[seqerpt]') IS NULL
    CREATE TABLE [seqerpt] (
        [id] int NOT NULL,
        [er_reptid] nvarchar(max) NULL DEFAULT '',
        [er_modules] nvarchar(max) NULL DEFAULT '',
        [er_recpnt] nvarchar(max) NULL DEFAULT '',
        [er_subject] nvarchar(max) NULL DEFAULT '',
        [er_body] nvarchar(max) NULL DEFAULT '',
        [er_attname] nvarchar(max) NULL DEFAULT '',
        [er_verdgts] decimal(18,2) NOT NULL DEFAULT 0,
        [er_reptnam] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_seqerpt] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'seqerpt'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('seqerpt', @version, GETDATE())
END
SELECT 'Created table seqerpt'
