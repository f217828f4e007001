-- Creation of table [dminvcod] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'jTV24RlOH8IDZSJ/miQ/YaGP57M' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dminvcod]') IS NULL
    CREATE TABLE [dminvcod] (
        [jtcode] varchar(max) NULL DEFAULT '',
        [jtdesc] varchar(max) NULL DEFAULT '',
        [jtfoc] bit NOT NULL DEFAULT 0,
        [jtcharge] bit NOT NULL DEFAULT 0,
        [jtopp] bit NOT NULL DEFAULT 0,
        [jtjc] bit NOT NULL DEFAULT 0,
        [jtfixed] bit NOT NULL DEFAULT 0,
        [referred] varchar(max) NULL DEFAULT '',
        [salestage] varchar(max) NULL DEFAULT '',
        [saletype] varchar(max) NULL DEFAULT '',
        [plusdays] numeric(20,6) NOT NULL DEFAULT 0,
        [pipeexcl] bit NOT NULL DEFAULT 0,
        [ownerid] int NOT NULL DEFAULT 0,
        [calldesc] varchar(max) NULL DEFAULT '',
        [resolution] varchar(max) NULL DEFAULT '',
        [allocownid] int NOT NULL DEFAULT 0,
        [priority] varchar(max) NULL DEFAULT '',
        [billto] varchar(max) NULL DEFAULT '',
        [slaprofile] varchar(max) NULL DEFAULT '',
        [insurerid] int NOT NULL DEFAULT 0,
        [repstatid] int NOT NULL DEFAULT 0,
        [outcome] varchar(max) NULL DEFAULT '',
        [faultcode] varchar(max) NULL DEFAULT '',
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
