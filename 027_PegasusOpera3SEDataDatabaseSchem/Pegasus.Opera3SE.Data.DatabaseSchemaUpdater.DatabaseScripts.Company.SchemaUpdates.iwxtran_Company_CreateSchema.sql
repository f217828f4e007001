-- Creation of table [iwxtran] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'oS+dBQGrZwX3/AqoLKoLgDY75qk' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[iwxtran]') IS NULL
    CREATE TABLE [iwxtran] (
        [iu_parent] int NOT NULL DEFAULT 0,
        [iu_stock] varchar(max) NULL DEFAULT '',
        [iu_desc] varchar(max) NULL DEFAULT '',
        [iu_quan] numeric(20,6) NOT NULL DEFAULT 0,
        [iu_qtdps] numeric(20,6) NOT NULL DEFAULT 0,
        [iu_price] numeric(20,6) NOT NULL DEFAULT 0,
        [iu_prdps] numeric(20,6) NOT NULL DEFAULT 0,
        [iu_disc] numeric(20,6) NOT NULL DEFAULT 0,
        [iu_due] datetime NULL,
        [iu_memo] varchar(max) NULL DEFAULT '',
        [iu_sdisc] bit NOT NULL DEFAULT 0,
        [iu_odisc] bit NOT NULL DEFAULT 0,
        [iu_exvat] numeric(20,6) NOT NULL DEFAULT 0,
        [iu_valdps] numeric(20,6) NOT NULL DEFAULT 0,
        [iu_povr] bit NOT NULL DEFAULT 0,
        [iu_dovr] bit NOT NULL DEFAULT 0,
        [iu_factor] numeric(20,6) NOT NULL DEFAULT 0,
        [iu_ordisc] numeric(20,6) NOT NULL DEFAULT 0,
        [iu_orprice] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_iwxtran] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'iwxtran'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('iwxtran', @version, GETDATE())
END
SELECT 'Created table iwxtran'
