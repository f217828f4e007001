-- Creation of table [wp32py] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '/rGZbSnO90FhZT75pk3zscKWbII' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wp32py]') IS NULL
    CREATE TABLE [wp32py] (
        [id] int NOT NULL,
        [wpy_comp] nvarchar(max) NULL DEFAULT '',
        [wpy_year] nvarchar(max) NULL DEFAULT '',
        [wpy_week] decimal(18,2) NOT NULL DEFAULT 0,
        [wpy_frmonth] decimal(18,2) NOT NULL DEFAULT 0,
        [wpy_dtepd] datetime NULL,
        [wpy_amntpd] decimal(18,2) NOT NULL DEFAULT 0,
        [wpy_ref] nvarchar(max) NULL DEFAULT '',
        [wpy_memo] nvarchar(max) NULL DEFAULT '',
        [wpy_nettax] decimal(18,2) NOT NULL DEFAULT 0,
        [wpy_netnic] decimal(18,2) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [wpy_tomonth] decimal(18,2) NOT NULL DEFAULT 0,
        [wpy_eaamnt] decimal(18,2) NOT NULL DEFAULT 0,
        [wpy_lvdue] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_wp32py] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wp32py'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wp32py', @version, GETDATE())
END
SELECT 'Created table wp32py'
