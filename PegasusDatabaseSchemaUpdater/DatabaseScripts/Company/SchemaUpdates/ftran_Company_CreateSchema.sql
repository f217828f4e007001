-- Creation of table [ftran] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'BxBSX7CXzSwRixRxZS5HO5X4gSY' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ftran]') IS NULL
    CREATE TABLE [ftran] (
        [id] int NOT NULL,
        [ft_asset] nvarchar(max) NULL DEFAULT '',
        [ft_sub] nvarchar(max) NULL DEFAULT '',
        [ft_type] nvarchar(max) NULL DEFAULT '',
        [ft_date] datetime NULL,
        [ft_period] decimal(18,2) NOT NULL DEFAULT 0,
        [ft_year] decimal(18,2) NOT NULL DEFAULT 0,
        [ft_ref1] nvarchar(max) NULL DEFAULT '',
        [ft_comment] nvarchar(max) NULL DEFAULT '',
        [ft_inputby] nvarchar(max) NULL DEFAULT '',
        [ft_deprty] decimal(18,2) NOT NULL DEFAULT 0,
        [ft_qty] decimal(18,2) NOT NULL DEFAULT 0,
        [ft_deprtp] decimal(18,2) NOT NULL DEFAULT 0,
        [ft_oldloc] nvarchar(max) NULL DEFAULT '',
        [ft_oldcntr] nvarchar(max) NULL DEFAULT '',
        [ft_deprtd] decimal(18,2) NOT NULL DEFAULT 0,
        [ft_dispno] decimal(18,2) NOT NULL DEFAULT 0,
        [ft_loc] nvarchar(max) NULL DEFAULT '',
        [ft_cntr] nvarchar(max) NULL DEFAULT '',
        [ft_oldnldp] nvarchar(max) NULL DEFAULT '',
        [ft_newnldp] nvarchar(max) NULL DEFAULT '',
        [ft_nldp] nvarchar(max) NULL DEFAULT '',
        [ft_nasset] nvarchar(max) NULL DEFAULT '',
        [ft_nsub] nvarchar(max) NULL DEFAULT '',
        [ft_seq] decimal(18,2) NOT NULL DEFAULT 0,
        [ft_lifeuse] decimal(18,2) NOT NULL DEFAULT 0,
        [ft_writdwn] bit NOT NULL DEFAULT 0,
        [ft_deprun] decimal(18,2) NOT NULL DEFAULT 0,
        [ft_trnsfr] bit NOT NULL DEFAULT 0,
        [ft_curcost] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_ftran] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ftran'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ftran', @version, GETDATE())
END
SELECT 'Created table ftran'
