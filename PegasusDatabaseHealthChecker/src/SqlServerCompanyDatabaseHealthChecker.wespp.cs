/*
 * Scans the wespp table of a company database on SQL Server and reports bad data through
 * HealthCheckerFeedback, as part of the partial class SqlServerCompanyDatabaseHealthChecker.
 * ValidateTable_wespp first reads the table's column names and builds three lists of columns to
 * examine: raw-read checks, date-age checks and per-column rules. It then streams the rows through
 * one SqlDataReader and runs all three kinds of check on each row. After that pass it runs two
 * set-based queries, one for repeated id values and one for wpp_ref values with no matching wn_ref
 * in wname. Each check is switched on or off through DoCheckRule, and a shared showTableHeader
 * flag decides whether a logged problem asks for the table header.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the wespp checks in a fixed order: the row-by-row value scan, then duplicate ids,
        /// then orphaned child rows. Nothing is returned; every finding goes to
        /// HealthCheckerFeedback as a table error or warning keyed by the id column. On a normal
        /// return the phase opened at the top is closed at the bottom, even when the table does not
        /// exist. Cancellation is tested between rows of the main scan and before each later query,
        /// but the duplicate and orphan loops read to the end once they start.
        /// </summary>
        private void ValidateTable_wespp()
        {
            // LogPhaseEnd at the very end of the method closes this phase. Any early return added
            // between the two calls would leave the phase open, so new exits should go through the
            // end of the method.
            HealthCheckerFeedback.LogPhaseStart("Table wespp", "wespp", "Pater/Adopt Emp Detl");
            // If wespp is absent, every check is skipped and only the phase start and end are
            // logged. A missing table is not itself reported as a problem here.
            if (Database.DoesTableExist("wespp"))
            {
                // Column names are fetched once and reused by every list below. Each list entry is
                // also gated on allFields.Contains, so a database whose wespp lacks a column
                // simply skips that column's checks instead of failing on a name the reader does
                // not have. GetArrayIndex on this same list later supplies reader ordinals, so its
                // order matters as well as its contents.
                var allFields = Database.GetAllFieldNames("wespp", string.Empty);

                // stringFields lists the columns whose raw value is pulled through the reader
                // indexer at the start of each row, to bring out values the provider cannot
                // convert. It holds the same names as recFields except datecreated, datemodified,
                // state and wpp_ref, 54 in all, and stays empty when the InvalidValue rule is off.
                List<string> stringFields = new List<string>();
                // DoCheckRule is asked again for each column rather than once for the block. Since
                // every line asks the same rule, the list ends up with either all present columns
                // or none, as long as DoCheckRule gives the same answer each time. Names are added
                // in the same order as recFields.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("id")) stringFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_trdwks")) stringFields.Add("wpp_trdwks");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_wrkwks")) stringFields.Add("wpp_wrkwks");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_cavern")) stringFields.Add("wpp_cavern");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_oavern")) stringFields.Add("wpp_oavern");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_ppwks")) stringFields.Add("wpp_ppwks");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_appwks")) stringFields.Add("wpp_appwks");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_ppwkc")) stringFields.Add("wpp_ppwkc");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_amc")) stringFields.Add("wpp_amc");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_ppwkp")) stringFields.Add("wpp_ppwkp");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_amp")) stringFields.Add("wpp_amp");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_twkspd")) stringFields.Add("wpp_twkspd");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_lwkspd")) stringFields.Add("wpp_lwkspd");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_twksrm")) stringFields.Add("wpp_twksrm");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_lwksrm")) stringFields.Add("wpp_lwksrm");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_tspppd")) stringFields.Add("wpp_tspppd");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_lspppd")) stringFields.Add("wpp_lspppd");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_specin")) stringFields.Add("wpp_specin");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_wksadj")) stringFields.Add("wpp_wksadj");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_1prd")) stringFields.Add("wpp_1prd");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_1prpdf")) stringFields.Add("wpp_1prpdf");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_1pay")) stringFields.Add("wpp_1pay");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_2prd")) stringFields.Add("wpp_2prd");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_2prpdf")) stringFields.Add("wpp_2prpdf");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_2pay")) stringFields.Add("wpp_2pay");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_3prd")) stringFields.Add("wpp_3prd");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_3prpdf")) stringFields.Add("wpp_3prpdf");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_3pay")) stringFields.Add("wpp_3pay");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_4prd")) stringFields.Add("wpp_4prd");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_4prpdf")) stringFields.Add("wpp_4prpdf");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_4pay")) stringFields.Add("wpp_4pay");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_5prd")) stringFields.Add("wpp_5prd");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_5prpdf")) stringFields.Add("wpp_5prpdf");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_5pay")) stringFields.Add("wpp_5pay");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_6prd")) stringFields.Add("wpp_6prd");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_6prpdf")) stringFields.Add("wpp_6prpdf");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_6pay")) stringFields.Add("wpp_6pay");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_7prd")) stringFields.Add("wpp_7prd");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_7prpdf")) stringFields.Add("wpp_7prpdf");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_7pay")) stringFields.Add("wpp_7pay");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_8prd")) stringFields.Add("wpp_8prd");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_8prpdf")) stringFields.Add("wpp_8prpdf");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_8pay")) stringFields.Add("wpp_8pay");
                // wpp_type sits in this list like the numeric columns, so a conversion failure on
                // it also takes it out of the range checks for that row.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_type")) stringFields.Add("wpp_type");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_tdaybf")) stringFields.Add("wpp_tdaybf");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_ldaycf")) stringFields.Add("wpp_ldaycf");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_tdaypd")) stringFields.Add("wpp_tdaypd");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_ldaypd")) stringFields.Add("wpp_ldaypd");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_othwks")) stringFields.Add("wpp_othwks");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_lowwkc")) stringFields.Add("wpp_lowwkc");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_lowwkp")) stringFields.Add("wpp_lowwkp");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_lowamc")) stringFields.Add("wpp_lowamc");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_lowamp")) stringFields.Add("wpp_lowamp");
                // A column added here without a matching case in the recFields switch would still
                // get the raw-read check but no range check. A column added to recFields alone
                // would get range checks without first being read through the indexer, so a value
                // the provider cannot convert would surface inside GetDecimalSafe instead of in
                // the catch blocks below.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("wpp_lowwkt")) stringFields.Add("wpp_lowwkt");

                // dateFields pairs each date column's position in allFields with its name. The
                // position is passed to IsDBNull and GetDateTime as an ordinal on the SELECT *
                // reader, so it is only right if GetAllFieldNames lists the columns in the same
                // order as the table returns them. The list is empty when the InvalidDate rule is
                // off.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // datecreated and datemodified appear here and again in recFields, so on each row
                // they are checked twice: once for age in the date loop and once for emptiness in
                // the switch.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified"), "datemodified"));
                // GetDateTime requires a date or time column, so every name added to this list
                // must be a date-typed column in the database.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("wpp_ewcdt")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_ewcdt"), "wpp_ewcdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("wpp_bduedt")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_bduedt"), "wpp_bduedt"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("wpp_babydt")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_babydt"), "wpp_babydt"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("wpp_qwdt")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_qwdt"), "wpp_qwdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("wpp_intldt")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_intldt"), "wpp_intldt"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("wpp_actldt")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_actldt"), "wpp_actldt"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("wpp_ppstdt")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_ppstdt"), "wpp_ppstdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("wpp_ppendt")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_ppendt"), "wpp_ppendt"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("wpp_pprtdt")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_pprtdt"), "wpp_pprtdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("wpp_specdt")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_specdt"), "wpp_specdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("wpp_rpstdt")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_rpstdt"), "wpp_rpstdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("wpp_rpendt")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_rpendt"), "wpp_rpendt"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("wpp_ltppdt")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_ltppdt"), "wpp_ltppdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("wpp_ltcndt")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_ltcndt"), "wpp_ltcndt"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("wpp_1pmtdt")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_1pmtdt"), "wpp_1pmtdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("wpp_2pmtdt")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_2pmtdt"), "wpp_2pmtdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("wpp_3pmtdt")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_3pmtdt"), "wpp_3pmtdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("wpp_4pmtdt")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_4pmtdt"), "wpp_4pmtdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("wpp_5pmtdt")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_5pmtdt"), "wpp_5pmtdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("wpp_6pmtdt")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_6pmtdt"), "wpp_6pmtdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("wpp_7pmtdt")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_7pmtdt"), "wpp_7pmtdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("wpp_8pmtdt")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_8pmtdt"), "wpp_8pmtdt"));
                // sq_crdate and sq_amdate only get the age check; they have no entry in recFields,
                // so no missing-value rule applies to them.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("sq_amdate"), "sq_amdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("wpp_erppdt")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_erppdt"), "wpp_erppdt"));
                // wpp_othst, wpp_othen and wpp_othrtw are read with GetDateTime like the rest of
                // this list, so they must also be date-typed columns.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("wpp_othst")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_othst"), "wpp_othst"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("wpp_othen")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_othen"), "wpp_othen"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("wpp_othrtw")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_othrtw"), "wpp_othrtw"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("wpp_2wkldt")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_2wkldt"), "wpp_2wkldt"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("wpp_ppstd2")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_ppstd2"), "wpp_ppstd2"));
                // 33 names in all. The count need not match any other list, because the date loop
                // reads neither invalidFields nor recFields.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("wpp_ppndd2")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_ppndd2"), "wpp_ppndd2"));

                // recFields drives the per-column rules in the switch below. Unlike the two lists
                // above it is built without any DoCheckRule test, because each case tests its own
                // rules: MissingValue for the first five names, MinimumValue and MaximumValue for
                // the rest. Each entry carries the allFields position used as the reader ordinal.
                List<KeyValuePair<int, string>> recFields = new List<KeyValuePair<int, string>>();
                // All 58 names in this list have a case in the switch. A name added here without a
                // case would be looped over on every row and match nothing.
                if (allFields.Contains("id")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("id"), "id"));
                if (allFields.Contains("datecreated")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated"), "datecreated"));
                if (allFields.Contains("datemodified")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified"), "datemodified"));
                // state is only checked for emptiness in the switch, but its text also decides
                // isDeleted in the row loop, which turns the missing-value errors into warnings.
                if (allFields.Contains("state")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("state"), "state"));
                // wpp_ref is also the child key for the orphan query at the end of the method;
                // this entry covers only the empty check, which the orphan query leaves to it by
                // excluding blank references.
                if (allFields.Contains("wpp_ref")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_ref"), "wpp_ref"));
                if (allFields.Contains("wpp_trdwks")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_trdwks"), "wpp_trdwks"));
                if (allFields.Contains("wpp_wrkwks")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_wrkwks"), "wpp_wrkwks"));
                if (allFields.Contains("wpp_cavern")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_cavern"), "wpp_cavern"));
                if (allFields.Contains("wpp_oavern")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_oavern"), "wpp_oavern"));
                if (allFields.Contains("wpp_ppwks")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_ppwks"), "wpp_ppwks"));
                if (allFields.Contains("wpp_appwks")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_appwks"), "wpp_appwks"));
                if (allFields.Contains("wpp_ppwkc")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_ppwkc"), "wpp_ppwkc"));
                if (allFields.Contains("wpp_amc")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_amc"), "wpp_amc"));
                if (allFields.Contains("wpp_ppwkp")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_ppwkp"), "wpp_ppwkp"));
                if (allFields.Contains("wpp_amp")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_amp"), "wpp_amp"));
                if (allFields.Contains("wpp_twkspd")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_twkspd"), "wpp_twkspd"));
                if (allFields.Contains("wpp_lwkspd")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_lwkspd"), "wpp_lwkspd"));
                if (allFields.Contains("wpp_twksrm")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_twksrm"), "wpp_twksrm"));
                if (allFields.Contains("wpp_lwksrm")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_lwksrm"), "wpp_lwksrm"));
                if (allFields.Contains("wpp_tspppd")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_tspppd"), "wpp_tspppd"));
                if (allFields.Contains("wpp_lspppd")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_lspppd"), "wpp_lspppd"));
                if (allFields.Contains("wpp_specin")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_specin"), "wpp_specin"));
                if (allFields.Contains("wpp_wksadj")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_wksadj"), "wpp_wksadj"));
                if (allFields.Contains("wpp_1prd")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_1prd"), "wpp_1prd"));
                if (allFields.Contains("wpp_1prpdf")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_1prpdf"), "wpp_1prpdf"));
                if (allFields.Contains("wpp_1pay")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_1pay"), "wpp_1pay"));
                if (allFields.Contains("wpp_2prd")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_2prd"), "wpp_2prd"));
                if (allFields.Contains("wpp_2prpdf")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_2prpdf"), "wpp_2prpdf"));
                if (allFields.Contains("wpp_2pay")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_2pay"), "wpp_2pay"));
                if (allFields.Contains("wpp_3prd")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_3prd"), "wpp_3prd"));
                if (allFields.Contains("wpp_3prpdf")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_3prpdf"), "wpp_3prpdf"));
                if (allFields.Contains("wpp_3pay")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_3pay"), "wpp_3pay"));
                if (allFields.Contains("wpp_4prd")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_4prd"), "wpp_4prd"));
                if (allFields.Contains("wpp_4prpdf")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_4prpdf"), "wpp_4prpdf"));
                if (allFields.Contains("wpp_4pay")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_4pay"), "wpp_4pay"));
                if (allFields.Contains("wpp_5prd")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_5prd"), "wpp_5prd"));
                if (allFields.Contains("wpp_5prpdf")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_5prpdf"), "wpp_5prpdf"));
                if (allFields.Contains("wpp_5pay")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_5pay"), "wpp_5pay"));
                if (allFields.Contains("wpp_6prd")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_6prd"), "wpp_6prd"));
                if (allFields.Contains("wpp_6prpdf")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_6prpdf"), "wpp_6prpdf"));
                if (allFields.Contains("wpp_6pay")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_6pay"), "wpp_6pay"));
                if (allFields.Contains("wpp_7prd")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_7prd"), "wpp_7prd"));
                if (allFields.Contains("wpp_7prpdf")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_7prpdf"), "wpp_7prpdf"));
                if (allFields.Contains("wpp_7pay")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_7pay"), "wpp_7pay"));
                if (allFields.Contains("wpp_8prd")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_8prd"), "wpp_8prd"));
                if (allFields.Contains("wpp_8prpdf")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_8prpdf"), "wpp_8prpdf"));
                if (allFields.Contains("wpp_8pay")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_8pay"), "wpp_8pay"));
                if (allFields.Contains("wpp_type")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_type"), "wpp_type"));
                if (allFields.Contains("wpp_tdaybf")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_tdaybf"), "wpp_tdaybf"));
                if (allFields.Contains("wpp_ldaycf")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_ldaycf"), "wpp_ldaycf"));
                if (allFields.Contains("wpp_tdaypd")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_tdaypd"), "wpp_tdaypd"));
                if (allFields.Contains("wpp_ldaypd")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_ldaypd"), "wpp_ldaypd"));
                if (allFields.Contains("wpp_othwks")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_othwks"), "wpp_othwks"));
                if (allFields.Contains("wpp_lowwkc")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_lowwkc"), "wpp_lowwkc"));
                if (allFields.Contains("wpp_lowwkp")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_lowwkp"), "wpp_lowwkp"));
                if (allFields.Contains("wpp_lowamc")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_lowamc"), "wpp_lowamc"));
                if (allFields.Contains("wpp_lowamp")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_lowamp"), "wpp_lowamp"));
                if (allFields.Contains("wpp_lowwkt")) recFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("wpp_lowwkt"), "wpp_lowwkt"));

                // The full table scan runs only if some list is non-empty. Because recFields is
                // filled without rule tests, this holds whenever wespp has any listed column, so
                // the rows are still read with every rule off; each per-row step then has nothing
                // to log.
                if (stringFields.Count > 0 || dateFields.Count > 0 || recFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same key string is passed to LogEndTime after the scan; the two must
                    // stay identical for the start and end to describe the same step.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wespp,Summary,Invalid values");
                    // SELECT * returns the columns in table order, and the ordinals taken from
                    // allFields are used directly against this reader. The name-based indexer used
                    // in the raw-read step does not depend on that order.
                    SqlDataReader dataReader = Database.GetDataReader("SELECT * FROM [wespp]", "wespp", string.Empty);
                    // A null reader skips the whole row pass without a message, but the end time
                    // below is still logged.
                    if (dataReader != null)
                    {
                        // count and batch drive progress messages. count advances once per raw
                        // read of a stringFields column, not once per row; with all 54 columns
                        // present, 100000 reads are reached part way through row 1852 (100000 / 54
                        // is about 1851.9), which logs batch 1.
                        var count = 0;
                        // showTableHeader starts true and is set false after the first entry
                        // logged with it, so only the first such problem in the scan asks for the
                        // table header. The raw-read catches and every case in the switch share
                        // this one flag.
                        var showTableHeader = true;
                        var batch = 0;
                        // faultyValue takes the text of each raw read in turn and is overwritten
                        // by the next one.
                        var faultyValue = string.Empty;

                        // The cancel flag is tested before each Read, so a cancel stops the scan
                        // between rows, never inside one, and the reader is then closed below in
                        // the normal way.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // invalidFields is rebuilt for every row, so a column that failed to
                            // read on one row is checked again on the next.
                            var invalidFields = new List<string>();
                            // Reading each column through the name indexer is what makes the
                            // provider convert the stored value, so conversion failures show up
                            // here in the catch blocks rather than later in the range checks.
                            foreach (var fieldName in stringFields)
                            {
                                try
                                {
                                    // ToString on a DBNull value gives an empty string, so null
                                    // columns pass this step without an exception.
                                    faultyValue = dataReader[fieldName].ToString();
                                }
                                catch (System.InvalidOperationException ioe)
                                {
                                    // The exception text is matched by its opening words. When it
                                    // starts with the Decimal message, the log says the stored
                                    // value is probably too large for the field; any other
                                    // InvalidOperationException has its own text passed on. The id
                                    // column and its caption are given to LogTableError so the
                                    // entry names the row.
                                    if (ioe.Message.StartsWith("The provider could not determine the Decimal value")) HealthCheckerFeedback.LogTableError("wespp", dataReader, "Cannot read value from 'wespp."+fieldName+"'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", showTableHeader);
                                    else HealthCheckerFeedback.LogTableError("wespp", dataReader, "Cannot read value from 'wespp."+fieldName+"'. Reason: "+ioe.Message+".", "id", "Unique ID", showTableHeader);

                                    // Recording the name makes the recFields loop skip this column
                                    // for the rest of the row, so GetDecimalSafe and the range
                                    // helpers are never called on a value that has just failed to
                                    // read.
                                    invalidFields.Add(fieldName);
                                    // From here on, later problems in the scan are logged without
                                    // asking for the table header.
                                    showTableHeader = false;
                                }
                                catch (System.Exception ex)
                                {
                                    // Any other exception is logged with its own message, and the
                                    // header flag is cleared as in the branch above.
                                    HealthCheckerFeedback.LogTableError("wespp", dataReader, "Cannot read value from 'wespp."+fieldName+"'. Reason: "+ex.Message+".", "id", "Unique ID", showTableHeader);

                                    showTableHeader = false;
                                }
                                // Example of the counter: with 10 columns in stringFields, 100000
                                // reads are reached after 10000 rows; the message for batch 1 is
                                // logged and count starts again from 0.
                                if (++count == 100000)
                                {
                                    // ++batch runs before the text is built, so the first progress
                                    // message reports batch 1, the second batch 2, and so on.
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {++batch}");
                                    count = 0;
                                }
                            }

                            // The age check runs for each listed date column whether or not any
                            // raw read failed in this row; invalidFields is not consulted here,
                            // and date columns are never in stringFields anyway.
                            foreach (var field in dateFields)
                            {
                                // Null dates are skipped here; emptiness of datecreated and
                                // datemodified is left to the MissingValue rule in the switch.
                                if (!dataReader.IsDBNull(field.Key))
                                {
                                    // Only dates before 1899 are looked at further. Example:
                                    // 15/06/1752 gives an error, 15/06/1850 gives a warning, and
                                    // 01/01/1899 passes with no message.
                                    if (dataReader.GetDateTime(field.Key).Year < 1899)
                                    {
                                        // The value is read a second time only to format it; it is
                                        // the same column of the same row, so it is the date just
                                        // tested.
                                        var theDate = dataReader.GetDateTime(field.Key);
                                        // 1753 is the earliest year the SQL Server datetime type
                                        // can hold, so earlier years are errors while 1753 to 1898
                                        // only draw a warning. These calls always pass true for
                                        // the header argument rather than showTableHeader, and
                                        // they leave that flag as it is.
                                        if (theDate.Year < 1753) HealthCheckerFeedback.LogTableError("wespp", dataReader, "Invalid date '" + theDate.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else HealthCheckerFeedback.LogTableWarning("wespp", dataReader, "Suspect date '" + theDate.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // A row counts as deleted only when the state column exists and its
                            // text equals "2"; a null state gives an empty string and so counts as
                            // not deleted. isDeleted changes only the five missing-value checks,
                            // which log a warning instead of an error; range messages are the same
                            // for any row.
                            var isDeleted = allFields.Contains("state") && dataReader["state"].ToString() == "2";
                            // Every entry reaches the case with its own name; field.Key is the
                            // ordinal used by every reader call inside that case.
                            foreach (var field in recFields)
                            {
                                // Columns that failed their raw read in this row are skipped. Only
                                // stringFields names can be in invalidFields, so datecreated,
                                // datemodified, state and wpp_ref always reach their cases.
                                if (!invalidFields.Contains(field.Value))
                                {
                                    // The first five cases test for empty values, the rest test
                                    // numeric ranges. Each case asks DoCheckRule for its own rule
                                    // on every row, so the rule set controls output here even
                                    // though recFields itself was built without it.
                                    switch (field.Value)
                                    {
                                        // An id is missing when it is null, or when it is 0
                                        // outside a pre-migration check; during a pre-migration
                                        // check a zero id passes. Example: id 0 on a live row
                                        // gives an error, and on a row whose state is 2 it gives a
                                        // warning.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingValue))
                                            {
                                                // The || test stops at the first true part, so
                                                // GetInt32Safe is reached only for a non-null id,
                                                // and IsPreMigrationHealthCheck is consulted only
                                                // when that id reads as 0.
                                                if (dataReader.IsDBNull(field.Key) || (dataReader.GetInt32Safe(field.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // Deleted rows get a warning and other rows an error
                                                    // with the same text; either way the header flag is
                                                    // cleared afterwards.
                                                    if (isDeleted) HealthCheckerFeedback.LogTableWarning("wespp", dataReader, "Field 'wespp.id' value is empty but should have a value", "id", "Unique ID", showTableHeader);
                                                    else HealthCheckerFeedback.LogTableError("wespp", dataReader, "Field 'wespp.id' value is empty but should have a value", "id", "Unique ID", showTableHeader);
                                                    showTableHeader = false;
                                                }
                                            }
                                            break;
                                        // datecreated is empty when null or equal to
                                        // VariantBlankDate, a member of the class. Its age is
                                        // checked separately in the date loop when InvalidDate is
                                        // on, so one column can take part in both checks on the
                                        // same row.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingValue))
                                            {
                                                // A stored value equal to VariantBlankDate is
                                                // treated the same as a null here.
                                                if (dataReader.IsDBNull(field.Key) || dataReader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isDeleted) HealthCheckerFeedback.LogTableWarning("wespp", dataReader, "Field 'wespp.datecreated' value is empty but should have a value", "id", "Unique ID", showTableHeader);
                                                    else HealthCheckerFeedback.LogTableError("wespp", dataReader, "Field 'wespp.datecreated' value is empty but should have a value", "id", "Unique ID", showTableHeader);
                                                    showTableHeader = false;
                                                }
                                            }
                                            break;
                                        // datemodified uses exactly the datecreated test, with its
                                        // own column name in the message.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingValue))
                                            {
                                                if (dataReader.IsDBNull(field.Key) || dataReader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isDeleted) HealthCheckerFeedback.LogTableWarning("wespp", dataReader, "Field 'wespp.datemodified' value is empty but should have a value", "id", "Unique ID", showTableHeader);
                                                    else HealthCheckerFeedback.LogTableError("wespp", dataReader, "Field 'wespp.datemodified' value is empty but should have a value", "id", "Unique ID", showTableHeader);
                                                    showTableHeader = false;
                                                }
                                            }
                                            break;
                                        // state is empty when null or when it reads as 0 through
                                        // GetInt16Safe. The isDeleted test above compared the text
                                        // of the same column, while this case reads it as a 16-bit
                                        // number.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingValue))
                                            {
                                                if (dataReader.IsDBNull(field.Key) || dataReader.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (isDeleted) HealthCheckerFeedback.LogTableWarning("wespp", dataReader, "Field 'wespp.state' value is empty but should have a value", "id", "Unique ID", showTableHeader);
                                                    else HealthCheckerFeedback.LogTableError("wespp", dataReader, "Field 'wespp.state' value is empty but should have a value", "id", "Unique ID", showTableHeader);
                                                    showTableHeader = false;
                                                }
                                            }
                                            break;
                                        // wpp_ref is empty when null or when GetStringSafe returns
                                        // exactly "". Blank references are excluded from the
                                        // orphan query at the end of the method, so this case is
                                        // where they get reported.
                                        case "wpp_ref":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingValue))
                                            {
                                                if (dataReader.IsDBNull(field.Key) || dataReader.GetStringSafe(field.Key) == "")
                                                {
                                                    if (isDeleted) HealthCheckerFeedback.LogTableWarning("wespp", dataReader, "Field 'wespp.wpp_ref' value is empty but should have a value", "id", "Unique ID", showTableHeader);
                                                    else HealthCheckerFeedback.LogTableError("wespp", dataReader, "Field 'wespp.wpp_ref' value is empty but should have a value", "id", "Unique ID", showTableHeader);
                                                    showTableHeader = false;
                                                }
                                            }
                                            break;
                                        // wpp_trdwks is held to -9 to 99, and values outside are
                                        // logged as errors with the "allowed ... that should be
                                        // stored in the database field" wording. The minimum and
                                        // maximum blocks are separate, each with its own rule
                                        // test, null test, read and zero guard, so either bound
                                        // can be switched off alone. This layout repeats in every
                                        // numeric case down to wpp_lowwkt; only the column name,
                                        // the two bounds and error versus warning change.
                                        case "wpp_trdwks":
                                            // A null value is never range-checked, and this column
                                            // has no missing-value rule, so a null wpp_trdwks
                                            // produces no message at all.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    // currentValue serves only the zero guard and the
                                                    // message text; the comparison itself is made by
                                                    // FieldValueIsLess on the reader column, given the
                                                    // ordinal and the bound.
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    // Example: a stored -12 is below -9, and the message
                                                    // would quote value '-12' against minimum '-9'.
                                                    decimal minValue = -9;
                                                    // The != 0 test comes first and short-circuits, so a
                                                    // stored 0 never reaches the helper. 0 lies inside
                                                    // every range in this switch, so the guard never
                                                    // hides a finding.
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_trdwks' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // The maximum block reads the column again through
                                            // GetDecimalSafe instead of reusing the value from the
                                            // minimum block, because each block declares its own
                                            // currentValue. Trace for a stored 150: not null, read
                                            // gives 150, 150 is not 0, FieldValueIsGreater is
                                            // asked about 99, and the error quotes value '150'
                                            // against maximum '99'.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_trdwks' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // break ends this column's checks; the foreach moves
                                            // on to the next recFields entry of the same row.
                                            break;
                                        // wpp_wrkwks shares the -9 to 99 error bounds of
                                        // wpp_trdwks. Example: a stored 42 lies inside and logs
                                        // nothing, while a stored 250 draws the "greater than the
                                        // allowed maximum" error.
                                        case "wpp_wrkwks":
                                            // The whole case, both blocks included, is skipped for
                                            // a row in which the raw read of wpp_wrkwks failed
                                            // with an InvalidOperationException.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_wrkwks' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // MaximumValue is tested on its own, so a run with
                                            // MinimumValue off can still report values above 99
                                            // for this column.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_wrkwks' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_cavern gets the widest bounds in the switch,
                                        // -999999999999 to 9999999999999 (12 and 13 nines), and
                                        // breaches go to LogTableWarning with "expected" wording
                                        // instead of an error.
                                        case "wpp_cavern":
                                            // Nulls and zero are skipped as in the narrow cases;
                                            // only a non-zero stored value reaches
                                            // FieldValueIsLess with the 12-nine minimum.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -999999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_cavern' value '{currentValue}' is less than the expected minimum value '{minValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 10000000000000, one more than the maximum,
                                            // would be reported as a warning quoting both numbers,
                                            // while a value such as 500000 is far inside and logs
                                            // nothing.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 9999999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_cavern' value '{currentValue}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_oavern uses the same bounds and warning level as
                                        // wpp_cavern; the two cases differ only in the column name
                                        // inside their messages.
                                        case "wpp_oavern":
                                            // A warning here still clears showTableHeader, so if
                                            // it is the first problem in the scan, this warning is
                                            // the entry that asks for the table header.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -999999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_oavern' value '{currentValue}' is less than the expected minimum value '{minValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: a stored 123456789.12 lies well inside both
                                            // bounds and logs nothing from either block.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 9999999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_oavern' value '{currentValue}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_ppwks is back to the narrow -9 to 99 error range.
                                        // Across the switch the bounds follow one pattern, a
                                        // negative limit with one nine fewer than the positive
                                        // one: -9 and 99, -99 and 999, -999999999 and 9999999999,
                                        // and -999999999999 and 9999999999999.
                                        case "wpp_ppwks":
                                            // Every range case reads through GetDecimalSafe and
                                            // compares against decimal bounds, whatever the
                                            // column's SQL type.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_ppwks' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // FieldValueIsGreater is called with the decimal type
                                            // argument, so the column is compared as a decimal
                                            // against 99; a fractional value such as 99.5 lies
                                            // above the bound.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_ppwks' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_appwks: errors outside -9 to 99. A null in this
                                        // column is neither reported as missing nor range-checked,
                                        // because both blocks start with an IsDBNull test and no
                                        // missing-value rule covers it.
                                        case "wpp_appwks":
                                            // If the earlier raw read of this column failed with
                                            // an InvalidOperationException, this case is not
                                            // entered for the row, so GetDecimalSafe is not called
                                            // on that value.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_appwks' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // The message embeds both the value read and the
                                            // bound, so the log shows the offending number next to
                                            // 99.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_appwks' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_ppwkc: errors outside -9 to 99, the same shape as
                                        // the other narrow cases.
                                        case "wpp_ppwkc":
                                            // With the zero guard, a row where this column is 0
                                            // costs one GetDecimalSafe read per block and no
                                            // helper call.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_ppwkc' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: a stored -3 passes both blocks; a stored
                                            // 120 passes the minimum block and fails this one.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_ppwkc' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_amc uses the middle wide range, -999999999 to
                                        // 9999999999 (9 and 10 nines), and logs warnings rather
                                        // than errors. Example: 12000000000 (11 digits) is above
                                        // the maximum and is flagged, while 250000 is not.
                                        case "wpp_amc":
                                            // A negative value down to -999999999 passes;
                                            // -1000000000 is the first whole number beyond the
                                            // bound.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_amc' value '{currentValue}' is less than the expected minimum value '{minValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Like every range block, this one reads its own
                                            // value, so the column is read twice per row when both
                                            // MinimumValue and MaximumValue are on.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 9999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_amc' value '{currentValue}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_ppwkp: errors outside -9 to 99.
                                        case "wpp_ppwkp":
                                            // Example: -9.5 lies below -9, so a fractional value
                                            // just past the bound is the kind this test reports.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_ppwkp' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // This block fires independently of the one above,
                                            // depending only on whether MaximumValue is switched
                                            // on.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_ppwkp' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_amp: warnings outside -999999999 to 9999999999, the
                                        // same bounds and level as wpp_amc.
                                        case "wpp_amp":
                                            // Example: -1000000000, one below the minimum, would
                                            // draw the "less than the expected minimum" warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_amp' value '{currentValue}' is less than the expected minimum value '{minValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 10000000000, one above the maximum, would
                                            // draw the "greater than the expected maximum"
                                            // warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 9999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_amp' value '{currentValue}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_twkspd: errors outside -9 to 99. It, wpp_lwkspd,
                                        // wpp_twksrm and wpp_lwksrm form a run of four cases with
                                        // identical bounds and error level.
                                        case "wpp_twkspd":
                                            // Example: a stored 7 passes; a stored -20 is below -9
                                            // and is reported as an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_twkspd' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: a stored 100 is the first whole number
                                            // above 99 and is reported as an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_twkspd' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_lwkspd: the same -9 to 99 error bounds as
                                        // wpp_twkspd.
                                        case "wpp_lwkspd":
                                            // Null values skip both blocks, and no missing-value
                                            // rule covers this column.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_lwkspd' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // The maximum block runs even if the minimum block
                                            // just logged for this row; the two tests do not
                                            // depend on each other.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_lwkspd' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_twksrm: errors outside -9 to 99.
                                        case "wpp_twksrm":
                                            // The ordinal in field.Key is shared by IsDBNull,
                                            // GetDecimalSafe and FieldValueIsLess, so all three
                                            // look at the same column of the current row.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_twksrm' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 98 passes, while 101 is above 99 and is
                                            // reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_twksrm' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_lwksrm: errors outside -9 to 99, ending the run of
                                        // four identical cases.
                                        case "wpp_lwksrm":
                                            // Example: -15 is reported as less than the allowed
                                            // minimum -9.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_lwksrm' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 300 is reported as greater than the allowed
                                            // maximum 99.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_lwksrm' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_tspppd switches to warnings with the middle wide
                                        // range, -999999999 to 9999999999; wpp_lspppd repeats it.
                                        case "wpp_tspppd":
                                            // Negative values are allowed down to the 9-nine
                                            // bound, so a stored -500 draws no message.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_tspppd' value '{currentValue}' is less than the expected minimum value '{minValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 25000000000 is above 9999999999 and is
                                            // logged as a warning, not an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 9999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_tspppd' value '{currentValue}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_lspppd: warnings outside -999999999 to 9999999999,
                                        // identical to wpp_tspppd.
                                        case "wpp_lspppd":
                                            // Only a non-null, non-zero value is compared; a null
                                            // or a 0 yields nothing from either block.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_lspppd' value '{currentValue}' is less than the expected minimum value '{minValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // A warning here clears the shared header flag just as
                                            // an error does.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 9999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_lspppd' value '{currentValue}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_specin: errors outside -9 to 99.
                                        case "wpp_specin":
                                            // Example: stored values 0 and 1 both pass, but only 1
                                            // reaches FieldValueIsLess, because 0 is stopped by
                                            // the zero guard.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_specin' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: a stored 100 would be reported here as
                                            // above the allowed maximum.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_specin' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_wksadj has the -99 to 999 range, one digit wider on
                                        // each side than the -9 to 99 cases, and breaches are
                                        // still errors. wpp_tdaypd and wpp_ldaypd share this
                                        // range.
                                        case "wpp_wksadj":
                                            // Example: -50 passes here, though it would fail a -9
                                            // minimum; -150 is reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_wksadj' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 500 passes; 1500 is above 999 and is
                                            // reported as an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_wksadj' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_1prd starts eight numbered groups, 1 to 8, of three
                                        // cases each: Nprd and Nprpdf with errors outside -9 to
                                        // 99, and Npay with warnings outside -999999999 to
                                        // 9999999999. All eight groups carry the same bounds and
                                        // differ only in the column names in their messages.
                                        case "wpp_1prd":
                                            // Example: a stored 5 passes; -10 is reported as an
                                            // error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_1prd' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 100 is above 99 and is reported as an
                                            // error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_1prd' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_1prpdf: errors outside -9 to 99, like wpp_1prd.
                                        case "wpp_1prpdf":
                                            // A null or a zero ends this block without any
                                            // comparison being made.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_1prpdf' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 45 passes; 145 is reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_1prpdf' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_1pay: warnings outside -999999999 to 9999999999, the
                                        // wide range used for every Npay column.
                                        case "wpp_1pay":
                                            // Example: -2000000000 is below the 9-nine minimum and
                                            // would be logged as a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_1pay' value '{currentValue}' is less than the expected minimum value '{minValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 1234.56 lies inside and logs nothing;
                                            // 20000000000 lies above and logs a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 9999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_1pay' value '{currentValue}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_2prd: group 2, errors outside -9 to 99.
                                        case "wpp_2prd":
                                            // Like every numeric case, this one is not entered for
                                            // a row whose earlier raw read of the column failed.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_2prd' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 99.01 lies just above 99 under decimal
                                            // comparison.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_2prd' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_2prpdf: errors outside -9 to 99.
                                        case "wpp_2prpdf":
                                            // Example: -9.01 lies just below the minimum.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_2prpdf' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // The maximum test is gated by MaximumValue alone;
                                            // MinimumValue being off does not affect it.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_2prpdf' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_2pay: warnings outside the wide Npay range.
                                        case "wpp_2pay":
                                            // Example: -999999999 sits on the bound, and
                                            // -1000000000 is past it.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_2pay' value '{currentValue}' is less than the expected minimum value '{minValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 9999999999 sits on the bound, and
                                            // 10000000000 is past it.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 9999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_2pay' value '{currentValue}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_3prd: group 3, errors outside -9 to 99.
                                        case "wpp_3prd":
                                            // Example: -1 passes; -30 is reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_3prd' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 60 passes; 160 is reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_3prd' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_3prpdf: errors outside -9 to 99.
                                        case "wpp_3prpdf":
                                            // A stored 0 passes without a helper call.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_3prpdf' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // The value quoted in the message is the one
                                            // GetDecimalSafe returned inside this block.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_3prpdf' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_3pay: warnings outside the wide Npay range.
                                        case "wpp_3pay":
                                            // Negative amounts down to -999999999 pass without a
                                            // message.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_3pay' value '{currentValue}' is less than the expected minimum value '{minValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 50000000000 exceeds 9999999999 and is
                                            // logged as a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 9999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_3pay' value '{currentValue}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_4prd: group 4, errors outside -9 to 99.
                                        case "wpp_4prd":
                                            // Example: -9 is the bound itself; -10 is past it.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_4prd' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 99 is the bound itself; 100 is past it.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_4prd' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_4prpdf: errors outside -9 to 99.
                                        case "wpp_4prpdf":
                                            // Each block tests IsDBNull itself, so a null stops
                                            // both blocks before either reads the value.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_4prpdf' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 250 is reported as greater than the allowed
                                            // maximum 99.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_4prpdf' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_4pay: warnings outside the wide Npay range.
                                        case "wpp_4pay":
                                            // Example: -3000000000 would be reported as a warning
                                            // below -999999999.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_4pay' value '{currentValue}' is less than the expected minimum value '{minValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 750 passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 9999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_4pay' value '{currentValue}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_5prd: group 5, errors outside -9 to 99.
                                        case "wpp_5prd":
                                            // Example: -4 passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_5prd' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 180 is reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_5prd' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_5prpdf: errors outside -9 to 99.
                                        case "wpp_5prpdf":
                                            // Example: -11 is reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_5prpdf' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 11 passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_5prpdf' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_5pay: warnings outside the wide Npay range.
                                        case "wpp_5pay":
                                            // The warning is logged with the id column as the row
                                            // key, like every entry this method writes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_5pay' value '{currentValue}' is less than the expected minimum value '{minValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 99999999999 (11 nines) is above 9999999999
                                            // and would be logged as a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 9999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_5pay' value '{currentValue}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_6prd: group 6, errors outside -9 to 99. Range
                                        // messages are the same for deleted and live rows, since
                                        // isDeleted is only consulted by the empty checks.
                                        case "wpp_6prd":
                                            // Example: -7 passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_6prd' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 120 is reported as an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_6prd' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_6prpdf: errors outside -9 to 99.
                                        case "wpp_6prpdf":
                                            // Example: -25 is reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_6prpdf' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 40 passes; 140 is reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_6prpdf' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_6pay: warnings outside the wide Npay range.
                                        case "wpp_6pay":
                                            // Example: -100 passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_6pay' value '{currentValue}' is less than the expected minimum value '{minValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 15000000000 is reported as a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 9999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_6pay' value '{currentValue}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_7prd: group 7, errors outside -9 to 99.
                                        case "wpp_7prd":
                                            // Example: -8 passes; -18 is reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_7prd' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 88 passes; 188 is reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_7prd' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_7prpdf: errors outside -9 to 99.
                                        case "wpp_7prpdf":
                                            // A null is stopped before the read; a 0 is stopped
                                            // after it, by the zero guard.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_7prpdf' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 101 is reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_7prpdf' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_7pay: warnings outside the wide Npay range.
                                        case "wpp_7pay":
                                            // Example: -999999999.5 is just below the minimum
                                            // under decimal comparison.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_7pay' value '{currentValue}' is less than the expected minimum value '{minValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 9999999999.5 is just above the maximum.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 9999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_7pay' value '{currentValue}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_8prd: group 8, the last numbered group, errors
                                        // outside -9 to 99.
                                        case "wpp_8prd":
                                            // Example: -9.1 is reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_8prd' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 99.1 is reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_8prd' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_8prpdf: errors outside -9 to 99.
                                        case "wpp_8prpdf":
                                            // Example: 3 passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_8prpdf' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 1000 is reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_8prpdf' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_8pay: warnings outside the wide Npay range, ending
                                        // the numbered groups.
                                        case "wpp_8pay":
                                            // Example: -5000000000 is reported as a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_8pay' value '{currentValue}' is less than the expected minimum value '{minValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 100000 passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 9999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_8pay' value '{currentValue}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_type is range-checked as a number, with errors
                                        // outside -9 to 99, and it is also in stringFields, so a
                                        // failed raw read skips this case for the row.
                                        case "wpp_type":
                                            // Example: a stored 2 passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_type' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: a stored 150 is reported as an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_type' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_tdaybf: errors outside -9 to 99, the same bounds as
                                        // wpp_ldaycf.
                                        case "wpp_tdaybf":
                                            // Example: -12 is reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_tdaybf' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 31 passes; 131 is reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_tdaybf' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_ldaycf: errors outside -9 to 99.
                                        case "wpp_ldaycf":
                                            // Example: -2 passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_ldaycf' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 365 is reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_ldaycf' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_tdaypd uses the -99 to 999 error range, like
                                        // wpp_wksadj and wpp_ldaypd.
                                        case "wpp_tdaypd":
                                            // Example: -80 passes; -120 is reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_tdaypd' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 365 passes under this wider bound; 1200 is
                                            // reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_tdaypd' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_ldaypd: errors outside -99 to 999, identical to
                                        // wpp_tdaypd.
                                        case "wpp_ldaypd":
                                            // Example: -99 is the bound itself; -100 is past it.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_ldaypd' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 999 is the bound itself; 1000 is past it.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_ldaypd' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_othwks: errors outside -9 to 99.
                                        case "wpp_othwks":
                                            // Example: -6 passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_othwks' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 52 passes; 152 is reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_othwks' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_lowwkc: warnings outside -999999999 to 9999999999.
                                        // It, wpp_lowwkp, wpp_lowamc and wpp_lowamp form a run of
                                        // four warning cases with identical bounds.
                                        case "wpp_lowwkc":
                                            // Example: -1500000000 is reported as a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_lowwkc' value '{currentValue}' is less than the expected minimum value '{minValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 12000000000 is reported as a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 9999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_lowwkc' value '{currentValue}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_lowwkp: warnings outside the same wide range.
                                        case "wpp_lowwkp":
                                            // Example: -10 passes here, unlike in the narrow -9 to
                                            // 99 cases.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_lowwkp' value '{currentValue}' is less than the expected minimum value '{minValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 1000 passes here, unlike in the narrow -9
                                            // to 99 cases.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 9999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_lowwkp' value '{currentValue}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_lowamc: warnings outside the same wide range.
                                        case "wpp_lowamc":
                                            // Only a non-null, non-zero value is compared.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_lowamc' value '{currentValue}' is less than the expected minimum value '{minValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 10000000001 is reported as a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 9999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_lowamc' value '{currentValue}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_lowamp: warnings outside the same wide range, ending
                                        // the run of four.
                                        case "wpp_lowamp":
                                            // Example: -999999998 passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_lowamp' value '{currentValue}' is less than the expected minimum value '{minValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 9999999998 passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 9999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wespp", dataReader, $"Field 'wespp.wpp_lowamp' value '{currentValue}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wpp_lowwkt, the last case, returns to errors outside -9
                                        // to 99.
                                        case "wpp_lowwkt":
                                            // Example: -9.5 is reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -9;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess<decimal>(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_lowwkt' value '{currentValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // Example: 99.5 is reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(field.Key);
                                                    decimal maxValue = 99;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater<decimal>(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wespp", dataReader, $"Field 'wespp.wpp_lowwkt' value '{currentValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", "id", "Unique ID", showTableHeader);
                                                        showTableHeader = false;
                                                    }
                                                }
                                            }
                                            // After this last case the foreach takes the next
                                            // recFields entry, or, at the end of the list, the
                                            // while loop reads the next row.
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed once the loop ends, whether it ran out of rows or
                        // stopped on the cancel flag.
                        dataReader.Close();
                        dataReader = null;
                    }
                    // Pairs with the LogStartTime at the top of this block and runs even when the
                    // reader was null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wespp,Summary,Invalid values");
                }

                // The duplicate check does not depend on the row scan and runs even when the scan
                // was skipped because no listed column exists.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValue))
                {
                    // The start time is logged before the cancel, pre-migration and column tests,
                    // so this timing entry appears even when those tests skip the query.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wespp,Summary,Duplicates");
                    // Skipped when the run was cancelled, during a pre-migration check, or when
                    // wespp has no id column. Any repeated id value is reported here, 0 included,
                    // separately from the missing-value rule in the row scan.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && allFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // GROUP BY with HAVING count(*) > 1 returns one row per repeated id value,
                        // not one per record: three records sharing id 7 give a single row. NULL
                        // ids fall into one group, so two or more null ids also come back here.
                        SqlDataReader dataReader = Database.GetDataReader("SELECT [id], count(*) FROM [wespp] GROUP BY [id] HAVING count(*) > 1", "wespp", string.Empty);
                        if (dataReader != null)
                        {
                            var count = 0;
                            // This loop does not test the cancel flag; once started it reads every
                            // duplicate group.
                            while (dataReader.Read())
                            {
                                // GetExpression supplies the id text from the grouped row for the
                                // message; the header argument is true whenever count is 0.
                                HealthCheckerFeedback.LogTableError("wespp", dataReader, "Duplicate values '" + dataReader.GetExpression("id")+"' found in 'id'. This should be unique.", "id", "Unique ID", count == 0);
                                // count wraps at 100000, so the header is asked for on the first
                                // group and again on group 100001, 200001 and so on. Trace: group
                                // 1 sees count 0, groups 2 to 100000 see 1 to 99999, and the
                                // 100000th increment resets count to 0.
                                if (++count == 100000) count = 0;
                            }
                            // Closed before the orphan check opens its own reader.
                            dataReader.Close();
                            dataReader = null;
                        }
                    }
                    // Logged whenever DuplicateValue is on, matching the start time above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wespp,Summary,Duplicates");
                }

                // MissingParent looks for wespp rows whose wpp_ref has no equal wn_ref in wname.
                if (DoCheckRule(HealthCheckerRuleTypes.MissingParent))
                {
                    // Needs the child key column and no cancel; unlike the duplicate check, this
                    // one also runs during a pre-migration check.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("wpp_ref"))
                    {
                        // The timing key names both tables, and the matching LogEndTime sits
                        // inside this same guard.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.wespp,wname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // wname's columns are fetched with wespp passed as the second argument;
                        // only the presence of wn_ref is used.
                        var parentTableFields = Database.GetAllFieldNames("wname", "wespp");
                        // Without wn_ref in wname the join cannot run, so the query is skipped,
                        // but the end time below is still logged.
                        if (parentTableFields.Contains("wn_ref"))
                        {
                            // The LEFT OUTER JOIN keeps every child row, and the null test on
                            // parent.wn_ref keeps only those with no match. The <> '' test drops
                            // blank references, and under SQL null rules it drops null references
                            // too, since comparing null gives unknown; empty refs are left to the
                            // MissingValue rule in the row scan. SELECT child.* lets the log entry
                            // read the child's id column.
                            SqlDataReader dataReader = Database.GetDataReader("SELECT child.* FROM [wespp] child LEFT OUTER JOIN [wname] parent on child.[wpp_ref] = parent.[wn_ref] where parent.[wn_ref] is null and (child.[wpp_ref] <> '') ", "wespp", string.Empty);
                            if (dataReader != null)
                            {
                                var count = 0;
                                while (dataReader.Read())
                                {
                                    // ToKeyDisplayText formats the unmatched wpp_ref for the
                                    // message, and the child's id names the row.
                                    HealthCheckerFeedback.LogTableError("wespp", dataReader, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + dataReader["wpp_ref"].ToKeyDisplayText() + "'", "id", "Unique ID", count == 0);
                                    // The header is asked for again every 100000 orphans, with the
                                    // same counter pattern as the duplicate loop.
                                    if (++count == 100000) count = 0;
                                }
                                // The reader is closed after the last orphan row; this loop, like
                                // the duplicate one, does not stop for cancellation.
                                dataReader.Close();
                                dataReader = null;
                            }
                        }
                        // Closes the orphan timing started at the top of this guarded block.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.wespp,wname,Orphans");
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wespp,Orphans");
                }
            }
            // Closes the phase opened at the top, on every normal path through the method,
            // including when wespp does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
