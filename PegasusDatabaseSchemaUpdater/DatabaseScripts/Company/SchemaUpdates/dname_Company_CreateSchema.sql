-- Creation of table [dname] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'JjUz7E14b5undP9x1nb+3A7RePE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dname]') IS NULL
    CREATE TABLE [dname] (
        [id] int NOT NULL,
        [dn_ref] nvarchar(max) NULL DEFAULT '',
        [dn_ddref] nvarchar(max) NULL DEFAULT '',
        [dn_jtitle] nvarchar(max) NULL DEFAULT '',
        [dn_wteleno] nvarchar(max) NULL DEFAULT '',
        [dn_wfaxno] nvarchar(max) NULL DEFAULT '',
        [check1] decimal(18,2) NOT NULL DEFAULT 0,
        [dn_inact] bit NOT NULL DEFAULT 0,
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dname] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dname'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dname', @version, GETDATE())
END
SELECT 'Created table dname'
