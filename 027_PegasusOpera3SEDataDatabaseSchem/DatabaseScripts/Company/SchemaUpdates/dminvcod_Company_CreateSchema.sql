-- Creation of table [dminvcod] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'jTV24RlOH8IDZSJ/miQ/YaGP57M' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dminvcod]') IS NULL
    CREATE TABLE [dminvcod] (
        [jtcode] varchar(max) NOT NULL DEFAULT '',
        [jtdesc] varchar(max) NOT NULL DEFAULT '',
        [jtfoc] bit NOT NULL DEFAULT 0,
        [jtcharge] bit NOT NULL DEFAULT 0,
        [jtopp] bit NOT NULL DEFAULT 0,
        [jtjc] bit NOT NULL DEFAULT 0,
        [jtfixed] bit NOT NULL DEFAULT 0,
        [referred] varchar(max) NOT NULL DEFAULT '',
        [salestage] varchar(max) NOT NULL DEFAULT '',
        [saletype] varchar(max) NOT NULL DEFAULT '',
        [plusdays] numeric(20,6) NOT NULL DEFAULT 0,
        [pipeexcl] bit NOT NULL DEFAULT 0,
        [ownerid] int NOT NULL DEFAULT 0,
        [calldesc] varchar(max) NOT NULL DEFAULT '',
        [resolution] varchar(max) NOT NULL DEFAULT '',
        [allocownid] int NOT NULL DEFAULT 0,
        [priority] varchar(max) NOT NULL DEFAULT '',
        [billto] varchar(max) NOT NULL DEFAULT '',
        [slaprofile] varchar(max) NOT NULL DEFAULT '',
        [insurerid] int NOT NULL DEFAULT 0,
        [repstatid] int NOT NULL DEFAULT 0,
        [outcome] varchar(max) NOT NULL DEFAULT '',
        [faultcode] varchar(max) NOT NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_dminvcod] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dminvcod'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dminvcod', @version, GETDATE())
END
SELECT 'Created table dminvcod'
