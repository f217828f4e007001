/*
 * Scans the fasset table for bad values and reports each finding through HealthCheckerFeedback as
 * a row-level error or warning. Column names are read once and three lists of columns to inspect
 * are built from them, two of them keyed by reader ordinal, so a column absent from the table is
 * simply not checked. One pass over every row applies read-failure, old-date, mandatory,
 * code-list, numeric-range and pattern tests. Separate queries then report duplicated id values
 * and fa_supplr values with no pname.pn_account match. Each stage is switched by DoCheckRule, and
 * the phase opened first is closed last.
 */
using System;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Text.RegularExpressions;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// <para>Health checker for FoxPro Company databases</para>
    /// </summary>
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Table Validation Methods

        /// <summary>
        /// Returns nothing: every finding leaves through feedback calls. It relies on Database,
        /// HealthCheckerFeedback, DoCheckRule, IsPreMigrationHealthCheck and VariantBlankDate,
        /// which belong to this class or its CoreHealthChecker base. The column lists are built
        /// before any row query because every later test depends on which columns exist and at
        /// which position. The invalid-value scan, the duplicate check and the orphan check run one
        /// after another, each with its own reader that is closed before the next one opens.
        /// </summary>
        private void ValidateTable_fasset()
        {
            //Table 'fasset' phase 1 checks
            HealthCheckerFeedback.LogPhaseStart("Table fasset", "fasset", "Assets");

            // When fasset does not exist, every check below is skipped. No error about the missing
            // table is raised here.
            if (Database.DoesTableExist("fasset"))
            {
                // existingKeys drives every later decision. The lookups use LINQ Contains with the
                // default string comparer, so names must match in case exactly: a column returned
                // as "ID" would not satisfy the "id" tests, and its checks would be left out. The
                // array's order is relied on as well, because positions from GetArrayIndex are
                // turned into reader ordinals below.
                string[] existingKeys = Database.GetAllFieldNames("fasset", "");

                //The fields that should exist in the table
                //Ruleset_NOT_EMPTY
                var notEmptyFields = new System.Collections.Generic.List<string>();
                // Columns listed here are only read as text in the row loop, to catch values the
                // provider cannot convert. Despite the list's name, no emptiness test is applied
                // to them through this list. Each line asks DoCheckRule about the same rule, so
                // with Ruleset_NOT_EMPTY off the list stays empty, and a column missing from the
                // table is not added. With the rule on and all 44 columns present, every row costs
                // 44 reads.
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("id")) notEmptyFields.Add("id");
                // fa_depmeth is also in the per-value list below. A read failure recorded for it
                // here therefore stops its code and range tests for that row.
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_depmeth")) notEmptyFields.Add("fa_depmeth");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_orgcost")) notEmptyFields.Add("fa_orgcost");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_resdval")) notEmptyFields.Add("fa_resdval");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_orgqty")) notEmptyFields.Add("fa_orgqty");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_curqty")) notEmptyFields.Add("fa_curqty");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_explife")) notEmptyFields.Add("fa_explife");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_remlife")) notEmptyFields.Add("fa_remlife");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_deprate")) notEmptyFields.Add("fa_deprate");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_deprtd")) notEmptyFields.Add("fa_deprtd");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_curnbv")) notEmptyFields.Add("fa_curnbv");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_curcost")) notEmptyFields.Add("fa_curcost");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_insrval")) notEmptyFields.Add("fa_insrval");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_fgross")) notEmptyFields.Add("fa_fgross");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_ffreqam")) notEmptyFields.Add("fa_ffreqam");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_fnumpay")) notEmptyFields.Add("fa_fnumpay");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_fpaymnt")) notEmptyFields.Add("fa_fpaymnt");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_f1stpay")) notEmptyFields.Add("fa_f1stpay");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_flstpay")) notEmptyFields.Add("fa_flstpay");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_fpaymde")) notEmptyFields.Add("fa_fpaymde");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_fchrgt")) notEmptyFields.Add("fa_fchrgt");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_fothrt")) notEmptyFields.Add("fa_fothrt");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_foblig")) notEmptyFields.Add("fa_foblig");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_fchrgr")) notEmptyFields.Add("fa_fchrgr");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_fothrr")) notEmptyFields.Add("fa_fothrr");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_ctype")) notEmptyFields.Add("fa_ctype");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_deprun")) notEmptyFields.Add("fa_deprun");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_addper")) notEmptyFields.Add("fa_addper");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_addyear")) notEmptyFields.Add("fa_addyear");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_depper")) notEmptyFields.Add("fa_depper");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_depyear")) notEmptyFields.Add("fa_depyear");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_yrcost")) notEmptyFields.Add("fa_yrcost");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_yrqty")) notEmptyFields.Add("fa_yrqty");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_yrnbv")) notEmptyFields.Add("fa_yrnbv");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_deprtp")) notEmptyFields.Add("fa_deprtp");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_deprty")) notEmptyFields.Add("fa_deprty");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_dpdstp")) notEmptyFields.Add("fa_dpdstp");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_dpdsty")) notEmptyFields.Add("fa_dpdsty");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_dpdstd")) notEmptyFields.Add("fa_dpdstd");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_dspvtp")) notEmptyFields.Add("fa_dspvtp");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_dspvty")) notEmptyFields.Add("fa_dspvty");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_dspvtd")) notEmptyFields.Add("fa_dspvtd");
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_dispno")) notEmptyFields.Add("fa_dispno");
                // Last of the 44 entries. The order of this list only decides the order of
                // read-failure messages within one row, because each column is read independently.
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NOT_EMPTY) && existingKeys.Contains("fa_plinvln")) notEmptyFields.Add("fa_plinvln");

                //Ruleset_EMPTY_OR_VALID_DATE
                var emptyOrValidDates = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();
                // Each entry pairs a reader ordinal with the column name. The ordinal is the
                // position GetArrayIndex reports plus one, because the scanning query puts recno
                // ahead of every table column. If GetArrayIndex gives 3 for datecreated, the
                // stored key is 4. The name is used only in the message text.
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_EMPTY_OR_VALID_DATE) && existingKeys.Contains("datecreated")) emptyOrValidDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_EMPTY_OR_VALID_DATE) && existingKeys.Contains("datemodified")) emptyOrValidDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("datemodified") + 1, "datemodified"));
                // Unlike the per-value list, this date list is gated by
                // Ruleset_EMPTY_OR_VALID_DATE while it is being built. With that rule off the list
                // is empty, and the row loop does no date-age tests at all.
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_EMPTY_OR_VALID_DATE) && existingKeys.Contains("fa_orgdate")) emptyOrValidDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_orgdate") + 1, "fa_orgdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_EMPTY_OR_VALID_DATE) && existingKeys.Contains("fa_deprst")) emptyOrValidDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_deprst") + 1, "fa_deprst"));
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_EMPTY_OR_VALID_DATE) && existingKeys.Contains("fa_podate")) emptyOrValidDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_podate") + 1, "fa_podate"));
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_EMPTY_OR_VALID_DATE) && existingKeys.Contains("fa_insrdat")) emptyOrValidDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_insrdat") + 1, "fa_insrdat"));
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_EMPTY_OR_VALID_DATE) && existingKeys.Contains("fa_fstdt")) emptyOrValidDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_fstdt") + 1, "fa_fstdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_EMPTY_OR_VALID_DATE) && existingKeys.Contains("fa_fendt")) emptyOrValidDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_fendt") + 1, "fa_fendt"));
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_EMPTY_OR_VALID_DATE) && existingKeys.Contains("fa_fnxtdue")) emptyOrValidDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_fnxtdue") + 1, "fa_fnxtdue"));
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_EMPTY_OR_VALID_DATE) && existingKeys.Contains("sq_crdate")) emptyOrValidDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                // Last of the eleven date columns. The same column can also appear in the
                // per-value list, as datecreated and datemodified do, and is then tested by both
                // loops.
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_EMPTY_OR_VALID_DATE) && existingKeys.Contains("sq_amdate")) emptyOrValidDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));

                // Despite its name, this list holds every column that gets a per-value rule in the
                // switch below: mandatory, code-list, numeric-range and pattern tests, not only
                // dates. It is built with no rule test, because each switch case asks DoCheckRule
                // itself. Keys use the same position-plus-one ordinal as the date list.
                var notEmptyDates = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();
                // Entries are processed in the order they are added, so for any row the id
                // messages come before those of every other column.
                if (existingKeys.Contains("id")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("id") + 1, "id"));
                if (existingKeys.Contains("datecreated")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (existingKeys.Contains("datemodified")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("datemodified") + 1, "datemodified"));
                // state gets its own mandatory test in the switch. Its text is also read
                // separately once per row to decide whether mandatory failures are logged as
                // warnings instead of errors.
                if (existingKeys.Contains("state")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("state") + 1, "state"));
                // fa_status is not in the read-failure list, and neither are fa_purtype,
                // fa_fbnkacc, fa_fbnksrt, fa_bic, fa_iban, datecreated, datemodified or state.
                // Because they never enter invalidFields, the switch always evaluates them.
                if (existingKeys.Contains("fa_status")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_status") + 1, "fa_status"));
                if (existingKeys.Contains("fa_depmeth")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_depmeth") + 1, "fa_depmeth"));
                if (existingKeys.Contains("fa_orgcost")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_orgcost") + 1, "fa_orgcost"));
                if (existingKeys.Contains("fa_resdval")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_resdval") + 1, "fa_resdval"));
                if (existingKeys.Contains("fa_orgqty")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_orgqty") + 1, "fa_orgqty"));
                if (existingKeys.Contains("fa_curqty")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_curqty") + 1, "fa_curqty"));
                if (existingKeys.Contains("fa_explife")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_explife") + 1, "fa_explife"));
                if (existingKeys.Contains("fa_remlife")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_remlife") + 1, "fa_remlife"));
                if (existingKeys.Contains("fa_deprate")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_deprate") + 1, "fa_deprate"));
                if (existingKeys.Contains("fa_deprtd")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_deprtd") + 1, "fa_deprtd"));
                if (existingKeys.Contains("fa_curnbv")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_curnbv") + 1, "fa_curnbv"));
                if (existingKeys.Contains("fa_curcost")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_curcost") + 1, "fa_curcost"));
                // fa_purtype gets a code-list test only; it has no numeric range.
                if (existingKeys.Contains("fa_purtype")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_purtype") + 1, "fa_purtype"));
                if (existingKeys.Contains("fa_insrval")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_insrval") + 1, "fa_insrval"));
                // fa_fbnkacc and fa_fbnksrt, like fa_bic and fa_iban further down, are tested with
                // regular expressions rather than ranges.
                if (existingKeys.Contains("fa_fbnkacc")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_fbnkacc") + 1, "fa_fbnkacc"));
                if (existingKeys.Contains("fa_fbnksrt")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_fbnksrt") + 1, "fa_fbnksrt"));
                if (existingKeys.Contains("fa_fgross")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_fgross") + 1, "fa_fgross"));
                if (existingKeys.Contains("fa_ffreqam")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_ffreqam") + 1, "fa_ffreqam"));
                if (existingKeys.Contains("fa_fnumpay")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_fnumpay") + 1, "fa_fnumpay"));
                if (existingKeys.Contains("fa_fpaymnt")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_fpaymnt") + 1, "fa_fpaymnt"));
                if (existingKeys.Contains("fa_f1stpay")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_f1stpay") + 1, "fa_f1stpay"));
                if (existingKeys.Contains("fa_flstpay")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_flstpay") + 1, "fa_flstpay"));
                if (existingKeys.Contains("fa_fpaymde")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_fpaymde") + 1, "fa_fpaymde"));
                if (existingKeys.Contains("fa_fchrgt")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_fchrgt") + 1, "fa_fchrgt"));
                if (existingKeys.Contains("fa_fothrt")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_fothrt") + 1, "fa_fothrt"));
                if (existingKeys.Contains("fa_foblig")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_foblig") + 1, "fa_foblig"));
                if (existingKeys.Contains("fa_fchrgr")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_fchrgr") + 1, "fa_fchrgr"));
                if (existingKeys.Contains("fa_fothrr")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_fothrr") + 1, "fa_fothrr"));
                if (existingKeys.Contains("fa_ctype")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_ctype") + 1, "fa_ctype"));
                if (existingKeys.Contains("fa_deprun")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_deprun") + 1, "fa_deprun"));
                if (existingKeys.Contains("fa_addper")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_addper") + 1, "fa_addper"));
                if (existingKeys.Contains("fa_addyear")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_addyear") + 1, "fa_addyear"));
                if (existingKeys.Contains("fa_depper")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_depper") + 1, "fa_depper"));
                if (existingKeys.Contains("fa_depyear")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_depyear") + 1, "fa_depyear"));
                if (existingKeys.Contains("fa_yrcost")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_yrcost") + 1, "fa_yrcost"));
                if (existingKeys.Contains("fa_yrqty")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_yrqty") + 1, "fa_yrqty"));
                if (existingKeys.Contains("fa_yrnbv")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_yrnbv") + 1, "fa_yrnbv"));
                if (existingKeys.Contains("fa_deprtp")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_deprtp") + 1, "fa_deprtp"));
                if (existingKeys.Contains("fa_deprty")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_deprty") + 1, "fa_deprty"));
                if (existingKeys.Contains("fa_dpdstp")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_dpdstp") + 1, "fa_dpdstp"));
                if (existingKeys.Contains("fa_dpdsty")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_dpdsty") + 1, "fa_dpdsty"));
                if (existingKeys.Contains("fa_dpdstd")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_dpdstd") + 1, "fa_dpdstd"));
                if (existingKeys.Contains("fa_dspvtp")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_dspvtp") + 1, "fa_dspvtp"));
                if (existingKeys.Contains("fa_dspvty")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_dspvty") + 1, "fa_dspvty"));
                if (existingKeys.Contains("fa_dspvtd")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_dspvtd") + 1, "fa_dspvtd"));
                if (existingKeys.Contains("fa_dispno")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_dispno") + 1, "fa_dispno"));
                if (existingKeys.Contains("fa_plinvln")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_plinvln") + 1, "fa_plinvln"));
                if (existingKeys.Contains("fa_bic")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_bic") + 1, "fa_bic"));
                // fa_iban is the 53rd and last entry. With every listed column present, the switch
                // below runs 53 times per row.
                if (existingKeys.Contains("fa_iban")) notEmptyDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(existingKeys.GetArrayIndex("fa_iban") + 1, "fa_iban"));

                //Check fields not empty from ruleset
                if (notEmptyFields.Count > 0 || emptyOrValidDates.Count > 0 || notEmptyDates.Count > 0)
                {
                    // Shown once before the scan starts. The numbered batch messages further down
                    // add progress updates during it.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // Opens a timing entry under the same key string that LogEndTime uses after
                    // the reader is closed. The entry is closed even when the reader is null.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.fasset,Summary,Invalid values");

                    // RecNo() comes first in the select list and shifts every table column one
                    // position to the right. That shift is why each stored ordinal is index plus
                    // one. Lookups by name, such as datareader[field] or datareader["state"], are
                    // not affected by it.
                    var datareader = Database.GetDataReader("SELECT RecNo() as recno, * FROM fasset", "fasset", "");
                    // A null reader skips the whole scan without any message.
                    if (datareader != null)
                    {
                        // i counts field reads, not rows. It goes up once for each notEmptyFields
                        // entry on each row, whether or not the read succeeded.
                        int i = 0;
                        // Every message in the scan that takes isFirstLog clears it afterwards, so
                        // only the earliest such message for the table is passed true. The
                        // date-age messages pass true directly instead of using this flag.
                        bool isFirstLog = true;
                        // Numbers the progress messages, starting at 1 for the first block of
                        // 100000 reads.
                        int batchCounter = 0;
                        string drValue = string.Empty;

                        // Cancellation is tested before each Read. A cancel stops the scan at the
                        // next row boundary, after the current row has been fully checked, and the
                        // reader is still closed after the loop.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && datareader.Read())
                        {
                            // Created fresh for each row. It records which notEmptyFields columns
                            // threw InvalidOperationException on this row, so the switch below
                            // does not read them again.
                            System.Collections.Generic.List<string> invalidFields = new System.Collections.Generic.List<string>();
                            // An empty notEmptyFields, for example with Ruleset_NOT_EMPTY off,
                            // skips this loop. The batch counter then never advances.
                            foreach (string field in notEmptyFields)
                            {
                                // Reading through the indexer and ToString turns provider
                                // conversion failures into exceptions here, instead of inside the
                                // typed getters used later for the same column.
                                try
                                {
                                    drValue = datareader[field].ToString();
                                }
                                catch (System.InvalidOperationException ioe)
                                {
                                    // The message prefix picks out the provider's
                                    // decimal-conversion failure, which is reported with a plain
                                    // explanation about a value too large for the field. Any other
                                    // InvalidOperationException has its own text appended after
                                    // "Reason:".
                                    if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("fasset", datareader, "Cannot read value from 'fasset." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFirstLog);
                                    else
                                        HealthCheckerFeedback.LogTableError("fasset", datareader, "Cannot read value from 'fasset." + field + "'. Reason: " + ioe.Message + ".", "id", "Id", isFirstLog);

                                    // Recording the column here is what makes the switch skip its
                                    // code and range tests for this row, so the failed value is
                                    // not read a second time.
                                    invalidFields.Add(field);                                 
                                    // Cleared after the message, so later messages in the scan are
                                    // not marked as the first.
                                    isFirstLog = false;
                                }
                                catch(Exception ex)
                                {
                                    // Any other exception is logged with its message, but the
                                    // column is not added to invalidFields. The switch therefore
                                    // still evaluates it for this row.
                                    HealthCheckerFeedback.LogTableError("fasset", datareader, "Cannot read value from 'fasset." + field + "'. Reason: " + ex.Message + ".", "id", "Id", isFirstLog);
                                    isFirstLog = false;
                                }

                                // Placed after the try/catch, so failed reads count towards
                                // progress the same as successful ones.
                                i++;

                                // With 44 columns read per row, 100000 reads is about every 2273
                                // rows (100000 / 44 ≈ 2272.7). With 10 columns it would be every
                                // 10000 rows.
                                if (i == 100000)
                                {
                                    batchCounter++;
                                    // For example, "Checking for invalid values batch 3" appears
                                    // after 300000 reads.
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCounter));
                                    // Resetting to zero keeps the counter in a small range
                                    // whatever the table size, and the batch number keeps the
                                    // running total.
                                    i = 0;
                                }
                            }

                            // Holds only the date columns admitted when the list was built, so the
                            // rule test is not repeated for each row.
                            foreach (var dateField in emptyOrValidDates)
                            {
                                // IsDBNull guards GetDateTime, so a NULL date counts as an
                                // acceptable empty value. Only non-null years before 1899 go on to
                                // the severity test.
                                if (!datareader.IsDBNull(dateField.Key))
                                    if (datareader.GetDateTime(dateField.Key).Year < 1899)
                                    {
                                        // Reads the date again so the message can show the exact
                                        // stored value.
                                        System.DateTime invalidDate = datareader.GetDateTime(dateField.Key);
                                        // Years before 1753 are errors, and 1753 to 1898 are
                                        // warnings. For example, 1700 gives an error, 1850 gives a
                                        // warning, and 1899 or later gives nothing. Both messages
                                        // print the date in dd/MM/yyyy order, such as 05/03/1850.
                                        if (invalidDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("fasset", datareader, "Invalid date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("fasset", datareader, "Suspect date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                            }

                            // True only when the table has a state column and that column's text
                            // is exactly "2". It is worked out once per row, so every mandatory
                            // failure on the row shares the same severity.
                            bool fieldClosed = existingKeys.Contains("state") && datareader["state"].ToString() == "2";
                            // Each entry is dispatched by column name, and Key is the ordinal used
                            // by the typed reads.
                            foreach (var notEmpty in notEmptyDates)
                            {
                                // Skips columns whose read failed in the first loop for this row,
                                // which avoids a second exception from the typed getters on the
                                // same value.
                                if (!invalidFields.Contains(notEmpty.Value))
                                {
                                // The cases fall into four groups. Ruleset_MANDATORY covers id,
                                // datecreated, datemodified and state. Ruleset_VALID_CODE covers
                                // fa_status and fa_purtype, plus fa_depmeth together with its
                                // bounds. Ruleset_MIN_BOUND and Ruleset_MAX_BOUND give numeric
                                // ranges, and Ruleset_REGEX_PATTERN gives string patterns. Narrow
                                // ranges log errors with the "allowed ... database field" wording;
                                // the wide ranges log warnings with the "expected" wording. A name
                                // with no case is ignored.
                                switch (notEmpty.Value)
                                {
                                    // The only column whose emptiness is tested as a number. Zero
                                    // counts as empty.
                                    case "id":
                                        // Each mandatory case asks about the rule again for every
                                        // row. Turning it off silences all four mandatory cases
                                        // together.
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MANDATORY))
                                        {
                                            // Under C# precedence && binds tighter than ||, so the
                                            // condition reads "NULL, or zero outside a
                                            // pre-migration check". A NULL id is reported in every
                                            // mode, while an id of 0 is reported only when
                                            // IsPreMigrationHealthCheck is false.
                                            if (datareader.IsDBNull(notEmpty.Key) || datareader.GetDecimalSafe(notEmpty.Key) == 0 && !IsPreMigrationHealthCheck)
                                            {
                                                // A row whose state text is "2" gets a warning.
                                                // Every other row, including one with no state
                                                // column, gets an error with identical text.
                                                if (fieldClosed)
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, "Field 'fasset.id' value is empty but should have a value", "id", "Id", isFirstLog);
                                                else
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, "Field 'fasset.id' value is empty but should have a value", "id", "Id", isFirstLog);
                                            
                                                // Cleared whichever severity was used.
                                                isFirstLog = false;
                                            }
                                        }
                                        break;

                                    // datecreated is tested here for emptiness and, when its date
                                    // rule is on, for age in the earlier loop. So one value can
                                    // produce both kinds of message.
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MANDATORY))
                                        {
                                            // A NULL value or one equal to VariantBlankDate counts
                                            // as empty. Any other date, however old, passes this
                                            // test.
                                            if (datareader.IsDBNull(notEmpty.Key) || datareader.GetDateTime(notEmpty.Key) == VariantBlankDate)
                                            {
                                                // Same severity choice as id: a state text of "2"
                                                // turns the error into a warning.
                                                if (fieldClosed)
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, "Field 'fasset.datecreated' value is empty but should have a value", "id", "Id", isFirstLog);
                                                else
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, "Field 'fasset.datecreated' value is empty but should have a value", "id", "Id", isFirstLog);

                                                isFirstLog = false;
                                            }
                                        }
                                        break;

                                    // datemodified follows the same empty-date rule as
                                    // datecreated. A value that is very old but not blank passes
                                    // here and is handled only by the date-age loop.
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MANDATORY))
                                        {
                                            // The comparison is exact equality with
                                            // VariantBlankDate, so a blank value stored any other
                                            // way would not be caught here.
                                            if (datareader.IsDBNull(notEmpty.Key) || datareader.GetDateTime(notEmpty.Key) == VariantBlankDate)
                                            {
                                                if (fieldClosed)
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, "Field 'fasset.datemodified' value is empty but should have a value", "id", "Id", isFirstLog);
                                                else
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, "Field 'fasset.datemodified' value is empty but should have a value", "id", "Id", isFirstLog);

                                                isFirstLog = false;
                                            }
                                        }
                                        break;

                                    // state is read as Int16, and NULL or 0 counts as empty. A row
                                    // with state 2 passes, while a row with state 0 is logged as
                                    // an error, because its text is not "2".
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MANDATORY))
                                        {
                                            // GetInt16Safe is used here, while the closed-row test
                                            // reads the same column as text through the indexer.
                                            // The two checks therefore read the value in different
                                            // ways.
                                            if (datareader.IsDBNull(notEmpty.Key) || datareader.GetInt16Safe(notEmpty.Key) == 0)
                                            {
                                                if (fieldClosed)
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, "Field 'fasset.state' value is empty but should have a value", "id", "Id", isFirstLog);
                                                else
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, "Field 'fasset.state' value is empty but should have a value", "id", "Id", isFirstLog);

                                                isFirstLog = false;
                                            }
                                        }
                                        break;

                                    // fa_status gets a code-list test only, and an unknown value
                                    // is a warning, not an error.
                                    case "fa_status":
                                        //Ruleset_VALID_CODE
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_VALID_CODE))
                                        {
                                            // A NULL fa_status is not reported. The code-list test
                                            // covers only values that are present.
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                string fa_status = datareader.GetStringSafe(notEmpty.Key);
                                                // The comparison is exact and case-sensitive against
                                                // D, F, L, N, R and U. "d" and "X" are both
                                                // reported, and the value is shown through
                                                // ToKeyDisplayText.
                                                if (fa_status != "D" && fa_status != "F" && fa_status != "L" && fa_status != "N" && fa_status != "R" && fa_status != "U")
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, "Unrecognized code '" + fa_status.ToKeyDisplayText() + "' in field 'fasset." + notEmpty.Value + "'. Recognized codes are 'D, F, L, N, R, U'", "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_depmeth gets three tests. The code list 1 to 5 gives
                                    // warnings, the bounds 0 to 9 give errors, and zero is exempt
                                    // from the bounds. For example, 3 gives nothing, 7 gives only
                                    // the code warning, 12 gives the warning plus a maximum error,
                                    // and 0 gives the code warning while the bounds skip it.
                                    case "fa_depmeth":
                                        //Ruleset_VALID_CODE
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_VALID_CODE))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                // The same decimal is read again in each of the
                                                // three blocks, so each rule works with the others
                                                // turned off.
                                                decimal fa_depmeth = datareader.GetDecimalSafe(notEmpty.Key);
                                                // Because 0 is not in the code list, a zero
                                                // fa_depmeth is always reported while VALID_CODE is
                                                // on, even though the bound tests exempt it.
                                                if (fa_depmeth != 1 && fa_depmeth != 2 && fa_depmeth != 3 && fa_depmeth != 4 && fa_depmeth != 5)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, "Unrecognized code '" + fa_depmeth.ToKeyDisplayText() + "' in field 'fasset." + notEmpty.Value + "'. Recognized codes are '1, 2, 3, 4, 5'", "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            // With a lower limit of 0 and zero exempt, only
                                            // negative values reach the error. A value of -1 gives
                                            // this error plus the code warning.
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_depmeth = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = 0;
                                                // Zero is ruled out before FieldValueIsLess runs.
                                                // The decimal variable serves the zero test and the
                                                // message, while the comparison itself works on the
                                                // column at the ordinal.
                                                if (fa_depmeth != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_depmeth' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fa_depmeth, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_depmeth = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 9;
                                                // An upper limit of 9 means 6 to 9 pass this test
                                                // but still fail the 1-to-5 code list, so they
                                                // produce only a warning.
                                                if (fa_depmeth != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_depmeth' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fa_depmeth, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_orgcost gets only range tests, both logged as warnings.
                                    // The accepted span runs from -999,999,999,999 (twelve nines)
                                    // up to 9,999,999,999,999 (thirteen nines). 12,000 passes,
                                    // 10,000,000,000,000 is reported by the MAX_BOUND block, and
                                    // -1,000,000,000,000 by the MIN_BOUND block.
                                    case "fa_orgcost":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            // NULL produces no message. In this switch, emptiness
                                            // is tested only for the four mandatory columns, so a
                                            // numeric column such as this one can be NULL without
                                            // comment.
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_orgcost = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -999999999999;
                                                // Zero skips the comparison entirely. Every bounded
                                                // column in this switch uses the same zero
                                                // exemption, so 0 is never a range finding.
                                                if (fa_orgcost != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    // Logged as a warning whatever the value of
                                                    // fieldClosed. Only the four mandatory cases change
                                                    // severity by row state.
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_orgcost' value '{0}' is less than the expected minimum value '{1}' for this field", fa_orgcost, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            // The MAX_BOUND block repeats the NULL test and the
                                            // read on its own, so it gives the same result whether
                                            // or not MIN_BOUND ran first.
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_orgcost = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 9999999999999;
                                                if (fa_orgcost != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    // The {0} placeholder prints the decimal as read, so
                                                    // the message shows the stored digits, for example
                                                    // 15000000000000.
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_orgcost' value '{0}' is greater than the expected maximum value '{1}' for this field", fa_orgcost, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_resdval uses the same wide span and warning severity as
                                    // fa_orgcost. -5 and 250,000 both pass, while
                                    // 15,000,000,000,000 is warned as above the maximum.
                                    case "fa_resdval":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_resdval = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -999999999999;
                                                // The zero test and the limit test are both needed:
                                                // a NULL never gets here, and zero stops before the
                                                // limit comparison.
                                                if (fa_resdval != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_resdval' value '{0}' is less than the expected minimum value '{1}' for this field", fa_resdval, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_resdval = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 9999999999999;
                                                if (fa_resdval != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_resdval' value '{0}' is greater than the expected maximum value '{1}' for this field", fa_resdval, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_orgqty has a narrow span, -9,999,999 up to 99,999,999,
                                    // and failures are logged as errors. 120 passes, -10,000,000
                                    // gives a MIN_BOUND error, and 100,000,000 gives a MAX_BOUND
                                    // error.
                                    case "fa_orgqty":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_orgqty = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -9999999;
                                                if (fa_orgqty != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    // Errors also pass isFirstLog and clear it, so
                                                    // severity does not change which message is marked
                                                    // first.
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_orgqty' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fa_orgqty, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_orgqty = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 99999999;
                                                if (fa_orgqty != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_orgqty' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fa_orgqty, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_curqty has the same span and severity as fa_orgqty. The
                                    // two columns are tested independently: a row with fa_orgqty 5
                                    // and fa_curqty 200,000,000 produces one error, on fa_curqty
                                    // only.
                                    case "fa_curqty":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_curqty = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -9999999;
                                                if (fa_curqty != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_curqty' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fa_curqty, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_curqty = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 99999999;
                                                // No relation between quantities is tested, so a
                                                // current quantity larger than the original one is
                                                // not a finding here.
                                                if (fa_curqty != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_curqty' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fa_curqty, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_explife has a span of -999 to 9,999, and failures are
                                    // errors. 60 passes, 12,000 fails the maximum, -1,200 fails
                                    // the minimum, and 0 is exempt.
                                    case "fa_explife":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_explife = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -999;
                                                if (fa_explife != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_explife' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fa_explife, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_explife = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 9999;
                                                if (fa_explife != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_explife' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fa_explife, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_remlife shares fa_explife's span. Nothing checks that it
                                    // stays at or below fa_explife, so 40 against an fa_explife of
                                    // 10 passes.
                                    case "fa_remlife":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_remlife = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -999;
                                                if (fa_remlife != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_remlife' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fa_remlife, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_remlife = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 9999;
                                                if (fa_remlife != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_remlife' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fa_remlife, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_deprate uses the wide span with warnings. Rates such as
                                    // 25 or 2.5 pass, because only values beyond -999,999,999,999
                                    // or 9,999,999,999,999 are reported.
                                    case "fa_deprate":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_deprate = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -999999999999;
                                                if (fa_deprate != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_deprate' value '{0}' is less than the expected minimum value '{1}' for this field", fa_deprate, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_deprate = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 9999999999999;
                                                if (fa_deprate != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_deprate' value '{0}' is greater than the expected maximum value '{1}' for this field", fa_deprate, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_deprtd uses the wide span with warnings. 18,500.75
                                    // passes, and -2,000,000,000,000 is warned as below the
                                    // minimum.
                                    case "fa_deprtd":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_deprtd = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -999999999999;
                                                if (fa_deprtd != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_deprtd' value '{0}' is less than the expected minimum value '{1}' for this field", fa_deprtd, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_deprtd = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 9999999999999;
                                                if (fa_deprtd != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_deprtd' value '{0}' is greater than the expected maximum value '{1}' for this field", fa_deprtd, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_curnbv uses the wide span with warnings. A negative value
                                    // such as -300 passes, because the lower limit is far below
                                    // zero rather than zero itself.
                                    case "fa_curnbv":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_curnbv = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -999999999999;
                                                if (fa_curnbv != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_curnbv' value '{0}' is less than the expected minimum value '{1}' for this field", fa_curnbv, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_curnbv = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 9999999999999;
                                                if (fa_curnbv != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_curnbv' value '{0}' is greater than the expected maximum value '{1}' for this field", fa_curnbv, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_curcost uses the wide span with warnings. It is judged on
                                    // its own, with no comparison to fa_orgcost.
                                    case "fa_curcost":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_curcost = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -999999999999;
                                                if (fa_curcost != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_curcost' value '{0}' is less than the expected minimum value '{1}' for this field", fa_curcost, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_curcost = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 9999999999999;
                                                if (fa_curcost != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_curcost' value '{0}' is greater than the expected maximum value '{1}' for this field", fa_curcost, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_purtype gets a code-list test and nothing else.
                                    case "fa_purtype":
                                        //Ruleset_VALID_CODE
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_VALID_CODE))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                string fa_purtype = datareader.GetStringSafe(notEmpty.Key);
                                                // Accepts exactly C, F, H, L or O as returned by
                                                // GetStringSafe. "X" or lower-case "c" raises a
                                                // warning that shows the value through
                                                // ToKeyDisplayText, while a NULL column is skipped
                                                // by the guard above.
                                                if (fa_purtype != "C" && fa_purtype != "F" && fa_purtype != "H" && fa_purtype != "L" && fa_purtype != "O")
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, "Unrecognized code '" + fa_purtype.ToKeyDisplayText() + "' in field 'fasset." + notEmpty.Value + "'. Recognized codes are 'C, F, H, L, O'", "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_insrval uses the wide span with warnings. 75,000 passes,
                                    // and 20,000,000,000,000 is warned.
                                    case "fa_insrval":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_insrval = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -999999999999;
                                                if (fa_insrval != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_insrval' value '{0}' is less than the expected minimum value '{1}' for this field", fa_insrval, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_insrval = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 9999999999999;
                                                if (fa_insrval != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_insrval' value '{0}' is greater than the expected maximum value '{1}' for this field", fa_insrval, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_fbnkacc is tested only against a pattern, and a mismatch
                                    // is a warning. The raw value appears in the message, not the
                                    // ToKeyDisplayText form used for codes.
                                    case "fa_fbnkacc":
                                        //Ruleset_REGEX_PATTERN
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_REGEX_PATTERN))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                string fa_fbnkacc = datareader.GetStringSafe(notEmpty.Key);
                                                // The pattern is anchored at both ends and needs
                                                // eight or nine digits only. "12345678" and
                                                // "123456789" pass, while "1234567", "1234567890"
                                                // and "1234-5678" fail. A null or empty string is
                                                // accepted through IsNullOrEmpty.
                                                if (!string.IsNullOrEmpty(fa_fbnkacc) && !Regex.IsMatch(fa_fbnkacc, "^(\\d){8,9}$"))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, "Field 'fasset.fa_fbnkacc' value '" + fa_fbnkacc + "' does not match the expected pattern for this field", "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_fbnksrt is tested only against a pattern, and a mismatch
                                    // is a warning.
                                    case "fa_fbnksrt":
                                        //Ruleset_REGEX_PATTERN
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_REGEX_PATTERN))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                string fa_fbnksrt = datareader.GetStringSafe(notEmpty.Key);
                                                // This pattern has no anchors, so Regex.IsMatch
                                                // succeeds when the digits-and-dashes form appears
                                                // anywhere in the value. "12-34-56" and "AB12-34-56"
                                                // pass, while "123456" and "12 34 56" fail.
                                                if (!string.IsNullOrEmpty(fa_fbnksrt) && !Regex.IsMatch(fa_fbnksrt, "[0-9]{2}-[0-9]{2}-[0-9]{2}"))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, "Field 'fasset.fa_fbnksrt' value '" + fa_fbnksrt + "' does not match the expected pattern for this field", "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_fgross uses the wide span with warnings. A figure such as
                                    // 48,000 passes.
                                    case "fa_fgross":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_fgross = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -999999999999;
                                                if (fa_fgross != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_fgross' value '{0}' is less than the expected minimum value '{1}' for this field", fa_fgross, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_fgross = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 9999999999999;
                                                if (fa_fgross != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_fgross' value '{0}' is greater than the expected maximum value '{1}' for this field", fa_fgross, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_ffreqam has a span of -99 to 999, and failures are
                                    // errors. 12 passes, 1,000 fails the maximum, and -100 fails
                                    // the minimum.
                                    case "fa_ffreqam":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_ffreqam = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -99;
                                                if (fa_ffreqam != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_ffreqam' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fa_ffreqam, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_ffreqam = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 999;
                                                if (fa_ffreqam != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_ffreqam' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fa_ffreqam, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_fnumpay has the same -99 to 999 span and error severity
                                    // as fa_ffreqam. 36 passes, and 1,200 is reported.
                                    case "fa_fnumpay":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_fnumpay = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -99;
                                                if (fa_fnumpay != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_fnumpay' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fa_fnumpay, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_fnumpay = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 999;
                                                if (fa_fnumpay != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_fnumpay' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fa_fnumpay, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_fpaymnt uses the wide span with warnings. 1,250.50
                                    // passes.
                                    case "fa_fpaymnt":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_fpaymnt = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -999999999999;
                                                if (fa_fpaymnt != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_fpaymnt' value '{0}' is less than the expected minimum value '{1}' for this field", fa_fpaymnt, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_fpaymnt = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 9999999999999;
                                                if (fa_fpaymnt != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_fpaymnt' value '{0}' is greater than the expected maximum value '{1}' for this field", fa_fpaymnt, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_f1stpay is bounded as a number over the wide span, with
                                    // warnings. 0 is exempt and NULL is skipped.
                                    case "fa_f1stpay":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_f1stpay = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -999999999999;
                                                if (fa_f1stpay != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_f1stpay' value '{0}' is less than the expected minimum value '{1}' for this field", fa_f1stpay, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_f1stpay = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 9999999999999;
                                                if (fa_f1stpay != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_f1stpay' value '{0}' is greater than the expected maximum value '{1}' for this field", fa_f1stpay, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_flstpay is handled the same way as fa_f1stpay.
                                    // -1,000,000,000,000 is warned as below the minimum.
                                    case "fa_flstpay":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_flstpay = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -999999999999;
                                                if (fa_flstpay != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_flstpay' value '{0}' is less than the expected minimum value '{1}' for this field", fa_flstpay, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_flstpay = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 9999999999999;
                                                if (fa_flstpay != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_flstpay' value '{0}' is greater than the expected maximum value '{1}' for this field", fa_flstpay, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_fpaymde has a span of -99 to 999, and failures are
                                    // errors. 2 passes, and 1,000 is an error.
                                    case "fa_fpaymde":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_fpaymde = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -99;
                                                if (fa_fpaymde != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_fpaymde' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fa_fpaymde, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_fpaymde = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 999;
                                                if (fa_fpaymde != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_fpaymde' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fa_fpaymde, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_fchrgt uses the wide span with warnings. 3,200 passes,
                                    // and 11,000,000,000,000 is warned.
                                    case "fa_fchrgt":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_fchrgt = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -999999999999;
                                                if (fa_fchrgt != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_fchrgt' value '{0}' is less than the expected minimum value '{1}' for this field", fa_fchrgt, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_fchrgt = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 9999999999999;
                                                if (fa_fchrgt != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_fchrgt' value '{0}' is greater than the expected maximum value '{1}' for this field", fa_fchrgt, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_fothrt uses the wide span with warnings. Negative amounts
                                    // down to -999,999,999,999 pass.
                                    case "fa_fothrt":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_fothrt = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -999999999999;
                                                if (fa_fothrt != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_fothrt' value '{0}' is less than the expected minimum value '{1}' for this field", fa_fothrt, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_fothrt = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 9999999999999;
                                                if (fa_fothrt != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_fothrt' value '{0}' is greater than the expected maximum value '{1}' for this field", fa_fothrt, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_foblig uses the wide span with warnings. 0 is exempt, so
                                    // an unset obligation is never a range finding.
                                    case "fa_foblig":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_foblig = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -999999999999;
                                                if (fa_foblig != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_foblig' value '{0}' is less than the expected minimum value '{1}' for this field", fa_foblig, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_foblig = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 9999999999999;
                                                if (fa_foblig != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_foblig' value '{0}' is greater than the expected maximum value '{1}' for this field", fa_foblig, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_fchrgr uses the wide span with warnings.
                                    // -1,500,000,000,000 fails the minimum.
                                    case "fa_fchrgr":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_fchrgr = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -999999999999;
                                                if (fa_fchrgr != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_fchrgr' value '{0}' is less than the expected minimum value '{1}' for this field", fa_fchrgr, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_fchrgr = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 9999999999999;
                                                if (fa_fchrgr != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_fchrgr' value '{0}' is greater than the expected maximum value '{1}' for this field", fa_fchrgr, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_fothrr uses the wide span with warnings. Both blocks must
                                    // be off for this column to go unchecked.
                                    case "fa_fothrr":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_fothrr = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -999999999999;
                                                if (fa_fothrr != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_fothrr' value '{0}' is less than the expected minimum value '{1}' for this field", fa_fothrr, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_fothrr = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 9999999999999;
                                                if (fa_fothrr != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_fothrr' value '{0}' is greater than the expected maximum value '{1}' for this field", fa_fothrr, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_ctype has a span of 0 to 9, and failures are errors. Zero
                                    // is exempt and the minimum is itself 0, so only negatives
                                    // fail the lower test: -1 is an error, 0 and 9 pass, and 10 is
                                    // an error. Unlike fa_depmeth, which has the same span, it
                                    // gets no code-list test.
                                    case "fa_ctype":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_ctype = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = 0;
                                                if (fa_ctype != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_ctype' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fa_ctype, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_ctype = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 9;
                                                if (fa_ctype != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_ctype' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fa_ctype, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_deprun has a span of -99 to 999, and failures are errors.
                                    // 500 passes, and 1,500 fails the maximum.
                                    case "fa_deprun":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_deprun = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -99;
                                                if (fa_deprun != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_deprun' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fa_deprun, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_deprun = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 999;
                                                if (fa_deprun != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_deprun' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fa_deprun, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_addper has a span of -9 to 99, and failures are errors.
                                    // 12 passes, while 100 and -10 are errors.
                                    case "fa_addper":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_addper = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -9;
                                                if (fa_addper != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_addper' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fa_addper, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_addper = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 99;
                                                if (fa_addper != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_addper' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fa_addper, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_addyear has a span of -999 to 9,999, and failures are
                                    // errors. 150 passes, 10,000 fails the maximum, and -1,000
                                    // fails the minimum.
                                    case "fa_addyear":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_addyear = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -999;
                                                if (fa_addyear != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_addyear' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fa_addyear, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_addyear = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 9999;
                                                if (fa_addyear != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_addyear' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fa_addyear, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_depper has the same -9 to 99 span and severity as
                                    // fa_addper. 13 passes, and 250 is an error.
                                    case "fa_depper":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_depper = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -9;
                                                if (fa_depper != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_depper' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fa_depper, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_depper = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 99;
                                                if (fa_depper != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_depper' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fa_depper, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_depyear has the same -999 to 9,999 span as fa_addyear.
                                    // 99,999 is reported as above the maximum.
                                    case "fa_depyear":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_depyear = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -999;
                                                if (fa_depyear != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_depyear' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fa_depyear, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_depyear = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 9999;
                                                if (fa_depyear != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_depyear' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fa_depyear, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_yrcost uses the wide span with warnings. 640,000 passes.
                                    case "fa_yrcost":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_yrcost = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -999999999999;
                                                if (fa_yrcost != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_yrcost' value '{0}' is less than the expected minimum value '{1}' for this field", fa_yrcost, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_yrcost = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 9999999999999;
                                                if (fa_yrcost != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_yrcost' value '{0}' is greater than the expected maximum value '{1}' for this field", fa_yrcost, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_yrqty has the same -9,999,999 to 99,999,999 span and
                                    // error severity as fa_orgqty. 150,000,000 is an error.
                                    case "fa_yrqty":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_yrqty = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -9999999;
                                                if (fa_yrqty != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_yrqty' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fa_yrqty, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_yrqty = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 99999999;
                                                if (fa_yrqty != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_yrqty' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fa_yrqty, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_yrnbv uses the wide span with warnings. A negative value
                                    // such as -50 passes.
                                    case "fa_yrnbv":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_yrnbv = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -999999999999;
                                                if (fa_yrnbv != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_yrnbv' value '{0}' is less than the expected minimum value '{1}' for this field", fa_yrnbv, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_yrnbv = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 9999999999999;
                                                if (fa_yrnbv != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_yrnbv' value '{0}' is greater than the expected maximum value '{1}' for this field", fa_yrnbv, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_deprtp uses the wide span with warnings. 0 is exempt, and
                                    // 1,000,000,000,000,000 is warned.
                                    case "fa_deprtp":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_deprtp = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -999999999999;
                                                if (fa_deprtp != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_deprtp' value '{0}' is less than the expected minimum value '{1}' for this field", fa_deprtp, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_deprtp = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 9999999999999;
                                                if (fa_deprtp != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_deprtp' value '{0}' is greater than the expected maximum value '{1}' for this field", fa_deprtp, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_deprty uses the wide span with warnings. Both limits are
                                    // written as whole numbers, and fractional values inside them
                                    // pass.
                                    case "fa_deprty":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_deprty = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -999999999999;
                                                if (fa_deprty != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_deprty' value '{0}' is less than the expected minimum value '{1}' for this field", fa_deprty, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_deprty = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 9999999999999;
                                                if (fa_deprty != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_deprty' value '{0}' is greater than the expected maximum value '{1}' for this field", fa_deprty, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_dpdstp uses the wide span with warnings. -999,999,999,999
                                    // itself lies on the limit, and anything further below is
                                    // reported.
                                    case "fa_dpdstp":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_dpdstp = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -999999999999;
                                                if (fa_dpdstp != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_dpdstp' value '{0}' is less than the expected minimum value '{1}' for this field", fa_dpdstp, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_dpdstp = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 9999999999999;
                                                if (fa_dpdstp != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_dpdstp' value '{0}' is greater than the expected maximum value '{1}' for this field", fa_dpdstp, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_dpdsty uses the wide span with warnings. 42,000 passes.
                                    case "fa_dpdsty":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_dpdsty = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -999999999999;
                                                if (fa_dpdsty != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_dpdsty' value '{0}' is less than the expected minimum value '{1}' for this field", fa_dpdsty, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_dpdsty = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 9999999999999;
                                                if (fa_dpdsty != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_dpdsty' value '{0}' is greater than the expected maximum value '{1}' for this field", fa_dpdsty, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_dpdstd uses the wide span with warnings.
                                    // 20,000,000,000,000 is warned as above the maximum.
                                    case "fa_dpdstd":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_dpdstd = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -999999999999;
                                                if (fa_dpdstd != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_dpdstd' value '{0}' is less than the expected minimum value '{1}' for this field", fa_dpdstd, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_dpdstd = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 9999999999999;
                                                if (fa_dpdstd != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_dpdstd' value '{0}' is greater than the expected maximum value '{1}' for this field", fa_dpdstd, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_dspvtp uses the wide span with warnings. 8,000 passes.
                                    case "fa_dspvtp":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_dspvtp = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -999999999999;
                                                if (fa_dspvtp != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_dspvtp' value '{0}' is less than the expected minimum value '{1}' for this field", fa_dspvtp, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_dspvtp = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 9999999999999;
                                                if (fa_dspvtp != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_dspvtp' value '{0}' is greater than the expected maximum value '{1}' for this field", fa_dspvtp, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_dspvty uses the wide span with warnings.
                                    // -3,000,000,000,000 is warned as below the minimum.
                                    case "fa_dspvty":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_dspvty = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -999999999999;
                                                if (fa_dspvty != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_dspvty' value '{0}' is less than the expected minimum value '{1}' for this field", fa_dspvty, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_dspvty = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 9999999999999;
                                                if (fa_dspvty != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_dspvty' value '{0}' is greater than the expected maximum value '{1}' for this field", fa_dspvty, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_dspvtd uses the wide span with warnings, the last column
                                    // to use it.
                                    case "fa_dspvtd":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_dspvtd = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -999999999999;
                                                if (fa_dspvtd != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_dspvtd' value '{0}' is less than the expected minimum value '{1}' for this field", fa_dspvtd, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_dspvtd = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 9999999999999;
                                                if (fa_dspvtd != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, string.Format("Field 'fasset.fa_dspvtd' value '{0}' is greater than the expected maximum value '{1}' for this field", fa_dspvtd, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_dispno has a span of -9,999,999 to 99,999,999, and
                                    // failures are errors. 1,024 passes, and 100,000,001 is
                                    // reported.
                                    case "fa_dispno":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_dispno = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -9999999;
                                                if (fa_dispno != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_dispno' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fa_dispno, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_dispno = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 99999999;
                                                if (fa_dispno != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_dispno' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fa_dispno, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_plinvln has a span of -999,999 to 9,999,999, and failures
                                    // are errors. 1,000,000 passes, while 10,000,000 and
                                    // -1,000,000 are reported.
                                    case "fa_plinvln":
                                        //Ruleset_MIN_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MIN_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_plinvln = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal min = -999999;
                                                if (fa_plinvln != 0 && datareader.FieldValueIsLess(notEmpty.Key, min))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_plinvln' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fa_plinvln, min), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        //Ruleset_MAX_BOUND
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_MAX_BOUND))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                decimal fa_plinvln = datareader.GetDecimalSafe(notEmpty.Key);
                                                decimal max = 9999999;
                                                if (fa_plinvln != 0 && datareader.FieldValueIsGreater(notEmpty.Key, max))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasset", datareader, string.Format("Field 'fasset.fa_plinvln' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fa_plinvln, max), "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_bic is tested only against a pattern, and a mismatch is a
                                    // warning.
                                    case "fa_bic":
                                        //Ruleset_REGEX_PATTERN
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_REGEX_PATTERN))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                string fa_bic = datareader.GetStringSafe(notEmpty.Key);
                                                // The pattern needs six capitals, then one capital
                                                // or a digit 2 to 9, then one capital other than O
                                                // or any digit. An optional group of exactly three
                                                // capitals or digits may follow, and only trailing
                                                // spaces may end the value. "ABCDEF2A" and
                                                // "ABCDEF2AXYZ " pass, while "ABCDEF1A", "ABCDEF2O",
                                                // lower-case text and ten-character "ABCDEF2AXY"
                                                // fail.
                                                if (!string.IsNullOrEmpty(fa_bic) && !Regex.IsMatch(fa_bic, "^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1} *$"))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, "Field 'fasset.fa_bic' value '" + fa_bic + "' does not match the expected pattern for this field", "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                    // fa_iban is tested only against a pattern, and a mismatch is
                                    // a warning.
                                    case "fa_iban":
                                        //Ruleset_REGEX_PATTERN
                                        if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_REGEX_PATTERN))
                                        {
                                            if (!datareader.IsDBNull(notEmpty.Key))
                                            {
                                                string fa_iban = datareader.GetStringSafe(notEmpty.Key);
                                                // The pattern needs two capitals and two digits,
                                                // followed by 1 to 30 letters or digits in either
                                                // case, with only trailing spaces allowed after
                                                // them. "XX12AB34" passes, while "XX12 AB34" (inner
                                                // space), "xx12AB" and "XX1A23" fail.
                                                if (!string.IsNullOrEmpty(fa_iban) && !Regex.IsMatch(fa_iban, "^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30} *$"))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fasset", datareader, "Field 'fasset.fa_iban' value '" + fa_iban + "' does not match the expected pattern for this field", "id", "Id", isFirstLog);
                                                    isFirstLog = false;
                                                }
                                            }
                                        }
                                        break;

                                }
                                }
                            }
                        }

                        // Closed only after the loop ends, whether it finished or was cancelled,
                        // and before the duplicate query opens its own reader.
                        datareader.Close();
                        datareader = null;
                    }

                    // Closes the timing entry even when the reader was null and nothing was
                    // scanned.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.fasset,Summary,Invalid values");
                }

                // Records a timing entry whenever the rule is on, including when the inner test
                // below skips the query because of cancellation, a pre-migration check or a
                // missing id column.
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NO_DUPLICATES))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.fasset,Summary,Duplicates");

                    //This is a migration issue, ignore if 'id' column does not exist in database
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !this.IsPreMigrationHealthCheck && existingKeys.Contains("id"))
                    {
                        // Shown only when the duplicate query is actually about to run.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Groups by id and keeps groups with more than one row, so each returned
                        // row stands for one repeated value rather than one record. Three records
                        // sharing id 42 give a single message.
                        var datareader = Database.GetDataReader("SELECT id, count(*) FROM fasset GROUP BY id HAVING count(*) > 1", "fasset", "");
                        // A null reader skips reporting without a message, and the timing entry is
                        // still closed.
                        if (datareader != null)
                        {
                            int i = 0;

                            // This loop does not test cancellation, so once started it reports
                            // every duplicated value.
                            while (datareader.Read())
                            {
                                // GetExpression formats the id for the message. The first-log flag
                                // is i == 0, so it is true for the first row returned.
                                HealthCheckerFeedback.LogTableError("fasset", datareader, "Duplicate values '" + datareader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", i == 0);

                                i++;

                                // The reset makes the flag true again on rows 100001, 200001 and
                                // so on, so those rows are also marked first.
                                if (i == 100000) i = 0;
                            }

                            // Closed before the orphan check opens a reader.
                            datareader.Close();
                            datareader = null;
                        }
                    }

                    // Paired with the start key above and reached whenever the duplicate rule is
                    // on.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.fasset,Summary,Duplicates");
                }
                // Orphan checking runs only when this rule is on. The overall end-time entry below
                // is logged whenever it is, whatever happens inside.
                if (DoCheckRule(HealthCheckerRuleTypes.Ruleset_NO_ORPHANS))
                {
                    // The child column fa_supplr must exist and no cancel may be pending.
                    // Otherwise the parent table is never inspected.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && existingKeys.Contains("fa_supplr"))
                    {
                        // The key names the parent table pname, which keeps this timing separate
                        // from the overall orphans entry closed later.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.fasset,pname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The parent's columns are read so that the join is attempted only when
                        // pn_account exists there.
                        string[] parentKeys = Database.GetAllFieldNames("pname", "fasset");

                        // Without pn_account in pname no query runs, and the timing entry is still
                        // closed.
                        if (parentKeys.Contains("pn_account"))
                        {
                            // The left outer join keeps every fasset row, and
                            // IsNull(parent.pn_account) keeps only those with no matching supplier
                            // account. The == operator asks for an exact string match. A blank
                            // fa_supplr is excluded by the != "" test, so an unset supplier is not
                            // an orphan. RecNo() is selected first, as in the main scan.
                            var datareader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM fasset child LEFT OUTER JOIN pname parent on child.fa_supplr == parent.pn_account where IsNull(parent.pn_account) and (child.fa_supplr != \"\") ", "fasset", "");
                            // A null reader skips reporting without a message.
                            if (datareader != null)
                            {
                                int i = 0;

                                // Like the duplicate loop, this does not test cancellation, so
                                // every orphan row found is reported.
                                while (datareader.Read())
                                {
                                    // The unmatched key is shown through ToKeyDisplayText. Each
                                    // orphan row is logged as an error, and the first-log flag is
                                    // true for the first row.
                                    HealthCheckerFeedback.LogTableError("fasset", datareader, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + datareader["fa_supplr"].ToKeyDisplayText() + "'", "id", "Id", i == 0);

                                    i++;

                                    // Resetting the counter marks rows 100001, 200001 and so on as
                                    // first again, the same as in the duplicate loop.
                                    if (i == 100000) i = 0;
                                }

                                // Closed once every orphan row has been reported.
                                datareader.Close();
                                datareader = null;
                            }
                        }

                        // Reached even when pn_account is missing from pname.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.fasset,pname,Orphans");
                    }

                    // Logged whenever Ruleset_NO_ORPHANS is on, including when the inner block was
                    // skipped because of cancellation or a missing fa_supplr column.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.fasset,Orphans");
                }
            }

            // Closes the phase opened at the top, on every path that returns normally, whether or
            // not the table existed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
