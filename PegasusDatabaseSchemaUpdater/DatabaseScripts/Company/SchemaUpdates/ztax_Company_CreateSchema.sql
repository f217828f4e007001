-- Creation of table [ztax] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'P2K65Hz+aOGRicD42IR6BcwI4F4' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ztax]') IS NULL
    CREATE TABLE [ztax] (
        [id] int NOT NULL,
        [tx_ctrytyp] nvarchar(max) NULL DEFAULT '',
        [tx_trantyp] nvarchar(max) NULL DEFAULT '',
        [tx_code] nvarchar(max) NULL DEFAULT '',
        [tx_desc] nvarchar(max) NULL DEFAULT '',
        [tx_rate1] decimal(18,2) NOT NULL DEFAULT 0,
        [tx_rate1dy] datetime NULL,
        [tx_rate2] decimal(18,2) NOT NULL DEFAULT 0,
        [tx_rate2dy] datetime NULL,
        [tx_nominal] nvarchar(max) NULL DEFAULT '',
        [tx_box6] bit NOT NULL DEFAULT 0,
        [tx_box7] bit NOT NULL DEFAULT 0,
        [tx_box8] bit NOT NULL DEFAULT 0,
        [tx_box9] bit NOT NULL DEFAULT 0,
        [tx_box1] bit NOT NULL DEFAULT 0,
        [tx_box2] bit NOT NULL DEFAULT 0,
        [tx_box4] bit NOT NULL DEFAULT 0,
        [tx_eslsupp] bit NOT NULL DEFAULT 0,
        [tx_eslproc] bit NOT NULL DEFAULT 0,
        [tx_ssdpre] bit NOT NULL DEFAULT 0,
        [tx_ssdpost] bit NOT NULL DEFAULT 0,
        [tx_ssdsupp] bit NOT NULL DEFAULT 0,
        [tx_edi] nvarchar(max) NULL DEFAULT '',
        [tx_esltrig] bit NOT NULL DEFAULT 0,
        [tx_eslserv] bit NOT NULL DEFAULT 0,
        [tx_domrc] bit NOT NULL DEFAULT 0,
        [tx_baddr] bit NOT NULL DEFAULT 0,
        [tx_pvaadj] bit NOT NULL DEFAULT 0,
        [tx_pvaimp] bit NOT NULL DEFAULT 0,
        [tx_export] bit NOT NULL DEFAULT 0,
        [tx_dormant] bit NOT NULL DEFAULT 0,
        [tx_domvat] bit NOT NULL DEFAULT 0,
        [tx_frnvat] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_ztax] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ztax'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ztax', @version, GETDATE())
END
SELECT 'Created table ztax'
