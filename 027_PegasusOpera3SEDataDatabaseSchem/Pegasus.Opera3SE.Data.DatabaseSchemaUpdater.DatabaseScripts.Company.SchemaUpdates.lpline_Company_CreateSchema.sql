-- Creation of table [lpline] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'JiL/CHKS6XnEhSgfotDpA187tTE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[lpline]') IS NULL
    CREATE TABLE [lpline] (
        [ll_dhref] varchar(max) NULL DEFAULT '',
        [ll_dlline] numeric(20,6) NOT NULL DEFAULT 0,
        [ll_duref] varchar(max) NULL DEFAULT '',
        [ll_duline] numeric(20,6) NOT NULL DEFAULT 0,
        [ll_dcref] varchar(max) NULL DEFAULT '',
        [ll_dcline] numeric(20,6) NOT NULL DEFAULT 0,
        [ll_account] varchar(max) NULL DEFAULT '',
        [ll_ledger] varchar(max) NULL DEFAULT '',
        [ll_supref] varchar(max) NULL DEFAULT '',
        [ll_cnref] varchar(max) NULL DEFAULT '',
        [ll_desc] varchar(max) NULL DEFAULT '',
        [ll_extend] varchar(max) NULL DEFAULT '',
        [ll_cwcode] varchar(max) NULL DEFAULT '',
        [ll_jcstdoc] varchar(max) NULL DEFAULT '',
        [ll_jphase] varchar(max) NULL DEFAULT '',
        [ll_jccode] varchar(max) NULL DEFAULT '',
        [ll_jline] varchar(max) NULL DEFAULT '',
        [ll_reqqty] numeric(20,6) NOT NULL DEFAULT 0,
        [ll_recqty] numeric(20,6) NOT NULL DEFAULT 0,
        [ll_invqty] numeric(20,6) NOT NULL DEFAULT 0,
        [ll_reqqua] varchar(max) NULL DEFAULT '',
        [ll_recqua] varchar(max) NULL DEFAULT '',
        [ll_reqdat] datetime NULL,
        [ll_recdat] datetime NULL,
        [ll_quoted] bit NOT NULL DEFAULT 0,
        [ll_quodat] datetime NULL,
        [ll_price] numeric(20,6) NOT NULL DEFAULT 0,
        [ll_value] numeric(20,6) NOT NULL DEFAULT 0,
        [ll_discp] numeric(20,6) NOT NULL DEFAULT 0,
        [ll_discv] numeric(20,6) NOT NULL DEFAULT 0,
        [ll_commit] bit NOT NULL DEFAULT 0,
        [ll_orddso] bit NOT NULL DEFAULT 0,
        [ll_cmpltd] bit NOT NULL DEFAULT 0,
        [ll_cmplti] bit NOT NULL DEFAULT 0,
        [ll_currcy] varchar(max) NULL DEFAULT '',
        [ll_dplace] numeric(20,6) NOT NULL DEFAULT 0,
        [ll_cmprefd] varchar(max) NULL DEFAULT '',
        [ll_cmprefi] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [sq_memo] varchar(max) NULL DEFAULT '',
        [ll_suppcde] varchar(max) NULL DEFAULT '',
        [ll_delref] varchar(max) NULL DEFAULT '',
        [ll_comment] varchar(max) NULL DEFAULT '',
        [ll_unique] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_lpline] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'lpline'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('lpline', @version, GETDATE())
END
SELECT 'Created table lpline'
