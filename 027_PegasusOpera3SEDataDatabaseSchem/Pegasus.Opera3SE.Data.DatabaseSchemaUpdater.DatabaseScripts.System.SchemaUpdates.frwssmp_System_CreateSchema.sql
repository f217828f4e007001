-- Creation of table [frwssmp] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'lBaHkI3fDl/jfR+1kcnHdUkDRCA' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[frwssmp]') IS NULL
    CREATE TABLE [frwssmp] (
        [wm_number] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_waitdys] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_piwdys] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_piwlink] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_maxspwk] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_warnssp] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_maxpiw] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_ssprecp] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_qd1fr] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_qd2fr] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_qd3fr] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_qd4fr] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_qd5fr] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_qd6fr] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_qd7fr] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_highper] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_lowamt] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_highwks] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_lowwks] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_regrper] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_regcper] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_serrper] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_sercper] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_mppwks] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_mpstwks] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_medwks] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_qualwks] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_contwks] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_pendwks] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_pillwks] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_ntfydys] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_rpsmp] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_rpssp] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_minval] bit NOT NULL DEFAULT 0,
        [wm_mppst] bit NOT NULL DEFAULT 0,
        [wm_spphigh] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_spplow] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_sppwks] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_sppldys] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_sppndys] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_saphigh] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_saplow] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_sapwks] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_apstwks] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_asphigh] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_asplow] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_aspwks] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_aspswks] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_aspmwks] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_aspndys] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_spbhigh] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_spblow] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_ppldyni] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_ppndwks] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_closswk] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_snlphi] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_snlplo] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_spbpnih] numeric(20,6) NOT NULL DEFAULT 0,
        [wm_spbpnil] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_frwssmp] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'frwssmp'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('frwssmp', @version, GETDATE())
END
SELECT 'Created table frwssmp'
