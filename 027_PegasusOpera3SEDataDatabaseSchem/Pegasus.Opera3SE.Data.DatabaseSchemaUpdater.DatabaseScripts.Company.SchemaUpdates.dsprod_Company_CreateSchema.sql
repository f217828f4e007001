-- Creation of table [dsprod] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'o/5XCsnKOcg0KWlxNBTS7kDwRf4' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dsprod]') IS NULL
    CREATE TABLE [dsprod] (
        [ds_account] varchar(max) NULL DEFAULT '',
        [ds_cnref] varchar(max) NULL DEFAULT '',
        [ds_supref] varchar(max) NULL DEFAULT '',
        [ds_supdesc] varchar(max) NULL DEFAULT '',
        [ds_fcdec] numeric(20,6) NOT NULL DEFAULT 0,
        [ds_curr] varchar(max) NULL DEFAULT '',
        [ds_cost] numeric(20,6) NOT NULL DEFAULT 0,
        [ds_line] bit NOT NULL DEFAULT 0,
        [ds_over] bit NOT NULL DEFAULT 0,
        [ds_disc] numeric(20,6) NOT NULL DEFAULT 0,
        [ds_ldqty] numeric(20,6) NOT NULL DEFAULT 0,
        [ds_ldcost] numeric(20,6) NOT NULL DEFAULT 0,
        [ds_lddate] datetime NULL,
        [ds_ldqual] varchar(max) NULL DEFAULT '',
        [ds_liqty] numeric(20,6) NOT NULL DEFAULT 0,
        [ds_licost] numeric(20,6) NOT NULL DEFAULT 0,
        [ds_lidate] datetime NULL,
        [ds_liqual] varchar(max) NULL DEFAULT '',
        [ds_ecqty] numeric(20,6) NOT NULL DEFAULT 0,
        [ds_lead] numeric(20,6) NOT NULL DEFAULT 0,
        [ds_rating] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [sq_memo] varchar(max) NULL DEFAULT '',
        [ds_fundec] numeric(20,6) NOT NULL DEFAULT 0,
        [ds_fact] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_dsprod] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dsprod'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dsprod', @version, GETDATE())
END
SELECT 'Created table dsprod'
