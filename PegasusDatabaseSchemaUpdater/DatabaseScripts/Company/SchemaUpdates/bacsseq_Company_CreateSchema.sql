-- Creation of table [bacsseq] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'thVvWmlyKuCQXGEKPfHby49VwZU' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[bacsseq]') IS NULL
    CREATE TABLE [bacsseq] (
        [id] int NOT NULL,
        [bcs_bnkcde] nvarchar(max) NULL DEFAULT '',
        [bcs_seqno] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_bacsseq] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'bacsseq'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('bacsseq', @version, GETDATE())
END
SELECT 'Created table bacsseq'
