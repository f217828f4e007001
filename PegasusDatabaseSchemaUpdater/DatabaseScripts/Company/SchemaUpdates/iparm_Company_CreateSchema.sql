-- Creation of table [iparm] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '5BS7EnqHE4ek7T4CAFy/l/gIAgo' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[iparm]') IS NULL
    CREATE TABLE [iparm] (
        [id] int NOT NULL,
        [ip_orderno] nvarchar(max) NULL DEFAULT '',
        [ip_invno] nvarchar(max) NULL DEFAULT '',
        [ip_profno] nvarchar(max) NULL DEFAULT '',
        [ip_quotno] nvarchar(max) NULL DEFAULT '',
        [ip_credno] nvarchar(max) NULL DEFAULT '',
        [ip_deliv] nvarchar(max) NULL DEFAULT '',
        [ip_docno] nvarchar(max) NULL DEFAULT '',
        [ip_cashacc] nvarchar(max) NULL DEFAULT '',
        [ip_specrtn] nvarchar(max) NULL DEFAULT '',
        [ip_specrt2] nvarchar(max) NULL DEFAULT '',
        [ip_save] nvarchar(max) NULL DEFAULT '',
        [ip_updst] nvarchar(max) NULL DEFAULT '',
        [ip_showsp] nvarchar(max) NULL DEFAULT '',
        [ip_adar] nvarchar(max) NULL DEFAULT '',
        [ip_picking] nvarchar(max) NULL DEFAULT '',
        [ip_delivry] nvarchar(max) NULL DEFAULT '',
        [ip_all2pik] nvarchar(max) NULL DEFAULT '',
        [ip_cnor2dl] nvarchar(max) NULL DEFAULT '',
        [ip_cndl2in] nvarchar(max) NULL DEFAULT '',
        [ip_cnor2in] nvarchar(max) NULL DEFAULT '',
        [ip_showcst] nvarchar(max) NULL DEFAULT '',
        [ip_restric] nvarchar(max) NULL DEFAULT '',
        [ip_immedpr] nvarchar(max) NULL DEFAULT '',
        [ip_headfir] nvarchar(max) NULL DEFAULT '',
        [ip_stkmemo] nvarchar(max) NULL DEFAULT '',
        [ip_autoext] nvarchar(max) NULL DEFAULT '',
        [ip_forceal] nvarchar(max) NULL DEFAULT '',
        [ip_condate] nvarchar(max) NULL DEFAULT '',
        [ip_userinv] nvarchar(max) NULL DEFAULT '',
        [ip_userdel] nvarchar(max) NULL DEFAULT '',
        [ip_forward] nvarchar(max) NULL DEFAULT '',
        [ip_userord] nvarchar(max) NULL DEFAULT '',
        [ip_speclst] nvarchar(max) NULL DEFAULT '',
        [ip_batchex] nvarchar(max) NULL DEFAULT '',
        [ip_whedit] nvarchar(max) NULL DEFAULT '',
        [ip_lrecalc] nvarchar(max) NULL DEFAULT '',
        [ip_wordreq] nvarchar(max) NULL DEFAULT '',
        [ip_pordreq] nvarchar(max) NULL DEFAULT '',
        [ip_porddoc] nvarchar(max) NULL DEFAULT '',
        [ip_porders] nvarchar(max) NULL DEFAULT '',
        [ip_months] decimal(18,2) NOT NULL DEFAULT 0,
        [ip_pickqty] bit NOT NULL DEFAULT 0,
        [ip_updtran] bit NOT NULL DEFAULT 0,
        [ip_ltexchr] bit NOT NULL DEFAULT 0,
        [ip_shipdate] decimal(18,2) NOT NULL DEFAULT 0,
        [ip_shipseq] decimal(18,2) NOT NULL DEFAULT 0,
        [ip_incsoline] bit NOT NULL DEFAULT 0,
        [ip_igstcr] bit NOT NULL DEFAULT 0,
        [ip_osinv] bit NOT NULL DEFAULT 0,
        [ip_ordstop] bit NOT NULL DEFAULT 0,
        [ip_ovrallc] nvarchar(max) NULL DEFAULT '',
        [ip_suggasm] nvarchar(max) NULL DEFAULT '',
        [ip_minmarg] decimal(18,2) NOT NULL DEFAULT 0,
        [ip_wrnmarg] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_iparm] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'iparm'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('iparm', @version, GETDATE())
END
SELECT 'Created table iparm'
