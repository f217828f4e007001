-- Creation of table [csplit] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '4/wTveSUZhzc5b/NZ/SKOoG/Luo' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[csplit]') IS NULL
    CREATE TABLE [csplit] (
        [cz_cnref] varchar(max) NULL DEFAULT '',
        [cz_cubref] varchar(max) NULL DEFAULT '',
        [cz_split] numeric(20,6) NOT NULL DEFAULT 0,
        [cz_cwref] varchar(max) NULL DEFAULT '',
        [cz_qty] numeric(20,6) NOT NULL DEFAULT 0,
        [cz_qtyiss] numeric(20,6) NOT NULL DEFAULT 0,
        [cz_qtyret] numeric(20,6) NOT NULL DEFAULT 0,
        [cz_date] datetime NULL,
        [cz_return] bit NOT NULL DEFAULT 0,
        [cz_loc] varchar(max) NULL DEFAULT '',
        [cz_crref] varchar(max) NULL DEFAULT '',
        [cz_crline] numeric(20,6) NOT NULL DEFAULT 0,
        [cz_discard] numeric(20,6) NOT NULL DEFAULT 0,
        [cz_retdsrd] numeric(20,6) NOT NULL DEFAULT 0,
        [cz_takedte] datetime NULL,
        [cz_takeqty] numeric(20,6) NOT NULL DEFAULT 0,
        [cz_takeadj] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_csplit] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'csplit'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('csplit', @version, GETDATE())
END
SELECT 'Created table csplit'
