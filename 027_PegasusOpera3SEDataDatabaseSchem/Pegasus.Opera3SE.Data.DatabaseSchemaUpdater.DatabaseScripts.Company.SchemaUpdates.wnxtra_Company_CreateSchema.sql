-- Creation of table [wnxtra] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'bO66t1W9jKf9w7/uYnt20cuOZtA' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wnxtra]') IS NULL
    CREATE TABLE [wnxtra] (
        [wnx_ref] varchar(max) NULL DEFAULT '',
        [wnx_group] varchar(max) NULL DEFAULT '',
        [wnx_rtistr] varchar(max) NULL DEFAULT '',
        [wnx_spbpni] numeric(20,6) NOT NULL DEFAULT 0,
        [wnx_spbpnp] numeric(20,6) NOT NULL DEFAULT 0,
        [wnx_miscar] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_wnxtra] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wnxtra'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wnxtra', @version, GETDATE())
END
SELECT 'Created table wnxtra'
