-- Creation of table [chval] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'ok55PBfOWyc0Va9+SuwFkyGhcp8' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[chval]') IS NULL
    CREATE TABLE [chval] (
        [cj_ref] varchar(max) NULL DEFAULT '',
        [cj_loc] varchar(max) NULL DEFAULT '',
        [cj_date] datetime NULL,
        [cj_bin] varchar(max) NULL DEFAULT '',
        [cj_quan] numeric(20,6) NOT NULL DEFAULT 0,
        [cj_costval] numeric(20,6) NOT NULL DEFAULT 0,
        [cj_lc] numeric(20,6) NOT NULL DEFAULT 0,
        [cj_sellval] numeric(20,6) NOT NULL DEFAULT 0,
        [cj_wipval] numeric(20,6) NOT NULL DEFAULT 0,
        [cj_wipqty] numeric(20,6) NOT NULL DEFAULT 0,
        [cj_cost] numeric(20,6) NOT NULL DEFAULT 0,
        [cj_sell] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_chval_cstwh_stockperwarehouse_cs_ref] varchar(max) NULL DEFAULT '',
        [_fk_company_chval_cstwh_stockperwarehouse_cs_whar] varchar(max) NULL DEFAULT '',
        [id] int NOT NULL,
        CONSTRAINT [PK_chval] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'chval'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('chval', @version, GETDATE())
END
SELECT 'Created table chval'
