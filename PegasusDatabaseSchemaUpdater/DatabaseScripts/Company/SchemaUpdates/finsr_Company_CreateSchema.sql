-- Creation of table [finsr] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'WGeS4DKszwSmqMUVfm1cjmoYYXo' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[finsr]') IS NULL
    CREATE TABLE [finsr] (
        [id] int NOT NULL,
        [fi_insr] nvarchar(max) NULL DEFAULT '',
        [fi_name] nvarchar(max) NULL DEFAULT '',
        [fi_addr1] nvarchar(max) NULL DEFAULT '',
        [fi_addr2] nvarchar(max) NULL DEFAULT '',
        [fi_addr3] nvarchar(max) NULL DEFAULT '',
        [fi_addr4] nvarchar(max) NULL DEFAULT '',
        [fi_pstcode] nvarchar(max) NULL DEFAULT '',
        [fi_contact] nvarchar(max) NULL DEFAULT '',
        [fi_tel] nvarchar(max) NULL DEFAULT '',
        [fi_faxno] nvarchar(max) NULL DEFAULT '',
        [fi_policy] nvarchar(max) NULL DEFAULT '',
        [fi_start] datetime NULL,
        [fi_renewal] datetime NULL,
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [fi_email] nvarchar(max) NULL DEFAULT '',
        [fi_wwwpage] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_finsr] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'finsr'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('finsr', @version, GETDATE())
END
SELECT 'Created table finsr'
