-- Creation of table [ctitem] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'D7jAWgP6+gOx/U9/hOVDaIucxiA' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ctitem]') IS NULL
    CREATE TABLE [ctitem] (
        [id] int NOT NULL,
        [cu_cnref] nvarchar(max) NULL DEFAULT '',
        [cu_bref] nvarchar(max) NULL DEFAULT '',
        [cu_sref] nvarchar(max) NULL DEFAULT '',
        [cu_chref] nvarchar(max) NULL DEFAULT '',
        [cu_cgline] decimal(18,2) NOT NULL DEFAULT 0,
        [cu_alliss] bit NOT NULL DEFAULT 0,
        [cu_account] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_ctitem_cbatch_stockbatchnumber_cb_cnref] nvarchar(max) NULL DEFAULT '',
        [_fk_company_ctitem_cbatch_stockbatchnumber_cb_cubref] nvarchar(max) NULL DEFAULT '',
        [_fk_company_ctitem_cserno_stockserialnumber_ce_cnref] nvarchar(max) NULL DEFAULT '',
        [_fk_company_ctitem_cserno_stockserialnumber_ce_cusref] nvarchar(max) NULL DEFAULT '',
        CONSTRAINT [PK_ctitem] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ctitem'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ctitem', @version, GETDATE())
END
SELECT 'Created table ctitem'
