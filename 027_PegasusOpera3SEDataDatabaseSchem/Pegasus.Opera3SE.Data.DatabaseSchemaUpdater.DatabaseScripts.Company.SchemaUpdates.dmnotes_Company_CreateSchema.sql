-- Creation of table [dmnotes] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'zjbghNSbFMq08+/JmfvTduo1yWM' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmnotes]') IS NULL
    CREATE TABLE [dmnotes] (
        [noteid] int NOT NULL DEFAULT 0,
        [contid] int NOT NULL DEFAULT 0,
        [activid] int NOT NULL DEFAULT 0,
        [groupid] int NOT NULL DEFAULT 0,
        [ownerid] int NOT NULL DEFAULT 0,
        [notedate] datetime NULL,
        [notetime] varchar(max) NULL DEFAULT '',
        [duration] numeric(20,6) NOT NULL DEFAULT 0,
        [notetext] varchar(max) NULL DEFAULT '',
        [createdid] int NOT NULL DEFAULT 0,
        [createdon] datetime NULL,
        [changedon] datetime NULL,
        [notetype] varchar(max) NULL DEFAULT '',
        [docpath] varchar(max) NULL DEFAULT '',
        [activtype] varchar(max) NULL DEFAULT '',
        [result] varchar(max) NULL DEFAULT '',
        [subject] varchar(max) NULL DEFAULT '',
        [sprojid] int NOT NULL DEFAULT 0,
        [helpid] int NOT NULL DEFAULT 0,
        [servid] int NOT NULL DEFAULT 0,
        [eregid] int NOT NULL DEFAULT 0,
        [stockref] varchar(max) NULL DEFAULT '',
        [histtext] varchar(max) NULL DEFAULT '',
        [cstoreid] varchar(max) NULL DEFAULT '',
        [centryid] varchar(max) NULL DEFAULT '',
        [cost] numeric(20,6) NOT NULL DEFAULT 0,
        [servperiod] numeric(20,6) NOT NULL DEFAULT 0,
        [mmtemplate] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_dmnotes] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmnotes'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmnotes', @version, GETDATE())
END
SELECT 'Created table dmnotes'
