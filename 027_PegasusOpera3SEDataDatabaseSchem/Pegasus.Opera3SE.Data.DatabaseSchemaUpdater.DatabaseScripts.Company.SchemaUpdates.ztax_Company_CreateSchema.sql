-- Creation of table [ztax] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'mijvXIPYCUno6s2kSbpZ4EJR+Is' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ztax]') IS NULL
    CREATE TABLE [ztax] (
        [tx_ctrytyp] varchar(max) NULL DEFAULT '',
        [tx_trantyp] varchar(max) NULL DEFAULT '',
        [tx_code] varchar(max) NULL DEFAULT '',
        [tx_desc] varchar(max) NULL DEFAULT '',
        [tx_rate1] numeric(20,6) NOT NULL DEFAULT 0,
        [tx_rate1dy] datetime NULL,
        [tx_rate2] numeric(20,6) NOT NULL DEFAULT 0,
        [tx_rate2dy] datetime NULL,
        [tx_nominal] varchar(max) NULL DEFAULT '',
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
        [tx_edi] varchar(max) NULL DEFAULT '',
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
        [id] int NOT NULL,
        CONSTRAINT [PK_ztax] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ztax'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ztax', @version, GETDATE())
END
SELECT 'Created table ztax'
