-- Creation of table [drhead] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'jXbB24DxPbIhOuI6Lf0g/Boo0Ow' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[drhead]') IS NULL
    CREATE TABLE [drhead] (
        [id] int NOT NULL,
        [dh_ref] nvarchar(max) NULL DEFAULT '',
        [dh_authed] bit NOT NULL DEFAULT 0,
        [dh_sfied] bit NOT NULL DEFAULT 0,
        [dh_onorder] decimal(18,2) NOT NULL DEFAULT 0,
        [dh_printed] bit NOT NULL DEFAULT 0,
        [dh_dnref] nvarchar(max) NULL DEFAULT '',
        [dh_ddref] nvarchar(max) NULL DEFAULT '',
        [dh_dnrefa] nvarchar(max) NULL DEFAULT '',
        [dh_autdate] datetime NULL,
        [dh_satdate] datetime NULL,
        [dh_totval] decimal(18,2) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_drhead] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'drhead'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('drhead', @version, GETDATE())
END
SELECT 'Created table drhead'
