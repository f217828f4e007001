-- Creation of table [ssale] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'em446NkKPRADsU8eKkj+stS5no0' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ssale]') IS NULL
    CREATE TABLE [ssale] (
        [id] int NOT NULL,
        [ss_acode] nvarchar(max) NULL DEFAULT '',
        [ss_adesc] nvarchar(max) NULL DEFAULT '',
        [ss_nominal] nvarchar(max) NULL DEFAULT '',
        [ss_vatcode] nvarchar(max) NULL DEFAULT '',
        [ss_qtyind] nvarchar(max) NULL DEFAULT '',
        [ss_costind] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_ssale] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ssale'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ssale', @version, GETDATE())
END
SELECT 'Created table ssale'
