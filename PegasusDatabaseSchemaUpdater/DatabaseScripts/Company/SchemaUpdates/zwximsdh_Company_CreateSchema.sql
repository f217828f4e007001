-- Creation of table [zwximsdh] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'bFnhXTWyaO0uqAVVsIh37PTpn/Q' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zwximsdh]') IS NULL
    CREATE TABLE [zwximsdh] (
        [id] int NOT NULL,
        [zsh_btchid] int NOT NULL DEFAULT 0,
        [zsh_doc] nvarchar(max) NULL DEFAULT '',
        [zsh_account] nvarchar(max) NULL DEFAULT '',
        [zsh_name] nvarchar(max) NULL DEFAULT '',
        [zsh_sgrp] nvarchar(max) NULL DEFAULT '',
        [zsh_sgrpds] nvarchar(max) NULL DEFAULT '',
        [zsh_date] datetime NULL,
        [zsh_cusref] nvarchar(max) NULL DEFAULT '',
        [zsh_raised] nvarchar(max) NULL DEFAULT '',
        [zsh_exvat] decimal(18,2) NOT NULL DEFAULT 0,
        [zsh_odovr] bit NOT NULL DEFAULT 0,
        [zsh_s1ovr] bit NOT NULL DEFAULT 0,
        [zsh_sd1ovr] bit NOT NULL DEFAULT 0,
        [zsh_s2ovr] bit NOT NULL DEFAULT 0,
        [zsh_sd2ovr] bit NOT NULL DEFAULT 0,
        [zsh_lpovr] bit NOT NULL DEFAULT 0,
        [zsh_ldovr] bit NOT NULL DEFAULT 0,
        [zsh_status] decimal(18,2) NOT NULL DEFAULT 0,
        [zsh_cmt] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_zwximsdh_zwximb_systempwxbatchheader_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_zwximsdh] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zwximsdh'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zwximsdh', @version, GETDATE())
END
SELECT 'Created table zwximsdh'
