-- Creation of table [dmsproj] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'RZjZ3NFg8l66J+I3Om63FEQhXaY' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmsproj]') IS NULL
    CREATE TABLE [dmsproj] (
        [id] int NOT NULL,
        [sprojid] int NOT NULL DEFAULT 0,
        [projcode] nvarchar(max) NULL DEFAULT '',
        [contid] int NOT NULL DEFAULT 0,
        [groupid] int NOT NULL DEFAULT 0,
        [projdesc] nvarchar(max) NULL DEFAULT '',
        [percentage] decimal(18,2) NOT NULL DEFAULT 0,
        [projnotes] nvarchar(max) NULL DEFAULT '',
        [ownerid] int NOT NULL DEFAULT 0,
        [createdid] int NOT NULL DEFAULT 0,
        [createdon] datetime NULL,
        [changedon] datetime NULL,
        [saletype] nvarchar(max) NULL DEFAULT '',
        [salestage] nvarchar(max) NULL DEFAULT '',
        [fclosedate] datetime NULL,
        [aclosedate] datetime NULL,
        [competitor] nvarchar(max) NULL DEFAULT '',
        [result] nvarchar(max) NULL DEFAULT '',
        [reason] nvarchar(max) NULL DEFAULT '',
        [eshipdate] datetime NULL,
        [addvalue] decimal(18,2) NOT NULL DEFAULT 0,
        [referred] nvarchar(max) NULL DEFAULT '',
        [resellerid] int NOT NULL DEFAULT 0,
        [histtext] nvarchar(max) NULL DEFAULT '',
        [lsearch1] bit NOT NULL DEFAULT 0,
        [lsearch2] bit NOT NULL DEFAULT 0,
        [lsearch3] bit NOT NULL DEFAULT 0,
        [lsearch4] bit NOT NULL DEFAULT 0,
        [lsearch5] bit NOT NULL DEFAULT 0,
        [lsearch6] bit NOT NULL DEFAULT 0,
        [lsearch7] bit NOT NULL DEFAULT 0,
        [lsearch8] bit NOT NULL DEFAULT 0,
        [lsearch9] bit NOT NULL DEFAULT 0,
        [lsearch10] bit NOT NULL DEFAULT 0,
        [lsearch11] bit NOT NULL DEFAULT 0,
        [lsearch12] bit NOT NULL DEFAULT 0,
        [lsearch13] bit NOT NULL DEFAULT 0,
        [lsearch14] bit NOT NULL DEFAULT 0,
        [lsearch15] bit NOT NULL DEFAULT 0,
        [lsearch16] bit NOT NULL DEFAULT 0,
        [lsearch17] bit NOT NULL DEFAULT 0,
        [lsearch18] bit NOT NULL DEFAULT 0,
        [lsearch19] bit NOT NULL DEFAULT 0,
        [lsearch20] bit NOT NULL DEFAULT 0,
        [cudf1] nvarchar(max) NULL DEFAULT '',
        [cudf2] nvarchar(max) NULL DEFAULT '',
        [cudf3] nvarchar(max) NULL DEFAULT '',
        [cudf4] nvarchar(max) NULL DEFAULT '',
        [cudf5] nvarchar(max) NULL DEFAULT '',
        [cudf6] nvarchar(max) NULL DEFAULT '',
        [cudf7] nvarchar(max) NULL DEFAULT '',
        [cudf8] nvarchar(max) NULL DEFAULT '',
        [lproject] bit NOT NULL DEFAULT 0,
        [nextchase] datetime NULL,
        [lastchase] datetime NULL,
        [pipeexcl] bit NOT NULL DEFAULT 0,
        [addvalue2] decimal(18,2) NOT NULL DEFAULT 0,
        [addvalue3] decimal(18,2) NOT NULL DEFAULT 0,
        [exclquotes] bit NOT NULL DEFAULT 0,
        [jjob] nvarchar(max) NULL DEFAULT '',
        [jphase] nvarchar(max) NULL DEFAULT '',
        [jccode] nvarchar(max) NULL DEFAULT '',
        [jline] nvarchar(max) NULL DEFAULT '',
        [jid] decimal(18,2) NOT NULL DEFAULT 0,
        [servarea] nvarchar(max) NULL DEFAULT '',
        [n_msgid] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_dmsproj_dmcont_crmcontact_id] int NULL DEFAULT 0,
        [_fk_company_dmsproj_dmsreason_crmsalesoppresultreason_id] int NULL DEFAULT 0,
        [_fk_company_dmsproj_dmsstage_crmsalesstage_id] int NULL DEFAULT 0,
        [_fk_company_dmsproj_dmstype_crmsalestype_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_dmsproj] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmsproj'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmsproj', @version, GETDATE())
END
SELECT 'Created table dmsproj'
