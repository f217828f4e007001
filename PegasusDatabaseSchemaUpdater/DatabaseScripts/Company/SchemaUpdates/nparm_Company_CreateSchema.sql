-- Creation of table [nparm] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'sRgMNtW0pfjy+EE4untKs/Nyg0E' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[nparm]') IS NULL
    CREATE TABLE [nparm] (
        [id] int NOT NULL,
        [np_budgets] nvarchar(max) NULL DEFAULT '',
        [np_periods] decimal(18,2) NOT NULL DEFAULT 0,
        [np_perno] decimal(18,2) NOT NULL DEFAULT 0,
        [np_year] decimal(18,2) NOT NULL DEFAULT 0,
        [np_nexjrnl] decimal(18,2) NOT NULL DEFAULT 0,
        [np_nexdoc] nvarchar(max) NULL DEFAULT '',
        [np_dca] nvarchar(max) NULL DEFAULT '',
        [np_cca] nvarchar(max) NULL DEFAULT '',
        [np_dsa] nvarchar(max) NULL DEFAULT '',
        [np_csa] nvarchar(max) NULL DEFAULT '',
        [np_pla] nvarchar(max) NULL DEFAULT '',
        [np_consol] nvarchar(max) NULL DEFAULT '',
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
        [np_retain] decimal(18,2) NOT NULL DEFAULT 0,
        [np_keepimg] decimal(18,2) NOT NULL DEFAULT 0,
        [np_keepimp] decimal(18,2) NOT NULL DEFAULT 0,
        [np_imgsumm] bit NOT NULL DEFAULT 0,
        [np_eoy] datetime NULL,
        [np_consa] nvarchar(max) NULL DEFAULT '',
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
        [np_stgdia] nvarchar(max) NULL DEFAULT '',
        [np_stgdoa] nvarchar(max) NULL DEFAULT '',
        [np_stocka] nvarchar(max) NULL DEFAULT '',
        [np_bomwima] nvarchar(max) NULL DEFAULT '',
        [np_bomwia] nvarchar(max) NULL DEFAULT '',
        [np_stsusp] nvarchar(max) NULL DEFAULT '',
        [np_stsusb] nvarchar(max) NULL DEFAULT '',
        [np_sttrin] nvarchar(max) NULL DEFAULT '',
        [np_sttrout] nvarchar(max) NULL DEFAULT '',
        [np_peid] decimal(18,2) NOT NULL DEFAULT 0,
        [np_opawarn] bit NOT NULL DEFAULT 0,
        [np_lcin] nvarchar(max) NULL DEFAULT '',
        [np_lcout] nvarchar(max) NULL DEFAULT '',
        [np_lcst] nvarchar(max) NULL DEFAULT '',
        [np_lcsusp] nvarchar(max) NULL DEFAULT '',
        [np_lcsusb] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_nparm] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'nparm'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('nparm', @version, GETDATE())
END
SELECT 'Created table nparm'
