-- Creation of table [cware] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'wCRAIzD6j76qqXiUJJKh6lV6qZk' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[cware]') IS NULL
    CREATE TABLE [cware] (
        [id] int NOT NULL,
        [cw_code] nvarchar(max) NULL DEFAULT '',
        [cw_desc] nvarchar(max) NULL DEFAULT '',
        [cw_addr1] nvarchar(max) NULL DEFAULT '',
        [cw_addr2] nvarchar(max) NULL DEFAULT '',
        [cw_addr3] nvarchar(max) NULL DEFAULT '',
        [cw_addr4] nvarchar(max) NULL DEFAULT '',
        [cw_post] nvarchar(max) NULL DEFAULT '',
        [cw_ctact] nvarchar(max) NULL DEFAULT '',
        [cw_phone] nvarchar(max) NULL DEFAULT '',
        [cw_fax] nvarchar(max) NULL DEFAULT '',
        [cw_edi] nvarchar(max) NULL DEFAULT '',
        [cw_rec] bit NOT NULL DEFAULT 0,
        [cw_iss] bit NOT NULL DEFAULT 0,
        [cw_ret] bit NOT NULL DEFAULT 0,
        [cw_tranf] bit NOT NULL DEFAULT 0,
        [cw_notes] nvarchar(max) NULL DEFAULT '',
        [cw_resneg] bit NOT NULL DEFAULT 0,
        [cw_quant] bit NOT NULL DEFAULT 0,
        [cw_cntr] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_cware] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'cware'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('cware', @version, GETDATE())
END
SELECT 'Created table cware'
