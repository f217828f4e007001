-- Creation of table [webp60] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'pwhNSWdAXwVUci6ApTq3ICdy3z4' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[webp60]') IS NULL
    CREATE TABLE [webp60] (
        [id] int NOT NULL,
        [w6_ref] nvarchar(max) NULL DEFAULT '',
        [w6_year] nvarchar(max) NULL DEFAULT '',
        [w6_group] nvarchar(max) NULL DEFAULT '',
        [w6_p60img] nvarchar(max) NULL DEFAULT '',
        [w6_p60date] datetime NULL,
        [w6_p60time] nvarchar(max) NULL DEFAULT '',
        [w6_grspay] decimal(18,2) NOT NULL DEFAULT 0,
        [w6_taxpay] decimal(18,2) NOT NULL DEFAULT 0,
        [w6_nipay] decimal(18,2) NOT NULL DEFAULT 0,
        [w6_webp60] bit NOT NULL DEFAULT 0,
        [pwxid] nvarchar(max) NULL DEFAULT '',
        [w6_ep_pubid] int NOT NULL DEFAULT 0,
        [w6_ep_date] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_webp60_zpubhist_salescorresphistory_id] int NULL DEFAULT 0,
        [_fk_company_webp60_wname_employee_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_webp60] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'webp60'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('webp60', @version, GETDATE())
END
SELECT 'Created table webp60'
