-- Creation of table [dmacttype] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'Cus5pGGO9akKpSJTYnespZUmNaE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmacttype]') IS NULL
    CREATE TABLE [dmacttype] (
        [id] int NOT NULL,
        [code] nvarchar(max) NULL DEFAULT '',
        [descript] nvarchar(max) NULL DEFAULT '',
        [schdopt] decimal(18,2) NOT NULL DEFAULT 0,
        [activcolor] decimal(18,2) NOT NULL DEFAULT 0,
        [priority] nvarchar(max) NULL DEFAULT '',
        [duration] decimal(18,2) NOT NULL DEFAULT 0,
        [location] nvarchar(max) NULL DEFAULT '',
        [cost] decimal(16,4) NOT NULL DEFAULT 0,
        [costopt] decimal(18,2) NOT NULL DEFAULT 0,
        [costover] bit NOT NULL DEFAULT 0,
        [chargeopt] decimal(18,2) NOT NULL DEFAULT 0,
        [charge] decimal(16,4) NOT NULL DEFAULT 0,
        [uplift] decimal(18,2) NOT NULL DEFAULT 0,
        [callout] bit NOT NULL DEFAULT 0,
        [defownerid] int NOT NULL DEFAULT 0,
        [stockin] bit NOT NULL DEFAULT 0,
        [stockout] bit NOT NULL DEFAULT 0,
        [sanalysis] nvarchar(max) NULL DEFAULT '',
        [autoemail] bit NOT NULL DEFAULT 0,
        [showhist] bit NOT NULL DEFAULT 0,
        [schedrecur] bit NOT NULL DEFAULT 0,
        [linactive] bit NOT NULL DEFAULT 0,
        [wtime] bit NOT NULL DEFAULT 0,
        [wpart] bit NOT NULL DEFAULT 0,
        [wexp] bit NOT NULL DEFAULT 0,
        [wreq] bit NOT NULL DEFAULT 0,
        [chargeover] bit NOT NULL DEFAULT 0,
        [panalysis] nvarchar(max) NULL DEFAULT '',
        [wcons] bit NOT NULL DEFAULT 0,
        [cinactive] nvarchar(max) NULL DEFAULT '',
        [lcosting] bit NOT NULL DEFAULT 0,
        [stocktosop] bit NOT NULL DEFAULT 0,
        [minmins] decimal(18,2) NOT NULL DEFAULT 0,
        [roundmins] decimal(18,2) NOT NULL DEFAULT 0,
        [applydisc] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dmacttype] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmacttype'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmacttype', @version, GETDATE())
END
SELECT 'Created table dmacttype'
