-- Creation of table [adderpt] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '3ZLVKy3CvcVG8nxAGD8dLlV5880' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[adderpt]') IS NULL
    CREATE TABLE [adderpt] (
        [id] int NOT NULL,
        [er_reptid] nvarchar(max) NULL DEFAULT '',
        [er_modules] nvarchar(max) NULL DEFAULT '',
        [er_recpnt] nvarchar(max) NULL DEFAULT '',
        [er_subject] nvarchar(max) NULL DEFAULT '',
        [er_body] nvarchar(max) NULL DEFAULT '',
        [er_attname] nvarchar(max) NULL DEFAULT '',
        [er_verdgts] decimal(18,2) NOT NULL DEFAULT 0,
        [er_reptnam] nvarchar(max) NULL DEFAULT '',
        [maintag] nvarchar(max) NULL DEFAULT '',
        [verno] nvarchar(max) NULL DEFAULT '',
        [product] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_adderpt] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'adderpt'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('adderpt', @version, GETDATE())
END
SELECT 'Created table adderpt'
