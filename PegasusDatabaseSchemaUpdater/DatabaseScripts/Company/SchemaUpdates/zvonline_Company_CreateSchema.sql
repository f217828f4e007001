-- Creation of table [zvonline] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'YxlphfjMrc70GQQGU+gUQlnVrlE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zvonline]') IS NULL
    CREATE TABLE [zvonline] (
        [id] int NOT NULL,
        [vo_date] datetime NULL,
        [vo_notes] nvarchar(max) NULL DEFAULT '',
        [vo_comm1] decimal(18,2) NOT NULL DEFAULT 0,
        [vo_comm2] decimal(18,2) NOT NULL DEFAULT 0,
        [vo_comm4] decimal(18,2) NOT NULL DEFAULT 0,
        [vo_comm6] decimal(18,2) NOT NULL DEFAULT 0,
        [vo_comm7] decimal(18,2) NOT NULL DEFAULT 0,
        [vo_comm8] decimal(18,2) NOT NULL DEFAULT 0,
        [vo_comm9] decimal(18,2) NOT NULL DEFAULT 0,
        [vo_subm1] decimal(18,2) NOT NULL DEFAULT 0,
        [vo_subm2] decimal(18,2) NOT NULL DEFAULT 0,
        [vo_subm4] decimal(18,2) NOT NULL DEFAULT 0,
        [vo_subm6] decimal(18,2) NOT NULL DEFAULT 0,
        [vo_subm7] decimal(18,2) NOT NULL DEFAULT 0,
        [vo_subm8] decimal(18,2) NOT NULL DEFAULT 0,
        [vo_subm9] decimal(18,2) NOT NULL DEFAULT 0,
        [vo_aas] decimal(18,2) NOT NULL DEFAULT 0,
        [vo_useaas] bit NOT NULL DEFAULT 0,
        [vo_mtd] bit NOT NULL DEFAULT 0,
        [vo_resp] nvarchar(max) NULL DEFAULT '',
        [vo_consol] bit NOT NULL DEFAULT 0,
        [vo_source] nvarchar(max) NULL DEFAULT '',
        [vo_origin] decimal(18,2) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_zvonline] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zvonline'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zvonline', @version, GETDATE())
END
SELECT 'Created table zvonline'
