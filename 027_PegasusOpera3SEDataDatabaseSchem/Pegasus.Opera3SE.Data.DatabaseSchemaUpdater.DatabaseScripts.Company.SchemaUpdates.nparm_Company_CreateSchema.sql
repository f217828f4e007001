-- Creation of table [nparm] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'pzZsBZw/A4pQ5l6b1e0nF0CDnZ8' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[nparm]') IS NULL
    CREATE TABLE [nparm] (
        [np_budgets] varchar(max) NULL DEFAULT '',
        [np_periods] numeric(20,6) NOT NULL DEFAULT 0,
        [np_perno] numeric(20,6) NOT NULL DEFAULT 0,
        [np_year] numeric(20,6) NOT NULL DEFAULT 0,
        [np_nexjrnl] numeric(20,6) NOT NULL DEFAULT 0,
        [np_nexdoc] varchar(max) NULL DEFAULT '',
        [np_dca] varchar(max) NULL DEFAULT '',
        [np_cca] varchar(max) NULL DEFAULT '',
        [np_dsa] varchar(max) NULL DEFAULT '',
        [np_csa] varchar(max) NULL DEFAULT '',
        [np_pla] varchar(max) NULL DEFAULT '',
        [np_consol] varchar(max) NULL DEFAULT '',
        [np_per1] datetime NULL,
        [np_per2] datetime NULL,
        [np_per3] datetime NULL,
        [np_per4] datetime NULL,
        [np_per5] datetime NULL,
        [np_per6] datetime NULL,
        [np_per7] datetime NULL,
        [np_per8] datetime NULL,
        [np_per9] datetime NULL,
        [np_per10] datetime NULL,
        [np_per11] datetime NULL,
        [np_per12] datetime NULL,
        [np_per13] datetime NULL,
        [np_retain] numeric(20,6) NOT NULL DEFAULT 0,
        [np_keepimg] numeric(20,6) NOT NULL DEFAULT 0,
        [np_keepimp] numeric(20,6) NOT NULL DEFAULT 0,
        [np_imgsumm] bit NOT NULL DEFAULT 0,
        [np_eoy] datetime NULL,
        [np_consa] varchar(max) NULL DEFAULT '',
        [np_per14] datetime NULL,
        [np_per15] datetime NULL,
        [np_per16] datetime NULL,
        [np_per17] datetime NULL,
        [np_per18] datetime NULL,
        [np_per19] datetime NULL,
        [np_per20] datetime NULL,
        [np_per21] datetime NULL,
        [np_per22] datetime NULL,
        [np_per23] datetime NULL,
        [np_per24] datetime NULL,
        [np_summprj] bit NOT NULL DEFAULT 0,
        [np_summjob] bit NOT NULL DEFAULT 0,
        [np_summcc] bit NOT NULL DEFAULT 0,
        [np_stgdia] varchar(max) NULL DEFAULT '',
        [np_stgdoa] varchar(max) NULL DEFAULT '',
        [np_stocka] varchar(max) NULL DEFAULT '',
        [np_bomwima] varchar(max) NULL DEFAULT '',
        [np_bomwia] varchar(max) NULL DEFAULT '',
        [np_stsusp] varchar(max) NULL DEFAULT '',
        [np_stsusb] varchar(max) NULL DEFAULT '',
        [np_sttrin] varchar(max) NULL DEFAULT '',
        [np_sttrout] varchar(max) NULL DEFAULT '',
        [np_peid] numeric(20,6) NOT NULL DEFAULT 0,
        [np_opawarn] bit NOT NULL DEFAULT 0,
        [np_lcin] varchar(max) NULL DEFAULT '',
        [np_lcout] varchar(max) NULL DEFAULT '',
        [np_lcst] varchar(max) NULL DEFAULT '',
        [np_lcsusp] varchar(max) NULL DEFAULT '',
        [np_lcsusb] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_nparm] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'nparm'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('nparm', @version, GETDATE())
END
SELECT 'Created table nparm'
