/*
 * Checks the rows of the wesmp table and reports problems through Feedback.HealthCheckerFeedback,
 * with DoCheckRule deciding which kinds of check run. After confirming the table exists, it lists
 * the columns present, then reads the rows once to find values that cannot be read, years before
 * 1899, empty required fields and numbers outside fixed bounds. It then queries for id values that
 * occur more than once and for ww_ref values with no matching wn_ref in wname. Reader ordinals are
 * column-list positions plus one, matching the recno column the row query puts first.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Linq;
using Interfaces = Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Takes no arguments and returns nothing; its whole effect is the entries it writes
        /// through Feedback.HealthCheckerFeedback. It reads the instance members Database,
        /// IsPreMigrationHealthCheck and VariantBlankDate and calls DoCheckRule before each kind of
        /// check, so its output depends on how those are set before the call. Before using a
        /// column, each step checks that the column appears in allFields, so columns the table
        /// lacks are skipped and only the columns it has are checked.
        /// </summary>
        private void ValidateTable_wesmp()
        {
            // Opens the phase that the LogPhaseEnd call at the bottom closes. That closing call
            // sits outside the table-exists test, so the pair stays balanced even when the table
            // is missing and nothing else runs. The arguments are the table name as shown in the
            // log, the bare table name and a descriptive label.
            Feedback.HealthCheckerFeedback.LogPhaseStart("Table " + "wesmp", "wesmp", @"SMP Emp Details");
            // When the table is absent, all field-level, duplicate and orphan checks are skipped
            // and control goes straight to LogPhaseEnd, so a missing table produces only the phase
            // start and end entries from this method.
            if (Database.DoesTableExist("wesmp"))
            {
                // allFields is the column-name list that every later step consults: membership in
                // it decides which checks exist, and positions in it become reader ordinals.
                // Contains with a plain string compares with ordinal, case-sensitive equality, so
                // the lower-case names written here only match if GetAllFieldNames returns names
                // in that same form.
                var allFields = Database.GetAllFieldNames("wesmp");

                // stringFields holds the names of columns whose value is fetched with ToString in
                // the row loop only to see whether reading it throws. A column that throws
                // InvalidOperationException there is added to that row's erroredFields and then
                // skipped by the later empty and range checks. The list is filled only when the
                // Empty rule is on.
                var stringFields = new List<string>();

                // DoCheckRule(Empty) is evaluated again for each column although its answer does
                // not change within this block; because && short-circuits, a false rule skips the
                // Contains lookup. The Empty rule controls only this read test, not the
                // empty-value checks in the switch, which are gated by the NotNull rule instead.
                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("id"))
                    stringFields.Add("id");

                // ww_trdwks and the columns after it repeat the same test; together with id they
                // give 52 candidates. That count matters for the batch counter in the row loop,
                // which advances once per read of these columns rather than once per row.
                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_trdwks"))
                    stringFields.Add("ww_trdwks");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_workwks"))
                    stringFields.Add("ww_workwks");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_cavearn"))
                    stringFields.Add("ww_cavearn");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_oavearn"))
                    stringFields.Add("ww_oavearn");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_highwkc"))
                    stringFields.Add("ww_highwkc");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_highamc"))
                    stringFields.Add("ww_highamc");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_lowwkc"))
                    stringFields.Add("ww_lowwkc");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_lowamc"))
                    stringFields.Add("ww_lowamc");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_highwkp"))
                    stringFields.Add("ww_highwkp");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_highamp"))
                    stringFields.Add("ww_highamp");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_lowwkp"))
                    stringFields.Add("ww_lowwkp");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_lowamp"))
                    stringFields.Add("ww_lowamp");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_twkspd"))
                    stringFields.Add("ww_twkspd");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_lwkspd"))
                    stringFields.Add("ww_lwkspd");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_twksrm"))
                    stringFields.Add("ww_twksrm");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_lwksrm"))
                    stringFields.Add("ww_lwksrm");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_tsmppd"))
                    stringFields.Add("ww_tsmppd");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_lsmppd"))
                    stringFields.Add("ww_lsmppd");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_specind"))
                    stringFields.Add("ww_specind");

                // The eight numbered groups, 1 to 8, each contribute three columns ending prd,
                // prpdf and pay, 24 of the 52 read-test columns in all. The same 24 appear again
                // in nonNullFields, each with its own range case in the switch.
                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_1prd"))
                    stringFields.Add("ww_1prd");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_1prpdf"))
                    stringFields.Add("ww_1prpdf");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_1pay"))
                    stringFields.Add("ww_1pay");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_2prd"))
                    stringFields.Add("ww_2prd");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_2prpdf"))
                    stringFields.Add("ww_2prpdf");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_2pay"))
                    stringFields.Add("ww_2pay");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_3prd"))
                    stringFields.Add("ww_3prd");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_3prpdf"))
                    stringFields.Add("ww_3prpdf");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_3pay"))
                    stringFields.Add("ww_3pay");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_4prd"))
                    stringFields.Add("ww_4prd");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_4prpdf"))
                    stringFields.Add("ww_4prpdf");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_4pay"))
                    stringFields.Add("ww_4pay");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_5prd"))
                    stringFields.Add("ww_5prd");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_5prpdf"))
                    stringFields.Add("ww_5prpdf");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_5pay"))
                    stringFields.Add("ww_5pay");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_6prd"))
                    stringFields.Add("ww_6prd");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_6prpdf"))
                    stringFields.Add("ww_6prpdf");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_6pay"))
                    stringFields.Add("ww_6pay");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_7prd"))
                    stringFields.Add("ww_7prd");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_7prpdf"))
                    stringFields.Add("ww_7prpdf");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_7pay"))
                    stringFields.Add("ww_7pay");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_8prd"))
                    stringFields.Add("ww_8prd");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_8prpdf"))
                    stringFields.Add("ww_8prpdf");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_8pay"))
                    stringFields.Add("ww_8pay");

                // ww_minpay through ww_ldaypd close the read-test list. None of the date columns
                // handled below are in this list, so they get no read test of their own.
                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_minpay"))
                    stringFields.Add("ww_minpay");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_highwkt"))
                    stringFields.Add("ww_highwkt");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_lowwkt"))
                    stringFields.Add("ww_lowwkt");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_wksadj"))
                    stringFields.Add("ww_wksadj");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_tdaybf"))
                    stringFields.Add("ww_tdaybf");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_ldaycf"))
                    stringFields.Add("ww_ldaycf");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_tdaypd"))
                    stringFields.Add("ww_tdaypd");

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Empty) && allFields.Contains("ww_ldaypd"))
                    stringFields.Add("ww_ldaypd");

                // dateFields pairs each date column's reader ordinal with its name. GetArrayIndex
                // gives the column's position in allFields and one is added, because the row query
                // selects RecNo() as recno ahead of the table's own columns; position p in
                // allFields is therefore read at ordinal p + 1, so position 0 maps to ordinal 1
                // and position 4 to ordinal 5. This lines up only while allFields lists columns in
                // the same order that SELECT * returns them.
                var dateFields = new List<KeyValuePair<int, string>>();

                // Each date column is added only when the Dates rule is on and the column exists;
                // there are 28 candidates. With the rule off dateFields stays empty, and the date
                // loop in the row scan then does nothing.
                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Dates) && allFields.Contains("datecreated"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated") + 1, "datecreated"));

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Dates) && allFields.Contains("datemodified"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified") + 1, "datemodified"));

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Dates) && allFields.Contains("ww_ewcdt"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_ewcdt") + 1, "ww_ewcdt"));

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Dates) && allFields.Contains("ww_babydt"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_babydt") + 1, "ww_babydt"));

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Dates) && allFields.Contains("ww_qwdt"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_qwdt") + 1, "ww_qwdt"));

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Dates) && allFields.Contains("ww_intlvdt"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_intlvdt") + 1, "ww_intlvdt"));

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Dates) && allFields.Contains("ww_actlvdt"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_actlvdt") + 1, "ww_actlvdt"));

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Dates) && allFields.Contains("ww_mppstdt"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_mppstdt") + 1, "ww_mppstdt"));

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Dates) && allFields.Contains("ww_mppendt"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_mppendt") + 1, "ww_mppendt"));

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Dates) && allFields.Contains("ww_mpprtdt"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_mpprtdt") + 1, "ww_mpprtdt"));

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Dates) && allFields.Contains("ww_specdt"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_specdt") + 1, "ww_specdt"));

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Dates) && allFields.Contains("ww_rpstdt"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_rpstdt") + 1, "ww_rpstdt"));

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Dates) && allFields.Contains("ww_rpendt"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_rpendt") + 1, "ww_rpendt"));

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Dates) && allFields.Contains("ww_ermppdt"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_ermppdt") + 1, "ww_ermppdt"));

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Dates) && allFields.Contains("ww_ltmppdt"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_ltmppdt") + 1, "ww_ltmppdt"));

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Dates) && allFields.Contains("ww_ltcntdt"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_ltcntdt") + 1, "ww_ltcntdt"));

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Dates) && allFields.Contains("ww_ltmeddt"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_ltmeddt") + 1, "ww_ltmeddt"));

                // ww_1pmtdt to ww_8pmtdt are the date columns of the eight numbered groups; like
                // the other date columns they are only tested for very old years, not for
                // emptiness.
                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Dates) && allFields.Contains("ww_1pmtdt"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_1pmtdt") + 1, "ww_1pmtdt"));

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Dates) && allFields.Contains("ww_2pmtdt"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_2pmtdt") + 1, "ww_2pmtdt"));

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Dates) && allFields.Contains("ww_3pmtdt"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_3pmtdt") + 1, "ww_3pmtdt"));

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Dates) && allFields.Contains("ww_4pmtdt"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_4pmtdt") + 1, "ww_4pmtdt"));

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Dates) && allFields.Contains("ww_5pmtdt"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_5pmtdt") + 1, "ww_5pmtdt"));

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Dates) && allFields.Contains("ww_6pmtdt"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_6pmtdt") + 1, "ww_6pmtdt"));

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Dates) && allFields.Contains("ww_7pmtdt"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_7pmtdt") + 1, "ww_7pmtdt"));

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Dates) && allFields.Contains("ww_8pmtdt"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_8pmtdt") + 1, "ww_8pmtdt"));

                // sq_crdate and sq_amdate receive the same year test as datecreated and
                // datemodified; only datecreated and datemodified are also in nonNullFields and so
                // also checked for being blank.
                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Dates) && allFields.Contains("sq_crdate"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Dates) && allFields.Contains("sq_amdate"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));

                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Dates) && allFields.Contains("ww_bbduedt"))
                    dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_bbduedt") + 1, "ww_bbduedt"));

                // nonNullFields is built without any rule test: every listed column that exists is
                // added, and the switch decides per entry which of NotNull, MinValue or MaxValue
                // applies. It has 56 candidates: id, datecreated, datemodified, state and ww_ref
                // for the empty checks, and the other 51 read-test columns for the range checks.
                // Because it ignores the rules, the row scan below runs whenever any of these
                // columns exist, even with every rule off.
                var nonNullFields = new List<KeyValuePair<int, string>>();

                // Each entry carries the reader ordinal, position plus one as for dateFields,
                // which the IsDBNull and typed getters use, and the name, which the switch matches
                // and which is compared against erroredFields.
                if (allFields.Contains("id"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("id") + 1, "id"));

                if (allFields.Contains("datecreated"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated") + 1, "datecreated"));

                if (allFields.Contains("datemodified"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified") + 1, "datemodified"));

                // state is listed here for its own empty check; separately, it is read by name in
                // the row loop to decide whether a row counts as posted, and that read happens
                // whenever the column exists.
                if (allFields.Contains("state"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("state") + 1, "state"));

                // ww_ref is the only text column checked for emptiness. It is also the child key
                // that the orphan query at the end of the method joins on wname.
                if (allFields.Contains("ww_ref"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_ref") + 1, "ww_ref"));

                if (allFields.Contains("ww_trdwks"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_trdwks") + 1, "ww_trdwks"));

                if (allFields.Contains("ww_workwks"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_workwks") + 1, "ww_workwks"));

                if (allFields.Contains("ww_cavearn"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_cavearn") + 1, "ww_cavearn"));

                if (allFields.Contains("ww_oavearn"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_oavearn") + 1, "ww_oavearn"));

                if (allFields.Contains("ww_highwkc"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_highwkc") + 1, "ww_highwkc"));

                if (allFields.Contains("ww_highamc"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_highamc") + 1, "ww_highamc"));

                if (allFields.Contains("ww_lowwkc"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_lowwkc") + 1, "ww_lowwkc"));

                if (allFields.Contains("ww_lowamc"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_lowamc") + 1, "ww_lowamc"));

                if (allFields.Contains("ww_highwkp"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_highwkp") + 1, "ww_highwkp"));

                if (allFields.Contains("ww_highamp"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_highamp") + 1, "ww_highamp"));

                if (allFields.Contains("ww_lowwkp"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_lowwkp") + 1, "ww_lowwkp"));

                if (allFields.Contains("ww_lowamp"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_lowamp") + 1, "ww_lowamp"));

                if (allFields.Contains("ww_twkspd"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_twkspd") + 1, "ww_twkspd"));

                if (allFields.Contains("ww_lwkspd"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_lwkspd") + 1, "ww_lwkspd"));

                if (allFields.Contains("ww_twksrm"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_twksrm") + 1, "ww_twksrm"));

                if (allFields.Contains("ww_lwksrm"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_lwksrm") + 1, "ww_lwksrm"));

                if (allFields.Contains("ww_tsmppd"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_tsmppd") + 1, "ww_tsmppd"));

                if (allFields.Contains("ww_lsmppd"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_lsmppd") + 1, "ww_lsmppd"));

                if (allFields.Contains("ww_specind"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_specind") + 1, "ww_specind"));

                if (allFields.Contains("ww_1prd"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_1prd") + 1, "ww_1prd"));

                if (allFields.Contains("ww_1prpdf"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_1prpdf") + 1, "ww_1prpdf"));

                if (allFields.Contains("ww_1pay"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_1pay") + 1, "ww_1pay"));

                if (allFields.Contains("ww_2prd"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_2prd") + 1, "ww_2prd"));

                if (allFields.Contains("ww_2prpdf"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_2prpdf") + 1, "ww_2prpdf"));

                if (allFields.Contains("ww_2pay"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_2pay") + 1, "ww_2pay"));

                if (allFields.Contains("ww_3prd"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_3prd") + 1, "ww_3prd"));

                if (allFields.Contains("ww_3prpdf"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_3prpdf") + 1, "ww_3prpdf"));

                if (allFields.Contains("ww_3pay"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_3pay") + 1, "ww_3pay"));

                if (allFields.Contains("ww_4prd"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_4prd") + 1, "ww_4prd"));

                if (allFields.Contains("ww_4prpdf"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_4prpdf") + 1, "ww_4prpdf"));

                if (allFields.Contains("ww_4pay"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_4pay") + 1, "ww_4pay"));

                if (allFields.Contains("ww_5prd"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_5prd") + 1, "ww_5prd"));

                if (allFields.Contains("ww_5prpdf"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_5prpdf") + 1, "ww_5prpdf"));

                if (allFields.Contains("ww_5pay"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_5pay") + 1, "ww_5pay"));

                if (allFields.Contains("ww_6prd"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_6prd") + 1, "ww_6prd"));

                if (allFields.Contains("ww_6prpdf"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_6prpdf") + 1, "ww_6prpdf"));

                if (allFields.Contains("ww_6pay"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_6pay") + 1, "ww_6pay"));

                if (allFields.Contains("ww_7prd"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_7prd") + 1, "ww_7prd"));

                if (allFields.Contains("ww_7prpdf"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_7prpdf") + 1, "ww_7prpdf"));

                if (allFields.Contains("ww_7pay"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_7pay") + 1, "ww_7pay"));

                if (allFields.Contains("ww_8prd"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_8prd") + 1, "ww_8prd"));

                if (allFields.Contains("ww_8prpdf"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_8prpdf") + 1, "ww_8prpdf"));

                if (allFields.Contains("ww_8pay"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_8pay") + 1, "ww_8pay"));

                if (allFields.Contains("ww_minpay"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_minpay") + 1, "ww_minpay"));

                if (allFields.Contains("ww_highwkt"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_highwkt") + 1, "ww_highwkt"));

                if (allFields.Contains("ww_lowwkt"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_lowwkt") + 1, "ww_lowwkt"));

                if (allFields.Contains("ww_wksadj"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_wksadj") + 1, "ww_wksadj"));

                if (allFields.Contains("ww_tdaybf"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_tdaybf") + 1, "ww_tdaybf"));

                if (allFields.Contains("ww_ldaycf"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_ldaycf") + 1, "ww_ldaycf"));

                if (allFields.Contains("ww_tdaypd"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_tdaypd") + 1, "ww_tdaypd"));

                if (allFields.Contains("ww_ldaypd"))
                    nonNullFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ww_ldaypd") + 1, "ww_ldaypd"));

                // The row scan runs only if at least one list has an entry. Since nonNullFields
                // ignores the rule switches, in practice this is false only when none of the
                // listed columns exist; with every rule off the rows are still read, but no check
                // inside the loop logs anything.
                if (stringFields.Count > 0 || dateFields.Count > 0 || nonNullFields.Count > 0)
                {
                    // LogPhaseMessage writes progress text. LogStartTime and the LogEndTime after
                    // the scan use the same key string, DHC.Table.wesmp,Summary,Invalid values, so
                    // the two calls bracket this stage.
                    Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    Feedback.HealthCheckerFeedback.LogStartTime(@"DHC.Table.wesmp,Summary,Invalid values");
                    // Selects every column of every row with the record number first, which is why
                    // every ordinal in dateFields and nonNullFields is one higher than the
                    // column's position in allFields. Name-based reads such as recordReader[field]
                    // are not affected by that shift.
                    var recordReader = Database.GetDataReader(@"SELECT RecNo() as recno, * FROM wesmp", "wesmp", "");
                    // A null reader skips the whole row scan without an entry of its own, but the
                    // end time below is still written.
                    if (recordReader != null)
                    {
                        // batchCounter counts individual column reads in the read test, not rows;
                        // it drives the periodic progress message inside the read-test loop.
                        var batchCounter = 0;
                        // firstRecord is passed as the last argument of the logging calls in the
                        // read, empty and range checks and is set false right after the first such
                        // entry, so only the first entry of the whole scan receives true. It is
                        // not reset per row. The date checks do not use it and pass true on each
                        // of their entries.
                        var firstRecord = true;
                        // batchCount numbers the progress messages, so the first one says batch 1,
                        // the next batch 2, and so on.
                        var batchCount = 0;
                        string currentValue = string.Empty;
                        // Cancellation is tested before each Read, so a cancel request stops the
                        // scan once the row in progress has finished its checks, and the reader is
                        // still closed afterwards. Without a cancel, the loop ends when Read
                        // returns false after the last row.
                        while (!Feedback.HealthCheckerFeedback.Result.ProcessCancelled && recordReader.Read())
                        {
                            // erroredFields is recreated for each row, so a read failure
                            // suppresses the later empty and range checks for that column only
                            // within the same row.
                            var erroredFields = new List<string>();
                            // Reads each read-test column by name. The text produced is only
                            // stored in currentValue; what this loop looks for is whether
                            // converting the stored value throws.
                            foreach (var field in stringFields)
                            {
                                try
                                {
                                    // The name indexer looks the column up in the reader. ToString
                                    // on a database null yields a zero-length string, so null
                                    // values pass this test and are left to the empty and range
                                    // checks.
                                    currentValue = recordReader[field].ToString();
                                }
                                catch (InvalidOperationException ioex)
                                {
                                    // An InvalidOperationException whose message starts with this
                                    // provider text is reported with a plain explanation that the
                                    // value is too large for the field; any other
                                    // InvalidOperationException is reported with its own message
                                    // appended. Both entries name the column as wesmp.<field> and
                                    // pass the same id and Unique ID arguments as every other
                                    // entry in this method.
                                    if (ioex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, "Cannot read value from 'wesmp." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstRecord);
                                    else
                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, "Cannot read value from 'wesmp." + field + "'. Reason: " + ioex.Message + ".", "id", "Unique ID", firstRecord);
                                    // Only this catch adds the column to erroredFields, which
                                    // makes the switch skip that column for this row. A ww_cavearn
                                    // value that cannot be read, for example, is therefore not
                                    // also run through the range test that would call
                                    // GetDecimalSafe on it.
                                    erroredFields.Add(field);
                                    firstRecord = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception type is logged the same way with its
                                    // message, but the column is not added to erroredFields, so
                                    // its empty and range checks still run for this row. C#
                                    // requires this general catch to come after the more specific
                                    // InvalidOperationException one.
                                    Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, "Cannot read value from 'wesmp." + field + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstRecord);
                                    firstRecord = false;
                                }

                                // The counter moves once per column read. With all 52 read-test
                                // columns present, 100000 reads take 1923 whole rows (99996 reads)
                                // plus four reads of row 1924, so the first progress message
                                // appears during that row. With fewer columns the interval in rows
                                // grows; with 10 columns it is every 10000 rows. When stringFields
                                // is empty the counter never moves and no batch message is
                                // written.
                                if (++batchCounter == 100000)
                                {
                                    // Pre-increment makes the first message read batch 1. The
                                    // counter is then reset to zero, so the next message comes
                                    // after another 100000 reads.
                                    Feedback.HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {++batchCount}");
                                    batchCounter = 0;
                                }
                            }

                            // Each date column is tested by ordinal. Nothing is logged for null
                            // values or for years 1899 and later; earlier years are split by a
                            // second cut-off below.
                            foreach (var field in dateFields)
                            {
                                // The && short-circuit stops GetDateTime from being called on a
                                // null value. The date is fetched again on the next line for the
                                // message and the second year test.
                                if (!recordReader.IsDBNull(field.Key) && recordReader.GetDateTime(field.Key).Year < 1899)
                                {
                                    DateTime fieldValue = recordReader.GetDateTime(field.Key);
                                    // Years below 1753 are logged as an error stating that no date
                                    // before 01/01/1753 is allowed; years 1753 to 1898 are only
                                    // logged as a suspect-date warning. For example 31/12/1752
                                    // gives an error, 01/01/1800 a warning and 01/01/1899 nothing.
                                    // In the dd/MM/yyyy format .NET replaces each / with the
                                    // current culture's date separator.
                                    if (fieldValue.Year < 1753)
                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"Invalid date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"Suspect date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A row counts as posted when the state column exists and its value,
                            // converted to text, is exactly 2; a null state converts to a
                            // zero-length string and is not posted. This name-based read is not
                            // affected by erroredFields. The flag is used only by the five empty
                            // checks, where it lowers the entry from an error to a warning.
                            var isPostedRecord = (allFields.Contains("state") && recordReader["state"].ToString() == "2");

                            // Walks the ordinal-and-name pairs in the order they were added; that
                            // order only decides the order of log entries within a row.
                            foreach (var field in nonNullFields)
                            {
                                // Columns that threw InvalidOperationException in this row's read
                                // test are skipped entirely, so no typed getter is called on a
                                // value already known to be unreadable.
                                if (!erroredFields.Contains(field.Value))
                                {
                                    // Each case name matches one name added to nonNullFields, and
                                    // there is no default branch. The first five cases are empty
                                    // checks under the NotNull rule. The rest are range checks
                                    // where MinValue and MaxValue are tested separately, so either
                                    // bound can be turned off on its own.
                                    switch (field.Value)
                                    {
                                        // id is empty when it is null, or when it reads as decimal
                                        // zero outside a pre-migration check. Because && binds
                                        // tighter than ||, a null id is reported in both modes
                                        // while an id of 0 is reported only when
                                        // IsPreMigrationHealthCheck is false; for example, id 0 in
                                        // a pre-migration run logs nothing here.
                                        case "id":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.NotNull))
                                            {
                                                if (recordReader.IsDBNull(field.Key) || recordReader.GetDecimalSafe(field.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // Posted rows get a warning and other rows an error,
                                                    // with the same message text in both. The leading
                                                    // $"" adds nothing to the string.
                                                    if (isPostedRecord)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.id' value is empty but should have a value", "id", "Unique ID", firstRecord);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.id' value is empty but should have a value", "id", "Unique ID", firstRecord);

                                                    // Cleared inside the branch, so it changes only when
                                                    // an entry was actually written.
                                                    firstRecord = false;
                                                }
                                            }
                                            break;
                                        // datecreated is empty when it is null or equal to the
                                        // class member VariantBlankDate, so a non-null value equal
                                        // to that member still counts as missing. Severity follows
                                        // isPostedRecord as for id, and unlike the zero-id test
                                        // this one also runs in pre-migration mode.
                                        case "datecreated":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.NotNull))
                                            {
                                                if (recordReader.IsDBNull(field.Key) || recordReader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isPostedRecord)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.datecreated' value is empty but should have a value", "id", "Unique ID", firstRecord);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.datecreated' value is empty but should have a value", "id", "Unique ID", firstRecord);

                                                    firstRecord = false;
                                                }
                                            }
                                            break;
                                        // datemodified uses the same test as datecreated. DateTime
                                        // == compares the full value including the time of day, so
                                        // only a value that matches VariantBlankDate exactly
                                        // counts as blank.
                                        case "datemodified":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.NotNull))
                                            {
                                                if (recordReader.IsDBNull(field.Key) || recordReader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isPostedRecord)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.datemodified' value is empty but should have a value", "id", "Unique ID", firstRecord);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.datemodified' value is empty but should have a value", "id", "Unique ID", firstRecord);

                                                    firstRecord = false;
                                                }
                                            }
                                            break;
                                        // state is empty when it is null or reads as a 16-bit
                                        // integer 0. In both of those cases isPostedRecord is
                                        // false, because posted requires the text 2, so these
                                        // conditions lead to the error branch.
                                        case "state":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.NotNull))
                                            {
                                                if (recordReader.IsDBNull(field.Key) || recordReader.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (isPostedRecord)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.state' value is empty but should have a value", "id", "Unique ID", firstRecord);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.state' value is empty but should have a value", "id", "Unique ID", firstRecord);

                                                    firstRecord = false;
                                                }
                                            }
                                            break;
                                        // ww_ref is empty when it is null or GetStringSafe returns
                                        // a zero-length string. The orphan query at the end
                                        // excludes rows whose ww_ref equals a zero-length string,
                                        // so a value reported empty here is not reported again
                                        // there as an orphan.
                                        case "ww_ref":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.NotNull))
                                            {
                                                if (recordReader.IsDBNull(field.Key) || recordReader.GetStringSafe(field.Key) == "")
                                                {
                                                    if (isPostedRecord)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_ref' value is empty but should have a value", "id", "Unique ID", firstRecord);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_ref' value is empty but should have a value", "id", "Unique ID", firstRecord);

                                                    firstRecord = false;
                                                }
                                            }
                                            break;
                                        // ww_trdwks must lie between -9 and 99 inclusive, and a
                                        // value outside that range is logged as an error worded as
                                        // something the field should not store. For example 100 is
                                        // above 99 and -10 is below -9, so both are logged, while
                                        // -9 and 99 themselves pass.
                                        case "ww_trdwks":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    // GetDecimalSafe supplies only the number quoted in
                                                    // the message and the zero test; the bound
                                                    // comparison itself is made by FieldValueIsLess on
                                                    // the reader column.
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    // The bound is a decimal built from an int, so the
                                                    // comparison involves no floating-point rounding.
                                                    var fieldDecimalMinValue = new decimal(-9);
                                                    // A value of 0 is never reported, and for zero the
                                                    // comparison is not even made; nulls are already
                                                    // excluded by the IsDBNull test above.
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        // Passes the shared firstRecord flag and then clears
                                                        // it, so this entry receives true only if it is the
                                                        // first problem written in the whole scan.
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_trdwks' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            // The maximum check repeats the null test and the
                                            // decimal read, so with both rules on the column is
                                            // read twice per row. A value cannot be both above 99
                                            // and below -9, so at most one of the two entries
                                            // appears for a row.
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(99);
                                                    // A stored 150 passes the non-zero guard and lies
                                                    // above 99, so the entry reads value '150' is
                                                    // greater than the allowed maximum value '99'.
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_trdwks' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_workwks has the same -9 to 99 bounds and error
                                        // severity as ww_trdwks. A null skips both halves through
                                        // IsDBNull and a zero skips both through the non-zero
                                        // guard. With only MaxValue on, -50 goes unreported
                                        // because the lower bound is then never tested.
                                        case "ww_workwks":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-9);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_workwks' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(99);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_workwks' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_cavearn has the widest bounds in this method,
                                        // -999999999999 (twelve nines) to 9999999999999 (thirteen
                                        // nines), and a breach is only a warning, worded as
                                        // outside the expected range rather than as something the
                                        // field cannot store. Both literals are longs, which the
                                        // decimal constructor represents exactly.
                                        case "ww_cavearn":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-999999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_cavearn' value '" + currentFieldDecimalValue + $"' is less than the expected minimum value '-999999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    // For example 10000000000000, one above this bound,
                                                    // produces a warning quoting the maximum
                                                    // '9999999999999', while 9999999999999 itself
                                                    // passes.
                                                    var fieldDecimalMaxValue = new decimal(9999999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_cavearn' value '" + currentFieldDecimalValue + $"' is greater than the expected maximum value '9999999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_oavearn shares the twelve-nine and thirteen-nine
                                        // bounds and the warning severity of ww_cavearn;
                                        // -1000000000000, one below the minimum, produces the
                                        // less-than warning.
                                        case "ww_oavearn":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-999999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_oavearn' value '" + currentFieldDecimalValue + $"' is less than the expected minimum value '-999999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(9999999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_oavearn' value '" + currentFieldDecimalValue + $"' is greater than the expected maximum value '9999999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_highwkc is held to -9 to 99 with error entries. Each
                                        // column is judged only by its own read result in this
                                        // row, so an earlier failure to read another column, such
                                        // as id, does not stop this check.
                                        case "ww_highwkc":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-9);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_highwkc' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(99);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_highwkc' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_highamc uses the bounds -999999999 (nine nines) to
                                        // 9999999999 (ten nines), at warning severity. For example
                                        // 10000000000 exceeds the maximum and yields a warning
                                        // quoting '9999999999', while -999999999 equals the
                                        // minimum and passes.
                                        case "ww_highamc":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_highamc' value '" + currentFieldDecimalValue + $"' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(9999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_highamc' value '" + currentFieldDecimalValue + $"' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_lowwkc: -9 to 99, error. A stored 250 is above 99 and
                                        // gives an error entry; with the MaxValue rule off the
                                        // same row logs nothing for this column, because 250 is
                                        // not below the minimum.
                                        case "ww_lowwkc":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-9);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_lowwkc' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(99);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_lowwkc' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_lowamc: -999999999 to 9999999999, warning. A value of
                                        // -1000000000 is one below the minimum and gives a
                                        // less-than warning; 9999999999 equals the maximum and
                                        // passes.
                                        case "ww_lowamc":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_lowamc' value '" + currentFieldDecimalValue + $"' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(9999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_lowamc' value '" + currentFieldDecimalValue + $"' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_highwkp is another -9 to 99 column with error
                                        // entries. With both rules off the case logs nothing for
                                        // this column, since each half tests its own rule,
                                        // although the entry is still visited on each row.
                                        case "ww_highwkp":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-9);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_highwkp' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(99);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_highwkp' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_highamp: -999999999 to 9999999999 with warnings. The
                                        // upper bound has one more nine than the lower bound's
                                        // magnitude, so 5000000000 passes while -5000000000 is
                                        // reported as less than the minimum.
                                        case "ww_highamp":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_highamp' value '" + currentFieldDecimalValue + $"' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(9999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_highamp' value '" + currentFieldDecimalValue + $"' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_lowwkp: -9 to 99, error. A value of -12 gives the
                                        // less-than entry quoting '-9'; 42 passes both halves
                                        // without an entry.
                                        case "ww_lowwkp":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-9);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_lowwkp' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(99);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_lowwkp' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_lowamp: -999999999 to 9999999999, warning. A stored
                                        // 12000000000 is above the maximum and gives a
                                        // greater-than warning naming wesmp.ww_lowamp.
                                        case "ww_lowamp":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_lowamp' value '" + currentFieldDecimalValue + $"' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(9999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_lowamp' value '" + currentFieldDecimalValue + $"' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_twkspd: -9 to 99, error. Its ordinal comes from its
                                        // position in allFields, so if it sits at position 13 the
                                        // entry carries ordinal 14, the index used here for
                                        // IsDBNull and GetDecimalSafe.
                                        case "ww_twkspd":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-9);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_twkspd' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(99);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_twkspd' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_lwkspd: -9 to 99, error. A stored 100 gives the
                                        // greater-than entry; a null leaves the column unchecked,
                                        // because both halves begin with the IsDBNull test.
                                        case "ww_lwkspd":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-9);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_lwkspd' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(99);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_lwkspd' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_twksrm: -9 to 99, error. A value of -10 is one below
                                        // the minimum and gives the less-than entry; -9 passes.
                                        case "ww_twksrm":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-9);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_twksrm' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(99);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_twksrm' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_lwksrm: -9 to 99, error. Even when the scan is
                                        // cancelled during a row, this row's remaining cases still
                                        // run, because cancellation is only tested before the next
                                        // Read.
                                        case "ww_lwksrm":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-9);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_lwksrm' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(99);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_lwksrm' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_tsmppd: -999999999 to 9999999999, warning. A value of
                                        // -2000000000 is below the minimum and gives a less-than
                                        // warning quoting '-999999999'.
                                        case "ww_tsmppd":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_tsmppd' value '" + currentFieldDecimalValue + $"' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(9999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_tsmppd' value '" + currentFieldDecimalValue + $"' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_lsmppd: same bounds and warning severity as
                                        // ww_tsmppd. A stored 9999999999 equals the maximum and
                                        // passes; 10000000000 gives the greater-than warning.
                                        case "ww_lsmppd":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_lsmppd' value '" + currentFieldDecimalValue + $"' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(9999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_lsmppd' value '" + currentFieldDecimalValue + $"' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_specind: -9 to 99, error. A value of 3 is inside both
                                        // bounds and produces nothing; 120 gives the greater-than
                                        // entry quoting '99'.
                                        case "ww_specind":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-9);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_specind' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(99);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_specind' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Each numbered group 1 to 8 follows one pattern: prd and
                                        // prpdf are held to -9 to 99 with errors, and pay to
                                        // -999999999 to 9999999999 with warnings. For ww_1prd, a
                                        // stored 101 gives the greater-than error.
                                        case "ww_1prd":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-9);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_1prd' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(99);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_1prd' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_1prpdf: -9 to 99, error. A value of -15 is below -9
                                        // and gives the less-than entry naming wesmp.ww_1prpdf.
                                        case "ww_1prpdf":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-9);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_1prpdf' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(99);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_1prpdf' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_1pay: -999999999 to 9999999999, warning. A value of
                                        // 10000000001 gives the greater-than warning, while
                                        // 1000000000 is within the maximum and passes.
                                        case "ww_1pay":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_1pay' value '" + currentFieldDecimalValue + $"' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(9999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_1pay' value '" + currentFieldDecimalValue + $"' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_2prd: -9 to 99, error, as in every numbered group. A
                                        // stored 99 equals the maximum and passes; 99.5 lies above
                                        // it.
                                        case "ww_2prd":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-9);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_2prd' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(99);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_2prd' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_2prpdf: -9 to 99, error. A value of -9 equals the
                                        // minimum and passes; -9.5 lies below it.
                                        case "ww_2prpdf":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-9);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_2prpdf' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(99);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_2prpdf' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_2pay: -999999999 to 9999999999, warning. A value of
                                        // -1000000001 is below the minimum and gives the less-than
                                        // warning.
                                        case "ww_2pay":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_2pay' value '" + currentFieldDecimalValue + $"' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(9999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_2pay' value '" + currentFieldDecimalValue + $"' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_3prd: -9 to 99, error. A stored 300 gives the
                                        // greater-than entry; 0 is skipped by the non-zero guard.
                                        case "ww_3prd":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-9);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_3prd' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(99);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_3prd' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_3prpdf: -9 to 99, error. A value of -20 gives the
                                        // less-than entry quoting '-9'.
                                        case "ww_3prpdf":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-9);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_3prpdf' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(99);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_3prpdf' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_3pay: -999999999 to 9999999999, warning. A stored
                                        // 15000000000 gives the greater-than warning quoting
                                        // '9999999999'.
                                        case "ww_3pay":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_3pay' value '" + currentFieldDecimalValue + $"' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(9999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_3pay' value '" + currentFieldDecimalValue + $"' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_4prd: -9 to 99, error. A value of 100 gives the
                                        // greater-than entry; null skips both halves.
                                        case "ww_4prd":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-9);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_4prd' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(99);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_4prd' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_4prpdf: -9 to 99, error. A value of -11 is below the
                                        // minimum and gives the less-than entry.
                                        case "ww_4prpdf":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-9);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_4prpdf' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(99);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_4prpdf' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_4pay: -999999999 to 9999999999, warning. A value of
                                        // -3000000000 gives the less-than warning quoting
                                        // '-999999999'.
                                        case "ww_4pay":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_4pay' value '" + currentFieldDecimalValue + $"' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(9999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_4pay' value '" + currentFieldDecimalValue + $"' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_5prd: -9 to 99, error. A stored 128 gives the
                                        // greater-than entry naming wesmp.ww_5prd.
                                        case "ww_5prd":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-9);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_5prd' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(99);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_5prd' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_5prpdf: -9 to 99, error. A value of -99 lies below -9
                                        // and gives the less-than entry.
                                        case "ww_5prpdf":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-9);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_5prpdf' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(99);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_5prpdf' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_5pay: -999999999 to 9999999999, warning. A stored
                                        // 20000000000 gives the greater-than warning.
                                        case "ww_5pay":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_5pay' value '" + currentFieldDecimalValue + $"' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(9999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_5pay' value '" + currentFieldDecimalValue + $"' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_6prd: -9 to 99, error. A value of 50 is inside both
                                        // bounds and produces nothing.
                                        case "ww_6prd":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-9);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_6prd' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(99);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_6prd' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_6prpdf: -9 to 99, error. A stored 200 gives the
                                        // greater-than entry quoting '99'.
                                        case "ww_6prpdf":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-9);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_6prpdf' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(99);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_6prpdf' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_6pay: -999999999 to 9999999999, warning. A value of
                                        // -999999999 equals the minimum and passes; one lower
                                        // gives the less-than warning.
                                        case "ww_6pay":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_6pay' value '" + currentFieldDecimalValue + $"' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(9999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_6pay' value '" + currentFieldDecimalValue + $"' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_7prd: -9 to 99, error. A value of -30 gives the
                                        // less-than entry naming wesmp.ww_7prd.
                                        case "ww_7prd":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-9);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_7prd' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(99);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_7prd' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_7prpdf: -9 to 99, error. A stored 105 gives the
                                        // greater-than entry.
                                        case "ww_7prpdf":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-9);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_7prpdf' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(99);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_7prpdf' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_7pay: -999999999 to 9999999999, warning. A stored
                                        // 11000000000 gives the greater-than warning.
                                        case "ww_7pay":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_7pay' value '" + currentFieldDecimalValue + $"' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(9999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_7pay' value '" + currentFieldDecimalValue + $"' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_8prd: -9 to 99, error, the last of the numbered
                                        // groups. A value of -10 gives the less-than entry.
                                        case "ww_8prd":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-9);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_8prd' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(99);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_8prd' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_8prpdf: -9 to 99, error. A stored 150 gives the
                                        // greater-than entry quoting '99'.
                                        case "ww_8prpdf":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-9);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_8prpdf' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(99);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_8prpdf' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_8pay: -999999999 to 9999999999, warning. A value of
                                        // -1500000000 gives the less-than warning.
                                        case "ww_8pay":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_8pay' value '" + currentFieldDecimalValue + $"' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(9999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_8pay' value '" + currentFieldDecimalValue + $"' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_minpay has the same -999999999 to 9999999999 bounds
                                        // and warning severity as the pay columns. A stored
                                        // 12345678901 is above the maximum and gives the
                                        // greater-than warning.
                                        case "ww_minpay":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_minpay' value '" + currentFieldDecimalValue + $"' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(9999999999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wesmp", recordReader, $"" + "Field 'wesmp.ww_minpay' value '" + currentFieldDecimalValue + $"' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_highwkt: -9 to 99, error. A stored 100 gives the
                                        // greater-than entry; -9 and 99 pass.
                                        case "ww_highwkt":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-9);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_highwkt' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(99);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_highwkt' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_lowwkt: -9 to 99, error. A value of -10 gives the
                                        // less-than entry naming wesmp.ww_lowwkt.
                                        case "ww_lowwkt":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-9);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_lowwkt' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(99);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_lowwkt' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_wksadj is held to -99 to 999, ten times the -9 to 99
                                        // bounds, still with error entries. For example -100 and
                                        // 1000 are both reported, while -99 and 999 pass.
                                        case "ww_wksadj":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-99);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_wksadj' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_wksadj' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_tdaybf: -9 to 99, error. A value of 100, which
                                        // ww_wksadj would accept, is reported here as greater than
                                        // '99'.
                                        case "ww_tdaybf":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-9);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_tdaybf' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(99);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_tdaybf' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_ldaycf: -9 to 99, error. A value of -12 gives the
                                        // less-than entry quoting '-9'.
                                        case "ww_ldaycf":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-9);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_ldaycf' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(99);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_ldaycf' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_tdaypd shares the -99 to 999 bounds of ww_wksadj,
                                        // with errors. A stored 500 passes, though it would be out
                                        // of range for the -9 to 99 columns.
                                        case "ww_tdaypd":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-99);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_tdaypd' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_tdaypd' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ww_ldaypd: -99 to 999, error, the last case. A value of
                                        // -150 gives the less-than entry quoting '-99'.
                                        case "ww_ldaypd":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MinValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMinValue = new decimal(-99);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsLess(field.Key, fieldDecimalMinValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_ldaypd' value '" + currentFieldDecimalValue + $"' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.MaxValue))
                                            {
                                                if (!recordReader.IsDBNull(field.Key))
                                                {
                                                    var currentFieldDecimalValue = recordReader.GetDecimalSafe(field.Key);
                                                    var fieldDecimalMaxValue = new decimal(999);
                                                    if (currentFieldDecimalValue != 0 && recordReader.FieldValueIsGreater(field.Key, fieldDecimalMaxValue))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("wesmp", recordReader, $"" + "Field 'wesmp.ww_ldaypd' value '" + currentFieldDecimalValue + $"' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Unique ID", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed once the loop ends, either by reaching the last row
                        // or by cancellation, before the duplicate and orphan stages open their
                        // own readers; the variable is then cleared.
                        recordReader.Close();
                        recordReader = null;
                    }
                    // Written whether or not a reader was obtained, so this key's start and end
                    // entries come as a pair whenever the scan block is entered.
                    Feedback.HealthCheckerFeedback.LogEndTime(@"DHC.Table.wesmp,Summary,Invalid values");
                }

                // The duplicate check has its own rule and does not depend on the row scan. Its
                // start time is logged before the cancellation test, so a cancelled or
                // pre-migration run still writes this key's start and end entries.
                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Duplicates))
                {
                    // Check for duplicates
                    Feedback.HealthCheckerFeedback.LogStartTime(@"DHC.Table.wesmp,Summary,Duplicates");
                    // Skipped when cancelled or in a pre-migration check; in that mode the empty
                    // check on id also does not report zero values.
                    if (!Feedback.HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        // Without an id column there is nothing to group on, so no duplicate query
                        // is made.
                        if (allFields.Contains("id"))
                        {
                            Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Returns one row per id value that occurs more than once, so three
                            // rows sharing id 7 produce a single result row and a single log
                            // entry, not three.
                            var dupReader = Database.GetDataReader(@"SELECT id, count(*) FROM wesmp GROUP BY id HAVING count(*) > 1", "wesmp");
                            // A null reader means no duplicate entries are logged; the end time
                            // below is still written.
                            if (dupReader != null)
                            {
                                var batchCounter = 0;
                                // This loop does not test for cancellation between rows; it runs
                                // until Read returns false.
                                while (dupReader.Read())
                                {
                                    // The last argument is true for the first duplicate and then
                                    // for each 100000th after it, so results 1, 100001 and 200001
                                    // pass true and all others false. The message quotes the value
                                    // GetExpression returns for id.
                                    Feedback.HealthCheckerFeedback.LogTableError("wesmp", dupReader, "Duplicate values '" + dupReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", batchCounter == 0);
                                    // Reset at 100000 so the comparison above is true again for
                                    // the next result; unlike the row scan, this loop writes no
                                    // progress message.
                                    if (++batchCounter == 100000)
                                        batchCounter = 0;
                                }
                                // Closed as soon as all results are read, before the orphan stage
                                // opens its reader.
                                dupReader.Close();
                                dupReader = null;
                            }
                        }
                    }
                    // Paired with the start entry above and written whenever the Duplicates rule
                    // is on.
                    Feedback.HealthCheckerFeedback.LogEndTime(@"DHC.Table.wesmp,Summary,Duplicates");
                }

                // The orphan check has its own rule and needs both the ww_ref column here and a
                // wn_ref column in wname.
                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Orphans))
                {
                    // Check for orphaned records
                    if (!Feedback.HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("ww_ref"))
                    {
                        // Timing for this child-parent pair uses the key
                        // DHC.Table.wesmp,wname,Orphans; it is only opened once the cancellation
                        // and ww_ref tests have passed.
                        Feedback.HealthCheckerFeedback.LogStartTime(@"DHC.Table.wesmp,wname,Orphans");
                        Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // Fetches wname's column names so the join is built only when wname has
                        // wn_ref; the second argument, wesmp, is passed through as written.
                        var otherTableFields = Database.GetAllFieldNames("wname", "wesmp");
                        // If wname has no wn_ref column, no join is attempted and no orphan
                        // entries appear, but this pair's end time is still logged.
                        if (otherTableFields.Contains("wn_ref"))
                        {
                            // The left outer join keeps every wesmp row, and where no wname row
                            // has wn_ref equal to ww_ref the parent columns are null, which
                            // IsNull(parent.wn_ref) selects. For example, a wesmp row whose ww_ref
                            // matches no wn_ref value is returned, and one matching any wname row
                            // is not. In the verbatim string each doubled quote becomes one quote,
                            // so the SQL compares ww_ref with a pair of quotes, a zero-length
                            // string literal.
                            var orphanReader = Database.GetDataReader(@"SELECT RecNo() as recno, child.* FROM wesmp child LEFT OUTER JOIN wname parent on child.ww_ref == parent.wn_ref where IsNull(parent.wn_ref) and (child.ww_ref != """") ", "wesmp");
                            // A null reader means no orphan entries are logged; the end time below
                            // is still written.
                            if (orphanReader != null)
                            {
                                var batchCounter = 0;
                                // As in the duplicate loop, cancellation is not tested between
                                // rows here.
                                while (orphanReader.Read())
                                {
                                    // The message quotes the ww_ref value as formatted by
                                    // ToKeyDisplayText. The last argument follows the same pattern
                                    // as in the duplicate loop: true for the first orphan and for
                                    // each 100000th after it.
                                    Feedback.HealthCheckerFeedback.LogTableError("wesmp", orphanReader, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + orphanReader["ww_ref"].ToKeyDisplayText() + "'", "id", "Unique ID", batchCounter == 0);
                                    if (++batchCounter == 100000)
                                        batchCounter = 0;
                                }
                                // Closed once every orphan row has been read.
                                orphanReader.Close();
                                orphanReader = null;
                            }
                        }
                        // Paired with the start entry above; both are skipped together when the
                        // run is cancelled or ww_ref is missing.
                        Feedback.HealthCheckerFeedback.LogEndTime(@"DHC.Table.wesmp,wname,Orphans");
                    }

                    // This end entry is written whenever the Orphans rule is on, even when the
                    // block above was skipped for cancellation or a missing ww_ref column.
                    Feedback.HealthCheckerFeedback.LogEndTime(@"DHC.Table.wesmp,Orphans");
                }
            }
            // Reached on every path through the method, including a missing table, and closes the
            // phase opened at the top.
            Feedback.HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
