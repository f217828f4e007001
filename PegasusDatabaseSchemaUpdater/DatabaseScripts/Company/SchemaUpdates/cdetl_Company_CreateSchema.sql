-- Creation of table [cdetl] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'WToJb/W9wQuPJ7vdYl0OaYcqZTc' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[cdetl]') IS NULL
    CREATE TABLE [cdetl] (
        [id] int NOT NULL,
        [cd_code] nvarchar(max) NULL DEFAULT '',
        [cd_ref] nvarchar(max) NULL DEFAULT '',
        [cd_desc] nvarchar(max) NULL DEFAULT '',
        [cd_sell] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_sdate1] datetime NULL,
        [cd_sdate2] datetime NULL,
        [cd_ssell] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_nsell] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_ndate] datetime NULL,
        [cd_sett] bit NOT NULL DEFAULT 0,
        [cd_line] bit NOT NULL DEFAULT 0,
        [cd_over] bit NOT NULL DEFAULT 0,
        [cd_quan1] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_quan2] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_quan3] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_quan4] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_quan5] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_quan6] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_quan7] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_quan8] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_quan9] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_quan10] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_sell1] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_sell2] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_sell3] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_sell4] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_sell5] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_sell6] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_sell7] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_sell8] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_sell9] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_sell10] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_ssell1] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_ssell2] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_ssell3] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_ssell4] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_ssell5] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_ssell6] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_ssell7] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_ssell8] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_ssell9] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_ssell10] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_nsell1] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_nsell2] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_nsell3] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_nsell4] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_nsell5] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_nsell6] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_nsell7] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_nsell8] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_nsell9] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_nsell10] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_status] nvarchar(max) NULL DEFAULT '',
        [cd_curr] nvarchar(max) NULL DEFAULT '',
        [cd_fundec] decimal(18,2) NOT NULL DEFAULT 0,
        [cd_date] datetime NULL,
        [cd_time] nvarchar(max) NULL DEFAULT '',
        [cd_oldpl] nvarchar(max) NULL DEFAULT '',
        [cd_descovr] bit NOT NULL DEFAULT 0,
        [cd_descuds] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_cdetl_cname_stockitem_id] int NULL DEFAULT 0,
        [_fk_company_cdetl_clist_stockpricelist_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_cdetl] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'cdetl'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('cdetl', @version, GETDATE())
END
SELECT 'Created table cdetl'
