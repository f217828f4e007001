-- Creation of table [cbatse] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '9qgLplcK25CNsvL79S68HJm/faQ' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[cbatse]') IS NULL
    CREATE TABLE [cbatse] (
        [id] int NOT NULL,
        [ca_cnref] nvarchar(max) NULL DEFAULT '',
        [ca_cubref] nvarchar(max) NULL DEFAULT '',
        [ca_cusref] nvarchar(max) NULL DEFAULT '',
        [ca_cwref] nvarchar(max) NULL DEFAULT '',
        [ca_slotno] nvarchar(max) NULL DEFAULT '',
        [ca_suppsn] nvarchar(max) NULL DEFAULT '',
        [ca_relsed] bit NOT NULL DEFAULT 0,
        [ca_loc] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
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
