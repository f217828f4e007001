-- Creation of table [idtab] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'D4HtbW27cc5NEAyBkAycz+FVgrM' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[idtab]') IS NULL
    CREATE TABLE [idtab] (
        [id] int NOT NULL,
        [id_uniqueid] decimal(18,2) NOT NULL DEFAULT 0,
        [id_description] nvarchar(max) NULL DEFAULT '',
        [id_oldtable_field] nvarchar(max) NULL DEFAULT '',
        [id_prefix_text] nvarchar(max) NULL DEFAULT '',
        [id_numericid] decimal(18,2) NOT NULL DEFAULT 0,
        [id_suffix_text] nvarchar(max) NULL DEFAULT '',
        [id_max_number] decimal(18,2) NOT NULL DEFAULT 0,
        [id_max_num_width] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_idtab] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'idtab'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('idtab', @version, GETDATE())
END
SELECT 'Created table idtab'
