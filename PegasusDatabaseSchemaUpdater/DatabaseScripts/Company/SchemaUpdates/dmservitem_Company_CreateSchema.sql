-- Creation of table [dmservitem] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'wnCWo7odbVBmDUdcg6Bb6ppPxYw' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmservitem]') IS NULL
    CREATE TABLE [dmservitem] (
        [id] int NOT NULL,
        [servitemid] int NOT NULL DEFAULT 0,
        [servid] int NOT NULL DEFAULT 0,
        [calcvalue] bit NOT NULL DEFAULT 0,
        [eregid] int NOT NULL DEFAULT 0,
        [invdesc] nvarchar(max) NULL DEFAULT '',
        [value] decimal(18,2) NOT NULL DEFAULT 0,
        [prodtype] nvarchar(max) NULL DEFAULT '',
        [comments] nvarchar(max) NULL DEFAULT '',
        [sanalysis] nvarchar(max) NULL DEFAULT '',
        [startdate] datetime NULL,
        [enddate] datetime NULL,
        [fcurr] nvarchar(max) NULL DEFAULT '',
        [fcrate] decimal(17,6) NOT NULL DEFAULT 0,
        [fcdec] decimal(18,2) NOT NULL DEFAULT 0,
        [fcvalue] decimal(18,2) NOT NULL DEFAULT 0,
        [fclvalue] decimal(18,2) NOT NULL DEFAULT 0,
        [qtytosop] bit NOT NULL DEFAULT 0,
        [lvalue] decimal(18,2) NOT NULL DEFAULT 0,
        [ldate] datetime NULL,
        [lpriceid] int NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dmservitem] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmservitem'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmservitem', @version, GETDATE())
END
SELECT 'Created table dmservitem'
