-- Creation of table [crline] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'yCWic6qEa7XGlydV/6ZwxMomkzg' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[crline]') IS NULL
    CREATE TABLE [crline] (
        [ri_rhref] varchar(max) NULL DEFAULT '',
        [ri_line] numeric(20,6) NOT NULL DEFAULT 0,
        [ri_cgref] varchar(max) NULL DEFAULT '',
        [ri_cgline] numeric(20,6) NOT NULL DEFAULT 0,
        [ri_rnote] varchar(max) NULL DEFAULT '',
        [ri_account] varchar(max) NULL DEFAULT '',
        [ri_supref] varchar(max) NULL DEFAULT '',
        [ri_desc] varchar(max) NULL DEFAULT '',
        [ri_cnref] varchar(max) NULL DEFAULT '',
        [ri_weight] numeric(20,6) NOT NULL DEFAULT 0,
        [ri_condit] varchar(max) NULL DEFAULT '',
        [ri_qtyret] numeric(20,6) NOT NULL DEFAULT 0,
        [ri_retware] varchar(max) NULL DEFAULT '',
        [ri_retdate] datetime NULL,
        [ri_cost] numeric(20,6) NOT NULL DEFAULT 0,
        [ri_value] numeric(20,6) NOT NULL DEFAULT 0,
        [ri_status] varchar(max) NULL DEFAULT '',
        [ri_btchser] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [sq_memo] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_crline_crhead_rtv_rh_ref] varchar(max) NULL DEFAULT '',
        [id] int NOT NULL,
        CONSTRAINT [PK_crline] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'crline'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('crline', @version, GETDATE())
END
SELECT 'Created table crline'
