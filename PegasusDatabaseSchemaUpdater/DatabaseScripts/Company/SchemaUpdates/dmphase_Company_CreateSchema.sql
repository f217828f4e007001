-- Creation of table [dmphase] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 't4GWdRA9h7FRlGTvkX2MzAYWdjk' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmphase]') IS NULL
    CREATE TABLE [dmphase] (
        [id] int NOT NULL,
        [phaseid] int NOT NULL DEFAULT 0,
        [phasedesc] nvarchar(max) NULL DEFAULT '',
        [startdate] datetime NULL,
        [plancomp] datetime NULL,
        [actcomp] datetime NULL,
        [lcomplete] bit NOT NULL DEFAULT 0,
        [budget] decimal(18,2) NOT NULL DEFAULT 0,
        [percentage] decimal(18,2) NOT NULL DEFAULT 0,
        [jjob] nvarchar(max) NULL DEFAULT '',
        [jphase] nvarchar(max) NULL DEFAULT '',
        [jccode] nvarchar(max) NULL DEFAULT '',
        [jline] nvarchar(max) NULL DEFAULT '',
        [jid] decimal(18,2) NOT NULL DEFAULT 0,
        [sprojid] int NOT NULL DEFAULT 0,
        [ownerid] int NOT NULL DEFAULT 0,
        [createdid] int NOT NULL DEFAULT 0,
        [createdon] datetime NULL,
        [changedon] datetime NULL,
        [comments] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dmphase] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmphase'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmphase', @version, GETDATE())
END
SELECT 'Created table dmphase'
