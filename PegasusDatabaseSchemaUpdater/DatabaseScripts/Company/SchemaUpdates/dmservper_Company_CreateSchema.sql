-- Creation of table [dmservper] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'MiEKhaK7ekmJDab3XmXE9aWVdkE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmservper]') IS NULL
    CREATE TABLE [dmservper] (
        [id] int NOT NULL,
        [servperid] int NOT NULL DEFAULT 0,
        [periodno] decimal(18,2) NOT NULL DEFAULT 0,
        [startdate] datetime NULL,
        [enddate] datetime NULL,
        [freehours] decimal(18,2) NOT NULL DEFAULT 0,
        [freecalls] decimal(18,2) NOT NULL DEFAULT 0,
        [servid] int NOT NULL DEFAULT 0,
        [freehoursa] decimal(18,2) NOT NULL DEFAULT 0,
        [freecallsa] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dmservper] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmservper'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmservper', @version, GETDATE())
END
SELECT 'Created table dmservper'
