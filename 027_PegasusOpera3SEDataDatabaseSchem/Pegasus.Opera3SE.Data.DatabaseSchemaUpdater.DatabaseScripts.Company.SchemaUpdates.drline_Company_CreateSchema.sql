-- Creation of table [drline] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'ep7K5ARa0kcUoGKgLXBkuutgNvo' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[drline]') IS NULL
    CREATE TABLE [drline] (
        [dl_dhref] varchar(max) NULL DEFAULT '',
        [dl_lineno] numeric(20,6) NOT NULL DEFAULT 0,
        [dl_onorder] numeric(20,6) NOT NULL DEFAULT 0,
        [dl_account] varchar(max) NULL DEFAULT '',
        [dl_supname] varchar(max) NULL DEFAULT '',
        [dl_supref] varchar(max) NULL DEFAULT '',
        [dl_cnref] varchar(max) NULL DEFAULT '',
        [dl_desc] varchar(max) NULL DEFAULT '',
        [dl_extend] varchar(max) NULL DEFAULT '',
        [dl_reqqty] numeric(20,6) NOT NULL DEFAULT 0,
        [dl_price] numeric(20,6) NOT NULL DEFAULT 0,
        [dl_value] numeric(20,6) NOT NULL DEFAULT 0,
        [dl_discp] numeric(20,6) NOT NULL DEFAULT 0,
        [dl_discv] numeric(20,6) NOT NULL DEFAULT 0,
        [dl_minqty] numeric(20,6) NOT NULL DEFAULT 0,
        [dl_reqqua] varchar(max) NULL DEFAULT '',
        [dl_reqdate] datetime NULL,
        [dl_quoted] bit NOT NULL DEFAULT 0,
        [dl_quodate] datetime NULL,
        [dl_jcstdoc] varchar(max) NULL DEFAULT '',
        [dl_jphase] varchar(max) NULL DEFAULT '',
        [dl_jccode] varchar(max) NULL DEFAULT '',
        [dl_jline] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [sq_memo] varchar(max) NULL DEFAULT '',
        [dl_suppcde] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_drline] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'drline'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('drline', @version, GETDATE())
END
SELECT 'Created table drline'
