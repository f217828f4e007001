-- Creation of table [sequser] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '/9vDMz5EpoB50EGp2RcV4yzggwU' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[sequser]') IS NULL
    CREATE TABLE [sequser] (
        [user] varchar(max) NULL DEFAULT '',
        [count1] numeric(20,6) NOT NULL DEFAULT 0,
        [bellset] bit NOT NULL DEFAULT 0,
        [confirmset] bit NOT NULL DEFAULT 0,
        [autoclear] bit NOT NULL DEFAULT 0,
        [cruise] bit NOT NULL DEFAULT 0,
        [cos] varchar(max) NULL DEFAULT '',
        [count2] numeric(20,6) NOT NULL DEFAULT 0,
        [access] varchar(max) NULL DEFAULT '',
        [menutype] varchar(max) NULL DEFAULT '',
        [manager] bit NOT NULL DEFAULT 0,
        [prefcomp] varchar(max) NULL DEFAULT '',
        [privacc] bit NOT NULL DEFAULT 0,
        [username] varchar(max) NULL DEFAULT '',
        [o16menus] bit NOT NULL DEFAULT 0,
        [sopstatus] varchar(max) NULL DEFAULT '',
        [hotkeys] bit NOT NULL DEFAULT 0,
        [persistence] bit NOT NULL DEFAULT 0,
        [hidebar] bit NOT NULL DEFAULT 0,
        [hidetree] bit NOT NULL DEFAULT 0,
        [autohide] bit NOT NULL DEFAULT 0,
        [defgrid] bit NOT NULL DEFAULT 0,
        [anyword] bit NOT NULL DEFAULT 0,
        [igncase] bit NOT NULL DEFAULT 0,
        [incdeleted] bit NOT NULL DEFAULT 0,
        [backdrop] varchar(max) NULL DEFAULT '',
        [backdrops] numeric(20,6) NOT NULL DEFAULT 0,
        [backdropv] numeric(20,6) NOT NULL DEFAULT 0,
        [dskscreens] varchar(max) NULL DEFAULT '',
        [advsearch] bit NOT NULL DEFAULT 0,
        [navstyle] varchar(max) NULL DEFAULT '',
        [navexpanded] numeric(20,6) NOT NULL DEFAULT 0,
        [toolbarsize] numeric(20,6) NOT NULL DEFAULT 0,
        [vercheck] numeric(20,6) NOT NULL DEFAULT 0,
        [lastverch] datetime NULL,
        [spmaccess] numeric(20,6) NOT NULL DEFAULT 0,
        [pdmuser] bit NOT NULL DEFAULT 0,
        [outnlperd] bit NOT NULL DEFAULT 0,
        [pwexpdate] datetime NULL,
        [baseurl] varchar(max) NULL DEFAULT '',
        [cruisepdm] bit NOT NULL DEFAULT 0,
        [nsprefs] varchar(max) NULL DEFAULT '',
        [operapdf] bit NOT NULL DEFAULT 0,
        [highdefprn] bit NOT NULL DEFAULT 0,
        [cmcompany] bit NOT NULL DEFAULT 0,
        [allcmacts] bit NOT NULL DEFAULT 0,
        [soprptch] numeric(20,6) NOT NULL DEFAULT 0,
        [email_addr] varchar(max) NULL DEFAULT '',
        [email_name] varchar(max) NULL DEFAULT '',
        [sysid] varchar(max) NULL DEFAULT '',
        [windomuser] varchar(max) NULL DEFAULT '',
        [warnbslf] bit NOT NULL DEFAULT 0,
        [lastbslfw] datetime NULL,
        [lockwuser] varchar(max) NULL DEFAULT '',
        [lockmaddr] varchar(max) NULL DEFAULT '',
        [menutheme] varchar(max) NULL DEFAULT '',
        [sopprice] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_sequser] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'sequser'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('sequser', @version, GETDATE())
END
SELECT 'Created table sequser'
