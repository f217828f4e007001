-- Creation of table [sterms] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'TbkROmapYp1pqAEZEa9EucBrNj0' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[sterms]') IS NULL
    CREATE TABLE [sterms] (
        [id] int NOT NULL,
        [sr_code] nvarchar(max) NULL DEFAULT '',
        [sr_account] nvarchar(max) NULL DEFAULT '',
        [sr_name] nvarchar(max) NULL DEFAULT '',
        [sr_discgrp] nvarchar(max) NULL DEFAULT '',
        [sr_prclist] nvarchar(max) NULL DEFAULT '',
        [sr_ovdisc] decimal(18,2) NOT NULL DEFAULT 0,
        [sr_set1day] decimal(18,2) NOT NULL DEFAULT 0,
        [sr_set1pct] decimal(18,2) NOT NULL DEFAULT 0,
        [sr_set2day] decimal(18,2) NOT NULL DEFAULT 0,
        [sr_set2pct] decimal(18,2) NOT NULL DEFAULT 0,
        [sr_debtltr] bit NOT NULL DEFAULT 0,
        [sr_debtmin] decimal(18,2) NOT NULL DEFAULT 0,
        [sr_termtyp] decimal(18,2) NOT NULL DEFAULT 0,
        [sr_termday] decimal(18,2) NOT NULL DEFAULT 0,
        [sr_sdscdel] bit NOT NULL DEFAULT 0,
        [sr_vatincl] bit NOT NULL DEFAULT 0,
        [sr_lastupd] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_sterms_sname_termscustomeraccount_sn_account] nvarchar(max) NULL DEFAULT '',
        CONSTRAINT [PK_sterms] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'sterms'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('sterms', @version, GETDATE())
END
SELECT 'Created table sterms'
