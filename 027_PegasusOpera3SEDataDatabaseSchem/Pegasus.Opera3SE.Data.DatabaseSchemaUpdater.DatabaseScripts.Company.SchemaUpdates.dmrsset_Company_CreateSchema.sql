-- Creation of table [dmrsset] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'THrqlonvl1tADzj/TxUe6kBV4Ws' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmrsset]') IS NULL
    CREATE TABLE [dmrsset] (
        [userid] varchar(max) NULL DEFAULT '',
        [rstimetype] numeric(20,6) NOT NULL DEFAULT 0,
        [rscalltype] varchar(max) NULL DEFAULT '',
        [rsteam] varchar(max) NULL DEFAULT '',
        [rsgender] varchar(max) NULL DEFAULT '',
        [rsouthours] bit NOT NULL DEFAULT 0,
        [rsnoneng] bit NOT NULL DEFAULT 0,
        [rsshowfull] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_dmrsset] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmrsset'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmrsset', @version, GETDATE())
END
SELECT 'Created table dmrsset'
