-- Creation of table [litran] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'sXtY0rzAABRAMVhxhoQtfmsYPLM' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[litran]') IS NULL
    CREATE TABLE [litran] (
        [lt_doc] varchar(max) NULL DEFAULT '',
        [lt_stock] varchar(max) NULL DEFAULT '',
        [lt_desc] varchar(max) NULL DEFAULT '',
        [lt_anal] varchar(max) NULL DEFAULT '',
        [lt_quan] numeric(20,6) NOT NULL DEFAULT 0,
        [lt_price] numeric(20,6) NOT NULL DEFAULT 0,
        [lt_disc] numeric(20,6) NOT NULL DEFAULT 0,
        [lt_vat] varchar(max) NULL DEFAULT '',
        [lt_lineval] numeric(20,6) NOT NULL DEFAULT 0,
        [lt_sdisc] bit NOT NULL DEFAULT 0,
        [lt_odisc] bit NOT NULL DEFAULT 0,
        [lt_status] varchar(max) NULL DEFAULT '',
        [lt_date] datetime NULL,
        [lt_recno] numeric(20,6) NOT NULL DEFAULT 0,
        [lt_exvat] numeric(20,6) NOT NULL DEFAULT 0,
        [lt_discval] numeric(20,6) NOT NULL DEFAULT 0,
        [lt_sett1] numeric(20,6) NOT NULL DEFAULT 0,
        [lt_sett2] numeric(20,6) NOT NULL DEFAULT 0,
        [lt_overall] numeric(20,6) NOT NULL DEFAULT 0,
        [lt_vatval] numeric(20,6) NOT NULL DEFAULT 0,
        [lt_vatpct] numeric(20,6) NOT NULL DEFAULT 0,
        [lt_memo] varchar(max) NULL DEFAULT '',
        [lt_cost] numeric(20,6) NOT NULL DEFAULT 0,
        [lt_priorty] numeric(20,6) NOT NULL DEFAULT 0,
        [lt_due] datetime NULL,
        [lt_qtyallc] numeric(20,6) NOT NULL DEFAULT 0,
        [lt_dteallc] datetime NULL,
        [lt_qtypick] numeric(20,6) NOT NULL DEFAULT 0,
        [lt_dtepick] datetime NULL,
        [lt_qtydelv] numeric(20,6) NOT NULL DEFAULT 0,
        [lt_dtedelv] datetime NULL,
        [lt_numdelv] varchar(max) NULL DEFAULT '',
        [lt_qtyinv] numeric(20,6) NOT NULL DEFAULT 0,
        [lt_dteinv] datetime NULL,
        [lt_numinv] varchar(max) NULL DEFAULT '',
        [lt_exdate] datetime NULL,
        [lt_exref] varchar(max) NULL DEFAULT '',
        [lt_fcurr] varchar(max) NULL DEFAULT '',
        [lt_fcrate] numeric(20,6) NOT NULL DEFAULT 0,
        [lt_fcdec] numeric(20,6) NOT NULL DEFAULT 0,
        [lt_mark] varchar(max) NULL DEFAULT '',
        [lt_delt] varchar(max) NULL DEFAULT '',
        [lt_ntrn] varchar(max) NULL DEFAULT '',
        [lt_mtrn] varchar(max) NULL DEFAULT '',
        [lt_comcode] varchar(max) NULL DEFAULT '',
        [lt_supunit] numeric(20,6) NOT NULL DEFAULT 0,
        [lt_cntorig] varchar(max) NULL DEFAULT '',
        [lt_ntmass] numeric(20,6) NOT NULL DEFAULT 0,
        [lt_vattyp] varchar(max) NULL DEFAULT '',
        [lt_fcmult] bit NOT NULL DEFAULT 0,
        [lt_jcstdoc] varchar(max) NULL DEFAULT '',
        [lt_jphase] varchar(max) NULL DEFAULT '',
        [lt_jccode] varchar(max) NULL DEFAULT '',
        [lt_jline] varchar(max) NULL DEFAULT '',
        [lt_btchser] varchar(max) NULL DEFAULT '',
        [lt_fromjc] bit NOT NULL DEFAULT 0,
        [lt_qtyover] numeric(20,6) NOT NULL DEFAULT 0,
        [lt_qtyorig] numeric(20,6) NOT NULL DEFAULT 0,
        [lt_unique] varchar(max) NULL DEFAULT '',
        [lt_massut] bit NOT NULL DEFAULT 0,
        [lt_cwcode] varchar(max) NULL DEFAULT '',
        [it_pjcode] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_litran] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'litran'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('litran', @version, GETDATE())
END
SELECT 'Created table litran'
