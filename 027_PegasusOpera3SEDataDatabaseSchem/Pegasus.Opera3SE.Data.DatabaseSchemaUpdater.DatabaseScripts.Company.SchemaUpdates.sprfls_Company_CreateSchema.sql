-- Creation of table [sprfls] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'aGpwSgjyihnRzIArb/MxIma3XKk' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[sprfls]') IS NULL
    CREATE TABLE [sprfls] (
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [id] int NOT NULL,
        [sc_account] varchar(max) NULL DEFAULT '',
        [sc_banknom] varchar(max) NULL DEFAULT '',
        [sc_code] varchar(max) NULL DEFAULT '',
        [sc_currncy] varchar(max) NULL DEFAULT '',
        [sc_dbtctrl] varchar(max) NULL DEFAULT '',
        [sc_defrec] numeric(20,6) NOT NULL DEFAULT 0,
        [sc_defrfd] numeric(20,6) NOT NULL DEFAULT 0,
        [sc_doc] varchar(max) NULL DEFAULT '',
        [sc_lastupd] datetime NULL,
        [sc_name] varchar(max) NULL DEFAULT '',
        [sc_open] bit NOT NULL DEFAULT 0,
        [sc_ovrbank] bit NOT NULL DEFAULT 0,
        [sc_payname] bit NOT NULL DEFAULT 0,
        [sc_retain] numeric(20,6) NOT NULL DEFAULT 0,
        [sc_retcred] numeric(20,6) NOT NULL DEFAULT 0,
        [sc_retzoom] numeric(20,6) NOT NULL DEFAULT 0,
        [sc_statmnt] bit NOT NULL DEFAULT 0,
        [sc_vatcode] varchar(max) NULL DEFAULT '',
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_sprfls] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'sprfls'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('sprfls', @version, GETDATE())
END
SELECT 'Created table sprfls'
