-- Creation of table [seqrplay] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'aPqdmdEvIu9fZJsK3O8VISYgtdE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[seqrplay]') IS NULL
    CREATE TABLE [seqrplay] (
        [id] int NOT NULL,
        [do_reptid] nvarchar(max) NULL DEFAULT '',
        [do_docid] nvarchar(max) NULL DEFAULT '',
        [do_repdesc] nvarchar(max) NULL DEFAULT '',
        [do_margin] decimal(18,2) NOT NULL DEFAULT 0,
        [do_printername] nvarchar(max) NULL DEFAULT '',
        [do_default] bit NOT NULL DEFAULT 0,
        [do_repfunc] nvarchar(max) NULL DEFAULT '',
        [do_psize] int NOT NULL DEFAULT 0,
        [do_pwidth] int NOT NULL DEFAULT 0,
        [do_plength] int NOT NULL DEFAULT 0,
        [do_yres] int NOT NULL DEFAULT 0,
        [do_maildef] bit NOT NULL DEFAULT 0,
        [sq_date] datetime NULL,
        [sq_time] datetime NULL,
        [do_ncopies] decimal(18,2) NOT NULL DEFAULT 0,
        [do_chain] nvarchar(max) NULL DEFAULT '',
        [do_source] decimal(18,2) NOT NULL DEFAULT 0,
        [do_quality] decimal(18,2) NOT NULL DEFAULT 0,
        [sysid] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_seqrplay] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'seqrplay'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('seqrplay', @version, GETDATE())
END
SELECT 'Created table seqrplay'
