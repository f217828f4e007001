-- Creation of table [sdealloct] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '/1dfPDLb2+pXSAJydoQMIWGYMaM' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[sdealloct]') IS NULL
    CREATE TABLE [sdealloct] (
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [id] int NOT NULL,
        [sg_aeacnt] varchar(max) NULL DEFAULT '',
        [sg_aecntr] varchar(max) NULL DEFAULT '',
        [sg_aeid] int NOT NULL DEFAULT 0,
        [sg_aeval1] numeric(20,6) NOT NULL DEFAULT 0,
        [sg_aeval2] numeric(20,6) NOT NULL DEFAULT 0,
        [sg_cbtype] varchar(max) NULL DEFAULT '',
        [sg_entry] varchar(max) NULL DEFAULT '',
        [sg_fcbal1] numeric(20,6) NOT NULL DEFAULT 0,
        [sg_fcbal2] numeric(20,6) NOT NULL DEFAULT 0,
        [sg_fcdec] numeric(20,6) NOT NULL DEFAULT 0,
        [sg_fcmult] bit NOT NULL DEFAULT 0,
        [sg_fcrate] numeric(20,6) NOT NULL DEFAULT 0,
        [sg_fcurr] varchar(max) NULL DEFAULT '',
        [sg_fcval] numeric(20,6) NOT NULL DEFAULT 0,
        [sg_nacnt] varchar(max) NULL DEFAULT '',
        [sg_ncntr] varchar(max) NULL DEFAULT '',
        [sg_nkacnt] varchar(max) NULL DEFAULT '',
        [sg_nkbal1] numeric(20,6) NOT NULL DEFAULT 0,
        [sg_nkbal2] numeric(20,6) NOT NULL DEFAULT 0,
        [sg_nkcntr] varchar(max) NULL DEFAULT '',
        [sg_postid] varchar(max) NULL DEFAULT '',
        [sg_ref1] varchar(max) NULL DEFAULT '',
        [sg_ref2] varchar(max) NULL DEFAULT '',
        [sg_removed] bit NOT NULL DEFAULT 0,
        [sg_sfid] int NOT NULL DEFAULT 0,
        [sg_trbal1] numeric(20,6) NOT NULL DEFAULT 0,
        [sg_trbal2] numeric(20,6) NOT NULL DEFAULT 0,
        [sg_trdate] datetime NULL,
        [sg_trid] int NOT NULL DEFAULT 0,
        [sg_trvalue] numeric(20,6) NOT NULL DEFAULT 0,
        [sg_vatval] numeric(20,6) NOT NULL DEFAULT 0,
        [sg_xratadj] bit NOT NULL DEFAULT 0,
        [state] smallint NOT NULL DEFAULT 0,
        [sg_advance] varchar(max) NULL DEFAULT '',
        [sg_source] numeric(20,6) NOT NULL DEFAULT 0,
        [sg_trtype] varchar(max) NULL DEFAULT '',
        CONSTRAINT [PK_sdealloct] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'sdealloct'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('sdealloct', @version, GETDATE())
END
SELECT 'Created table sdealloct'
