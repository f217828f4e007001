-- Creation of table [ndetail] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'aO4JYxxFqgvB7IWVvo2UwFMM2W0' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ndetail]') IS NULL
    CREATE TABLE [ndetail] (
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
        [nt_recurr] bit NOT NULL DEFAULT 0,
        [nt_perpost] decimal(18,2) NOT NULL DEFAULT 0,
        [nt_rectify] decimal(18,2) NOT NULL DEFAULT 0,
        [nt_recjrnl] decimal(18,2) NOT NULL DEFAULT 0,
        [nt_vatanal] bit NOT NULL DEFAULT 0,
        [nt_distrib] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_ndetail] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ndetail'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ndetail', @version, GETDATE())
END
SELECT 'Created table ndetail'
