-- Creation of table [litran] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '2LvIMN5vobX1SwJ8UdFd0q9Mr+g' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[litran]') IS NULL
    CREATE TABLE [litran] (
        [id] int NOT NULL,
        [lt_doc] nvarchar(max) NULL DEFAULT '',
        [lt_stock] nvarchar(max) NULL DEFAULT '',
        [lt_desc] nvarchar(max) NULL DEFAULT '',
        [lt_anal] nvarchar(max) NULL DEFAULT '',
        [lt_quan] decimal(18,2) NOT NULL DEFAULT 0,
        [lt_price] decimal(18,2) NOT NULL DEFAULT 0,
        [lt_disc] decimal(18,2) NOT NULL DEFAULT 0,
        [lt_vat] nvarchar(max) NULL DEFAULT '',
        [lt_lineval] decimal(18,2) NOT NULL DEFAULT 0,
        [lt_sdisc] bit NOT NULL DEFAULT 0,
        [lt_odisc] bit NOT NULL DEFAULT 0,
        [lt_status] nvarchar(max) NULL DEFAULT '',
        [lt_date] datetime NULL,
        [lt_recno] decimal(18,2) NOT NULL DEFAULT 0,
        [lt_exvat] decimal(18,2) NOT NULL DEFAULT 0,
        [lt_discval] decimal(18,2) NOT NULL DEFAULT 0,
        [lt_sett1] decimal(18,2) NOT NULL DEFAULT 0,
        [lt_sett2] decimal(18,2) NOT NULL DEFAULT 0,
        [lt_overall] decimal(18,2) NOT NULL DEFAULT 0,
        [lt_vatval] decimal(18,2) NOT NULL DEFAULT 0,
        [lt_vatpct] decimal(18,2) NOT NULL DEFAULT 0,
        [lt_memo] nvarchar(max) NULL DEFAULT '',
        [lt_cost] decimal(18,2) NOT NULL DEFAULT 0,
        [lt_priorty] decimal(18,2) NOT NULL DEFAULT 0,
        [lt_due] datetime NULL,
        [lt_qtyallc] decimal(18,2) NOT NULL DEFAULT 0,
        [lt_dteallc] datetime NULL,
        [lt_qtypick] decimal(18,2) NOT NULL DEFAULT 0,
        [lt_dtepick] datetime NULL,
        [lt_qtydelv] decimal(18,2) NOT NULL DEFAULT 0,
        [lt_dtedelv] datetime NULL,
        [lt_numdelv] nvarchar(max) NULL DEFAULT '',
        [lt_qtyinv] decimal(18,2) NOT NULL DEFAULT 0,
        [lt_dteinv] datetime NULL,
        [lt_numinv] nvarchar(max) NULL DEFAULT '',
        [lt_exdate] datetime NULL,
        [lt_exref] nvarchar(max) NULL DEFAULT '',
        [lt_fcurr] nvarchar(max) NULL DEFAULT '',
        [lt_fcrate] decimal(17,6) NOT NULL DEFAULT 0,
        [lt_fcdec] decimal(18,2) NOT NULL DEFAULT 0,
        [lt_mark] nvarchar(max) NULL DEFAULT '',
        [lt_delt] nvarchar(max) NULL DEFAULT '',
        [lt_ntrn] nvarchar(max) NULL DEFAULT '',
        [lt_mtrn] nvarchar(max) NULL DEFAULT '',
        [lt_comcode] nvarchar(max) NULL DEFAULT '',
        [lt_supunit] decimal(11,3) NOT NULL DEFAULT 0,
        [lt_cntorig] nvarchar(max) NULL DEFAULT '',
        [lt_ntmass] decimal(11,3) NOT NULL DEFAULT 0,
        [lt_vattyp] nvarchar(max) NULL DEFAULT '',
        [lt_fcmult] bit NOT NULL DEFAULT 0,
        [lt_jcstdoc] nvarchar(max) NULL DEFAULT '',
        [lt_jphase] nvarchar(max) NULL DEFAULT '',
        [lt_jccode] nvarchar(max) NULL DEFAULT '',
        [lt_jline] nvarchar(max) NULL DEFAULT '',
        [lt_btchser] nvarchar(max) NULL DEFAULT '',
        [lt_fromjc] bit NOT NULL DEFAULT 0,
        [lt_qtyover] decimal(18,2) NOT NULL DEFAULT 0,
        [lt_qtyorig] decimal(18,2) NOT NULL DEFAULT 0,
        [lt_unique] nvarchar(max) NULL DEFAULT '',
        [lt_massut] bit NOT NULL DEFAULT 0,
        [lt_cwcode] nvarchar(max) NULL DEFAULT '',
        [it_pjcode] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_litran] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'litran'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('litran', @version, GETDATE())
END
SELECT 'Created table litran'
