-- Creation of table [cdetl] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'JbKNqaYQED+YmTRN6cOqehdL8JU' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[cdetl]') IS NULL
    CREATE TABLE [cdetl] (
        [cd_code] varchar(max) NULL DEFAULT '',
        [cd_ref] varchar(max) NULL DEFAULT '',
        [cd_desc] varchar(max) NULL DEFAULT '',
        [cd_sell] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_sdate1] datetime NULL,
        [cd_sdate2] datetime NULL,
        [cd_ssell] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_nsell] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_ndate] datetime NULL,
        [cd_sett] bit NOT NULL DEFAULT 0,
        [cd_line] bit NOT NULL DEFAULT 0,
        [cd_over] bit NOT NULL DEFAULT 0,
        [cd_quan1] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_quan2] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_quan3] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_quan4] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_quan5] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_quan6] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_quan7] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_quan8] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_quan9] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_quan10] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_sell1] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_sell2] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_sell3] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_sell4] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_sell5] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_sell6] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_sell7] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_sell8] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_sell9] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_sell10] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_ssell1] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_ssell2] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_ssell3] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_ssell4] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_ssell5] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_ssell6] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_ssell7] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_ssell8] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_ssell9] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_ssell10] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_nsell1] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_nsell2] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_nsell3] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_nsell4] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_nsell5] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_nsell6] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_nsell7] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_nsell8] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_nsell9] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_nsell10] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_status] varchar(max) NULL DEFAULT '',
        [cd_curr] varchar(max) NULL DEFAULT '',
        [cd_fundec] numeric(20,6) NOT NULL DEFAULT 0,
        [cd_date] datetime NULL,
        [cd_time] varchar(max) NULL DEFAULT '',
        [cd_oldpl] varchar(max) NULL DEFAULT '',
        [cd_descovr] bit NOT NULL DEFAULT 0,
        [cd_descuds] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_cdetl] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'cdetl'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('cdetl', @version, GETDATE())
END
SELECT 'Created table cdetl'
