-- Creation of table [dmnotes] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'PV9tRJonQSvO+/kZHcDpN4ffBYo' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmnotes]') IS NULL
    CREATE TABLE [dmnotes] (
        [id] int NOT NULL,
        [noteid] int NOT NULL DEFAULT 0,
        [contid] int NOT NULL DEFAULT 0,
        [activid] int NOT NULL DEFAULT 0,
        [groupid] int NOT NULL DEFAULT 0,
        [ownerid] int NOT NULL DEFAULT 0,
        [notedate] datetime NULL,
        [notetime] nvarchar(max) NULL DEFAULT '',
        [duration] decimal(18,2) NOT NULL DEFAULT 0,
        [notetext] nvarchar(max) NULL DEFAULT '',
        [createdid] int NOT NULL DEFAULT 0,
        [createdon] datetime NULL,
        [changedon] datetime NULL,
        [notetype] nvarchar(max) NULL DEFAULT '',
        [docpath] nvarchar(max) NULL DEFAULT '',
        [activtype] nvarchar(max) NULL DEFAULT '',
        [result] nvarchar(max) NULL DEFAULT '',
        [subject] nvarchar(max) NULL DEFAULT '',
        [sprojid] int NOT NULL DEFAULT 0,
        [helpid] int NOT NULL DEFAULT 0,
        [servid] int NOT NULL DEFAULT 0,
        [eregid] int NOT NULL DEFAULT 0,
        [stockref] nvarchar(max) NULL DEFAULT '',
        [histtext] nvarchar(max) NULL DEFAULT '',
        [cstoreid] nvarchar(max) NULL DEFAULT '',
        [centryid] nvarchar(max) NULL DEFAULT '',
        [cost] decimal(18,2) NOT NULL DEFAULT 0,
        [servperiod] decimal(18,2) NOT NULL DEFAULT 0,
        [mmtemplate] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_dmnotes_dmcont_crmcontact_id] int NULL DEFAULT 0,
        [_fk_company_dmnotes_dmtemplate_crmmailmergetemplate_id] int NULL DEFAULT 0,
        [_fk_company_dmnotes_dmsproj_crmsalesproject_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_dmnotes] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmnotes'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmnotes', @version, GETDATE())
END
SELECT 'Created table dmnotes'
