-- Creation of table [adderpt] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '3ZLVKy3CvcVG8nxAGD8dLlV5880' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[adderpt]') IS NULL
    CREATE TABLE [adderpt] (
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [er_attname] varchar(max) NULL DEFAULT '',
        [er_body] varchar(max) NULL DEFAULT '',
        [er_modules] varchar(max) NULL DEFAULT '',
        [er_recpnt] varchar(max) NULL DEFAULT '',
        [er_reptid] varchar(max) NULL DEFAULT '',
        [er_reptnam] varchar(max) NULL DEFAULT '',
        [er_subject] varchar(max) NULL DEFAULT '',
        [er_verdgts] int NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        [maintag] varchar(max) NULL DEFAULT '',
        [product] varchar(max) NULL DEFAULT '',
        [state] smallint NOT NULL DEFAULT 0,
        [verno] varchar(max) NULL DEFAULT '',
        CONSTRAINT [PK_adderpt] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'adderpt'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('adderpt', @version, GETDATE())
END
SELECT 'Created table adderpt'
