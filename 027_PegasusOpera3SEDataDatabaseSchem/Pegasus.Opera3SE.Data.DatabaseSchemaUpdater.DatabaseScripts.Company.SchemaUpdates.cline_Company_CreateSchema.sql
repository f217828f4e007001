-- Creation of table [cline] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'imaDZdd09vMIO7vLNR8bbAQFulE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[cline]') IS NULL
    CREATE TABLE [cline] (
        [cy_cxref] varchar(max) NULL DEFAULT '',
        [cy_cvrecno] numeric(20,6) NOT NULL DEFAULT 0,
        [cy_assembl] varchar(max) NULL DEFAULT '',
        [cy_lineno] numeric(20,6) NOT NULL DEFAULT 0,
        [cy_cnref] varchar(max) NULL DEFAULT '',
        [cy_desc] varchar(max) NULL DEFAULT '',
        [cy_extend] varchar(max) NULL DEFAULT '',
        [cy_cwcode] varchar(max) NULL DEFAULT '',
        [cy_reqqty] numeric(20,6) NOT NULL DEFAULT 0,
        [cy_cmplqty] numeric(20,6) NOT NULL DEFAULT 0,
        [cy_reqdate] datetime NULL,
        [cy_issdate] datetime NULL,
        [cy_price] numeric(20,6) NOT NULL DEFAULT 0,
        [cy_value] numeric(20,6) NOT NULL DEFAULT 0,
        [cy_isassm] bit NOT NULL DEFAULT 0,
        [cy_cxref2] varchar(max) NULL DEFAULT '',
        [cy_cvcoref] varchar(max) NULL DEFAULT '',
        [cy_path] varchar(max) NULL DEFAULT '',
        [cy_subassm] varchar(max) NULL DEFAULT '',
        [cy_phassm] bit NOT NULL DEFAULT 0,
        [cy_tomake] numeric(20,6) NOT NULL DEFAULT 0,
        [cy_fromst] numeric(20,6) NOT NULL DEFAULT 0,
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [sq_memo] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [cy_alloqty] numeric(20,6) NOT NULL DEFAULT 0,
        [cy_wipqty] numeric(20,6) NOT NULL DEFAULT 0,
        [cy_coquant] numeric(20,6) NOT NULL DEFAULT 0,
        [cy_toproce] numeric(20,6) NOT NULL DEFAULT 0,
        [cy_assmmin] numeric(20,6) NOT NULL DEFAULT 0,
        [cy_show] bit NOT NULL DEFAULT 0,
        [cy_labour] bit NOT NULL DEFAULT 0,
        [cy_stock] bit NOT NULL DEFAULT 0,
        [cy_cxassm] varchar(max) NULL DEFAULT '',
        [cy_wipval] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_cline] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'cline'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('cline', @version, GETDATE())
END
SELECT 'Created table cline'
