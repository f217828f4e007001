-- Creation of table [frwnrol] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'WIX8YLHf7qBwWgK3yDrwLYTcbos' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[frwnrol]') IS NULL
    CREATE TABLE [frwnrol] (
        [wpr_frdt] datetime NULL,
        [wpr_qelta] numeric(20,6) NOT NULL DEFAULT 0,
        [wpr_qeltw] numeric(20,6) NOT NULL DEFAULT 0,
        [wpr_qelt2] numeric(20,6) NOT NULL DEFAULT 0,
        [wpr_qelt4] numeric(20,6) NOT NULL DEFAULT 0,
        [wpr_qeltm] numeric(20,6) NOT NULL DEFAULT 0,
        [wpr_qetra] numeric(20,6) NOT NULL DEFAULT 0,
        [wpr_qetrw] numeric(20,6) NOT NULL DEFAULT 0,
        [wpr_qetr2] numeric(20,6) NOT NULL DEFAULT 0,
        [wpr_qetr4] numeric(20,6) NOT NULL DEFAULT 0,
        [wpr_qetrm] numeric(20,6) NOT NULL DEFAULT 0,
        [wpr_qeuta] numeric(20,6) NOT NULL DEFAULT 0,
        [wpr_qeutw] numeric(20,6) NOT NULL DEFAULT 0,
        [wpr_qeut2] numeric(20,6) NOT NULL DEFAULT 0,
        [wpr_qeut4] numeric(20,6) NOT NULL DEFAULT 0,
        [wpr_qeutm] numeric(20,6) NOT NULL DEFAULT 0,
        [wpr_lage] numeric(20,6) NOT NULL DEFAULT 0,
        [wpr_qage] numeric(20,6) NOT NULL DEFAULT 0,
        [wpr_uage] numeric(20,6) NOT NULL DEFAULT 0,
        [wpr_reglm] numeric(20,6) NOT NULL DEFAULT 0,
        [wpr_ppplm] numeric(20,6) NOT NULL DEFAULT 0,
        [wpr_infolm] numeric(20,6) NOT NULL DEFAULT 0,
        [wpr_aelm] numeric(20,6) NOT NULL DEFAULT 0,
        [wpr_optolm] numeric(20,6) NOT NULL DEFAULT 0,
        [wpr_optrlm] numeric(20,6) NOT NULL DEFAULT 0,
        [wpr_cycpr] numeric(20,6) NOT NULL DEFAULT 0,
        [wpr_tranpe] datetime NULL,
        [wpr_totmc] numeric(20,6) NOT NULL DEFAULT 0,
        [wpr_ermc] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_frwnrol] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'frwnrol'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('frwnrol', @version, GETDATE())
END
SELECT 'Created table frwnrol'
