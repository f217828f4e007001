-- Creation of table [atype] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'vpW2JNv7lNBByXDjaLAaf73PWew' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[atype]') IS NULL
    CREATE TABLE [atype] (
        [id] int NOT NULL,
        [ay_cbtype] nvarchar(max) NULL DEFAULT '',
        [ay_desc] nvarchar(max) NULL DEFAULT '',
        [ay_type] nvarchar(max) NULL DEFAULT '',
        [ay_banklst] bit NOT NULL DEFAULT 0,
        [ay_crdtcrd] bit NOT NULL DEFAULT 0,
        [ay_batched] bit NOT NULL DEFAULT 0,
        [ay_entry] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_atype] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'atype'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('atype', @version, GETDATE())
END
SELECT 'Created table atype'
