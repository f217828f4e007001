-- Creation of table [abbal] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'Cba5PmQE990cQUV5IFGKH+2bqIY' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[abbal]') IS NULL
    CREATE TABLE [abbal] (
        [id] int NOT NULL,
        [ab_acnt] nvarchar(max) NULL DEFAULT '',
        [ab_cntr] nvarchar(max) NULL DEFAULT '',
        [ab_dldate] datetime NULL,
        [ab_dltime] nvarchar(max) NULL DEFAULT '',
        [ab_timetxt] nvarchar(max) NULL DEFAULT '',
        [ab_statbal] decimal(18,2) NOT NULL DEFAULT 0,
        [ab_clrbal] decimal(18,2) NOT NULL DEFAULT 0,
        [ab_1dcbal] decimal(18,2) NOT NULL DEFAULT 0,
        [ab_2dcbal] decimal(18,2) NOT NULL DEFAULT 0,
        [ab_credits] decimal(18,2) NOT NULL DEFAULT 0,
        [ab_debits] decimal(18,2) NOT NULL DEFAULT 0,
        [ab_creval] decimal(18,2) NOT NULL DEFAULT 0,
        [ab_debval] decimal(18,2) NOT NULL DEFAULT 0,
        [ab_ccval] decimal(18,2) NOT NULL DEFAULT 0,
        [ab_ucval] decimal(18,2) NOT NULL DEFAULT 0,
        [ab_curbal] decimal(18,2) NOT NULL DEFAULT 0,
        [ab_recbal] decimal(18,2) NOT NULL DEFAULT 0,
        [ab_fcurr] nvarchar(max) NULL DEFAULT '',
        [ab_user] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_abbal] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'abbal'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('abbal', @version, GETDATE())
END
SELECT 'Created table abbal'
