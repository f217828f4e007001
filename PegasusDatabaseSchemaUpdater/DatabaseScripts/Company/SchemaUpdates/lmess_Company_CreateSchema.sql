-- Creation of table [lmess] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'aLjP6BJUfOybddfVsI9CuJssZRQ' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[lmess]') IS NULL
    CREATE TABLE [lmess] (
        [id] int NOT NULL,
        [lm_message] nvarchar(max) NULL DEFAULT '',
        [lm_desc] nvarchar(max) NULL DEFAULT '',
        [lm_rdate] datetime NULL,
        [lm_source] nvarchar(max) NULL DEFAULT '',
        [lm_mtype] nvarchar(max) NULL DEFAULT '',
        [lm_xtype] nvarchar(max) NULL DEFAULT '',
        [lm_level1] nvarchar(max) NULL DEFAULT '',
        [lm_level2] nvarchar(max) NULL DEFAULT '',
        [lm_level3] nvarchar(max) NULL DEFAULT '',
        [lm_level4] nvarchar(max) NULL DEFAULT '',
        [lm_level5] nvarchar(max) NULL DEFAULT '',
        [lm_level6] nvarchar(max) NULL DEFAULT '',
        [lm_level7] nvarchar(max) NULL DEFAULT '',
        [lm_level8] nvarchar(max) NULL DEFAULT '',
        [lm_level9] nvarchar(max) NULL DEFAULT '',
        [lm_level1t] nvarchar(max) NULL DEFAULT '',
        [lm_level2t] nvarchar(max) NULL DEFAULT '',
        [lm_level3t] nvarchar(max) NULL DEFAULT '',
        [lm_level4t] nvarchar(max) NULL DEFAULT '',
        [lm_level5t] nvarchar(max) NULL DEFAULT '',
        [lm_level6t] nvarchar(max) NULL DEFAULT '',
        [lm_level7t] nvarchar(max) NULL DEFAULT '',
        [lm_level8t] nvarchar(max) NULL DEFAULT '',
        [lm_level9t] nvarchar(max) NULL DEFAULT '',
        [lm_level1v] decimal(18,2) NOT NULL DEFAULT 0,
        [lm_level2v] decimal(18,2) NOT NULL DEFAULT 0,
        [lm_level3v] decimal(18,2) NOT NULL DEFAULT 0,
        [lm_level4v] decimal(18,2) NOT NULL DEFAULT 0,
        [lm_level5v] decimal(18,2) NOT NULL DEFAULT 0,
        [lm_level6v] decimal(18,2) NOT NULL DEFAULT 0,
        [lm_level7v] decimal(18,2) NOT NULL DEFAULT 0,
        [lm_level8v] decimal(18,2) NOT NULL DEFAULT 0,
        [lm_level9v] decimal(18,2) NOT NULL DEFAULT 0,
        [lm_level1f] decimal(18,2) NOT NULL DEFAULT 0,
        [lm_level2f] decimal(18,2) NOT NULL DEFAULT 0,
        [lm_level3f] decimal(18,2) NOT NULL DEFAULT 0,
        [lm_level4f] decimal(18,2) NOT NULL DEFAULT 0,
        [lm_level5f] decimal(18,2) NOT NULL DEFAULT 0,
        [lm_level6f] decimal(18,2) NOT NULL DEFAULT 0,
        [lm_level7f] decimal(18,2) NOT NULL DEFAULT 0,
        [lm_level8f] decimal(18,2) NOT NULL DEFAULT 0,
        [lm_level9f] decimal(18,2) NOT NULL DEFAULT 0,
        [lm_filler] nvarchar(max) NULL DEFAULT '',
        [lm_feature] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [lm_slength] decimal(18,2) NOT NULL DEFAULT 0,
        [lm_level1g] nvarchar(max) NULL DEFAULT '',
        [lm_level2g] nvarchar(max) NULL DEFAULT '',
        [lm_level3g] nvarchar(max) NULL DEFAULT '',
        [lm_level4g] nvarchar(max) NULL DEFAULT '',
        [lm_level5g] nvarchar(max) NULL DEFAULT '',
        [lm_level6g] nvarchar(max) NULL DEFAULT '',
        [lm_level7g] nvarchar(max) NULL DEFAULT '',
        [lm_level8g] nvarchar(max) NULL DEFAULT '',
        [lm_level9g] nvarchar(max) NULL DEFAULT '',
        [lm_level1s] nvarchar(max) NULL DEFAULT '',
        [lm_level2s] nvarchar(max) NULL DEFAULT '',
        [lm_level3s] nvarchar(max) NULL DEFAULT '',
        [lm_level4s] nvarchar(max) NULL DEFAULT '',
        [lm_level5s] nvarchar(max) NULL DEFAULT '',
        [lm_level6s] nvarchar(max) NULL DEFAULT '',
        [lm_level7s] nvarchar(max) NULL DEFAULT '',
        [lm_level8s] nvarchar(max) NULL DEFAULT '',
        [lm_level9s] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_lmess] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'lmess'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('lmess', @version, GETDATE())
END
SELECT 'Created table lmess'
