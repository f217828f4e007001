-- Creation of table [floc] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '/ksxQgDxAdz69YNZnyG3paHQR38' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[floc]') IS NULL
    CREATE TABLE [floc] (
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [fl_addr1] varchar(max) NULL DEFAULT '',
        [fl_addr2] varchar(max) NULL DEFAULT '',
        [fl_addr3] varchar(max) NULL DEFAULT '',
        [fl_addr4] varchar(max) NULL DEFAULT '',
        [fl_contact] varchar(max) NULL DEFAULT '',
        [fl_email] varchar(max) NULL DEFAULT '',
        [fl_faxno] varchar(max) NULL DEFAULT '',
        [fl_key1] varchar(max) NULL DEFAULT '',
        [fl_key2] varchar(max) NULL DEFAULT '',
        [fl_key3] varchar(max) NULL DEFAULT '',
        [fl_key4] varchar(max) NULL DEFAULT '',
        [fl_loc] varchar(max) NULL DEFAULT '',
        [fl_name] varchar(max) NULL DEFAULT '',
        [fl_pstcode] varchar(max) NULL DEFAULT '',
        [fl_tel] varchar(max) NULL DEFAULT '',
        [id] int NOT NULL,
        [sq_memo] varchar(max) NULL DEFAULT '',
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_floc] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'floc'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('floc', @version, GETDATE())
END
SELECT 'Created table floc'
