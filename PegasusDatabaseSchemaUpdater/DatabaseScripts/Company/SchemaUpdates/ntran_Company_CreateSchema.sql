-- Creation of table [ntran] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'FwB1rYqYMvnRHGiEV7fi8QNbWhU' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ntran]') IS NULL
    CREATE TABLE [ntran] (
        [id] int NOT NULL,
        [nt_acnt] nvarchar(max) NULL DEFAULT '',
        [nt_cntr] nvarchar(max) NULL DEFAULT '',
        [nt_type] nvarchar(max) NULL DEFAULT '',
        [nt_subt] nvarchar(max) NULL DEFAULT '',
        [nt_jrnl] decimal(18,2) NOT NULL DEFAULT 0,
        [nt_ref] nvarchar(max) NULL DEFAULT '',
        [nt_inp] nvarchar(max) NULL DEFAULT '',
        [nt_trtype] nvarchar(max) NULL DEFAULT '',
        [nt_cmnt] nvarchar(max) NULL DEFAULT '',
        [nt_trnref] nvarchar(max) NULL DEFAULT '',
        [nt_entr] datetime NULL,
        [nt_value] decimal(18,2) NOT NULL DEFAULT 0,
        [nt_year] decimal(18,2) NOT NULL DEFAULT 0,
        [nt_period] decimal(18,2) NOT NULL DEFAULT 0,
        [nt_rvrse] bit NOT NULL DEFAULT 0,
        [nt_prevyr] bit NOT NULL DEFAULT 0,
        [nt_consol] bit NOT NULL DEFAULT 0,
        [nt_fcurr] nvarchar(max) NULL DEFAULT '',
        [nt_fvalue] decimal(18,2) NOT NULL DEFAULT 0,
        [nt_fcrate] decimal(17,6) NOT NULL DEFAULT 0,
        [nt_fcmult] bit NOT NULL DEFAULT 0,
        [nt_fcdec] decimal(18,2) NOT NULL DEFAULT 0,
        [nt_srcco] nvarchar(max) NULL DEFAULT '',
        [nt_cdesc] nvarchar(max) NULL DEFAULT '',
        [nt_project] nvarchar(max) NULL DEFAULT '',
        [nt_job] nvarchar(max) NULL DEFAULT '',
        [nt_posttyp] nvarchar(max) NULL DEFAULT '',
        [nt_pstgrp] decimal(18,2) NOT NULL DEFAULT 0,
        [nt_pstid] nvarchar(max) NULL DEFAULT '',
        [nt_srcnlid] decimal(18,2) NOT NULL DEFAULT 0,
        [nt_recurr] bit NOT NULL DEFAULT 0,
        [nt_perpost] decimal(18,2) NOT NULL DEFAULT 0,
        [nt_rectify] decimal(18,2) NOT NULL DEFAULT 0,
        [nt_recjrnl] decimal(18,2) NOT NULL DEFAULT 0,
        [nt_vatanal] bit NOT NULL DEFAULT 0,
        [nt_distrib] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_ntran_nacnt_account_id] int NULL DEFAULT 0,
        [_fk_company_ntran_njob_nominaldepartment_id] int NULL DEFAULT 0,
        [_fk_company_ntran_nproj_nominalproject_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_ntran] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ntran'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ntran', @version, GETDATE())
END
SELECT 'Created table ntran'
