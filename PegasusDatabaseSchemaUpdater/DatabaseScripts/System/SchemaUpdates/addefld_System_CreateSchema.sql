-- Creation of table [addefld] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '07ETAQnLbrIvaT7IKB2Xv54fRKc' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[addefld]') IS NULL
    CREATE TABLE [addefld] (
        [id] int NOT NULL,
        [ef_group] nvarchar(max) NULL DEFAULT '',
        [ef_fldname] nvarchar(max) NULL DEFAULT '',
        [ef_fldtext] nvarchar(max) NULL DEFAULT '',
        [ef_defexpr] nvarchar(max) NULL DEFAULT '',
        [ef_fldno] decimal(18,2) NOT NULL DEFAULT 0,
        [maintag] nvarchar(max) NULL DEFAULT '',
        [verno] nvarchar(max) NULL DEFAULT '',
        [product] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_addefld] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'addefld'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('addefld', @version, GETDATE())
END
SELECT 'Created table addefld'
