-- Creation of table [shist] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '0acHBvPJMZJAHHfxhxTE5k/LIMw' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[shist]') IS NULL
    CREATE TABLE [shist] (
        [id] int NOT NULL,
        [si_account] nvarchar(max) NULL DEFAULT '',
        [si_age] decimal(18,2) NOT NULL DEFAULT 0,
        [si_pedate] datetime NULL,
        [si_perdays] decimal(18,2) NOT NULL DEFAULT 0,
        [si_turn] decimal(18,2) NOT NULL DEFAULT 0,
        [si_vat] decimal(18,2) NOT NULL DEFAULT 0,
        [si_cash] decimal(18,2) NOT NULL DEFAULT 0,
        [si_adjamt] decimal(18,2) NOT NULL DEFAULT 0,
        [si_outbal] decimal(18,2) NOT NULL DEFAULT 0,
        [si_ordbal] decimal(18,2) NOT NULL DEFAULT 0,
        [si_avgdays] decimal(18,2) NOT NULL DEFAULT 0,
        [si_current] decimal(18,2) NOT NULL DEFAULT 0,
        [si_period1] decimal(18,2) NOT NULL DEFAULT 0,
        [si_period2] decimal(18,2) NOT NULL DEFAULT 0,
        [si_period3] decimal(18,2) NOT NULL DEFAULT 0,
        [si_period4] decimal(18,2) NOT NULL DEFAULT 0,
        [si_period5] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_shist_sname_salesaccountssl_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_shist] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'shist'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('shist', @version, GETDATE())
END
SELECT 'Created table shist'
