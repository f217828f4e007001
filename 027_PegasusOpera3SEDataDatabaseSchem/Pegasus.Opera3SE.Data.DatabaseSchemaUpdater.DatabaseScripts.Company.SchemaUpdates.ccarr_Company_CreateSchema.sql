-- Creation of table [ccarr] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '5pDZitWfc21tWryqE2S1NMXs5vw' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ccarr]') IS NULL
    CREATE TABLE [ccarr] (
        [cc_addr1] varchar(max) NULL DEFAULT '',
        [cc_addr2] varchar(max) NULL DEFAULT '',
        [cc_addr3] varchar(max) NULL DEFAULT '',
        [cc_addr4] varchar(max) NULL DEFAULT '',
        [cc_contact] varchar(max) NULL DEFAULT '',
        [cc_faxno] varchar(max) NULL DEFAULT '',
        [cc_name] varchar(max) NULL DEFAULT '',
        [cc_pstcode] varchar(max) NULL DEFAULT '',
        [cc_ref] varchar(max) NULL DEFAULT '',
        [cc_teleno] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [id] int NOT NULL,
        [sq_memo] varchar(max) NULL DEFAULT '',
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
