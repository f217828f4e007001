-- Creation of table [lpline] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'pxmzUGUf9Fqo8iQLiByGlhjvvWY' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[lpline]') IS NULL
    CREATE TABLE [lpline] (
        [id] int NOT NULL,
        [ll_dhref] nvarchar(max) NULL DEFAULT '',
        [ll_dlline] decimal(18,2) NOT NULL DEFAULT 0,
        [ll_duref] nvarchar(max) NULL DEFAULT '',
        [ll_duline] decimal(18,2) NOT NULL DEFAULT 0,
        [ll_dcref] nvarchar(max) NULL DEFAULT '',
        [ll_dcline] decimal(18,2) NOT NULL DEFAULT 0,
        [ll_account] nvarchar(max) NULL DEFAULT '',
        [ll_ledger] nvarchar(max) NULL DEFAULT '',
        [ll_supref] nvarchar(max) NULL DEFAULT '',
        [ll_cnref] nvarchar(max) NULL DEFAULT '',
        [ll_desc] nvarchar(max) NULL DEFAULT '',
        [ll_extend] nvarchar(max) NULL DEFAULT '',
        [ll_cwcode] nvarchar(max) NULL DEFAULT '',
        [ll_jcstdoc] nvarchar(max) NULL DEFAULT '',
        [ll_jphase] nvarchar(max) NULL DEFAULT '',
        [ll_jccode] nvarchar(max) NULL DEFAULT '',
        [ll_jline] nvarchar(max) NULL DEFAULT '',
        [ll_reqqty] decimal(18,2) NOT NULL DEFAULT 0,
        [ll_recqty] decimal(18,2) NOT NULL DEFAULT 0,
        [ll_invqty] decimal(18,2) NOT NULL DEFAULT 0,
        [ll_reqqua] nvarchar(max) NULL DEFAULT '',
        [ll_recqua] nvarchar(max) NULL DEFAULT '',
        [ll_reqdat] datetime NULL,
        [ll_recdat] datetime NULL,
        [ll_quoted] bit NOT NULL DEFAULT 0,
        [ll_quodat] datetime NULL,
        [ll_price] decimal(18,2) NOT NULL DEFAULT 0,
        [ll_value] decimal(18,2) NOT NULL DEFAULT 0,
        [ll_discp] decimal(18,2) NOT NULL DEFAULT 0,
        [ll_discv] decimal(18,2) NOT NULL DEFAULT 0,
        [ll_commit] bit NOT NULL DEFAULT 0,
        [ll_orddso] bit NOT NULL DEFAULT 0,
        [ll_cmpltd] bit NOT NULL DEFAULT 0,
        [ll_cmplti] bit NOT NULL DEFAULT 0,
        [ll_currcy] nvarchar(max) NULL DEFAULT '',
        [ll_dplace] decimal(18,2) NOT NULL DEFAULT 0,
        [ll_cmprefd] nvarchar(max) NULL DEFAULT '',
        [ll_cmprefi] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [ll_suppcde] nvarchar(max) NULL DEFAULT '',
        [ll_delref] nvarchar(max) NULL DEFAULT '',
        [ll_comment] nvarchar(max) NULL DEFAULT '',
        [ll_unique] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_lpline] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'lpline'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('lpline', @version, GETDATE())
END
SELECT 'Created table lpline'
