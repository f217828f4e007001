-- Creation of table [dmsgroup] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'DOVEYShNJwoWzeDqa4BlffnGZrc' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmsgroup]') IS NULL
    CREATE TABLE [dmsgroup] (
        [changedon] datetime NULL,
        [contid] int NOT NULL DEFAULT 0,
        [contradd1] varchar(max) NULL DEFAULT '',
        [contradd2] varchar(max) NULL DEFAULT '',
        [contradd3] varchar(max) NULL DEFAULT '',
        [contradd4] varchar(max) NULL DEFAULT '',
        [contrdesc] varchar(max) NULL DEFAULT '',
        [contrpcode] varchar(max) NULL DEFAULT '',
        [contrsite1] varchar(max) NULL DEFAULT '',
        [contrsite2] varchar(max) NULL DEFAULT '',
        [createdid] int NOT NULL DEFAULT 0,
        [createdon] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [groupcode] varchar(max) NULL DEFAULT '',
        [groupdesc] varchar(max) NULL DEFAULT '',
        [groupnotes] varchar(max) NULL DEFAULT '',
        [id] int NOT NULL,
        [ownerid] int NOT NULL DEFAULT 0,
        [servarea] varchar(max) NULL DEFAULT '',
        [sgroupid] int NOT NULL DEFAULT 0,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dmsgroup] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmsgroup'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmsgroup', @version, GETDATE())
END
SELECT 'Created table dmsgroup'
