-- Creation of table [phist] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'owJuHZ5Ee2J72BnpBaUAkeZ7sUQ' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[phist]') IS NULL
    CREATE TABLE [phist] (
        [id] int NOT NULL,
        [pi_account] nvarchar(max) NULL DEFAULT '',
        [pi_age] decimal(18,2) NOT NULL DEFAULT 0,
        [pi_pedate] datetime NULL,
        [pi_perdays] decimal(18,2) NOT NULL DEFAULT 0,
        [pi_turn] decimal(18,2) NOT NULL DEFAULT 0,
        [pi_vat] decimal(18,2) NOT NULL DEFAULT 0,
        [pi_cash] decimal(18,2) NOT NULL DEFAULT 0,
        [pi_adjamt] decimal(18,2) NOT NULL DEFAULT 0,
        [pi_outbal] decimal(18,2) NOT NULL DEFAULT 0,
        [pi_ordbal] decimal(18,2) NOT NULL DEFAULT 0,
        [pi_avgdays] decimal(18,2) NOT NULL DEFAULT 0,
        [pi_current] decimal(18,2) NOT NULL DEFAULT 0,
        [pi_period1] decimal(18,2) NOT NULL DEFAULT 0,
        [pi_period2] decimal(18,2) NOT NULL DEFAULT 0,
        [pi_period3] decimal(18,2) NOT NULL DEFAULT 0,
        [pi_period4] decimal(18,2) NOT NULL DEFAULT 0,
        [pi_period5] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_phist_pname_purchaseaccountspl_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_phist] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'phist'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('phist', @version, GETDATE())
END
SELECT 'Created table phist'
