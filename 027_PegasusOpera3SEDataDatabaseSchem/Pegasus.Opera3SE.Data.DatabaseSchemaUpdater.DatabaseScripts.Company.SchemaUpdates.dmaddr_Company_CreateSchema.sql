-- Creation of table [dmaddr] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '7oo4vkkiiYVIPgMvTUOaZJq9lhw' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmaddr]') IS NULL
    CREATE TABLE [dmaddr] (
        [addrid] int NOT NULL DEFAULT 0,
        [compid] int NOT NULL DEFAULT 0,
        [address1] varchar(max) NULL DEFAULT '',
        [address2] varchar(max) NULL DEFAULT '',
        [address3] varchar(max) NULL DEFAULT '',
        [address4] varchar(max) NULL DEFAULT '',
        [postcode] varchar(max) NULL DEFAULT '',
        [ldelivery] bit NOT NULL DEFAULT 0,
        [dm_region] varchar(max) NULL DEFAULT '',
        [dm_terrtry] varchar(max) NULL DEFAULT '',
        [comp_name] varchar(max) NULL DEFAULT '',
        [comp_no] varchar(max) NULL DEFAULT '',
        [site_name] varchar(max) NULL DEFAULT '',
        [servarea] varchar(max) NULL DEFAULT '',
        [priorty] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_dmaddr] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmaddr'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmaddr', @version, GETDATE())
END
SELECT 'Created table dmaddr'
