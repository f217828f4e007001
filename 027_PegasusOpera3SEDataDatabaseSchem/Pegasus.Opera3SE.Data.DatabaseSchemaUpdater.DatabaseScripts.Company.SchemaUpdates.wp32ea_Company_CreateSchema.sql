-- Creation of table [wp32ea] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'QxkpzsDxhWKju6agfwBaURquuJM' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wp32ea]') IS NULL
    CREATE TABLE [wp32ea] (
        [wpe_year] varchar(max) NULL DEFAULT '',
        [wpe_eamt1] numeric(20,6) NOT NULL DEFAULT 0,
        [wpe_eamt2] numeric(20,6) NOT NULL DEFAULT 0,
        [wpe_eamt3] numeric(20,6) NOT NULL DEFAULT 0,
        [wpe_eamt4] numeric(20,6) NOT NULL DEFAULT 0,
        [wpe_eamt5] numeric(20,6) NOT NULL DEFAULT 0,
        [wpe_eamt6] numeric(20,6) NOT NULL DEFAULT 0,
        [wpe_eamt7] numeric(20,6) NOT NULL DEFAULT 0,
        [wpe_eamt8] numeric(20,6) NOT NULL DEFAULT 0,
        [wpe_eamt9] numeric(20,6) NOT NULL DEFAULT 0,
        [wpe_eamt10] numeric(20,6) NOT NULL DEFAULT 0,
        [wpe_eamt11] numeric(20,6) NOT NULL DEFAULT 0,
        [wpe_eamt12] numeric(20,6) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [wpe_memo] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_wp32ea] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wp32ea'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wp32ea', @version, GETDATE())
END
SELECT 'Created table wp32ea'
