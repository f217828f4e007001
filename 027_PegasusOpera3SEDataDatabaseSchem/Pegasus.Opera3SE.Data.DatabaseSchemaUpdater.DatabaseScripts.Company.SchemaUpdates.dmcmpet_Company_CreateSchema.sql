-- Creation of table [dmcmpet] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'caSmOsma6GxI+NEvg6Dw9A2xK1Y' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmcmpet]') IS NULL
    CREATE TABLE [dmcmpet] (
        [compid] int NOT NULL DEFAULT 0,
        [contid] int NOT NULL DEFAULT 0,
        [competid] varchar(max) NULL DEFAULT '',
        [pstk] varchar(max) NULL DEFAULT '',
        [thierpstk] varchar(max) NULL DEFAULT '',
        [thierdesc] varchar(max) NULL DEFAULT '',
        [reason] varchar(max) NULL DEFAULT '',
        [annqty] numeric(20,6) NOT NULL DEFAULT 0,
        [priceper] numeric(20,6) NOT NULL DEFAULT 0,
        [date] datetime NULL,
        [nxtorddue] datetime NULL,
        [calldate] datetime NULL,
        [notes] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_dmcmpet] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmcmpet'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmcmpet', @version, GETDATE())
END
SELECT 'Created table dmcmpet'
