-- Creation of table [drhead] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'G679QnYgFHW6u5GA1gmlQ6tA78o' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[drhead]') IS NULL
    CREATE TABLE [drhead] (
        [dh_ref] varchar(max) NULL DEFAULT '',
        [dh_authed] bit NOT NULL DEFAULT 0,
        [dh_sfied] bit NOT NULL DEFAULT 0,
        [dh_onorder] numeric(20,6) NOT NULL DEFAULT 0,
        [dh_printed] bit NOT NULL DEFAULT 0,
        [dh_dnref] varchar(max) NULL DEFAULT '',
        [dh_ddref] varchar(max) NULL DEFAULT '',
        [dh_dnrefa] varchar(max) NULL DEFAULT '',
        [dh_autdate] datetime NULL,
        [dh_satdate] datetime NULL,
        [dh_totval] numeric(20,6) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [sq_memo] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_drhead] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'drhead'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('drhead', @version, GETDATE())
END
SELECT 'Created table drhead'
