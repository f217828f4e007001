-- Creation of table [nfact] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'FMEr2WpWaBrsTJA4/LiDPM/DYx8' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[nfact]') IS NULL
    CREATE TABLE [nfact] (
        [nf_fact] varchar(max) NULL DEFAULT '',
        [nf_desc] varchar(max) NULL DEFAULT '',
        [nf_per01] numeric(20,6) NOT NULL DEFAULT 0,
        [nf_per02] numeric(20,6) NOT NULL DEFAULT 0,
        [nf_per03] numeric(20,6) NOT NULL DEFAULT 0,
        [nf_per04] numeric(20,6) NOT NULL DEFAULT 0,
        [nf_per05] numeric(20,6) NOT NULL DEFAULT 0,
        [nf_per06] numeric(20,6) NOT NULL DEFAULT 0,
        [nf_per07] numeric(20,6) NOT NULL DEFAULT 0,
        [nf_per08] numeric(20,6) NOT NULL DEFAULT 0,
        [nf_per09] numeric(20,6) NOT NULL DEFAULT 0,
        [nf_per10] numeric(20,6) NOT NULL DEFAULT 0,
        [nf_per11] numeric(20,6) NOT NULL DEFAULT 0,
        [nf_per12] numeric(20,6) NOT NULL DEFAULT 0,
        [nf_per13] numeric(20,6) NOT NULL DEFAULT 0,
        [nf_per14] numeric(20,6) NOT NULL DEFAULT 0,
        [nf_per15] numeric(20,6) NOT NULL DEFAULT 0,
        [nf_per16] numeric(20,6) NOT NULL DEFAULT 0,
        [nf_per17] numeric(20,6) NOT NULL DEFAULT 0,
        [nf_per18] numeric(20,6) NOT NULL DEFAULT 0,
        [nf_per19] numeric(20,6) NOT NULL DEFAULT 0,
        [nf_per20] numeric(20,6) NOT NULL DEFAULT 0,
        [nf_per21] numeric(20,6) NOT NULL DEFAULT 0,
        [nf_per22] numeric(20,6) NOT NULL DEFAULT 0,
        [nf_per23] numeric(20,6) NOT NULL DEFAULT 0,
        [nf_per24] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_nfact] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'nfact'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('nfact', @version, GETDATE())
END
SELECT 'Created table nfact'
