-- Creation of table [aparm] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'cblnhHBuXXTcspBYYkT+xZxJU2U' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[aparm]') IS NULL
    CREATE TABLE [aparm] (
        [id] int NOT NULL,
        [ap_prnpost] bit NOT NULL DEFAULT 0,
        [ap_bacs] nvarchar(max) NULL DEFAULT '',
        [ap_nextrec] nvarchar(max) NULL DEFAULT '',
        [ap_keeptrn] decimal(18,2) NOT NULL DEFAULT 0,
        [ap_bkbal] decimal(18,2) NOT NULL DEFAULT 0,
        [ap_outpy] decimal(18,2) NOT NULL DEFAULT 0,
        [ap_stent] decimal(18,2) NOT NULL DEFAULT 0,
        [ap_alog] decimal(18,2) NOT NULL DEFAULT 0,
        [ap_bcvolid] nvarchar(max) NULL DEFAULT '',
        [ap_bcautid] nvarchar(max) NULL DEFAULT '',
        [ap_bacsref] nvarchar(max) NULL DEFAULT '',
        [ap_bacsa] nvarchar(max) NULL DEFAULT '',
        [ap_bpyref] nvarchar(max) NULL DEFAULT '',
        [ap_bpyrefa] nvarchar(max) NULL DEFAULT '',
        [ap_bintid] nvarchar(max) NULL DEFAULT '',
        [ap_bintida] nvarchar(max) NULL DEFAULT '',
        [ap_bidt] decimal(18,2) NOT NULL DEFAULT 0,
        [ap_bidta] decimal(18,2) NOT NULL DEFAULT 0,
        [ap_bbtch] bit NOT NULL DEFAULT 0,
        [ap_bbtcht] bit NOT NULL DEFAULT 0,
        [ap_bbtcha] bit NOT NULL DEFAULT 0,
        [ap_bbtchta] bit NOT NULL DEFAULT 0,
        [ap_bprty] bit NOT NULL DEFAULT 0,
        [ap_bprtyt] bit NOT NULL DEFAULT 0,
        [ap_bprtya] bit NOT NULL DEFAULT 0,
        [ap_bprtyta] bit NOT NULL DEFAULT 0,
        [ap_bcatp] bit NOT NULL DEFAULT 0,
        [ap_bcatpc] nvarchar(max) NULL DEFAULT '',
        [ap_bcatpa] bit NOT NULL DEFAULT 0,
        [ap_bcatpca] nvarchar(max) NULL DEFAULT '',
        [ap_btest] nvarchar(max) NULL DEFAULT '',
        [ap_btesta] nvarchar(max) NULL DEFAULT '',
        [ap_btfile] bit NOT NULL DEFAULT 0,
        [ap_btfilea] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_aparm] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'aparm'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('aparm', @version, GETDATE())
END
SELECT 'Created table aparm'
