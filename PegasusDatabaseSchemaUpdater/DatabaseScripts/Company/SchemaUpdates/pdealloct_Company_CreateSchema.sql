-- Creation of table [pdealloct] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'H4kqoi/nSaIKhpkobo0DO3Rgc30' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[pdealloct]') IS NULL
    CREATE TABLE [pdealloct] (
        [id] int NOT NULL,
        [pg_source] decimal(18,2) NOT NULL DEFAULT 0,
        [pg_trdate] datetime NULL,
        [pg_ref1] nvarchar(max) NULL DEFAULT '',
        [pg_ref2] nvarchar(max) NULL DEFAULT '',
        [pg_trtype] nvarchar(max) NULL DEFAULT '',
        [pg_cbtype] nvarchar(max) NULL DEFAULT '',
        [pg_aeacnt] nvarchar(max) NULL DEFAULT '',
        [pg_aecntr] nvarchar(max) NULL DEFAULT '',
        [pg_aeval1] decimal(18,2) NOT NULL DEFAULT 0,
        [pg_aeval2] decimal(18,2) NOT NULL DEFAULT 0,
        [pg_aeid] int NOT NULL DEFAULT 0,
        [pg_nacnt] nvarchar(max) NULL DEFAULT '',
        [pg_ncntr] nvarchar(max) NULL DEFAULT '',
        [pg_trvalue] decimal(18,2) NOT NULL DEFAULT 0,
        [pg_vatval] decimal(18,2) NOT NULL DEFAULT 0,
        [pg_trbal1] decimal(18,2) NOT NULL DEFAULT 0,
        [pg_trbal2] decimal(18,2) NOT NULL DEFAULT 0,
        [pg_fcurr] nvarchar(max) NULL DEFAULT '',
        [pg_fcrate] decimal(17,6) NOT NULL DEFAULT 0,
        [pg_fcdec] decimal(18,2) NOT NULL DEFAULT 0,
        [pg_fcval] decimal(18,2) NOT NULL DEFAULT 0,
        [pg_fcbal1] decimal(18,2) NOT NULL DEFAULT 0,
        [pg_fcbal2] decimal(18,2) NOT NULL DEFAULT 0,
        [pg_fcmult] bit NOT NULL DEFAULT 0,
        [pg_advance] nvarchar(max) NULL DEFAULT '',
        [pg_nkacnt] nvarchar(max) NULL DEFAULT '',
        [pg_nkcntr] nvarchar(max) NULL DEFAULT '',
        [pg_nkbal1] decimal(18,2) NOT NULL DEFAULT 0,
        [pg_nkbal2] decimal(18,2) NOT NULL DEFAULT 0,
        [pg_entry] nvarchar(max) NULL DEFAULT '',
        [pg_removed] bit NOT NULL DEFAULT 0,
        [pg_postid] nvarchar(max) NULL DEFAULT '',
        [pg_trid] int NOT NULL DEFAULT 0,
        [pg_pfid] int NOT NULL DEFAULT 0,
        [pg_xratadj] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_pdealloct_aentry_cashbookentrypurchaserectify_id] int NULL DEFAULT 0,
        [_fk_company_pdealloct_pdealloch_header_id] int NULL DEFAULT 0,
        [_fk_company_pdealloct_ptran_purchasetransaction_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_pdealloct] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'pdealloct'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('pdealloct', @version, GETDATE())
END
SELECT 'Created table pdealloct'
