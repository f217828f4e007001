-- Creation of table [aentry] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'RWzpJ5kDiwN0KTaTSBD8hULaosw' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[aentry]') IS NULL
    CREATE TABLE [aentry] (
        [id] int NOT NULL,
        [ae_acnt] nvarchar(max) NULL DEFAULT '',
        [ae_cntr] nvarchar(max) NULL DEFAULT '',
        [ae_cbtype] nvarchar(max) NULL DEFAULT '',
        [ae_entry] nvarchar(max) NULL DEFAULT '',
        [ae_reclnum] decimal(18,2) NOT NULL DEFAULT 0,
        [ae_recdate] datetime NULL,
        [ae_lstdate] datetime NULL,
        [ae_frstat] decimal(18,2) NOT NULL DEFAULT 0,
        [ae_tostat] decimal(18,2) NOT NULL DEFAULT 0,
        [ae_statln] decimal(18,2) NOT NULL DEFAULT 0,
        [ae_entref] nvarchar(max) NULL DEFAULT '',
        [ae_value] decimal(18,2) NOT NULL DEFAULT 0,
        [ae_recbal] decimal(18,2) NOT NULL DEFAULT 0,
        [ae_remove] bit NOT NULL DEFAULT 0,
        [ae_tmpstat] decimal(18,2) NOT NULL DEFAULT 0,
        [ae_complet] bit NOT NULL DEFAULT 0,
        [ae_postgrp] decimal(18,2) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [ae_comment] nvarchar(max) NULL DEFAULT '',
        [ae_payid] decimal(18,2) NOT NULL DEFAULT 0,
        [ae_batchid] decimal(18,2) NOT NULL DEFAULT 0,
        [ae_brwptr] nvarchar(max) NULL DEFAULT '',
        [ae_nlpdate] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_aentry_atype_cashbooktype_id] int NULL DEFAULT 0,
        [_fk_company_aentry_nbank_nominalbank_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_aentry] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'aentry'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('aentry', @version, GETDATE())
END
SELECT 'Created table aentry'
