-- Creation of table [dmuserpref] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'Y2dJj98zIeeXXAd4AHWVhp1Y/xE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmuserpref]') IS NULL
    CREATE TABLE [dmuserpref] (
        [id] int NOT NULL,
        [contid] int NOT NULL DEFAULT 0,
        [fontname] nvarchar(max) NULL DEFAULT '',
        [fontsize] decimal(18,2) NOT NULL DEFAULT 0,
        [transact] bit NOT NULL DEFAULT 0,
        [dcurruser] bit NOT NULL DEFAULT 0,
        [datedisp] nvarchar(max) NULL DEFAULT '',
        [letttempl] nvarchar(max) NULL DEFAULT '',
        [defacttype] nvarchar(max) NULL DEFAULT '',
        [emailsig] nvarchar(max) NULL DEFAULT '',
        [prefcomp] nvarchar(max) NULL DEFAULT '',
        [prefopp] nvarchar(max) NULL DEFAULT '',
        [prefquote] nvarchar(max) NULL DEFAULT '',
        [prefhelp] nvarchar(max) NULL DEFAULT '',
        [prefserv] nvarchar(max) NULL DEFAULT '',
        [prefequip] nvarchar(max) NULL DEFAULT '',
        [prefhelppm] nvarchar(max) NULL DEFAULT '',
        [schddisp] nvarchar(max) NULL DEFAULT '',
        [nextquote] nvarchar(max) NULL DEFAULT '',
        [showwonop] bit NOT NULL DEFAULT 0,
        [showlostop] bit NOT NULL DEFAULT 0,
        [prefcompr] nvarchar(max) NULL DEFAULT '',
        [prefoppr] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dmuserpref] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmuserpref'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmuserpref', @version, GETDATE())
END
SELECT 'Created table dmuserpref'
