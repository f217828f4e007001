-- Creation of table [sdealloct] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'FCXT4XUa1khMmXpMrk/0X0Yhj8A' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[sdealloct]') IS NULL
    CREATE TABLE [sdealloct] (
        [id] int NOT NULL,
        [sg_source] decimal(18,2) NOT NULL DEFAULT 0,
        [sg_trdate] datetime NULL,
        [sg_ref1] nvarchar(max) NULL DEFAULT '',
        [sg_ref2] nvarchar(max) NULL DEFAULT '',
        [sg_trtype] nvarchar(max) NULL DEFAULT '',
        [sg_cbtype] nvarchar(max) NULL DEFAULT '',
        [sg_aeacnt] nvarchar(max) NULL DEFAULT '',
        [sg_aecntr] nvarchar(max) NULL DEFAULT '',
        [sg_aeval1] decimal(18,2) NOT NULL DEFAULT 0,
        [sg_aeval2] decimal(18,2) NOT NULL DEFAULT 0,
        [sg_aeid] int NOT NULL DEFAULT 0,
        [sg_nacnt] nvarchar(max) NULL DEFAULT '',
        [sg_ncntr] nvarchar(max) NULL DEFAULT '',
        [sg_trvalue] decimal(18,2) NOT NULL DEFAULT 0,
        [sg_vatval] decimal(18,2) NOT NULL DEFAULT 0,
        [sg_trbal1] decimal(18,2) NOT NULL DEFAULT 0,
        [sg_trbal2] decimal(18,2) NOT NULL DEFAULT 0,
        [sg_fcurr] nvarchar(max) NULL DEFAULT '',
        [sg_fcrate] decimal(17,6) NOT NULL DEFAULT 0,
        [sg_fcdec] decimal(18,2) NOT NULL DEFAULT 0,
        [sg_fcval] decimal(18,2) NOT NULL DEFAULT 0,
        [sg_fcbal1] decimal(18,2) NOT NULL DEFAULT 0,
        [sg_fcbal2] decimal(18,2) NOT NULL DEFAULT 0,
        [sg_fcmult] bit NOT NULL DEFAULT 0,
        [sg_advance] nvarchar(max) NULL DEFAULT '',
        [sg_nkacnt] nvarchar(max) NULL DEFAULT '',
        [sg_nkcntr] nvarchar(max) NULL DEFAULT '',
        [sg_nkbal1] decimal(18,2) NOT NULL DEFAULT 0,
        [sg_nkbal2] decimal(18,2) NOT NULL DEFAULT 0,
        [sg_entry] nvarchar(max) NULL DEFAULT '',
        [sg_removed] bit NOT NULL DEFAULT 0,
        [sg_postid] nvarchar(max) NULL DEFAULT '',
        [sg_trid] int NOT NULL DEFAULT 0,
        [sg_sfid] int NOT NULL DEFAULT 0,
        [sg_xratadj] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_sdealloct_aentry_cashbookentrysalesrectify_id] int NULL DEFAULT 0,
        [_fk_company_sdealloct_sdealloch_header_id] int NULL DEFAULT 0,
        [_fk_company_sdealloct_stran_salestransaction_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_sdealloct] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'sdealloct'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('sdealloct', @version, GETDATE())
END
SELECT 'Created table sdealloct'
