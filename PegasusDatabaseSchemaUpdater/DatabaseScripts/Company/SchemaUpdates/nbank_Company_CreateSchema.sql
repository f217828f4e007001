-- Creation of table [nbank] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'MTBH4L8pHL1il6LXinB4OG6htVI' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[nbank]') IS NULL
    CREATE TABLE [nbank] (
        [id] int NOT NULL,
        [nk_acnt] nvarchar(max) NULL DEFAULT '',
        [nk_cntr] nvarchar(max) NULL DEFAULT '',
        [nk_desc] nvarchar(max) NULL DEFAULT '',
        [nk_petty] bit NOT NULL DEFAULT 0,
        [nk_sort] nvarchar(max) NULL DEFAULT '',
        [nk_number] nvarchar(max) NULL DEFAULT '',
        [nk_addr1] nvarchar(max) NULL DEFAULT '',
        [nk_addr2] nvarchar(max) NULL DEFAULT '',
        [nk_addr3] nvarchar(max) NULL DEFAULT '',
        [nk_addr4] nvarchar(max) NULL DEFAULT '',
        [nk_pstcode] nvarchar(max) NULL DEFAULT '',
        [nk_teleno] nvarchar(max) NULL DEFAULT '',
        [nk_faxno] nvarchar(max) NULL DEFAULT '',
        [nk_contact] nvarchar(max) NULL DEFAULT '',
        [nk_title] nvarchar(max) NULL DEFAULT '',
        [nk_fcurr] nvarchar(max) NULL DEFAULT '',
        [nk_fcdec] decimal(18,2) NOT NULL DEFAULT 0,
        [nk_recbal] decimal(18,2) NOT NULL DEFAULT 0,
        [nk_curbal] decimal(18,2) NOT NULL DEFAULT 0,
        [nk_ovrdrft] decimal(18,2) NOT NULL DEFAULT 0,
        [nk_chqrep] nvarchar(max) NULL DEFAULT '',
        [nk_lstrecl] decimal(18,2) NOT NULL DEFAULT 0,
        [nk_lststno] decimal(18,2) NOT NULL DEFAULT 0,
        [nk_lststdt] datetime NULL,
        [nk_lstchq] decimal(18,2) NOT NULL DEFAULT 0,
        [nk_lstpslp] decimal(18,2) NOT NULL DEFAULT 0,
        [nk_matlock] nvarchar(max) NULL DEFAULT '',
        [nk_reclock] nvarchar(max) NULL DEFAULT '',
        [nk_reclnum] decimal(18,2) NOT NULL DEFAULT 0,
        [nk_recldte] datetime NULL,
        [nk_recstfr] decimal(18,2) NOT NULL DEFAULT 0,
        [nk_recstto] decimal(18,2) NOT NULL DEFAULT 0,
        [nk_recstdt] datetime NULL,
        [nk_recstln] decimal(18,2) NOT NULL DEFAULT 0,
        [nk_reccfwd] decimal(18,2) NOT NULL DEFAULT 0,
        [nk_key1] nvarchar(max) NULL DEFAULT '',
        [nk_key2] nvarchar(max) NULL DEFAULT '',
        [nk_key3] nvarchar(max) NULL DEFAULT '',
        [nk_key4] nvarchar(max) NULL DEFAULT '',
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [nk_ecb] nvarchar(max) NULL DEFAULT '',
        [nk_ecbrec] bit NOT NULL DEFAULT 0,
        [nk_ecbpay] bit NOT NULL DEFAULT 0,
        [nk_ecbdwn] bit NOT NULL DEFAULT 0,
        [nk_notice] decimal(18,2) NOT NULL DEFAULT 0,
        [nk_dwnlck] nvarchar(max) NULL DEFAULT '',
        [nk_bic] nvarchar(max) NULL DEFAULT '',
        [nk_iban] nvarchar(max) NULL DEFAULT '',
        [nk_bkname] nvarchar(max) NULL DEFAULT '',
        [nk_email] nvarchar(max) NULL DEFAULT '',
        [nk_wwwpage] nvarchar(max) NULL DEFAULT '',
        [nk_sepa] bit NOT NULL DEFAULT 0,
        [nk_private] bit NOT NULL DEFAULT 0,
        [nk_sepctry] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_nbank_nacnt_nominalaccountsnl_id] int NULL DEFAULT 0,
        [_fk_company_nbank_zxchg_systemexchangerate_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_nbank] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'nbank'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('nbank', @version, GETDATE())
END
SELECT 'Created table nbank'
