-- Creation of table [wesspt] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'f6BGkYmoQ9LCV9trY8msUk5EihA' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wesspt]') IS NULL
    CREATE TABLE [wesspt] (
        [id] int NOT NULL,
        [wi_ref] nvarchar(max) NULL DEFAULT '',
        [wi_group] nvarchar(max) NULL DEFAULT '',
        [wi_parntid] int NOT NULL DEFAULT 0,
        [wi_sspdt] datetime NULL,
        [wi_sspqual] nvarchar(max) NULL DEFAULT '',
        [wi_ssprate] decimal(12,4) NOT NULL DEFAULT 0,
        [wi_ssppydt] datetime NULL,
        [wi_ssppypd] decimal(18,2) NOT NULL DEFAULT 0,
        [wi_sspwthl] bit NOT NULL DEFAULT 0,
        [wi_sspcomm] bit NOT NULL DEFAULT 0,
        [wi_sspwks] decimal(9,3) NOT NULL DEFAULT 0,
        [wi_qdays] decimal(18,2) NOT NULL DEFAULT 0,
        [wi_sspcmnt] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [wi_memo] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_wesspt_wname_employee_id] int NULL DEFAULT 0,
        [_fk_company_wesspt_habtrn_personnelabsencerecord_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_wesspt] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wesspt'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wesspt', @version, GETDATE())
END
SELECT 'Created table wesspt'
