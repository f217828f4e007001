-- Creation of table [ntype] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'RQmP/W7ZOEr7wbjPkcaY/npQgy4' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ntype]') IS NULL
    CREATE TABLE [ntype] (
        [nt_type] varchar(max) NULL DEFAULT '',
        [nt_desc] varchar(max) NULL DEFAULT '',
        [nt_cat] varchar(max) NULL DEFAULT '',
        [nt_class] varchar(max) NULL DEFAULT '',
        [nt_bal] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_ntype] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ntype'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ntype', @version, GETDATE())
END
SELECT 'Created table ntype'
