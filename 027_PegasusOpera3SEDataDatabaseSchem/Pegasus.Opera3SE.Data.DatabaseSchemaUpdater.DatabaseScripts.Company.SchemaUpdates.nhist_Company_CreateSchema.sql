-- Creation of table [nhist] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'MsGuFeG+lv3nGjHvyfwM7r3Ih98' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[nhist]') IS NULL
    CREATE TABLE [nhist] (
        [nh_rectype] numeric(20,6) NOT NULL DEFAULT 0,
        [nh_ntype] varchar(max) NULL DEFAULT '',
        [nh_nsubt] varchar(max) NULL DEFAULT '',
        [nh_nacnt] varchar(max) NULL DEFAULT '',
        [nh_ncntr] varchar(max) NULL DEFAULT '',
        [nh_job] varchar(max) NULL DEFAULT '',
        [nh_project] varchar(max) NULL DEFAULT '',
        [nh_year] numeric(20,6) NOT NULL DEFAULT 0,
        [nh_period] numeric(20,6) NOT NULL DEFAULT 0,
        [nh_bal] numeric(20,6) NOT NULL DEFAULT 0,
        [nh_budg] numeric(20,6) NOT NULL DEFAULT 0,
        [nh_rbudg] numeric(20,6) NOT NULL DEFAULT 0,
        [nh_ptddr] numeric(20,6) NOT NULL DEFAULT 0,
        [nh_ptdcr] numeric(20,6) NOT NULL DEFAULT 0,
        [nh_fbal] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_nhist] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'nhist'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('nhist', @version, GETDATE())
END
SELECT 'Created table nhist'
