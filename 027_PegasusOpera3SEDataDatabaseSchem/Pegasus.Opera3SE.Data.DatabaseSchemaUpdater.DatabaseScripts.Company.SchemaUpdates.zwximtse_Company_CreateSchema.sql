-- Creation of table [zwximtse] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'wOFvfrxtw2z4h3kM6q5jy54Uv6s' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zwximtse]') IS NULL
    CREATE TABLE [zwximtse] (
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [id] int NOT NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [ze_batchid] int NOT NULL DEFAULT 0,
        [ze_comment] varchar(max) NULL DEFAULT '',
        [ze_eepwxid] varchar(max) NULL DEFAULT '',
        [ze_fmdate] datetime NULL,
        [ze_hours] float NOT NULL DEFAULT 0,
        [ze_todate] datetime NULL,
        [ze_status] varchar(max) NULL DEFAULT '',
        CONSTRAINT [PK_zwximtse] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zwximtse'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zwximtse', @version, GETDATE())
END
SELECT 'Created table zwximtse'
