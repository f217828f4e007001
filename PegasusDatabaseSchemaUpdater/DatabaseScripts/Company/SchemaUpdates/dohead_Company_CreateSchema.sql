-- Creation of table [dohead] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'PYs8oh0o/NqSyzrxe5/Y8A378Dg' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dohead]') IS NULL
    CREATE TABLE [dohead] (
        [id] int NOT NULL,
        [dc_ref] nvarchar(max) NULL DEFAULT '',
        [dc_account] nvarchar(max) NULL DEFAULT '',
        [dc_odisc] decimal(18,2) NOT NULL DEFAULT 0,
        [dc_cancel] bit NOT NULL DEFAULT 0,
        [dc_cwcode] nvarchar(max) NULL DEFAULT '',
        [dc_delnam] nvarchar(max) NULL DEFAULT '',
        [dc_delad1] nvarchar(max) NULL DEFAULT '',
        [dc_delad2] nvarchar(max) NULL DEFAULT '',
        [dc_delad3] nvarchar(max) NULL DEFAULT '',
        [dc_delad4] nvarchar(max) NULL DEFAULT '',
        [dc_deladpc] nvarchar(max) NULL DEFAULT '',
        [dc_deltele] nvarchar(max) NULL DEFAULT '',
        [dc_delfax] nvarchar(max) NULL DEFAULT '',
        [dc_contact] nvarchar(max) NULL DEFAULT '',
        [dc_narr1] nvarchar(max) NULL DEFAULT '',
        [dc_narr2] nvarchar(max) NULL DEFAULT '',
        [dc_porder] nvarchar(max) NULL DEFAULT '',
        [dc_currcy] nvarchar(max) NULL DEFAULT '',
        [dc_exrate] decimal(17,6) NOT NULL DEFAULT 0,
        [dc_exmult] bit NOT NULL DEFAULT 0,
        [dc_dplace] decimal(18,2) NOT NULL DEFAULT 0,
        [dc_totval] decimal(18,2) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [dc_txtrep] nvarchar(max) NULL DEFAULT '',
        [dc_binrep] bit NOT NULL DEFAULT 0,
        [dc_ref2] nvarchar(max) NULL DEFAULT '',
        [dc_printed] bit NOT NULL DEFAULT 0,
        [dc_b2bord] bit NOT NULL DEFAULT 0,
        [dc_prnstat] nvarchar(max) NULL DEFAULT '',
        [dc_reqdat] datetime NULL,
        [dc_apemail] nvarchar(max) NULL DEFAULT '',
        [dc_apstat] decimal(18,2) NOT NULL DEFAULT 0,
        [dc_apsmod] datetime NULL,
        [dc_denial] nvarchar(max) NULL DEFAULT '',
        [dc_apreca] nvarchar(max) NULL DEFAULT '',
        [dc_aprecdt] datetime NULL,
        [dc_apcln1] nvarchar(max) NULL DEFAULT '',
        [dc_apcln2] nvarchar(max) NULL DEFAULT '',
        [dc_apclnr] nvarchar(max) NULL DEFAULT '',
        [dc_apordr] nvarchar(max) NULL DEFAULT '',
        [dc_aperror] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dohead] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dohead'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dohead', @version, GETDATE())
END
SELECT 'Created table dohead'
