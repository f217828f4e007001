-- Creation of table [dmaddr] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'FJgLRFIBNEOo5r23udTQW/4JCHY' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmaddr]') IS NULL
    CREATE TABLE [dmaddr] (
        [id] int NOT NULL,
        [addrid] int NOT NULL DEFAULT 0,
        [compid] int NOT NULL DEFAULT 0,
        [address1] nvarchar(max) NULL DEFAULT '',
        [address2] nvarchar(max) NULL DEFAULT '',
        [address3] nvarchar(max) NULL DEFAULT '',
        [address4] nvarchar(max) NULL DEFAULT '',
        [postcode] nvarchar(max) NULL DEFAULT '',
        [ldelivery] bit NOT NULL DEFAULT 0,
        [dm_region] nvarchar(max) NULL DEFAULT '',
        [dm_terrtry] nvarchar(max) NULL DEFAULT '',
        [comp_name] nvarchar(max) NULL DEFAULT '',
        [comp_no] nvarchar(max) NULL DEFAULT '',
        [site_name] nvarchar(max) NULL DEFAULT '',
        [servarea] nvarchar(max) NULL DEFAULT '',
        [priorty] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_dmaddr_dmcomp_crmcompany_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_dmaddr] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmaddr'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmaddr', @version, GETDATE())
END
SELECT 'Created table dmaddr'
