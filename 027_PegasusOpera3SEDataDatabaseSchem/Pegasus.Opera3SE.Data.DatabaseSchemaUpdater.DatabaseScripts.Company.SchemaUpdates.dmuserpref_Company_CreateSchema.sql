-- Creation of table [dmuserpref] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'wfmZm/O+BcBCiG/uHEgsELmCKMU' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmuserpref]') IS NULL
    CREATE TABLE [dmuserpref] (
        [contid] int NOT NULL DEFAULT 0,
        [fontname] varchar(max) NULL DEFAULT '',
        [fontsize] numeric(20,6) NOT NULL DEFAULT 0,
        [transact] bit NOT NULL DEFAULT 0,
        [dcurruser] bit NOT NULL DEFAULT 0,
        [datedisp] varchar(max) NULL DEFAULT '',
        [letttempl] varchar(max) NULL DEFAULT '',
        [defacttype] varchar(max) NULL DEFAULT '',
        [emailsig] varchar(max) NULL DEFAULT '',
        [prefcomp] varchar(max) NULL DEFAULT '',
        [prefopp] varchar(max) NULL DEFAULT '',
        [prefquote] varchar(max) NULL DEFAULT '',
        [prefhelp] varchar(max) NULL DEFAULT '',
        [prefserv] varchar(max) NULL DEFAULT '',
        [prefequip] varchar(max) NULL DEFAULT '',
        [prefhelppm] varchar(max) NULL DEFAULT '',
        [schddisp] varchar(max) NULL DEFAULT '',
        [nextquote] varchar(max) NULL DEFAULT '',
        [showwonop] bit NOT NULL DEFAULT 0,
        [showlostop] bit NOT NULL DEFAULT 0,
        [prefcompr] varchar(max) NULL DEFAULT '',
        [prefoppr] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_dmuserpref] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmuserpref'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmuserpref', @version, GETDATE())
END
SELECT 'Created table dmuserpref'
