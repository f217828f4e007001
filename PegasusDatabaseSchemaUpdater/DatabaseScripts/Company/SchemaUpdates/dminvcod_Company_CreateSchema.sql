-- Creation of table [dminvcod] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '2SDb5zH3U8Y6tfS2b+LFDMM0uC8' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dminvcod]') IS NULL
    CREATE TABLE [dminvcod] (
        [id] int NOT NULL,
        [jtcode] nvarchar(max) NULL DEFAULT '',
        [jtdesc] nvarchar(max) NULL DEFAULT '',
        [jtfoc] bit NOT NULL DEFAULT 0,
        [jtcharge] bit NOT NULL DEFAULT 0,
        [jtopp] bit NOT NULL DEFAULT 0,
        [jtjc] bit NOT NULL DEFAULT 0,
        [jtfixed] bit NOT NULL DEFAULT 0,
        [referred] nvarchar(max) NULL DEFAULT '',
        [salestage] nvarchar(max) NULL DEFAULT '',
        [saletype] nvarchar(max) NULL DEFAULT '',
        [plusdays] decimal(18,2) NOT NULL DEFAULT 0,
        [pipeexcl] bit NOT NULL DEFAULT 0,
        [ownerid] int NOT NULL DEFAULT 0,
        [calldesc] nvarchar(max) NULL DEFAULT '',
        [resolution] nvarchar(max) NULL DEFAULT '',
        [allocownid] int NOT NULL DEFAULT 0,
        [priority] nvarchar(max) NULL DEFAULT '',
        [billto] nvarchar(max) NULL DEFAULT '',
        [slaprofile] nvarchar(max) NULL DEFAULT '',
        [insurerid] int NOT NULL DEFAULT 0,
        [repstatid] int NOT NULL DEFAULT 0,
        [outcome] nvarchar(max) NULL DEFAULT '',
        [faultcode] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dminvcod] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dminvcod'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dminvcod', @version, GETDATE())
END
SELECT 'Created table dminvcod'
