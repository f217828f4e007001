-- Creation of table [nproj] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '9BC0LDp+VKRGjhP/TSk7sH4pqpo' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[nproj]') IS NULL
    CREATE TABLE [nproj] (
        [id] int NOT NULL,
        [nr_desc] nvarchar(max) NULL DEFAULT '',
        [nr_project] nvarchar(max) NULL DEFAULT '',
        [nr_crbudg] bit NOT NULL DEFAULT 0,
        [nr_extcode] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_nproj] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'nproj'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('nproj', @version, GETDATE())
END
SELECT 'Created table nproj'
