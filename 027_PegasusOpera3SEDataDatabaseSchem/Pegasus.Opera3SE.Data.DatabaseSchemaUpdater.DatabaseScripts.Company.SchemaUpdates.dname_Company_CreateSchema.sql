-- Creation of table [dname] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'tNzvAB3qIMmOmLL7zVXOCo2/AFM' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dname]') IS NULL
    CREATE TABLE [dname] (
        [dn_ref] varchar(max) NULL DEFAULT '',
        [dn_ddref] varchar(max) NULL DEFAULT '',
        [dn_jtitle] varchar(max) NULL DEFAULT '',
        [dn_wteleno] varchar(max) NULL DEFAULT '',
        [dn_wfaxno] varchar(max) NULL DEFAULT '',
        [check1] numeric(20,6) NOT NULL DEFAULT 0,
        [dn_inact] bit NOT NULL DEFAULT 0,
        [sq_memo] varchar(max) NULL DEFAULT '',
        [id] int NOT NULL,
        CONSTRAINT [PK_dname] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dname'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dname', @version, GETDATE())
END
SELECT 'Created table dname'
