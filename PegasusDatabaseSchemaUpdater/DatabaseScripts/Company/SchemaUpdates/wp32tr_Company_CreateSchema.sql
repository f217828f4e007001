-- Creation of table [wp32tr] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'MR1mfb1P/MGo8tGsb86vE+ruKZc' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wp32tr]') IS NULL
    CREATE TABLE [wp32tr] (
        [id] int NOT NULL,
        [w3_comp] nvarchar(max) NULL DEFAULT '',
        [w3_year] nvarchar(max) NULL DEFAULT '',
        [w3_week] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_month] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_period] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_type] nvarchar(max) NULL DEFAULT '',
        [w3_group] nvarchar(max) NULL DEFAULT '',
        [w3_grtax] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_stlnded] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_txcrpd] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_nttax] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_grnic] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_ssprec] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_smprec] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_spprec] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_saprec] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_nichol] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_nicded] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_netnic] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_amount] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_dtepaid] datetime NULL,
        [w3_ssppd] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_smppd] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_spppd] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_sappd] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_smpcomp] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_sppcomp] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_sapcomp] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_desc] nvarchar(max) NULL DEFAULT '',
        [w3_memo] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [w3_paydate] datetime NULL,
        [w3_grpname] nvarchar(max) NULL DEFAULT '',
        [w3_payfreq] nvarchar(max) NULL DEFAULT '',
        [w3_ssprecp] decimal(18,2) NOT NULL DEFAULT 0,
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [w3_smprerp] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_smpcmrp] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_smpresp] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_smpcmsp] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_ser] bit NOT NULL DEFAULT 0,
        [w3_aspppd] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_aspprec] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_asppcom] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_erni] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_eeni] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_lvearn] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_lvrate] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_lvalw] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_pglnded] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_spbppd] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_spbprec] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_spbpcom] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_offerni] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_c1ani] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_snlppd] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_snlprec] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_snlpcom] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_spbpnip] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_spbpnir] decimal(18,2) NOT NULL DEFAULT 0,
        [w3_spbpnic] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_wp32tr] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wp32tr'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wp32tr', @version, GETDATE())
END
SELECT 'Created table wp32tr'
