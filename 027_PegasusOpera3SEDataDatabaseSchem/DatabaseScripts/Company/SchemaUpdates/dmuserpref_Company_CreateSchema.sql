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
        [fontname] varchar(max) NOT NULL DEFAULT '',
        [fontsize] numeric(20,6) NOT NULL DEFAULT 0,
        [transact] bit NOT NULL DEFAULT 0,
        [dcurruser] bit NOT NULL DEFAULT 0,
        [datedisp] varchar(max) NOT NULL DEFAULT '',
        [letttempl] varchar(max) NOT NULL DEFAULT '',
        [defacttype] varchar(max) NOT NULL DEFAULT '',
        [emailsig] varchar(max) NOT NULL DEFAULT '',
        [prefcomp] varchar(max) NOT NULL DEFAULT '',
        [prefopp] varchar(max) NOT NULL DEFAULT '',
        [prefquote] varchar(max) NOT NULL DEFAULT '',
        [prefhelp] varchar(max) NOT NULL DEFAULT '',
        [prefserv] varchar(max) NOT NULL DEFAULT '',
        [prefequip] varchar(max) NOT NULL DEFAULT '',
        [prefhelppm] varchar(max) NOT NULL DEFAULT '',
        [schddisp] varchar(max) NOT NULL DEFAULT '',
        [nextquote] varchar(max) NOT NULL DEFAULT '',
        [showwonop] bit NOT NULL DEFAULT 0,
        [showlostop] bit NOT NULL DEFAULT 0,
        [prefcompr] varchar(max) NOT NULL DEFAULT '',
        [prefoppr] varchar(max) NOT NULL DEFAULT '',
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
