-- Creation of table [ahpout] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'KtBUzOzJogs1z21j0Det7Y6boy4' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ahpout]') IS NULL
    CREATE TABLE [ahpout] (
        [ao_acnt] varchar(max) NULL DEFAULT '',
        [ao_cntr] varchar(max) NULL DEFAULT '',
        [ao_cbtype] varchar(max) NULL DEFAULT '',
        [ao_entry] varchar(max) NULL DEFAULT '',
        [ao_status] varchar(max) NULL DEFAULT '',
        [ao_stattxt] varchar(max) NULL DEFAULT '',
        [ao_stdate] datetime NULL,
        [ao_sttime] varchar(max) NULL DEFAULT '',
        [ao_reason] varchar(max) NULL DEFAULT '',
        [ao_actpay] datetime NULL,
        [ao_fcval] numeric(20,6) NOT NULL DEFAULT 0,
        [ao_fcurr] varchar(max) NULL DEFAULT '',
        [ao_fcdec] numeric(20,6) NOT NULL DEFAULT 0,
        [ao_home] numeric(20,6) NOT NULL DEFAULT 0,
        [ao_totdeb] numeric(20,6) NOT NULL DEFAULT 0,
        [ao_lock] bit NOT NULL DEFAULT 0,
        [ao_payid] numeric(20,6) NOT NULL DEFAULT 0,
        [ao_batchid] numeric(20,6) NOT NULL DEFAULT 0,
        [ao_ecbtype] varchar(max) NULL DEFAULT '',
        [ao_raised] datetime NULL,
        [ao_errno] varchar(max) NULL DEFAULT '',
        [ao_refer] varchar(max) NULL DEFAULT '',
        [ao_inputby] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_ahpout] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ahpout'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ahpout', @version, GETDATE())
END
SELECT 'Created table ahpout'
