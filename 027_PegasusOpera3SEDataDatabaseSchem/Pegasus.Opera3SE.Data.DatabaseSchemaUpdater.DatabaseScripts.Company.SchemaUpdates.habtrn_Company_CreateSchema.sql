-- Creation of table [habtrn] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'mX9VlpYu8KB+FuNwvkgDG/89Ywk' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[habtrn]') IS NULL
    CREATE TABLE [habtrn] (
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [hb_ref] varchar(max) NULL DEFAULT '',
        [hb_group] varchar(max) NULL DEFAULT '',
        [hb_code] varchar(max) NULL DEFAULT '',
        [hb_fdate] datetime NULL,
        [hb_tdate] datetime NULL,
        [hb_days] numeric(20,6) NOT NULL DEFAULT 0,
        [hb_notify] varchar(max) NULL DEFAULT '',
        [hb_method] varchar(max) NULL DEFAULT '',
        [hb_certif] bit NOT NULL DEFAULT 0,
        [hb_expdte] datetime NULL,
        [hb_reason] varchar(max) NULL DEFAULT '',
        [hb_edesc] varchar(max) NULL DEFAULT '',
        [hb_cost] numeric(20,6) NOT NULL DEFAULT 0,
        [hb_fhalf] bit NOT NULL DEFAULT 0,
        [hb_units] numeric(20,6) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [hb_sspspc] numeric(20,6) NOT NULL DEFAULT 0,
        [hb_spcdt] datetime NULL,
        [hb_spccmnt] varchar(max) NULL DEFAULT '',
        [hb_piwind] numeric(20,6) NOT NULL DEFAULT 0,
        [hb_tssppd] numeric(20,6) NOT NULL DEFAULT 0,
        [hb_lssppd] numeric(20,6) NOT NULL DEFAULT 0,
        [hb_qdays] numeric(20,6) NOT NULL DEFAULT 0,
        [hb_avgern] numeric(20,6) NOT NULL DEFAULT 0,
        [hb_oavgern] numeric(20,6) NOT NULL DEFAULT 0,
        [hb_rpstdt] datetime NULL,
        [hb_rpendt] datetime NULL,
        [hb_tosppd] numeric(20,6) NOT NULL DEFAULT 0,
        [hb_losppd] numeric(20,6) NOT NULL DEFAULT 0,
        [pwxid] varchar(max) NULL DEFAULT '',
        [id] int NOT NULL,
        CONSTRAINT [PK_habtrn] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'habtrn'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('habtrn', @version, GETDATE())
END
SELECT 'Created table habtrn'
