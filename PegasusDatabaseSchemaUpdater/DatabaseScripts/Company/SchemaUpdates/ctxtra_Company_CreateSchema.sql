-- Creation of table [ctxtra] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '8Pfri7B8oIYJDWy5OAuw3uyvd7Q' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ctxtra]') IS NULL
    CREATE TABLE [ctxtra] (
        [id] int NOT NULL,
        [ctx_ctrnid] int NOT NULL DEFAULT 0,
        [ctx_type] decimal(18,2) NOT NULL DEFAULT 0,
        [ctx_code01] nvarchar(max) NULL DEFAULT '',
        [ctx_val01] decimal(18,2) NOT NULL DEFAULT 0,
        [ctx_val02] decimal(18,2) NOT NULL DEFAULT 0,
        [ctx_val03] decimal(18,2) NOT NULL DEFAULT 0,
        [ctx_log01] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_ctxtra_clndct_stocklandedcosttype_id] int NULL DEFAULT 0,
        [_fk_company_ctxtra_ctran_stocktransaction_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_ctxtra] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ctxtra'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ctxtra', @version, GETDATE())
END
SELECT 'Created table ctxtra'
