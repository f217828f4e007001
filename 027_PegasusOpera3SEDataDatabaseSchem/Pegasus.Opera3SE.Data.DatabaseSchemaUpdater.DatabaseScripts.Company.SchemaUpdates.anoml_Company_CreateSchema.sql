-- Creation of table [anoml] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'EQaB7JmrVKrZ/M38ILozBwmUHg8' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[anoml]') IS NULL
    CREATE TABLE [anoml] (
        [ax_nacnt] varchar(max) NULL DEFAULT '',
        [ax_ncntr] varchar(max) NULL DEFAULT '',
        [ax_source] varchar(max) NULL DEFAULT '',
        [ax_date] datetime NULL,
        [ax_value] numeric(20,6) NOT NULL DEFAULT 0,
        [ax_tref] varchar(max) NULL DEFAULT '',
        [ax_comment] varchar(max) NULL DEFAULT '',
        [ax_done] varchar(max) NULL DEFAULT '',
        [ax_fcurr] varchar(max) NULL DEFAULT '',
        [ax_fvalue] numeric(20,6) NOT NULL DEFAULT 0,
        [ax_fcrate] numeric(20,6) NOT NULL DEFAULT 0,
        [ax_fcmult] bit NOT NULL DEFAULT 0,
        [ax_fcdec] numeric(20,6) NOT NULL DEFAULT 0,
        [ax_srcco] varchar(max) NULL DEFAULT '',
        [ax_unique] varchar(max) NULL DEFAULT '',
        [ax_project] varchar(max) NULL DEFAULT '',
        [ax_job] varchar(max) NULL DEFAULT '',
        [ax_jrnl] numeric(20,6) NOT NULL DEFAULT 0,
        [ax_nlpdate] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_anoml] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'anoml'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('anoml', @version, GETDATE())
END
SELECT 'Created table anoml'
