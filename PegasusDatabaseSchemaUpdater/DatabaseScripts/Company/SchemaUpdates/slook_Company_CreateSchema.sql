-- Creation of table [slook] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '4iLU4WnvWz3kGy8wnlpP7IWsPXA' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[slook]') IS NULL
    CREATE TABLE [slook] (
        [id] int NOT NULL,
        [lk_type] nvarchar(max) NULL DEFAULT '',
        [lk_code] nvarchar(max) NULL DEFAULT '',
        [lk_desc] nvarchar(max) NULL DEFAULT '',
        [lk_resv] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_slook] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'slook'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('slook', @version, GETDATE())
END
SELECT 'Created table slook'
