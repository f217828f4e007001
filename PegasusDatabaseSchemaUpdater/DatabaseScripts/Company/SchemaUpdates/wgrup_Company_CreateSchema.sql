-- Creation of table [wgrup] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '1Ic3i2CXy0FHFMGvttA6h+wFfHE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wgrup]') IS NULL
    CREATE TABLE [wgrup] (
        [id] int NOT NULL,
        [wg_group] nvarchar(max) NULL DEFAULT '',
        [wg_name] nvarchar(max) NULL DEFAULT '',
        [wg_refp] decimal(18,2) NOT NULL DEFAULT 0,
        [pwxid] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_wgrup_wctrl_payrollcontrol_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_wgrup] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wgrup'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wgrup', @version, GETDATE())
END
SELECT 'Created table wgrup'
