-- Creation of table [wscon] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'Jfa7YN0m81zaQZObuZv4mq7nbVo' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wscon]') IS NULL
    CREATE TABLE [wscon] (
        [wc_ref] varchar(max) NULL DEFAULT '',
        [wc_scon] varchar(max) NULL DEFAULT '',
        [wc_nicde] varchar(max) NULL DEFAULT '',
        [wc_year] varchar(max) NULL DEFAULT '',
        [wc_group] varchar(max) NULL DEFAULT '',
        [wc_tnier] numeric(20,6) NOT NULL DEFAULT 0,
        [wc_tniee] numeric(20,6) NOT NULL DEFAULT 0,
        [wc_tnico] numeric(20,6) NOT NULL DEFAULT 0,
        [wc_tniern] numeric(20,6) NOT NULL DEFAULT 0,
        [wc_tnicoe] numeric(20,6) NOT NULL DEFAULT 0,
        [wc_cnier] numeric(20,6) NOT NULL DEFAULT 0,
        [wc_cniee] numeric(20,6) NOT NULL DEFAULT 0,
        [wc_cnico] numeric(20,6) NOT NULL DEFAULT 0,
        [wc_cniern] numeric(20,6) NOT NULL DEFAULT 0,
        [wc_cnioe] numeric(20,6) NOT NULL DEFAULT 0,
        [wc_tlee] numeric(20,6) NOT NULL DEFAULT 0,
        [wc_teee] numeric(20,6) NOT NULL DEFAULT 0,
        [wc_tuee] numeric(20,6) NOT NULL DEFAULT 0,
        [wc_clee] numeric(20,6) NOT NULL DEFAULT 0,
        [wc_ceee] numeric(20,6) NOT NULL DEFAULT 0,
        [wc_cuee] numeric(20,6) NOT NULL DEFAULT 0,
        [wc_tleee] numeric(20,6) NOT NULL DEFAULT 0,
        [wc_cleee] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_wscon] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wscon'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wscon', @version, GETDATE())
END
SELECT 'Created table wscon'
