-- Creation of table [frwspage] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'HA2Yb70t+efOOukdLRv0/JaJwMM' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[frwspage]') IS NULL
    CREATE TABLE [frwspage] (
        [id] int NOT NULL,
        [wag_dobfr] datetime NULL,
        [wag_dobto] datetime NULL,
        [wag_spaged] datetime NULL,
        [wag_gender] nvarchar(max) NULL DEFAULT '',
        [wag_bounda] decimal(18,2) NOT NULL DEFAULT 0,
        [wag_years] decimal(18,2) NOT NULL DEFAULT 0,
        [wag_months] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_frwspage] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'frwspage'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('frwspage', @version, GETDATE())
END
SELECT 'Created table frwspage'
