-- Creation of table [ftrex] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'ER3DAZ9kIFhNSMBtO5kv0mHZRXA' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ftrex]') IS NULL
    CREATE TABLE [ftrex] (
        [id] int NOT NULL,
        [fr_asset] nvarchar(max) NULL DEFAULT '',
        [fr_sub] nvarchar(max) NULL DEFAULT '',
        [fr_type] nvarchar(max) NULL DEFAULT '',
        [fr_period] decimal(18,2) NOT NULL DEFAULT 0,
        [fr_year] decimal(18,2) NOT NULL DEFAULT 0,
        [fr_dispno] decimal(18,2) NOT NULL DEFAULT 0,
        [fr_dspname] nvarchar(max) NULL DEFAULT '',
        [fr_revalue] decimal(18,2) NOT NULL DEFAULT 0,
        [fr_backdat] bit NOT NULL DEFAULT 0,
        [fr_pstjrnl] bit NOT NULL DEFAULT 0,
        [fd_depfull] bit NOT NULL DEFAULT 0,
        [fd_nlda] nvarchar(max) NULL DEFAULT '',
        [fd_nldp] nvarchar(max) NULL DEFAULT '',
        [fd_nlca] nvarchar(max) NULL DEFAULT '',
        [fd_nldt] nvarchar(max) NULL DEFAULT '',
        [fr_explife] decimal(18,2) NOT NULL DEFAULT 0,
        [fr_remlife] decimal(18,2) NOT NULL DEFAULT 0,
        [fr_dep1st] bit NOT NULL DEFAULT 0,
        [fr_deplst] bit NOT NULL DEFAULT 0,
        [fr_catg] nvarchar(max) NULL DEFAULT '',
        [fr_depfull] bit NOT NULL DEFAULT 0,
        [fr_nlca] nvarchar(max) NULL DEFAULT '',
        [fr_nldt] nvarchar(max) NULL DEFAULT '',
        [fr_nlda] nvarchar(max) NULL DEFAULT '',
        [fr_nlalloc] bit NOT NULL DEFAULT 0,
        [fd_catg] nvarchar(max) NULL DEFAULT '',
        [fd_depmeth] decimal(18,2) NOT NULL DEFAULT 0,
        [fd_explife] decimal(18,2) NOT NULL DEFAULT 0,
        [fr_inter] bit NOT NULL DEFAULT 0,
        [fr_deprate] decimal(18,2) NOT NULL DEFAULT 0,
        [fr_resdval] decimal(18,2) NOT NULL DEFAULT 0,
        [fr_curcost] decimal(18,2) NOT NULL DEFAULT 0,
        [fr_curnbv] decimal(18,2) NOT NULL DEFAULT 0,
        [fr_insrval] decimal(18,2) NOT NULL DEFAULT 0,
        [fr_proloss] decimal(18,2) NOT NULL DEFAULT 0,
        [fd_curcost] decimal(18,2) NOT NULL DEFAULT 0,
        [fd_resdval] decimal(18,2) NOT NULL DEFAULT 0,
        [fd_curnbv] decimal(18,2) NOT NULL DEFAULT 0,
        [fd_insrval] decimal(18,2) NOT NULL DEFAULT 0,
        [fd_deprate] decimal(18,2) NOT NULL DEFAULT 0,
        [fd_deprtd] decimal(18,2) NOT NULL DEFAULT 0,
        [fd_deprty] decimal(18,2) NOT NULL DEFAULT 0,
        [fd_remlife] decimal(18,2) NOT NULL DEFAULT 0,
        [fd_deprtp] decimal(18,2) NOT NULL DEFAULT 0,
        [fd_dep1st] bit NOT NULL DEFAULT 0,
        [fr_dsptype] nvarchar(max) NULL DEFAULT '',
        [fd_deplst] bit NOT NULL DEFAULT 0,
        [fr_dspinv] nvarchar(max) NULL DEFAULT '',
        [fr_depmeth] decimal(18,2) NOT NULL DEFAULT 0,
        [fr_dspinvd] datetime NULL,
        [fr_orgqty] decimal(18,2) NOT NULL DEFAULT 0,
        [fr_dspval] decimal(18,2) NOT NULL DEFAULT 0,
        [fr_dspdepr] decimal(18,2) NOT NULL DEFAULT 0,
        [fr_dspacc] nvarchar(max) NULL DEFAULT '',
        [fr_deprst] datetime NULL,
        [fr_depper] decimal(18,2) NOT NULL DEFAULT 0,
        [fr_depyear] decimal(18,2) NOT NULL DEFAULT 0,
        [fr_author] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_ftrex] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ftrex'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ftrex', @version, GETDATE())
END
SELECT 'Created table ftrex'
