-- Creation of table [dmestruc] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'aK5puJWpfqOejZzyeyxtJPG5eG0' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmestruc]') IS NULL
    CREATE TABLE [dmestruc] (
        [estrucid] int NOT NULL DEFAULT 0,
        [eregid] int NOT NULL DEFAULT 0,
        [partcode] varchar(max) NULL DEFAULT '',
        [serialno] varchar(max) NULL DEFAULT '',
        [quantity] numeric(20,6) NOT NULL DEFAULT 0,
        [reference] varchar(max) NULL DEFAULT '',
        [partdesc] varchar(max) NULL DEFAULT '',
        [comments] varchar(max) NULL DEFAULT '',
        [createdon] datetime NULL,
        [createdid] int NOT NULL DEFAULT 0,
        [changedon] datetime NULL,
        [lactive] bit NOT NULL DEFAULT 0,
        [softrev] varchar(max) NULL DEFAULT '',
        [helpid] int NOT NULL DEFAULT 0,
        [docketno] varchar(max) NULL DEFAULT '',
        [effdate] datetime NULL,
        [servcode] varchar(max) NULL DEFAULT '',
        [histtext] varchar(max) NULL DEFAULT '',
        [warrexp] datetime NULL,
        [stockref] varchar(max) NULL DEFAULT '',
        [loperanet] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_dmestruc] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmestruc'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmestruc', @version, GETDATE())
END
SELECT 'Created table dmestruc'
