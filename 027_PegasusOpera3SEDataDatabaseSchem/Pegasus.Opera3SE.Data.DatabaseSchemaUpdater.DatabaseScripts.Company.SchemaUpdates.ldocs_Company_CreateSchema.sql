-- Creation of table [ldocs] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'tsS9+MCo2e9euiTQMZuIHfp3T1E' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ldocs]') IS NULL
    CREATE TABLE [ldocs] (
        [ld_feature] varchar(max) NULL DEFAULT '',
        [ld_account] varchar(max) NULL DEFAULT '',
        [ld_desc] varchar(max) NULL DEFAULT '',
        [ld_message] varchar(max) NULL DEFAULT '',
        [ld_repdes] varchar(max) NULL DEFAULT '',
        [ld_genno] numeric(20,6) NOT NULL DEFAULT 0,
        [ld_imploc] varchar(max) NULL DEFAULT '',
        [ld_impfm] varchar(max) NULL DEFAULT '',
        [ld_exploc] varchar(max) NULL DEFAULT '',
        [ld_expfm] varchar(max) NULL DEFAULT '',
        [ld_rdate] datetime NULL,
        [ld_soost] numeric(20,6) NOT NULL DEFAULT 0,
        [ld_sooln] numeric(20,6) NOT NULL DEFAULT 0,
        [ld_sowhar] varchar(max) NULL DEFAULT '',
        [ld_sodate] varchar(max) NULL DEFAULT '',
        [ld_soprice] bit NOT NULL DEFAULT 0,
        [ld_inzinc] bit NOT NULL DEFAULT 0,
        [ld_inmtype] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [ld_action] varchar(max) NULL DEFAULT '',
        [ld_actloc] varchar(max) NULL DEFAULT '',
        [ld_actfm] varchar(max) NULL DEFAULT '',
        [ld_option] numeric(20,6) NOT NULL DEFAULT 0,
        [ld_analcde] varchar(max) NULL DEFAULT '',
        [ld_option2] numeric(20,6) NOT NULL DEFAULT 0,
        [ld_option3] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_ldocs] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ldocs'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ldocs', @version, GETDATE())
END
SELECT 'Created table ldocs'
