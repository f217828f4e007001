-- Creation of table [zwximtss] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'HjyYxnQI7ZqMx2lS0E29YsIVkNE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zwximtss]') IS NULL
    CREATE TABLE [zwximtss] (
        [id] int NOT NULL,
        [zo_sectid] decimal(18,2) NOT NULL DEFAULT 0,
        [zo_appman] nvarchar(max) NULL DEFAULT '',
        [zo_appdte] datetime NULL,
        [zo_comment] nvarchar(max) NULL DEFAULT '',
        [zo_imtseid] int NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_zwximtss_zwximtse_pegasuswebxchangetimesheetemployeedetail_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_zwximtss] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zwximtss'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zwximtss', @version, GETDATE())
END
SELECT 'Created table zwximtss'
