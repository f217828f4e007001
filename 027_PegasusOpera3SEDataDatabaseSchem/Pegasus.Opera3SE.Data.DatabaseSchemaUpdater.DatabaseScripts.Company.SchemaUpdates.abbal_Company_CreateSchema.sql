-- Creation of table [abbal] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '89GY7ATcKsxvGXMqbKy6wuM2B1Q' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[abbal]') IS NULL
    CREATE TABLE [abbal] (
        [ab_acnt] varchar(max) NULL DEFAULT '',
        [ab_cntr] varchar(max) NULL DEFAULT '',
        [ab_dldate] datetime NULL,
        [ab_dltime] varchar(max) NULL DEFAULT '',
        [ab_timetxt] varchar(max) NULL DEFAULT '',
        [ab_statbal] numeric(20,6) NOT NULL DEFAULT 0,
        [ab_clrbal] numeric(20,6) NOT NULL DEFAULT 0,
        [ab_1dcbal] numeric(20,6) NOT NULL DEFAULT 0,
        [ab_2dcbal] numeric(20,6) NOT NULL DEFAULT 0,
        [ab_credits] numeric(20,6) NOT NULL DEFAULT 0,
        [ab_debits] numeric(20,6) NOT NULL DEFAULT 0,
        [ab_creval] numeric(20,6) NOT NULL DEFAULT 0,
        [ab_debval] numeric(20,6) NOT NULL DEFAULT 0,
        [ab_ccval] numeric(20,6) NOT NULL DEFAULT 0,
        [ab_ucval] numeric(20,6) NOT NULL DEFAULT 0,
        [ab_curbal] numeric(20,6) NOT NULL DEFAULT 0,
        [ab_recbal] numeric(20,6) NOT NULL DEFAULT 0,
        [ab_fcurr] varchar(max) NULL DEFAULT '',
        [ab_user] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_abbal] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'abbal'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('abbal', @version, GETDATE())
END
SELECT 'Created table abbal'
