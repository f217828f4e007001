-- Creation of table [zwximtss] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'D1A64hc3VqJhrmHp56wt4nPqaxk' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zwximtss]') IS NULL
    CREATE TABLE [zwximtss] (
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [id] int NOT NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [zo_appdte] datetime NULL,
        [zo_appman] varchar(max) NULL DEFAULT '',
        [zo_comment] varchar(max) NULL DEFAULT '',
        [zo_imtseid] int NOT NULL DEFAULT 0,
        [zo_sectid] int NOT NULL DEFAULT 0,
        CONSTRAINT [PK_zwximtss] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zwximtss'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zwximtss', @version, GETDATE())
END
SELECT 'Created table zwximtss'
