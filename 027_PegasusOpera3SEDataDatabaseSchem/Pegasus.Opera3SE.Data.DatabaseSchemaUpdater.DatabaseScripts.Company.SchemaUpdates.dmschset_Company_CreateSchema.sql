-- Creation of table [dmschset] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'X105j2ZGQibnzSg/zcIf4wk/lpI' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmschset]') IS NULL
    CREATE TABLE [dmschset] (
        [userid] varchar(max) NULL DEFAULT '',
        [sarea] varchar(max) NULL DEFAULT '',
        [steam] varchar(max) NULL DEFAULT '',
        [southours] bit NOT NULL DEFAULT 0,
        [jarea] varchar(max) NULL DEFAULT '',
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
        [jonhold] varchar(max) NULL DEFAULT '',
        [jreseller] varchar(max) NULL DEFAULT '',
        [jpriorty] varchar(max) NULL DEFAULT '',
        [joutcome] varchar(max) NULL DEFAULT '',
        [jowner] int NOT NULL DEFAULT 0,
        [jcalltype] varchar(max) NULL DEFAULT '',
        [jcompany] varchar(max) NULL DEFAULT '',
        [refreshint] numeric(20,6) NOT NULL DEFAULT 0,
        [usersched] bit NOT NULL DEFAULT 0,
        [numdays] numeric(20,6) NOT NULL DEFAULT 0,
        [expandsize] numeric(20,6) NOT NULL DEFAULT 0,
        [scplan] numeric(20,6) NOT NULL DEFAULT 0,
        [scunplan] numeric(20,6) NOT NULL DEFAULT 0,
        [sdplan] varchar(max) NULL DEFAULT '',
        [sdunplan] varchar(max) NULL DEFAULT '',
        [jcompcat] varchar(max) NULL DEFAULT '',
        [autorefrsh] bit NOT NULL DEFAULT 0,
        [sbankhols] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_dmschset] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmschset'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmschset', @version, GETDATE())
END
SELECT 'Created table dmschset'
