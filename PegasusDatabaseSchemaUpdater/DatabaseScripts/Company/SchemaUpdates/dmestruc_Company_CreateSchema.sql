-- Creation of table [dmestruc] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'd5jbuCVRUAOUMJPg3kRBcTT1X34' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmestruc]') IS NULL
    CREATE TABLE [dmestruc] (
        [id] int NOT NULL,
        [estrucid] int NOT NULL DEFAULT 0,
        [eregid] int NOT NULL DEFAULT 0,
        [partcode] nvarchar(max) NULL DEFAULT '',
        [serialno] nvarchar(max) NULL DEFAULT '',
        [quantity] decimal(18,2) NOT NULL DEFAULT 0,
        [reference] nvarchar(max) NULL DEFAULT '',
        [partdesc] nvarchar(max) NULL DEFAULT '',
        [comments] nvarchar(max) NULL DEFAULT '',
        [createdon] datetime NULL,
        [createdid] int NOT NULL DEFAULT 0,
        [changedon] datetime NULL,
        [lactive] bit NOT NULL DEFAULT 0,
        [softrev] nvarchar(max) NULL DEFAULT '',
        [helpid] int NOT NULL DEFAULT 0,
        [docketno] nvarchar(max) NULL DEFAULT '',
        [effdate] datetime NULL,
        [servcode] nvarchar(max) NULL DEFAULT '',
        [histtext] nvarchar(max) NULL DEFAULT '',
        [warrexp] datetime NULL,
        [stockref] nvarchar(max) NULL DEFAULT '',
        [loperanet] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dmestruc] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmestruc'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmestruc', @version, GETDATE())
END
SELECT 'Created table dmestruc'
