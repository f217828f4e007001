-- Creation of table [floc] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'qlha7OAe9G4Hi6tO1CMqrleWg2Q' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[floc]') IS NULL
    CREATE TABLE [floc] (
        [id] int NOT NULL,
        [fl_loc] nvarchar(max) NULL DEFAULT '',
        [fl_name] nvarchar(max) NULL DEFAULT '',
        [fl_addr1] nvarchar(max) NULL DEFAULT '',
        [fl_addr2] nvarchar(max) NULL DEFAULT '',
        [fl_addr3] nvarchar(max) NULL DEFAULT '',
        [fl_addr4] nvarchar(max) NULL DEFAULT '',
        [fl_pstcode] nvarchar(max) NULL DEFAULT '',
        [fl_contact] nvarchar(max) NULL DEFAULT '',
        [fl_tel] nvarchar(max) NULL DEFAULT '',
        [fl_faxno] nvarchar(max) NULL DEFAULT '',
        [fl_key1] nvarchar(max) NULL DEFAULT '',
        [fl_key2] nvarchar(max) NULL DEFAULT '',
        [fl_key3] nvarchar(max) NULL DEFAULT '',
        [fl_key4] nvarchar(max) NULL DEFAULT '',
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [fl_email] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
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
