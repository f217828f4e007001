-- Creation of table [admap] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'XEWinpvCTqn8Akad/YJv7o3b24E' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[admap]') IS NULL
    CREATE TABLE [admap] (
        [id] int NOT NULL,
        [ad_bksoft] nvarchar(max) NULL DEFAULT '',
        [ad_func] nvarchar(max) NULL DEFAULT '',
        [ad_parm] decimal(18,2) NOT NULL DEFAULT 0,
        [ad_part] decimal(18,2) NOT NULL DEFAULT 0,
        [ad_name] nvarchar(max) NULL DEFAULT '',
        [ad_type] nvarchar(max) NULL DEFAULT '',
        [ad_size] decimal(18,2) NOT NULL DEFAULT 0,
        [ad_dps] decimal(18,2) NOT NULL DEFAULT 0,
        [ad_padding] decimal(18,2) NOT NULL DEFAULT 0,
        [ad_dsend] nvarchar(max) NULL DEFAULT '',
        [ad_dstore] nvarchar(max) NULL DEFAULT '',
        [ad_csend] nvarchar(max) NULL DEFAULT '',
        [ad_cstore] nvarchar(max) NULL DEFAULT '',
        [ad_version] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_admap] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'admap'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('admap', @version, GETDATE())
END
SELECT 'Created table admap'
