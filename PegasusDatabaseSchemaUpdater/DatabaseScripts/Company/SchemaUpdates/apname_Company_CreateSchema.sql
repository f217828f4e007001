-- Creation of table [apname] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'aVYDiW4RTTCL/YQDEelKsBcfhh8' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[apname]') IS NULL
    CREATE TABLE [apname] (
        [id] int NOT NULL,
        [an_payee] nvarchar(max) NULL DEFAULT '',
        [an_name] nvarchar(max) NULL DEFAULT '',
        [an_addr1] nvarchar(max) NULL DEFAULT '',
        [an_addr2] nvarchar(max) NULL DEFAULT '',
        [an_addr3] nvarchar(max) NULL DEFAULT '',
        [an_addr4] nvarchar(max) NULL DEFAULT '',
        [an_pstcode] nvarchar(max) NULL DEFAULT '',
        [an_teleno] nvarchar(max) NULL DEFAULT '',
        [an_faxno] nvarchar(max) NULL DEFAULT '',
        [an_contact] nvarchar(max) NULL DEFAULT '',
        [an_sort] nvarchar(max) NULL DEFAULT '',
        [an_number] nvarchar(max) NULL DEFAULT '',
        [an_key1] nvarchar(max) NULL DEFAULT '',
        [an_key2] nvarchar(max) NULL DEFAULT '',
        [an_key3] nvarchar(max) NULL DEFAULT '',
        [an_key4] nvarchar(max) NULL DEFAULT '',
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [an_atpycd] nvarchar(max) NULL DEFAULT '',
        [an_bsref] nvarchar(max) NULL DEFAULT '',
        [an_bsname] nvarchar(max) NULL DEFAULT '',
        [an_bic] nvarchar(max) NULL DEFAULT '',
        [an_iban] nvarchar(max) NULL DEFAULT '',
        [an_email] nvarchar(max) NULL DEFAULT '',
        [an_wwwpage] nvarchar(max) NULL DEFAULT '',
        [an_sepayee] nvarchar(max) NULL DEFAULT '',
        [an_sepstnm] nvarchar(max) NULL DEFAULT '',
        [an_septown] nvarchar(max) NULL DEFAULT '',
        [an_seppstc] nvarchar(max) NULL DEFAULT '',
        [an_sepctry] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_apname] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'apname'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('apname', @version, GETDATE())
END
SELECT 'Created table apname'
