-- Creation of table [vcomm] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'zvre6wUAgSNUvIK0liSv58Upajk' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[vcomm]') IS NULL
    CREATE TABLE [vcomm] (
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [id] int NOT NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [vc_2ndqty] varchar(max) NULL DEFAULT '',
        [vc_commod] varchar(max) NULL DEFAULT '',
        [vc_desc] varchar(max) NULL DEFAULT '',
        [vc_key1] varchar(max) NULL DEFAULT '',
        [vc_key2] varchar(max) NULL DEFAULT '',
        [vc_key3] varchar(max) NULL DEFAULT '',
        [vc_key4] varchar(max) NULL DEFAULT '',
        CONSTRAINT [PK_vcomm] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'vcomm'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('vcomm', @version, GETDATE())
END
SELECT 'Created table vcomm'
