-- Creation of table [hwpatd] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'Yaw+uy4STTOk2EbxbUCLOVNfwfg' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[hwpatd]') IS NULL
    CREATE TABLE [hwpatd] (
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [hx_break] float NOT NULL DEFAULT 0,
        [hx_code] varchar(max) NULL DEFAULT '',
        [hx_comm] varchar(max) NULL DEFAULT '',
        [hx_dayno] float NOT NULL DEFAULT 0,
        [hx_end] varchar(max) NULL DEFAULT '',
        [hx_start] varchar(max) NULL DEFAULT '',
        [hx_wtime] float NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        [pwxid] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_hwpatd] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'hwpatd'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('hwpatd', @version, GETDATE())
END
SELECT 'Created table hwpatd'
