-- Creation of table [chval] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'YMMSiH+7lcoBp68ATrN8sEAAIqI' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[chval]') IS NULL
    CREATE TABLE [chval] (
        [id] int NOT NULL,
        [cj_ref] nvarchar(max) NULL DEFAULT '',
        [cj_loc] nvarchar(max) NULL DEFAULT '',
        [cj_date] datetime NULL,
        [cj_bin] nvarchar(max) NULL DEFAULT '',
        [cj_quan] decimal(18,2) NOT NULL DEFAULT 0,
        [cj_costval] decimal(18,2) NOT NULL DEFAULT 0,
        [cj_lc] decimal(18,2) NOT NULL DEFAULT 0,
        [cj_sellval] decimal(18,2) NOT NULL DEFAULT 0,
        [cj_wipval] decimal(18,2) NOT NULL DEFAULT 0,
        [cj_wipqty] decimal(18,2) NOT NULL DEFAULT 0,
        [cj_cost] decimal(18,2) NOT NULL DEFAULT 0,
        [cj_sell] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_chval_cstwh_stockperwarehouse_cs_ref] nvarchar(max) NULL DEFAULT '',
        [_fk_company_chval_cstwh_stockperwarehouse_cs_whar] nvarchar(max) NULL DEFAULT '',
        [_fk_company_chval_cname_stockitem_id] int NULL DEFAULT 0,
        [_fk_company_chval_cware_warehouse_id] int NULL DEFAULT 0,
        [_fk_company_chval_cstwh_stockperwarehouse_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_chval] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'chval'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('chval', @version, GETDATE())
END
SELECT 'Created table chval'
