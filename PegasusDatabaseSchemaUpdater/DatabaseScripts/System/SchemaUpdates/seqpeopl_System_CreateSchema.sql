-- Creation of table [seqpeopl] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'y49VGlFKeLeae9QmqAFiY1U2SgE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[seqpeopl]') IS NULL
    CREATE TABLE [seqpeopl] (
        [id] int NOT NULL,
        [pe_ref] nvarchar(max) NULL DEFAULT '',
        [pe_title] nvarchar(max) NULL DEFAULT '',
        [pe_surnam] nvarchar(max) NULL DEFAULT '',
        [pe_fstnam] nvarchar(max) NULL DEFAULT '',
        [pe_addr1] nvarchar(max) NULL DEFAULT '',
        [pe_addr2] nvarchar(max) NULL DEFAULT '',
        [pe_addr3] nvarchar(max) NULL DEFAULT '',
        [pe_addr4] nvarchar(max) NULL DEFAULT '',
        [pe_pstcde] nvarchar(max) NULL DEFAULT '',
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [pe_phone] nvarchar(max) NULL DEFAULT '',
        [pe_fax] nvarchar(max) NULL DEFAULT '',
        [pe_mobile] nvarchar(max) NULL DEFAULT '',
        [pe_email] nvarchar(max) NULL DEFAULT '',
        [pe_emp] bit NOT NULL DEFAULT 0,
        [pe_subc] bit NOT NULL DEFAULT 0,
        [pe_projl] bit NOT NULL DEFAULT 0,
        [sysid] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_seqpeopl] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'seqpeopl'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('seqpeopl', @version, GETDATE())
END
SELECT 'Created table seqpeopl'
