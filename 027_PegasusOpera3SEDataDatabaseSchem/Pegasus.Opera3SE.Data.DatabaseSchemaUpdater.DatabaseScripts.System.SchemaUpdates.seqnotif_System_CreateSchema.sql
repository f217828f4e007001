-- Creation of table [seqnotif] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'p1suUEhooWXs7FsdHrcE/mUCySc' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[seqnotif]') IS NULL
    CREATE TABLE [seqnotif] (
        [mh_id] varchar(max) NULL DEFAULT '',
        [mh_sysid] varchar(max) NULL DEFAULT '',
        [mh_coid] varchar(max) NULL DEFAULT '',
        [mh_active] bit NOT NULL DEFAULT 0,
        [mh_stdate] datetime NULL,
        [mh_sttime] varchar(max) NULL DEFAULT '',
        [mh_title] varchar(max) NULL DEFAULT '',
        [mh_mess] varchar(max) NULL DEFAULT '',
        [mh_shutd] bit NOT NULL DEFAULT 0,
        [mh_repeat] numeric(20,6) NOT NULL DEFAULT 0,
        [mh_recur] numeric(20,6) NOT NULL DEFAULT 0,
        [mh_lockout] numeric(20,6) NOT NULL DEFAULT 0,
        [mh_days] varchar(max) NULL DEFAULT '',
        [mh_shunit] varchar(max) NULL DEFAULT '',
        [mh_shtime] numeric(20,6) NOT NULL DEFAULT 0,
        [mh_lupdate] datetime NULL,
        [mh_luptime] varchar(max) NULL DEFAULT '',
        [mh_creator] varchar(max) NULL DEFAULT '',
        [mh_lckunit] varchar(max) NULL DEFAULT '',
        [mh_kill] bit NOT NULL DEFAULT 0,
        [mh_origin] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_seqnotif] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'seqnotif'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('seqnotif', @version, GETDATE())
END
SELECT 'Created table seqnotif'
