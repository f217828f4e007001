-- Creation of table [ctakepr] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'pUlvFkPwind6le2qzmYyFulDSRk' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ctakepr]') IS NULL
    CREATE TABLE [ctakepr] (
        [id] int NOT NULL,
        [ctk_code] nvarchar(max) NULL DEFAULT '',
        [ctk_desc] nvarchar(max) NULL DEFAULT '',
        [ctk_ignore] bit NOT NULL DEFAULT 0,
        [ctk_tolpc] decimal(18,2) NOT NULL DEFAULT 0,
        [ctk_interv] decimal(18,2) NOT NULL DEFAULT 0,
        [ctk_sheets] decimal(18,2) NOT NULL DEFAULT 0,
        [ctk_cost] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_ctakepr_cparm_stockparameter_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_ctakepr] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ctakepr'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ctakepr', @version, GETDATE())
END
SELECT 'Created table ctakepr'
