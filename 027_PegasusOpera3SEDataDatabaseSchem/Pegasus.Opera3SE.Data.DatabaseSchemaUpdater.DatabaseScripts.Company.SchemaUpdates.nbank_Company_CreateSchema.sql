-- Creation of table [nbank] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '063aOSBiLS7keQ18NlXPiI9WllQ' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[nbank]') IS NULL
    CREATE TABLE [nbank] (
        [nk_acnt] varchar(max) NULL DEFAULT '',
        [nk_cntr] varchar(max) NULL DEFAULT '',
        [nk_desc] varchar(max) NULL DEFAULT '',
        [nk_petty] bit NOT NULL DEFAULT 0,
        [nk_sort] varchar(max) NULL DEFAULT '',
        [nk_number] varchar(max) NULL DEFAULT '',
        [nk_addr1] varchar(max) NULL DEFAULT '',
        [nk_addr2] varchar(max) NULL DEFAULT '',
        [nk_addr3] varchar(max) NULL DEFAULT '',
        [nk_addr4] varchar(max) NULL DEFAULT '',
        [nk_pstcode] varchar(max) NULL DEFAULT '',
        [nk_teleno] varchar(max) NULL DEFAULT '',
        [nk_faxno] varchar(max) NULL DEFAULT '',
        [nk_contact] varchar(max) NULL DEFAULT '',
        [nk_title] varchar(max) NULL DEFAULT '',
        [nk_fcurr] varchar(max) NULL DEFAULT '',
        [nk_fcdec] numeric(20,6) NOT NULL DEFAULT 0,
        [nk_recbal] numeric(20,6) NOT NULL DEFAULT 0,
        [nk_curbal] numeric(20,6) NOT NULL DEFAULT 0,
        [nk_ovrdrft] numeric(20,6) NOT NULL DEFAULT 0,
        [nk_chqrep] varchar(max) NULL DEFAULT '',
        [nk_lstrecl] numeric(20,6) NOT NULL DEFAULT 0,
        [nk_lststno] numeric(20,6) NOT NULL DEFAULT 0,
        [nk_lststdt] datetime NULL,
        [nk_lstchq] numeric(20,6) NOT NULL DEFAULT 0,
        [nk_lstpslp] numeric(20,6) NOT NULL DEFAULT 0,
        [nk_matlock] varchar(max) NULL DEFAULT '',
        [nk_reclock] varchar(max) NULL DEFAULT '',
        [nk_reclnum] numeric(20,6) NOT NULL DEFAULT 0,
        [nk_recldte] datetime NULL,
        [nk_recstfr] numeric(20,6) NOT NULL DEFAULT 0,
        [nk_recstto] numeric(20,6) NOT NULL DEFAULT 0,
        [nk_recstdt] datetime NULL,
        [nk_recstln] numeric(20,6) NOT NULL DEFAULT 0,
        [nk_reccfwd] numeric(20,6) NOT NULL DEFAULT 0,
        [nk_key1] varchar(max) NULL DEFAULT '',
        [nk_key2] varchar(max) NULL DEFAULT '',
        [nk_key3] varchar(max) NULL DEFAULT '',
        [nk_key4] varchar(max) NULL DEFAULT '',
        [sq_memo] varchar(max) NULL DEFAULT '',
        [nk_ecb] varchar(max) NULL DEFAULT '',
        [nk_ecbrec] bit NOT NULL DEFAULT 0,
        [nk_ecbpay] bit NOT NULL DEFAULT 0,
        [nk_ecbdwn] bit NOT NULL DEFAULT 0,
        [nk_notice] numeric(20,6) NOT NULL DEFAULT 0,
        [nk_dwnlck] varchar(max) NULL DEFAULT '',
        [nk_bic] varchar(max) NULL DEFAULT '',
        [nk_iban] varchar(max) NULL DEFAULT '',
        [nk_bkname] varchar(max) NULL DEFAULT '',
        [nk_email] varchar(max) NULL DEFAULT '',
        [nk_wwwpage] varchar(max) NULL DEFAULT '',
        [nk_sepa] bit NOT NULL DEFAULT 0,
        [nk_private] bit NOT NULL DEFAULT 0,
        [nk_sepctry] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_nbank] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'nbank'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('nbank', @version, GETDATE())
END
SELECT 'Created table nbank'
