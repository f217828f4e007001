-- Creation of table [zcontacts] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '7gE9l1G8O1niK9kdgdOMOag2P8w' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zcontacts]') IS NULL
    CREATE TABLE [zcontacts] (
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [id] int NOT NULL,
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [sq_date] datetime NULL,
        [sq_time] varchar(max) NULL DEFAULT '',
        [sq_user] varchar(max) NULL DEFAULT '',
        [state] smallint NOT NULL DEFAULT 0,
        [zc_account] varchar(max) NULL DEFAULT '',
        [zc_allwfax] varchar(max) NULL DEFAULT '',
        [zc_allwmal] varchar(max) NULL DEFAULT '',
        [zc_allwmob] varchar(max) NULL DEFAULT '',
        [zc_allwph] varchar(max) NULL DEFAULT '',
        [zc_attr1] varchar(max) NULL DEFAULT '',
        [zc_attr2] varchar(max) NULL DEFAULT '',
        [zc_attr3] varchar(max) NULL DEFAULT '',
        [zc_attr4] varchar(max) NULL DEFAULT '',
        [zc_attr5] varchar(max) NULL DEFAULT '',
        [zc_attr6] varchar(max) NULL DEFAULT '',
        [zc_contact] varchar(max) NULL DEFAULT '',
        [zc_dob] datetime NULL,
        [zc_email] varchar(max) NULL DEFAULT '',
        [zc_fax] varchar(max) NULL DEFAULT '',
        [zc_fornam] varchar(max) NULL DEFAULT '',
        [zc_mobile] varchar(max) NULL DEFAULT '',
        [zc_phone] varchar(max) NULL DEFAULT '',
        [zc_pos] varchar(max) NULL DEFAULT '',
        [zc_surname] varchar(max) NULL DEFAULT '',
        [zc_title] varchar(max) NULL DEFAULT '',
        [zc_module] varchar(max) NULL DEFAULT '',
        [zc_optcont] numeric(20,6) NOT NULL DEFAULT 0,
        CONSTRAINT [PK_zcontacts] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zcontacts'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zcontacts', @version, GETDATE())
END
SELECT 'Created table zcontacts'
