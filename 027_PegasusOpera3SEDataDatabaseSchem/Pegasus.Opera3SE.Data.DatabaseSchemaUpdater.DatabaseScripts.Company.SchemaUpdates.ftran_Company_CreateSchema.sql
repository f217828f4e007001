-- Creation of table [ftran] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'XKNMBsfDDHu70r6Khvt61zw1/II' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ftran]') IS NULL
    CREATE TABLE [ftran] (
        [ft_asset] varchar(max) NULL DEFAULT '',
        [ft_sub] varchar(max) NULL DEFAULT '',
        [ft_type] varchar(max) NULL DEFAULT '',
        [ft_date] datetime NULL,
        [ft_period] numeric(20,6) NOT NULL DEFAULT 0,
        [ft_year] numeric(20,6) NOT NULL DEFAULT 0,
        [ft_ref1] varchar(max) NULL DEFAULT '',
        [ft_comment] varchar(max) NULL DEFAULT '',
        [ft_inputby] varchar(max) NULL DEFAULT '',
        [ft_deprty] numeric(20,6) NOT NULL DEFAULT 0,
        [ft_qty] numeric(20,6) NOT NULL DEFAULT 0,
        [ft_deprtp] numeric(20,6) NOT NULL DEFAULT 0,
        [ft_oldloc] varchar(max) NULL DEFAULT '',
        [ft_oldcntr] varchar(max) NULL DEFAULT '',
        [ft_deprtd] numeric(20,6) NOT NULL DEFAULT 0,
        [ft_dispno] numeric(20,6) NOT NULL DEFAULT 0,
        [ft_loc] varchar(max) NULL DEFAULT '',
        [ft_cntr] varchar(max) NULL DEFAULT '',
        [ft_oldnldp] varchar(max) NULL DEFAULT '',
        [ft_newnldp] varchar(max) NULL DEFAULT '',
        [ft_nldp] varchar(max) NULL DEFAULT '',
        [ft_nasset] varchar(max) NULL DEFAULT '',
        [ft_nsub] varchar(max) NULL DEFAULT '',
        [ft_seq] numeric(20,6) NOT NULL DEFAULT 0,
        [ft_lifeuse] numeric(20,6) NOT NULL DEFAULT 0,
        [ft_writdwn] bit NOT NULL DEFAULT 0,
        [ft_deprun] numeric(20,6) NOT NULL DEFAULT 0,
        [ft_trnsfr] bit NOT NULL DEFAULT 0,
        [ft_curcost] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_ftran] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ftran'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ftran', @version, GETDATE())
END
SELECT 'Created table ftran'
