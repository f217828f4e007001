-- Creation of table [finsr] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'LCgozjSRVMKreuRbEMu+dagGNmc' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[finsr]') IS NULL
    CREATE TABLE [finsr] (
        [fi_insr] varchar(max) NULL DEFAULT '',
        [fi_name] varchar(max) NULL DEFAULT '',
        [fi_addr1] varchar(max) NULL DEFAULT '',
        [fi_addr2] varchar(max) NULL DEFAULT '',
        [fi_addr3] varchar(max) NULL DEFAULT '',
        [fi_addr4] varchar(max) NULL DEFAULT '',
        [fi_pstcode] varchar(max) NULL DEFAULT '',
        [fi_contact] varchar(max) NULL DEFAULT '',
        [fi_tel] varchar(max) NULL DEFAULT '',
        [fi_faxno] varchar(max) NULL DEFAULT '',
        [fi_policy] varchar(max) NULL DEFAULT '',
        [fi_start] datetime NULL,
        [fi_renewal] datetime NULL,
        [sq_memo] varchar(max) NULL DEFAULT '',
        [fi_email] varchar(max) NULL DEFAULT '',
        [fi_wwwpage] varchar(max) NULL DEFAULT '',
        [id] int NOT NULL,
        CONSTRAINT [PK_finsr] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'finsr'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('finsr', @version, GETDATE())
END
SELECT 'Created table finsr'
