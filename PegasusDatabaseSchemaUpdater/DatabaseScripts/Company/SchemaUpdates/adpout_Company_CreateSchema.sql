-- Creation of table [adpout] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'r7o6RIdN3dretqYIQiGNliqeEeo' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[adpout]') IS NULL
    CREATE TABLE [adpout] (
        [id] int NOT NULL,
        [au_acnt] nvarchar(max) NULL DEFAULT '',
        [au_cntr] nvarchar(max) NULL DEFAULT '',
        [au_cbtype] nvarchar(max) NULL DEFAULT '',
        [au_entry] nvarchar(max) NULL DEFAULT '',
        [au_pbank] nvarchar(max) NULL DEFAULT '',
        [au_psort] nvarchar(max) NULL DEFAULT '',
        [au_account] nvarchar(max) NULL DEFAULT '',
        [au_name] nvarchar(max) NULL DEFAULT '',
        [au_source] nvarchar(max) NULL DEFAULT '',
        [au_home] decimal(18,2) NOT NULL DEFAULT 0,
        [au_fcval] decimal(18,2) NOT NULL DEFAULT 0,
        [au_fcurr] nvarchar(max) NULL DEFAULT '',
        [au_fcdec] decimal(18,2) NOT NULL DEFAULT 0,
        [au_fcmult] bit NOT NULL DEFAULT 0,
        [au_fcrate] decimal(17,6) NOT NULL DEFAULT 0,
        [au_ecbtype] nvarchar(max) NULL DEFAULT '',
        [au_ecbpayd] datetime NULL,
        [au_pstdate] datetime NULL,
        [au_postgrp] decimal(18,2) NOT NULL DEFAULT 0,
        [au_srcco] nvarchar(max) NULL DEFAULT '',
        [au_payid] decimal(18,2) NOT NULL DEFAULT 0,
        [au_batchid] decimal(18,2) NOT NULL DEFAULT 0,
        [au_refer] nvarchar(max) NULL DEFAULT '',
        [au_inputby] nvarchar(max) NULL DEFAULT '',
        [au_bic] nvarchar(max) NULL DEFAULT '',
        [au_iban] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_adpout] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'adpout'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('adpout', @version, GETDATE())
END
SELECT 'Created table adpout'
