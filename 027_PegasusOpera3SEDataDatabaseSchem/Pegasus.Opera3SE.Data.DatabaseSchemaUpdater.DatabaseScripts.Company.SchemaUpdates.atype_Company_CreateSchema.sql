-- Creation of table [atype] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '1Y7NCwqy034Dxj/Uo90nDj8QGd4' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[atype]') IS NULL
    CREATE TABLE [atype] (
        [ay_cbtype] varchar(max) NULL DEFAULT '',
        [ay_desc] varchar(max) NULL DEFAULT '',
        [ay_type] varchar(max) NULL DEFAULT '',
        [ay_banklst] bit NOT NULL DEFAULT 0,
        [ay_crdtcrd] bit NOT NULL DEFAULT 0,
        [ay_batched] bit NOT NULL DEFAULT 0,
        [ay_entry] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_atype] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'atype'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('atype', @version, GETDATE())
END
SELECT 'Created table atype'
