-- Creation of table [audlog] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '2KjQ7rbM7W6/SRjHdaCUNMN+7uA' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[audlog]') IS NULL
    CREATE TABLE [audlog] (
        [id] int NOT NULL,
        [al_type] nvarchar(max) NULL DEFAULT '',
        [al_module] nvarchar(max) NULL DEFAULT '',
        [al_process] nvarchar(max) NULL DEFAULT '',
        [al_user] nvarchar(max) NULL DEFAULT '',
        [al_date] datetime NULL,
        [al_time] nvarchar(max) NULL DEFAULT '',
        [al_table] nvarchar(max) NULL DEFAULT '',
        [al_field] nvarchar(max) NULL DEFAULT '',
        [al_key1] nvarchar(max) NULL DEFAULT '',
        [al_key2] nvarchar(max) NULL DEFAULT '',
        [al_oldval] nvarchar(max) NULL DEFAULT '',
        [al_newval] nvarchar(max) NULL DEFAULT '',
        [al_recno] decimal(18,2) NOT NULL DEFAULT 0,
        [al_version] nvarchar(max) NULL DEFAULT '',
        [al_dttime] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_audlog] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'audlog'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('audlog', @version, GETDATE())
END
SELECT 'Created table audlog'
