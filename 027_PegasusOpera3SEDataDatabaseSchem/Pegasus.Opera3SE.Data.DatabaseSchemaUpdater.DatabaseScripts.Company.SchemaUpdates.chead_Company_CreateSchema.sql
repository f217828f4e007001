-- Creation of table [chead] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'nqfsBpVBNxHXCO/A1WssAfCh0Mk' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[chead]') IS NULL
    CREATE TABLE [chead] (
        [cx_alloqty] numeric(20,6) NOT NULL DEFAULT 0,
        [cx_assembl] varchar(max) NULL DEFAULT '',
        [cx_cancel] bit NOT NULL DEFAULT 0,
        [cx_cmpdate] datetime NULL,
        [cx_cusad1] varchar(max) NULL DEFAULT '',
        [cx_cusad2] varchar(max) NULL DEFAULT '',
        [cx_cusad3] varchar(max) NULL DEFAULT '',
        [cx_cusad4] varchar(max) NULL DEFAULT '',
        [cx_cusadpc] varchar(max) NULL DEFAULT '',
        [cx_cusfax] varchar(max) NULL DEFAULT '',
        [cx_cusnam] varchar(max) NULL DEFAULT '',
        [cx_custele] varchar(max) NULL DEFAULT '',
        [cx_cwcode] varchar(max) NULL DEFAULT '',
        [cx_desc] varchar(max) NULL DEFAULT '',
        [cx_discqty] numeric(20,6) NOT NULL DEFAULT 0,
        [cx_duedate] datetime NULL,
        [cx_extend] varchar(max) NULL DEFAULT '',
        [cx_jccode] varchar(max) NULL DEFAULT '',
        [cx_jcstdoc] varchar(max) NULL DEFAULT '',
        [cx_jline] varchar(max) NULL DEFAULT '',
        [cx_jphase] varchar(max) NULL DEFAULT '',
        [cx_kitting] bit NOT NULL DEFAULT 0,
        [cx_labcost] numeric(20,6) NOT NULL DEFAULT 0,
        [cx_labval] numeric(20,6) NOT NULL DEFAULT 0,
        [cx_madeqty] numeric(20,6) NOT NULL DEFAULT 0,
        [cx_matcost] numeric(20,6) NOT NULL DEFAULT 0,
        [cx_matval] numeric(20,6) NOT NULL DEFAULT 0,
        [cx_narr1] varchar(max) NULL DEFAULT '',
        [cx_narr2] varchar(max) NULL DEFAULT '',
        [cx_orddate] datetime NULL,
        [cx_ordqty] numeric(20,6) NOT NULL DEFAULT 0,
        [cx_price] numeric(20,6) NOT NULL DEFAULT 0,
        [cx_qcwcode] varchar(max) NULL DEFAULT '',
        [cx_ref] varchar(max) NULL DEFAULT '',
        [cx_ref2] varchar(max) NULL DEFAULT '',
        [cx_revis] varchar(max) NULL DEFAULT '',
        [cx_saleacc] varchar(max) NULL DEFAULT '',
        [cx_sodoc] varchar(max) NULL DEFAULT '',
        [cx_soref] varchar(max) NULL DEFAULT '',
        [cx_totval] numeric(20,6) NOT NULL DEFAULT 0,
        [cx_wipqty] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [id] int NOT NULL,
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_memo] varchar(max) NULL DEFAULT '',
        [state] smallint NOT NULL DEFAULT 0,
        [cx_wostat] varchar(max) NULL DEFAULT '',
        CONSTRAINT [PK_chead] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'chead'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('chead', @version, GETDATE())
END
SELECT 'Created table chead'
