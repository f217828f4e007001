-- Creation of table [lelem] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'SbAN9Otq9oON8TNo/Pwgmw2f4LQ' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[lelem]') IS NULL
    CREATE TABLE [lelem] (
        [le_field] varchar(max) NULL DEFAULT '',
        [le_desc] varchar(max) NULL DEFAULT '',
        [le_length] numeric(20,6) NOT NULL DEFAULT 0,
        [le_dps] numeric(20,6) NOT NULL DEFAULT 0,
        [le_type] varchar(max) NULL DEFAULT '',
        [le_valid] varchar(max) NULL DEFAULT '',
        [le_mancon] varchar(max) NULL DEFAULT '',
        [le_memo] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_lelem] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'lelem'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('lelem', @version, GETDATE())
END
SELECT 'Created table lelem'
