-- Creation of table [wggaud] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'LtABeQxnTCpzaGkfIX9q8rY0+PA' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wggaud]') IS NULL
    CREATE TABLE [wggaud] (
        [id] int NOT NULL,
        [wgd_srvice] nvarchar(max) NULL DEFAULT '',
        [wgd_norec] decimal(18,2) NOT NULL DEFAULT 0,
        [wgd_highw] decimal(18,2) NOT NULL DEFAULT 0,
        [wgd_mdat] bit NOT NULL DEFAULT 0,
        [wgd_timest] nvarchar(max) NULL DEFAULT '',
        [wgd_dttime] datetime NULL,
        [wgd_usrid] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_wggaud] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wggaud'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wggaud', @version, GETDATE())
END
SELECT 'Created table wggaud'
