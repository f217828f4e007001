-- Creation of table [ftrex] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'ouXoQz051fFE79qCesLQnfNpTEY' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ftrex]') IS NULL
    CREATE TABLE [ftrex] (
        [fr_asset] varchar(max) NULL DEFAULT '',
        [fr_sub] varchar(max) NULL DEFAULT '',
        [fr_type] varchar(max) NULL DEFAULT '',
        [fr_period] numeric(20,6) NOT NULL DEFAULT 0,
        [fr_year] numeric(20,6) NOT NULL DEFAULT 0,
        [fr_dispno] numeric(20,6) NOT NULL DEFAULT 0,
        [fr_dspname] varchar(max) NULL DEFAULT '',
        [fr_revalue] numeric(20,6) NOT NULL DEFAULT 0,
        [fr_backdat] bit NOT NULL DEFAULT 0,
        [fr_pstjrnl] bit NOT NULL DEFAULT 0,
        [fd_depfull] bit NOT NULL DEFAULT 0,
        [fd_nlda] varchar(max) NULL DEFAULT '',
        [fd_nldp] varchar(max) NULL DEFAULT '',
        [fd_nlca] varchar(max) NULL DEFAULT '',
        [fd_nldt] varchar(max) NULL DEFAULT '',
        [fr_explife] numeric(20,6) NOT NULL DEFAULT 0,
        [fr_remlife] numeric(20,6) NOT NULL DEFAULT 0,
        [fr_dep1st] bit NOT NULL DEFAULT 0,
        [fr_deplst] bit NOT NULL DEFAULT 0,
        [fr_catg] varchar(max) NULL DEFAULT '',
        [fr_depfull] bit NOT NULL DEFAULT 0,
        [fr_nlca] varchar(max) NULL DEFAULT '',
        [fr_nldt] varchar(max) NULL DEFAULT '',
        [fr_nlda] varchar(max) NULL DEFAULT '',
        [fr_nlalloc] bit NOT NULL DEFAULT 0,
        [fd_catg] varchar(max) NULL DEFAULT '',
        [fd_depmeth] numeric(20,6) NOT NULL DEFAULT 0,
        [fd_explife] numeric(20,6) NOT NULL DEFAULT 0,
        [fr_inter] bit NOT NULL DEFAULT 0,
        [fr_deprate] numeric(20,6) NOT NULL DEFAULT 0,
        [fr_resdval] numeric(20,6) NOT NULL DEFAULT 0,
        [fr_curcost] numeric(20,6) NOT NULL DEFAULT 0,
        [fr_curnbv] numeric(20,6) NOT NULL DEFAULT 0,
        [fr_insrval] numeric(20,6) NOT NULL DEFAULT 0,
        [fr_proloss] numeric(20,6) NOT NULL DEFAULT 0,
        [fd_curcost] numeric(20,6) NOT NULL DEFAULT 0,
        [fd_resdval] numeric(20,6) NOT NULL DEFAULT 0,
        [fd_curnbv] numeric(20,6) NOT NULL DEFAULT 0,
        [fd_insrval] numeric(20,6) NOT NULL DEFAULT 0,
        [fd_deprate] numeric(20,6) NOT NULL DEFAULT 0,
        [fd_deprtd] numeric(20,6) NOT NULL DEFAULT 0,
        [fd_deprty] numeric(20,6) NOT NULL DEFAULT 0,
        [fd_remlife] numeric(20,6) NOT NULL DEFAULT 0,
        [fd_deprtp] numeric(20,6) NOT NULL DEFAULT 0,
        [fd_dep1st] bit NOT NULL DEFAULT 0,
        [fr_dsptype] varchar(max) NULL DEFAULT '',
        [fd_deplst] bit NOT NULL DEFAULT 0,
        [fr_dspinv] varchar(max) NULL DEFAULT '',
        [fr_depmeth] numeric(20,6) NOT NULL DEFAULT 0,
        [fr_dspinvd] datetime NULL,
        [fr_orgqty] numeric(20,6) NOT NULL DEFAULT 0,
        [fr_dspval] numeric(20,6) NOT NULL DEFAULT 0,
        [fr_dspdepr] numeric(20,6) NOT NULL DEFAULT 0,
        [fr_dspacc] varchar(max) NULL DEFAULT '',
        [fr_deprst] datetime NULL,
        [fr_depper] numeric(20,6) NOT NULL DEFAULT 0,
        [fr_depyear] numeric(20,6) NOT NULL DEFAULT 0,
        [fr_author] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_ftrex] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ftrex'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ftrex', @version, GETDATE())
END
SELECT 'Created table ftrex'
