-- Creation of table [ldefa] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'ob2Wg8I3XPTxHwzMo3/Oi2COqJQ' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ldefa]') IS NULL
    CREATE TABLE [ldefa] (
        [id] int NOT NULL,
        [lf_message] nvarchar(max) NULL DEFAULT '',
        [lf_level] decimal(18,2) NOT NULL DEFAULT 0,
        [lf_segment] nvarchar(max) NULL DEFAULT '',
        [lf_element] nvarchar(max) NULL DEFAULT '',
        [lf_default] nvarchar(max) NULL DEFAULT '',
        [lf_force] bit NOT NULL DEFAULT 0,
        [lf_account] nvarchar(max) NULL DEFAULT '',
        [lf_memo] nvarchar(max) NULL DEFAULT '',
        [lf_falias] decimal(18,2) NOT NULL DEFAULT 0,
        [lf_fname] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_ldefa] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ldefa'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ldefa', @version, GETDATE())
END
SELECT 'Created table ldefa'
