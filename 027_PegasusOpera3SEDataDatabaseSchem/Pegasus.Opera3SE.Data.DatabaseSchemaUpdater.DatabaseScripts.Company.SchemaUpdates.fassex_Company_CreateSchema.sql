-- Creation of table [fassex] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'FUa9vtWbZ19P8BcZvlWaSsqyOiE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[fassex]') IS NULL
    CREATE TABLE [fassex] (
        [fe_asset] varchar(max) NULL DEFAULT '',
        [fe_sub] varchar(max) NULL DEFAULT '',
        [fe_name] varchar(max) NULL DEFAULT '',
        [fe_addr1] varchar(max) NULL DEFAULT '',
        [fe_addr2] varchar(max) NULL DEFAULT '',
        [fe_addr3] varchar(max) NULL DEFAULT '',
        [fe_addr4] varchar(max) NULL DEFAULT '',
        [fe_pstcode] varchar(max) NULL DEFAULT '',
        [fe_tel] varchar(max) NULL DEFAULT '',
        [fe_faxno] varchar(max) NULL DEFAULT '',
        [fe_contact] varchar(max) NULL DEFAULT '',
        [fe_locdeed] varchar(max) NULL DEFAULT '',
        [fe_leaset] varchar(max) NULL DEFAULT '',
        [fe_leased] datetime NULL,
        [fe_colour] varchar(max) NULL DEFAULT '',
        [fe_engine] varchar(max) NULL DEFAULT '',
        [fe_regnum] varchar(max) NULL DEFAULT '',
        [fe_chsnum] varchar(max) NULL DEFAULT '',
        [fe_fltnum] varchar(max) NULL DEFAULT '',
        [fe_regdate] datetime NULL,
        [fe_rfldate] datetime NULL,
        [fe_motdate] datetime NULL,
        [fe_tmiles] numeric(20,6) NOT NULL DEFAULT 0,
        [fe_bmiles] numeric(20,6) NOT NULL DEFAULT 0,
        [fe_pmiles] numeric(20,6) NOT NULL DEFAULT 0,
        [fe_hw] varchar(max) NULL DEFAULT '',
        [fe_os] varchar(max) NULL DEFAULT '',
        [fe_scr] varchar(max) NULL DEFAULT '',
        [fe_mou] varchar(max) NULL DEFAULT '',
        [fe_oth] varchar(max) NULL DEFAULT '',
        [fe_key] varchar(max) NULL DEFAULT '',
        [fe_sw] varchar(max) NULL DEFAULT '',
        [fe_maintby] varchar(max) NULL DEFAULT '',
        [fe_mnttel] varchar(max) NULL DEFAULT '',
        [fe_wardat] datetime NULL,
        [fe_mntdat] datetime NULL,
        [fe_mntcost] numeric(20,6) NOT NULL DEFAULT 0,
        [fe_repval] numeric(20,6) NOT NULL DEFAULT 0,
        [fe_repdate] datetime NULL,
        [fe_mntref] varchar(max) NULL DEFAULT '',
        [fe_milesd] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_fassex] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'fassex'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('fassex', @version, GETDATE())
END
SELECT 'Created table fassex'
