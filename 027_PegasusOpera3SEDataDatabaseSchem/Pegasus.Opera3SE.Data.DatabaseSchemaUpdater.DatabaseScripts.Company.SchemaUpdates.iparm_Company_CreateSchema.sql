-- Creation of table [iparm] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '6b16S0xTcCYYYcW48SolvyT6wdE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[iparm]') IS NULL
    CREATE TABLE [iparm] (
        [ip_orderno] varchar(max) NULL DEFAULT '',
        [ip_invno] varchar(max) NULL DEFAULT '',
        [ip_profno] varchar(max) NULL DEFAULT '',
        [ip_quotno] varchar(max) NULL DEFAULT '',
        [ip_credno] varchar(max) NULL DEFAULT '',
        [ip_deliv] varchar(max) NULL DEFAULT '',
        [ip_docno] varchar(max) NULL DEFAULT '',
        [ip_cashacc] varchar(max) NULL DEFAULT '',
        [ip_specrtn] varchar(max) NULL DEFAULT '',
        [ip_specrt2] varchar(max) NULL DEFAULT '',
        [ip_save] varchar(max) NULL DEFAULT '',
        [ip_updst] varchar(max) NULL DEFAULT '',
        [ip_showsp] varchar(max) NULL DEFAULT '',
        [ip_adar] varchar(max) NULL DEFAULT '',
        [ip_picking] varchar(max) NULL DEFAULT '',
        [ip_delivry] varchar(max) NULL DEFAULT '',
        [ip_all2pik] varchar(max) NULL DEFAULT '',
        [ip_cnor2dl] varchar(max) NULL DEFAULT '',
        [ip_cndl2in] varchar(max) NULL DEFAULT '',
        [ip_cnor2in] varchar(max) NULL DEFAULT '',
        [ip_showcst] varchar(max) NULL DEFAULT '',
        [ip_restric] varchar(max) NULL DEFAULT '',
        [ip_immedpr] varchar(max) NULL DEFAULT '',
        [ip_headfir] varchar(max) NULL DEFAULT '',
        [ip_stkmemo] varchar(max) NULL DEFAULT '',
        [ip_autoext] varchar(max) NULL DEFAULT '',
        [ip_forceal] varchar(max) NULL DEFAULT '',
        [ip_condate] varchar(max) NULL DEFAULT '',
        [ip_userinv] varchar(max) NULL DEFAULT '',
        [ip_userdel] varchar(max) NULL DEFAULT '',
        [ip_forward] varchar(max) NULL DEFAULT '',
        [ip_userord] varchar(max) NULL DEFAULT '',
        [ip_speclst] varchar(max) NULL DEFAULT '',
        [ip_batchex] varchar(max) NULL DEFAULT '',
        [ip_whedit] varchar(max) NULL DEFAULT '',
        [ip_lrecalc] varchar(max) NULL DEFAULT '',
        [ip_wordreq] varchar(max) NULL DEFAULT '',
        [ip_pordreq] varchar(max) NULL DEFAULT '',
        [ip_porddoc] varchar(max) NULL DEFAULT '',
        [ip_porders] varchar(max) NULL DEFAULT '',
        [ip_months] numeric(20,6) NOT NULL DEFAULT 0,
        [ip_pickqty] bit NOT NULL DEFAULT 0,
        [ip_updtran] bit NOT NULL DEFAULT 0,
        [ip_ltexchr] bit NOT NULL DEFAULT 0,
        [ip_shipdate] numeric(20,6) NOT NULL DEFAULT 0,
        [ip_shipseq] numeric(20,6) NOT NULL DEFAULT 0,
        [ip_incsoline] bit NOT NULL DEFAULT 0,
        [ip_igstcr] bit NOT NULL DEFAULT 0,
        [ip_osinv] bit NOT NULL DEFAULT 0,
        [ip_ordstop] bit NOT NULL DEFAULT 0,
        [ip_ovrallc] varchar(max) NULL DEFAULT '',
        [ip_suggasm] varchar(max) NULL DEFAULT '',
        [ip_minmarg] numeric(20,6) NOT NULL DEFAULT 0,
        [ip_wrnmarg] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_iparm] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'iparm'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('iparm', @version, GETDATE())
END
SELECT 'Created table iparm'
