-- Creation of table [astat] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'ZKCr7e5Vuzuvmqju4wNMJQI7vXE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[astat]') IS NULL
    CREATE TABLE [astat] (
        [id] int NOT NULL,
        [as_acnt] nvarchar(max) NULL DEFAULT '',
        [as_cntr] nvarchar(max) NULL DEFAULT '',
        [as_ref1] nvarchar(max) NULL DEFAULT '',
        [as_type] nvarchar(max) NULL DEFAULT '',
        [as_date] datetime NULL,
        [as_value] decimal(18,2) NOT NULL DEFAULT 0,
        [as_ref2] nvarchar(max) NULL DEFAULT '',
        [as_trantla] nvarchar(max) NULL DEFAULT '',
        [as_status] nvarchar(max) NULL DEFAULT '',
        [as_reclnum] decimal(18,2) NOT NULL DEFAULT 0,
        [as_entry] nvarchar(max) NULL DEFAULT '',
        [as_cbtype] nvarchar(max) NULL DEFAULT '',
        [as_statno] decimal(18,2) NOT NULL DEFAULT 0,
        [as_lineno] decimal(18,2) NOT NULL DEFAULT 0,
        [as_complet] bit NOT NULL DEFAULT 0,
        [as_dldate] datetime NULL,
        [as_dltime] nvarchar(max) NULL DEFAULT '',
        [as_user] nvarchar(max) NULL DEFAULT '',
        [as_payid] decimal(18,2) NOT NULL DEFAULT 0,
        [as_fcurr] nvarchar(max) NULL DEFAULT '',
        [as_brwptr] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_astat] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'astat'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('astat', @version, GETDATE())
END
SELECT 'Created table astat'
