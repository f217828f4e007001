-- Creation of table [zwximtsh] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '8YFuz/oJflosSFLBOKuqi9JEgdk' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zwximtsh]') IS NULL
    CREATE TABLE [zwximtsh] (
        [id] int NOT NULL,
        [zs_eeid] int NOT NULL DEFAULT 0,
        [zs_payded] nvarchar(max) NULL DEFAULT '',
        [zs_hours] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_zwximtsh_zwximtse_pegasuswebxchangetimesheetemployeedetail_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_zwximtsh] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zwximtsh'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zwximtsh', @version, GETDATE())
END
SELECT 'Created table zwximtsh'
