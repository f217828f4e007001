-- Creation of table [cghead] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'H7HyZXloq0i10yDhbjSFDf5alaU' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[cghead]') IS NULL
    CREATE TABLE [cghead] (
        [id] int NOT NULL,
        [ch_ref] nvarchar(max) NULL DEFAULT '',
        [ch_status] nvarchar(max) NULL DEFAULT '',
        [ch_dcref] nvarchar(max) NULL DEFAULT '',
        [ch_date] datetime NULL,
        [ch_time] nvarchar(max) NULL DEFAULT '',
        [ch_delchg] decimal(18,2) NOT NULL DEFAULT 0,
        [ch_vat] decimal(18,2) NOT NULL DEFAULT 0,
        [ch_user] nvarchar(max) NULL DEFAULT '',
        [ch_dref] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [ch_creator] nvarchar(max) NULL DEFAULT '',
        [ch_shipref] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_cghead_ccarr_carrier_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_cghead] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'cghead'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('cghead', @version, GETDATE())
END
SELECT 'Created table cghead'
