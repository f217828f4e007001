-- Creation of table [phist] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'iFCnF7Av/Ofkini8CdPWZXRxe3w' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[phist]') IS NULL
    CREATE TABLE [phist] (
        [pi_account] varchar(max) NULL DEFAULT '',
        [pi_age] numeric(20,6) NOT NULL DEFAULT 0,
        [pi_pedate] datetime NULL,
        [pi_perdays] numeric(20,6) NOT NULL DEFAULT 0,
        [pi_turn] numeric(20,6) NOT NULL DEFAULT 0,
        [pi_vat] numeric(20,6) NOT NULL DEFAULT 0,
        [pi_cash] numeric(20,6) NOT NULL DEFAULT 0,
        [pi_adjamt] numeric(20,6) NOT NULL DEFAULT 0,
        [pi_outbal] numeric(20,6) NOT NULL DEFAULT 0,
        [pi_ordbal] numeric(20,6) NOT NULL DEFAULT 0,
        [pi_avgdays] numeric(20,6) NOT NULL DEFAULT 0,
        [pi_current] numeric(20,6) NOT NULL DEFAULT 0,
        [pi_period1] numeric(20,6) NOT NULL DEFAULT 0,
        [pi_period2] numeric(20,6) NOT NULL DEFAULT 0,
        [pi_period3] numeric(20,6) NOT NULL DEFAULT 0,
        [pi_period4] numeric(20,6) NOT NULL DEFAULT 0,
        [pi_period5] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_phist] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'phist'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('phist', @version, GETDATE())
END
SELECT 'Created table phist'
