-- Creation of table [lphead] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'vztUuuPweDTWuQii973Ftq0UoPg' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[lphead]') IS NULL
    CREATE TABLE [lphead] (
        [id] int NOT NULL,
        [lh_ref] nvarchar(max) NULL DEFAULT '',
        [lh_account] nvarchar(max) NULL DEFAULT '',
        [lh_odisc] decimal(18,2) NOT NULL DEFAULT 0,
        [lh_cancel] bit NOT NULL DEFAULT 0,
        [lh_cwcode] nvarchar(max) NULL DEFAULT '',
        [lh_delnam] nvarchar(max) NULL DEFAULT '',
        [lh_delad1] nvarchar(max) NULL DEFAULT '',
        [lh_delad2] nvarchar(max) NULL DEFAULT '',
        [lh_delad3] nvarchar(max) NULL DEFAULT '',
        [lh_delad4] nvarchar(max) NULL DEFAULT '',
        [lh_deladpc] nvarchar(max) NULL DEFAULT '',
        [lh_deltele] nvarchar(max) NULL DEFAULT '',
        [lh_delfax] nvarchar(max) NULL DEFAULT '',
        [lh_contact] nvarchar(max) NULL DEFAULT '',
        [lh_narr1] nvarchar(max) NULL DEFAULT '',
        [lh_narr2] nvarchar(max) NULL DEFAULT '',
        [lh_porder] nvarchar(max) NULL DEFAULT '',
        [lh_currcy] nvarchar(max) NULL DEFAULT '',
        [lh_exrate] decimal(17,6) NOT NULL DEFAULT 0,
        [lh_exmult] bit NOT NULL DEFAULT 0,
        [lh_dplace] decimal(18,2) NOT NULL DEFAULT 0,
        [lh_totval] decimal(18,2) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [lh_txtrep] nvarchar(max) NULL DEFAULT '',
        [lh_binrep] bit NOT NULL DEFAULT 0,
        [lh_ref2] nvarchar(max) NULL DEFAULT '',
        [lh_edi] bit NOT NULL DEFAULT 0,
        [lh_editx] decimal(18,2) NOT NULL DEFAULT 0,
        [lh_edivn] decimal(18,2) NOT NULL DEFAULT 0,
        [lh_edistat] nvarchar(max) NULL DEFAULT '',
        [lh_edidate] datetime NULL,
        [lh_editime] nvarchar(max) NULL DEFAULT '',
        [lh_edifile] nvarchar(max) NULL DEFAULT '',
        [lh_ediref] nvarchar(max) NULL DEFAULT '',
        [lh_unique] nvarchar(max) NULL DEFAULT '',
        [lh_ledger] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_lphead] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'lphead'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('lphead', @version, GETDATE())
END
SELECT 'Created table lphead'
