-- Creation of table [hjhtrn] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'NABsfPe520S7I2K8y3WgcfsGHaY' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[hjhtrn]') IS NULL
    CREATE TABLE [hjhtrn] (
        [hj_ref] varchar(max) NULL DEFAULT '',
        [hj_group] varchar(max) NULL DEFAULT '',
        [hj_fdate] datetime NULL,
        [hj_tdate] datetime NULL,
        [hj_dept] varchar(max) NULL DEFAULT '',
        [hj_supref] varchar(max) NULL DEFAULT '',
        [hj_superv] varchar(max) NULL DEFAULT '',
        [hj_prmtmp] bit NOT NULL DEFAULT 0,
        [hj_fulprt] bit NOT NULL DEFAULT 0,
        [hj_hours] numeric(20,6) NOT NULL DEFAULT 0,
        [hj_holent] numeric(20,6) NOT NULL DEFAULT 0,
        [hj_lstrev] datetime NULL,
        [hj_reviewr] varchar(max) NULL DEFAULT '',
        [hj_noticer] varchar(max) NULL DEFAULT '',
        [hj_noticee] varchar(max) NULL DEFAULT '',
        [hj_memo] varchar(max) NULL DEFAULT '',
        [hj_nextrev] datetime NULL,
        [hj_drate] numeric(20,6) NOT NULL DEFAULT 0,
        [hj_jcode] varchar(max) NULL DEFAULT '',
        [hj_contrac] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [pwxid] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_hjhtrn] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'hjhtrn'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('hjhtrn', @version, GETDATE())
END
SELECT 'Created table hjhtrn'
