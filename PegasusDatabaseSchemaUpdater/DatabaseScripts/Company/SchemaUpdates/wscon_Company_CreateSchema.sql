-- Creation of table [wscon] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'Pq/h3Y/plqxkt4JGAHbnn/Npe7w' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wscon]') IS NULL
    CREATE TABLE [wscon] (
        [id] int NOT NULL,
        [wc_ref] nvarchar(max) NULL DEFAULT '',
        [wc_scon] nvarchar(max) NULL DEFAULT '',
        [wc_nicde] nvarchar(max) NULL DEFAULT '',
        [wc_year] nvarchar(max) NULL DEFAULT '',
        [wc_group] nvarchar(max) NULL DEFAULT '',
        [wc_tnier] decimal(18,2) NOT NULL DEFAULT 0,
        [wc_tniee] decimal(18,2) NOT NULL DEFAULT 0,
        [wc_tnico] decimal(18,2) NOT NULL DEFAULT 0,
        [wc_tniern] decimal(18,2) NOT NULL DEFAULT 0,
        [wc_tnicoe] decimal(18,2) NOT NULL DEFAULT 0,
        [wc_cnier] decimal(18,2) NOT NULL DEFAULT 0,
        [wc_cniee] decimal(18,2) NOT NULL DEFAULT 0,
        [wc_cnico] decimal(18,2) NOT NULL DEFAULT 0,
        [wc_cniern] decimal(18,2) NOT NULL DEFAULT 0,
        [wc_cnioe] decimal(18,2) NOT NULL DEFAULT 0,
        [wc_tlee] decimal(18,2) NOT NULL DEFAULT 0,
        [wc_teee] decimal(18,2) NOT NULL DEFAULT 0,
        [wc_tuee] decimal(18,2) NOT NULL DEFAULT 0,
        [wc_clee] decimal(18,2) NOT NULL DEFAULT 0,
        [wc_ceee] decimal(18,2) NOT NULL DEFAULT 0,
        [wc_cuee] decimal(18,2) NOT NULL DEFAULT 0,
        [wc_tleee] decimal(18,2) NOT NULL DEFAULT 0,
        [wc_cleee] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_wscon] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wscon'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wscon', @version, GETDATE())
END
SELECT 'Created table wscon'
