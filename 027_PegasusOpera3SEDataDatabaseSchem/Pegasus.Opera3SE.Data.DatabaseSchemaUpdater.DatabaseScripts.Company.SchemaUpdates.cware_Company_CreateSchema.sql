-- Creation of table [cware] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '0DFzL1AuPoKTmzUtl5v9kkon38c' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[cware]') IS NULL
    CREATE TABLE [cware] (
        [cw_code] varchar(max) NULL DEFAULT '',
        [cw_desc] varchar(max) NULL DEFAULT '',
        [cw_addr1] varchar(max) NULL DEFAULT '',
        [cw_addr2] varchar(max) NULL DEFAULT '',
        [cw_addr3] varchar(max) NULL DEFAULT '',
        [cw_addr4] varchar(max) NULL DEFAULT '',
        [cw_post] varchar(max) NULL DEFAULT '',
        [cw_ctact] varchar(max) NULL DEFAULT '',
        [cw_phone] varchar(max) NULL DEFAULT '',
        [cw_fax] varchar(max) NULL DEFAULT '',
        [cw_edi] varchar(max) NULL DEFAULT '',
        [cw_rec] bit NOT NULL DEFAULT 0,
        [cw_iss] bit NOT NULL DEFAULT 0,
        [cw_ret] bit NOT NULL DEFAULT 0,
        [cw_tranf] bit NOT NULL DEFAULT 0,
        [cw_notes] varchar(max) NULL DEFAULT '',
        [cw_resneg] bit NOT NULL DEFAULT 0,
        [cw_quant] bit NOT NULL DEFAULT 0,
        [cw_cntr] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_cware] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'cware'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('cware', @version, GETDATE())
END
SELECT 'Created table cware'
