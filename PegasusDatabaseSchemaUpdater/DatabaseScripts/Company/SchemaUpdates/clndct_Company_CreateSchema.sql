-- Creation of table [clndct] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '5AKyz5cjrsWxTCQ5eX9OfmzwaH0' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[clndct]') IS NULL
    CREATE TABLE [clndct] (
        [id] int NOT NULL,
        [clc_code] nvarchar(max) NULL DEFAULT '',
        [clc_grpcde] nvarchar(max) NULL DEFAULT '',
        [clc_desc] nvarchar(max) NULL DEFAULT '',
        [clc_memo] nvarchar(max) NULL DEFAULT '',
        [clc_method] decimal(18,2) NOT NULL DEFAULT 0,
        [clc_mthval] decimal(18,2) NOT NULL DEFAULT 0,
        [clc_lcin] nvarchar(max) NULL DEFAULT '',
        [clc_lcout] nvarchar(max) NULL DEFAULT '',
        [clc_lcst] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_clndct_clndcg_stocklandedcostgroup_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_clndct] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'clndct'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('clndct', @version, GETDATE())
END
SELECT 'Created table clndct'
