-- Creation of table [lsheet] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'VOm5OLbF+TFl4dUCHhbGxNtUAuY' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[lsheet]') IS NULL
    CREATE TABLE [lsheet] (
        [lp_ref] varchar(max) NULL DEFAULT '',
        [lp_feature] varchar(max) NULL DEFAULT '',
        [lp_rdate] datetime NULL,
        [lp_heading] varchar(max) NULL DEFAULT '',
        [lp_ordtype] varchar(max) NULL DEFAULT '',
        [lp_locrept] varchar(max) NULL DEFAULT '',
        [lp_dbasis] varchar(max) NULL DEFAULT '',
        [lp_export] varchar(max) NULL DEFAULT '',
        [lp_from] numeric(20,6) NOT NULL DEFAULT 0,
        [lp_to] numeric(20,6) NOT NULL DEFAULT 0,
        [lp_memo] varchar(max) NULL DEFAULT '',
        [lp_codes] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_lsheet] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'lsheet'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('lsheet', @version, GETDATE())
END
SELECT 'Created table lsheet'
