-- Creation of table [wetxc] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'H8esatqQ12C5B5lxED8XQ90RRuQ' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wetxc]') IS NULL
    CREATE TABLE [wetxc] (
        [wb_ref] varchar(max) NULL DEFAULT '',
        [wb_group] varchar(max) NULL DEFAULT '',
        [wb_tcfrdt] datetime NULL,
        [wb_tctodt] datetime NULL,
        [wb_tcstpdt] datetime NULL,
        [wb_stoprsn] varchar(max) NULL DEFAULT '',
        [wb_tcrate] numeric(20,6) NOT NULL DEFAULT 0,
        [wb_tctotam] numeric(20,6) NOT NULL DEFAULT 0,
        [wb_ttcrem] numeric(20,6) NOT NULL DEFAULT 0,
        [wb_ltcrem] numeric(20,6) NOT NULL DEFAULT 0,
        [wb_ttccmpl] bit NOT NULL DEFAULT 0,
        [wb_ltccmpl] bit NOT NULL DEFAULT 0,
        [wb_ttcactv] bit NOT NULL DEFAULT 0,
        [wb_ltcactv] bit NOT NULL DEFAULT 0,
        [wb_tpaydt] datetime NULL,
        [wb_tpaypd] numeric(20,6) NOT NULL DEFAULT 0,
        [wb_lpaydt] datetime NULL,
        [wb_lpaypd] numeric(20,6) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [wb_memo] varchar(max) NULL DEFAULT '',
        [wb_tpaid] numeric(20,6) NOT NULL DEFAULT 0,
        [wb_lpaid] numeric(20,6) NOT NULL DEFAULT 0,
        [wb_tdays] numeric(20,6) NOT NULL DEFAULT 0,
        [wb_ldays] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_wetxc] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wetxc'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wetxc', @version, GETDATE())
END
SELECT 'Created table wetxc'
