-- Creation of table [wesspt] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'D03TKuvdqaCPncJYX0iqwX551TQ' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wesspt]') IS NULL
    CREATE TABLE [wesspt] (
        [wi_ref] varchar(max) NULL DEFAULT '',
        [wi_group] varchar(max) NULL DEFAULT '',
        [wi_parntid] int NOT NULL DEFAULT 0,
        [wi_sspdt] datetime NULL,
        [wi_sspqual] varchar(max) NULL DEFAULT '',
        [wi_ssprate] numeric(20,6) NOT NULL DEFAULT 0,
        [wi_ssppydt] datetime NULL,
        [wi_ssppypd] numeric(20,6) NOT NULL DEFAULT 0,
        [wi_sspwthl] bit NOT NULL DEFAULT 0,
        [wi_sspcomm] bit NOT NULL DEFAULT 0,
        [wi_sspwks] numeric(20,6) NOT NULL DEFAULT 0,
        [wi_qdays] numeric(20,6) NOT NULL DEFAULT 0,
        [wi_sspcmnt] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [wi_memo] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_wesspt] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wesspt'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wesspt', @version, GETDATE())
END
SELECT 'Created table wesspt'
