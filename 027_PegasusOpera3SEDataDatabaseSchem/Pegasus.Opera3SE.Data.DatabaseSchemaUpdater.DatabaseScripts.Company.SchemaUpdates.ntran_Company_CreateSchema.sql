-- Creation of table [ntran] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'InEMGdEcAqMD7Gtzno505S9LVuw' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ntran]') IS NULL
    CREATE TABLE [ntran] (
        [nt_acnt] varchar(max) NULL DEFAULT '',
        [nt_cntr] varchar(max) NULL DEFAULT '',
        [nt_type] varchar(max) NULL DEFAULT '',
        [nt_subt] varchar(max) NULL DEFAULT '',
        [nt_jrnl] numeric(20,6) NOT NULL DEFAULT 0,
        [nt_ref] varchar(max) NULL DEFAULT '',
        [nt_inp] varchar(max) NULL DEFAULT '',
        [nt_trtype] varchar(max) NULL DEFAULT '',
        [nt_cmnt] varchar(max) NULL DEFAULT '',
        [nt_trnref] varchar(max) NULL DEFAULT '',
        [nt_entr] datetime NULL,
        [nt_value] numeric(20,6) NOT NULL DEFAULT 0,
        [nt_year] numeric(20,6) NOT NULL DEFAULT 0,
        [nt_period] numeric(20,6) NOT NULL DEFAULT 0,
        [nt_rvrse] bit NOT NULL DEFAULT 0,
        [nt_prevyr] bit NOT NULL DEFAULT 0,
        [nt_consol] bit NOT NULL DEFAULT 0,
        [nt_fcurr] varchar(max) NULL DEFAULT '',
        [nt_fvalue] numeric(20,6) NOT NULL DEFAULT 0,
        [nt_fcrate] numeric(20,6) NOT NULL DEFAULT 0,
        [nt_fcmult] bit NOT NULL DEFAULT 0,
        [nt_fcdec] numeric(20,6) NOT NULL DEFAULT 0,
        [nt_srcco] varchar(max) NULL DEFAULT '',
        [nt_cdesc] varchar(max) NULL DEFAULT '',
        [nt_project] varchar(max) NULL DEFAULT '',
        [nt_job] varchar(max) NULL DEFAULT '',
        [nt_posttyp] varchar(max) NULL DEFAULT '',
        [nt_pstgrp] numeric(20,6) NOT NULL DEFAULT 0,
        [nt_pstid] varchar(max) NULL DEFAULT '',
        [nt_srcnlid] numeric(20,6) NOT NULL DEFAULT 0,
        [nt_recurr] bit NOT NULL DEFAULT 0,
        [nt_perpost] numeric(20,6) NOT NULL DEFAULT 0,
        [nt_rectify] numeric(20,6) NOT NULL DEFAULT 0,
        [nt_recjrnl] numeric(20,6) NOT NULL DEFAULT 0,
        [nt_vatanal] bit NOT NULL DEFAULT 0,
        [nt_distrib] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_ntran] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ntran'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ntran', @version, GETDATE())
END
SELECT 'Created table ntran'
