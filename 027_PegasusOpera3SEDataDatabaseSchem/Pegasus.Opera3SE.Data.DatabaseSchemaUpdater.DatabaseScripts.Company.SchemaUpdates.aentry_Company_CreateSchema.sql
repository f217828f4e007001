-- Creation of table [aentry] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'sKOB2RHksuD+UmBG6MJaeiJQYAM' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[aentry]') IS NULL
    CREATE TABLE [aentry] (
        [ae_acnt] varchar(max) NULL DEFAULT '',
        [ae_cntr] varchar(max) NULL DEFAULT '',
        [ae_cbtype] varchar(max) NULL DEFAULT '',
        [ae_entry] varchar(max) NULL DEFAULT '',
        [ae_reclnum] numeric(20,6) NOT NULL DEFAULT 0,
        [ae_recdate] datetime NULL,
        [ae_lstdate] datetime NULL,
        [ae_frstat] numeric(20,6) NOT NULL DEFAULT 0,
        [ae_tostat] numeric(20,6) NOT NULL DEFAULT 0,
        [ae_statln] numeric(20,6) NOT NULL DEFAULT 0,
        [ae_entref] varchar(max) NULL DEFAULT '',
        [ae_value] numeric(20,6) NOT NULL DEFAULT 0,
        [ae_recbal] numeric(20,6) NOT NULL DEFAULT 0,
        [ae_remove] bit NOT NULL DEFAULT 0,
        [ae_tmpstat] numeric(20,6) NOT NULL DEFAULT 0,
        [ae_complet] bit NOT NULL DEFAULT 0,
        [ae_postgrp] numeric(20,6) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [ae_comment] varchar(max) NULL DEFAULT '',
        [ae_payid] numeric(20,6) NOT NULL DEFAULT 0,
        [ae_batchid] numeric(20,6) NOT NULL DEFAULT 0,
        [ae_brwptr] varchar(max) NULL DEFAULT '',
        [ae_nlpdate] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_aentry] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'aentry'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('aentry', @version, GETDATE())
END
SELECT 'Created table aentry'
