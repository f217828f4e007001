-- Creation of table [frwcntry] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'ZRMvKSyH8OYVCF5AtLlkd8IfqnE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[frwcntry]') IS NULL
    CREATE TABLE [frwcntry] (
        [id] int NOT NULL,
        [frc_code3] nvarchar(max) NULL DEFAULT '',
        [frc_code2] nvarchar(max) NULL DEFAULT '',
        [frc_desc] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_frwcntry] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'frwcntry'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('frwcntry', @version, GETDATE())
END
SELECT 'Created table frwcntry'
