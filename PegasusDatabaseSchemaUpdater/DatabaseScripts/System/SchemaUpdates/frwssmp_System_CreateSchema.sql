-- Creation of table [frwssmp] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'lBaHkI3fDl/jfR+1kcnHdUkDRCA' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[frwssmp]') IS NULL
    CREATE TABLE [frwssmp] (
        [id] int NOT NULL,
        [wm_number] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_waitdys] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_piwdys] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_piwlink] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_maxspwk] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_warnssp] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_maxpiw] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_ssprecp] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_qd1fr] decimal(8,3) NOT NULL DEFAULT 0,
        [wm_qd2fr] decimal(8,3) NOT NULL DEFAULT 0,
        [wm_qd3fr] decimal(8,3) NOT NULL DEFAULT 0,
        [wm_qd4fr] decimal(8,3) NOT NULL DEFAULT 0,
        [wm_qd5fr] decimal(8,3) NOT NULL DEFAULT 0,
        [wm_qd6fr] decimal(8,3) NOT NULL DEFAULT 0,
        [wm_qd7fr] decimal(8,3) NOT NULL DEFAULT 0,
        [wm_highper] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_lowamt] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_highwks] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_lowwks] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_regrper] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_regcper] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_serrper] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_sercper] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_mppwks] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_mpstwks] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_medwks] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_qualwks] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_contwks] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_pendwks] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_pillwks] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_ntfydys] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_rpsmp] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_rpssp] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_minval] bit NOT NULL DEFAULT 0,
        [wm_mppst] bit NOT NULL DEFAULT 0,
        [wm_spphigh] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_spplow] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_sppwks] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_sppldys] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_sppndys] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_saphigh] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_saplow] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_sapwks] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_apstwks] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_asphigh] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_asplow] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_aspwks] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_aspswks] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_aspmwks] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_aspndys] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_spbhigh] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_spblow] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_ppldyni] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_ppndwks] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_closswk] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_snlphi] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_snlplo] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_spbpnih] decimal(18,2) NOT NULL DEFAULT 0,
        [wm_spbpnil] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_frwssmp] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'frwssmp'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('frwssmp', @version, GETDATE())
END
SELECT 'Created table frwssmp'
