-- Creation of table [wcontacts] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'WmwP95HslrZCspMRaTfxJ1Frduk' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wcontacts]') IS NULL
    CREATE TABLE [wcontacts] (
        [wcn_ref] varchar(max) NULL DEFAULT '',
        [wcn_empay] bit NOT NULL DEFAULT 0,
        [wcn_ework] varchar(max) NULL DEFAULT '',
        [wcn_ehome] varchar(max) NULL DEFAULT '',
        [wcn_pswrd] varchar(max) NULL DEFAULT '',
        [wcn_wrkpay] bit NOT NULL DEFAULT 0,
        [wcn_hmepay] bit NOT NULL DEFAULT 0,
        [wcn_wrkpwd] bit NOT NULL DEFAULT 0,
        [wcn_hmepwd] bit NOT NULL DEFAULT 0,
        [wcn_cnfdte] datetime NULL,
        [pwxid] varchar(max) NULL DEFAULT '',
        [wcn_pencom] bit NOT NULL DEFAULT 0,
        [wcn_wrkpen] bit NOT NULL DEFAULT 0,
        [wcn_hmepen] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_wcontacts] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wcontacts'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wcontacts', @version, GETDATE())
END
SELECT 'Created table wcontacts'
