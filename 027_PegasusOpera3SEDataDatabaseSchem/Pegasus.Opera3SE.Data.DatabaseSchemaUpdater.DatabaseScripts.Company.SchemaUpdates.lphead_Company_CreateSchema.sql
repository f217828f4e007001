-- Creation of table [lphead] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'F2bvTtXJz5rDbXPb/sXiP83FG4U' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[lphead]') IS NULL
    CREATE TABLE [lphead] (
        [lh_ref] varchar(max) NULL DEFAULT '',
        [lh_account] varchar(max) NULL DEFAULT '',
        [lh_odisc] numeric(20,6) NOT NULL DEFAULT 0,
        [lh_cancel] bit NOT NULL DEFAULT 0,
        [lh_cwcode] varchar(max) NULL DEFAULT '',
        [lh_delnam] varchar(max) NULL DEFAULT '',
        [lh_delad1] varchar(max) NULL DEFAULT '',
        [lh_delad2] varchar(max) NULL DEFAULT '',
        [lh_delad3] varchar(max) NULL DEFAULT '',
        [lh_delad4] varchar(max) NULL DEFAULT '',
        [lh_deladpc] varchar(max) NULL DEFAULT '',
        [lh_deltele] varchar(max) NULL DEFAULT '',
        [lh_delfax] varchar(max) NULL DEFAULT '',
        [lh_contact] varchar(max) NULL DEFAULT '',
        [lh_narr1] varchar(max) NULL DEFAULT '',
        [lh_narr2] varchar(max) NULL DEFAULT '',
        [lh_porder] varchar(max) NULL DEFAULT '',
        [lh_currcy] varchar(max) NULL DEFAULT '',
        [lh_exrate] numeric(20,6) NOT NULL DEFAULT 0,
        [lh_exmult] bit NOT NULL DEFAULT 0,
        [lh_dplace] numeric(20,6) NOT NULL DEFAULT 0,
        [lh_totval] numeric(20,6) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [sq_memo] varchar(max) NULL DEFAULT '',
        [lh_txtrep] varchar(max) NULL DEFAULT '',
        [lh_binrep] bit NOT NULL DEFAULT 0,
        [lh_ref2] varchar(max) NULL DEFAULT '',
        [lh_edi] bit NOT NULL DEFAULT 0,
        [lh_editx] numeric(20,6) NOT NULL DEFAULT 0,
        [lh_edivn] numeric(20,6) NOT NULL DEFAULT 0,
        [lh_edistat] varchar(max) NULL DEFAULT '',
        [lh_edidate] datetime NULL,
        [lh_editime] varchar(max) NULL DEFAULT '',
        [lh_edifile] varchar(max) NULL DEFAULT '',
        [lh_ediref] varchar(max) NULL DEFAULT '',
        [lh_unique] varchar(max) NULL DEFAULT '',
        [lh_ledger] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_lphead] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'lphead'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('lphead', @version, GETDATE())
END
SELECT 'Created table lphead'
