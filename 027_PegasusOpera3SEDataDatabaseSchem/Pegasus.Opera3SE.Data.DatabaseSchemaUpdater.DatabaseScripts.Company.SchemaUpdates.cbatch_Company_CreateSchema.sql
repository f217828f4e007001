-- Creation of table [cbatch] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'dEcSY07TVKqOMKlzoRHhoGItPgs' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[cbatch]') IS NULL
    CREATE TABLE [cbatch] (
        [cb_cnref] varchar(max) NULL DEFAULT '',
        [cb_cubref] varchar(max) NULL DEFAULT '',
        [cb_slotno] varchar(max) NULL DEFAULT '',
        [cb_qty] numeric(20,6) NOT NULL DEFAULT 0,
        [cb_moved] numeric(20,6) NOT NULL DEFAULT 0,
        [cb_qtyret] numeric(20,6) NOT NULL DEFAULT 0,
        [cb_useby] datetime NULL,
        [cb_sellby] datetime NULL,
        [cb_status] bit NOT NULL DEFAULT 0,
        [cb_return] bit NOT NULL DEFAULT 0,
        [cb_chref] varchar(max) NULL DEFAULT '',
        [cb_cgline] numeric(20,6) NOT NULL DEFAULT 0,
        [cb_crref] varchar(max) NULL DEFAULT '',
        [cb_crline] numeric(20,6) NOT NULL DEFAULT 0,
        [cb_cost] numeric(20,6) NOT NULL DEFAULT 0,
        [cb_lc] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_cbatch_ctitem_stocktraceableitem_id] int NULL DEFAULT 0,
        [_fk_company_cbatch_cname_stockitem_cn_ref] varchar(max) NULL DEFAULT '',
        [id] int NOT NULL,
        CONSTRAINT [PK_cbatch] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'cbatch'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('cbatch', @version, GETDATE())
END
SELECT 'Created table cbatch'
