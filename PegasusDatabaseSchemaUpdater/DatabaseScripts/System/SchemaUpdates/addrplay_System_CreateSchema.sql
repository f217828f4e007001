-- Creation of table [addrplay] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'r8rOAjVF+JdnNG5TrqM05Z4i4ZU' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[addrplay]') IS NULL
    CREATE TABLE [addrplay] (
        [id] int NOT NULL,
        [do_reptid] nvarchar(max) NULL DEFAULT '',
        [do_docid] nvarchar(max) NULL DEFAULT '',
        [do_repdesc] nvarchar(max) NULL DEFAULT '',
        [do_margin] decimal(18,2) NOT NULL DEFAULT 0,
        [do_prname] nvarchar(max) NULL DEFAULT '',
        [do_default] bit NOT NULL DEFAULT 0,
        [do_repfunc] nvarchar(max) NULL DEFAULT '',
        [do_psize] int NOT NULL DEFAULT 0,
        [do_pwidth] int NOT NULL DEFAULT 0,
        [do_plength] int NOT NULL DEFAULT 0,
        [do_yres] int NOT NULL DEFAULT 0,
        [do_ncopies] int NOT NULL DEFAULT 0,
        [do_maildef] bit NOT NULL DEFAULT 0,
        [do_update] nvarchar(max) NULL DEFAULT '',
        [sq_date] datetime NULL,
        [sq_time] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_addrplay] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'addrplay'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('addrplay', @version, GETDATE())
END
SELECT 'Created table addrplay'
