-- Creation of table [wp32tr] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'd+WbpDi6kuHW3isOcOqNmKpCjmA' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wp32tr]') IS NULL
    CREATE TABLE [wp32tr] (
        [w3_comp] varchar(max) NULL DEFAULT '',
        [w3_year] varchar(max) NULL DEFAULT '',
        [w3_week] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_month] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_period] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_type] varchar(max) NULL DEFAULT '',
        [w3_group] varchar(max) NULL DEFAULT '',
        [w3_grtax] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_stlnded] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_txcrpd] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_nttax] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_grnic] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_ssprec] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_smprec] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_spprec] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_saprec] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_nichol] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_nicded] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_netnic] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_amount] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_dtepaid] datetime NULL,
        [w3_ssppd] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_smppd] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_spppd] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_sappd] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_smpcomp] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_sppcomp] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_sapcomp] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_desc] varchar(max) NULL DEFAULT '',
        [w3_memo] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [w3_paydate] datetime NULL,
        [w3_grpname] varchar(max) NULL DEFAULT '',
        [w3_payfreq] varchar(max) NULL DEFAULT '',
        [w3_ssprecp] numeric(20,6) NOT NULL DEFAULT 0,
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [w3_smprerp] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_smpcmrp] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_smpresp] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_smpcmsp] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_ser] bit NOT NULL DEFAULT 0,
        [w3_aspppd] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_aspprec] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_asppcom] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_erni] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_eeni] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_lvearn] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_lvrate] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_lvalw] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_pglnded] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_spbppd] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_spbprec] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_spbpcom] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_offerni] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_c1ani] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_snlppd] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_snlprec] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_snlpcom] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_spbpnip] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_spbpnir] numeric(20,6) NOT NULL DEFAULT 0,
        [w3_spbpnic] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_wp32tr] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wp32tr'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wp32tr', @version, GETDATE())
END
SELECT 'Created table wp32tr'
