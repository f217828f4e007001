-- Creation of table [ldocs] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'Z9s9Uu+EQ3sKVUhW+XciKVeD5M0' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ldocs]') IS NULL
    CREATE TABLE [ldocs] (
        [id] int NOT NULL,
        [ld_feature] nvarchar(max) NULL DEFAULT '',
        [ld_account] nvarchar(max) NULL DEFAULT '',
        [ld_desc] nvarchar(max) NULL DEFAULT '',
        [ld_message] nvarchar(max) NULL DEFAULT '',
        [ld_repdes] nvarchar(max) NULL DEFAULT '',
        [ld_genno] decimal(18,2) NOT NULL DEFAULT 0,
        [ld_imploc] nvarchar(max) NULL DEFAULT '',
        [ld_impfm] nvarchar(max) NULL DEFAULT '',
        [ld_exploc] nvarchar(max) NULL DEFAULT '',
        [ld_expfm] nvarchar(max) NULL DEFAULT '',
        [ld_rdate] datetime NULL,
        [ld_soost] decimal(18,2) NOT NULL DEFAULT 0,
        [ld_sooln] decimal(18,2) NOT NULL DEFAULT 0,
        [ld_sowhar] nvarchar(max) NULL DEFAULT '',
        [ld_sodate] nvarchar(max) NULL DEFAULT '',
        [ld_soprice] bit NOT NULL DEFAULT 0,
        [ld_inzinc] bit NOT NULL DEFAULT 0,
        [ld_inmtype] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [ld_action] nvarchar(max) NULL DEFAULT '',
        [ld_actloc] nvarchar(max) NULL DEFAULT '',
        [ld_actfm] nvarchar(max) NULL DEFAULT '',
        [ld_option] decimal(18,2) NOT NULL DEFAULT 0,
        [ld_analcde] nvarchar(max) NULL DEFAULT '',
        [ld_option2] decimal(18,2) NOT NULL DEFAULT 0,
        [ld_option3] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_ldocs] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ldocs'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ldocs', @version, GETDATE())
END
SELECT 'Created table ldocs'
