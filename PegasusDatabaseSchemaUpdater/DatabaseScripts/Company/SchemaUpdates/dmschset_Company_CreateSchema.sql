-- Creation of table [dmschset] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'dzrEopib7x3QozPOyts/6ewwom8' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmschset]') IS NULL
    CREATE TABLE [dmschset] (
        [id] int NOT NULL,
        [userid] nvarchar(max) NULL DEFAULT '',
        [sarea] nvarchar(max) NULL DEFAULT '',
        [steam] nvarchar(max) NULL DEFAULT '',
        [southours] bit NOT NULL DEFAULT 0,
        [jarea] nvarchar(max) NULL DEFAULT '',
        [jraise] bit NOT NULL DEFAULT 0,
        [jallocate] bit NOT NULL DEFAULT 0,
        [jplan] bit NOT NULL DEFAULT 0,
        [jwork] bit NOT NULL DEFAULT 0,
        [jtravel] bit NOT NULL DEFAULT 0,
        [jcomplete] bit NOT NULL DEFAULT 0,
        [jhd] bit NOT NULL DEFAULT 0,
        [jin] bit NOT NULL DEFAULT 0,
        [jcr] bit NOT NULL DEFAULT 0,
        [jpm] bit NOT NULL DEFAULT 0,
        [jonhold] nvarchar(max) NULL DEFAULT '',
        [jreseller] nvarchar(max) NULL DEFAULT '',
        [jpriorty] nvarchar(max) NULL DEFAULT '',
        [joutcome] nvarchar(max) NULL DEFAULT '',
        [jowner] int NOT NULL DEFAULT 0,
        [jcalltype] nvarchar(max) NULL DEFAULT '',
        [jcompany] nvarchar(max) NULL DEFAULT '',
        [refreshint] decimal(18,2) NOT NULL DEFAULT 0,
        [usersched] bit NOT NULL DEFAULT 0,
        [numdays] decimal(18,2) NOT NULL DEFAULT 0,
        [expandsize] decimal(18,2) NOT NULL DEFAULT 0,
        [scplan] decimal(18,2) NOT NULL DEFAULT 0,
        [scunplan] decimal(18,2) NOT NULL DEFAULT 0,
        [sdplan] nvarchar(max) NULL DEFAULT '',
        [sdunplan] nvarchar(max) NULL DEFAULT '',
        [jcompcat] nvarchar(max) NULL DEFAULT '',
        [autorefrsh] bit NOT NULL DEFAULT 0,
        [sbankhols] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dmschset] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmschset'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmschset', @version, GETDATE())
END
SELECT 'Created table dmschset'
