-- Creation of table [pdealloch] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'nuvebfE+VvTZvzp7/QUnJS1Mn3I' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[pdealloch]') IS NULL
    CREATE TABLE [pdealloch] (
        [pf_account] varchar(max) NULL DEFAULT '',
        [pf_payflag] numeric(20,6) NOT NULL DEFAULT 0,
        [pf_pnbal1] numeric(20,6) NOT NULL DEFAULT 0,
        [pf_pnbal2] numeric(20,6) NOT NULL DEFAULT 0,
        [pf_aldate] datetime NULL,
        [pf_remove] bit NOT NULL DEFAULT 0,
        [pf_comment] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_pdealloch] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'pdealloch'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('pdealloch', @version, GETDATE())
END
SELECT 'Created table pdealloch'
