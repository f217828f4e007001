-- Creation of table [shist] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'fzAoNyRhuR9ZzUWqWkyBHJKnJzM' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[shist]') IS NULL
    CREATE TABLE [shist] (
        [si_account] varchar(max) NULL DEFAULT '',
        [si_age] numeric(20,6) NOT NULL DEFAULT 0,
        [si_pedate] datetime NULL,
        [si_perdays] numeric(20,6) NOT NULL DEFAULT 0,
        [si_turn] numeric(20,6) NOT NULL DEFAULT 0,
        [si_vat] numeric(20,6) NOT NULL DEFAULT 0,
        [si_cash] numeric(20,6) NOT NULL DEFAULT 0,
        [si_adjamt] numeric(20,6) NOT NULL DEFAULT 0,
        [si_outbal] numeric(20,6) NOT NULL DEFAULT 0,
        [si_ordbal] numeric(20,6) NOT NULL DEFAULT 0,
        [si_avgdays] numeric(20,6) NOT NULL DEFAULT 0,
        [si_current] numeric(20,6) NOT NULL DEFAULT 0,
        [si_period1] numeric(20,6) NOT NULL DEFAULT 0,
        [si_period2] numeric(20,6) NOT NULL DEFAULT 0,
        [si_period3] numeric(20,6) NOT NULL DEFAULT 0,
        [si_period4] numeric(20,6) NOT NULL DEFAULT 0,
        [si_period5] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_shist] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'shist'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('shist', @version, GETDATE())
END
SELECT 'Created table shist'
