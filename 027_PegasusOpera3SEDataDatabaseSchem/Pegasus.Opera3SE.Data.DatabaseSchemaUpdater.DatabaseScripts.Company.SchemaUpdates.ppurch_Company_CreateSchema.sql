-- Creation of table [ppurch] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '8Jd7jcyn47HIBTvQMMUuOnXTzC8' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ppurch]') IS NULL
    CREATE TABLE [ppurch] (
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [id] int NOT NULL,
        [pp_acode] varchar(max) NULL DEFAULT '',
        [pp_adesc] varchar(max) NULL DEFAULT '',
        [pp_nominal] varchar(max) NULL DEFAULT '',
        [pp_qtyind] varchar(max) NULL DEFAULT '',
        [pp_vatcode] varchar(max) NULL DEFAULT '',
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_ppurch] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ppurch'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ppurch', @version, GETDATE())
END
SELECT 'Created table ppurch'
