-- Creation of table [cbatch] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '1EeBXKQddkhLwjWEj8LlD9RL6do' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[cbatch]') IS NULL
    CREATE TABLE [cbatch] (
        [id] int NOT NULL,
        [cb_cnref] nvarchar(max) NULL DEFAULT '',
        [cb_cubref] nvarchar(max) NULL DEFAULT '',
        [cb_slotno] nvarchar(max) NULL DEFAULT '',
        [cb_qty] decimal(18,2) NOT NULL DEFAULT 0,
        [cb_moved] decimal(18,2) NOT NULL DEFAULT 0,
        [cb_qtyret] decimal(18,2) NOT NULL DEFAULT 0,
        [cb_useby] datetime NULL,
        [cb_sellby] datetime NULL,
        [cb_status] bit NOT NULL DEFAULT 0,
        [cb_return] bit NOT NULL DEFAULT 0,
        [cb_chref] nvarchar(max) NULL DEFAULT '',
        [cb_cgline] decimal(18,2) NOT NULL DEFAULT 0,
        [cb_crref] nvarchar(max) NULL DEFAULT '',
        [cb_crline] decimal(18,2) NOT NULL DEFAULT 0,
        [cb_cost] decimal(18,2) NOT NULL DEFAULT 0,
        [cb_lc] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_cbatch_ctitem_stocktraceableitem_id] int NULL DEFAULT 0,
        [_fk_company_cbatch_cname_stockitem_cn_ref] nvarchar(max) NULL DEFAULT '',
        [_fk_company_cbatch_cgline_stockgrnline_id] int NULL DEFAULT 0,
        [_fk_company_cbatch_cname_stockitem_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_cbatch] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'cbatch'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('cbatch', @version, GETDATE())
END
SELECT 'Created table cbatch'
