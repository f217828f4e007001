-- Creation of table [cgline] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '+GDmgxkfEOrwzb1A0bATj1jLPoE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[cgline]') IS NULL
    CREATE TABLE [cgline] (
        [ci_chref] varchar(max) NULL DEFAULT '',
        [ci_line] numeric(20,6) NOT NULL DEFAULT 0,
        [ci_dnote] varchar(max) NULL DEFAULT '',
        [ci_account] varchar(max) NULL DEFAULT '',
        [ci_supref] varchar(max) NULL DEFAULT '',
        [ci_desc] varchar(max) NULL DEFAULT '',
        [ci_cnref] varchar(max) NULL DEFAULT '',
        [ci_weight] numeric(20,6) NOT NULL DEFAULT 0,
        [ci_condit] varchar(max) NULL DEFAULT '',
        [ci_qtyrcv] numeric(20,6) NOT NULL DEFAULT 0,
        [ci_assgnd] numeric(20,6) NOT NULL DEFAULT 0,
        [ci_qtyrel] numeric(20,6) NOT NULL DEFAULT 0,
        [ci_qtyret] numeric(20,6) NOT NULL DEFAULT 0,
        [ci_qtymat] numeric(20,6) NOT NULL DEFAULT 0,
        [ci_cost] numeric(20,6) NOT NULL DEFAULT 0,
        [ci_value] numeric(20,6) NOT NULL DEFAULT 0,
        [ci_bkware] varchar(max) NULL DEFAULT '',
        [ci_reldate] datetime NULL,
        [ci_towh] varchar(max) NULL DEFAULT '',
        [ci_balqty] varchar(max) NULL DEFAULT '',
        [ci_relqty] varchar(max) NULL DEFAULT '',
        [ci_sfied] bit NOT NULL DEFAULT 0,
        [ci_dcref] varchar(max) NULL DEFAULT '',
        [ci_dcline] numeric(20,6) NOT NULL DEFAULT 0,
        [ci_delqual] varchar(max) NULL DEFAULT '',
        [sq_memo] varchar(max) NULL DEFAULT '',
        [ci_creator] varchar(max) NULL DEFAULT '',
        [ci_woref] varchar(max) NULL DEFAULT '',
        [ci_lc] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_cgline_ctran_stocktransaction_id] int NULL DEFAULT 0,
        [_fk_company_cgline_cghead_grn_ch_ref] varchar(max) NULL DEFAULT '',
        [id] int NOT NULL,
        CONSTRAINT [PK_cgline] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'cgline'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('cgline', @version, GETDATE())
END
SELECT 'Created table cgline'
