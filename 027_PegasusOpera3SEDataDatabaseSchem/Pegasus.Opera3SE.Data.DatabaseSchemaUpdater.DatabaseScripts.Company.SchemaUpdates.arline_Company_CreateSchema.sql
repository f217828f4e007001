-- Creation of table [arline] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'VzflLGMWyB1YTOHRdUJrTM0UsOY' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[arline]') IS NULL
    CREATE TABLE [arline] (
        [at_entry] varchar(max) NULL DEFAULT '',
        [at_line] numeric(20,6) NOT NULL DEFAULT 0,
        [at_acnt] varchar(max) NULL DEFAULT '',
        [at_cntr] varchar(max) NULL DEFAULT '',
        [at_account] varchar(max) NULL DEFAULT '',
        [at_cbtype] varchar(max) NULL DEFAULT '',
        [at_entref] varchar(max) NULL DEFAULT '',
        [at_comment] varchar(max) NULL DEFAULT '',
        [at_ref2] varchar(max) NULL DEFAULT '',
        [at_fcurr] varchar(max) NULL DEFAULT '',
        [at_fcdec] numeric(20,6) NOT NULL DEFAULT 0,
        [at_value] numeric(20,6) NOT NULL DEFAULT 0,
        [at_disc] numeric(20,6) NOT NULL DEFAULT 0,
        [at_discnl] varchar(max) NULL DEFAULT '',
        [at_vattyp] varchar(max) NULL DEFAULT '',
        [at_vatcde] varchar(max) NULL DEFAULT '',
        [at_vatval] numeric(20,6) NOT NULL DEFAULT 0,
        [at_remit] bit NOT NULL DEFAULT 0,
        [at_chqprn] bit NOT NULL DEFAULT 0,
        [at_bacprn] bit NOT NULL DEFAULT 0,
        [at_payee] varchar(max) NULL DEFAULT '',
        [at_payname] varchar(max) NULL DEFAULT '',
        [at_sort] varchar(max) NULL DEFAULT '',
        [at_number] varchar(max) NULL DEFAULT '',
        [at_ccdno] varchar(max) NULL DEFAULT '',
        [at_ccddate] datetime NULL,
        [sq_memo] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [at_ecb] bit NOT NULL DEFAULT 0,
        [at_ecbtype] varchar(max) NULL DEFAULT '',
        [at_srcco] varchar(max) NULL DEFAULT '',
        [at_atpycd] varchar(max) NULL DEFAULT '',
        [at_project] varchar(max) NULL DEFAULT '',
        [at_job] varchar(max) NULL DEFAULT '',
        [at_unique] varchar(max) NULL DEFAULT '',
        [at_bic] varchar(max) NULL DEFAULT '',
        [at_iban] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_arline] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'arline'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('arline', @version, GETDATE())
END
SELECT 'Created table arline'
