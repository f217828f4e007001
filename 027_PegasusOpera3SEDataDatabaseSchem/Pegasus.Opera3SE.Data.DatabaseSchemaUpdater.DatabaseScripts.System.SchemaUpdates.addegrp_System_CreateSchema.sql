-- Creation of table [addegrp] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '9xTs5nNEdfHZVeaaqEPdd3w+eBE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[addegrp]') IS NULL
    CREATE TABLE [addegrp] (
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [eg_group] varchar(max) NULL DEFAULT '',
        [eg_grptext] varchar(max) NULL DEFAULT '',
        [eg_modules] varchar(max) NULL DEFAULT '',
        [eg_order] int NOT NULL DEFAULT 0,
        [eg_reptid] varchar(max) NULL DEFAULT '',
        [id] int NOT NULL,
        [maintag] varchar(max) NULL DEFAULT '',
        [product] varchar(max) NULL DEFAULT '',
        [state] smallint NOT NULL DEFAULT 0,
        [verno] varchar(max) NULL DEFAULT '',
        CONSTRAINT [PK_addegrp] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'addegrp'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('addegrp', @version, GETDATE())
END
SELECT 'Created table addegrp'
