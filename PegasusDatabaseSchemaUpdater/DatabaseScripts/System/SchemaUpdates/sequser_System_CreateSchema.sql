-- Creation of table [sequser] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '/9vDMz5EpoB50EGp2RcV4yzggwU' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[sequser]') IS NULL
    CREATE TABLE [sequser] (
        [id] int NOT NULL,
        [user] char(8) NULL DEFAULT '',
        [count1] decimal(10,0) NOT NULL DEFAULT 0,
        [bellset] bit NOT NULL DEFAULT 0,
        [confirmset] bit NOT NULL DEFAULT 0,
        [autoclear] bit NOT NULL DEFAULT 0,
        [cruise] bit NOT NULL DEFAULT 0,
        [cos] char(36) NULL DEFAULT '',
        [count2] decimal(10,0) NOT NULL DEFAULT 0,
        [access] nvarchar(max) NULL DEFAULT '',
        [menutype] nvarchar(max) NULL DEFAULT '',
        [manager] bit NOT NULL DEFAULT 0,
        [prefcomp] nvarchar(max) NULL DEFAULT '',
        [privacc] bit NOT NULL DEFAULT 0,
        [username] nvarchar(max) NULL DEFAULT '',
        [o16menus] bit NOT NULL DEFAULT 0,
        [sopstatus] nvarchar(max) NULL DEFAULT '',
        [hotkeys] bit NOT NULL DEFAULT 0,
        [persistence] bit NOT NULL DEFAULT 0,
        [hidebar] bit NOT NULL DEFAULT 0,
        [hidetree] bit NOT NULL DEFAULT 0,
        [autohide] bit NOT NULL DEFAULT 0,
        [defgrid] bit NOT NULL DEFAULT 0,
        [anyword] bit NOT NULL DEFAULT 0,
        [igncase] bit NOT NULL DEFAULT 0,
        [incdeleted] bit NOT NULL DEFAULT 0,
        [backdrop] nvarchar(max) NULL DEFAULT '',
        [backdrops] decimal(18,2) NOT NULL DEFAULT 0,
        [backdropv] decimal(18,2) NOT NULL DEFAULT 0,
        [dskscreens] nvarchar(max) NULL DEFAULT '',
        [advsearch] bit NOT NULL DEFAULT 0,
        [navstyle] nvarchar(max) NULL DEFAULT '',
        [navexpanded] decimal(18,2) NOT NULL DEFAULT 0,
        [toolbarsize] decimal(18,2) NOT NULL DEFAULT 0,
        [vercheck] decimal(18,2) NOT NULL DEFAULT 0,
        [lastverch] datetime NULL,
        [spmaccess] decimal(18,2) NOT NULL DEFAULT 0,
        [pdmuser] bit NOT NULL DEFAULT 0,
        [outnlperd] bit NOT NULL DEFAULT 0,
        [pwexpdate] datetime NULL,
        [baseurl] nvarchar(max) NULL DEFAULT '',
        [cruisepdm] bit NOT NULL DEFAULT 0,
        [nsprefs] nvarchar(max) NULL DEFAULT '',
        [operapdf] bit NOT NULL DEFAULT 0,
        [highdefprn] bit NOT NULL DEFAULT 0,
        [cmcompany] bit NOT NULL DEFAULT 0,
        [allcmacts] bit NOT NULL DEFAULT 0,
        [soprptch] decimal(18,2) NOT NULL DEFAULT 0,
        [email_addr] nvarchar(max) NULL DEFAULT '',
        [email_name] nvarchar(max) NULL DEFAULT '',
        [sysid] nvarchar(max) NULL DEFAULT '',
        [windomuser] nvarchar(max) NULL DEFAULT '',
        [warnbslf] bit NOT NULL DEFAULT 0,
        [lastbslfw] datetime NULL,
        [lockwuser] nvarchar(max) NULL DEFAULT '',
        [lockmaddr] nvarchar(max) NULL DEFAULT '',
        [menutheme] nvarchar(max) NULL DEFAULT '',
        [sopprice] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_sequser] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'sequser'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('sequser', @version, GETDATE())
END
SELECT 'Created table sequser'
