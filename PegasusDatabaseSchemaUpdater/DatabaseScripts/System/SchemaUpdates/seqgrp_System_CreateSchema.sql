-- Creation of table [seqgrp] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'JkCClOW92mb+SF+8aM1Q9kZf0jE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[seqgrp]') IS NULL
    CREATE TABLE [seqgrp] (
        [id] int NOT NULL,
        [gp_grpid] nvarchar(max) NULL DEFAULT '',
        [gp_grpdesc] nvarchar(max) NULL DEFAULT '',
        [gp_sysid] nvarchar(max) NULL DEFAULT '',
        [cruise] bit NOT NULL DEFAULT 0,
        [cos] nvarchar(max) NULL DEFAULT '',
        [manager] bit NOT NULL DEFAULT 0,
        [privacc] bit NOT NULL DEFAULT 0,
        [spmaccess] decimal(18,2) NOT NULL DEFAULT 0,
        [pdmuser] bit NOT NULL DEFAULT 0,
        [cruisepdm] bit NOT NULL DEFAULT 0,
        [access] nvarchar(max) NULL DEFAULT '',
        [count1] decimal(18,2) NOT NULL DEFAULT 0,
        [count2] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_seqgrp] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'seqgrp'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('seqgrp', @version, GETDATE())
END
SELECT 'Created table seqgrp'
