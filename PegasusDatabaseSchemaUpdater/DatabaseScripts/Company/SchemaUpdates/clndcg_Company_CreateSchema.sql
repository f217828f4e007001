-- Creation of table [clndcg] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'WvQmavtkCAxkIqhE3t6UWR1tL8w' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[clndcg]') IS NULL
    CREATE TABLE [clndcg] (
        [id] int NOT NULL,
        [clg_code] nvarchar(max) NULL DEFAULT '',
        [clg_desc] nvarchar(max) NULL DEFAULT '',
        [clg_memo] nvarchar(max) NULL DEFAULT '',
        [clg_lcin] nvarchar(max) NULL DEFAULT '',
        [clg_lcout] nvarchar(max) NULL DEFAULT '',
        [clg_lcst] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_clndcg] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'clndcg'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('clndcg', @version, GETDATE())
END
SELECT 'Created table clndcg'
