-- Creation of table [dmrsset] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'eN1trytEHGUlrqGI3fOJ0ppbCi4' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmrsset]') IS NULL
    CREATE TABLE [dmrsset] (
        [id] int NOT NULL,
        [userid] nvarchar(max) NULL DEFAULT '',
        [rstimetype] decimal(18,2) NOT NULL DEFAULT 0,
        [rscalltype] nvarchar(max) NULL DEFAULT '',
        [rsteam] nvarchar(max) NULL DEFAULT '',
        [rsgender] nvarchar(max) NULL DEFAULT '',
        [rsouthours] bit NOT NULL DEFAULT 0,
        [rsnoneng] bit NOT NULL DEFAULT 0,
        [rsshowfull] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dmrsset] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmrsset'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmrsset', @version, GETDATE())
END
SELECT 'Created table dmrsset'
