-- Creation of table [swxsgrp] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'FxjJO1TWQ53yFYppR/iugj0l+eM' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[swxsgrp]') IS NULL
    CREATE TABLE [swxsgrp] (
        [id] int NOT NULL,
        [sz_group] nvarchar(max) NULL DEFAULT '',
        [sz_desc] nvarchar(max) NULL DEFAULT '',
        [pwxid] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_swxsgrp] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'swxsgrp'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('swxsgrp', @version, GETDATE())
END
SELECT 'Created table swxsgrp'
