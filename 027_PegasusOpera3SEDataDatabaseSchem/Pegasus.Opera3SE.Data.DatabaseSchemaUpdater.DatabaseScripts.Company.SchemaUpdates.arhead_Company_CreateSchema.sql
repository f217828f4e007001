-- Creation of table [arhead] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '9OqkfFnQC5hilHD9/QsA7ofX9NE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[arhead]') IS NULL
    CREATE TABLE [arhead] (
        [ae_entry] varchar(max) NULL DEFAULT '',
        [ae_acnt] varchar(max) NULL DEFAULT '',
        [ae_cntr] varchar(max) NULL DEFAULT '',
        [ae_inputby] varchar(max) NULL DEFAULT '',
        [ae_type] numeric(20,6) NOT NULL DEFAULT 0,
        [ae_desc] varchar(max) NULL DEFAULT '',
        [ae_freq] varchar(max) NULL DEFAULT '',
        [ae_every] numeric(20,6) NOT NULL DEFAULT 0,
        [ae_topost] numeric(20,6) NOT NULL DEFAULT 0,
        [ae_posted] numeric(20,6) NOT NULL DEFAULT 0,
        [ae_nxtpost] datetime NULL,
        [ae_lstpost] datetime NULL,
        [ae_vatanal] bit NOT NULL DEFAULT 0,
        [sq_memo] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [ae_srcco] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_arhead] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'arhead'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('arhead', @version, GETDATE())
END
SELECT 'Created table arhead'
