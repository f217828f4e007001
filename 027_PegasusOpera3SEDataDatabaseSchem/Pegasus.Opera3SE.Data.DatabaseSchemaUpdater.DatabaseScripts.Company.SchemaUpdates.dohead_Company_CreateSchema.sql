-- Creation of table [dohead] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'iFT3OSar84gxu3nFtKy/HJ6E/Ug' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dohead]') IS NULL
    CREATE TABLE [dohead] (
        [dc_ref] varchar(max) NULL DEFAULT '',
        [dc_account] varchar(max) NULL DEFAULT '',
        [dc_odisc] numeric(20,6) NOT NULL DEFAULT 0,
        [dc_cancel] bit NOT NULL DEFAULT 0,
        [dc_cwcode] varchar(max) NULL DEFAULT '',
        [dc_delnam] varchar(max) NULL DEFAULT '',
        [dc_delad1] varchar(max) NULL DEFAULT '',
        [dc_delad2] varchar(max) NULL DEFAULT '',
        [dc_delad3] varchar(max) NULL DEFAULT '',
        [dc_delad4] varchar(max) NULL DEFAULT '',
        [dc_deladpc] varchar(max) NULL DEFAULT '',
        [dc_deltele] varchar(max) NULL DEFAULT '',
        [dc_delfax] varchar(max) NULL DEFAULT '',
        [dc_contact] varchar(max) NULL DEFAULT '',
        [dc_narr1] varchar(max) NULL DEFAULT '',
        [dc_narr2] varchar(max) NULL DEFAULT '',
        [dc_porder] varchar(max) NULL DEFAULT '',
        [dc_currcy] varchar(max) NULL DEFAULT '',
        [dc_exrate] numeric(20,6) NOT NULL DEFAULT 0,
        [dc_exmult] bit NOT NULL DEFAULT 0,
        [dc_dplace] numeric(20,6) NOT NULL DEFAULT 0,
        [dc_totval] numeric(20,6) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [sq_memo] varchar(max) NULL DEFAULT '',
        [dc_txtrep] varchar(max) NULL DEFAULT '',
        [dc_binrep] bit NOT NULL DEFAULT 0,
        [dc_ref2] varchar(max) NULL DEFAULT '',
        [dc_printed] bit NOT NULL DEFAULT 0,
        [dc_b2bord] bit NOT NULL DEFAULT 0,
        [dc_prnstat] varchar(max) NULL DEFAULT '',
        [dc_reqdat] datetime NULL,
        [dc_apemail] varchar(max) NULL DEFAULT '',
        [dc_apstat] numeric(20,6) NOT NULL DEFAULT 0,
        [dc_apsmod] datetime NULL,
        [dc_denial] varchar(max) NULL DEFAULT '',
        [dc_apreca] varchar(max) NULL DEFAULT '',
        [dc_aprecdt] datetime NULL,
        [dc_apcln1] varchar(max) NULL DEFAULT '',
        [dc_apcln2] varchar(max) NULL DEFAULT '',
        [dc_apclnr] varchar(max) NULL DEFAULT '',
        [dc_apordr] varchar(max) NULL DEFAULT '',
        [dc_aperror] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_dohead] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dohead'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dohead', @version, GETDATE())
END
SELECT 'Created table dohead'
