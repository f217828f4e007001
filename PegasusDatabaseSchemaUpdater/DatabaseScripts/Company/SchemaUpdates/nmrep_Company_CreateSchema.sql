-- Creation of table [nmrep] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'jUJQoTGkFps2U4s45Do+7NeSAWM' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[nmrep]') IS NULL
    CREATE TABLE [nmrep] (
        [id] int NOT NULL,
        [nm_code] nvarchar(max) NULL DEFAULT '',
        [nm_desc] nvarchar(max) NULL DEFAULT '',
        [nm_report] nvarchar(max) NULL DEFAULT '',
        [nm_scntr] nvarchar(max) NULL DEFAULT '',
        [nm_fcntr] nvarchar(max) NULL DEFAULT '',
        [nm_rounded] nvarchar(max) NULL DEFAULT '',
        [nm_details] nvarchar(max) NULL DEFAULT '',
        [nm_blank] nvarchar(max) NULL DEFAULT '',
        [nm_prev] nvarchar(max) NULL DEFAULT '',
        [nm_budget] nvarchar(max) NULL DEFAULT '',
        [nm_var] nvarchar(max) NULL DEFAULT '',
        [nm_varpct] nvarchar(max) NULL DEFAULT '',
        [nm_per_yr] nvarchar(max) NULL DEFAULT '',
        [nm_wild3] nvarchar(max) NULL DEFAULT '',
        [nm_wild4] nvarchar(max) NULL DEFAULT '',
        [nm_wild5] nvarchar(max) NULL DEFAULT '',
        [nm_wild6] nvarchar(max) NULL DEFAULT '',
        [nm_wild7] nvarchar(max) NULL DEFAULT '',
        [nm_wild8] nvarchar(max) NULL DEFAULT '',
        [nm_wild9] nvarchar(max) NULL DEFAULT '',
        [nm_font] nvarchar(max) NULL DEFAULT '',
        [nm_calvar] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_nmrep] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'nmrep'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('nmrep', @version, GETDATE())
END
SELECT 'Created table nmrep'
