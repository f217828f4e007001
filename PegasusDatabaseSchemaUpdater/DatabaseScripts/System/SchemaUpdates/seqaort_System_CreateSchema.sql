-- Creation of table [seqaort] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'U/fdjvruGWsVe8D8O2M/4jQento' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[seqaort]') IS NULL
    CREATE TABLE [seqaort] (
        [id] int NOT NULL,
        [war_type] decimal(18,2) NOT NULL DEFAULT 0,
        [war_fromdt] datetime NULL,
        [war_todt] datetime NULL,
        [war_payfrq] nvarchar(max) NULL DEFAULT '',
        [war_band] decimal(18,2) NOT NULL DEFAULT 0,
        [war_rate] decimal(18,2) NOT NULL DEFAULT 0,
        [war_rtperc] bit NOT NULL DEFAULT 0,
        [war_rmdr] decimal(18,2) NOT NULL DEFAULT 0,
        [war_usebnd] bit NOT NULL DEFAULT 0,
        [war_min] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_seqaort] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'seqaort'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('seqaort', @version, GETDATE())
END
SELECT 'Created table seqaort'
