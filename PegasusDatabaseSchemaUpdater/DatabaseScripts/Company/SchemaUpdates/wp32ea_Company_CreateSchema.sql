-- Creation of table [wp32ea] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '1HAz3oPFmO2HfkPx0uhex2y6OOE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wp32ea]') IS NULL
    CREATE TABLE [wp32ea] (
        [id] int NOT NULL,
        [wpe_year] nvarchar(max) NULL DEFAULT '',
        [wpe_eamt1] decimal(18,2) NOT NULL DEFAULT 0,
        [wpe_eamt2] decimal(18,2) NOT NULL DEFAULT 0,
        [wpe_eamt3] decimal(18,2) NOT NULL DEFAULT 0,
        [wpe_eamt4] decimal(18,2) NOT NULL DEFAULT 0,
        [wpe_eamt5] decimal(18,2) NOT NULL DEFAULT 0,
        [wpe_eamt6] decimal(18,2) NOT NULL DEFAULT 0,
        [wpe_eamt7] decimal(18,2) NOT NULL DEFAULT 0,
        [wpe_eamt8] decimal(18,2) NOT NULL DEFAULT 0,
        [wpe_eamt9] decimal(18,2) NOT NULL DEFAULT 0,
        [wpe_eamt10] decimal(18,2) NOT NULL DEFAULT 0,
        [wpe_eamt11] decimal(18,2) NOT NULL DEFAULT 0,
        [wpe_eamt12] decimal(18,2) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [wpe_memo] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_wp32ea] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wp32ea'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wp32ea', @version, GETDATE())
END
SELECT 'Created table wp32ea'
