-- Creation of table [ldefa] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '0Pzxqgg5aXMzOXuJnGPvmdx7Ng4' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ldefa]') IS NULL
    CREATE TABLE [ldefa] (
        [lf_message] varchar(max) NULL DEFAULT '',
        [lf_level] numeric(20,6) NOT NULL DEFAULT 0,
        [lf_segment] varchar(max) NULL DEFAULT '',
        [lf_element] varchar(max) NULL DEFAULT '',
        [lf_default] varchar(max) NULL DEFAULT '',
        [lf_force] bit NOT NULL DEFAULT 0,
        [lf_account] varchar(max) NULL DEFAULT '',
        [lf_memo] varchar(max) NULL DEFAULT '',
        [lf_falias] numeric(20,6) NOT NULL DEFAULT 0,
        [lf_fname] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_ldefa] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ldefa'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ldefa', @version, GETDATE())
END
SELECT 'Created table ldefa'
