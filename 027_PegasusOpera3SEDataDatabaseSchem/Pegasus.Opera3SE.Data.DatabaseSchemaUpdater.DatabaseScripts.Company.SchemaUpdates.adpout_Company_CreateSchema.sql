-- Creation of table [adpout] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'yMxfKuYY4Ry0V6u0KCnbKxAjXfM' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[adpout]') IS NULL
    CREATE TABLE [adpout] (
        [au_acnt] varchar(max) NULL DEFAULT '',
        [au_cntr] varchar(max) NULL DEFAULT '',
        [au_cbtype] varchar(max) NULL DEFAULT '',
        [au_entry] varchar(max) NULL DEFAULT '',
        [au_pbank] varchar(max) NULL DEFAULT '',
        [au_psort] varchar(max) NULL DEFAULT '',
        [au_account] varchar(max) NULL DEFAULT '',
        [au_name] varchar(max) NULL DEFAULT '',
        [au_source] varchar(max) NULL DEFAULT '',
        [au_home] numeric(20,6) NOT NULL DEFAULT 0,
        [au_fcval] numeric(20,6) NOT NULL DEFAULT 0,
        [au_fcurr] varchar(max) NULL DEFAULT '',
        [au_fcdec] numeric(20,6) NOT NULL DEFAULT 0,
        [au_fcmult] bit NOT NULL DEFAULT 0,
        [au_fcrate] numeric(20,6) NOT NULL DEFAULT 0,
        [au_ecbtype] varchar(max) NULL DEFAULT '',
        [au_ecbpayd] datetime NULL,
        [au_pstdate] datetime NULL,
        [au_postgrp] numeric(20,6) NOT NULL DEFAULT 0,
        [au_srcco] varchar(max) NULL DEFAULT '',
        [au_payid] numeric(20,6) NOT NULL DEFAULT 0,
        [au_batchid] numeric(20,6) NOT NULL DEFAULT 0,
        [au_refer] varchar(max) NULL DEFAULT '',
        [au_inputby] varchar(max) NULL DEFAULT '',
        [au_bic] varchar(max) NULL DEFAULT '',
        [au_iban] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_adpout] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'adpout'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('adpout', @version, GETDATE())
END
SELECT 'Created table adpout'
