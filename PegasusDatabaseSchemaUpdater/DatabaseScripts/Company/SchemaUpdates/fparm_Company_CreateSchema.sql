-- Creation of table [fparm] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'VFdK6y12TGGA3FEYGsxLCkPooKo' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[fparm]') IS NULL
    CREATE TABLE [fparm] (
        [id] int NOT NULL,
        [fp_periods] decimal(18,2) NOT NULL DEFAULT 0,
        [fp_per1] datetime NULL,
        [fp_per2] datetime NULL,
        [fp_per3] datetime NULL,
        [fp_per4] datetime NULL,
        [fp_per5] datetime NULL,
        [fp_per6] datetime NULL,
        [fp_per7] datetime NULL,
        [fp_per8] datetime NULL,
        [fp_per9] datetime NULL,
        [fp_per10] datetime NULL,
        [fp_per11] datetime NULL,
        [fp_per12] datetime NULL,
        [fp_per13] datetime NULL,
        [fp_perno] decimal(18,2) NOT NULL DEFAULT 0,
        [fp_year] decimal(18,2) NOT NULL DEFAULT 0,
        [fp_eoy] datetime NULL,
        [fp_keep] decimal(18,2) NOT NULL DEFAULT 0,
        [fp_nlpl] nvarchar(max) NULL DEFAULT '',
        [fp_nlbs] nvarchar(max) NULL DEFAULT '',
        [fp_nlvr] nvarchar(max) NULL DEFAULT '',
        [fp_nlve] nvarchar(max) NULL DEFAULT '',
        [fp_usecntr] bit NOT NULL DEFAULT 0,
        [fp_useloc] bit NOT NULL DEFAULT 0,
        [fp_dprwght] bit NOT NULL DEFAULT 0,
        [fp_nlcomp] nvarchar(max) NULL DEFAULT '',
        [fp_autonum] nvarchar(max) NULL DEFAULT '',
        [fp_unldisp] bit NOT NULL DEFAULT 0,
        [fp_active] bit NOT NULL DEFAULT 0,
        [fp_bsgrp1] nvarchar(max) NULL DEFAULT '',
        [fp_bsgrp2] nvarchar(max) NULL DEFAULT '',
        [fp_bsgrp3] nvarchar(max) NULL DEFAULT '',
        [fp_bsgrp4] nvarchar(max) NULL DEFAULT '',
        [fp_bsgrp5] nvarchar(max) NULL DEFAULT '',
        [fp_bsgrp6] nvarchar(max) NULL DEFAULT '',
        [fp_bsgrp7] nvarchar(max) NULL DEFAULT '',
        [fp_dstyp1] nvarchar(max) NULL DEFAULT '',
        [fp_dstyp2] nvarchar(max) NULL DEFAULT '',
        [fp_dstyp3] nvarchar(max) NULL DEFAULT '',
        [fp_dstyp4] nvarchar(max) NULL DEFAULT '',
        [fp_dstyp5] nvarchar(max) NULL DEFAULT '',
        [fp_dstyp6] nvarchar(max) NULL DEFAULT '',
        [fp_dstyp7] nvarchar(max) NULL DEFAULT '',
        [fp_dstyp8] nvarchar(max) NULL DEFAULT '',
        [fp_dstyp9] nvarchar(max) NULL DEFAULT '',
        [fp_dstyp10] nvarchar(max) NULL DEFAULT '',
        [fp_dstyp11] nvarchar(max) NULL DEFAULT '',
        [fp_dstyp12] nvarchar(max) NULL DEFAULT '',
        [fp_ctype1] nvarchar(max) NULL DEFAULT '',
        [fp_ctype2] nvarchar(max) NULL DEFAULT '',
        [fp_ctype3] nvarchar(max) NULL DEFAULT '',
        [fp_ctype4] nvarchar(max) NULL DEFAULT '',
        [fp_ctype5] nvarchar(max) NULL DEFAULT '',
        [fp_ctype6] nvarchar(max) NULL DEFAULT '',
        [fp_ctype7] nvarchar(max) NULL DEFAULT '',
        [fp_ctype8] nvarchar(max) NULL DEFAULT '',
        [fp_ctype9] nvarchar(max) NULL DEFAULT '',
        [fp_deprun] decimal(18,2) NOT NULL DEFAULT 0,
        [fp_trnsfr] bit NOT NULL DEFAULT 0,
        [fp_per14] datetime NULL,
        [fp_per15] datetime NULL,
        [fp_per16] datetime NULL,
        [fp_per17] datetime NULL,
        [fp_per18] datetime NULL,
        [fp_per19] datetime NULL,
        [fp_per20] datetime NULL,
        [fp_per21] datetime NULL,
        [fp_per22] datetime NULL,
        [fp_per23] datetime NULL,
        [fp_per24] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_fparm] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'fparm'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('fparm', @version, GETDATE())
END
SELECT 'Created table fparm'
