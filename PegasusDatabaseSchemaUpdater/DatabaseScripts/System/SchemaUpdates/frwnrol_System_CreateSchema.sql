-- Creation of table [frwnrol] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'WIX8YLHf7qBwWgK3yDrwLYTcbos' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[frwnrol]') IS NULL
    CREATE TABLE [frwnrol] (
        [id] int NOT NULL,
        [wpr_frdt] datetime NULL,
        [wpr_qelta] decimal(18,2) NOT NULL DEFAULT 0,
        [wpr_qeltw] decimal(18,2) NOT NULL DEFAULT 0,
        [wpr_qelt2] decimal(18,2) NOT NULL DEFAULT 0,
        [wpr_qelt4] decimal(18,2) NOT NULL DEFAULT 0,
        [wpr_qeltm] decimal(18,2) NOT NULL DEFAULT 0,
        [wpr_qetra] decimal(18,2) NOT NULL DEFAULT 0,
        [wpr_qetrw] decimal(18,2) NOT NULL DEFAULT 0,
        [wpr_qetr2] decimal(18,2) NOT NULL DEFAULT 0,
        [wpr_qetr4] decimal(18,2) NOT NULL DEFAULT 0,
        [wpr_qetrm] decimal(18,2) NOT NULL DEFAULT 0,
        [wpr_qeuta] decimal(18,2) NOT NULL DEFAULT 0,
        [wpr_qeutw] decimal(18,2) NOT NULL DEFAULT 0,
        [wpr_qeut2] decimal(18,2) NOT NULL DEFAULT 0,
        [wpr_qeut4] decimal(18,2) NOT NULL DEFAULT 0,
        [wpr_qeutm] decimal(18,2) NOT NULL DEFAULT 0,
        [wpr_lage] decimal(18,2) NOT NULL DEFAULT 0,
        [wpr_qage] decimal(18,2) NOT NULL DEFAULT 0,
        [wpr_uage] decimal(18,2) NOT NULL DEFAULT 0,
        [wpr_reglm] decimal(18,2) NOT NULL DEFAULT 0,
        [wpr_ppplm] decimal(18,2) NOT NULL DEFAULT 0,
        [wpr_infolm] decimal(18,2) NOT NULL DEFAULT 0,
        [wpr_aelm] decimal(18,2) NOT NULL DEFAULT 0,
        [wpr_optolm] decimal(18,2) NOT NULL DEFAULT 0,
        [wpr_optrlm] decimal(18,2) NOT NULL DEFAULT 0,
        [wpr_cycpr] decimal(18,2) NOT NULL DEFAULT 0,
        [wpr_tranpe] datetime NULL,
        [wpr_totmc] decimal(18,2) NOT NULL DEFAULT 0,
        [wpr_ermc] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_frwnrol] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'frwnrol'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('frwnrol', @version, GETDATE())
END
SELECT 'Created table frwnrol'
