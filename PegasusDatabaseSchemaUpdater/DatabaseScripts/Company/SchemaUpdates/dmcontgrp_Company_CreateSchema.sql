-- Creation of table [dmcontgrp] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'zGoTdMr8nqDYEP/j+S+lE6qG3zo' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmcontgrp]') IS NULL
    CREATE TABLE [dmcontgrp] (
        [id] int NOT NULL,
        [contgrpid] int NOT NULL DEFAULT 0,
        [contid] int NOT NULL DEFAULT 0,
        [groupid] int NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_dmcontgrp_dmcont_crmcontact_id] int NULL DEFAULT 0,
        [_fk_company_dmcontgrp_dmgroup_crmgroup_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_dmcontgrp] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmcontgrp'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmcontgrp', @version, GETDATE())
END
SELECT 'Created table dmcontgrp'
