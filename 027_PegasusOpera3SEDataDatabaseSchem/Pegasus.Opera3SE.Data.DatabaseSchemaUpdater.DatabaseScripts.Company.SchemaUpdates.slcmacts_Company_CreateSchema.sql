-- Creation of table [slcmacts] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'hx/kxJ6Dlt/mp1VjokozOJ08ROI' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[slcmacts]') IS NULL
    CREATE TABLE [slcmacts] (
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [id] int NOT NULL,
        [sm_actdate] datetime NULL,
        [sm_action] varchar(max) NULL DEFAULT '',
        [sm_alarm] bit NOT NULL DEFAULT 0,
        [sm_allday] bit NOT NULL DEFAULT 0,
        [sm_complt] bit NOT NULL DEFAULT 0,
        [sm_contcid] int NOT NULL DEFAULT 0,
        [sm_customr] varchar(max) NULL DEFAULT '',
        [sm_docid] varchar(max) NULL DEFAULT '',
        [sm_docno] varchar(max) NULL DEFAULT '',
        [sm_email] varchar(max) NULL DEFAULT '',
        [sm_endtime] varchar(max) NULL DEFAULT '',
        [sm_follid] varchar(max) NULL DEFAULT '',
        [sm_fudate] datetime NULL,
        [sm_fuexpy] int NOT NULL DEFAULT 0,
        [sm_futime] varchar(max) NULL DEFAULT '',
        [sm_notes] varchar(max) NULL DEFAULT '',
        [sm_notifid] varchar(max) NULL DEFAULT '',
        [sm_outcome] varchar(max) NULL DEFAULT '',
        [sm_promamt] int NOT NULL DEFAULT 0,
        [sm_promcur] varchar(max) NULL DEFAULT '',
        [sm_promdec] int NOT NULL DEFAULT 0,
        [sm_promdte] datetime NULL,
        [sm_promfvl] int NOT NULL DEFAULT 0,
        [sm_sttime] varchar(max) NULL DEFAULT '',
        [sm_user] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [state] smallint NOT NULL DEFAULT 0,
        [sm_fuunit] varchar(max) NULL DEFAULT '',
        CONSTRAINT [PK_slcmacts] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'slcmacts'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('slcmacts', @version, GETDATE())
END
SELECT 'Created table slcmacts'
