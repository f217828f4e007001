-- Creation of table [nhead] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'DEKw6NpuHR/Wjxw/HnigmxkcdIA' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[nhead]') IS NULL
    CREATE TABLE [nhead] (
        [nh_ref] varchar(max) NULL DEFAULT '',
        [nh_date] datetime NULL,
        [nh_inp] varchar(max) NULL DEFAULT '',
        [nh_narr] varchar(max) NULL DEFAULT '',
        [nh_recur] bit NOT NULL DEFAULT 0,
        [nh_retain] bit NOT NULL DEFAULT 0,
        [nh_freq] varchar(max) NULL DEFAULT '',
        [nh_days] numeric(20,6) NOT NULL DEFAULT 0,
        [nh_periods] numeric(20,6) NOT NULL DEFAULT 0,
        [nh_plast] numeric(20,6) NOT NULL DEFAULT 0,
        [nh_ldate] datetime NULL,
        [nh_ndate] datetime NULL,
        [nh_rev] bit NOT NULL DEFAULT 0,
        [nh_drtot] numeric(20,6) NOT NULL DEFAULT 0,
        [nh_crtot] numeric(20,6) NOT NULL DEFAULT 0,
        [nh_times] numeric(20,6) NOT NULL DEFAULT 0,
        [nh_journal] numeric(20,6) NOT NULL DEFAULT 0,
        [nh_ylast] numeric(20,6) NOT NULL DEFAULT 0,
        [nh_memo] varchar(max) NULL DEFAULT '',
        [nh_vatanal] bit NOT NULL DEFAULT 0,
        [nh_fcurr] varchar(max) NULL DEFAULT '',
        [nh_fcrate] numeric(20,6) NOT NULL DEFAULT 0,
        [nh_fcmult] bit NOT NULL DEFAULT 0,
        [nh_fcdec] numeric(20,6) NOT NULL DEFAULT 0,
        [nh_fdrtot] numeric(20,6) NOT NULL DEFAULT 0,
        [nh_fcrtot] numeric(20,6) NOT NULL DEFAULT 0,
        [nh_nlpdate] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_nhead] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'nhead'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('nhead', @version, GETDATE())
END
SELECT 'Created table nhead'
