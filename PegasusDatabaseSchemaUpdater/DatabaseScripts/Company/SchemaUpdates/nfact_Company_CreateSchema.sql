-- Creation of table [nfact] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'j1+SeoCnb1anuNpR2sNk/kKqC3A' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[nfact]') IS NULL
    CREATE TABLE [nfact] (
        [id] int NOT NULL,
        [nf_fact] nvarchar(max) NULL DEFAULT '',
        [nf_desc] nvarchar(max) NULL DEFAULT '',
        [nf_per01] decimal(18,2) NOT NULL DEFAULT 0,
        [nf_per02] decimal(18,2) NOT NULL DEFAULT 0,
        [nf_per03] decimal(18,2) NOT NULL DEFAULT 0,
        [nf_per04] decimal(18,2) NOT NULL DEFAULT 0,
        [nf_per05] decimal(18,2) NOT NULL DEFAULT 0,
        [nf_per06] decimal(18,2) NOT NULL DEFAULT 0,
        [nf_per07] decimal(18,2) NOT NULL DEFAULT 0,
        [nf_per08] decimal(18,2) NOT NULL DEFAULT 0,
        [nf_per09] decimal(18,2) NOT NULL DEFAULT 0,
        [nf_per10] decimal(18,2) NOT NULL DEFAULT 0,
        [nf_per11] decimal(18,2) NOT NULL DEFAULT 0,
        [nf_per12] decimal(18,2) NOT NULL DEFAULT 0,
        [nf_per13] decimal(18,2) NOT NULL DEFAULT 0,
        [nf_per14] decimal(18,2) NOT NULL DEFAULT 0,
        [nf_per15] decimal(18,2) NOT NULL DEFAULT 0,
        [nf_per16] decimal(18,2) NOT NULL DEFAULT 0,
        [nf_per17] decimal(18,2) NOT NULL DEFAULT 0,
        [nf_per18] decimal(18,2) NOT NULL DEFAULT 0,
        [nf_per19] decimal(18,2) NOT NULL DEFAULT 0,
        [nf_per20] decimal(18,2) NOT NULL DEFAULT 0,
        [nf_per21] decimal(18,2) NOT NULL DEFAULT 0,
        [nf_per22] decimal(18,2) NOT NULL DEFAULT 0,
        [nf_per23] decimal(18,2) NOT NULL DEFAULT 0,
        [nf_per24] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_nfact] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'nfact'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('nfact', @version, GETDATE())
END
SELECT 'Created table nfact'
