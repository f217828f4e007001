-- Creation of table [wtran] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'TU+ZPMc3tgOv8Z7I3K0UbHFmKNI' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wtran]') IS NULL
    CREATE TABLE [wtran] (
        [wr_ref] varchar(max) NULL DEFAULT '',
        [wr_trncde] varchar(max) NULL DEFAULT '',
        [wr_permval] numeric(20,6) NOT NULL DEFAULT 0,
        [wr_tempval] numeric(20,6) NOT NULL DEFAULT 0,
        [wr_units] numeric(20,6) NOT NULL DEFAULT 0,
        [wr_rate] numeric(20,6) NOT NULL DEFAULT 0,
        [wr_payval] numeric(20,6) NOT NULL DEFAULT 0,
        [wr_baltd] numeric(20,6) NOT NULL DEFAULT 0,
        [wr_baltdtp] numeric(20,6) NOT NULL DEFAULT 0,
        [wr_perprm] varchar(max) NULL DEFAULT '',
        [wr_pertmp] varchar(max) NULL DEFAULT '',
        [wr_group] varchar(max) NULL DEFAULT '',
        [wr_tcoride] bit NOT NULL DEFAULT 0,
        [wr_project] varchar(max) NULL DEFAULT '',
        [wr_job] varchar(max) NULL DEFAULT '',
        [wr_taxyear] varchar(max) NULL DEFAULT '',
        [wr_payprd] varchar(max) NULL DEFAULT '',
        [wr_payfrq] varchar(max) NULL DEFAULT '',
        [wr_paydte] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_wtran] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wtran'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wtran', @version, GETDATE())
END
SELECT 'Created table wtran'
