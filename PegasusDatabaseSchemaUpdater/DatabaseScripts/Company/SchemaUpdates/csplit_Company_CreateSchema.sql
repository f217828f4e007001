-- Creation of table [csplit] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'mOhnwnWjK0fa3OexBlD1K1FJ31g' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[csplit]') IS NULL
    CREATE TABLE [csplit] (
        [id] int NOT NULL,
        [cz_cnref] nvarchar(max) NULL DEFAULT '',
        [cz_cubref] nvarchar(max) NULL DEFAULT '',
        [cz_split] decimal(18,2) NOT NULL DEFAULT 0,
        [cz_cwref] nvarchar(max) NULL DEFAULT '',
        [cz_qty] decimal(18,2) NOT NULL DEFAULT 0,
        [cz_qtyiss] decimal(18,2) NOT NULL DEFAULT 0,
        [cz_qtyret] decimal(18,2) NOT NULL DEFAULT 0,
        [cz_date] datetime NULL,
        [cz_return] bit NOT NULL DEFAULT 0,
        [cz_loc] nvarchar(max) NULL DEFAULT '',
        [cz_crref] nvarchar(max) NULL DEFAULT '',
        [cz_crline] decimal(18,2) NOT NULL DEFAULT 0,
        [cz_discard] decimal(18,2) NOT NULL DEFAULT 0,
        [cz_retdsrd] decimal(18,2) NOT NULL DEFAULT 0,
        [cz_takedte] datetime NULL,
        [cz_takeqty] decimal(18,2) NOT NULL DEFAULT 0,
        [cz_takeadj] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_csplit_cname_stockitem_id] int NULL DEFAULT 0,
        [_fk_company_csplit_cware_warehouse_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_csplit] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'csplit'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('csplit', @version, GETDATE())
END
SELECT 'Created table csplit'
