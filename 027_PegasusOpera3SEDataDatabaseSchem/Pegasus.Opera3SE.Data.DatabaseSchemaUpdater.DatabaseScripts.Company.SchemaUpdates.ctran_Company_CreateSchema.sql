-- Creation of table [ctran] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'XmVxe7z0ngh+d4QOOCA6JhPFRXE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ctran]') IS NULL
    CREATE TABLE [ctran] (
        [ct_ref] varchar(max) NULL DEFAULT '',
        [ct_loc] varchar(max) NULL DEFAULT '',
        [ct_type] varchar(max) NULL DEFAULT '',
        [ct_date] datetime NULL,
        [ct_crdate] datetime NULL,
        [ct_quan] numeric(20,6) NOT NULL DEFAULT 0,
        [ct_moved] numeric(20,6) NOT NULL DEFAULT 0,
        [ct_referen] varchar(max) NULL DEFAULT '',
        [ct_account] varchar(max) NULL DEFAULT '',
        [ct_cost] numeric(20,6) NOT NULL DEFAULT 0,
        [ct_sell] numeric(20,6) NOT NULL DEFAULT 0,
        [ct_due] datetime NULL,
        [ct_ref2] varchar(max) NULL DEFAULT '',
        [ct_time] varchar(max) NULL DEFAULT '',
        [ct_comnt] varchar(max) NULL DEFAULT '',
        [ct_grnref] varchar(max) NULL DEFAULT '',
        [ct_lineno] numeric(20,6) NOT NULL DEFAULT 0,
        [ct_jcstdoc] varchar(max) NULL DEFAULT '',
        [ct_jphase] varchar(max) NULL DEFAULT '',
        [ct_jccode] varchar(max) NULL DEFAULT '',
        [ct_jline] varchar(max) NULL DEFAULT '',
        [ct_btchser] varchar(max) NULL DEFAULT '',
        [ct_crref] varchar(max) NULL DEFAULT '',
        [ct_crline] numeric(20,6) NOT NULL DEFAULT 0,
        [ct_pdf] varchar(max) NULL DEFAULT '',
        [ct_woref] varchar(max) NULL DEFAULT '',
        [ct_unique] varchar(max) NULL DEFAULT '',
        [ct_lc] numeric(20,6) NOT NULL DEFAULT 0,
        [ct_poref] varchar(max) NULL DEFAULT '',
        [ct_shipref] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_ctran_cgline_stockgrnline_ci_chref] varchar(max) NULL DEFAULT '',
        [_fk_company_ctran_cgline_stockgrnline_ci_line] numeric(20,6) NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_ctran] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ctran'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ctran', @version, GETDATE())
END
SELECT 'Created table ctran'
