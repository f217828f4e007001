-- Creation of table [clist] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '8IrvUk2uQSd2dNY2CSeZZ9+UTaQ' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[clist]') IS NULL
    CREATE TABLE [clist] (
        [id] int NOT NULL,
        [cl_code] nvarchar(max) NULL DEFAULT '',
        [cl_desc] nvarchar(max) NULL DEFAULT '',
        [cl_curr] nvarchar(max) NULL DEFAULT '',
        [cl_fcdec] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_clist_zxchg_currency_xc_curr] nvarchar(max) NULL DEFAULT '',
        [_fk_company_clist_zxchg_systemexchangerate_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_clist] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'clist'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('clist', @version, GETDATE())
END
SELECT 'Created table clist'
