-- Creation of table [clndcg] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'P+NBZGVuQGp+N2MIG6A8qoi0oNA' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[clndcg]') IS NULL
    CREATE TABLE [clndcg] (
        [clg_code] varchar(max) NULL DEFAULT '',
        [clg_desc] varchar(max) NULL DEFAULT '',
        [clg_memo] varchar(max) NULL DEFAULT '',
        [clg_lcin] varchar(max) NULL DEFAULT '',
        [clg_lcout] varchar(max) NULL DEFAULT '',
        [clg_lcst] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_clndcg] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'clndcg'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('clndcg', @version, GETDATE())
END
SELECT 'Created table clndcg'
