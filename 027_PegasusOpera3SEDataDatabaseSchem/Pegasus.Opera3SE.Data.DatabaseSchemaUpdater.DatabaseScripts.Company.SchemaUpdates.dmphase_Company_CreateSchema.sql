-- Creation of table [dmphase] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'Q9Nuhbf87zzXehtaCw6HCaNBF94' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmphase]') IS NULL
    CREATE TABLE [dmphase] (
        [phaseid] int NOT NULL DEFAULT 0,
        [phasedesc] varchar(max) NULL DEFAULT '',
        [startdate] datetime NULL,
        [plancomp] datetime NULL,
        [actcomp] datetime NULL,
        [lcomplete] bit NOT NULL DEFAULT 0,
        [budget] numeric(20,6) NOT NULL DEFAULT 0,
        [percentage] numeric(20,6) NOT NULL DEFAULT 0,
        [jjob] varchar(max) NULL DEFAULT '',
        [jphase] varchar(max) NULL DEFAULT '',
        [jccode] varchar(max) NULL DEFAULT '',
        [jline] varchar(max) NULL DEFAULT '',
        [jid] numeric(20,6) NOT NULL DEFAULT 0,
        [sprojid] int NOT NULL DEFAULT 0,
        [ownerid] int NOT NULL DEFAULT 0,
        [createdid] int NOT NULL DEFAULT 0,
        [createdon] datetime NULL,
        [changedon] datetime NULL,
        [comments] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_dmphase] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmphase'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmphase', @version, GETDATE())
END
SELECT 'Created table dmphase'
