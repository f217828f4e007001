-- Creation of table [seqlock] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'p6ey4MFIEnEwdqLX7WL2zFxJxq4' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[seqlock]') IS NULL
    CREATE TABLE [seqlock] (
        [id] int NOT NULL,
        [lk_userid] nvarchar(max) NULL DEFAULT '',
        [lk_code] nvarchar(max) NULL DEFAULT '',
        [lk_process] nvarchar(max) NULL DEFAULT '',
        [lk_co] nvarchar(max) NULL DEFAULT '',
        [lk_crash] bit NOT NULL DEFAULT 0,
        [lk_tidy] nvarchar(max) NULL DEFAULT '',
        [lk_sessionid] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_seqlock] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'seqlock'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('seqlock', @version, GETDATE())
END
SELECT 'Created table seqlock'
