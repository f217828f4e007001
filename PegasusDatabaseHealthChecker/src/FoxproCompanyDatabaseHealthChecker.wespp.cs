/*
 * Scans the wespp table of a FoxPro company database and reports bad data through
 * HealthCheckerFeedback, all inside one method that forms a single logged phase. It first reads
 * the table's column names and builds three lists from them. One list holds fields whose values
 * must be readable, one holds date fields to test for very old dates, and one holds every known
 * field with its reader ordinal for the per-field rules. A single pass over a data reader applies
 * those lists to each row. Separate SQL queries then look for repeated id values and for wespp
 * rows whose wpp_ref has no match in wname. Each check runs only when DoCheckRule allows its rule
 * type, and the row scan, the duplicate check and the orphan check each test ProcessCancelled
 * before doing work.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the wespp checks in a fixed order: column discovery, then the row scan, then
        /// duplicates, then orphans. It returns nothing and reports findings only through
        /// HealthCheckerFeedback. When the table does not exist, only the phase start and phase end
        /// are logged. Nothing else in the method depends on state left by an earlier call.
        /// </summary>
        private void ValidateTable_wespp()
        {
            // Opens the phase that LogPhaseEnd closes on the method's last line. That end call
            // sits outside the table-exists test, so the phase is closed whether or not wespp is
            // present. Any new check added to this method should go between these two calls so its
            // messages belong to this phase.
            HealthCheckerFeedback.LogPhaseStart("Table wespp", "wespp", "Pater/Adopt Emp Detl");
            // Every check below depends on the table being there. A missing wespp table produces
            // no error from this method, just an empty phase with a start and an end.
            if (Database.DoesTableExist("wespp"))
            {
                // Column names are read once here and reused by every Contains test below. A
                // column that this company's table lacks is therefore left out of each list
                // instead of causing a reader error later. The same array is also used to compute
                // reader ordinals, so its order must match the column order of SELECT * on wespp.
                String[] arrFields = Database.GetAllFieldNames("wespp", "");
                // Fields in this list are read with ToString on every row only to prove that the
                // provider can convert them. The resulting string is not examined. Each add needs
                // both the Mandatory rule and the column's presence, so the list is empty when the
                // rule is off.
                List<string> MandatoryValueFields = new List<string>();
                // DoCheckRule is called again for each field, not once for the whole block. With
                // the Mandatory rule off, every test fails and no field is read-tested. With it
                // on, the list has up to 54 entries, one for each line in this block whose column
                // exists.
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("id")) MandatoryValueFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_trdwks")) MandatoryValueFields.Add("wpp_trdwks");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_wrkwks")) MandatoryValueFields.Add("wpp_wrkwks");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_cavern")) MandatoryValueFields.Add("wpp_cavern");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_oavern")) MandatoryValueFields.Add("wpp_oavern");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_ppwks")) MandatoryValueFields.Add("wpp_ppwks");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_appwks")) MandatoryValueFields.Add("wpp_appwks");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_ppwkc")) MandatoryValueFields.Add("wpp_ppwkc");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_amc")) MandatoryValueFields.Add("wpp_amc");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_ppwkp")) MandatoryValueFields.Add("wpp_ppwkp");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_amp")) MandatoryValueFields.Add("wpp_amp");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_twkspd")) MandatoryValueFields.Add("wpp_twkspd");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_lwkspd")) MandatoryValueFields.Add("wpp_lwkspd");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_twksrm")) MandatoryValueFields.Add("wpp_twksrm");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_lwksrm")) MandatoryValueFields.Add("wpp_lwksrm");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_tspppd")) MandatoryValueFields.Add("wpp_tspppd");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_lspppd")) MandatoryValueFields.Add("wpp_lspppd");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_specin")) MandatoryValueFields.Add("wpp_specin");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_wksadj")) MandatoryValueFields.Add("wpp_wksadj");
                // The numbered groups 1 to 8 each contribute a prd, a prpdf and a pay field in the
                // same order. The same triplets appear again in AllValueFields and in the switch
                // cases, where prd and prpdf get the -9 to 99 error range and pay gets the wider
                // warning range.
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_1prd")) MandatoryValueFields.Add("wpp_1prd");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_1prpdf")) MandatoryValueFields.Add("wpp_1prpdf");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_1pay")) MandatoryValueFields.Add("wpp_1pay");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_2prd")) MandatoryValueFields.Add("wpp_2prd");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_2prpdf")) MandatoryValueFields.Add("wpp_2prpdf");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_2pay")) MandatoryValueFields.Add("wpp_2pay");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_3prd")) MandatoryValueFields.Add("wpp_3prd");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_3prpdf")) MandatoryValueFields.Add("wpp_3prpdf");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_3pay")) MandatoryValueFields.Add("wpp_3pay");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_4prd")) MandatoryValueFields.Add("wpp_4prd");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_4prpdf")) MandatoryValueFields.Add("wpp_4prpdf");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_4pay")) MandatoryValueFields.Add("wpp_4pay");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_5prd")) MandatoryValueFields.Add("wpp_5prd");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_5prpdf")) MandatoryValueFields.Add("wpp_5prpdf");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_5pay")) MandatoryValueFields.Add("wpp_5pay");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_6prd")) MandatoryValueFields.Add("wpp_6prd");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_6prpdf")) MandatoryValueFields.Add("wpp_6prpdf");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_6pay")) MandatoryValueFields.Add("wpp_6pay");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_7prd")) MandatoryValueFields.Add("wpp_7prd");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_7prpdf")) MandatoryValueFields.Add("wpp_7prpdf");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_7pay")) MandatoryValueFields.Add("wpp_7pay");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_8prd")) MandatoryValueFields.Add("wpp_8prd");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_8prpdf")) MandatoryValueFields.Add("wpp_8prpdf");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_8pay")) MandatoryValueFields.Add("wpp_8pay");
                // The list continues with the remaining numeric columns. Of the five columns that
                // get emptiness checks later, only id is also in this read test. datecreated,
                // datemodified, state and wpp_ref are not read here.
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_type")) MandatoryValueFields.Add("wpp_type");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_tdaybf")) MandatoryValueFields.Add("wpp_tdaybf");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_ldaycf")) MandatoryValueFields.Add("wpp_ldaycf");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_tdaypd")) MandatoryValueFields.Add("wpp_tdaypd");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_ldaypd")) MandatoryValueFields.Add("wpp_ldaypd");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_othwks")) MandatoryValueFields.Add("wpp_othwks");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_lowwkc")) MandatoryValueFields.Add("wpp_lowwkc");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_lowwkp")) MandatoryValueFields.Add("wpp_lowwkp");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_lowamc")) MandatoryValueFields.Add("wpp_lowamc");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_lowamp")) MandatoryValueFields.Add("wpp_lowamp");
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory)) if (arrFields.Contains("wpp_lowwkt")) MandatoryValueFields.Add("wpp_lowwkt");

                // Each entry pairs a reader ordinal with a column name. The ordinal is the
                // column's index in arrFields plus one, because the scan query puts RecNo() as
                // recno in front of *, which shifts every table column one slot to the right. For
                // example, a column at index 4 in arrFields is read at ordinal 5, and reading it
                // at 4 would hit the previous column.
                List<KeyValuePair<int, string>> DateTimeValueFields = new List<KeyValuePair<int, string>>();
                // An entry is added only when the DateTimeValue rule is on and the column exists.
                // datecreated and datemodified are tested here for very old dates and are tested
                // again in the switch for being empty.
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValue)) if (arrFields.Contains("datecreated")) DateTimeValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValue)) if (arrFields.Contains("datemodified")) DateTimeValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValue)) if (arrFields.Contains("wpp_ewcdt")) DateTimeValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_ewcdt") + 1, "wpp_ewcdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValue)) if (arrFields.Contains("wpp_bduedt")) DateTimeValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_bduedt") + 1, "wpp_bduedt"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValue)) if (arrFields.Contains("wpp_babydt")) DateTimeValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_babydt") + 1, "wpp_babydt"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValue)) if (arrFields.Contains("wpp_qwdt")) DateTimeValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_qwdt") + 1, "wpp_qwdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValue)) if (arrFields.Contains("wpp_intldt")) DateTimeValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_intldt") + 1, "wpp_intldt"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValue)) if (arrFields.Contains("wpp_actldt")) DateTimeValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_actldt") + 1, "wpp_actldt"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValue)) if (arrFields.Contains("wpp_ppstdt")) DateTimeValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_ppstdt") + 1, "wpp_ppstdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValue)) if (arrFields.Contains("wpp_ppendt")) DateTimeValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_ppendt") + 1, "wpp_ppendt"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValue)) if (arrFields.Contains("wpp_pprtdt")) DateTimeValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_pprtdt") + 1, "wpp_pprtdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValue)) if (arrFields.Contains("wpp_specdt")) DateTimeValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_specdt") + 1, "wpp_specdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValue)) if (arrFields.Contains("wpp_rpstdt")) DateTimeValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_rpstdt") + 1, "wpp_rpstdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValue)) if (arrFields.Contains("wpp_rpendt")) DateTimeValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_rpendt") + 1, "wpp_rpendt"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValue)) if (arrFields.Contains("wpp_ltppdt")) DateTimeValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_ltppdt") + 1, "wpp_ltppdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValue)) if (arrFields.Contains("wpp_ltcndt")) DateTimeValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_ltcndt") + 1, "wpp_ltcndt"));
                // The eight numbered payment dates, 1pmtdt to 8pmtdt, follow the same numbering as
                // the prd, prpdf and pay groups. They get only the old-date test and have no case
                // in the switch.
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValue)) if (arrFields.Contains("wpp_1pmtdt")) DateTimeValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_1pmtdt") + 1, "wpp_1pmtdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValue)) if (arrFields.Contains("wpp_2pmtdt")) DateTimeValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_2pmtdt") + 1, "wpp_2pmtdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValue)) if (arrFields.Contains("wpp_3pmtdt")) DateTimeValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_3pmtdt") + 1, "wpp_3pmtdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValue)) if (arrFields.Contains("wpp_4pmtdt")) DateTimeValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_4pmtdt") + 1, "wpp_4pmtdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValue)) if (arrFields.Contains("wpp_5pmtdt")) DateTimeValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_5pmtdt") + 1, "wpp_5pmtdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValue)) if (arrFields.Contains("wpp_6pmtdt")) DateTimeValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_6pmtdt") + 1, "wpp_6pmtdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValue)) if (arrFields.Contains("wpp_7pmtdt")) DateTimeValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_7pmtdt") + 1, "wpp_7pmtdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValue)) if (arrFields.Contains("wpp_8pmtdt")) DateTimeValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_8pmtdt") + 1, "wpp_8pmtdt"));
                // sq_crdate and sq_amdate are checked only for old dates. Neither appears in
                // AllValueFields, so no emptiness or range rule touches them.
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValue)) if (arrFields.Contains("sq_crdate")) DateTimeValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValue)) if (arrFields.Contains("sq_amdate")) DateTimeValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValue)) if (arrFields.Contains("wpp_erppdt")) DateTimeValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_erppdt") + 1, "wpp_erppdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValue)) if (arrFields.Contains("wpp_othst")) DateTimeValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_othst") + 1, "wpp_othst"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValue)) if (arrFields.Contains("wpp_othen")) DateTimeValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_othen") + 1, "wpp_othen"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValue)) if (arrFields.Contains("wpp_othrtw")) DateTimeValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_othrtw") + 1, "wpp_othrtw"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValue)) if (arrFields.Contains("wpp_2wkldt")) DateTimeValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_2wkldt") + 1, "wpp_2wkldt"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValue)) if (arrFields.Contains("wpp_ppstd2")) DateTimeValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_ppstd2") + 1, "wpp_ppstd2"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValue)) if (arrFields.Contains("wpp_ppndd2")) DateTimeValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_ppndd2") + 1, "wpp_ppndd2"));

                // Unlike the two lists above, this one is not gated on any rule, so it holds every
                // known column that exists. The rule tests happen per field inside the switch. The
                // same plus-one ordinal offset applies, because the same scan query is read by
                // these entries.
                List<KeyValuePair<int, string>> AllValueFields = new List<KeyValuePair<int, string>>();
                // The first five entries, id, datecreated, datemodified, state and wpp_ref, get
                // emptiness checks. Every later entry gets lower and upper range checks. List
                // order sets the order of messages within a row.
                if (arrFields.Contains("id")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("id") + 1, "id"));
                if (arrFields.Contains("datecreated")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (arrFields.Contains("datemodified")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (arrFields.Contains("state")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("state") + 1, "state"));
                if (arrFields.Contains("wpp_ref")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_ref") + 1, "wpp_ref"));
                if (arrFields.Contains("wpp_trdwks")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_trdwks") + 1, "wpp_trdwks"));
                if (arrFields.Contains("wpp_wrkwks")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_wrkwks") + 1, "wpp_wrkwks"));
                if (arrFields.Contains("wpp_cavern")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_cavern") + 1, "wpp_cavern"));
                if (arrFields.Contains("wpp_oavern")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_oavern") + 1, "wpp_oavern"));
                if (arrFields.Contains("wpp_ppwks")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_ppwks") + 1, "wpp_ppwks"));
                if (arrFields.Contains("wpp_appwks")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_appwks") + 1, "wpp_appwks"));
                if (arrFields.Contains("wpp_ppwkc")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_ppwkc") + 1, "wpp_ppwkc"));
                if (arrFields.Contains("wpp_amc")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_amc") + 1, "wpp_amc"));
                if (arrFields.Contains("wpp_ppwkp")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_ppwkp") + 1, "wpp_ppwkp"));
                if (arrFields.Contains("wpp_amp")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_amp") + 1, "wpp_amp"));
                if (arrFields.Contains("wpp_twkspd")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_twkspd") + 1, "wpp_twkspd"));
                if (arrFields.Contains("wpp_lwkspd")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_lwkspd") + 1, "wpp_lwkspd"));
                if (arrFields.Contains("wpp_twksrm")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_twksrm") + 1, "wpp_twksrm"));
                if (arrFields.Contains("wpp_lwksrm")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_lwksrm") + 1, "wpp_lwksrm"));
                if (arrFields.Contains("wpp_tspppd")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_tspppd") + 1, "wpp_tspppd"));
                if (arrFields.Contains("wpp_lspppd")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_lspppd") + 1, "wpp_lspppd"));
                if (arrFields.Contains("wpp_specin")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_specin") + 1, "wpp_specin"));
                if (arrFields.Contains("wpp_wksadj")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_wksadj") + 1, "wpp_wksadj"));
                // As in the mandatory list, the eight numbered groups follow here as prd, prpdf
                // and pay triplets. Each name must match a case label exactly, or the field falls
                // through to the default branch and is skipped.
                if (arrFields.Contains("wpp_1prd")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_1prd") + 1, "wpp_1prd"));
                if (arrFields.Contains("wpp_1prpdf")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_1prpdf") + 1, "wpp_1prpdf"));
                if (arrFields.Contains("wpp_1pay")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_1pay") + 1, "wpp_1pay"));
                if (arrFields.Contains("wpp_2prd")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_2prd") + 1, "wpp_2prd"));
                if (arrFields.Contains("wpp_2prpdf")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_2prpdf") + 1, "wpp_2prpdf"));
                if (arrFields.Contains("wpp_2pay")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_2pay") + 1, "wpp_2pay"));
                if (arrFields.Contains("wpp_3prd")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_3prd") + 1, "wpp_3prd"));
                if (arrFields.Contains("wpp_3prpdf")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_3prpdf") + 1, "wpp_3prpdf"));
                if (arrFields.Contains("wpp_3pay")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_3pay") + 1, "wpp_3pay"));
                if (arrFields.Contains("wpp_4prd")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_4prd") + 1, "wpp_4prd"));
                if (arrFields.Contains("wpp_4prpdf")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_4prpdf") + 1, "wpp_4prpdf"));
                if (arrFields.Contains("wpp_4pay")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_4pay") + 1, "wpp_4pay"));
                if (arrFields.Contains("wpp_5prd")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_5prd") + 1, "wpp_5prd"));
                if (arrFields.Contains("wpp_5prpdf")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_5prpdf") + 1, "wpp_5prpdf"));
                if (arrFields.Contains("wpp_5pay")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_5pay") + 1, "wpp_5pay"));
                if (arrFields.Contains("wpp_6prd")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_6prd") + 1, "wpp_6prd"));
                if (arrFields.Contains("wpp_6prpdf")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_6prpdf") + 1, "wpp_6prpdf"));
                if (arrFields.Contains("wpp_6pay")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_6pay") + 1, "wpp_6pay"));
                if (arrFields.Contains("wpp_7prd")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_7prd") + 1, "wpp_7prd"));
                if (arrFields.Contains("wpp_7prpdf")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_7prpdf") + 1, "wpp_7prpdf"));
                if (arrFields.Contains("wpp_7pay")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_7pay") + 1, "wpp_7pay"));
                if (arrFields.Contains("wpp_8prd")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_8prd") + 1, "wpp_8prd"));
                if (arrFields.Contains("wpp_8prpdf")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_8prpdf") + 1, "wpp_8prpdf"));
                if (arrFields.Contains("wpp_8pay")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_8pay") + 1, "wpp_8pay"));
                // wpp_type and the day and week counters that follow use the small error ranges.
                // The four low amounts further down, wpp_lowwkc, wpp_lowwkp, wpp_lowamc and
                // wpp_lowamp, use the wide warning range.
                if (arrFields.Contains("wpp_type")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_type") + 1, "wpp_type"));
                if (arrFields.Contains("wpp_tdaybf")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_tdaybf") + 1, "wpp_tdaybf"));
                if (arrFields.Contains("wpp_ldaycf")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_ldaycf") + 1, "wpp_ldaycf"));
                if (arrFields.Contains("wpp_tdaypd")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_tdaypd") + 1, "wpp_tdaypd"));
                if (arrFields.Contains("wpp_ldaypd")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_ldaypd") + 1, "wpp_ldaypd"));
                if (arrFields.Contains("wpp_othwks")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_othwks") + 1, "wpp_othwks"));
                if (arrFields.Contains("wpp_lowwkc")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_lowwkc") + 1, "wpp_lowwkc"));
                if (arrFields.Contains("wpp_lowwkp")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_lowwkp") + 1, "wpp_lowwkp"));
                if (arrFields.Contains("wpp_lowamc")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_lowamc") + 1, "wpp_lowamc"));
                if (arrFields.Contains("wpp_lowamp")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_lowamp") + 1, "wpp_lowamp"));
                if (arrFields.Contains("wpp_lowwkt")) AllValueFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("wpp_lowwkt") + 1, "wpp_lowwkt"));

                // AllValueFields is filled whenever any listed column exists, so this test is
                // false only when the table has none of them. In that case the scan, its timing
                // pair and its reader are all skipped, and the method goes on to the duplicate and
                // orphan checks.
                if (MandatoryValueFields.Count > 0 || DateTimeValueFields.Count > 0 || AllValueFields.Count > 0)
                {
                    // This progress message comes before the timing entry. Later batch messages
                    // within the scan reuse the same wording with a batch number appended.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The label is matched by the LogEndTime call after the scan. Both strings
                    // must stay identical for the start and end entries to pair up.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wespp,Summary,Invalid values");
                    // The leading recno column shifts every table column one ordinal to the right,
                    // which is why every stored ordinal has one added. The reader is held open for
                    // the whole scan and is closed only after the loop ends.
                    OleDbDataReader ordTable = Database.GetDataReader("SELECT RecNo() as recno, * FROM wespp", "wespp");
                    // When no reader is returned, the row scan is skipped, but LogEndTime below
                    // still runs so the timing entry is closed.
                    if (ordTable != null)
                    {
                        // Counts mandatory-field reads, not rows. It is reset each time it reaches
                        // 100000 and a batch progress message is logged.
                        var iCount = 0;
                        // Starts true and is set false after the first logged issue in most paths,
                        // and nothing sets it back. It is therefore true only for the first such
                        // issue in the whole table scan, and it is passed as the last argument to
                        // LogTableError and LogTableWarning. The date checks pass true directly
                        // and leave this flag unchanged.
                        var bErrorHolder = true;
                        // Number of batch messages logged so far. With all 54 mandatory fields
                        // present, 1851 rows make 99954 reads, so the first batch message is
                        // logged part way through row 1852.
                        var iBatchCount = 0;
                        // Holds the last value read in the mandatory loop. Only whether the read
                        // succeeds matters. The stored text is not used afterwards.
                        string strCheckValue = string.Empty;

                        // Cancellation is tested before each Read, so a cancel stops the loop
                        // after the current row finishes. The reader is then closed below as
                        // usual.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && ordTable.Read())
                        {
                            // Created fresh for each row. It holds the names of mandatory fields
                            // whose read raised InvalidOperationException, so that the switch for
                            // the same row leaves those fields alone.
                            List<string> ErrorCausingFields = new List<string>();

                            #region Check Mandatory Value Fields
                            // Empty when the Mandatory rule is off, in which case no read test
                            // runs and no batch counter advances for the row.
                            foreach (var strMandatoryFieldName in MandatoryValueFields)
                            {
                                try
                                {
                                    // Reading by name through the indexer makes the provider
                                    // convert the stored value. A value the provider cannot decode
                                    // throws here, before any rule logic sees it.
                                    strCheckValue = ordTable[strMandatoryFieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // A decimal conversion failure is reported with a
                                    // plain-language hint about oversized values instead of the
                                    // provider's text. Every other InvalidOperationException has
                                    // its own message included. The match is on the start of the
                                    // message text, so a provider that words this error
                                    // differently takes the second branch.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wespp", ordTable, "Cannot read value from 'wespp." + strMandatoryFieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", bErrorHolder);
                                    else
                                        HealthCheckerFeedback.LogTableError("wespp", ordTable, "Cannot read value from 'wespp." + strMandatoryFieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", bErrorHolder);
                                    // Recorded so that this row's switch skips the field. The list
                                    // is rebuilt for the next row, so the same field is tried
                                    // again there.
                                    ErrorCausingFields.Add(strMandatoryFieldName);
                                    // Clearing the flag here means later findings anywhere in the
                                    // scan pass false as their last argument.
                                    bErrorHolder = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception type is reported with its own message
                                    // and the flag is cleared. The loop then moves on to the next
                                    // mandatory field.
                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, "Cannot read value from 'wespp." + strMandatoryFieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", bErrorHolder);
                                    bErrorHolder = false;
                                }
                                // Advances once per mandatory field per row, whether or not the
                                // read failed. With 10 mandatory fields, a 20000-row table makes
                                // 200000 reads and so two batch messages.
                                iCount++;
                                // The counter returns to zero after each batch, so only
                                // iBatchCount grows over the scan.
                                if (iCount == 100000)
                                {
                                    iBatchCount++;
                                    // The batch number is shown so a long scan visibly makes
                                    // progress. Each message marks another 100000 reads.
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", iBatchCount));
                                    iCount = 0;
                                }
                            }
                            #endregion

                            #region Check Date Time Value Fields
                            // Every listed date field is checked at its stored ordinal. The list
                            // is empty when the DateTimeValue rule is off.
                            foreach (var kvpFldNameIndex in DateTimeValueFields)
                            {
                                // Null values are skipped. The first GetDateTime call filters to
                                // years before 1899, so an ordinary date costs one read and
                                // produces no message. Example: a 1950 date passes silently, an
                                // 1800 date gives a warning, and a 1700 date gives an error.
                                if (!ordTable.IsDBNull(kvpFldNameIndex.Key) && ordTable.GetDateTime(kvpFldNameIndex.Key).Year < 1899)
                                {
                                    // The value is read again only to format the message. It has
                                    // already passed the pre-1899 test.
                                    DateTime dtChk = ordTable.GetDateTime(kvpFldNameIndex.Key);
                                    // 1753 splits the two outcomes. Years 1753 to 1898 are only
                                    // reported as suspect, while anything earlier is an error.
                                    // Both outcomes pass true as the last argument and do not
                                    // touch bErrorHolder.
                                    if (dtChk.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("wespp", ordTable, "Invalid date '" + dtChk.ToString("dd/MM/yyyy") + "' in field '" + kvpFldNameIndex.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        //If the date is too far back we log a warning and continue.
                                        HealthCheckerFeedback.LogTableWarning("wespp", ordTable, "Suspect date '" + dtChk.ToString("dd/MM/yyyy") + "' in field '" + kvpFldNameIndex.Value + "'. Very old date encountered.", "id", "Unique ID", true);

                                }
                            }
                            #endregion
                            //SPECIFIC STUFF FOR THE PROCESSED FIELD
                            var isMasterRecord = (arrFields.Contains("state") && ordTable["state"].ToString() == "2");

                            #region Check Values in ALL Value Fields
                            // Every known column is visited in list order, and the switch on the
                            // column name chooses its rule. isMasterRecord is worked out just
                            // above: it is true when a state column exists and its text is 2. It
                            // turns emptiness findings into warnings instead of errors, while
                            // range findings do not look at it.
                            foreach (var kvpFldNameIndex in AllValueFields)
                            {
                                // Skips columns whose mandatory read failed on this row. Range and
                                // emptiness rules then do not read a value the provider already
                                // could not decode.
                                if (ErrorCausingFields.Contains(kvpFldNameIndex.Value))
                                    continue;
                                // Each column in AllValueFields has a case, so the default branch
                                // is reached only by a name that is added to the list without a
                                // matching case.
                                switch (kvpFldNameIndex.Value)
                                {
                                    // id is checked only for being empty, under the Empty rule.
                                    // Duplicate ids are found separately by the GROUP BY query
                                    // after the scan.
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Empty))
                                        {
                                            // An id counts as empty when it is null, or when it
                                            // reads as zero outside a pre-migration check. During
                                            // a pre-migration check only a null id is reported.
                                            // Example: id 0 is flagged on a normal run but not on
                                            // a pre-migration run.
                                            if (ordTable.IsDBNull(kvpFldNameIndex.Key) || (ordTable.GetDecimalSafe(kvpFldNameIndex.Key) == decimal.Zero && !IsPreMigrationHealthCheck))
                                            {
                                                // Rows whose state is 2 get a warning. Every other
                                                // row gets an error with the same message text.
                                                if (isMasterRecord)
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, "Field 'wespp.id' value is empty but should have a value", "id", "Unique ID", bErrorHolder);
                                                else
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, "Field 'wespp.id' value is empty but should have a value", "id", "Unique ID", bErrorHolder);
                                                // Either branch clears the shared flag for later
                                                // findings.
                                                bErrorHolder = false;
                                            }
                                        }
                                        break;
                                    // datecreated is also in the date list when that rule is on.
                                    // Here it is checked only for being empty.
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Empty))
                                        {
                                            // Empty means null, or equal to VariantBlankDate. Any
                                            // other date, however old, passes this test. Old dates
                                            // are handled by the earlier DateTimeValue loop.
                                            if (ordTable.IsDBNull(kvpFldNameIndex.Key) || ordTable.GetDateTime(kvpFldNameIndex.Key) == VariantBlankDate)
                                            {
                                                // As with id, state 2 turns the finding into a
                                                // warning.
                                                if (isMasterRecord)
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, "Field 'wespp.datecreated' value is empty but should have a value", "id", "Unique ID", bErrorHolder);
                                                else
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, "Field 'wespp.datecreated' value is empty but should have a value", "id", "Unique ID", bErrorHolder);
                                                bErrorHolder = false;
                                            }
                                        }
                                        break;
                                    // Same emptiness rule as datecreated, applied to the
                                    // modification date.
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Empty))
                                        {
                                            // Null or equal to VariantBlankDate counts as empty.
                                            // The comparison is exact, so a date that differs from
                                            // VariantBlankDate only in its time part is not
                                            // treated as empty.
                                            if (ordTable.IsDBNull(kvpFldNameIndex.Key) || ordTable.GetDateTime(kvpFldNameIndex.Key) == VariantBlankDate)
                                            {
                                                if (isMasterRecord)
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, "Field 'wespp.datemodified' value is empty but should have a value", "id", "Unique ID", bErrorHolder);
                                                else
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, "Field 'wespp.datemodified' value is empty but should have a value", "id", "Unique ID", bErrorHolder);
                                                bErrorHolder = false;
                                            }
                                        }
                                        break;
                                    // state is checked only for being empty. Its value of 2 is
                                    // what marks a row as master for every other emptiness message
                                    // in this row.
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Empty))
                                        {
                                            // Empty means null, or zero as read by GetInt16Safe.
                                            // Example: a state of 3 passes, and a state of 0 is
                                            // reported.
                                            if (ordTable.IsDBNull(kvpFldNameIndex.Key) || ordTable.GetInt16Safe(kvpFldNameIndex.Key) == 0)
                                            {
                                                if (isMasterRecord)
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, "Field 'wespp.state' value is empty but should have a value", "id", "Unique ID", bErrorHolder);
                                                else
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, "Field 'wespp.state' value is empty but should have a value", "id", "Unique ID", bErrorHolder);
                                                bErrorHolder = false;
                                            }
                                        }
                                        break;
                                    // wpp_ref is also the child key in the orphan check after the
                                    // scan. Here it is only tested for being empty.
                                    case "wpp_ref":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Empty))
                                        {
                                            // Null, or a GetStringSafe result equal to the empty
                                            // string, counts as empty. The orphan query later
                                            // leaves out rows whose wpp_ref is empty, so those
                                            // rows are reported only here.
                                            if (ordTable.IsDBNull(kvpFldNameIndex.Key) || ordTable.GetStringSafe(kvpFldNameIndex.Key) == "")
                                            {
                                                if (isMasterRecord)
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, "Field 'wespp.wpp_ref' value is empty but should have a value", "id", "Unique ID", bErrorHolder);
                                                else
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, "Field 'wespp.wpp_ref' value is empty but should have a value", "id", "Unique ID", bErrorHolder);
                                                bErrorHolder = false;
                                            }
                                        }
                                        break;
                                    // Range check for wpp_trdwks. Values from -9 to 99 are
                                    // accepted and anything outside is reported as an error. A
                                    // zero value is not compared against either bound.
                                    case "wpp_trdwks":
                                        // The two bounds sit behind separate rules, so LessThan
                                        // and GreaterThan can be turned on or off independently.
                                        // Each rule repeats its own null test and read.
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            // A null value is skipped by both bounds. Null is not
                                            // treated as an out-of-range value.
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                // val is used only for the zero test and the message
                                                // text. The comparison itself is done by
                                                // FieldValueIsLess on the ordinal.
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                // Lower bound held as a decimal to match the type
                                                // passed to FieldValueIsLess.
                                                var intMinValue = (decimal)-9;

                                                // A zero value skips the comparison entirely.
                                                // Example: -12 leads to a message reading value
                                                // '-12' is less than the allowed minimum value '-9',
                                                // while 0 leads to nothing.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    // Logged as an error, not a warning. The message
                                                    // quotes the bound as literal text, so changing
                                                    // intMinValue also means changing this string.
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_trdwks' value '{val.ToString()}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    // Clearing the shared flag here affects every later
                                                    // finding in the scan, not just those in this row.
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        // Upper bound check, independent of the lower one. A value
                                        // can only fail one of the two, but both reads happen when
                                        // both rules are on.
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                // Upper bound 99. A value of 150 fails this test and
                                                // is reported with '99' in the text.
                                                var intMaxValue = (decimal)99;

                                                // As with the lower bound, zero is excluded before
                                                // FieldValueIsGreater is called.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_trdwks' value '{val.ToString()}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        // Ends this column. The foreach then takes the next entry
                                        // from AllValueFields.
                                        break;
                                    // wpp_wrkwks uses the same -9 to 99 error range as wpp_trdwks.
                                    // A change to one range does not carry over to the other,
                                    // because each case holds its own copies of the bounds and of
                                    // the message strings.
                                    case "wpp_wrkwks":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                // Example: -10 is below this bound and is reported,
                                                // while -5 passes.
                                                var intMinValue = (decimal)-9;

                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_wrkwks' value '{val.ToString()}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                // Example: 100 exceeds this bound and is logged as
                                                // an error quoting '99'.
                                                var intMaxValue = (decimal)99;

                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_wrkwks' value '{val.ToString()}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_cavern uses the widest range in the method,
                                    // -999999999999 to 9999999999999. Findings are logged as
                                    // warnings that speak of an expected range rather than an
                                    // allowed one.
                                    case "wpp_cavern":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                // Twelve nines below zero. A value of -1000000000000
                                                // falls under it and yields a warning.
                                                var intMinValue = (decimal)-999999999999;

                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    // A warning, unlike the small-range fields. The
                                                    // message text says expected minimum, not allowed
                                                    // minimum.
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_cavern' value '{val.ToString()}' is less than the expected minimum value '-999999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                // Thirteen nines. Example: 20000000000000 is above
                                                // it and is reported as a warning quoting
                                                // '9999999999999'.
                                                var intMaxValue = (decimal)9999999999999;

                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    // Still clears bErrorHolder even though this is a
                                                    // warning, so the first issue of either kind is the
                                                    // one that gets true.
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_cavern' value '{val.ToString()}' is greater than the expected maximum value '9999999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_oavern mirrors wpp_cavern exactly, with the same wide
                                    // bounds and the same warning level.
                                    case "wpp_oavern":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                // Same lower bound as wpp_cavern. The two cases are
                                                // kept separately, so each needs its own edit.
                                                var intMinValue = (decimal)-999999999999;

                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_oavern' value '{val.ToString()}' is less than the expected minimum value '-999999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                // Same upper bound as wpp_cavern. Zero values never
                                                // reach FieldValueIsGreater.
                                                var intMaxValue = (decimal)9999999999999;

                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_oavern' value '{val.ToString()}' is greater than the expected maximum value '9999999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_ppwks uses the -9 to 99 error range.
                                    case "wpp_ppwks":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-9;

                                                // Zero is skipped, so a stored 0 is neither too low
                                                // nor too high. Example: -20 is reported against
                                                // '-9'.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_ppwks' value '{val.ToString()}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)99;

                                                // Example: 120 exceeds 99 and is logged as an error.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_ppwks' value '{val.ToString()}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_appwks uses the -9 to 99 error range, the same as
                                    // wpp_ppwks.
                                    case "wpp_appwks":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-9;

                                                // A negative value such as -9.5 is below -9 and is
                                                // reported. Values from -9 up to -1 pass this bound.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_appwks' value '{val.ToString()}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)99;

                                                // Example: 99.5 is above 99 and is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_appwks' value '{val.ToString()}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_ppwkc uses the -9 to 99 error range.
                                    case "wpp_ppwkc":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-9;

                                                // The lower test reads the field and compares only
                                                // non-zero values. Example: -15 is flagged.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_ppwkc' value '{val.ToString()}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)99;

                                                // Example: 200 is flagged against '99'.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_ppwkc' value '{val.ToString()}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_amc uses the amount range -999999999 to 9999999999,
                                    // reported as warnings.
                                    case "wpp_amc":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                // Nine nines below zero. Example: -1000000000 is
                                                // below it and gives a warning.
                                                var intMinValue = (decimal)-999999999;

                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_amc' value '{val.ToString()}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                // Ten nines. Example: 12000000000 exceeds it and
                                                // gives a warning quoting '9999999999'.
                                                var intMaxValue = (decimal)9999999999;

                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    // A warning-level finding that still clears the
                                                    // shared flag.
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_amc' value '{val.ToString()}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_ppwkp uses the -9 to 99 error range.
                                    case "wpp_ppwkp":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-9;

                                                // Example: -11 is reported against the '-9' bound.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_ppwkp' value '{val.ToString()}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)99;

                                                // Example: 101 is reported against the '99' bound.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_ppwkp' value '{val.ToString()}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_amp uses the same warning range as wpp_amc.
                                    case "wpp_amp":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                // Example: -2000000000 is below -999999999 and is
                                                // warned about.
                                                var intMinValue = (decimal)-999999999;

                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_amp' value '{val.ToString()}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                // Example: 10000000000 is one above 9999999999 and
                                                // is warned about.
                                                var intMaxValue = (decimal)9999999999;

                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_amp' value '{val.ToString()}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_twkspd uses the -9 to 99 error range.
                                    case "wpp_twkspd":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-9;

                                                // Example: -30 is below -9 and logs an error.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_twkspd' value '{val.ToString()}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)99;

                                                // Example: 300 is above 99 and logs an error.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_twkspd' value '{val.ToString()}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_lwkspd uses the -9 to 99 error range.
                                    case "wpp_lwkspd":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-9;

                                                // A null value skips this block, and a zero value
                                                // skips the comparison.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_lwkspd' value '{val.ToString()}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)99;

                                                // Example: 99.01 exceeds 99 and is logged.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_lwkspd' value '{val.ToString()}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_twksrm uses the -9 to 99 error range.
                                    case "wpp_twksrm":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-9;

                                                // Example: -9.01 is below -9 and is logged.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_twksrm' value '{val.ToString()}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)99;

                                                // Example: 110 is above 99 and is logged.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_twksrm' value '{val.ToString()}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_lwksrm uses the -9 to 99 error range.
                                    case "wpp_lwksrm":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-9;

                                                // Only non-zero values reach FieldValueIsLess.
                                                // Example: -14 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_lwksrm' value '{val.ToString()}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)99;

                                                // Example: 140 is reported against '99'.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_lwksrm' value '{val.ToString()}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_tspppd uses the -999999999 to 9999999999 warning range.
                                    case "wpp_tspppd":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-999999999;

                                                // Example: -1500000000 is below the bound and gives
                                                // a warning.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_tspppd' value '{val.ToString()}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)9999999999;

                                                // Example: 15000000000 is above the bound and gives
                                                // a warning.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_tspppd' value '{val.ToString()}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_lspppd uses the same warning range as wpp_tspppd.
                                    case "wpp_lspppd":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-999999999;

                                                // Example: -999999999.5 is below -999999999 and
                                                // gives a warning.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_lspppd' value '{val.ToString()}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)9999999999;

                                                // Example: 9999999999.5 is above 9999999999 and
                                                // gives a warning.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_lspppd' value '{val.ToString()}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_specin uses the -9 to 99 error range.
                                    case "wpp_specin":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-9;

                                                // Example: -10 is flagged, and -3 passes.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_specin' value '{val.ToString()}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)99;

                                                // Example: 100 is flagged, and 42 passes.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_specin' value '{val.ToString()}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_wksadj has its own range of -99 to 999, ten times wider
                                    // than the other week fields, and findings are errors.
                                    case "wpp_wksadj":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                // Lower bound -99. Example: -100 is reported, and
                                                // -50 passes even though it would fail the -9 bound
                                                // used elsewhere.
                                                var intMinValue = (decimal)-99;

                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_wksadj' value '{val.ToString()}' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                // Upper bound 999. Example: 500 passes here, and
                                                // 1000 is reported.
                                                var intMaxValue = (decimal)999;

                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    // The message quotes '999', so it has to change
                                                    // together with intMaxValue.
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_wksadj' value '{val.ToString()}' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_1prd starts the numbered groups. Each prd field uses the
                                    // -9 to 99 error range.
                                    case "wpp_1prd":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-9;

                                                // Example: -10 in wpp_1prd is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_1prd' value '{val.ToString()}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)99;

                                                // Example: 100 in wpp_1prd is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_1prd' value '{val.ToString()}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_1prpdf uses the same -9 to 99 error range as wpp_1prd.
                                    case "wpp_1prpdf":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-9;

                                                // Example: -25 is reported against '-9'.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_1prpdf' value '{val.ToString()}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)99;

                                                // Example: 250 is reported against '99'.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_1prpdf' value '{val.ToString()}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_1pay is the amount in group 1 and uses the -999999999 to
                                    // 9999999999 warning range.
                                    case "wpp_1pay":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-999999999;

                                                // Example: -1000000001 gives a warning.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_1pay' value '{val.ToString()}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)9999999999;

                                                // Example: 10000000001 gives a warning.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_1pay' value '{val.ToString()}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_2prd uses the -9 to 99 error range, like every prd
                                    // field.
                                    case "wpp_2prd":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-9;

                                                // Null skips the block and zero skips the
                                                // comparison. Example: -10 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_2prd' value '{val.ToString()}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)99;

                                                // Example: 120 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_2prd' value '{val.ToString()}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_2prpdf uses the -9 to 99 error range.
                                    case "wpp_2prpdf":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-9;

                                                // Example: -50 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_2prpdf' value '{val.ToString()}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)99;

                                                // Example: 1000 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_2prpdf' value '{val.ToString()}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_2pay uses the pay warning range.
                                    case "wpp_2pay":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-999999999;

                                                // Example: -5000000000 gives a warning.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_2pay' value '{val.ToString()}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)9999999999;

                                                // Example: 50000000000 gives a warning.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_2pay' value '{val.ToString()}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_3prd uses the -9 to 99 error range.
                                    case "wpp_3prd":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-9;

                                                // Example: -9.5 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_3prd' value '{val.ToString()}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)99;

                                                // Example: 99.5 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_3prd' value '{val.ToString()}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_3prpdf uses the -9 to 99 error range.
                                    case "wpp_3prpdf":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-9;

                                                // Example: -12 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_3prpdf' value '{val.ToString()}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)99;

                                                // Example: 130 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_3prpdf' value '{val.ToString()}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_3pay uses the pay warning range.
                                    case "wpp_3pay":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-999999999;

                                                // Example: -1200000000 gives a warning.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_3pay' value '{val.ToString()}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)9999999999;

                                                // Example: 12000000000 gives a warning.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_3pay' value '{val.ToString()}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_4prd uses the -9 to 99 error range.
                                    case "wpp_4prd":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-9;

                                                // Example: -40 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_4prd' value '{val.ToString()}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)99;

                                                // Example: 400 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_4prd' value '{val.ToString()}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_4prpdf uses the -9 to 99 error range.
                                    case "wpp_4prpdf":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-9;

                                                // Example: -18 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_4prpdf' value '{val.ToString()}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)99;

                                                // Example: 180 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_4prpdf' value '{val.ToString()}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_4pay uses the pay warning range.
                                    case "wpp_4pay":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-999999999;

                                                // Example: -3000000000 gives a warning.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_4pay' value '{val.ToString()}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)9999999999;

                                                // Example: 30000000000 gives a warning.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_4pay' value '{val.ToString()}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_5prd uses the -9 to 99 error range.
                                    case "wpp_5prd":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-9;

                                                // Example: -19 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_5prd' value '{val.ToString()}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)99;

                                                // Example: 199 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_5prd' value '{val.ToString()}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_5prpdf uses the -9 to 99 error range.
                                    case "wpp_5prpdf":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-9;

                                                // Example: -16 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_5prpdf' value '{val.ToString()}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)99;

                                                // Example: 160 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_5prpdf' value '{val.ToString()}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_5pay uses the pay warning range.
                                    case "wpp_5pay":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-999999999;

                                                // Example: -1100000000 gives a warning.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_5pay' value '{val.ToString()}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)9999999999;

                                                // Example: 11000000000 gives a warning.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_5pay' value '{val.ToString()}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_6prd uses the -9 to 99 error range.
                                    case "wpp_6prd":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-9;

                                                // Example: -13 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_6prd' value '{val.ToString()}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)99;

                                                // Example: 113 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_6prd' value '{val.ToString()}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_6prpdf uses the -9 to 99 error range.
                                    case "wpp_6prpdf":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-9;

                                                // Example: -21 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_6prpdf' value '{val.ToString()}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)99;

                                                // Example: 210 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_6prpdf' value '{val.ToString()}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_6pay uses the pay warning range.
                                    case "wpp_6pay":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-999999999;

                                                // Example: -1300000000 gives a warning.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_6pay' value '{val.ToString()}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)9999999999;

                                                // Example: 13000000000 gives a warning.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_6pay' value '{val.ToString()}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_7prd uses the -9 to 99 error range.
                                    case "wpp_7prd":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-9;

                                                // Example: -17 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_7prd' value '{val.ToString()}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)99;

                                                // Example: 170 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_7prd' value '{val.ToString()}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_7prpdf uses the -9 to 99 error range.
                                    case "wpp_7prpdf":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-9;

                                                // Example: -22 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_7prpdf' value '{val.ToString()}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)99;

                                                // Example: 220 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_7prpdf' value '{val.ToString()}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_7pay uses the pay warning range.
                                    case "wpp_7pay":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-999999999;

                                                // Example: -1700000000 gives a warning.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_7pay' value '{val.ToString()}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)9999999999;

                                                // Example: 17000000000 gives a warning.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_7pay' value '{val.ToString()}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_8prd is the last numbered group and uses the -9 to 99
                                    // error range.
                                    case "wpp_8prd":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-9;

                                                // Example: -80 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_8prd' value '{val.ToString()}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)99;

                                                // Example: 800 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_8prd' value '{val.ToString()}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_8prpdf uses the -9 to 99 error range.
                                    case "wpp_8prpdf":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-9;

                                                // Example: -88 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_8prpdf' value '{val.ToString()}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)99;

                                                // Example: 880 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_8prpdf' value '{val.ToString()}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_8pay uses the pay warning range.
                                    case "wpp_8pay":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-999999999;

                                                // Example: -1800000000 gives a warning.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_8pay' value '{val.ToString()}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)9999999999;

                                                // Example: 18000000000 gives a warning.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_8pay' value '{val.ToString()}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_type is treated as a number and range-checked from -9 to
                                    // 99 as an error. No list of permitted values is enforced, so
                                    // any non-zero value inside the range passes.
                                    case "wpp_type":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-9;

                                                // Example: -1 passes and -10 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_type' value '{val.ToString()}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)99;

                                                // Example: 7 passes and 100 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_type' value '{val.ToString()}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_tdaybf uses the -9 to 99 error range.
                                    case "wpp_tdaybf":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-9;

                                                // Example: -11 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_tdaybf' value '{val.ToString()}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)99;

                                                // Example: 111 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_tdaybf' value '{val.ToString()}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_ldaycf uses the -9 to 99 error range.
                                    case "wpp_ldaycf":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-9;

                                                // Example: -27 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_ldaycf' value '{val.ToString()}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)99;

                                                // Example: 270 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_ldaycf' value '{val.ToString()}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_tdaypd uses the wider -99 to 999 error range, like
                                    // wpp_wksadj.
                                    case "wpp_tdaypd":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-99;

                                                // Lower bound -99. Example: -150 is reported, and
                                                // -60 passes.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_tdaypd' value '{val.ToString()}' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)999;

                                                // Upper bound 999. Example: 365 passes, and 1200 is
                                                // reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_tdaypd' value '{val.ToString()}' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_ldaypd uses the same -99 to 999 error range as
                                    // wpp_tdaypd.
                                    case "wpp_ldaypd":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-99;

                                                // Example: -100 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_ldaypd' value '{val.ToString()}' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)999;

                                                // Example: 1000 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_ldaypd' value '{val.ToString()}' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_othwks uses the -9 to 99 error range.
                                    case "wpp_othwks":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-9;

                                                // Example: -31 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_othwks' value '{val.ToString()}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)99;

                                                // Example: 310 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_othwks' value '{val.ToString()}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_lowwkc starts the low amount fields, which use the
                                    // -999999999 to 9999999999 warning range.
                                    case "wpp_lowwkc":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-999999999;

                                                // Example: -1400000000 gives a warning.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_lowwkc' value '{val.ToString()}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)9999999999;

                                                // Example: 14000000000 gives a warning.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_lowwkc' value '{val.ToString()}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_lowwkp uses the same warning range.
                                    case "wpp_lowwkp":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-999999999;

                                                // Example: -1600000000 gives a warning.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_lowwkp' value '{val.ToString()}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)9999999999;

                                                // Example: 16000000000 gives a warning.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_lowwkp' value '{val.ToString()}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_lowamc uses the same warning range.
                                    case "wpp_lowamc":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-999999999;

                                                // Example: -1900000000 gives a warning.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_lowamc' value '{val.ToString()}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)9999999999;

                                                // Example: 19000000000 gives a warning.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_lowamc' value '{val.ToString()}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_lowamp uses the same warning range.
                                    case "wpp_lowamp":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-999999999;

                                                // Example: -2100000000 gives a warning.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_lowamp' value '{val.ToString()}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)9999999999;

                                                // Example: 21000000000 gives a warning.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wespp", ordTable, $"Field 'wespp.wpp_lowamp' value '{val.ToString()}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // wpp_lowwkt is the last case and goes back to the -9 to 99
                                    // error range, unlike the four low amount fields before it.
                                    case "wpp_lowwkt":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMinValue = (decimal)-9;

                                                // Example: -45 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsLess(kvpFldNameIndex.Key, intMinValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_lowwkt' value '{val.ToString()}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThan))
                                        {
                                            if (!ordTable.IsDBNull(kvpFldNameIndex.Key))
                                            {
                                                var val = ordTable.GetDecimalSafe(kvpFldNameIndex.Key);
                                                var intMaxValue = (decimal)99;

                                                // Example: 450 is reported.
                                                if (val != decimal.Zero && ordTable.FieldValueIsGreater(kvpFldNameIndex.Key, intMaxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wespp", ordTable, $"Field 'wespp.wpp_lowwkt' value '{val.ToString()}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", bErrorHolder);
                                                    bErrorHolder = false;
                                                }
                                            }
                                        }
                                        break;
                                    // A column name with no case ends up here and receives no
                                    // rule.
                                    default:
                                        // Do nothing
                                        break;
                                }
                            }
                            #endregion
                        }

                        // Closed only after the loop ends, whether it stopped at the last row or
                        // on cancellation.
                        ordTable.Close();
                        // The reference is dropped after Close, so nothing later in the method
                        // reuses this reader.
                        ordTable = null;
                    }
                    // Pairs with the LogStartTime before the query, and runs even when no reader
                    // was returned.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wespp,Summary,Invalid values");
                }

                // The duplicate check runs under its own rule, independent of the row scan, so it
                // runs even when that scan was skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    // The timing pair is written whenever the Duplicates rule is on, even when the
                    // inner test below skips the query.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wespp,Summary,Duplicates");
                    #region Check for Duplicates
                    // Skipped on cancellation, in a pre-migration check, or when the table has no
                    // id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && arrFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Groups rows by id and keeps groups with more than one row, so each
                        // repeated id comes back once. Example: three rows sharing id 5 yield a
                        // single result row.
                        OleDbDataReader ordCheck = Database.GetDataReader("SELECT id, count(*) FROM wespp GROUP BY id HAVING count(*) > 1", "wespp");
                        // When no reader is returned, no duplicates are reported, and LogEndTime
                        // below still closes the timing pair.
                        if (ordCheck != null)
                        {
                            // The counter controls the last argument to LogTableError: true for
                            // the first duplicate, and again after each 100000 duplicates when it
                            // resets.
                            var iCount = 0;
                            while (ordCheck.Read())
                            {
                                // One error per repeated id value, naming the id value and not the
                                // individual rows.
                                HealthCheckerFeedback.LogTableError("wespp", ordCheck, "Duplicate values '" + ordCheck.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (iCount == 0));
                                iCount++;
                                // Example: the 100001st duplicate finds the counter back at zero
                                // and so passes true.
                                if (iCount == 100000) iCount = 0;
                            }

                            // Closed once every duplicate group has been reported. This loop does
                            // not test cancellation.
                            ordCheck.Close();
                            ordCheck = null;
                        }
                    }
                    #endregion
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wespp,Summary,Duplicates");
                }

                // The orphan check runs under its own rule, after the duplicate check.
                if (DoCheckRule(HealthCheckerRuleTypes.Orphans))
                {
                    // Needs wpp_ref in wespp. Without it, no orphan timing pair is written either.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && arrFields.Contains("wpp_ref"))
                    {
                        // Opens the orphan timing label, which LogEndTime closes just after the
                        // wn_ref block.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.wespp,wname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // Reads the column names of the parent table wname. The join is built only
                        // when wn_ref exists there.
                        string[] tmpFields = Database.GetAllFieldNames("wname", "wespp");
                        // Without wn_ref in wname, the orphan query is not run, but the timing
                        // pair is still closed.
                        if (tmpFields.Contains("wn_ref"))
                        {
                            // The left outer join keeps every wespp row, and IsNull on the parent
                            // key picks those with no wname match. Rows with an empty wpp_ref are
                            // left out. Example: a row with wpp_ref ABC and no wname row with
                            // wn_ref ABC is returned.
                            OleDbDataReader ordTmp = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM wespp child LEFT OUTER JOIN wname parent on child.wpp_ref == parent.wn_ref where IsNull(parent.wn_ref) and (child.wpp_ref != \"\") ", "wespp");
                            // When no reader is returned, no orphans are reported.
                            if (ordTmp != null)
                            {
                                // Controls the last argument to LogTableError in the same way as
                                // in the duplicate loop: true for the first orphan and after each
                                // 100000.
                                var iCount = 0;
                                while (ordTmp.Read())
                                {
                                    // One error per orphaned row, naming the missing key through
                                    // ToKeyDisplayText.
                                    HealthCheckerFeedback.LogTableError("wespp", ordTmp, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + ordTmp["wpp_ref"].ToKeyDisplayText() + "'", "id", "Unique ID", (iCount == 0));

                                    iCount++;
                                    // Resets the counter so the first-flag is passed again every
                                    // 100000 orphans.
                                    if (iCount == 100000) iCount = 0;
                                }

                                // Closed after every orphan row has been reported.
                                ordTmp.Close();
                                ordTmp = null;
                            }
                        }
                        // Pairs with the wname orphan start label and runs even when wn_ref was
                        // missing.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.wespp,wname,Orphans");
                    }
                    // Runs whenever the Orphans rule is on, even when the inner block was skipped
                    // for cancellation or a missing wpp_ref column.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wespp,Orphans");
                }
            }
            // Closes the phase opened at the top, whether or not the table existed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
