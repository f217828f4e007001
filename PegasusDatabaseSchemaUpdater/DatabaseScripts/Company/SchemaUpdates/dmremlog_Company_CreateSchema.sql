-- Creation of table [dmremlog] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '6kp2NWae34rHS/P5bdjgn/YkVvM' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmremlog]') IS NULL
    CREATE TABLE [dmremlog] (
        [id] int NOT NULL,
        [remlogid] int NOT NULL DEFAULT 0,
        [contid] int NOT NULL DEFAULT 0,
        [userid] nvarchar(max) NULL DEFAULT '',
        [sessionid] nvarchar(max) NULL DEFAULT '',
        [dnloadtime] datetime NULL,
        [uploadtime] datetime NULL,
        [canceltime] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dmremlog] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmremlog'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmremlog', @version, GETDATE())
END
SELECT 'Created table dmremlog'
