-- Creation of table [ialloc] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'erWoMt3viRP/yJW5nOGxbZ1kDcM' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ialloc]') IS NULL
    CREATE TABLE [ialloc] (
        [it_doc] varchar(max) NULL DEFAULT '',
        [it_stock] varchar(max) NULL DEFAULT '',
        [it_desc] varchar(max) NULL DEFAULT '',
        [it_quan] numeric(20,6) NOT NULL DEFAULT 0,
        [it_date] datetime NULL,
        [it_recno] numeric(20,6) NOT NULL DEFAULT 0,
        [it_priorty] numeric(20,6) NOT NULL DEFAULT 0,
        [it_due] datetime NULL,
        [it_qtyallc] numeric(20,6) NOT NULL DEFAULT 0,
        [it_dteallc] datetime NULL,
        [it_qtypick] numeric(20,6) NOT NULL DEFAULT 0,
        [it_dtepick] datetime NULL,
        [it_qtyorig] numeric(20,6) NOT NULL DEFAULT 0,
        [it_qtyedit] numeric(20,6) NOT NULL DEFAULT 0,
        [it_gash] varchar(max) NULL DEFAULT '',
        [it_account] varchar(max) NULL DEFAULT '',
        [it_sorder] varchar(max) NULL DEFAULT '',
        [it_orddate] datetime NULL,
        [it_cwcode] varchar(max) NULL DEFAULT '',
        [it_allodis] varchar(max) NULL DEFAULT '',
        [it_anal] varchar(max) NULL DEFAULT '',
        [it_cost] numeric(20,6) NOT NULL DEFAULT 0,
        [it_route] varchar(max) NULL DEFAULT '',
        [it_bin] varchar(max) NULL DEFAULT '',
        [it_pqty] numeric(20,6) NOT NULL DEFAULT 0,
        [it_porder] bit NOT NULL DEFAULT 0,
        [it_worder] bit NOT NULL DEFAULT 0,
        [it_uqalloc] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_ialloc] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ialloc'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ialloc', @version, GETDATE())
END
SELECT 'Created table ialloc'
