-- Creation of table [crhead] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'Oly3veOEez3j/8koD5PUvxcdrss' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[crhead]') IS NULL
    CREATE TABLE [crhead] (
        [rh_ref] varchar(max) NULL DEFAULT '',
        [rh_status] varchar(max) NULL DEFAULT '',
        [rh_dcref] varchar(max) NULL DEFAULT '',
        [rh_account] varchar(max) NULL DEFAULT '',
        [rh_date] datetime NULL,
        [rh_time] varchar(max) NULL DEFAULT '',
        [rh_delchg] numeric(20,6) NOT NULL DEFAULT 0,
        [rh_vat] numeric(20,6) NOT NULL DEFAULT 0,
        [rh_user] varchar(max) NULL DEFAULT '',
        [rh_dref] varchar(max) NULL DEFAULT '',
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
        [id] int NOT NULL,
        CONSTRAINT [PK_crhead] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'crhead'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('crhead', @version, GETDATE())
END
SELECT 'Created table crhead'
