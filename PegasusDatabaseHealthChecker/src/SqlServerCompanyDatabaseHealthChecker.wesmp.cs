/*
 * Checks the wesmp table of a SQL Server database and reports problems through
 * HealthCheckerFeedback. If the table exists, its real column names decide which of three
 * hard-coded field lists are filled, and DoCheckRule switches narrow two of those lists further. A
 * single forward pass over every row then tests that values can be read, that dates are not very
 * old, that required values are present, and that numbers are in range, logging an error or a
 * warning for each finding. Two set-based queries follow, one for repeated id values and one for
 * ww_ref values with no matching wn_ref in wname. Each stage is timed under its own
 * LogStartTime/LogEndTime key inside one LogPhaseStart/LogPhaseEnd pair.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {

        /// <summary>
        /// The checks run in a fixed order: column discovery, list building, one row scan, the
        /// duplicate query, then the orphan query. Nothing is returned, because every finding goes
        /// straight to HealthCheckerFeedback. Later stages read only the columns array and the rule
        /// switches, not results from earlier stages. Reordering the stages therefore changes only
        /// the order of the log output, except that the row scan needs its three lists to be built
        /// first.
        /// </summary>
        private void ValidateTable_wesmp()
        {
            // The phase is opened before the existence test, and LogPhaseEnd at the bottom sits
            // outside the if block. A missing table therefore still yields a matched start and end
            // for the phase, with nothing logged in between.
            HealthCheckerFeedback.LogPhaseStart("Table wesmp", "wesmp", "SMP Emp Details");
            // The name is used in the SELECT *, the log keys and most messages. The duplicate and
            // orphan SQL, the ww_ref message and every range message spell 'wesmp' directly, so a
            // rename has to change those strings as well.
            var tableName = "wesmp";
            // When the table is absent, every list, scan and query below is skipped, and the
            // method goes straight to LogPhaseEnd.
            if (Database.DoesTableExist(tableName))
            {
                // Every list below is built only from names found in this array, so a column
                // missing from the table is never read by name or by position later on. Contains
                // here is LINQ's Enumerable.Contains with the default string comparer, which is
                // case-sensitive: a column reported as "ID" would not match "id".
                string[] columns = Database.GetAllFieldNames(tableName, string.Empty);

                // Holds up to 52 names, each one added only when the CheckNonNullableFields rule
                // is on and the column exists. During the scan each listed field is read once per
                // row to find values that cannot be read at all. The list has no other use.
                List<string> nonNullableFields = new List<string>();
                // DoCheckRule is called again for every field rather than once for the block. Each
                // name therefore joins only when both tests pass on that call. For example, a
                // table without ww_trdwks never puts that name on the list, whatever the rule
                // says.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("id"))
                        nonNullableFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_trdwks"))
                        nonNullableFields.Add("ww_trdwks");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_workwks"))
                        nonNullableFields.Add("ww_workwks");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_cavearn"))
                        nonNullableFields.Add("ww_cavearn");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_oavearn"))
                        nonNullableFields.Add("ww_oavearn");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_highwkc"))
                        nonNullableFields.Add("ww_highwkc");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_highamc"))
                        nonNullableFields.Add("ww_highamc");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_lowwkc"))
                        nonNullableFields.Add("ww_lowwkc");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_lowamc"))
                        nonNullableFields.Add("ww_lowamc");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_highwkp"))
                        nonNullableFields.Add("ww_highwkp");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_highamp"))
                        nonNullableFields.Add("ww_highamp");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_lowwkp"))
                        nonNullableFields.Add("ww_lowwkp");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_lowamp"))
                        nonNullableFields.Add("ww_lowamp");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_twkspd"))
                        nonNullableFields.Add("ww_twkspd");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_lwkspd"))
                        nonNullableFields.Add("ww_lwkspd");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_twksrm"))
                        nonNullableFields.Add("ww_twksrm");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_lwksrm"))
                        nonNullableFields.Add("ww_lwksrm");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_tsmppd"))
                        nonNullableFields.Add("ww_tsmppd");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_lsmppd"))
                        nonNullableFields.Add("ww_lsmppd");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_specind"))
                        nonNullableFields.Add("ww_specind");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_1prd"))
                        nonNullableFields.Add("ww_1prd");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_1prpdf"))
                        nonNullableFields.Add("ww_1prpdf");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_1pay"))
                        nonNullableFields.Add("ww_1pay");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_2prd"))
                        nonNullableFields.Add("ww_2prd");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_2prpdf"))
                        nonNullableFields.Add("ww_2prpdf");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_2pay"))
                        nonNullableFields.Add("ww_2pay");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_3prd"))
                        nonNullableFields.Add("ww_3prd");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_3prpdf"))
                        nonNullableFields.Add("ww_3prpdf");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_3pay"))
                        nonNullableFields.Add("ww_3pay");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_4prd"))
                        nonNullableFields.Add("ww_4prd");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_4prpdf"))
                        nonNullableFields.Add("ww_4prpdf");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_4pay"))
                        nonNullableFields.Add("ww_4pay");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_5prd"))
                        nonNullableFields.Add("ww_5prd");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_5prpdf"))
                        nonNullableFields.Add("ww_5prpdf");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_5pay"))
                        nonNullableFields.Add("ww_5pay");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_6prd"))
                        nonNullableFields.Add("ww_6prd");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_6prpdf"))
                        nonNullableFields.Add("ww_6prpdf");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_6pay"))
                        nonNullableFields.Add("ww_6pay");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_7prd"))
                        nonNullableFields.Add("ww_7prd");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_7prpdf"))
                        nonNullableFields.Add("ww_7prpdf");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_7pay"))
                        nonNullableFields.Add("ww_7pay");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_8prd"))
                        nonNullableFields.Add("ww_8prd");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_8prpdf"))
                        nonNullableFields.Add("ww_8prpdf");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_8pay"))
                        nonNullableFields.Add("ww_8pay");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_minpay"))
                        nonNullableFields.Add("ww_minpay");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_highwkt"))
                        nonNullableFields.Add("ww_highwkt");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_lowwkt"))
                        nonNullableFields.Add("ww_lowwkt");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_wksadj"))
                        nonNullableFields.Add("ww_wksadj");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_tdaybf"))
                        nonNullableFields.Add("ww_tdaybf");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_ldaycf"))
                        nonNullableFields.Add("ww_ldaycf");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_tdaypd"))
                        nonNullableFields.Add("ww_tdaypd");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNonNullableFields))
                    if (columns.Contains("ww_ldaypd"))
                        nonNullableFields.Add("ww_ldaypd");

                // Each entry pairs a position taken from columns with the column name. During the
                // scan the Key is passed straight to IsDBNull and GetDateTime as a reader ordinal.
                // This only works if GetAllFieldNames returns names in the same order as the
                // columns of the SELECT * query below. Up to 28 date columns can be listed, all of
                // them gated by CheckMinDateRange.
                List<KeyValuePair<int, String>> dateFields = new List<KeyValuePair<int, string>>();
                // The same two-part test applies to each date field as to the non-nullable ones.
                // If the rule is off, the list stays empty and the per-row date loop does nothing.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinDateRange))
                    if (columns.Contains("datecreated"))
                        dateFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinDateRange))
                    if (columns.Contains("datemodified"))
                        dateFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinDateRange))
                    if (columns.Contains("ww_ewcdt"))
                        dateFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_ewcdt"), "ww_ewcdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinDateRange))
                    if (columns.Contains("ww_babydt"))
                        dateFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_babydt"), "ww_babydt"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinDateRange))
                    if (columns.Contains("ww_qwdt"))
                        dateFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_qwdt"), "ww_qwdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinDateRange))
                    if (columns.Contains("ww_intlvdt"))
                        dateFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_intlvdt"), "ww_intlvdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinDateRange))
                    if (columns.Contains("ww_actlvdt"))
                        dateFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_actlvdt"), "ww_actlvdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinDateRange))
                    if (columns.Contains("ww_mppstdt"))
                        dateFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_mppstdt"), "ww_mppstdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinDateRange))
                    if (columns.Contains("ww_mppendt"))
                        dateFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_mppendt"), "ww_mppendt"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinDateRange))
                    if (columns.Contains("ww_mpprtdt"))
                        dateFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_mpprtdt"), "ww_mpprtdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinDateRange))
                    if (columns.Contains("ww_specdt"))
                        dateFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_specdt"), "ww_specdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinDateRange))
                    if (columns.Contains("ww_rpstdt"))
                        dateFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_rpstdt"), "ww_rpstdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinDateRange))
                    if (columns.Contains("ww_rpendt"))
                        dateFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_rpendt"), "ww_rpendt"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinDateRange))
                    if (columns.Contains("ww_ermppdt"))
                        dateFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_ermppdt"), "ww_ermppdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinDateRange))
                    if (columns.Contains("ww_ltmppdt"))
                        dateFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_ltmppdt"), "ww_ltmppdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinDateRange))
                    if (columns.Contains("ww_ltcntdt"))
                        dateFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_ltcntdt"), "ww_ltcntdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinDateRange))
                    if (columns.Contains("ww_ltmeddt"))
                        dateFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_ltmeddt"), "ww_ltmeddt"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinDateRange))
                    if (columns.Contains("ww_1pmtdt"))
                        dateFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_1pmtdt"), "ww_1pmtdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinDateRange))
                    if (columns.Contains("ww_2pmtdt"))
                        dateFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_2pmtdt"), "ww_2pmtdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinDateRange))
                    if (columns.Contains("ww_3pmtdt"))
                        dateFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_3pmtdt"), "ww_3pmtdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinDateRange))
                    if (columns.Contains("ww_4pmtdt"))
                        dateFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_4pmtdt"), "ww_4pmtdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinDateRange))
                    if (columns.Contains("ww_5pmtdt"))
                        dateFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_5pmtdt"), "ww_5pmtdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinDateRange))
                    if (columns.Contains("ww_6pmtdt"))
                        dateFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_6pmtdt"), "ww_6pmtdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinDateRange))
                    if (columns.Contains("ww_7pmtdt"))
                        dateFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_7pmtdt"), "ww_7pmtdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinDateRange))
                    if (columns.Contains("ww_8pmtdt"))
                        dateFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_8pmtdt"), "ww_8pmtdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinDateRange))
                    if (columns.Contains("sq_crdate"))
                        dateFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinDateRange))
                    if (columns.Contains("sq_amdate"))
                        dateFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("sq_amdate"), "sq_amdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinDateRange))
                    if (columns.Contains("ww_bbduedt"))
                        dateFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_bbduedt"), "ww_bbduedt"));

                // Unlike the two lists above, this one has no rule gate: each of its 56 names
                // joins whenever the column exists. The CheckRequiredValues, CheckMinValueRange
                // and CheckMaxValueRange switches are consulted later, inside the switch, for
                // every row. The Key serves as a reader ordinal, under the same column-order
                // assumption as dateFields.
                List<KeyValuePair<int, String>> valRequiredFields = new List<KeyValuePair<int, string>>();
                // The order of these Add calls sets the order in which each row's required and
                // range checks run, and therefore the order of their messages in the log.
                if (columns.Contains("id"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("id"), "id"));
                if (columns.Contains("datecreated"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("datecreated"), "datecreated"));
                if (columns.Contains("datemodified"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("datemodified"), "datemodified"));
                if (columns.Contains("state"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("state"), "state"));
                if (columns.Contains("ww_ref"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_ref"), "ww_ref"));
                if (columns.Contains("ww_trdwks"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_trdwks"), "ww_trdwks"));
                if (columns.Contains("ww_workwks"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_workwks"), "ww_workwks"));
                if (columns.Contains("ww_cavearn"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_cavearn"), "ww_cavearn"));
                if (columns.Contains("ww_oavearn"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_oavearn"), "ww_oavearn"));
                if (columns.Contains("ww_highwkc"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_highwkc"), "ww_highwkc"));
                if (columns.Contains("ww_highamc"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_highamc"), "ww_highamc"));
                if (columns.Contains("ww_lowwkc"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_lowwkc"), "ww_lowwkc"));
                if (columns.Contains("ww_lowamc"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_lowamc"), "ww_lowamc"));
                if (columns.Contains("ww_highwkp"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_highwkp"), "ww_highwkp"));
                if (columns.Contains("ww_highamp"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_highamp"), "ww_highamp"));
                if (columns.Contains("ww_lowwkp"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_lowwkp"), "ww_lowwkp"));
                if (columns.Contains("ww_lowamp"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_lowamp"), "ww_lowamp"));
                if (columns.Contains("ww_twkspd"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_twkspd"), "ww_twkspd"));
                if (columns.Contains("ww_lwkspd"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_lwkspd"), "ww_lwkspd"));
                if (columns.Contains("ww_twksrm"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_twksrm"), "ww_twksrm"));
                if (columns.Contains("ww_lwksrm"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_lwksrm"), "ww_lwksrm"));
                if (columns.Contains("ww_tsmppd"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_tsmppd"), "ww_tsmppd"));
                if (columns.Contains("ww_lsmppd"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_lsmppd"), "ww_lsmppd"));
                if (columns.Contains("ww_specind"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_specind"), "ww_specind"));
                if (columns.Contains("ww_1prd"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_1prd"), "ww_1prd"));
                if (columns.Contains("ww_1prpdf"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_1prpdf"), "ww_1prpdf"));
                if (columns.Contains("ww_1pay"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_1pay"), "ww_1pay"));
                if (columns.Contains("ww_2prd"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_2prd"), "ww_2prd"));
                if (columns.Contains("ww_2prpdf"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_2prpdf"), "ww_2prpdf"));
                if (columns.Contains("ww_2pay"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_2pay"), "ww_2pay"));
                if (columns.Contains("ww_3prd"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_3prd"), "ww_3prd"));
                if (columns.Contains("ww_3prpdf"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_3prpdf"), "ww_3prpdf"));
                if (columns.Contains("ww_3pay"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_3pay"), "ww_3pay"));
                if (columns.Contains("ww_4prd"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_4prd"), "ww_4prd"));
                if (columns.Contains("ww_4prpdf"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_4prpdf"), "ww_4prpdf"));
                if (columns.Contains("ww_4pay"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_4pay"), "ww_4pay"));
                if (columns.Contains("ww_5prd"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_5prd"), "ww_5prd"));
                if (columns.Contains("ww_5prpdf"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_5prpdf"), "ww_5prpdf"));
                if (columns.Contains("ww_5pay"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_5pay"), "ww_5pay"));
                if (columns.Contains("ww_6prd"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_6prd"), "ww_6prd"));
                if (columns.Contains("ww_6prpdf"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_6prpdf"), "ww_6prpdf"));
                if (columns.Contains("ww_6pay"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_6pay"), "ww_6pay"));
                if (columns.Contains("ww_7prd"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_7prd"), "ww_7prd"));
                if (columns.Contains("ww_7prpdf"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_7prpdf"), "ww_7prpdf"));
                if (columns.Contains("ww_7pay"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_7pay"), "ww_7pay"));
                if (columns.Contains("ww_8prd"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_8prd"), "ww_8prd"));
                if (columns.Contains("ww_8prpdf"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_8prpdf"), "ww_8prpdf"));
                if (columns.Contains("ww_8pay"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_8pay"), "ww_8pay"));
                if (columns.Contains("ww_minpay"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_minpay"), "ww_minpay"));
                if (columns.Contains("ww_highwkt"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_highwkt"), "ww_highwkt"));
                if (columns.Contains("ww_lowwkt"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_lowwkt"), "ww_lowwkt"));
                if (columns.Contains("ww_wksadj"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_wksadj"), "ww_wksadj"));
                if (columns.Contains("ww_tdaybf"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_tdaybf"), "ww_tdaybf"));
                if (columns.Contains("ww_ldaycf"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_ldaycf"), "ww_ldaycf"));
                if (columns.Contains("ww_tdaypd"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_tdaypd"), "ww_tdaypd"));
                if (columns.Contains("ww_ldaypd"))
                    valRequiredFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ww_ldaypd"), "ww_ldaypd"));

                // The scan is skipped only when all three lists are empty. Because
                // valRequiredFields has no rule gate, any one of its 56 columns existing is enough
                // to open the reader and read every row, even if no rule is on, in which case the
                // per-row work finds nothing to report.
                if (nonNullableFields.Count > 0 || dateFields.Count > 0 || valRequiredFields.Count > 0)
                {
                    // The phase message goes out before the timer starts, so the timed span covers
                    // only the reader work.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This key must match the LogEndTime call after the scan character for
                    // character, so that the two timestamps pair up.
                    HealthCheckerFeedback.LogStartTime("DHC.Table." + tableName + ",Summary,Invalid values");
                    // The query selects every column of every row with no filter. The brackets
                    // quote the table name as an identifier. Positions in this result set are the
                    // ordinals stored in dateFields and valRequiredFields.
                    SqlDataReader reader = Database.GetDataReader(string.Format("SELECT * FROM [{0}]", tableName), tableName, string.Empty);
                    // The result of GetDataReader is checked for null before the loop, and a null
                    // result skips the scan. The end time below is logged either way, because
                    // LogEndTime sits outside this if.
                    if (reader != null)
                    {
                        // i counts single field reads, not rows. tableCounter numbers the progress
                        // batches reported every 100,000 reads.
                        int i = 0;
                        // isValidRecord is passed as the last argument of the row-level log calls
                        // and is set to false after each finding.
                        bool isValidRecord = true;
                        int tableCounter = 0;
                        // fieldValue receives each value read in the non-nullable loop. It is
                        // assigned but never examined, because only the success or failure of the
                        // read matters there.
                        string fieldValue = string.Empty;
                        // ProcessCancelled is tested before each Read, so a cancel request stops
                        // the scan at the next row boundary, never partway through a row's checks.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // The list is made new for every row. A field that fails to read in
                            // this row is excluded from this row's switch below, but it is tried
                            // again on the next row.
                            List<string> skipFields = new List<string>();
                            // Each listed field is read by name, and the text result is thrown
                            // away. The loop exists only to surface values the provider cannot
                            // convert, and it logs each of these before the row's other checks
                            // run.
                            foreach (string fieldName in nonNullableFields)
                            {
                                try
                                {
                                    // Reading through the name indexer goes through the provider's
                                    // own conversion. A NULL comes back as DBNull, whose ToString
                                    // gives empty text, so null values pass this step without an
                                    // exception.
                                    fieldValue = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // Only this message prefix gets the wording about a value too
                                    // large for its field. Any other InvalidOperationException is
                                    // logged with the provider's message quoted after "Reason:".
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError(tableName, reader, "Cannot read value from" + " '" + tableName + "." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", isValidRecord);
                                    else
                                        HealthCheckerFeedback.LogTableError(tableName, reader, "Cannot read value from" + " '" + tableName + "." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", isValidRecord);
                                    // Only this catch adds the field to skipFields. As a result,
                                    // the row's switch below does not read the same value again
                                    // through GetDecimalSafe or the comparison helpers.
                                    skipFields.Add(fieldName);
                                    isValidRecord = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any exception other than InvalidOperationException is logged
                                    // with its message, but the field is not added to skipFields,
                                    // so it still goes through the switch for this row.
                                    HealthCheckerFeedback.LogTableError(tableName, reader, "Cannot read value from" + " '" + tableName + "." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", isValidRecord);
                                    isValidRecord = false;
                                }
                                // The counter moves once per field read, so how often a batch
                                // message appears depends on the list size. With all 52 fields
                                // listed, 1,923 full rows make 99,996 reads, and the fourth read
                                // of row 1,924 reaches 100,000.
                                i++;
                                // An exact equality test is enough because i moves by one and is
                                // reset to zero here. It never passes 100,000 without landing on
                                // it.
                                if (i == 100000)
                                {
                                    // Batches are numbered from 1. For example, after 250,000
                                    // reads the messages "batch 1" and "batch 2" have been logged,
                                    // and i stands at 50,000.
                                    tableCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", tableCounter));
                                    // Resetting to zero starts the next count of 100,000.
                                    i = 0;
                                }
                            }
                            // These date checks report problems but do not change isValidRecord.
                            // They always pass true as the last logging argument, whatever has
                            // been found earlier in the row.
                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                // NULL dates are skipped, so an unset date is never reported here.
                                // Whether it must be filled is decided separately, and only
                                // datecreated and datemodified have a required check in the
                                // switch.
                                if (!reader.IsDBNull(dateField.Key))
                                {
                                    // Only dates before 1899 go further. For example, 1899-01-01
                                    // has Year 1899, which is not below 1899, so it is silent,
                                    // while 1898-12-31 goes on to the next test.
                                    if (reader.GetDateTime(dateField.Key).Year < 1899)
                                    {
                                        // The value is read a second time to get a variable for
                                        // the message. The test above only needed the year.
                                        DateTime dateValue = reader.GetDateTime(dateField.Key);
                                        // The 1753 cut-off matches the text "01/01/1753" in the
                                        // error. A year of 1700 logs an error, a year of 1850
                                        // falls in 1753..1898 and logs only a "Suspect date"
                                        // warning, and 1950 never reaches this line. The date is
                                        // formatted as dd/MM/yyyy.
                                        if (dateValue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError(tableName, reader, "Invalid date" + " '" + dateValue.ToString("dd/MM/yyyy") + "'" + " in field" + " '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning(tableName, reader, "Suspect date" + " '" + dateValue.ToString("dd/MM/yyyy") + "'" + " in field" + " '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // The && means reader["state"] is read only when the column exists. A
                            // missing column name passed to the indexer would throw. The value is
                            // compared as text: a state of 2 makes this true, and NULL gives empty
                            // text, so it is false.
                            bool yettobepostedWhereClause = columns.Contains("state") && reader["state"].ToString() == "2";
                            // The fields are handled in the order they were added. Each field is
                            // matched to its case by name, and every one of the 56 possible names
                            // has a case below.
                            foreach (KeyValuePair<int, string> valRequiredField in valRequiredFields)
                            {
                                // A field whose earlier read threw InvalidOperationException in
                                // this row is not checked here. This prevents a second failing
                                // read of the same value in the same row.
                                if (!skipFields.Contains(valRequiredField.Value))
                                {
                                    // The first five cases check that a value is present, under
                                    // CheckRequiredValues. The remaining 51 compare decimals
                                    // against minimum and maximum bounds, under CheckMinValueRange
                                    // and CheckMaxValueRange.
                                    switch (valRequiredField.Value)
                                    {
                                        // An id is treated as empty when it is NULL or, outside a
                                        // pre-migration check, when it reads as 0.
                                        case "id":
                                            {
                                                // The rule is looked up again for every row, so the
                                                // gate lives here rather than at list-building time.
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckRequiredValues))
                                                {
                                                    // IsDBNull is tested first, so GetInt32Safe is never
                                                    // called on a NULL. For example, NULL is reported in
                                                    // every mode, 0 is reported only when
                                                    // IsPreMigrationHealthCheck is false, and 7 is never
                                                    // reported.
                                                    if (reader.IsDBNull(valRequiredField.Key) || (reader.GetInt32Safe(valRequiredField.Key) == 0 && !IsPreMigrationHealthCheck))
                                                    {
                                                        // When state is 2, the same finding is logged as a
                                                        // warning instead of an error, with identical text.
                                                        // Only these five presence checks use this switch,
                                                        // and the range checks below always keep their own
                                                        // level.
                                                        if (yettobepostedWhereClause)
                                                            HealthCheckerFeedback.LogTableWarning(tableName, reader, "Field " + "'" + tableName + ".id'" + " value is empty but should have a value", "id", "Unique ID", isValidRecord);
                                                        else
                                                            HealthCheckerFeedback.LogTableError(tableName, reader, "Field " + "'" + tableName + ".id'" + " value is empty but should have a value", "id", "Unique ID", isValidRecord);
                                                        // The flag is set after either the warning or the
                                                        // error, so a finding counts the same either way.
                                                        isValidRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // A datecreated value counts as empty when it is NULL or
                                        // equal to VariantBlankDate. Any other date passes this
                                        // check, including the very old dates the date loop above
                                        // already warned about.
                                        case "datecreated":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckRequiredValues))
                                                {
                                                    // The right side of the || runs only for non-null
                                                    // values, so GetDateTime never receives a NULL.
                                                    if (reader.IsDBNull(valRequiredField.Key) || reader.GetDateTime(valRequiredField.Key) == VariantBlankDate)
                                                    {
                                                        if (yettobepostedWhereClause)
                                                            HealthCheckerFeedback.LogTableWarning(tableName, reader, "Field " + "'" + tableName + ".datecreated'" + " value is empty but should have a value", "id", "Unique ID", isValidRecord);
                                                        else
                                                            HealthCheckerFeedback.LogTableError(tableName, reader, "Field " + "'" + tableName + ".datecreated'" + " value is empty but should have a value", "id", "Unique ID", isValidRecord);
                                                        isValidRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // This case matches the datecreated one, but for
                                        // datemodified. It uses the same VariantBlankDate
                                        // comparison and the same warning-or-error choice.
                                        case "datemodified":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckRequiredValues))
                                                {
                                                    if (reader.IsDBNull(valRequiredField.Key) || reader.GetDateTime(valRequiredField.Key) == VariantBlankDate)
                                                    {
                                                        if (yettobepostedWhereClause)
                                                            HealthCheckerFeedback.LogTableWarning(tableName, reader, "Field " + "'" + tableName + ".datemodified'" + " value is empty but should have a value", "id", "Unique ID", isValidRecord);
                                                        else
                                                            HealthCheckerFeedback.LogTableError(tableName, reader, "Field " + "'" + tableName + ".datemodified'" + " value is empty but should have a value", "id", "Unique ID", isValidRecord);
                                                        isValidRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // state is read through GetInt16Safe, and NULL or 0 counts
                                        // as empty. The same column also sets
                                        // yettobepostedWhereClause, so a state of 2 both passes
                                        // this test and turns the other presence findings in the
                                        // row into warnings.
                                        case "state":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckRequiredValues))
                                                {
                                                    // For example, when state is NULL,
                                                    // yettobepostedWhereClause was false because the
                                                    // text was empty, so this finding is logged as an
                                                    // error. A state of 0 also gives an error, for the
                                                    // same reason.
                                                    if (reader.IsDBNull(valRequiredField.Key) || reader.GetInt16Safe(valRequiredField.Key) == 0)
                                                    {
                                                        if (yettobepostedWhereClause)
                                                            HealthCheckerFeedback.LogTableWarning(tableName, reader, "Field " + "'" + tableName + ".state'" + " value is empty but should have a value", "id", "Unique ID", isValidRecord);
                                                        else
                                                            HealthCheckerFeedback.LogTableError(tableName, reader, "Field " + "'" + tableName + ".state'" + " value is empty but should have a value", "id", "Unique ID", isValidRecord);
                                                        isValidRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_ref counts as empty when it is NULL or reads as empty
                                        // text. The messages here spell the table name directly
                                        // instead of building it from tableName.
                                        case "ww_ref":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckRequiredValues))
                                                {
                                                    // Only exactly empty text matches. Whether a value
                                                    // made only of spaces counts as empty depends on
                                                    // what GetStringSafe returns.
                                                    if (reader.IsDBNull(valRequiredField.Key) || reader.GetStringSafe(valRequiredField.Key) == "")
                                                    {
                                                        if (yettobepostedWhereClause)
                                                            HealthCheckerFeedback.LogTableWarning(tableName, reader, "Field 'wesmp.ww_ref' value is empty but should have a value", "id", "Unique ID", isValidRecord);
                                                        else
                                                            HealthCheckerFeedback.LogTableError(tableName, reader, "Field 'wesmp.ww_ref' value is empty but should have a value", "id", "Unique ID", isValidRecord);
                                                        isValidRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_trdwks may range from -9 to 99. Going past either
                                        // bound is logged as an error, and the minimum and maximum
                                        // blocks run independently, under their own rules.
                                        case "ww_trdwks":
                                            {
                                                // With the minimum rule off, this block is skipped
                                                // entirely, and the maximum block below can still
                                                // run.
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // A zero value skips the comparison. That changes
                                                        // nothing here, because 0 already lies inside
                                                        // -9..99. For example, -12 is nonzero, so
                                                        // FieldValueIsLess decides against -9, and a true
                                                        // result logs an error quoting -12.
                                                        decimal minDatabaseValue = -9;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_trdwks' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                // The value is read again for the maximum test
                                                // rather than reused. A NULL is already filtered out
                                                // by IsDBNull before GetDecimalSafe runs.
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 100 or 99.5 is nonzero, so the
                                                        // comparison runs against 99. The value 99 itself is
                                                        // the largest value the message would call allowed.
                                                        decimal maxDatabaseValue = 99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_trdwks' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                // This break lies inside the case block, after both
                                                // range blocks have run, so each range case ends
                                                // only after both checks.
                                                break;
                                            }
                                        // ww_workwks has the same bounds and the same error level
                                        // as ww_trdwks. Only the field name in the messages
                                        // differs.
                                        case "ww_workwks":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -9.5 lies below -9, and the error
                                                        // message shows it through String.Format with the
                                                        // current culture's decimal formatting.
                                                        decimal minDatabaseValue = -9;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_workwks' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // A stored 120 would be nonzero and above 99, so
                                                        // FieldValueIsGreater decides whether the error for
                                                        // ww_workwks is logged.
                                                        decimal maxDatabaseValue = 99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_workwks' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_cavearn uses much wider bounds, -999,999,999,999 to
                                        // 9,999,999,999,999, and logs warnings with "expected"
                                        // wording instead of errors. It still sets isValidRecord
                                        // to false.
                                        case "ww_cavearn":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // The negative bound has twelve 9s and the positive
                                                        // one has thirteen. The integer literal converts to
                                                        // decimal exactly, so the comparison is not rounded.
                                                        decimal minDatabaseValue = -999999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                // A warning rather than an error is the only
                                                                // difference from the narrow-range fields. The flag
                                                                // update after it is the same.
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_cavearn' value '{0}' is less than the expected minimum value '-999999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 10,000,000,000,000 is one above
                                                        // 9,999,999,999,999 and is the smallest whole value
                                                        // that could trip this test.
                                                        decimal maxDatabaseValue = 9999999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_cavearn' value '{0}' is greater than the expected maximum value '9999999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_oavearn shares ww_cavearn's wide bounds and warning
                                        // level, and only the field name in the text differs.
                                        case "ww_oavearn":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -1,000,000,000,000 is one below the
                                                        // minimum, so it is nonzero and goes to
                                                        // FieldValueIsLess.
                                                        decimal minDatabaseValue = -999999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_oavearn' value '{0}' is less than the expected minimum value '-999999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // The upper bound equals ww_cavearn's. Any change to
                                                        // one of these two bounds should be weighed against
                                                        // the other.
                                                        decimal maxDatabaseValue = 9999999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_oavearn' value '{0}' is greater than the expected maximum value '9999999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_highwkc is another -9..99 field whose findings are
                                        // logged as errors.
                                        case "ww_highwkc":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // A NULL is filtered out before this line, and 0 is
                                                        // filtered out below. Only nonzero values such as
                                                        // -10 reach the comparison with -9.
                                                        decimal minDatabaseValue = -9;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_highwkc' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 150 would go to FieldValueIsGreater
                                                        // against 99, while 42 lies within range and logs
                                                        // nothing.
                                                        decimal maxDatabaseValue = 99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_highwkc' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_highamc uses -999,999,999 to 9,999,999,999 and logs
                                        // warnings. The minimum has nine 9s and the maximum has
                                        // ten.
                                        case "ww_highamc":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -1,000,000,000 is one below this
                                                        // bound, so it reaches FieldValueIsLess as a nonzero
                                                        // value.
                                                        decimal minDatabaseValue = -999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_highamc' value '{0}' is less than the expected minimum value '-999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // A stored 10,000,000,000 is the smallest whole
                                                        // value above this bound, and the warning quotes it
                                                        // as read.
                                                        decimal maxDatabaseValue = 9999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_highamc' value '{0}' is greater than the expected maximum value '9999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_lowwkc follows the same -9..99 error pattern as
                                        // ww_highwkc.
                                        case "ww_lowwkc":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // Both blocks in this case read the value separately
                                                        // through GetDecimalSafe, one for each enabled rule.
                                                        decimal minDatabaseValue = -9;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_lowwkc' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 99.01 is above 99, and 0 is never
                                                        // compared because of the nonzero guard below.
                                                        decimal maxDatabaseValue = 99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_lowwkc' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_lowamc uses the -999,999,999..9,999,999,999 warning
                                        // range, the same as ww_highamc.
                                        case "ww_lowamc":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // Only the message text names ww_lowamc. The bound
                                                        // values are the same literals used for the other
                                                        // amount-style fields.
                                                        decimal minDatabaseValue = -999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_lowamc' value '{0}' is less than the expected minimum value '-999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 12,500,000,000 is nonzero and above
                                                        // this bound, so the comparison decides whether the
                                                        // warning is logged.
                                                        decimal maxDatabaseValue = 9999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_lowamc' value '{0}' is greater than the expected maximum value '9999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_highwkp is checked against -9..99, and its findings
                                        // are logged as errors.
                                        case "ww_highwkp":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -20 is reported against -9, while -9
                                                        // itself is the lowest value the message treats as
                                                        // allowed.
                                                        decimal minDatabaseValue = -9;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_highwkp' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // Values from 1 to 99 pass silently. For example,
                                                        // 250 goes to FieldValueIsGreater.
                                                        decimal maxDatabaseValue = 99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_highwkp' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_highamp uses the -999,999,999..9,999,999,999 range at
                                        // warning level.
                                        case "ww_highamp":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // The asymmetric bounds allow positive values ten
                                                        // times as large as negative ones. For example,
                                                        // -2,000,000,000 exceeds the negative limit, while
                                                        // 2,000,000,000 lies within the positive one.
                                                        decimal minDatabaseValue = -999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_highamp' value '{0}' is less than the expected minimum value '-999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 9,999,999,999.50 is nonzero and lies
                                                        // just above the bound, so it is passed to the
                                                        // comparison.
                                                        decimal maxDatabaseValue = 9999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_highamp' value '{0}' is greater than the expected maximum value '9999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_lowwkp is another -9..99 field logged at error level.
                                        case "ww_lowwkp":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // The guard below skips 0. For example, -15 is
                                                        // compared with -9.
                                                        decimal minDatabaseValue = -9;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_lowwkp' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 100 is compared with 99, while NULL
                                                        // never reaches this line because IsDBNull filters
                                                        // it out first.
                                                        decimal maxDatabaseValue = 99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_lowwkp' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_lowamp uses the warning range shared by the other
                                        // amount fields.
                                        case "ww_lowamp":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // Passing isValidRecord to the log call before
                                                        // setting it to false means the call sees the flag
                                                        // as it stood before this finding.
                                                        decimal minDatabaseValue = -999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_lowamp' value '{0}' is less than the expected minimum value '-999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 15,000,000,000 lies above the bound,
                                                        // and 9,999,999,999 itself lies within it.
                                                        decimal maxDatabaseValue = 9999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_lowamp' value '{0}' is greater than the expected maximum value '9999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_twkspd is checked against -9..99, and its findings
                                        // are logged as errors.
                                        case "ww_twkspd":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -9.01 lies below the bound and is
                                                        // nonzero, so it is compared.
                                                        decimal minDatabaseValue = -9;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_twkspd' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // A value of 99.99 passes the nonzero guard and is
                                                        // above 99, so the comparison decides whether the
                                                        // error is logged.
                                                        decimal maxDatabaseValue = 99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_twkspd' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_lwkspd follows the ww_twkspd pattern exactly, apart
                                        // from the name.
                                        case "ww_lwkspd":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -30 is nonzero and below -9, and the
                                                        // error quotes -30.
                                                        decimal minDatabaseValue = -9;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_lwkspd' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 1000 goes to FieldValueIsGreater
                                                        // against 99.
                                                        decimal maxDatabaseValue = 99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_lwkspd' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_twksrm is another -9..99 error field.
                                        case "ww_twksrm":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // Each range block opens with its own rule test, so
                                                        // switching off CheckMinValueRange silences only
                                                        // this half.
                                                        decimal minDatabaseValue = -9;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_twksrm' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 101 is above 99, and the value is
                                                        // read again here even if the minimum block already
                                                        // read it.
                                                        decimal maxDatabaseValue = 99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_twksrm' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_lwksrm uses the same bounds and level as ww_twksrm.
                                        case "ww_lwksrm":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -11 is compared with -9. The bound
                                                        // appears both in this variable and in the message
                                                        // literal, so a change must touch both.
                                                        decimal minDatabaseValue = -9;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_lwksrm' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // The maximum 99 also appears as text inside the
                                                        // message, so changing it here alone would leave the
                                                        // message out of step.
                                                        decimal maxDatabaseValue = 99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_lwksrm' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_tsmppd uses the amount warning range, -999,999,999 to
                                        // 9,999,999,999.
                                        case "ww_tsmppd":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -1,500,000,000 lies below this bound
                                                        // and reaches the comparison.
                                                        decimal minDatabaseValue = -999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_tsmppd' value '{0}' is less than the expected minimum value '-999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 20,000,000,000 lies above this bound,
                                                        // and the warning quotes it.
                                                        decimal maxDatabaseValue = 9999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_tsmppd' value '{0}' is greater than the expected maximum value '9999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_lsmppd uses the same range and warning level as
                                        // ww_tsmppd.
                                        case "ww_lsmppd":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // The bound and its message text must be changed
                                                        // together, as in every range case.
                                                        decimal minDatabaseValue = -999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_lsmppd' value '{0}' is less than the expected minimum value '-999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 10,000,000,001 would reach
                                                        // FieldValueIsGreater as a nonzero value.
                                                        decimal maxDatabaseValue = 9999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_lsmppd' value '{0}' is greater than the expected maximum value '9999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_specind is checked against -9..99, and its findings
                                        // are logged as errors.
                                        case "ww_specind":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -10 is compared, while 0 is skipped
                                                        // and NULL is filtered out before this line.
                                                        decimal minDatabaseValue = -9;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_specind' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 100 would be compared with 99. Values
                                                        // from 1 to 99 pass.
                                                        decimal maxDatabaseValue = 99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_specind' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // From here the pattern repeats for eight numbered groups,
                                        // 1 to 8. Each group has a prd field and a prpdf field
                                        // bounded -9..99 with errors, and a pay field bounded
                                        // -999,999,999..9,999,999,999 with warnings.
                                        case "ww_1prd":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, ww_1prd holding -12 reaches the
                                                        // comparison against -9.
                                                        decimal minDatabaseValue = -9;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_1prd' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, ww_1prd holding 120 reaches the
                                                        // comparison against 99.
                                                        decimal maxDatabaseValue = 99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_1prd' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_1prpdf shares the -9..99 error bounds of ww_1prd.
                                        case "ww_1prpdf":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -9.5 reaches FieldValueIsLess because
                                                        // it is nonzero.
                                                        decimal minDatabaseValue = -9;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_1prpdf' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 99.5 reaches FieldValueIsGreater
                                                        // against 99.
                                                        decimal maxDatabaseValue = 99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_1prpdf' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_1pay uses the amount warning range rather than the
                                        // narrow error range.
                                        case "ww_1pay":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -1,000,000,000 is nonzero and below
                                                        // -999,999,999.
                                                        decimal minDatabaseValue = -999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_1pay' value '{0}' is less than the expected minimum value '-999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 10,000,000,000 is nonzero and above
                                                        // 9,999,999,999.
                                                        decimal maxDatabaseValue = 9999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_1pay' value '{0}' is greater than the expected maximum value '9999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_2prd repeats the ww_1prd check for group 2.
                                        case "ww_2prd":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -50 reaches the comparison against
                                                        // -9.
                                                        decimal minDatabaseValue = -9;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_2prd' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 200 reaches the comparison against
                                                        // 99.
                                                        decimal maxDatabaseValue = 99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_2prd' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_2prpdf repeats the ww_1prpdf check for group 2.
                                        case "ww_2prpdf":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // NULL is filtered out first, and 0 is skipped by
                                                        // the guard. Only other values are compared.
                                                        decimal minDatabaseValue = -9;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_2prpdf' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 100 is compared, while 50 lies within
                                                        // range.
                                                        decimal maxDatabaseValue = 99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_2prpdf' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_2pay repeats the ww_1pay warning range for group 2.
                                        case "ww_2pay":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -3,000,000,000 lies below the bound.
                                                        decimal minDatabaseValue = -999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_2pay' value '{0}' is less than the expected minimum value '-999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 11,000,000,000 lies above the bound.
                                                        decimal maxDatabaseValue = 9999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_2pay' value '{0}' is greater than the expected maximum value '9999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_3prd follows the same -9..99 error rule as the other
                                        // prd fields.
                                        case "ww_3prd":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -10 is compared with -9.
                                                        decimal minDatabaseValue = -9;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_3prd' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 150 is compared with 99.
                                                        decimal maxDatabaseValue = 99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_3prd' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_3prpdf follows the prpdf pattern, with bounds -9..99
                                        // and errors.
                                        case "ww_3prpdf":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -9.25 lies below the bound and is
                                                        // compared.
                                                        decimal minDatabaseValue = -9;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_3prpdf' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 99.25 lies above the bound and is
                                                        // compared.
                                                        decimal maxDatabaseValue = 99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_3prpdf' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_3pay follows the pay pattern, with warnings and the
                                        // wide amount range.
                                        case "ww_3pay":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -999,999,999.01 lies just below the
                                                        // bound.
                                                        decimal minDatabaseValue = -999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_3pay' value '{0}' is less than the expected minimum value '-999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 9,999,999,999.01 lies just above the
                                                        // bound.
                                                        decimal maxDatabaseValue = 9999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_3pay' value '{0}' is greater than the expected maximum value '9999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_4prd follows the prd pattern for group 4.
                                        case "ww_4prd":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -99 is nonzero and below -9, so it is
                                                        // compared.
                                                        decimal minDatabaseValue = -9;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_4prd' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 999 is nonzero and above 99, so it is
                                                        // compared.
                                                        decimal maxDatabaseValue = 99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_4prd' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_4prpdf follows the prpdf pattern for group 4.
                                        case "ww_4prpdf":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -40 is compared with -9.
                                                        decimal minDatabaseValue = -9;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_4prpdf' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 400 is compared with 99.
                                                        decimal maxDatabaseValue = 99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_4prpdf' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_4pay follows the pay pattern for group 4.
                                        case "ww_4pay":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -4,000,000,000 is compared with
                                                        // -999,999,999.
                                                        decimal minDatabaseValue = -999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_4pay' value '{0}' is less than the expected minimum value '-999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 40,000,000,000 is compared with
                                                        // 9,999,999,999.
                                                        decimal maxDatabaseValue = 9999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_4pay' value '{0}' is greater than the expected maximum value '9999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_5prd follows the prd pattern for group 5.
                                        case "ww_5prd":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -55 is compared with -9.
                                                        decimal minDatabaseValue = -9;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_5prd' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 555 is compared with 99.
                                                        decimal maxDatabaseValue = 99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_5prd' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_5prpdf follows the prpdf pattern for group 5.
                                        case "ww_5prpdf":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -9.9 is nonzero and below -9.
                                                        decimal minDatabaseValue = -9;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_5prpdf' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 99.9 is nonzero and above 99.
                                                        decimal maxDatabaseValue = 99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_5prpdf' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_5pay follows the pay pattern for group 5.
                                        case "ww_5pay":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -5,000,000,000 is compared with
                                                        // -999,999,999.
                                                        decimal minDatabaseValue = -999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_5pay' value '{0}' is less than the expected minimum value '-999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 50,000,000,000 is compared with
                                                        // 9,999,999,999.
                                                        decimal maxDatabaseValue = 9999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_5pay' value '{0}' is greater than the expected maximum value '9999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_6prd follows the prd pattern for group 6.
                                        case "ww_6prd":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -66 is compared with -9.
                                                        decimal minDatabaseValue = -9;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_6prd' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 666 is compared with 99.
                                                        decimal maxDatabaseValue = 99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_6prd' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_6prpdf follows the prpdf pattern for group 6.
                                        case "ww_6prpdf":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -16 is compared with -9.
                                                        decimal minDatabaseValue = -9;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_6prpdf' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 160 is compared with 99.
                                                        decimal maxDatabaseValue = 99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_6prpdf' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_6pay follows the pay pattern for group 6.
                                        case "ww_6pay":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -6,000,000,000 is compared with
                                                        // -999,999,999.
                                                        decimal minDatabaseValue = -999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_6pay' value '{0}' is less than the expected minimum value '-999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 60,000,000,000 is compared with
                                                        // 9,999,999,999.
                                                        decimal maxDatabaseValue = 9999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_6pay' value '{0}' is greater than the expected maximum value '9999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_7prd follows the prd pattern for group 7.
                                        case "ww_7prd":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -77 is compared with -9.
                                                        decimal minDatabaseValue = -9;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_7prd' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 777 is compared with 99.
                                                        decimal maxDatabaseValue = 99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_7prd' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_7prpdf follows the prpdf pattern for group 7.
                                        case "ww_7prpdf":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -17 is compared with -9.
                                                        decimal minDatabaseValue = -9;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_7prpdf' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 170 is compared with 99.
                                                        decimal maxDatabaseValue = 99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_7prpdf' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_7pay follows the pay pattern for group 7.
                                        case "ww_7pay":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -7,000,000,000 is compared with
                                                        // -999,999,999.
                                                        decimal minDatabaseValue = -999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_7pay' value '{0}' is less than the expected minimum value '-999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 70,000,000,000 is compared with
                                                        // 9,999,999,999.
                                                        decimal maxDatabaseValue = 9999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_7pay' value '{0}' is greater than the expected maximum value '9999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_8prd follows the prd pattern for group 8, the last
                                        // numbered group.
                                        case "ww_8prd":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -88 is compared with -9.
                                                        decimal minDatabaseValue = -9;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_8prd' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 888 is compared with 99.
                                                        decimal maxDatabaseValue = 99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_8prd' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_8prpdf follows the prpdf pattern for group 8.
                                        case "ww_8prpdf":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -18 is compared with -9.
                                                        decimal minDatabaseValue = -9;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_8prpdf' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 180 is compared with 99.
                                                        decimal maxDatabaseValue = 99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_8prpdf' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_8pay follows the pay pattern for group 8.
                                        case "ww_8pay":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -8,000,000,000 is compared with
                                                        // -999,999,999.
                                                        decimal minDatabaseValue = -999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_8pay' value '{0}' is less than the expected minimum value '-999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 80,000,000,000 is compared with
                                                        // 9,999,999,999.
                                                        decimal maxDatabaseValue = 9999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_8pay' value '{0}' is greater than the expected maximum value '9999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_minpay uses the same amount warning range as the
                                        // numbered pay fields.
                                        case "ww_minpay":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -1,234,567,890 lies below the bound
                                                        // and is compared.
                                                        decimal minDatabaseValue = -999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_minpay' value '{0}' is less than the expected minimum value '-999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 12,345,678,901 lies above the bound
                                                        // and is compared.
                                                        decimal maxDatabaseValue = 9999999999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(tableName, reader, String.Format("Field 'wesmp.ww_minpay' value '{0}' is greater than the expected maximum value '9999999999' for this field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_highwkt is checked against -9..99, and its findings
                                        // are logged as errors.
                                        case "ww_highwkt":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -19 is compared with -9.
                                                        decimal minDatabaseValue = -9;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_highwkt' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 199 is compared with 99.
                                                        decimal maxDatabaseValue = 99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_highwkt' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_lowwkt uses the same bounds and level as ww_highwkt.
                                        case "ww_lowwkt":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -29 is compared with -9.
                                                        decimal minDatabaseValue = -9;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_lowwkt' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 299 is compared with 99.
                                                        decimal maxDatabaseValue = 99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_lowwkt' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_wksadj allows a wider range, -99 to 999, and still
                                        // logs errors. It is one of three fields with these
                                        // bounds.
                                        case "ww_wksadj":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -50 lies inside this range and would
                                                        // pass, unlike in the -9..99 fields, while -100 is
                                                        // compared.
                                                        decimal minDatabaseValue = -99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_wksadj' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 500 passes, and 1000 is compared with
                                                        // 999.
                                                        decimal maxDatabaseValue = 999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_wksadj' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_tdaybf returns to the narrow -9..99 error range.
                                        case "ww_tdaybf":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -10 is compared with -9.
                                                        decimal minDatabaseValue = -9;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_tdaybf' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 100 is compared with 99.
                                                        decimal maxDatabaseValue = 99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_tdaybf' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_ldaycf uses the same -9..99 bounds as ww_tdaybf.
                                        case "ww_ldaycf":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -12 is compared with -9.
                                                        decimal minDatabaseValue = -9;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_ldaycf' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 120 is compared with 99.
                                                        decimal maxDatabaseValue = 99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_ldaycf' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_tdaypd uses the wider -99..999 error range, like
                                        // ww_wksadj.
                                        case "ww_tdaypd":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -99 is the lowest value the message
                                                        // treats as allowed, and -100 is compared.
                                                        decimal minDatabaseValue = -99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_tdaypd' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 365 passes, and 1000 is compared with
                                                        // 999.
                                                        decimal maxDatabaseValue = 999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_tdaypd' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                        // ww_ldaypd uses the same -99..999 bounds as ww_tdaypd and
                                        // is the last case in the switch.
                                        case "ww_ldaypd":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, -150 lies below -99 and is compared.
                                                        decimal minDatabaseValue = -99;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsLess<decimal>(valRequiredField.Key, minDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_ldaypd' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValueRange))
                                                {
                                                    if (!reader.IsDBNull(valRequiredField.Key))
                                                    {
                                                        decimal fieldValueDecimal = reader.GetDecimalSafe(valRequiredField.Key);
                                                        // For example, 1500 lies above 999 and is compared.
                                                        decimal maxDatabaseValue = 999;
                                                        if (fieldValueDecimal != 0)
                                                            if (reader.FieldValueIsGreater<decimal>(valRequiredField.Key, maxDatabaseValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(tableName, reader, String.Format("Field 'wesmp.ww_ldaypd' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldValueDecimal), "id", "Unique ID", isValidRecord);
                                                                isValidRecord = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            }
                                    }
                                }
                            }
                        }
                        // The reader is closed once the loop ends, whether all rows were read or
                        // the scan stopped after a cancel.
                        reader.Close();
                        // Clearing the variable leaves no usable reference to the closed reader.
                        reader = null;
                    }
                    // This is logged whether or not the reader was obtained, so the timer opened
                    // above is always ended when the scan branch runs.
                    HealthCheckerFeedback.LogEndTime("DHC.Table." + tableName + ",Summary,Invalid values");
                }

                // Duplicates are found with one grouping query instead of during the row scan, so
                // this stage needs no data from the scan.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicates))
                {
                    // The start and end times are logged whenever the rule is on, even when the
                    // three conditions below skip the query.
                    HealthCheckerFeedback.LogStartTime("DHC.Table." + tableName + ",Summary,Duplicates");
                    // The check is skipped after a cancel, during a pre-migration check, or when
                    // the table has no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (!IsPreMigrationHealthCheck)
                            if (columns.Contains("id"))
                            {
                                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                                // The database groups the rows by id and returns one row per id
                                // that appears more than once. For example, if id 15 appears three
                                // times, one row is returned with a count of 3, and one message is
                                // logged for it.
                                SqlDataReader duplRecsDr = Database.GetDataReader(
                                    "SELECT [id], count(*) FROM [wesmp] GROUP BY [id] HAVING count(*) > 1",
                                    tableName, string.Empty);
                                // A null reader skips the loop quietly, and the end time is still
                                // logged.
                                if (duplRecsDr != null)
                                {
                                    int i = 0;
                                    // This loop does not test ProcessCancelled, so every duplicate
                                    // group is read even after a cancel request arrives.
                                    while (duplRecsDr.Read())
                                    {
                                        // The id text comes from GetExpression on the grouped row.
                                        // The last argument is true for the first row and again
                                        // each time the counter wraps.
                                        HealthCheckerFeedback.LogTableError(tableName, duplRecsDr,
                                                                            "Duplicate values" + " '" +
                                                                            duplRecsDr.GetExpression("id") + "'" +
                                                                            " found in" + " 'id'." +
                                                                            " This should be unique.", "id",
                                                                            "Unique ID", i == 0);
                                        // For example, rows 1 and 100,001 pass true as the last
                                        // argument, and all other rows pass false.
                                        i++;
                                        // The wrap keeps i within 0..99,999, so i == 0 comes round
                                        // again every 100,000 rows.
                                        if (i == 100000) i = 0;
                                    }
                                    // The duplicate reader is closed before the orphan stage opens
                                    // its own reader.
                                    duplRecsDr.Close();
                                    duplRecsDr = null;
                                }
                            }
                    HealthCheckerFeedback.LogEndTime("DHC.Table." + tableName + ",Summary,Duplicates");
                }

                // A wesmp row is an orphan when its ww_ref has no matching wn_ref row in wname.
                // The check needs ww_ref in this table and wn_ref in wname.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckOrphans))
                {
                    // The stage is skipped after a cancel or when the table has no ww_ref column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (columns.Contains("ww_ref"))
                        {

                            // The key names the parent table, so this timing is kept apart from
                            // the outer ",Orphans" key logged at the end.
                            HealthCheckerFeedback.LogStartTime("DHC.Table." + tableName + ",wname,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            // wname's columns are fetched here so that the join is built only when
                            // the parent key column exists.
                            string[] parentTablecolumns = Database.GetAllFieldNames("wname", "wesmp");
                            // Without wn_ref in wname, no query runs, but the start and end times
                            // for the stage are still logged.
                            if (parentTablecolumns.Contains("wn_ref"))
                            {
                                // The LEFT OUTER JOIN keeps every child row, and parent.wn_ref IS
                                // NULL keeps those without a match. The ww_ref <> '' condition
                                // drops blank references. Under SQL Server rules it also drops
                                // NULL references, and values made only of spaces, since trailing
                                // spaces are ignored when comparing.
                                SqlDataReader orphanDr = Database.GetDataReader(
                                    string.Format("SELECT child.* FROM [wesmp] child LEFT OUTER JOIN [wname] parent on child.[ww_ref] = parent.[wn_ref] where parent.[wn_ref] is null and (child.[ww_ref] <> '') ",
                                                  Environment.NewLine), tableName, string.Empty);
                                // A null reader skips the loop, and the start and end timing still
                                // pair up.
                                if (orphanDr != null)
                                {
                                    int i = 0;
                                    // As in the duplicate loop, cancellation is not tested here,
                                    // so every orphan row is reported.
                                    while (orphanDr.Read())
                                    {
                                        // Each message names wname and the unmatched key,
                                        // formatted by ToKeyDisplayText. The true or false
                                        // argument follows the same 100,000-row cycle as the
                                        // duplicate loop.
                                        HealthCheckerFeedback.LogTableError(tableName, orphanDr,
                                                                            "Referential integrity issue. No matching record can be found in" +
                                                                            " 'wname'" +
                                                                            " for foreign key" + " '" +
                                                                            orphanDr["ww_ref"].ToKeyDisplayText() +
                                                                            "'", "id", "Unique ID", i == 0);
                                        // For example, after 100,000 orphan rows the counter
                                        // wraps, and the next row again passes true as the last
                                        // argument.
                                        i++;
                                        if (i == 100000) i = 0;
                                    }
                                    // The orphan reader is closed after its last row, before the
                                    // outer end time is logged.
                                    orphanDr.Close();
                                    orphanDr = null;
                                }
                            }
                            // This ends the ",wname,Orphans" timing started above and always runs
                            // when ww_ref exists.
                            HealthCheckerFeedback.LogEndTime("DHC.Table." + tableName + ",wname,Orphans");
                        }

                    // This outer ",Orphans" end time runs whenever the orphan rule is on, even
                    // when the inner start and end were skipped because ww_ref was missing.
                    HealthCheckerFeedback.LogEndTime("DHC.Table." + tableName + ",Orphans");
                }
            }
            // This closes the phase opened at the top. It runs on every path, including when the
            // table does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
