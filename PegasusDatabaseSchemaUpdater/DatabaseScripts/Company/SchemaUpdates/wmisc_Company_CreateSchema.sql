-- Creation of table [wmisc] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'TEsqdMkkgrr3d5zU0t4Bs6AVkKY' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wmisc]') IS NULL
    CREATE TABLE [wmisc] (
        [id] int NOT NULL,
        [wms_aestdt] datetime NULL,
        [wms_aergdt] datetime NULL,
        [wms_aetxt] nvarchar(max) NULL DEFAULT '',
        [wms_aecred] datetime NULL,
        [wms_aeredt] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_wmisc] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wmisc'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wmisc', @version, GETDATE())
END
SELECT 'Created table wmisc'
