-- Creation of table [wctrl] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'qBDQvZVvKnGp5Yl5Uc0n6wwjnrc' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wctrl]') IS NULL
    CREATE TABLE [wctrl] (
        [id] int NOT NULL,
        [wu_calc] bit NOT NULL DEFAULT 0,
        [wu_bacs] decimal(18,2) NOT NULL DEFAULT 0,
        [wu_bobs] decimal(18,2) NOT NULL DEFAULT 0,
        [wu_nominal] decimal(18,2) NOT NULL DEFAULT 0,
        [wu_group] nvarchar(max) NULL DEFAULT '',
        [wu_cbtrans] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_wctrl] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wctrl'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wctrl', @version, GETDATE())
END
SELECT 'Created table wctrl'
