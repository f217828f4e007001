-- Creation of table [addefld] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '07ETAQnLbrIvaT7IKB2Xv54fRKc' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[addefld]') IS NULL
    CREATE TABLE [addefld] (
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [ef_defexpr] varchar(max) NULL DEFAULT '',
        [ef_fldname] varchar(max) NULL DEFAULT '',
        [ef_fldno] int NOT NULL DEFAULT 0,
        [ef_fldtext] varchar(max) NULL DEFAULT '',
        [ef_group] varchar(max) NULL DEFAULT '',
        [id] int NOT NULL,
        [maintag] varchar(max) NULL DEFAULT '',
        [product] varchar(max) NULL DEFAULT '',
        [state] smallint NOT NULL DEFAULT 0,
        [verno] varchar(max) NULL DEFAULT '',
        CONSTRAINT [PK_addefld] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'addefld'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('addefld', @version, GETDATE())
END
SELECT 'Created table addefld'
