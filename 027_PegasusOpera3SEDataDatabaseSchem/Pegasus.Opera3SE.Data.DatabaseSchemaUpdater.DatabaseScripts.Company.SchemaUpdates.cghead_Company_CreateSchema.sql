-- Creation of table [cghead] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'CpPftBRleVYZHhvn3Yex4a4Djx8' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[cghead]') IS NULL
    CREATE TABLE [cghead] (
        [ch_date] datetime NULL,
        [ch_dcref] varchar(max) NULL DEFAULT '',
        [ch_delchg] float NOT NULL DEFAULT 0,
        [ch_dref] varchar(max) NULL DEFAULT '',
        [ch_ref] varchar(max) NULL DEFAULT '',
        [ch_shipref] varchar(max) NULL DEFAULT '',
        [ch_status] varchar(max) NULL DEFAULT '',
        [ch_time] varchar(max) NULL DEFAULT '',
        [ch_user] varchar(max) NULL DEFAULT '',
        [ch_vat] float NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [id] int NOT NULL,
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_memo] varchar(max) NULL DEFAULT '',
        [state] smallint NOT NULL DEFAULT 0,
        [ch_creator] varchar(max) NULL DEFAULT '',
        CONSTRAINT [PK_cghead] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'cghead'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('cghead', @version, GETDATE())
END
SELECT 'Created table cghead'
