-- Creation of table [jcline] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'EX1ArjYGJ0KG+i1tfZzrWyPyCA0' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[jcline]') IS NULL
    CREATE TABLE [jcline] (
        [jd_cstdoc] varchar(max) NULL DEFAULT '',
        [jd_phase] varchar(max) NULL DEFAULT '',
        [jd_line] varchar(max) NULL DEFAULT '',
        [jd_ccode] varchar(max) NULL DEFAULT '',
        [jd_rate] numeric(20,6) NOT NULL DEFAULT 0,
        [jd_profile] varchar(max) NULL DEFAULT '',
        [jd_stref] varchar(max) NULL DEFAULT '',
        [jd_desc] varchar(max) NULL DEFAULT '',
        [jd_profqty] numeric(20,6) NOT NULL DEFAULT 0,
        [jd_qty] numeric(20,6) NOT NULL DEFAULT 0,
        [jd_qtybg] numeric(20,6) NOT NULL DEFAULT 0,
        [jd_qtyrv] numeric(20,6) NOT NULL DEFAULT 0,
        [jd_cstunit] numeric(20,6) NOT NULL DEFAULT 0,
        [jd_cstbg] numeric(20,6) NOT NULL DEFAULT 0,
        [jd_cstrv] numeric(20,6) NOT NULL DEFAULT 0,
        [jd_value] numeric(20,6) NOT NULL DEFAULT 0,
        [jd_valbg] numeric(20,6) NOT NULL DEFAULT 0,
        [jd_valrv] numeric(20,6) NOT NULL DEFAULT 0,
        [jd_wipr] bit NOT NULL DEFAULT 0,
        [sq_memo] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [jd_comitval] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_jcline] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'jcline'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('jcline', @version, GETDATE())
END
SELECT 'Created table jcline'
