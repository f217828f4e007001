-- Creation of table [zwximsdh] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'l+K7Yo1YxcJp14HmXEVmBaDE/Oc' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zwximsdh]') IS NULL
    CREATE TABLE [zwximsdh] (
        [zsh_btchid] int NOT NULL DEFAULT 0,
        [zsh_doc] varchar(max) NULL DEFAULT '',
        [zsh_account] varchar(max) NULL DEFAULT '',
        [zsh_name] varchar(max) NULL DEFAULT '',
        [zsh_sgrp] varchar(max) NULL DEFAULT '',
        [zsh_sgrpds] varchar(max) NULL DEFAULT '',
        [zsh_date] datetime NULL,
        [zsh_cusref] varchar(max) NULL DEFAULT '',
        [zsh_raised] varchar(max) NULL DEFAULT '',
        [zsh_exvat] numeric(20,6) NOT NULL DEFAULT 0,
        [zsh_odovr] bit NOT NULL DEFAULT 0,
        [zsh_s1ovr] bit NOT NULL DEFAULT 0,
        [zsh_sd1ovr] bit NOT NULL DEFAULT 0,
        [zsh_s2ovr] bit NOT NULL DEFAULT 0,
        [zsh_sd2ovr] bit NOT NULL DEFAULT 0,
        [zsh_lpovr] bit NOT NULL DEFAULT 0,
        [zsh_ldovr] bit NOT NULL DEFAULT 0,
        [zsh_status] numeric(20,6) NOT NULL DEFAULT 0,
        [zsh_cmt] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [ACCOUNT] varchar(max) NULL DEFAULT '',
        [ORDERDATE] datetime NULL,
        [XIMREF] varchar(max) NULL DEFAULT '',
        [XIMDOCNO] smallint NOT NULL DEFAULT 0,
        [ALREADYIMP] varchar(max) NULL DEFAULT '',
        [XIMNOTES] varchar(max) NULL DEFAULT '',
        [XIMFLAG] varchar(max) NULL DEFAULT '',
        [XIMSTORE] varchar(max) NULL DEFAULT '',
        [XIMYN] varchar(max) NULL DEFAULT '',
        [XIMMEMO] varchar(max) NULL DEFAULT '',
        [id] int NOT NULL,
        CONSTRAINT [PK_zwximsdh] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zwximsdh'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zwximsdh', @version, GETDATE())
END
SELECT 'Created table zwximsdh'
