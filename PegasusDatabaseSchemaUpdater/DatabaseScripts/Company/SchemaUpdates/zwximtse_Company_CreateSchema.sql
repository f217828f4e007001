-- Creation of table [zwximtse] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'ttqTfBseeup3EHarPZsMWCpvgDw' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zwximtse]') IS NULL
    CREATE TABLE [zwximtse] (
        [id] int NOT NULL,
        [ze_batchid] int NOT NULL DEFAULT 0,
        [ze_eepwxid] nvarchar(max) NULL DEFAULT '',
        [ze_fmdate] datetime NULL,
        [ze_todate] datetime NULL,
        [ze_hours] decimal(18,2) NOT NULL DEFAULT 0,
        [ze_comment] nvarchar(max) NULL DEFAULT '',
        [ze_status] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_zwximtse_zwximb_systempwxbatchheader_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_zwximtse] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zwximtse'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zwximtse', @version, GETDATE())
END
SELECT 'Created table zwximtse'
