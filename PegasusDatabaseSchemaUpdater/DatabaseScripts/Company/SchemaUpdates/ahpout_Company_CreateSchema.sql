-- Creation of table [ahpout] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'O9iO/RHtpkPSEYSsgy5+KpC5Fs4' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ahpout]') IS NULL
    CREATE TABLE [ahpout] (
        [id] int NOT NULL,
        [ao_acnt] nvarchar(max) NULL DEFAULT '',
        [ao_cntr] nvarchar(max) NULL DEFAULT '',
        [ao_cbtype] nvarchar(max) NULL DEFAULT '',
        [ao_entry] nvarchar(max) NULL DEFAULT '',
        [ao_status] nvarchar(max) NULL DEFAULT '',
        [ao_stattxt] nvarchar(max) NULL DEFAULT '',
        [ao_stdate] datetime NULL,
        [ao_sttime] nvarchar(max) NULL DEFAULT '',
        [ao_reason] nvarchar(max) NULL DEFAULT '',
        [ao_actpay] datetime NULL,
        [ao_fcval] decimal(18,2) NOT NULL DEFAULT 0,
        [ao_fcurr] nvarchar(max) NULL DEFAULT '',
        [ao_fcdec] decimal(18,2) NOT NULL DEFAULT 0,
        [ao_home] decimal(18,2) NOT NULL DEFAULT 0,
        [ao_totdeb] decimal(18,2) NOT NULL DEFAULT 0,
        [ao_lock] bit NOT NULL DEFAULT 0,
        [ao_payid] decimal(18,2) NOT NULL DEFAULT 0,
        [ao_batchid] decimal(18,2) NOT NULL DEFAULT 0,
        [ao_ecbtype] nvarchar(max) NULL DEFAULT '',
        [ao_raised] datetime NULL,
        [ao_errno] nvarchar(max) NULL DEFAULT '',
        [ao_refer] nvarchar(max) NULL DEFAULT '',
        [ao_inputby] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_ahpout] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ahpout'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ahpout', @version, GETDATE())
END
SELECT 'Created table ahpout'
