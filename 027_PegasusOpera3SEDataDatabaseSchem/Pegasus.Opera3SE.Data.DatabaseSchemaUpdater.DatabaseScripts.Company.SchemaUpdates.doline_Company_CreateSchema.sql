-- Creation of table [doline] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '+lBPDW/8TuN5dnWsemvibHhtf+s' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[doline]') IS NULL
    CREATE TABLE [doline] (
        [do_dhref] varchar(max) NULL DEFAULT '',
        [do_dlline] numeric(20,6) NOT NULL DEFAULT 0,
        [do_duref] varchar(max) NULL DEFAULT '',
        [do_duline] numeric(20,6) NOT NULL DEFAULT 0,
        [do_dcref] varchar(max) NULL DEFAULT '',
        [do_dcline] numeric(20,6) NOT NULL DEFAULT 0,
        [do_account] varchar(max) NULL DEFAULT '',
        [do_ledger] varchar(max) NULL DEFAULT '',
        [do_supref] varchar(max) NULL DEFAULT '',
        [do_cnref] varchar(max) NULL DEFAULT '',
        [do_desc] varchar(max) NULL DEFAULT '',
        [do_extend] varchar(max) NULL DEFAULT '',
        [do_cwcode] varchar(max) NULL DEFAULT '',
        [do_jcstdoc] varchar(max) NULL DEFAULT '',
        [do_jphase] varchar(max) NULL DEFAULT '',
        [do_jccode] varchar(max) NULL DEFAULT '',
        [do_jline] varchar(max) NULL DEFAULT '',
        [do_reqqty] numeric(20,6) NOT NULL DEFAULT 0,
        [do_recqty] numeric(20,6) NOT NULL DEFAULT 0,
        [do_invqty] numeric(20,6) NOT NULL DEFAULT 0,
        [do_reqqua] varchar(max) NULL DEFAULT '',
        [do_recqua] varchar(max) NULL DEFAULT '',
        [do_reqdat] datetime NULL,
        [do_recdat] datetime NULL,
        [do_quoted] bit NOT NULL DEFAULT 0,
        [do_quodat] datetime NULL,
        [do_price] numeric(20,6) NOT NULL DEFAULT 0,
        [do_value] numeric(20,6) NOT NULL DEFAULT 0,
        [do_discp] numeric(20,6) NOT NULL DEFAULT 0,
        [do_discv] numeric(20,6) NOT NULL DEFAULT 0,
        [do_commit] bit NOT NULL DEFAULT 0,
        [do_orddso] bit NOT NULL DEFAULT 0,
        [do_cmpltd] bit NOT NULL DEFAULT 0,
        [do_cmplti] bit NOT NULL DEFAULT 0,
        [do_currcy] varchar(max) NULL DEFAULT '',
        [do_dplace] numeric(20,6) NOT NULL DEFAULT 0,
        [do_cmprefd] varchar(max) NULL DEFAULT '',
        [do_cmprefi] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [sq_memo] varchar(max) NULL DEFAULT '',
        [do_suppcde] varchar(max) NULL DEFAULT '',
        [do_delref] varchar(max) NULL DEFAULT '',
        [do_comment] varchar(max) NULL DEFAULT '',
        [do_sorder] varchar(max) NULL DEFAULT '',
        [do_socust] varchar(max) NULL DEFAULT '',
        [do_sodoc] varchar(max) NULL DEFAULT '',
        [do_sorecno] numeric(20,6) NOT NULL DEFAULT 0,
        [do_fundec] numeric(20,6) NOT NULL DEFAULT 0,
        [do_cntr] varchar(max) NULL DEFAULT '',
        [do_jlineid] int NOT NULL DEFAULT 0,
        [do_project] varchar(max) NULL DEFAULT '',
        [do_job] varchar(max) NULL DEFAULT '',
        [do_origdoc] varchar(max) NULL DEFAULT '',
        [do_origsup] varchar(max) NULL DEFAULT '',
        [do_origdte] datetime NULL,
        [do_origlne] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_doline_pline_purchasepirlinesdetail_id] int NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_doline] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'doline'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('doline', @version, GETDATE())
END
SELECT 'Created table doline'
