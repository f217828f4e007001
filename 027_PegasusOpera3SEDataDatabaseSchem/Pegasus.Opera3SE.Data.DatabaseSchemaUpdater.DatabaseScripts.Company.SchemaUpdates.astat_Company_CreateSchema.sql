-- Creation of table [astat] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'ewPGkIAOkn+W1pCYDPAJkMV/MHE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[astat]') IS NULL
    CREATE TABLE [astat] (
        [as_acnt] varchar(max) NULL DEFAULT '',
        [as_cntr] varchar(max) NULL DEFAULT '',
        [as_ref1] varchar(max) NULL DEFAULT '',
        [as_type] varchar(max) NULL DEFAULT '',
        [as_date] datetime NULL,
        [as_value] numeric(20,6) NOT NULL DEFAULT 0,
        [as_ref2] varchar(max) NULL DEFAULT '',
        [as_trantla] varchar(max) NULL DEFAULT '',
        [as_status] varchar(max) NULL DEFAULT '',
        [as_reclnum] numeric(20,6) NOT NULL DEFAULT 0,
        [as_entry] varchar(max) NULL DEFAULT '',
        [as_cbtype] varchar(max) NULL DEFAULT '',
        [as_statno] numeric(20,6) NOT NULL DEFAULT 0,
        [as_lineno] numeric(20,6) NOT NULL DEFAULT 0,
        [as_complet] bit NOT NULL DEFAULT 0,
        [as_dldate] datetime NULL,
        [as_dltime] varchar(max) NULL DEFAULT '',
        [as_user] varchar(max) NULL DEFAULT '',
        [as_payid] numeric(20,6) NOT NULL DEFAULT 0,
        [as_fcurr] varchar(max) NULL DEFAULT '',
        [as_brwptr] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_astat] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'astat'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('astat', @version, GETDATE())
END
SELECT 'Created table astat'
