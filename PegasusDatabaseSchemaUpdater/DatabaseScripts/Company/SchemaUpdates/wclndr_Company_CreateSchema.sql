-- Creation of table [wclndr] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '53/Dr8ZDVDQxisrrFikFRZgHz2w' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wclndr]') IS NULL
    CREATE TABLE [wclndr] (
        [id] int NOT NULL,
        [wd_group] nvarchar(max) NULL DEFAULT '',
        [wd_payfrq] nvarchar(max) NULL DEFAULT '',
        [wd_taxyear] nvarchar(max) NULL DEFAULT '',
        [wd_period] decimal(18,2) NOT NULL DEFAULT 0,
        [wd_startdt] datetime NULL,
        [wd_enddt] datetime NULL,
        [wd_paydt] datetime NULL,
        [wd_updated] bit NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [wd_memo] nvarchar(max) NULL DEFAULT '',
        [wd_actpydt] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_wclndr] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wclndr'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wclndr', @version, GETDATE())
END
SELECT 'Created table wclndr'
