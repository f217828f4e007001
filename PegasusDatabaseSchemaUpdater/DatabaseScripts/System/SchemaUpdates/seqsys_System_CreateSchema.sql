-- Creation of table [seqsys] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'ZTgl3MnCxJEDahZH2fk+qMqla0g' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[seqsys]') IS NULL
    CREATE TABLE [seqsys] (
        [id] int NOT NULL,
        [sy_in_use] bit NOT NULL DEFAULT 0,
        [sy_loguser] bit NOT NULL DEFAULT 0,
        [sy_jccnt] nvarchar(max) NULL DEFAULT '',
        [sy_jcjob] nvarchar(max) NULL DEFAULT '',
        [sy_jcphs] nvarchar(max) NULL DEFAULT '',
        [sy_txtrep] bit NOT NULL DEFAULT 0,
        [sy_fundec] bit NOT NULL DEFAULT 0,
        [sy_wwwdef] nvarchar(max) NULL DEFAULT '',
        [sy_results] decimal(18,2) NOT NULL DEFAULT 0,
        [sy_jcdept] nvarchar(max) NULL DEFAULT '',
        [sy_uselogs] bit NOT NULL DEFAULT 0,
        [sy_pdfdrv] bit NOT NULL DEFAULT 0,
        [sy_nlproj] nvarchar(max) NULL DEFAULT '',
        [sy_nljob] nvarchar(max) NULL DEFAULT '',
        [sy_updbals] bit NOT NULL DEFAULT 0,
        [sy_pdffont] bit NOT NULL DEFAULT 0,
        [sy_pdffval] decimal(18,2) NOT NULL DEFAULT 0,
        [sy_rclimit] decimal(18,2) NOT NULL DEFAULT 0,
        [sy_rcdate] datetime NULL,
        [sy_pwdays] decimal(18,2) NOT NULL DEFAULT 0,
        [sy_nswarn1] decimal(18,2) NOT NULL DEFAULT 0,
        [sy_nswarn2] decimal(18,2) NOT NULL DEFAULT 0,
        [sy_grperm] bit NOT NULL DEFAULT 0,
        [sy_pssitvl] decimal(18,2) NOT NULL DEFAULT 0,
        [sy_pwxdays] decimal(18,2) NOT NULL DEFAULT 0,
        [sy_tsitvl] decimal(18,2) NOT NULL DEFAULT 0,
        [sy_msitvl] decimal(18,2) NOT NULL DEFAULT 0,
        [sy_msdays] decimal(18,2) NOT NULL DEFAULT 0,
        [sy_nsdefn] decimal(18,2) NOT NULL DEFAULT 0,
        [sy_nsdefu] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_seqsys] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'seqsys'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('seqsys', @version, GETDATE())
END
SELECT 'Created table seqsys'
