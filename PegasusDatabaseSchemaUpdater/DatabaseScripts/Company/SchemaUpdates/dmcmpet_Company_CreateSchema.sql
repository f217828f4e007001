-- Creation of table [dmcmpet] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'qYR9JTFMxrP54vDNq96ZrSFPO9w' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmcmpet]') IS NULL
    CREATE TABLE [dmcmpet] (
        [id] int NOT NULL,
        [compid] int NOT NULL DEFAULT 0,
        [contid] int NOT NULL DEFAULT 0,
        [competid] nvarchar(max) NULL DEFAULT '',
        [pstk] nvarchar(max) NULL DEFAULT '',
        [thierpstk] nvarchar(max) NULL DEFAULT '',
        [thierdesc] nvarchar(max) NULL DEFAULT '',
        [reason] nvarchar(max) NULL DEFAULT '',
        [annqty] decimal(18,2) NOT NULL DEFAULT 0,
        [priceper] decimal(16,4) NOT NULL DEFAULT 0,
        [date] datetime NULL,
        [nxtorddue] datetime NULL,
        [calldate] datetime NULL,
        [notes] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dmcmpet] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmcmpet'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmcmpet', @version, GETDATE())
END
SELECT 'Created table dmcmpet'
