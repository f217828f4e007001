-- Creation of table [arhead] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'dHPQ8KBuT7v8Udp+7dzCdTXkjj4' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[arhead]') IS NULL
    CREATE TABLE [arhead] (
        [id] int NOT NULL,
        [ae_entry] nvarchar(max) NULL DEFAULT '',
        [ae_acnt] nvarchar(max) NULL DEFAULT '',
        [ae_cntr] nvarchar(max) NULL DEFAULT '',
        [ae_inputby] nvarchar(max) NULL DEFAULT '',
        [ae_type] decimal(18,2) NOT NULL DEFAULT 0,
        [ae_desc] nvarchar(max) NULL DEFAULT '',
        [ae_freq] nvarchar(max) NULL DEFAULT '',
        [ae_every] decimal(18,2) NOT NULL DEFAULT 0,
        [ae_topost] decimal(18,2) NOT NULL DEFAULT 0,
        [ae_posted] decimal(18,2) NOT NULL DEFAULT 0,
        [ae_nxtpost] datetime NULL,
        [ae_lstpost] datetime NULL,
        [ae_vatanal] bit NOT NULL DEFAULT 0,
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [ae_srcco] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_arhead_nacnt_nominalaccountsnl_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_arhead] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'arhead'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('arhead', @version, GETDATE())
END
SELECT 'Created table arhead'
