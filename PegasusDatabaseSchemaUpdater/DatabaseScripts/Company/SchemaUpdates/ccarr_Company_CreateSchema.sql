-- Creation of table [ccarr] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'ABkphMbaAOQrJuQ4gTetTVBT5dQ' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ccarr]') IS NULL
    CREATE TABLE [ccarr] (
        [id] int NOT NULL,
        [cc_ref] nvarchar(max) NULL DEFAULT '',
        [cc_name] nvarchar(max) NULL DEFAULT '',
        [cc_addr1] nvarchar(max) NULL DEFAULT '',
        [cc_addr2] nvarchar(max) NULL DEFAULT '',
        [cc_addr3] nvarchar(max) NULL DEFAULT '',
        [cc_addr4] nvarchar(max) NULL DEFAULT '',
        [cc_pstcode] nvarchar(max) NULL DEFAULT '',
        [cc_contact] nvarchar(max) NULL DEFAULT '',
        [cc_teleno] nvarchar(max) NULL DEFAULT '',
        [cc_faxno] nvarchar(max) NULL DEFAULT '',
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_ccarr] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ccarr'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ccarr', @version, GETDATE())
END
SELECT 'Created table ccarr'
