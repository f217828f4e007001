-- Creation of table [clndct] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'y6UK9zVtVS1lwSTQg4FDNgAKp0A' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[clndct]') IS NULL
    CREATE TABLE [clndct] (
        [clc_code] varchar(max) NULL DEFAULT '',
        [clc_grpcde] varchar(max) NULL DEFAULT '',
        [clc_desc] varchar(max) NULL DEFAULT '',
        [clc_memo] varchar(max) NULL DEFAULT '',
        [clc_method] numeric(20,6) NOT NULL DEFAULT 0,
        [clc_mthval] numeric(20,6) NOT NULL DEFAULT 0,
        [clc_lcin] varchar(max) NULL DEFAULT '',
        [clc_lcout] varchar(max) NULL DEFAULT '',
        [clc_lcst] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_clndct] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'clndct'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('clndct', @version, GETDATE())
END
SELECT 'Created table clndct'
