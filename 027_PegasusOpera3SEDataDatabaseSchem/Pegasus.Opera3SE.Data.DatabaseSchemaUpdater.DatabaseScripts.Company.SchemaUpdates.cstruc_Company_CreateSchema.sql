-- Creation of table [cstruc] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'XdAY7cOspek1oyIvaIhtRpjmpak' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[cstruc]') IS NULL
    CREATE TABLE [cstruc] (
        [cv_assembl] varchar(max) NULL DEFAULT '',
        [cv_compone] varchar(max) NULL DEFAULT '',
        [cv_coquant] numeric(20,6) NOT NULL DEFAULT 0,
        [cv_seqno] varchar(max) NULL DEFAULT '',
        [cv_subseq] varchar(max) NULL DEFAULT '',
        [cv_coref] varchar(max) NULL DEFAULT '',
        [cv_subassm] bit NOT NULL DEFAULT 0,
        [cv_phassm] bit NOT NULL DEFAULT 0,
        [cv_codesc] varchar(max) NULL DEFAULT '',
        [cv_notes] varchar(max) NULL DEFAULT '',
        [cv_loc] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_cstruc] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'cstruc'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('cstruc', @version, GETDATE())
END
SELECT 'Created table cstruc'
