-- Creation of table [lsheet] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'QBiMxa58C7yD9YAoRiTFsPSX9oM' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[lsheet]') IS NULL
    CREATE TABLE [lsheet] (
        [id] int NOT NULL,
        [lp_ref] nvarchar(max) NULL DEFAULT '',
        [lp_feature] nvarchar(max) NULL DEFAULT '',
        [lp_rdate] datetime NULL,
        [lp_heading] nvarchar(max) NULL DEFAULT '',
        [lp_ordtype] nvarchar(max) NULL DEFAULT '',
        [lp_locrept] nvarchar(max) NULL DEFAULT '',
        [lp_dbasis] nvarchar(max) NULL DEFAULT '',
        [lp_export] nvarchar(max) NULL DEFAULT '',
        [lp_from] decimal(18,2) NOT NULL DEFAULT 0,
        [lp_to] decimal(18,2) NOT NULL DEFAULT 0,
        [lp_memo] nvarchar(max) NULL DEFAULT '',
        [lp_codes] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_lsheet] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'lsheet'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('lsheet', @version, GETDATE())
END
SELECT 'Created table lsheet'
