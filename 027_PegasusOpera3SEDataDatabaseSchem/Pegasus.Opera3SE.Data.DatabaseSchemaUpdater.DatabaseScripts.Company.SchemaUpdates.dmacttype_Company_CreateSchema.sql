-- Creation of table [dmacttype] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'e+rI0GIiotIqG7ROyNv+YSLH8hA' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmacttype]') IS NULL
    CREATE TABLE [dmacttype] (
        [code] varchar(max) NULL DEFAULT '',
        [descript] varchar(max) NULL DEFAULT '',
        [schdopt] numeric(20,6) NOT NULL DEFAULT 0,
        [activcolor] numeric(20,6) NOT NULL DEFAULT 0,
        [priority] varchar(max) NULL DEFAULT '',
        [duration] numeric(20,6) NOT NULL DEFAULT 0,
        [location] varchar(max) NULL DEFAULT '',
        [cost] numeric(20,6) NOT NULL DEFAULT 0,
        [costopt] numeric(20,6) NOT NULL DEFAULT 0,
        [costover] bit NOT NULL DEFAULT 0,
        [chargeopt] numeric(20,6) NOT NULL DEFAULT 0,
        [charge] numeric(20,6) NOT NULL DEFAULT 0,
        [uplift] numeric(20,6) NOT NULL DEFAULT 0,
        [callout] bit NOT NULL DEFAULT 0,
        [defownerid] int NOT NULL DEFAULT 0,
        [stockin] bit NOT NULL DEFAULT 0,
        [stockout] bit NOT NULL DEFAULT 0,
        [sanalysis] varchar(max) NULL DEFAULT '',
        [autoemail] bit NOT NULL DEFAULT 0,
        [showhist] bit NOT NULL DEFAULT 0,
        [schedrecur] bit NOT NULL DEFAULT 0,
        [linactive] bit NOT NULL DEFAULT 0,
        [wtime] bit NOT NULL DEFAULT 0,
        [wpart] bit NOT NULL DEFAULT 0,
        [wexp] bit NOT NULL DEFAULT 0,
        [wreq] bit NOT NULL DEFAULT 0,
        [chargeover] bit NOT NULL DEFAULT 0,
        [panalysis] varchar(max) NULL DEFAULT '',
        [wcons] bit NOT NULL DEFAULT 0,
        [cinactive] varchar(max) NULL DEFAULT '',
        [lcosting] bit NOT NULL DEFAULT 0,
        [stocktosop] bit NOT NULL DEFAULT 0,
        [minmins] numeric(20,6) NOT NULL DEFAULT 0,
        [roundmins] numeric(20,6) NOT NULL DEFAULT 0,
        [applydisc] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_dmacttype] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmacttype'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmacttype', @version, GETDATE())
END
SELECT 'Created table dmacttype'
