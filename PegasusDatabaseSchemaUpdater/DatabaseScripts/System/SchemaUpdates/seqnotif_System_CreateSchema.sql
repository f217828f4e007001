-- Creation of table [seqnotif] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'p1suUEhooWXs7FsdHrcE/mUCySc' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[seqnotif]') IS NULL
    CREATE TABLE [seqnotif] (
        [id] int NOT NULL,
        [mh_id] nvarchar(max) NULL DEFAULT '',
        [mh_sysid] nvarchar(max) NULL DEFAULT '',
        [mh_coid] nvarchar(max) NULL DEFAULT '',
        [mh_active] bit NOT NULL DEFAULT 0,
        [mh_stdate] datetime NULL,
        [mh_sttime] nvarchar(max) NULL DEFAULT '',
        [mh_title] nvarchar(max) NULL DEFAULT '',
        [mh_mess] nvarchar(max) NULL DEFAULT '',
        [mh_shutd] bit NOT NULL DEFAULT 0,
        [mh_repeat] decimal(18,2) NOT NULL DEFAULT 0,
        [mh_recur] decimal(18,2) NOT NULL DEFAULT 0,
        [mh_lockout] decimal(18,2) NOT NULL DEFAULT 0,
        [mh_days] nvarchar(max) NULL DEFAULT '',
        [mh_shunit] nvarchar(max) NULL DEFAULT '',
        [mh_shtime] decimal(18,2) NOT NULL DEFAULT 0,
        [mh_lupdate] datetime NULL,
        [mh_luptime] nvarchar(max) NULL DEFAULT '',
        [mh_creator] nvarchar(max) NULL DEFAULT '',
        [mh_lckunit] nvarchar(max) NULL DEFAULT '',
        [mh_kill] bit NOT NULL DEFAULT 0,
        [mh_origin] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_seqnotif] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'seqnotif'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('seqnotif', @version, GETDATE())
END
SELECT 'Created table seqnotif'
