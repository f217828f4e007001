-- Creation of table [nmrep] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'YIXETXD0LiNQiG/9YsvTUSZ8bCw' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[nmrep]') IS NULL
    CREATE TABLE [nmrep] (
        [nm_code] varchar(max) NULL DEFAULT '',
        [nm_desc] varchar(max) NULL DEFAULT '',
        [nm_report] varchar(max) NULL DEFAULT '',
        [nm_scntr] varchar(max) NULL DEFAULT '',
        [nm_fcntr] varchar(max) NULL DEFAULT '',
        [nm_rounded] varchar(max) NULL DEFAULT '',
        [nm_details] varchar(max) NULL DEFAULT '',
        [nm_blank] varchar(max) NULL DEFAULT '',
        [nm_prev] varchar(max) NULL DEFAULT '',
        [nm_budget] varchar(max) NULL DEFAULT '',
        [nm_var] varchar(max) NULL DEFAULT '',
        [nm_varpct] varchar(max) NULL DEFAULT '',
        [nm_per_yr] varchar(max) NULL DEFAULT '',
        [nm_wild3] varchar(max) NULL DEFAULT '',
        [nm_wild4] varchar(max) NULL DEFAULT '',
        [nm_wild5] varchar(max) NULL DEFAULT '',
        [nm_wild6] varchar(max) NULL DEFAULT '',
        [nm_wild7] varchar(max) NULL DEFAULT '',
        [nm_wild8] varchar(max) NULL DEFAULT '',
        [nm_wild9] varchar(max) NULL DEFAULT '',
        [nm_font] varchar(max) NULL DEFAULT '',
        [nm_calvar] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_nmrep] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'nmrep'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('nmrep', @version, GETDATE())
END
SELECT 'Created table nmrep'
