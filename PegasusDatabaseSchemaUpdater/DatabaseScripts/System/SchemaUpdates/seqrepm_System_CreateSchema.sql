-- Creation of table [seqrepm] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'gIY5Y94qlccCE9qdwBLDbUsUhos' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[seqrepm]') IS NULL
    CREATE TABLE [seqrepm] (
        [id] int NOT NULL,
        [rp_file] nvarchar(max) NULL DEFAULT '',
        [rp_desc] nvarchar(max) NULL DEFAULT '',
        [rp_module] nvarchar(max) NULL DEFAULT '',
        [rp_basetab] nvarchar(max) NULL DEFAULT '',
        [rp_fields] nvarchar(max) NULL DEFAULT '',
        [rp_templt] nvarchar(max) NULL DEFAULT '',
        [rp_type] decimal(18,2) NOT NULL DEFAULT 0,
        [rp_control] nvarchar(max) NULL DEFAULT '',
        [rp_filter] nvarchar(max) NULL DEFAULT '',
        [rp_output] nvarchar(max) NULL DEFAULT '',
        [rp_delete] bit NOT NULL DEFAULT 0,
        [rp_orient] decimal(18,2) NOT NULL DEFAULT 0,
        [rp_hotkey] nvarchar(max) NULL DEFAULT '',
        [rp_sql] nvarchar(max) NULL DEFAULT '',
        [rp_basenam] nvarchar(max) NULL DEFAULT '',
        [rp_xlsopt] decimal(18,2) NOT NULL DEFAULT 0,
        [rp_user] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_seqrepm] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'seqrepm'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('seqrepm', @version, GETDATE())
END
SELECT 'Created table seqrepm'
