using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.ComponentModel.Composition;



using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    #region SqlServerSystemDatabaseHealthChecker

    internal partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
    {
        #region Table Methods

        private void ValidateTable_frwssmp()
        {
            // This name is used for the existence check, the field list and every log message. The
            // SQL strings and the timing keys spell the same table name separately, so all of them
            // must change together.
            string fileNameToCheck = "frwssmp";
            string fileDescription = "Stat payment setting";

            // ###########################################################
            // 1)   INITIAL DATA STRUCTURE CHECKS
            //      - FILE STRUCTURE
            //          * FIELD NAMES
            //          * FIELD COUNTS
            //          * TEXT FILE ERRORS
            // 
            //  THE AIM IS TO HAVE A FILE READY FOR THE HEALTH CHECK DATA CHECKS
            // ###########################################################

            // 1.1 - Check Table Exists
            HealthCheckerFeedback.LogPhaseStart("Table " + fileNameToCheck, fileNameToCheck, fileDescription);
            // A missing table is not treated as a problem. The phase is closed and the method
            // returns, so none of the rules run for this table. LogPhaseEnd is still called on
            // this path so that it pairs with the LogPhaseStart above.
            if (!Database.DoesTableExist(fileNameToCheck))
            {
                HealthCheckerFeedback.LogPhaseEnd();
                return;
            }

            // 1.2 - Check the Field Names as Expected
            string[] listFields = Database.GetAllFieldNames(fileNameToCheck, string.Empty);
            // errorFields holds the Rule0 columns that actually exist in this table. Each row
            // reads every one of them once, to find values the provider cannot convert. A column
            // named below but absent from the table is not added, so a missing column is never
            // reported by this method.
            List<string> errorFields = new List<string>();

            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                // DoCheckRule(Rule0) is evaluated again for each column, but it is always the same
                // rule, so either every existing column listed here is probed or none is. id is in
                // the list too, so an unreadable id is logged here and then skipped by the Rule6
                // id check in the same row.
                if (listFields.Contains("id") == true) errorFields.Add("id");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_number") == true) errorFields.Add("wm_number");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_waitdys") == true) errorFields.Add("wm_waitdys");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_piwdys") == true) errorFields.Add("wm_piwdys");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_piwlink") == true) errorFields.Add("wm_piwlink");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_maxspwk") == true) errorFields.Add("wm_maxspwk");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_warnssp") == true) errorFields.Add("wm_warnssp");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_maxpiw") == true) errorFields.Add("wm_maxpiw");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_ssprecp") == true) errorFields.Add("wm_ssprecp");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_qd1fr") == true) errorFields.Add("wm_qd1fr");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_qd2fr") == true) errorFields.Add("wm_qd2fr");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_qd3fr") == true) errorFields.Add("wm_qd3fr");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_qd4fr") == true) errorFields.Add("wm_qd4fr");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_qd5fr") == true) errorFields.Add("wm_qd5fr");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_qd6fr") == true) errorFields.Add("wm_qd6fr");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_qd7fr") == true) errorFields.Add("wm_qd7fr");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_highper") == true) errorFields.Add("wm_highper");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_lowamt") == true) errorFields.Add("wm_lowamt");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_highwks") == true) errorFields.Add("wm_highwks");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_lowwks") == true) errorFields.Add("wm_lowwks");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_regrper") == true) errorFields.Add("wm_regrper");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_regcper") == true) errorFields.Add("wm_regcper");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_serrper") == true) errorFields.Add("wm_serrper");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_sercper") == true) errorFields.Add("wm_sercper");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_mppwks") == true) errorFields.Add("wm_mppwks");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_mpstwks") == true) errorFields.Add("wm_mpstwks");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_medwks") == true) errorFields.Add("wm_medwks");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_qualwks") == true) errorFields.Add("wm_qualwks");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_contwks") == true) errorFields.Add("wm_contwks");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_pendwks") == true) errorFields.Add("wm_pendwks");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_pillwks") == true) errorFields.Add("wm_pillwks");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_ntfydys") == true) errorFields.Add("wm_ntfydys");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_rpsmp") == true) errorFields.Add("wm_rpsmp");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_rpssp") == true) errorFields.Add("wm_rpssp");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_spphigh") == true) errorFields.Add("wm_spphigh");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_spplow") == true) errorFields.Add("wm_spplow");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_sppwks") == true) errorFields.Add("wm_sppwks");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_sppldys") == true) errorFields.Add("wm_sppldys");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_sppndys") == true) errorFields.Add("wm_sppndys");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_saphigh") == true) errorFields.Add("wm_saphigh");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_saplow") == true) errorFields.Add("wm_saplow");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_sapwks") == true) errorFields.Add("wm_sapwks");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_apstwks") == true) errorFields.Add("wm_apstwks");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_asphigh") == true) errorFields.Add("wm_asphigh");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_asplow") == true) errorFields.Add("wm_asplow");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_aspwks") == true) errorFields.Add("wm_aspwks");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_aspswks") == true) errorFields.Add("wm_aspswks");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_aspmwks") == true) errorFields.Add("wm_aspmwks");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_aspndys") == true) errorFields.Add("wm_aspndys");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_spbhigh") == true) errorFields.Add("wm_spbhigh");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_spblow") == true) errorFields.Add("wm_spblow");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_ppldyni") == true) errorFields.Add("wm_ppldyni");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_ppndwks") == true) errorFields.Add("wm_ppndwks");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_closswk") == true) errorFields.Add("wm_closswk");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_snlphi") == true) errorFields.Add("wm_snlphi");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_snlplo") == true) errorFields.Add("wm_snlplo");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_spbpnih") == true) errorFields.Add("wm_spbpnih");
            }
            // RULE 0
            if (DoCheckRule(HealthCheckerRuleTypes.Rule0))
            {
                if (listFields.Contains("wm_spbpnil") == true) errorFields.Add("wm_spbpnil");
            }

            // dateFields pairs each date column's ordinal with its name. The only candidates are
            // datecreated and datemodified, and each is added only when Rule1 is on and the column
            // exists.
            List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int,string>>();

            if (DoCheckRule(HealthCheckerRuleTypes.Rule1))
            {
                // GetArrayIndex gives this column's position in listFields, and that position is
                // later used as a column ordinal on the SELECT * reader. Every Key in dateFields
                // and checkValueFields therefore assumes that SELECT * returns the columns in the
                // same order GetAllFieldNames listed them. If the orders ever differ, IsDBNull,
                // GetDateTime and the range checks read a different column while the log message
                // still names this one.
                if (listFields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(listFields.GetArrayIndex("datecreated"), "datecreated"));
            }
            if (DoCheckRule(HealthCheckerRuleTypes.Rule1))
            {
                if (listFields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(listFields.GetArrayIndex("datemodified"), "datemodified"));
            }

            // checkValueFields is built without any rule test; each column's rule is applied per
            // row inside the switch. The order of entries here is the order in which the checks
            // run and log for each row.
            List<KeyValuePair<int, string>> checkValueFields = new List<KeyValuePair<int, string>>();

            // id, datecreated, datemodified and state are here for the Rule6 empty-value checks.
            // Every other entry is a wm_ column checked only by the range rules.
            if (listFields.Contains("id")) checkValueFields.Add(new KeyValuePair<int, string>(listFields.GetArrayIndex("id"), "id"));
            if (listFields.Contains("datecreated")) checkValueFields.Add(new KeyValuePair<int, string>(listFields.GetArrayIndex("datecreated"), "datecreated"));
            if (listFields.Contains("datemodified")) checkValueFields.Add(new KeyValuePair<int, string>(listFields.GetArrayIndex("datemodified"), "datemodified"));
            if (listFields.Contains("state")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("state"), "state"));
            if (listFields.Contains("wm_number")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_number"), "wm_number"));
            if (listFields.Contains("wm_waitdys")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_waitdys"), "wm_waitdys"));
            if (listFields.Contains("wm_piwdys")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_piwdys"), "wm_piwdys"));
            if (listFields.Contains("wm_piwlink")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_piwlink"), "wm_piwlink"));
            if (listFields.Contains("wm_maxspwk")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_maxspwk"), "wm_maxspwk"));
            if (listFields.Contains("wm_warnssp")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_warnssp"), "wm_warnssp"));
            if (listFields.Contains("wm_maxpiw")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_maxpiw"), "wm_maxpiw"));
            if (listFields.Contains("wm_ssprecp")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_ssprecp"), "wm_ssprecp"));
            if (listFields.Contains("wm_qd1fr")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_qd1fr"), "wm_qd1fr"));
            if (listFields.Contains("wm_qd2fr")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_qd2fr"), "wm_qd2fr"));
            if (listFields.Contains("wm_qd3fr")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_qd3fr"), "wm_qd3fr"));
            if (listFields.Contains("wm_qd4fr")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_qd4fr"), "wm_qd4fr"));
            if (listFields.Contains("wm_qd5fr")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_qd5fr"), "wm_qd5fr"));
            if (listFields.Contains("wm_qd6fr")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_qd6fr"), "wm_qd6fr"));
            if (listFields.Contains("wm_qd7fr")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_qd7fr"), "wm_qd7fr"));
            if (listFields.Contains("wm_highper")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_highper"), "wm_highper"));
            if (listFields.Contains("wm_lowamt")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_lowamt"), "wm_lowamt"));
            if (listFields.Contains("wm_highwks")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_highwks"), "wm_highwks"));
            if (listFields.Contains("wm_lowwks")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_lowwks"), "wm_lowwks"));
            if (listFields.Contains("wm_regrper")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_regrper"), "wm_regrper"));
            if (listFields.Contains("wm_regcper")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_regcper"), "wm_regcper"));
            if (listFields.Contains("wm_serrper")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_serrper"), "wm_serrper"));
            if (listFields.Contains("wm_sercper")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_sercper"), "wm_sercper"));
            if (listFields.Contains("wm_mppwks")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_mppwks"), "wm_mppwks"));
            if (listFields.Contains("wm_mpstwks")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_mpstwks"), "wm_mpstwks"));
            if (listFields.Contains("wm_medwks")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_medwks"), "wm_medwks"));
            if (listFields.Contains("wm_qualwks")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_qualwks"), "wm_qualwks"));
            if (listFields.Contains("wm_contwks")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_contwks"), "wm_contwks"));
            if (listFields.Contains("wm_pendwks")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_pendwks"), "wm_pendwks"));
            if (listFields.Contains("wm_pillwks")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_pillwks"), "wm_pillwks"));
            if (listFields.Contains("wm_ntfydys")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_ntfydys"), "wm_ntfydys"));
            if (listFields.Contains("wm_rpsmp")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_rpsmp"), "wm_rpsmp"));
            if (listFields.Contains("wm_rpssp")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_rpssp"), "wm_rpssp"));
            if (listFields.Contains("wm_spphigh")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_spphigh"), "wm_spphigh"));
            if (listFields.Contains("wm_spplow")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_spplow"), "wm_spplow"));
            if (listFields.Contains("wm_sppwks")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_sppwks"), "wm_sppwks"));
            if (listFields.Contains("wm_sppldys")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_sppldys"), "wm_sppldys"));
            if (listFields.Contains("wm_sppndys")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_sppndys"), "wm_sppndys"));
            if (listFields.Contains("wm_saphigh")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_saphigh"), "wm_saphigh"));
            if (listFields.Contains("wm_saplow")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_saplow"), "wm_saplow"));
            if (listFields.Contains("wm_sapwks")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_sapwks"), "wm_sapwks"));
            if (listFields.Contains("wm_apstwks")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_apstwks"), "wm_apstwks"));
            if (listFields.Contains("wm_asphigh")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_asphigh"), "wm_asphigh"));
            if (listFields.Contains("wm_asplow")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_asplow"), "wm_asplow"));
            if (listFields.Contains("wm_aspwks")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_aspwks"), "wm_aspwks"));
            if (listFields.Contains("wm_aspswks")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_aspswks"), "wm_aspswks"));
            if (listFields.Contains("wm_aspmwks")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_aspmwks"), "wm_aspmwks"));
            if (listFields.Contains("wm_aspndys")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_aspndys"), "wm_aspndys"));
            if (listFields.Contains("wm_spbhigh")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_spbhigh"), "wm_spbhigh"));
            if (listFields.Contains("wm_spblow")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_spblow"), "wm_spblow"));
            if (listFields.Contains("wm_ppldyni")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_ppldyni"), "wm_ppldyni"));
            if (listFields.Contains("wm_ppndwks")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_ppndwks"), "wm_ppndwks"));
            if (listFields.Contains("wm_closswk")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_closswk"), "wm_closswk"));
            if (listFields.Contains("wm_snlphi")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_snlphi"), "wm_snlphi"));
            if (listFields.Contains("wm_snlplo")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_snlplo"), "wm_snlplo"));
            if (listFields.Contains("wm_spbpnih")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_spbpnih"), "wm_spbpnih"));
            if (listFields.Contains("wm_spbpnil")) checkValueFields.Add(new KeyValuePair<int,string>(listFields.GetArrayIndex("wm_spbpnil"), "wm_spbpnil"));

            // 3.2 - Check all the fields in the file and highlight unexpected fields
            if (errorFields.Count > 0 || dateFields.Count > 0 || checkValueFields.Count > 0)
            {
                // ###########################################################
                // 3)   LOOP THROUGH EACH RECORD IN THE FILE
                //      - DATA STRUCTURE CHECKS
                //      - BUSINESS RULE CHECKS
                // ###########################################################

                HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                HealthCheckerFeedback.LogStartTime("DHC.Table.frwssmp,Summary,Invalid values");

                // One SELECT * pass reads every column of every row, and the ordinals stored in
                // dateFields and checkValueFields refer to positions in this result. The table
                // name is a literal here, so renaming the table means changing this string as well
                // as fileNameToCheck, the duplicate query and the timing keys.
                SqlDataReader drV = Database.GetDataReader(string.Format("SELECT * FROM [frwssmp]"), fileNameToCheck, string.Empty);
                // When no reader is returned, the row checks are skipped without any message. The
                // end time below is still logged, so the start and end entries stay paired.
                if (drV != null)
                {
                    // i counts column probes, not rows: it rises once for every entry in
                    // errorFields on every row, and a batch message is logged each time it reaches
                    // 100000. With all 58 Rule0 columns present, that is one message about every
                    // 1724 rows. The first one fires on the eighth probe of row 1725, because 58 ×
                    // 1724 = 99992. checkCounter is pre-incremented, so the first message says
                    // batch 1.
                    int i = 0, checkCounter = 0;
                    // isFirstRecord is shared by every row and every check in the reader loop. It
                    // is true until the first issue is logged by the Rule0 read, Rule6 or range
                    // checks, and then stays false for the rest of the table. The date checks
                    // always pass true and never clear it. The duplicate check below uses its own
                    // counter instead.
                    bool isFirstRecord = true;
                    string tempValue = string.Empty;

                    // Cancellation is tested before each Read, so a cancel takes effect at the
                    // next row boundary. The current row's checks all finish, and because
                    // ProcessCancelled is tested first, no further row is fetched once the flag is
                    // set.
                    while (!HealthCheckerFeedback.Result.ProcessCancelled && drV.Read())
                    {
                        // 3.6.1 - Check fields for values out of range
                        List<string> erroredFields = new List<string>();

                        // Every Rule0 column is read as its .NET value once per row, only to see
                        // whether the provider can convert it. tempValue is overwritten each time;
                        // what matters is whether the read throws.
                        foreach (string columnName in errorFields)
                        {
                            try
                            {
                                // The value is read by column name here, while the checks below
                                // read by ordinal. A name lookup does not depend on the listFields
                                // order.
                                tempValue = drV[columnName].ToString();
                            }
                            catch (System.InvalidOperationException ex)
                            {
                                // The decimal-overflow case is recognised by the start of the
                                // exception message, not by the exception type. Only a message
                                // that begins with exactly this text gets the "too large for the
                                // field" wording. Any other InvalidOperationException, including
                                // the same failure reported with different wording, gets the
                                // generic text with the raw message appended. Both branches still
                                // mark the column as errored.
                                if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, "Cannot read value from '" + fileNameToCheck + "." + columnName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFirstRecord);
                                else
                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, "Cannot read value from '" + fileNameToCheck + "." + columnName + "'. Reason: " + ex.Message + ".", "id", "Id", isFirstRecord);

                                // Only an InvalidOperationException puts the column into
                                // erroredFields, and erroredFields is the only thing the value
                                // checks below consult. A column the provider cannot convert is
                                // therefore skipped by the Rule6 and range checks, but for this
                                // row only. The next row starts with an empty list and tries the
                                // column again.
                                erroredFields.Add(columnName);
                                isFirstRecord = false;
                            }
                            catch (Exception ex)
                            {
                                // Any other read failure is logged but not added to erroredFields.
                                // The same column still goes through its Rule6 or range check
                                // further down in this row, and those calls read the value again
                                // by ordinal.
                                HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, "Cannot read value from '" + fileNameToCheck + "." + columnName + "'. Reason: " + ex.Message + ".", "id", "Id", isFirstRecord);
                                isFirstRecord = false;
                            }

                            // When Rule0 is off, errorFields is empty, i never changes and no
                            // batch message appears, however many rows the table has.
                            if (++i == 100000)
                            {
                                HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", ++checkCounter));
                                i = 0;
                            }
                        }

                        // 3.6.2 - Check for invalid dates
                        foreach (KeyValuePair<int, string> dateField in dateFields)
                        {
                            // The date checks do not consult erroredFields. datecreated and
                            // datemodified are never put in errorFields anyway, so nothing
                            // excludes them here.
                            if (!drV.IsDBNull(dateField.Key)) // Don't perform on nulls, as ANSI_NULL_DATETIME will show 1st Jan 1753
                            {
                                // Only years before 1899 are looked at. A year from 1753 to 1898
                                // is logged as a suspect-date warning, and a year before 1753 as
                                // an invalid-date error. Example: 1850 gives a warning, 1700 gives
                                // an error, and 1899 or later gives nothing. A SQL Server datetime
                                // column cannot hold a year before 1753, so the error branch is
                                // reached only for a column type with a wider range.
                                if (drV.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    DateTime dateValue = drV.GetDateTime(dateField.Key);

                                    if (dateValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                        }

                        // 3.6.4 - check values within these fields in the file
                        bool isLIVEdocument = listFields.Contains("state") && drV["state"].ToString() == "2";

                        foreach (KeyValuePair<int, string> checkValueField in checkValueFields)
                        {
                            // Columns that failed with InvalidOperationException in this row are
                            // skipped, so the value checks do not try to convert them again. Only
                            // names from errorFields can ever be in this list. id and the wm_
                            // columns can be skipped here, but datecreated, datemodified and state
                            // never are.
                            if (!erroredFields.Contains(checkValueField.Value))
                            {
                                // Each case tests its own rule, so switching a rule off disables
                                // it for every column at once. A name added to checkValueFields
                                // without a matching case is collected but never checked.
                                switch (checkValueField.Value)
                                {
                                    // For the four Rule6 columns the severity depends on the row.
                                    // An empty required value on a LIVE row is logged as a
                                    // warning; on any other row, including one with no state
                                    // column, it is logged as an error.
                                    case "id":
                                        // 3.6.4.6     (Suggested) Zero value (highlight if LIVE)
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule6))
                                        {
                                            // NULL and zero are handled differently. A NULL id is
                                            // reported in every run, but an id of 0 is reported
                                            // only when this is not a pre-migration health check.
                                            // Because of the short-circuit ||, GetInt32Safe is
                                            // reached only for non-NULL values. Example: in a
                                            // pre-migration run, id 0 passes and a NULL id is
                                            // still logged.
                                            if (drV.IsDBNull(checkValueField.Key) || (drV.GetInt32Safe(checkValueField.Key) == 0 && !IsPreMigrationHealthCheck))
                                            {
                                                if (isLIVEdocument)
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, "Field '" + fileNameToCheck + "." + checkValueField.Value + "' value is empty but should have a value", "id", "Id", isFirstRecord);
                                                else
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, "Field '" + fileNameToCheck + "." + checkValueField.Value + "' value is empty but should have a value", "id", "Id", isFirstRecord);

                                                isFirstRecord = false;
                                            }
                                        }
                                        break;

                                    case "datecreated":
                                        // 3.6.4.6     (Suggested) Zero value (highlight if LIVE)
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule6))
                                        {
                                            // A NULL value and a value equal to VariantBlankDate
                                            // both count as empty. Unlike the id check, this rule
                                            // does not depend on IsPreMigrationHealthCheck. The
                                            // short-circuit || means GetDateTime is only called on
                                            // a non-NULL value.
                                            if (drV.IsDBNull(checkValueField.Key) || drV.GetDateTime(checkValueField.Key) == VariantBlankDate)
                                            {
                                                if (isLIVEdocument)
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, "Field '" + fileNameToCheck + "." + checkValueField.Value + "' value is empty but should have a value", "id", "Id", isFirstRecord);
                                                else
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, "Field '" + fileNameToCheck + "." + checkValueField.Value + "' value is empty but should have a value", "id", "Id", isFirstRecord);

                                                isFirstRecord = false;
                                            }
                                        }
                                        break;

                                    case "datemodified":
                                        // 3.6.4.6     (Suggested) Zero value (highlight if LIVE)
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule6))
                                        {
                                            // This is the same emptiness rule as datecreated,
                                            // applied to datemodified. Neither date column is ever
                                            // in errorFields, so erroredFields can never exclude
                                            // it from this check.
                                            if (drV.IsDBNull(checkValueField.Key) || drV.GetDateTime(checkValueField.Key) == VariantBlankDate)
                                            {
                                                if (isLIVEdocument)
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, "Field '" + fileNameToCheck + "." + checkValueField.Value + "' value is empty but should have a value", "id", "Id", isFirstRecord);
                                                else
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, "Field '" + fileNameToCheck + "." + checkValueField.Value + "' value is empty but should have a value", "id", "Id", isFirstRecord);

                                                isFirstRecord = false;
                                            }
                                        }
                                        break;

                                    case "state":
                                        // 3.6.4.6     (Suggested) Zero value (highlight if LIVE)
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule6))
                                        {
                                            // LIVE means state text "2". A state that is NULL or
                                            // reads as 0 does not have that text, so a row that
                                            // trips this check is judged as not LIVE and goes to
                                            // the error branch.
                                            if (drV.IsDBNull(checkValueField.Key) || drV.GetInt16Safe(checkValueField.Key) == 0)
                                            {
                                                if (isLIVEdocument)
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, "Field '" + fileNameToCheck + "." + checkValueField.Value + "' value is empty but should have a value", "id", "Id", isFirstRecord);
                                                else
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, "Field '" + fileNameToCheck + "." + checkValueField.Value + "' value is empty but should have a value", "id", "Id", isFirstRecord);

                                                isFirstRecord = false;
                                            }
                                        }
                                        break;

                                    // wm_number allows -9 to 99. Both bounds are errors with the
                                    // "allowed ... database field" wording. Example: 100 or -10 is
                                    // logged; 99, -9, 0 and NULL are not.
                                    case "wm_number":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            // NULL is skipped by both range rules. Rule6 has no
                                            // case for any wm_ column, so a NULL in a wm_ column
                                            // is never reported by this method.
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9);

                                                // Zero is never compared, because both the minimum
                                                // and the maximum checks start with fieldValue != 0.
                                                // The comparison itself is done by FieldValueIsLess
                                                // on the reader ordinal, not on fieldValue;
                                                // fieldValue is only printed in the message.
                                                // Example: -10 is below -9 and is logged as an
                                                // error, while -9, -5 and 0 are not.
                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99);

                                                // Rule3 and Rule4 are tested independently, each
                                                // with its own read of the value. A single value can
                                                // fail at most one of them, because nothing is both
                                                // below -9 and above 99. Example: 150 is reported
                                                // once, by this check only.
                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_waitdys uses the same narrow -9 to 99 range as wm_number,
                                    // with both bounds logged as errors. Example: a value of 120
                                    // fails Rule4, -15 fails Rule3, and 0 is never tested.
                                    case "wm_waitdys":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_piwdys also allows -9 to 99, with errors on both sides.
                                    // As with every wm_ column, a NULL passes both rules. Example:
                                    // 100 is an error; 45 is accepted.
                                    case "wm_piwdys":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_piwlink allows the wider -99 to 999, still reported as
                                    // errors rather than warnings. The minimum always has one
                                    // digit fewer than the maximum. Example: 1000 or -100 is
                                    // logged; 999 and -99 are not.
                                    case "wm_piwlink":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-99);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_maxspwk uses -99 to 999, with both bounds logged as
                                    // errors. Example: 1200 is reported as above the allowed
                                    // maximum; 500 passes.
                                    case "wm_maxspwk":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-99);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_warnssp also uses -99 to 999, logged as errors. Example:
                                    // -150 fails Rule3, 1001 fails Rule4, and 0 is skipped by
                                    // both.
                                    case "wm_warnssp":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-99);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_maxpiw goes back to the narrow -9 to 99 range, unlike its
                                    // neighbours wm_maxspwk and wm_warnssp. It is logged as an
                                    // error. Example: 100 is reported; 99 is not.
                                    case "wm_maxpiw":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // From this column on, some fields use wider ranges, and those
                                    // are logged as warnings with the "expected minimum/maximum
                                    // for this field" wording instead of errors. wm_ssprecp allows
                                    // -9999 to 99999. Example: 100000 or -10000 raises a warning;
                                    // 99999 does not.
                                    case "wm_ssprecp":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9999);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the expected minimum value '{2}' for this field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_qd1fr allows -9999 to 99999 and reports as a warning.
                                    // wm_qd1fr to wm_qd7fr all share these bounds and this
                                    // severity. Example: 123456 produces a warning; 12345 passes.
                                    case "wm_qd1fr":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9999);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the expected minimum value '{2}' for this field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_qd2fr uses the same -9999 to 99999 warning range as
                                    // wm_qd1fr. Example: -10000 is below the expected minimum and
                                    // is reported; -9999 is accepted.
                                    case "wm_qd2fr":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9999);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the expected minimum value '{2}' for this field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_qd3fr uses -9999 to 99999, logged as a warning. Zero and
                                    // NULL are never tested. Example: 100001 gives a warning.
                                    case "wm_qd3fr":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9999);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the expected minimum value '{2}' for this field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_qd4fr uses -9999 to 99999 as a warning range. Example:
                                    // -20000 raises a warning through Rule3; 20000 passes Rule4.
                                    case "wm_qd4fr":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9999);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the expected minimum value '{2}' for this field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_qd5fr uses -9999 to 99999 as a warning range. Example:
                                    // 99999 passes and 100000 is reported.
                                    case "wm_qd5fr":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9999);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the expected minimum value '{2}' for this field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_qd6fr uses -9999 to 99999 as a warning range. Changing
                                    // one of the wm_qd fields means changing the others too if
                                    // they are to stay alike, since each case holds its own copy
                                    // of the bounds.
                                    case "wm_qd6fr":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9999);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the expected minimum value '{2}' for this field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_qd7fr is the last of the wm_qd group: -9999 to 99999,
                                    // logged as a warning. Example: -10000 is reported; -1 is not.
                                    case "wm_qd7fr":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9999);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the expected minimum value '{2}' for this field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_highper allows -9999 to 99999 and is logged as a warning.
                                    // Example: 150000 is reported as above the expected maximum.
                                    case "wm_highper":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9999);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the expected minimum value '{2}' for this field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_lowamt has the widest range in this table, -99999 to
                                    // 999999, logged as a warning. Example: 1000000 or -100000 is
                                    // reported; 999999 is not.
                                    case "wm_lowamt":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-99999);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the expected minimum value '{2}' for this field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(999999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_highwks is back to the narrow -9 to 99 range, and its
                                    // violations are errors. Example: 104 is logged as above the
                                    // allowed maximum; 52 passes.
                                    case "wm_highwks":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_lowwks matches wm_highwks: -9 to 99, errors on both
                                    // sides. Example: -10 is logged; -9 is accepted.
                                    case "wm_lowwks":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_regrper uses the widest range, -99999 to 999999, as a
                                    // warning. This differs from wm_regcper just below. Example:
                                    // 1000000 gives a warning.
                                    case "wm_regrper":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-99999);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the expected minimum value '{2}' for this field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(999999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_regcper uses -9999 to 99999 as a warning range, one digit
                                    // narrower than wm_regrper. Example: 100000 is reported here,
                                    // though it would pass in wm_regrper.
                                    case "wm_regcper":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9999);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the expected minimum value '{2}' for this field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_serrper uses -99999 to 999999, logged as a warning,
                                    // matching wm_regrper. Example: -100000 is below the expected
                                    // minimum.
                                    case "wm_serrper":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-99999);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the expected minimum value '{2}' for this field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(999999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_sercper uses -9999 to 99999 as a warning range, matching
                                    // wm_regcper. Example: 99999 passes and 100000 is reported.
                                    case "wm_sercper":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9999);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the expected minimum value '{2}' for this field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_mppwks allows -9 to 99, with both bounds as errors.
                                    // Example: 100 is logged; 39 passes.
                                    case "wm_mppwks":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_mpstwks allows -9 to 99 with error severity. Example: -12
                                    // is reported by Rule3.
                                    case "wm_mpstwks":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_medwks allows -9 to 99, logged as errors. A NULL here
                                    // passes both rules, since Rule6 does not cover wm_ columns.
                                    // Example: 200 is logged.
                                    case "wm_medwks":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_qualwks allows -9 to 99, logged as errors. Example: 99
                                    // passes and 100 fails.
                                    case "wm_qualwks":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_contwks allows -9 to 99, logged as errors. Example: -9 is
                                    // accepted and -10 is reported.
                                    case "wm_contwks":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_pendwks allows -9 to 99 with error severity. Example: 150
                                    // is reported as above the allowed maximum.
                                    case "wm_pendwks":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_pillwks allows -9 to 99 with error severity. Example: 0
                                    // is never tested, and 101 is logged.
                                    case "wm_pillwks":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_ntfydys allows -99 to 999 and logs errors. Example: 1000
                                    // fails Rule4 and -100 fails Rule3; 365 passes.
                                    case "wm_ntfydys":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-99);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_rpsmp allows -9 to 99 with error severity. Example: 100
                                    // is reported.
                                    case "wm_rpsmp":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_rpssp uses the same -9 to 99 error range as wm_rpsmp.
                                    // Example: -10 is reported; 50 passes.
                                    case "wm_rpssp":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_spphigh allows -9999 to 99999 as a warning range. This
                                    // differs from wm_spplow just below, which is one digit wider.
                                    // Example: 100000 gives a warning.
                                    case "wm_spphigh":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9999);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the expected minimum value '{2}' for this field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_spplow allows -99999 to 999999 as a warning range.
                                    // Example: 500000 passes here, though it would be reported in
                                    // wm_spphigh.
                                    case "wm_spplow":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-99999);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the expected minimum value '{2}' for this field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(999999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_sppwks allows -9 to 99 and logs errors. Example: 100 is
                                    // logged as above the allowed maximum.
                                    case "wm_sppwks":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_sppldys allows -99 to 999 and logs errors. Example: 1000
                                    // is reported; 999 is not.
                                    case "wm_sppldys":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-99);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_sppndys matches wm_sppldys: -99 to 999, with errors on
                                    // both sides. Example: -100 is reported.
                                    case "wm_sppndys":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-99);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_saphigh allows -9999 to 99999 as a warning range,
                                    // following the same high/low pattern as wm_spphigh. Example:
                                    // 100000 gives a warning.
                                    case "wm_saphigh":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9999);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the expected minimum value '{2}' for this field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_saplow allows -99999 to 999999 as a warning range.
                                    // Example: -100000 is reported; -99999 is not.
                                    case "wm_saplow":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-99999);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the expected minimum value '{2}' for this field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(999999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_sapwks allows -9 to 99 and logs errors. Example: 120 is
                                    // reported.
                                    case "wm_sapwks":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_apstwks allows -9 to 99 and logs errors. Example: -10 is
                                    // reported; 26 passes.
                                    case "wm_apstwks":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_asphigh allows -9999 to 99999 as a warning range.
                                    // Example: 99999 passes and 100000 is reported.
                                    case "wm_asphigh":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9999);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the expected minimum value '{2}' for this field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_asplow allows -99999 to 999999 as a warning range.
                                    // Example: 1000000 gives a warning.
                                    case "wm_asplow":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-99999);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the expected minimum value '{2}' for this field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(999999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_aspwks allows -9 to 99 and logs errors. Example: 100 is
                                    // logged.
                                    case "wm_aspwks":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_aspswks allows -9 to 99 and logs errors. Example: -11 is
                                    // reported by Rule3.
                                    case "wm_aspswks":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_aspmwks allows -9 to 99 and logs errors. Example: 99 is
                                    // accepted and 100 is reported.
                                    case "wm_aspmwks":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_aspndys allows -99 to 999 and logs errors. Example: 1000
                                    // is reported as above the allowed maximum.
                                    case "wm_aspndys":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-99);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_spbhigh allows -9999 to 99999 as a warning range.
                                    // Example: 100000 gives a warning; 0 is never tested.
                                    case "wm_spbhigh":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9999);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the expected minimum value '{2}' for this field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_spblow allows -99999 to 999999 as a warning range.
                                    // Example: -100000 is reported.
                                    case "wm_spblow":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-99999);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the expected minimum value '{2}' for this field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(999999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_ppldyni allows -99 to 999 and logs errors. Example: 1000
                                    // or -100 is logged.
                                    case "wm_ppldyni":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-99);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_ppndwks allows -9 to 99 and logs errors. Example: 100 is
                                    // reported; 8 passes.
                                    case "wm_ppndwks":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_closswk allows -9 to 99 and logs errors. Example: -10 is
                                    // reported.
                                    case "wm_closswk":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_snlphi allows -99999 to 999999 as a warning range. Unlike
                                    // the other high/low pairs, it shares its bounds with
                                    // wm_snlplo. Example: 1000000 gives a warning.
                                    case "wm_snlphi":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-99999);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the expected minimum value '{2}' for this field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(999999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_snlplo uses the same -99999 to 999999 warning range as
                                    // wm_snlphi. Example: -100000 is reported.
                                    case "wm_snlplo":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-99999);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the expected minimum value '{2}' for this field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(999999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_spbpnih allows -9999 to 99999 as a warning range, one
                                    // digit narrower than wm_spbpnil below. Example: 100000 gives
                                    // a warning here.
                                    case "wm_spbpnih":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-9999);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the expected minimum value '{2}' for this field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(99999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                    // wm_spbpnil allows -99999 to 999999 as a warning range.
                                    // Example: 100000 passes here, though it would be reported in
                                    // wm_spbpnih.
                                    case "wm_spbpnil":
                                        // 3.6.4.3     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal minValue = new decimal(-99999);

                                                if (fieldValue != 0 && drV.FieldValueIsLess(checkValueField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is less than the expected minimum value '{2}' for this field", checkValueField.Value, fieldValue, minValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        ///////////////////////////////////////////////////////////////////////
                                        // 3.6.4.4     SQL Server Range Check
                                        if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                        {
                                            if (!drV.IsDBNull(checkValueField.Key))
                                            {
                                                decimal fieldValue = drV.GetDecimalSafe(checkValueField.Key);
                                                decimal maxValue = new decimal(999999);

                                                if (fieldValue != 0 && drV.FieldValueIsGreater(checkValueField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(fileNameToCheck, drV, string.Format("Field '" + fileNameToCheck + ".{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", checkValueField.Value, fieldValue, maxValue), "id", "Id", isFirstRecord);
                                                    isFirstRecord = false;
                                                }
                                            }
                                        }
                                        break;

                                }
                            }
                        }
                    }

                    // The reader is closed and dropped before the duplicate query opens its own
                    // reader.
                    drV.Close();
                    drV = null;
                }

                // The key passed here is the same string passed to LogStartTime above. This call
                // runs whether or not a reader was returned.
                HealthCheckerFeedback.LogEndTime("DHC.Table.frwssmp,Summary,Invalid values");
            }
            
            // 3.3 - Check for duplicate id
            if (DoCheckRule(HealthCheckerRuleTypes.Rule7))
            {
                // The start time is logged as soon as Rule7 is on, even when the check below is
                // then skipped for cancellation, pre-migration or a missing id column.
                HealthCheckerFeedback.LogStartTime("DHC.Table.frwssmp,Summary,Duplicates");

                // Duplicate detection is skipped when the run has been cancelled, and also in a
                // pre-migration health check, the same condition under which a zero id is
                // tolerated by Rule6. The start and end times around it are still logged in both
                // cases.
                if (HealthCheckerFeedback.Result.ProcessCancelled == false && !IsPreMigrationHealthCheck)
                {
                    // The GROUP BY names [id] directly, so the query is run only when that column
                    // exists.
                    if (listFields.Contains("id") == true)
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each returned row is one id value that occurs more than once. An id
                        // stored three times therefore produces a single log entry, not two or
                        // three. GROUP BY puts all NULL ids into one group, so two or more NULL
                        // ids also come back as a row. The table name is written into the SQL text
                        // here rather than taken from fileNameToCheck.
                        SqlDataReader drD = Database.GetDataReader("SELECT [id], count(*) FROM [frwssmp] GROUP BY [id] HAVING count(*) > 1", fileNameToCheck, string.Empty);
                        if (drD != null)
                        {
                            int i = 0;
                            while (drD.Read())
                            {
                                // The first-record argument is true for the 1st duplicate row and
                                // again after every 100000 rows (rows 100001, 200001 and so on),
                                // because i wraps back to 0 on the next line. GetExpression
                                // supplies the id for the message; the count column is not used in
                                // the text.
                                HealthCheckerFeedback.LogTableError(fileNameToCheck, drD, "Duplicate values '" + drD.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", i == 0);
                                if (++i == 100000) i = 0;
                            }

                            drD.Close();
                            drD = null;
                        }
                    }
                }

                HealthCheckerFeedback.LogEndTime("DHC.Table.frwssmp,Summary,Duplicates");
            }

            // Both exits from the method call LogPhaseEnd: this one, and the early return for a
            // missing table.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }

    #endregion
}
