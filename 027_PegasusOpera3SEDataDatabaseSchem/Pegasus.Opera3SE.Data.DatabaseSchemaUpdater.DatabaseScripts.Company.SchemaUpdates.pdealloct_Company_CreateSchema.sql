-- Creation of table [pdealloct] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'kZSfNxEXazGlg2TDvEMNCrbhVMw' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[pdealloct]') IS NULL
    CREATE TABLE [pdealloct] (
        [pg_source] numeric(20,6) NOT NULL DEFAULT 0,
        [pg_trdate] datetime NULL,
        [pg_ref1] varchar(max) NULL DEFAULT '',
        [pg_ref2] varchar(max) NULL DEFAULT '',
        [pg_trtype] varchar(max) NULL DEFAULT '',
        [pg_cbtype] varchar(max) NULL DEFAULT '',
        [pg_aeacnt] varchar(max) NULL DEFAULT '',
        [pg_aecntr] varchar(max) NULL DEFAULT '',
        [pg_aeval1] numeric(20,6) NOT NULL DEFAULT 0,
        [pg_aeval2] numeric(20,6) NOT NULL DEFAULT 0,
        [pg_aeid] int NOT NULL DEFAULT 0,
        [pg_nacnt] varchar(max) NULL DEFAULT '',
        [pg_ncntr] varchar(max) NULL DEFAULT '',
        [pg_trvalue] numeric(20,6) NOT NULL DEFAULT 0,
        [pg_vatval] numeric(20,6) NOT NULL DEFAULT 0,
        [pg_trbal1] numeric(20,6) NOT NULL DEFAULT 0,
        [pg_trbal2] numeric(20,6) NOT NULL DEFAULT 0,
        [pg_fcurr] varchar(max) NULL DEFAULT '',
        [pg_fcrate] numeric(20,6) NOT NULL DEFAULT 0,
        [pg_fcdec] numeric(20,6) NOT NULL DEFAULT 0,
        [pg_fcval] numeric(20,6) NOT NULL DEFAULT 0,
        [pg_fcbal1] numeric(20,6) NOT NULL DEFAULT 0,
        [pg_fcbal2] numeric(20,6) NOT NULL DEFAULT 0,
        [pg_fcmult] bit NOT NULL DEFAULT 0,
        [pg_advance] varchar(max) NULL DEFAULT '',
        [pg_nkacnt] varchar(max) NULL DEFAULT '',
        [pg_nkcntr] varchar(max) NULL DEFAULT '',
        [pg_nkbal1] numeric(20,6) NOT NULL DEFAULT 0,
        [pg_nkbal2] numeric(20,6) NOT NULL DEFAULT 0,
        [pg_entry] varchar(max) NULL DEFAULT '',
        [pg_removed] bit NOT NULL DEFAULT 0,
        [pg_postid] varchar(max) NULL DEFAULT '',
        [pg_trid] int NOT NULL DEFAULT 0,
        [pg_pfid] int NOT NULL DEFAULT 0,
        [pg_xratadj] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_pdealloct] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'pdealloct'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('pdealloct', @version, GETDATE())
END
SELECT 'Created table pdealloct'
