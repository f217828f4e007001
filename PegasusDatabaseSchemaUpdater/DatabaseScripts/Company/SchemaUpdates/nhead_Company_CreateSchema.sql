-- Creation of table [nhead] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'Ev6Q5hygd4qziW0OpzVrPjIer+E' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[nhead]') IS NULL
    CREATE TABLE [nhead] (
        [id] int NOT NULL,
        [nh_ref] nvarchar(max) NULL DEFAULT '',
        [nh_date] datetime NULL,
        [nh_inp] nvarchar(max) NULL DEFAULT '',
        [nh_narr] nvarchar(max) NULL DEFAULT '',
        [nh_recur] bit NOT NULL DEFAULT 0,
        [nh_retain] bit NOT NULL DEFAULT 0,
        [nh_freq] nvarchar(max) NULL DEFAULT '',
        [nh_days] decimal(18,2) NOT NULL DEFAULT 0,
        [nh_periods] decimal(18,2) NOT NULL DEFAULT 0,
        [nh_plast] decimal(18,2) NOT NULL DEFAULT 0,
        [nh_ldate] datetime NULL,
        [nh_ndate] datetime NULL,
        [nh_rev] bit NOT NULL DEFAULT 0,
        [nh_drtot] decimal(18,2) NOT NULL DEFAULT 0,
        [nh_crtot] decimal(18,2) NOT NULL DEFAULT 0,
        [nh_times] decimal(18,2) NOT NULL DEFAULT 0,
        [nh_journal] decimal(18,2) NOT NULL DEFAULT 0,
        [nh_ylast] decimal(18,2) NOT NULL DEFAULT 0,
        [nh_memo] nvarchar(max) NULL DEFAULT '',
        [nh_vatanal] bit NOT NULL DEFAULT 0,
        [nh_fcurr] nvarchar(max) NULL DEFAULT '',
        [nh_fcrate] decimal(17,6) NOT NULL DEFAULT 0,
        [nh_fcmult] bit NOT NULL DEFAULT 0,
        [nh_fcdec] decimal(18,2) NOT NULL DEFAULT 0,
        [nh_fdrtot] decimal(18,2) NOT NULL DEFAULT 0,
        [nh_fcrtot] decimal(18,2) NOT NULL DEFAULT 0,
        [nh_nlpdate] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_nhead] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'nhead'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('nhead', @version, GETDATE())
END
SELECT 'Created table nhead'
