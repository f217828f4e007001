-- Creation of table [iwxtran] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'x4KAt3u6+mmJe6XBJhr0FbcmvxM' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[iwxtran]') IS NULL
    CREATE TABLE [iwxtran] (
        [id] int NOT NULL,
        [iu_parent] int NOT NULL DEFAULT 0,
        [iu_stock] nvarchar(max) NULL DEFAULT '',
        [iu_desc] nvarchar(max) NULL DEFAULT '',
        [iu_quan] decimal(18,2) NOT NULL DEFAULT 0,
        [iu_qtdps] decimal(18,2) NOT NULL DEFAULT 0,
        [iu_price] decimal(18,2) NOT NULL DEFAULT 0,
        [iu_prdps] decimal(18,2) NOT NULL DEFAULT 0,
        [iu_disc] decimal(18,2) NOT NULL DEFAULT 0,
        [iu_due] datetime NULL,
        [iu_memo] nvarchar(max) NULL DEFAULT '',
        [iu_sdisc] bit NOT NULL DEFAULT 0,
        [iu_odisc] bit NOT NULL DEFAULT 0,
        [iu_exvat] decimal(18,2) NOT NULL DEFAULT 0,
        [iu_valdps] decimal(18,2) NOT NULL DEFAULT 0,
        [iu_povr] bit NOT NULL DEFAULT 0,
        [iu_dovr] bit NOT NULL DEFAULT 0,
        [iu_factor] decimal(18,2) NOT NULL DEFAULT 0,
        [iu_ordisc] decimal(18,2) NOT NULL DEFAULT 0,
        [iu_orprice] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_iwxtran_iwxhead_pegasuswebxchangemobileorderheader_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_iwxtran] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'iwxtran'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('iwxtran', @version, GETDATE())
END
SELECT 'Created table iwxtran'
