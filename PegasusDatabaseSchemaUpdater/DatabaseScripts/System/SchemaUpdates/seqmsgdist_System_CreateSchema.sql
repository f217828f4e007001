-- Creation of table [seqmsgdist] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'NlJVJZyalR5y7KvKhELbv4Rija8' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[seqmsgdist]') IS NULL
    CREATE TABLE [seqmsgdist] (
        [id] int NOT NULL,
        [md_usrgrp] nvarchar(max) NULL DEFAULT '',
        [md_msgid] nvarchar(max) NULL DEFAULT '',
        [md_rectype] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_seqmsgdist] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'seqmsgdist'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('seqmsgdist', @version, GETDATE())
END
SELECT 'Created table seqmsgdist'
