-- Creation of table [slcmacts] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'IUSNxS9/xVChtjZEpLNov6w7tu8' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[slcmacts]') IS NULL
    CREATE TABLE [slcmacts] (
        [id] int NOT NULL,
        [sm_user] nvarchar(max) NULL DEFAULT '',
        [sm_email] nvarchar(max) NULL DEFAULT '',
        [sm_action] nvarchar(max) NULL DEFAULT '',
        [sm_outcome] nvarchar(max) NULL DEFAULT '',
        [sm_customr] nvarchar(max) NULL DEFAULT '',
        [sm_docid] nvarchar(max) NULL DEFAULT '',
        [sm_contcid] int NOT NULL DEFAULT 0,
        [sm_promamt] decimal(18,2) NOT NULL DEFAULT 0,
        [sm_promcur] nvarchar(max) NULL DEFAULT '',
        [sm_promdec] decimal(18,2) NOT NULL DEFAULT 0,
        [sm_promfvl] decimal(18,2) NOT NULL DEFAULT 0,
        [sm_promdte] datetime NULL,
        [sm_fudate] datetime NULL,
        [sm_notes] nvarchar(max) NULL DEFAULT '',
        [sm_alarm] bit NOT NULL DEFAULT 0,
        [sm_complt] bit NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sm_sttime] nvarchar(max) NULL DEFAULT '',
        [sm_endtime] nvarchar(max) NULL DEFAULT '',
        [sm_actdate] datetime NULL,
        [sm_docno] nvarchar(max) NULL DEFAULT '',
        [sm_allday] bit NOT NULL DEFAULT 0,
        [sm_notifid] nvarchar(max) NULL DEFAULT '',
        [sm_follid] nvarchar(max) NULL DEFAULT '',
        [sm_futime] nvarchar(max) NULL DEFAULT '',
        [sm_fuunit] nvarchar(max) NULL DEFAULT '',
        [sm_fuexpy] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_slcmacts_zcontacts_systemcontact_id] int NULL DEFAULT 0,
        [_fk_company_slcmacts_sname_salesaccountssl_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_slcmacts] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'slcmacts'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('slcmacts', @version, GETDATE())
END
SELECT 'Created table slcmacts'
