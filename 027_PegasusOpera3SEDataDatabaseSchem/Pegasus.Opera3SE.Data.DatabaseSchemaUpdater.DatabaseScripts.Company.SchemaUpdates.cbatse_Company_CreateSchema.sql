-- Creation of table [cbatse] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '3KsTN5ZFaf16n+H8atCHKv86vdQ' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[cbatse]') IS NULL
    CREATE TABLE [cbatse] (
        [ca_cnref] varchar(max) NULL DEFAULT '',
        [ca_cubref] varchar(max) NULL DEFAULT '',
        [ca_cusref] varchar(max) NULL DEFAULT '',
        [ca_cwref] varchar(max) NULL DEFAULT '',
        [ca_loc] varchar(max) NULL DEFAULT '',
        [ca_relsed] bit NOT NULL DEFAULT 0,
        [ca_slotno] varchar(max) NULL DEFAULT '',
        [ca_suppsn] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [id] int NOT NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_cbatse] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'cbatse'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('cbatse', @version, GETDATE())
END
SELECT 'Created table cbatse'
