-- Creation of table [seqrepm] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'gIY5Y94qlccCE9qdwBLDbUsUhos' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[seqrepm]') IS NULL
    CREATE TABLE [seqrepm] (
        [rp_file] varchar(max) NULL DEFAULT '',
        [rp_desc] varchar(max) NULL DEFAULT '',
        [rp_module] varchar(max) NULL DEFAULT '',
        [rp_basetab] varchar(max) NULL DEFAULT '',
        [rp_fields] varchar(max) NULL DEFAULT '',
        [rp_templt] varchar(max) NULL DEFAULT '',
        [rp_type] numeric(20,6) NOT NULL DEFAULT 0,
        [rp_control] varchar(max) NULL DEFAULT '',
        [rp_filter] varchar(max) NULL DEFAULT '',
        [rp_output] varchar(max) NULL DEFAULT '',
        [rp_delete] bit NOT NULL DEFAULT 0,
        [rp_orient] numeric(20,6) NOT NULL DEFAULT 0,
        [rp_hotkey] varchar(max) NULL DEFAULT '',
        [rp_sql] varchar(max) NULL DEFAULT '',
        [rp_basenam] varchar(max) NULL DEFAULT '',
        [rp_xlsopt] numeric(20,6) NOT NULL DEFAULT 0,
        [rp_user] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_seqrepm] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'seqrepm'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('seqrepm', @version, GETDATE())
END
SELECT 'Created table seqrepm'
