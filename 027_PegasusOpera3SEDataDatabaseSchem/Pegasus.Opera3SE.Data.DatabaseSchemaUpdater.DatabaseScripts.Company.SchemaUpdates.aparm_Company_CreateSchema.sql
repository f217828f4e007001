-- Creation of table [aparm] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'mwhYkeu7TFavc58Y1AE6cuY9fnI' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[aparm]') IS NULL
    CREATE TABLE [aparm] (
        [ap_prnpost] bit NOT NULL DEFAULT 0,
        [ap_bacs] varchar(max) NULL DEFAULT '',
        [ap_nextrec] varchar(max) NULL DEFAULT '',
        [ap_keeptrn] numeric(20,6) NOT NULL DEFAULT 0,
        [ap_bkbal] numeric(20,6) NOT NULL DEFAULT 0,
        [ap_outpy] numeric(20,6) NOT NULL DEFAULT 0,
        [ap_stent] numeric(20,6) NOT NULL DEFAULT 0,
        [ap_alog] numeric(20,6) NOT NULL DEFAULT 0,
        [ap_bcvolid] varchar(max) NULL DEFAULT '',
        [ap_bcautid] varchar(max) NULL DEFAULT '',
        [ap_bacsref] varchar(max) NULL DEFAULT '',
        [ap_bacsa] varchar(max) NULL DEFAULT '',
        [ap_bpyref] varchar(max) NULL DEFAULT '',
        [ap_bpyrefa] varchar(max) NULL DEFAULT '',
        [ap_bintid] varchar(max) NULL DEFAULT '',
        [ap_bintida] varchar(max) NULL DEFAULT '',
        [ap_bidt] numeric(20,6) NOT NULL DEFAULT 0,
        [ap_bidta] numeric(20,6) NOT NULL DEFAULT 0,
        [ap_bbtch] bit NOT NULL DEFAULT 0,
        [ap_bbtcht] bit NOT NULL DEFAULT 0,
        [ap_bbtcha] bit NOT NULL DEFAULT 0,
        [ap_bbtchta] bit NOT NULL DEFAULT 0,
        [ap_bprty] bit NOT NULL DEFAULT 0,
        [ap_bprtyt] bit NOT NULL DEFAULT 0,
        [ap_bprtya] bit NOT NULL DEFAULT 0,
        [ap_bprtyta] bit NOT NULL DEFAULT 0,
        [ap_bcatp] bit NOT NULL DEFAULT 0,
        [ap_bcatpc] varchar(max) NULL DEFAULT '',
        [ap_bcatpa] bit NOT NULL DEFAULT 0,
        [ap_bcatpca] varchar(max) NULL DEFAULT '',
        [ap_btest] varchar(max) NULL DEFAULT '',
        [ap_btesta] varchar(max) NULL DEFAULT '',
        [ap_btfile] bit NOT NULL DEFAULT 0,
        [ap_btfilea] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_aparm] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'aparm'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('aparm', @version, GETDATE())
END
SELECT 'Created table aparm'
