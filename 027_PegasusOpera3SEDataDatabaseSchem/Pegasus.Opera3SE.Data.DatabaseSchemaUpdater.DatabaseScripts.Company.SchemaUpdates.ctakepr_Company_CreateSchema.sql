-- Creation of table [ctakepr] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '5pIIxj77VdYtQXp9lokhVB08tjE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ctakepr]') IS NULL
    CREATE TABLE [ctakepr] (
        [ctk_code] varchar(max) NULL DEFAULT '',
        [ctk_desc] varchar(max) NULL DEFAULT '',
        [ctk_ignore] bit NOT NULL DEFAULT 0,
        [ctk_tolpc] numeric(20,6) NOT NULL DEFAULT 0,
        [ctk_interv] numeric(20,6) NOT NULL DEFAULT 0,
        [ctk_sheets] numeric(20,6) NOT NULL DEFAULT 0,
        [ctk_cost] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_ctakepr_cparm_stockparameter_id] int NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_ctakepr] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ctakepr'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ctakepr', @version, GETDATE())
END
SELECT 'Created table ctakepr'
