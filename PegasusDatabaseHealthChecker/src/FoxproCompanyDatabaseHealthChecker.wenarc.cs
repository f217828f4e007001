/*
 * Scans the wenarc table of a company database for suspect data and reports each finding through
 * HealthCheckerFeedback, all inside one private method of the partial health-checker class. It
 * first reads the table's real column names and builds three lists from them: fields to
 * trial-read, date fields, and fields with per-value rules. Each list holds only columns that
 * exist, and the first two are also gated by DoCheckRule. One reader then streams every row
 * through those lists in that order. After the scan, grouped queries look for duplicate keys, and
 * LEFT OUTER JOIN queries look for wna_ref and wna_prof values with no parent row in wname or
 * wprof. Each step is skipped when its columns are absent or once Result.ProcessCancelled is set.
 */
#pragma warning disable 0168  ///  Disable the never used warning for variation date
#pragma warning disable 0219  ///  Disable the variable assigned but not used warning for if blocks that just have a comment in them

using System;
using System.Collections.Generic;
using System.Linq;

using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;


namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs every wenarc check in a fixed order: column discovery, one full-row scan, the
        /// duplicate queries, then the orphan queries. Nothing is returned; all findings go to
        /// HealthCheckerFeedback as errors or warnings. Each step opens its own reader and closes
        /// it before the next step starts, so no reader or row position is carried from one step to
        /// the next. Several timing keys are opened and closed in pairs along the way, so a renamed
        /// key must be changed in both its start and end call.
        /// </summary>
        private void ValidateTable_wenarc()
        {
            // Opens the feedback phase that LogPhaseEnd at the bottom of the method closes. That
            // closing call sits outside the table-existence test. On the normal path, every call
            // therefore logs a matched start and end, even for a database that has no wenarc
            // table.
            HealthCheckerFeedback.LogPhaseStart("Table wenarc", "wenarc", "EE Main Archive");

            // When the table is absent nothing else happens. No message says so, no reader is
            // opened, and none of the timing keys below are started.
            if (Database.DoesTableExist("wenarc"))
            {
                // The column list is read once and drives everything below. Every rule is attached
                // only to a column that really exists, so the same code runs against tables that
                // lack some of these columns. The order of this array also matters: positions
                // taken from it become reader ordinals for the date checks and the switch.
                string[] dbColumnNames = Database.GetAllFieldNames("wenarc");

                // Holds the names of columns that are trial-read as text in the row scan. Despite
                // the label above, no length or emptiness test is made on them. A field is here
                // only to be read. If the read throws an InvalidOperationException, the field is
                // dropped from the switch's value rules for that row. With MinLengthTest off the
                // list stays empty and that loop does nothing.
                List<string> emptyFields = new List<string>();

                // # Check for empty fields" #
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("id")) { emptyFields.Add("id"); }
                // Each enlisted column repeats the same rule gate plus a presence test. A column
                // the table lacks is therefore never enlisted, rather than being read by name in
                // the row loop and failing there.
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_yearrv")) { emptyFields.Add("wna_yearrv"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_p45sprv")) { emptyFields.Add("wna_p45sprv"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_p46sprv")) { emptyFields.Add("wna_p46sprv"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_annpen")) { emptyFields.Add("wna_annpen"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_lvrpd")) { emptyFields.Add("wna_lvrpd"); }
                // Most columns appear with an _rev partner. Each partner needs its own line here,
                // its own entry in foundFields, and its own case in the switch. The three places
                // are matched only by these literal names, so a spelling difference in any one of
                // them silently disconnects the checks.
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_lvrpd_rev")) { emptyFields.Add("wna_lvrpd_rev"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_dirstpd")) { emptyFields.Add("wna_dirstpd"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_dirstpd_rev")) { emptyFields.Add("wna_dirstpd_rev"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_hrswrk")) { emptyFields.Add("wna_hrswrk"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_hrswrk_rev")) { emptyFields.Add("wna_hrswrk_rev"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_tnier")) { emptyFields.Add("wna_tnier"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_tniee")) { emptyFields.Add("wna_tniee"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_tniern")) { emptyFields.Add("wna_tniern"); }
                // wna_grsprv and its partner have wide warning ranges in the switch. A failed
                // trial read here removes only warnings for that row, whereas for the narrow
                // error-range columns it removes errors.
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_grsprv")) { emptyFields.Add("wna_grsprv"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_grsprv_rev")) { emptyFields.Add("wna_grsprv_rev"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_taxprv")) { emptyFields.Add("wna_taxprv"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_taxprv_rev")) { emptyFields.Add("wna_taxprv_rev"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_tgrspay")) { emptyFields.Add("wna_tgrspay"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_tgrspay_rev")) { emptyFields.Add("wna_tgrspay_rev"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_tottax")) { emptyFields.Add("wna_tottax"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_tottax_rev")) { emptyFields.Add("wna_tottax_rev"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_grosstd")) { emptyFields.Add("wna_grosstd"); }
                // wna_totsspd is one of the narrow error-range columns (-99 to 999). A trial-read
                // failure in a row hides what would otherwise be an error for it, not merely a
                // warning.
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_totsspd")) { emptyFields.Add("wna_totsspd"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_totabs")) { emptyFields.Add("wna_totabs"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_tothol")) { emptyFields.Add("wna_tothol"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_totchrt")) { emptyFields.Add("wna_totchrt"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_totsspr")) { emptyFields.Add("wna_totsspr"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_totsmp")) { emptyFields.Add("wna_totsmp"); }
                // wna_totsmp_rev is enlisted, but no unsuffixed partner for wna_totsspr,
                // wna_totchrt or wna_totabs appears on this or the neighbouring lines. Which
                // columns have _rev forms is fixed by these literals, not derived from the table.
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_totsmp_rev")) { emptyFields.Add("wna_totsmp_rev"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_sppbrth")) { emptyFields.Add("wna_sppbrth"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_sppbrth_rev")) { emptyFields.Add("wna_sppbrth_rev"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_sppadop")) { emptyFields.Add("wna_sppadop"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_sppadop_rev")) { emptyFields.Add("wna_sppadop_rev"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_sap")) { emptyFields.Add("wna_sap"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_sap_rev")) { emptyFields.Add("wna_sap_rev"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_asppbrt")) { emptyFields.Add("wna_asppbrt"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_asppbrt_rev")) { emptyFields.Add("wna_asppbrt_rev"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_asppado")) { emptyFields.Add("wna_asppado"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_asppado_rev")) { emptyFields.Add("wna_asppado_rev"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_spbp")) { emptyFields.Add("wna_spbp"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_spbp_rev")) { emptyFields.Add("wna_spbp_rev"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_totpenl")) { emptyFields.Add("wna_totpenl"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_totpenl_rev")) { emptyFields.Add("wna_totpenl_rev"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_totpens")) { emptyFields.Add("wna_totpens"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_totpens_rev")) { emptyFields.Add("wna_totpens_rev"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_totnnpn")) { emptyFields.Add("wna_totnnpn"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_totnnpn_rev")) { emptyFields.Add("wna_totnnpn_rev"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_totbft")) { emptyFields.Add("wna_totbft"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_totbft_rev")) { emptyFields.Add("wna_totbft_rev"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_slcfwd")) { emptyFields.Add("wna_slcfwd"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_slcfwd_rev")) { emptyFields.Add("wna_slcfwd_rev"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_plcfwd")) { emptyFields.Add("wna_plcfwd"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_plcfwd_rev")) { emptyFields.Add("wna_plcfwd_rev"); }
                // wna_sihtxb_rev and wna_sihntx_rev appear without unsuffixed partners. The same
                // holds in foundFields and in the switch, so only the _rev forms are trial-read
                // and range-checked.
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_sihtxb_rev")) { emptyFields.Add("wna_sihtxb_rev"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_sihntx_rev")) { emptyFields.Add("wna_sihntx_rev"); }
                // wna_class1a and wna_class1a_rev are a normal pair. Both are wide-range warning
                // columns in the switch, so a row can draw one message from each.
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_class1a")) { emptyFields.Add("wna_class1a"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_class1a_rev")) { emptyFields.Add("wna_class1a_rev"); }
                // The three wna_trvcm..._rev columns likewise have no unsuffixed entries anywhere
                // in these lists. Adding an unsuffixed form would need a line here, an entry in
                // foundFields and a new case.
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_trvcma_rev")) { emptyFields.Add("wna_trvcma_rev"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_trvcmb_rev")) { emptyFields.Add("wna_trvcmb_rev"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_trvcmc_rev")) { emptyFields.Add("wna_trvcmc_rev"); }
                // wna_prof is trial-read here, range-checked in the switch and later used as the
                // foreign key of the wprof orphan query. A failed read affects only the switch.
                // The orphan query runs its own SQL and sees the column independently.
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_prof")) { emptyFields.Add("wna_prof"); }
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_snlp")) { emptyFields.Add("wna_snlp"); }
                // Last trial-read entry. With every listed column present the list holds 64 names,
                // so the trial-read loop makes 64 reads per row.
                if (DoCheckRule(HealthCheckerRuleTypes.MinLengthTest) && dbColumnNames.Contains("wna_snlp_rev")) { emptyFields.Add("wna_snlp_rev"); }

                // Pairs each date column's reader ordinal with its name. The key is the
                // GetArrayIndex position plus one, because the scan query puts RecNo() as recno
                // ahead of the table's own columns. A column at position 4 in dbColumnNames is
                // read at ordinal 5. This holds only while GetAllFieldNames lists columns in the
                // same order SELECT * yields them; otherwise the date test would read the wrong
                // column.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();

                // Only ValidateDates gates these entries. datecreated and datemodified also appear
                // in foundFields, where the NotEmpty rule examines them separately. The two checks
                // run independently in each row.
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDates) && dbColumnNames.Contains("datecreated")) { dateFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("datecreated") + 1, "datecreated")); }
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDates) && dbColumnNames.Contains("datemodified")) { dateFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("datemodified") + 1, "datemodified")); }
                // wna_startdt, the wna_leavdt pair and the wna_dirdtap pair are absent from
                // foundFields and from emptyFields. The old-date test is the only check they
                // receive in the row scan.
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDates) && dbColumnNames.Contains("wna_startdt")) { dateFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_startdt") + 1, "wna_startdt")); }
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDates) && dbColumnNames.Contains("wna_leavdt")) { dateFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_leavdt") + 1, "wna_leavdt")); }
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDates) && dbColumnNames.Contains("wna_leavdt_rev")) { dateFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_leavdt_rev") + 1, "wna_leavdt_rev")); }
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDates) && dbColumnNames.Contains("wna_dirdtap")) { dateFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_dirdtap") + 1, "wna_dirdtap")); }
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDates) && dbColumnNames.Contains("wna_dirdtap_rev")) { dateFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_dirdtap_rev") + 1, "wna_dirdtap_rev")); }
                // sq_crdate and sq_amdate likewise take part only in the old-date test. No case in
                // the switch refers to them.
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDates) && dbColumnNames.Contains("sq_crdate")) { dateFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate")); }
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDates) && dbColumnNames.Contains("sq_amdate")) { dateFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate")); }
                // wna_vt1st is the last date column. Adding a date column needs only a line here,
                // because the date loop treats every entry alike and needs no per-column case.
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDates) && dbColumnNames.Contains("wna_vt1st")) { dateFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_vt1st") + 1, "wna_vt1st")); }

                // Collects the columns that the switch in the row scan knows how to check, with
                // the same recno-shifted ordinal as the date list. Unlike the two lists above it
                // is not gated by any rule: each case tests its own rules per row. An entry with
                // no matching case label would pass through the switch with no check at all.
                List<KeyValuePair<int, string>> foundFields = new List<KeyValuePair<int, string>>();

                // id is also covered later by the duplicate-id query. Listing it here adds the
                // per-row NotEmpty test, whose treatment of 0 depends on
                // IsPreMigrationHealthCheck.
                if (dbColumnNames.Contains("id")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("id") + 1, "id")); }
                if (dbColumnNames.Contains("datecreated")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("datecreated") + 1, "datecreated")); }
                if (dbColumnNames.Contains("datemodified")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("datemodified") + 1, "datemodified")); }
                // state is used twice. It is a checked column in the switch, and it is the source
                // of holdingState, which turns the empty-value errors of the same row into
                // warnings when its text is "2".
                if (dbColumnNames.Contains("state")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("state") + 1, "state")); }
                // wna_payfrq is absent from emptyFields, as are the other code columns wna_lvr,
                // wna_dirctr, wna_wk1flg and wna_stcde with their _rev partners. Their values are
                // never trial-read, so a read failure can never exclude them from the switch.
                if (dbColumnNames.Contains("wna_payfrq")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_payfrq") + 1, "wna_payfrq")); }
                if (dbColumnNames.Contains("wna_yearrv")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_yearrv") + 1, "wna_yearrv")); }
                if (dbColumnNames.Contains("wna_p45sprv")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_p45sprv") + 1, "wna_p45sprv")); }
                if (dbColumnNames.Contains("wna_p46sprv")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_p46sprv") + 1, "wna_p46sprv")); }
                if (dbColumnNames.Contains("wna_annpen")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_annpen") + 1, "wna_annpen")); }
                // wna_lvr and wna_lvr_rev are checked only against a code list. Since neither is
                // in emptyFields, the trial-read loop never removes them from the switch for a
                // row.
                if (dbColumnNames.Contains("wna_lvr")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_lvr") + 1, "wna_lvr")); }
                if (dbColumnNames.Contains("wna_lvr_rev")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_lvr_rev") + 1, "wna_lvr_rev")); }
                if (dbColumnNames.Contains("wna_lvrpd")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_lvrpd") + 1, "wna_lvrpd")); }
                if (dbColumnNames.Contains("wna_lvrpd_rev")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_lvrpd_rev") + 1, "wna_lvrpd_rev")); }
                // The wna_dirctr pair, like the wna_lvr pair, is read with GetStringSafe in the
                // switch. The numeric columns around it are read with GetDecimalSafe.
                if (dbColumnNames.Contains("wna_dirctr")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_dirctr") + 1, "wna_dirctr")); }
                if (dbColumnNames.Contains("wna_dirctr_rev")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_dirctr_rev") + 1, "wna_dirctr_rev")); }
                if (dbColumnNames.Contains("wna_dirstpd")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_dirstpd") + 1, "wna_dirstpd")); }
                if (dbColumnNames.Contains("wna_dirstpd_rev")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_dirstpd_rev") + 1, "wna_dirstpd_rev")); }
                // The wna_wk1flg pair accepts only empty, N and Y. It sits between the numeric
                // wna_dirstpd pair and the code-list wna_stcde pair, purely by listing order.
                if (dbColumnNames.Contains("wna_wk1flg")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_wk1flg") + 1, "wna_wk1flg")); }
                if (dbColumnNames.Contains("wna_wk1flg_rev")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_wk1flg_rev") + 1, "wna_wk1flg_rev")); }
                if (dbColumnNames.Contains("wna_stcde")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_stcde") + 1, "wna_stcde")); }
                if (dbColumnNames.Contains("wna_stcde_rev")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_stcde_rev") + 1, "wna_stcde_rev")); }
                // wna_hrswrk and its partner are the only columns with the -99,999 to 999,999
                // warning range.
                if (dbColumnNames.Contains("wna_hrswrk")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_hrswrk") + 1, "wna_hrswrk")); }
                if (dbColumnNames.Contains("wna_hrswrk_rev")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_hrswrk_rev") + 1, "wna_hrswrk_rev")); }
                if (dbColumnNames.Contains("wna_tnier")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_tnier") + 1, "wna_tnier")); }
                if (dbColumnNames.Contains("wna_tniee")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_tniee") + 1, "wna_tniee")); }
                if (dbColumnNames.Contains("wna_tniern")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_tniern") + 1, "wna_tniern")); }
                if (dbColumnNames.Contains("wna_grsprv")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_grsprv") + 1, "wna_grsprv")); }
                if (dbColumnNames.Contains("wna_grsprv_rev")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_grsprv_rev") + 1, "wna_grsprv_rev")); }
                if (dbColumnNames.Contains("wna_taxprv")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_taxprv") + 1, "wna_taxprv")); }
                if (dbColumnNames.Contains("wna_taxprv_rev")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_taxprv_rev") + 1, "wna_taxprv_rev")); }
                if (dbColumnNames.Contains("wna_tgrspay")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_tgrspay") + 1, "wna_tgrspay")); }
                if (dbColumnNames.Contains("wna_tgrspay_rev")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_tgrspay_rev") + 1, "wna_tgrspay_rev")); }
                if (dbColumnNames.Contains("wna_tottax")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_tottax") + 1, "wna_tottax")); }
                if (dbColumnNames.Contains("wna_tottax_rev")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_tottax_rev") + 1, "wna_tottax_rev")); }
                // wna_grosstd has no _rev partner in any list. The same is true of wna_totsspd,
                // wna_totabs, wna_tothol, wna_totchrt and wna_totsspr, which follow it.
                if (dbColumnNames.Contains("wna_grosstd")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_grosstd") + 1, "wna_grosstd")); }
                if (dbColumnNames.Contains("wna_totsspd")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_totsspd") + 1, "wna_totsspd")); }
                if (dbColumnNames.Contains("wna_totabs")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_totabs") + 1, "wna_totabs")); }
                if (dbColumnNames.Contains("wna_tothol")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_tothol") + 1, "wna_tothol")); }
                if (dbColumnNames.Contains("wna_totchrt")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_totchrt") + 1, "wna_totchrt")); }
                if (dbColumnNames.Contains("wna_totsspr")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_totsspr") + 1, "wna_totsspr")); }
                // wna_totsmp reappears with a _rev partner after the run of unpaired columns
                // above. From here on almost every column is paired.
                if (dbColumnNames.Contains("wna_totsmp")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_totsmp") + 1, "wna_totsmp")); }
                if (dbColumnNames.Contains("wna_totsmp_rev")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_totsmp_rev") + 1, "wna_totsmp_rev")); }
                if (dbColumnNames.Contains("wna_sppbrth")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_sppbrth") + 1, "wna_sppbrth")); }
                if (dbColumnNames.Contains("wna_sppbrth_rev")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_sppbrth_rev") + 1, "wna_sppbrth_rev")); }
                if (dbColumnNames.Contains("wna_sppadop")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_sppadop") + 1, "wna_sppadop")); }
                if (dbColumnNames.Contains("wna_sppadop_rev")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_sppadop_rev") + 1, "wna_sppadop_rev")); }
                if (dbColumnNames.Contains("wna_sap")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_sap") + 1, "wna_sap")); }
                if (dbColumnNames.Contains("wna_sap_rev")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_sap_rev") + 1, "wna_sap_rev")); }
                if (dbColumnNames.Contains("wna_asppbrt")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_asppbrt") + 1, "wna_asppbrt")); }
                if (dbColumnNames.Contains("wna_asppbrt_rev")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_asppbrt_rev") + 1, "wna_asppbrt_rev")); }
                if (dbColumnNames.Contains("wna_asppado")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_asppado") + 1, "wna_asppado")); }
                if (dbColumnNames.Contains("wna_asppado_rev")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_asppado_rev") + 1, "wna_asppado_rev")); }
                if (dbColumnNames.Contains("wna_spbp")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_spbp") + 1, "wna_spbp")); }
                if (dbColumnNames.Contains("wna_spbp_rev")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_spbp_rev") + 1, "wna_spbp_rev")); }
                if (dbColumnNames.Contains("wna_totpenl")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_totpenl") + 1, "wna_totpenl")); }
                if (dbColumnNames.Contains("wna_totpenl_rev")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_totpenl_rev") + 1, "wna_totpenl_rev")); }
                if (dbColumnNames.Contains("wna_totpens")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_totpens") + 1, "wna_totpens")); }
                if (dbColumnNames.Contains("wna_totpens_rev")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_totpens_rev") + 1, "wna_totpens_rev")); }
                if (dbColumnNames.Contains("wna_totnnpn")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_totnnpn") + 1, "wna_totnnpn")); }
                if (dbColumnNames.Contains("wna_totnnpn_rev")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_totnnpn_rev") + 1, "wna_totnnpn_rev")); }
                if (dbColumnNames.Contains("wna_totbft")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_totbft") + 1, "wna_totbft")); }
                if (dbColumnNames.Contains("wna_totbft_rev")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_totbft_rev") + 1, "wna_totbft_rev")); }
                if (dbColumnNames.Contains("wna_slcfwd")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_slcfwd") + 1, "wna_slcfwd")); }
                if (dbColumnNames.Contains("wna_slcfwd_rev")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_slcfwd_rev") + 1, "wna_slcfwd_rev")); }
                if (dbColumnNames.Contains("wna_plcfwd")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_plcfwd") + 1, "wna_plcfwd")); }
                if (dbColumnNames.Contains("wna_plcfwd_rev")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_plcfwd_rev") + 1, "wna_plcfwd_rev")); }
                // As in emptyFields, only the _rev forms of wna_sihtxb and wna_sihntx are listed.
                if (dbColumnNames.Contains("wna_sihtxb_rev")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_sihtxb_rev") + 1, "wna_sihtxb_rev")); }
                if (dbColumnNames.Contains("wna_sihntx_rev")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_sihntx_rev") + 1, "wna_sihntx_rev")); }
                if (dbColumnNames.Contains("wna_class1a")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_class1a") + 1, "wna_class1a")); }
                if (dbColumnNames.Contains("wna_class1a_rev")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_class1a_rev") + 1, "wna_class1a_rev")); }
                if (dbColumnNames.Contains("wna_trvcma_rev")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_trvcma_rev") + 1, "wna_trvcma_rev")); }
                if (dbColumnNames.Contains("wna_trvcmb_rev")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_trvcmb_rev") + 1, "wna_trvcmb_rev")); }
                if (dbColumnNames.Contains("wna_trvcmc_rev")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_trvcmc_rev") + 1, "wna_trvcmc_rev")); }
                // wna_prof is one of the few late columns with error severity (-99 to 999) rather
                // than the wide warning range used by its neighbours.
                if (dbColumnNames.Contains("wna_prof")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_prof") + 1, "wna_prof")); }
                if (dbColumnNames.Contains("wna_snlp")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_snlp") + 1, "wna_snlp")); }
                // Ends the list. The order of entries here is the order in which the switch visits
                // fields in each row, so messages for one row reach the log in this sequence.
                if (dbColumnNames.Contains("wna_snlp_rev")) { foundFields.Add(new KeyValuePair<int, string>(dbColumnNames.GetArrayIndex("wna_snlp_rev") + 1, "wna_snlp_rev")); }

                // The scan reader is opened only if at least one list has work. A table with none
                // of these column names skips the full scan and its timing entry. The duplicate
                // and orphan steps below still run on their own conditions.
                if (emptyFields.Count > 0 || dateFields.Count > 0 || foundFields.Count > 0)
                {
                    // Tells the user which stage is running before the potentially long scan
                    // begins. Progress within the scan is reported separately in batches.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // LogStartTime and the LogEndTime after the reader block share this exact key
                    // string, so a change to one must be made to the other. The end call sits
                    // outside the null-reader test, so the timing entry is closed even when no
                    // reader is returned.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wenarc,Summary,Invalid values");

                    // Selects every column plus the provider's RecNo() as recno in front of them.
                    // That leading column is why every stored ordinal is shifted by one. The
                    // reader, positioned on the current row, is passed to each log call so the
                    // message can be tied to that row.
                    System.Data.OleDb.OleDbDataReader rdr = Database.GetDataReader("SELECT RecNo() as recno, * FROM wenarc", "wenarc");
                    // When GetDataReader returns null, the scan is skipped without a message of
                    // its own. The timing entry is still closed below, so the log shows a scan
                    // that found nothing.
                    if (rdr != null)
                    {
                        // Counts field reads in the trial-read loop, not rows. It is bumped once
                        // per enlisted field. With all 64 enlisted fields present, a batch message
                        // appears about every 1,563 rows (100,000 / 64 = 1,562.5). It wraps to 0
                        // at 100,000, so it cannot overflow however large the table is.
                        int recordNumber = 0;
                        // Starts true and is set to false after any message logged in the scan;
                        // each log call receives its current value. The date checks pass true
                        // directly instead of this flag and do not clear it.
                        bool firstErrorInRecord = true;
                        // Numbers the progress messages: batch 1 after the first 100,000 field
                        // reads, batch 2 after the next 100,000, and so on. It is never reset
                        // during the scan.
                        int phase = 0;
                        // Only holds each trial read; nothing ever compares it. The read itself,
                        // and whether it throws, is the test.
                        string value = string.Empty;

                        // Cancellation is checked before each row is read, so a cancel request
                        // takes effect at the next row boundary. A row already being processed
                        // finishes all its checks first. In both cases the reader is then closed
                        // below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && rdr.Read())
                        {
                            // Recreated for each row. A field that fails to read in one row is
                            // excluded from the switch in that row only, and is checked normally
                            // again in the next row.
                            List<string> invalidEmptyFields = new List<string>();

                            // # Check for empty fields" #
                            foreach (string field in emptyFields)
                            {
                                // Reading by name and converting to text makes the provider
                                // produce the value. A failure here is what marks a field as
                                // unreadable for this row.
                                try
                                {
                                    value = rdr[field].ToString();
                                }
                                catch (System.InvalidOperationException ioe)
                                {
                                    // Handle the Access oddity when reading currency fields. If the currency value is bigger than 922337203685477 then you get an error when trying to access it!
                                    // https://stackoverflow.com/questions/6094207/oledbdatareader-get-the-decimal-currency-values-only-works-correctly-when-the
                                    // https://social.msdn.microsoft.com/Forums/en-US/97169f63-a299-4c11-a05f-a674258bcffc/invalidcastexception-in-system-data-619619-without-using-variant-types?forum=sqldataaccess
                                    if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        // Only a message starting with this text gets the
                                        // too-large wording. Any other InvalidOperationException
                                        // falls to the generic wording in the else branch. Both
                                        // branches then add the field to invalidEmptyFields.
                                        HealthCheckerFeedback.LogTableError("wenarc", rdr,
                                                                       "Cannot read value from 'wenarc." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                                                        "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                    }
                                    else
                                    {
                                        // Quotes the exception's own message so that unexpected
                                        // read failures still say why they occurred.
                                        HealthCheckerFeedback.LogTableError("wenarc", rdr,
                                                                       "Cannot read value from 'wenarc." + field + "'. Reason: " + ioe.Message + ".",
                                                                       "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                    }

                                    invalidEmptyFields.Add(field);   // We won't be able to successfully run any other tests on this null value, so don't pass the field to the following tests (prevents duplicate error messages)

                                    // Cleared after either wording is logged, so later log calls
                                    // in the scan receive false.
                                    firstErrorInRecord = false;
                                }
                                catch (Exception e)
                                {
                                    // Any other exception is logged with its message. Unlike the
                                    // InvalidOperationException branch, it does not add the field
                                    // to invalidEmptyFields, so the switch below still applies its
                                    // rules to that field in this row.
                                    HealthCheckerFeedback.LogTableError("wenarc", rdr,
                                                                   "Cannot read value from 'wenarc." + field + "'. Reason: " + e.Message + ".",
                                                                   "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);

                                    // Cleared here too, so this branch affects the first-error
                                    // flag just like the InvalidOperationException branch.
                                    firstErrorInRecord = false;
                                }

                                ///  Feedback to the user every 100,000 dots, so they don't think this thing has Hung
                                if (++recordNumber == 100000)
                                {
                                    // The pre-increment means the first message says batch 1. With
                                    // 250,000 field reads the messages are batch 1 and batch 2;
                                    // the last 50,000 reads produce none.
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", ++phase));
                                    // Resetting after each message keeps the batches exactly
                                    // 100,000 field reads apart, independent of how many rows they
                                    // span.
                                    recordNumber = 0;
                                }
                            }

                            // Runs for every row whatever happened in the trial reads. Date fields
                            // are never filtered by invalidEmptyFields. The test uses the year
                            // only: 31/12/1898 is caught, 01/01/1899 is not.
                            foreach (KeyValuePair<int, string> field in dateFields)
                            {
                                // The null test comes first, so GetDateTime is never called on a
                                // DBNull. Only dates before 1899 enter the block. Everything from
                                // 1899 onward, including far-future dates, passes silently.
                                if (!rdr.IsDBNull(field.Key) && rdr.GetDateTime(field.Key).Year < 1899)
                                {
                                    // Reads the date again into a local so that both the threshold
                                    // test and the message text use it.
                                    DateTime date = rdr.GetDateTime(field.Key);
                                    // 1753 separates errors from warnings. A year of 1700 gives an
                                    // error; 1753 through 1898, for example 1820, give a warning.
                                    // These messages identify the row by id rather than by
                                    // wna_ref|wna_year, and always pass true as the first-error
                                    // flag.
                                    if (date.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("wenarc", rdr, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Computed once per row after the date checks. The Contains test
                            // short-circuits, so rdr["state"] is not read when the column is
                            // absent. Only text exactly equal to "2" sets the flag. A null state
                            // gives an empty string from ToString, so the flag stays false. Only
                            // the four NotEmpty cases read it.
                            bool holdingState = dbColumnNames.Contains("state") && rdr["state"].ToString() == "2";

                            // # Process fields for invalid values #"
                            foreach (KeyValuePair<int, string> field in foundFields)
                            {
                                // Skips fields whose trial read raised an
                                // InvalidOperationException in this row. This avoids a second,
                                // misleading range or code message for a value that could not be
                                // read. Matching is by column name, so it relies on the two lists
                                // using the same spelling.
                                if (!invalidEmptyFields.Contains(field.Value))
                                {
                                    // Dispatches on the column name. Each case re-tests its own
                                    // rules through DoCheckRule for every row, so the rule gates
                                    // for these checks are not reflected in the contents of
                                    // foundFields.
                                    switch (field.Value)
                                    {
                                        // The first four cases test for missing values. They are
                                        // the only ones whose severity depends on holdingState.
                                        case "id":
                                            // With NotEmpty off, id gets no per-row test at all.
                                            // The duplicate-id query later is gated separately by
                                            // DuplicateTest.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
                                            {
                                                // Operator precedence matters here. && binds tighter
                                                // than ||, so the test reads as null OR (zero AND
                                                // not pre-migration). A null id is flagged in every
                                                // mode; an id of 0 is flagged only outside a
                                                // pre-migration check. Moving parentheses around the
                                                // || would change which rows are reported.
                                                if (rdr.IsDBNull(field.Key) || rdr.GetDecimalSafe(field.Key) == 0m && !IsPreMigrationHealthCheck)
                                                {
                                                    // In a row whose state text is "2" the finding is
                                                    // logged as a warning rather than an error. The
                                                    // message text is the same in both cases.
                                                    if (holdingState)
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr, "Field 'wenarc.id' value is empty but should have a value", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wenarc", rdr, "Field 'wenarc.id' value is empty but should have a value", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);

                                                    // Cleared after either severity, so later log calls
                                                    // in the scan receive false.
                                                    firstErrorInRecord = false;
                                                }
                                            }
                                            break;

                                        // Empty-date test, separate from the old-date test run
                                        // earlier on the same column when ValidateDates is on.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
                                            {
                                                // A date counts as empty when it is DBNull or when
                                                // it equals VariantBlankDate. Both forms give the
                                                // same single message, so a blank-but-not-null date
                                                // is not treated as valid.
                                                if (rdr.IsDBNull(field.Key) || rdr.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (holdingState)
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr, "Field 'wenarc.datecreated' value is empty but should have a value", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wenarc", rdr, "Field 'wenarc.datecreated' value is empty but should have a value", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);

                                                    firstErrorInRecord = false;
                                                }
                                            }
                                            break;

                                        // Same rule as datecreated, applied independently. A row
                                        // blank in both columns gives two messages, each naming
                                        // its own column.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
                                            {
                                                // The null test short-circuits before GetDateTime,
                                                // so a DBNull never reaches the date comparison.
                                                if (rdr.IsDBNull(field.Key) || rdr.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (holdingState)
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr, "Field 'wenarc.datemodified' value is empty but should have a value", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wenarc", rdr, "Field 'wenarc.datemodified' value is empty but should have a value", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);

                                                    firstErrorInRecord = false;
                                                }
                                            }
                                            break;

                                        // state is itself checked for emptiness. A row with state
                                        // 2 is never reported here, since 2 is non-zero, but its
                                        // holdingState still softens the other three empty checks
                                        // in that row.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
                                            {
                                                // Reads state as a 16-bit integer; a stored 0 counts
                                                // as empty, just like null. A row with state 0 gets
                                                // an error, because holdingState is false for it.
                                                if (rdr.IsDBNull(field.Key) || rdr.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (holdingState)
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr, "Field 'wenarc.state' value is empty but should have a value", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wenarc", rdr, "Field 'wenarc.state' value is empty but should have a value", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);

                                                    firstErrorInRecord = false;
                                                }
                                            }
                                            break;

                                        // First code-list column. Codes are compared exactly as
                                        // GetStringSafe returns them, with ordinal, case-sensitive
                                        // C# string equality. "m" would therefore be reported even
                                        // though "M" is accepted.
                                        case "wna_payfrq":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateSelectListField))
                                            {
                                                // A null value skips the code test altogether, so
                                                // null and the empty string both pass, by different
                                                // routes.
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    string whichOne = rdr.GetStringSafe(field.Key);

                                                    // The accepted set is empty, 2, 4, M and W. A value
                                                    // such as "1" or "Q" draws a warning, and the
                                                    // message lists the accepted codes for comparison.
                                                    if (whichOne != "" && whichOne != "2" && whichOne != "4" && whichOne != "M" && whichOne != "W")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr, "Unrecognized code '" + whichOne.ToKeyDisplayText() + "' in field 'wenarc." + field.Value + "'. Recognized codes are '[Empty], 2, 4, M, W'", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord); firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Three independent rules apply, and each re-reads the
                                        // value. A stored 5 passes both range checks but draws the
                                        // unrecognized-code warning. 12 draws the code warning and
                                        // the maximum error. -1 draws the code warning and the
                                        // minimum error.
                                        case "wna_yearrv":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateSelectListField))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    // The code test is done in decimal, so a fractional
                                                    // value such as 1.5 is also unrecognized, even
                                                    // though it lies inside the 0 to 9 range.
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);

                                                    if (whichOne != 0m && whichOne != 1m && whichOne != 2m)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr, "Unrecognized code '" + whichOne.ToKeyDisplayText() + "' in field 'wenarc." + field.Value + "'. Recognized codes are '0, 1, 2'", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord); firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            // The range checks below are guarded by their own
                                            // rules. Turning off ValidateSelectListField leaves
                                            // them active, and the reverse also holds.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);

                                                    const decimal minimumValue = 0;

                                                    // The zero exemption means a value of 0 never gets a
                                                    // range message, whatever the limits are. The
                                                    // comparison is done by FieldValueIsLess on the
                                                    // reader column; whichOne only provides the
                                                    // exemption and the number quoted in the message.
                                                    // Whether the limit value itself passes is decided
                                                    // inside FieldValueIsLess.
                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenarc", rdr, string.Format("Field 'wenarc.wna_yearrv' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", whichOne), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord); firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            // Min and max are separate blocks, each guarded by its
                                            // own rule and each re-reading the field. Turning off
                                            // MinValueCheck leaves this maximum test active.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);

                                                    decimal maximumValue = 9;

                                                    // Mirrors the minimum test with FieldValueIsGreater.
                                                    // The limit 9 appears both in the variable and
                                                    // inside the message text, so changing one means
                                                    // changing the other.
                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenarc", rdr, string.Format("Field 'wenarc.wna_yearrv' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", whichOne), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord); firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Narrow range -9 to 99, reported as errors with the
                                        // 'allowed' wording. The wide-range columns further down
                                        // log warnings instead. A stored -12 gives the minimum
                                        // error, 150 gives the maximum error, and 50 or 0 give
                                        // nothing.
                                        case "wna_p45sprv":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);

                                                    const decimal minimumValue = -9;

                                                    // The minimum is a negative const, so a value such
                                                    // as -3 lies inside the range. Only values below -9,
                                                    // as FieldValueIsLess judges them, are reported.
                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenarc", rdr, string.Format("Field 'wenarc.wna_p45sprv' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", whichOne), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord); firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);

                                                    decimal maximumValue = 99;

                                                    // A value of 100 is reported with "100" quoted in
                                                    // the message. string.Format renders it with the
                                                    // current culture's number format.
                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenarc", rdr, string.Format("Field 'wenarc.wna_p45sprv' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", whichOne), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord); firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same limits and severity as wna_p45sprv. The two are
                                        // separate cases so that each message names its own
                                        // column. For example, -10 in one and 120 in the other
                                        // give two errors in the same row.
                                        case "wna_p46sprv":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);

                                                    const decimal minimumValue = -9;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenarc", rdr, string.Format("Field 'wenarc.wna_p46sprv' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", whichOne), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord); firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);

                                                    decimal maximumValue = 99;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenarc", rdr, string.Format("Field 'wenarc.wna_p46sprv' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", whichOne), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord); firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // First of the wide-range columns: -999,999,999 to
                                        // 9,999,999,999, reported as warnings with 'expected'
                                        // wording. The lower limit has one digit fewer than the
                                        // upper, so -1,500,000,000 warns while 1,500,000,000
                                        // passes.
                                        case "wna_annpen":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_annpen' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        // Warnings clear the same first-error flag as
                                                        // errors, so a warning can take the first position
                                                        // in the scan's log calls.
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    // 9999999999 is beyond the range of int, so the
                                                    // literal is typed long and converted implicitly to
                                                    // decimal for this const. The conversion is exact.
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_annpen' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Accepts the empty string and the single letters L, D, H,
                                        // I, R and X. The message lists them alphabetically, which
                                        // differs from the test order but names the same set. A
                                        // value such as "Z", or a lower-case "l", draws a warning.
                                        case "wna_lvr":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateSelectListField))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    string whichOne = rdr.GetStringSafe(field.Key);

                                                    // Each comparison is against a whole string, so a
                                                    // two-character value such as "LD" is reported even
                                                    // though both letters are valid on their own.
                                                    if (whichOne != "" && whichOne != "L" && whichOne != "D" && whichOne != "H" && whichOne != "I" && whichOne != "R" && whichOne != "X")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr, "Unrecognized code '" + whichOne.ToKeyDisplayText() + "' in field 'wenarc." + field.Value + "'. Recognized codes are '[Empty], D, H, I, L, R, X'", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord); firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Uses exactly the same code set as wna_lvr. Nothing ties
                                        // the two cases together except these repeated literals,
                                        // so a new code must be added to both conditions and both
                                        // messages.
                                        case "wna_lvr_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateSelectListField))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    string whichOne = rdr.GetStringSafe(field.Key);

                                                    if (whichOne != "" && whichOne != "L" && whichOne != "D" && whichOne != "H" && whichOne != "I" && whichOne != "R" && whichOne != "X")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr, "Unrecognized code '" + whichOne.ToKeyDisplayText() + "' in field 'wenarc." + field.Value + "'. Recognized codes are '[Empty], D, H, I, L, R, X'", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord); firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Range -9 to 99 as errors. -20 gives the minimum error,
                                        // 120 the maximum error, and 0 nothing because of the zero
                                        // exemption.
                                        case "wna_lvrpd":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);

                                                    const decimal minimumValue = -9;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenarc", rdr, string.Format("Field 'wenarc.wna_lvrpd' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", whichOne), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord); firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);

                                                    decimal maximumValue = 99;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenarc", rdr, string.Format("Field 'wenarc.wna_lvrpd' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", whichOne), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord); firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Mirror of wna_lvrpd with the same limits. A row can draw
                                        // one message from each, for example 120 in wna_lvrpd and
                                        // -15 in wna_lvrpd_rev, and each message names its own
                                        // column.
                                        case "wna_lvrpd_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);

                                                    const decimal minimumValue = -9;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenarc", rdr, string.Format("Field 'wenarc.wna_lvrpd_rev' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", whichOne), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord); firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);

                                                    decimal maximumValue = 99;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenarc", rdr, string.Format("Field 'wenarc.wna_lvrpd_rev' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", whichOne), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord); firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Only empty, S and T are accepted. A null is not tested
                                        // at all. A single space is not equal to the empty string,
                                        // so it is reported unless GetStringSafe has already
                                        // removed it.
                                        case "wna_dirctr":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateSelectListField))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    string whichOne = rdr.GetStringSafe(field.Key);

                                                    if (whichOne != "" && whichOne != "S" && whichOne != "T")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr, "Unrecognized code '" + whichOne.ToKeyDisplayText() + "' in field 'wenarc." + field.Value + "'. Recognized codes are '[Empty], S, T'", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord); firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same accepted set as wna_dirctr. Both cases log
                                        // warnings, so an unknown code in either never produces an
                                        // error for the row.
                                        case "wna_dirctr_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateSelectListField))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    string whichOne = rdr.GetStringSafe(field.Key);

                                                    if (whichOne != "" && whichOne != "S" && whichOne != "T")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr, "Unrecognized code '" + whichOne.ToKeyDisplayText() + "' in field 'wenarc." + field.Value + "'. Recognized codes are '[Empty], S, T'", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord); firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Shares the -9 to 99 error range with the wna_lvrpd pair.
                                        // A value of 100 exceeds 99 and is logged as an error with
                                        // 100 in its text.
                                        case "wna_dirstpd":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);

                                                    const decimal minimumValue = -9;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenarc", rdr, string.Format("Field 'wenarc.wna_dirstpd' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", whichOne), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord); firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);

                                                    decimal maximumValue = 99;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenarc", rdr, string.Format("Field 'wenarc.wna_dirstpd' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", whichOne), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord); firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Mirror of wna_dirstpd. Because it is also in
                                        // emptyFields, it is skipped in any row where its trial
                                        // read threw an InvalidOperationException.
                                        case "wna_dirstpd_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);

                                                    const decimal minimumValue = -9;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenarc", rdr, string.Format("Field 'wenarc.wna_dirstpd_rev' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", whichOne), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord); firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);

                                                    decimal maximumValue = 99;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenarc", rdr, string.Format("Field 'wenarc.wna_dirstpd_rev' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", whichOne), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord); firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Empty, N and Y only. A lower-case "y" is reported,
                                        // because C# string equality is ordinal and
                                        // case-sensitive.
                                        case "wna_wk1flg":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateSelectListField))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    string whichOne = rdr.GetStringSafe(field.Key);

                                                    if (whichOne != "" && whichOne != "N" && whichOne != "Y")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr, "Unrecognized code '" + whichOne.ToKeyDisplayText() + "' in field 'wenarc." + field.Value + "'. Recognized codes are '[Empty], N, Y'", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord); firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same three accepted values as wna_wk1flg. The _rev
                                        // column gets its own message, so a row with "X" in both
                                        // columns logs two warnings.
                                        case "wna_wk1flg_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateSelectListField))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    string whichOne = rdr.GetStringSafe(field.Key);

                                                    if (whichOne != "" && whichOne != "N" && whichOne != "Y")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr, "Unrecognized code '" + whichOne.ToKeyDisplayText() + "' in field 'wenarc." + field.Value + "'. Recognized codes are '[Empty], N, Y'", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord); firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // The accepted set is empty, S and C. The test checks S
                                        // before C while the message lists C, S. "T", which is
                                        // accepted for wna_dirctr, is reported here.
                                        case "wna_stcde":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateSelectListField))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    string whichOne = rdr.GetStringSafe(field.Key);

                                                    if (whichOne != "" && whichOne != "S" && whichOne != "C")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr, "Unrecognized code '" + whichOne.ToKeyDisplayText() + "' in field 'wenarc." + field.Value + "'. Recognized codes are '[Empty], C, S'", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord); firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Mirror of wna_stcde. Like every code-list case it only
                                        // warns and never adds the field to any exclusion list.
                                        case "wna_stcde_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateSelectListField))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    string whichOne = rdr.GetStringSafe(field.Key);

                                                    if (whichOne != "" && whichOne != "S" && whichOne != "C")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr, "Unrecognized code '" + whichOne.ToKeyDisplayText() + "' in field 'wenarc." + field.Value + "'. Recognized codes are '[Empty], C, S'", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord); firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Middle-sized range -99,999 to 999,999 with warning
                                        // severity. 1,200,000 warns as above the maximum, -150,000
                                        // warns as below the minimum, and 40 passes.
                                        case "wna_hrswrk":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);

                                                    const decimal minimumValue = -99999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_hrswrk' value '{0}' is less than the expected minimum value '-99999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_hrswrk' value '{0}' is greater than the expected maximum value '999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same limits as wna_hrswrk. Both cases are reached only
                                        // if the columns exist and, for the current row, were read
                                        // without an InvalidOperationException in the trial read.
                                        case "wna_hrswrk_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);

                                                    const decimal minimumValue = -99999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_hrswrk_rev' value '{0}' is less than the expected minimum value '-99999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_hrswrk_rev' value '{0}' is greater than the expected maximum value '999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Wide warning range again. The cases down to wna_grosstd
                                        // share these limits. 12,345,678,901 warns as above
                                        // 9,999,999,999.
                                        case "wna_tnier":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    // The null guard above and the zero exemption here
                                                    // mean both a DBNull and a stored 0 pass silently.
                                                    // Only non-zero values reach FieldValueIsLess.
                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_tnier' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_tnier' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same wide warning limits as wna_tnier. -1,000,000,000 is
                                        // below -999,999,999 and draws the minimum warning.
                                        case "wna_tniee":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_tniee' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_tniee' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same wide limits. A fractional value such as
                                        // 9,999,999,999.50 is compared in decimal, so it is judged
                                        // against the maximum rather than rounded first.
                                        case "wna_tniern":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_tniern' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_tniern' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Wide warning limits. Together with wna_grsprv_rev this
                                        // gives two independent checks, so a row can carry a
                                        // warning for either, both, or neither.
                                        case "wna_grsprv":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_grsprv' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_grsprv' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Mirror of wna_grsprv with identical limits. Both columns
                                        // are also in emptyFields, so either can be excluded by
                                        // its own read failure while the other is still checked.
                                        case "wna_grsprv_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_grsprv_rev' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_grsprv_rev' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Wide warning limits. The quoted value is formatted with
                                        // the current culture, so 10000000000.5 may appear with a
                                        // comma as the decimal separator on some systems.
                                        case "wna_taxprv":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_taxprv' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_taxprv' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Mirror of wna_taxprv. The numbers in its messages are
                                        // typed into the text, so they must be kept in step with
                                        // the consts by hand.
                                        case "wna_taxprv_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_taxprv_rev' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_taxprv_rev' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Wide warning limits. A value of -999,999,999.01 is below
                                        // the minimum when compared as decimal.
                                        case "wna_tgrspay":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_tgrspay' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_tgrspay' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same limits as wna_tgrspay. The DoCheckRule calls are
                                        // made for every row, for both min and max.
                                        case "wna_tgrspay_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_tgrspay_rev' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_tgrspay_rev' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Wide warning limits. A negative such as -5,000 is well
                                        // inside the range; negative values are not flagged merely
                                        // for being negative.
                                        case "wna_tottax":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_tottax' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_tottax' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Mirror of wna_tottax. Its case label, foundFields entry,
                                        // emptyFields entry and message text all spell the column
                                        // the same way, and that spelling is what connects them.
                                        case "wna_tottax_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_tottax_rev' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_tottax_rev' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Last column in this run of wide-range cases. It has no
                                        // _rev partner, so only one message per row is possible
                                        // for it.
                                        case "wna_grosstd":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_grosstd' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_grosstd' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Narrow error range -99 to 999. 1,000 gives the maximum
                                        // error, -100 the minimum error, and 365 passes.
                                        case "wna_totsspd":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);

                                                    const decimal minimumValue = -99;

                                                    // Logged as an error, not a warning, because its
                                                    // limits use the 'allowed' wording shared by the
                                                    // narrow-range columns.
                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenarc", rdr, string.Format("Field 'wenarc.wna_totsspd' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", whichOne), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord); firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);

                                                    decimal maximumValue = 999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenarc", rdr, string.Format("Field 'wenarc.wna_totsspd' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", whichOne), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord); firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Range -999 to 9,999 as errors. 10,000 is one past the
                                        // maximum and is reported; -1,000 is reported as below the
                                        // minimum.
                                        case "wna_totabs":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);

                                                    const decimal minimumValue = -999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenarc", rdr, string.Format("Field 'wenarc.wna_totabs' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", whichOne), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord); firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);

                                                    decimal maximumValue = 9999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenarc", rdr, string.Format("Field 'wenarc.wna_totabs' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", whichOne), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord); firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Range -9,999 to 99,999, logged as warnings even though
                                        // it is narrower than the wide range. Severity is set per
                                        // case, not derived from the size of the limits. 100,000
                                        // warns.
                                        case "wna_tothol":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -9999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_tothol' value '{0}' is less than the expected minimum value '-9999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 99999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_tothol' value '{0}' is greater than the expected maximum value '99999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Back to the wide warning range. 20,000,000,000 warns as
                                        // above the maximum, while 5,000,000,000 passes.
                                        case "wna_totchrt":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_totchrt' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_totchrt' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Wide warning limits and no _rev partner. Its checks run
                                        // only while both the column and the rule are present.
                                        case "wna_totsspr":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_totsspr' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_totsspr' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Wide warning limits. With MinValueCheck off and
                                        // MaxValueCheck on, -2,000,000,000 passes silently while
                                        // 20,000,000,000 still warns.
                                        case "wna_totsmp":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_totsmp' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_totsmp' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Mirror of wna_totsmp. A value that is too large in both
                                        // columns gives two maximum warnings for the row.
                                        case "wna_totsmp_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_totsmp_rev' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_totsmp_rev' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Wide warning limits. A zero balance is exempt, so
                                        // columns holding 0 in most rows add no messages.
                                        case "wna_sppbrth":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_sppbrth' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_sppbrth' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Mirror of wna_sppbrth with identical limits.
                                        case "wna_sppbrth_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_sppbrth_rev' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_sppbrth_rev' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Wide warning limits. The value is read with
                                        // GetDecimalSafe whatever the column's storage type, and
                                        // the comparison is done by the reader extension on the
                                        // same ordinal.
                                        case "wna_sppadop":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_sppadop' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_sppadop' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Mirror of wna_sppadop. Each of the min and max blocks
                                        // reads the field again.
                                        case "wna_sppadop_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_sppadop_rev' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_sppadop_rev' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Wide warning limits. 10,000,000,000 warns as above
                                        // 9,999,999,999; -999,999,998 passes.
                                        case "wna_sap":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_sap' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_sap' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Mirror of wna_sap with identical limits.
                                        case "wna_sap_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_sap_rev' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_sap_rev' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Wide warning limits. The message names
                                        // wenarc.wna_asppbrt directly instead of building the name
                                        // from field.Value.
                                        case "wna_asppbrt":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_asppbrt' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_asppbrt' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Mirror of wna_asppbrt. A case label that does not match
                                        // the foundFields name exactly would leave the column with
                                        // no check.
                                        case "wna_asppbrt_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_asppbrt_rev' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_asppbrt_rev' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Wide warning limits. A value of -1,234,567,890 is below
                                        // the minimum and warns.
                                        case "wna_asppado":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_asppado' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_asppado' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Mirror of wna_asppado with the same limits and severity.
                                        case "wna_asppado_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_asppado_rev' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_asppado_rev' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Wide warning limits. 0 and DBNull both pass by different
                                        // guards: the zero exemption and the IsDBNull test.
                                        case "wna_spbp":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_spbp' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_spbp' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Mirror of wna_spbp. Cases in this section all end with
                                        // break, which C# requires to stop control falling into
                                        // the next case.
                                        case "wna_spbp_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_spbp_rev' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_spbp_rev' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Wide warning limits. 15,000,000,000 warns as above the
                                        // maximum.
                                        case "wna_totpenl":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_totpenl' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_totpenl' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Mirror of wna_totpenl. A failed trial read of
                                        // wna_totpenl_rev skips only this case, not wna_totpenl.
                                        case "wna_totpenl_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_totpenl_rev' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_totpenl_rev' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Wide warning limits. -1,000,000,000 is reported as below
                                        // the minimum.
                                        case "wna_totpens":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_totpens' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_totpens' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Mirror of wna_totpens with identical limits.
                                        case "wna_totpens_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_totpens_rev' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_totpens_rev' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Wide warning limits. A value such as 9,999,999,998 is
                                        // inside the range and passes.
                                        case "wna_totnnpn":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_totnnpn' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_totnnpn' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Mirror of wna_totnnpn. Its message text repeats the
                                        // limits -999999999 and 9999999999 as literals.
                                        case "wna_totnnpn_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_totnnpn_rev' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_totnnpn_rev' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Wide warning limits. 50,000,000,000 warns as above the
                                        // maximum.
                                        case "wna_totbft":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_totbft' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_totbft' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Mirror of wna_totbft. Each block reads the field again
                                        // instead of sharing one value.
                                        case "wna_totbft_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_totbft_rev' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_totbft_rev' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Wide warning limits. The figures in these messages come
                                        // from the non-zero whichOne, so a reported value is never
                                        // 0.
                                        case "wna_slcfwd":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_slcfwd' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_slcfwd' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Mirror of wna_slcfwd with the same limits.
                                        case "wna_slcfwd_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_slcfwd_rev' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_slcfwd_rev' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Wide warning limits. -3,000,000,000 is below the minimum
                                        // and warns.
                                        case "wna_plcfwd":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_plcfwd' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_plcfwd' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Mirror of wna_plcfwd. Like every range case it uses the
                                        // wna_ref|wna_year key pair to identify the row.
                                        case "wna_plcfwd_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_plcfwd_rev' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_plcfwd_rev' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Wide warning limits, applied only to this _rev form; no
                                        // unsuffixed case exists.
                                        case "wna_sihtxb_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_sihtxb_rev' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_sihtxb_rev' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same as wna_sihtxb_rev: _rev form only, wide warning
                                        // limits.
                                        case "wna_sihntx_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_sihntx_rev' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_sihntx_rev' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Wide warning limits. 10,000,000,001 warns as above the
                                        // maximum.
                                        case "wna_class1a":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_class1a' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_class1a' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Mirror of wna_class1a with identical limits.
                                        case "wna_class1a_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_class1a_rev' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_class1a_rev' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // The first of three _rev-only columns with wide warning
                                        // limits.
                                        case "wna_trvcma_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_trvcma_rev' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_trvcma_rev' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same limits as wna_trvcma_rev. Each of the three
                                        // produces its own message.
                                        case "wna_trvcmb_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_trvcmb_rev' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_trvcmb_rev' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Last of the three _rev-only columns, with identical wide
                                        // limits.
                                        case "wna_trvcmc_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_trvcmc_rev' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_trvcmc_rev' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Range -99 to 999 as errors. A wna_prof of 1,200 gives
                                        // the maximum error here and, if wprof has no wf_number of
                                        // 1,200, an orphan error later. A 0 gets neither, because
                                        // both checks exempt zero.
                                        case "wna_prof":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);

                                                    const decimal minimumValue = -99;

                                                    // The zero exemption here matches the != 0 filter in
                                                    // the wprof orphan query, so a zero value is treated
                                                    // as no reference in both places.
                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenarc", rdr, string.Format("Field 'wenarc.wna_prof' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", whichOne), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord); firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);

                                                    decimal maximumValue = 999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wenarc", rdr, string.Format("Field 'wenarc.wna_prof' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", whichOne), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord); firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Wide warning limits. 12,000,000,000 warns as above the
                                        // maximum.
                                        case "wna_snlp":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_snlp' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_snlp' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Last case, mirroring wna_snlp. A new checked column
                                        // needs a case here and an entry in foundFields.
                                        case "wna_snlp_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal minimumValue = -999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_snlp_rev' value '{0}' is less than the expected minimum value '-999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!rdr.IsDBNull(field.Key))
                                                {
                                                    decimal whichOne = rdr.GetDecimalSafe(field.Key);
                                                    const decimal maximumValue = 9999999999;

                                                    if (whichOne != 0m && rdr.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenarc", rdr,
                                                                                                string.Format("Field 'wenarc.wna_snlp_rev' value '{0}' is greater than the expected maximum value '9999999999' for this field", whichOne),
                                                                                                "wna_ref|wna_year", "Employee reference|Tax year of archive", firstErrorInRecord);
                                                        firstErrorInRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed once the row loop ends, whether by cancellation or
                        // by reaching the last row. Setting the local to null only drops this
                        // method's reference.
                        rdr.Close();
                        rdr = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wenarc,Summary,Invalid values");
                }

                // The whole duplicates step is gated by DuplicateTest, including both queries and
                // its timing entry. With the rule off, control goes straight to the orphan checks.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateTest))
                {
                    // The key opened here is closed by the LogEndTime at the end of this block,
                    // and that call runs even when both queries are skipped.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wenarc,Summary,Duplicates");

                    // # Check for duplicates"
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && dbColumnNames.Contains("wna_ref") && dbColumnNames.Contains("wna_year"))
                    {
                        // Reached only when both key columns exist and the run has not been
                        // cancelled.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Groups on the pair, so rows count as duplicates only when both wna_ref
                        // and wna_year match. Two rows with the same wna_ref but different
                        // wna_year values are not reported. Each group gives one message, so three
                        // identical rows produce a single message.
                        System.Data.OleDb.OleDbDataReader rdr = Database.GetDataReader("SELECT wna_ref, wna_year, count(*) FROM wenarc GROUP BY wna_ref, wna_year HAVING count(*) > 1", "wenarc");
                        if (rdr != null)
                        {
                            // Controls only the first-error flag. The log call gets true for the
                            // first group and again each time the counter wraps to 0; group
                            // 100,001 sees true.
                            int recordNumber = 0;
                            while (rdr.Read())
                            {
                                // GetExpression builds the displayed key value from the same
                                // pipe-separated column list that is passed as the key fields.
                                HealthCheckerFeedback.LogTableError("wenarc", rdr, "Duplicate values '" + rdr.GetExpression("wna_ref|wna_year") + "' found in 'wna_ref|wna_year'. This should be unique.", "wna_ref|wna_year", "Employee reference|Tax year of archive", recordNumber == 0);
                                if (++recordNumber == 100000)
                                    recordNumber = 0;
                            }
                            rdr.Close();
                            rdr = null;
                        }
                    }

                    // The id duplicate check is skipped in a pre-migration health check, as is the
                    // zero-id test in the row scan. It runs independently of the pair query, so
                    // one table can report both kinds of duplicate.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && dbColumnNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Like the pair query, this loop does not look at ProcessCancelled while
                        // reading. A cancel set during it is noticed at the next step's guard.
                        System.Data.OleDb.OleDbDataReader rdr = Database.GetDataReader("SELECT id, count(*) FROM wenarc GROUP BY id HAVING count(*) > 1", "wenarc");
                        if (rdr != null)
                        {
                            int recordNumber = 0;
                            while (rdr.Read())
                            {
                                // Identifies each duplicate group by id rather than by the
                                // wna_ref|wna_year pair used by the other checks.
                                HealthCheckerFeedback.LogTableError("wenarc", rdr, "Duplicate values '" + rdr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", recordNumber == 0);
                                if (++recordNumber == 100000)
                                    recordNumber = 0;
                            }
                            rdr.Close();
                            rdr = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wenarc,Summary,Duplicates");
                }

                // # Relationship tests # 
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanCheck))
                {
                    // #Test: relationship found, field content found"
                    // #Looking in wname, getting value from field: wenarc.wna_ref, comparing to field: wname.wn_ref #
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && dbColumnNames.Contains("wna_ref"))
                    {
                        // This relationship has its own timing key, separate from the wprof check
                        // below, so each parent table's cost appears on its own.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.wenarc,wname,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The parent's columns are looked up before the join, so a parent without
                        // wn_ref skips the query instead of running SQL that names a missing
                        // column.
                        string[] parentFieldNames = Database.GetAllFieldNames("wname", "wenarc");
                        if (parentFieldNames.Contains("wn_ref"))
                        {
                            // The left join keeps every child row, and IsNull(parent.wn_ref) keeps
                            // only those with no matching parent. Blank wna_ref values are
                            // excluded, so an empty key is not counted as orphaned. A wna_ref of
                            // ABC with no wname row whose wn_ref is ABC is reported; an empty
                            // wna_ref is not.
                            System.Data.OleDb.OleDbDataReader rdr = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM wenarc child LEFT OUTER JOIN wname parent on child.wna_ref == parent.wn_ref where IsNull(parent.wn_ref) and (child.wna_ref != \"\") ", "wenarc");
                            if (rdr != null)
                            {
                                int recordNumber = 0;
                                while (rdr.Read())
                                {
                                    // Each orphaned child row is reported separately. A missing
                                    // parent referenced by ten rows gives ten messages.
                                    HealthCheckerFeedback.LogTableError("wenarc", rdr, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + rdr["wna_ref"].ToKeyDisplayText() + "'", "wna_ref|wna_year", "Employee reference|Tax year of archive", recordNumber == 0);
                                    if (++recordNumber == 100000)
                                        recordNumber = 0;
                                }
                                rdr.Close();
                                rdr = null;
                            }
                        }
                        // Closed outside the column test, so the timing entry is closed even when
                        // wname lacks wn_ref and no query runs.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.wenarc,wname,Orphans");
                    }

                    // #Test: relationship found, field content found"
                    // #Looking in wprof, getting value from field: wenarc.wna_prof, comparing to field: wprof.wf_number #
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && dbColumnNames.Contains("wna_prof"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.wenarc,wprof,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Same pattern against wprof. Its timing key differs from the wname key so
                        // the two are logged separately.
                        string[] parentFieldNames = Database.GetAllFieldNames("wprof", "wenarc");
                        if (parentFieldNames.Contains("wf_number"))
                        {
                            // The exemption is the number 0 rather than an empty string, because
                            // wna_prof is compared as a number, as in its range checks.
                            System.Data.OleDb.OleDbDataReader rdr = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM wenarc child LEFT OUTER JOIN wprof parent on child.wna_prof == parent.wf_number where IsNull(parent.wf_number) and (child.wna_prof != 0) ", "wenarc");
                            if (rdr != null)
                            {
                                int recordNumber = 0;
                                while (rdr.Read())
                                {
                                    // Each child whose wna_prof has no wprof row is logged as an
                                    // error, whatever the range checks already said about the same
                                    // value.
                                    HealthCheckerFeedback.LogTableError("wenarc", rdr, "Referential integrity issue. No matching record can be found in 'wprof' for foreign key '" + rdr["wna_prof"].ToKeyDisplayText() + "'", "wna_ref|wna_year", "Employee reference|Tax year of archive", recordNumber == 0);
                                    if (++recordNumber == 100000)
                                        recordNumber = 0;
                                }
                                rdr.Close();
                                rdr = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.wenarc,wprof,Orphans");
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wenarc,Orphans");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }
    } // End of Class FoxproCompanyDatabaseHealthChecker
} // End of Namespace
