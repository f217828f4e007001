-- Creation of table [fassex] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'hfR5VgacLsH1b8bIBJBp4s0n3B8' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[fassex]') IS NULL
    CREATE TABLE [fassex] (
        [id] int NOT NULL,
        [fe_asset] nvarchar(max) NULL DEFAULT '',
        [fe_sub] nvarchar(max) NULL DEFAULT '',
        [fe_name] nvarchar(max) NULL DEFAULT '',
        [fe_addr1] nvarchar(max) NULL DEFAULT '',
        [fe_addr2] nvarchar(max) NULL DEFAULT '',
        [fe_addr3] nvarchar(max) NULL DEFAULT '',
        [fe_addr4] nvarchar(max) NULL DEFAULT '',
        [fe_pstcode] nvarchar(max) NULL DEFAULT '',
        [fe_tel] nvarchar(max) NULL DEFAULT '',
        [fe_faxno] nvarchar(max) NULL DEFAULT '',
        [fe_contact] nvarchar(max) NULL DEFAULT '',
        [fe_locdeed] nvarchar(max) NULL DEFAULT '',
        [fe_leaset] nvarchar(max) NULL DEFAULT '',
        [fe_leased] datetime NULL,
        [fe_colour] nvarchar(max) NULL DEFAULT '',
        [fe_engine] nvarchar(max) NULL DEFAULT '',
        [fe_regnum] nvarchar(max) NULL DEFAULT '',
        [fe_chsnum] nvarchar(max) NULL DEFAULT '',
        [fe_fltnum] nvarchar(max) NULL DEFAULT '',
        [fe_regdate] datetime NULL,
        [fe_rfldate] datetime NULL,
        [fe_motdate] datetime NULL,
        [fe_tmiles] decimal(18,2) NOT NULL DEFAULT 0,
        [fe_bmiles] decimal(18,2) NOT NULL DEFAULT 0,
        [fe_pmiles] decimal(18,2) NOT NULL DEFAULT 0,
        [fe_hw] nvarchar(max) NULL DEFAULT '',
        [fe_os] nvarchar(max) NULL DEFAULT '',
        [fe_scr] nvarchar(max) NULL DEFAULT '',
        [fe_mou] nvarchar(max) NULL DEFAULT '',
        [fe_oth] nvarchar(max) NULL DEFAULT '',
        [fe_key] nvarchar(max) NULL DEFAULT '',
        [fe_sw] nvarchar(max) NULL DEFAULT '',
        [fe_maintby] nvarchar(max) NULL DEFAULT '',
        [fe_mnttel] nvarchar(max) NULL DEFAULT '',
        [fe_wardat] datetime NULL,
        [fe_mntdat] datetime NULL,
        [fe_mntcost] decimal(18,2) NOT NULL DEFAULT 0,
        [fe_repval] decimal(18,2) NOT NULL DEFAULT 0,
        [fe_repdate] datetime NULL,
        [fe_mntref] nvarchar(max) NULL DEFAULT '',
        [fe_milesd] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_fassex] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'fassex'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('fassex', @version, GETDATE())
END
SELECT 'Created table fassex'
