/*
 * Validates the wenarc table of a SQL Server company database, as one partial-class step of a
 * health checker whose logging, rule switches and database access come from the base class. After
 * confirming the table exists, it builds three field lists from the table's actual columns and the
 * enabled rules. It then streams every row once to catch unreadable values, very old dates, empty
 * required fields, unknown codes and out-of-range numbers. Next come grouped duplicate queries and
 * left-join orphan queries against two parent tables, each gated by its own rule and by the
 * cancellation flag, and every finding is logged as an error or a warning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using static Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// SQL Server Company Database Health Checks
    /// <para>Identifier fields validated marked with tag '==== IDENTIFIER ====='</para>
    /// <para>Foreign key relationships marked with tag '==== FOREIGN KEY RELATIONSHIP ====='</para>
    /// </summary>
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// wenarc (Default)
        /// </summary>
        void ValidateTable_wenarc()
        {
            // Opens the logging phase for this table. LogPhaseEnd at the end of the method closes
            // it on every path, including when the table is missing, so the two calls must stay
            // paired.
            LogPhaseStart("Table wenarc", "wenarc", "EE Main Archive");

            // When the table does not exist nothing else runs, and the log gets only the phase
            // start and end.
            if (Database.DoesTableExist("wenarc"))
            {
                // These column names drive every later step. Each list, ordinal lookup and query
                // below is built only for columns this list contains, so a database with a
                // different schema is checked only on the columns it actually has.
                var allFieldNames = Database.GetAllFieldNames("wenarc");

                #region Compile Fix Stage Field Lists...

                // Fields whose raw value is read in the first pass to see whether reading it
                // throws. Each entry becomes its name only when FixEmptyTextFields is enabled and
                // the column exists; otherwise it becomes an empty string that is stripped out
                // below. With the rule off the list ends up empty and the read test is skipped on
                // every row.
                var charFields = new List<string>()
                {
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("id") ? "id" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_yearrv") ? "wna_yearrv" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_p45sprv") ? "wna_p45sprv" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_p46sprv") ? "wna_p46sprv" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_annpen") ? "wna_annpen" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_lvrpd") ? "wna_lvrpd" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_lvrpd_rev") ? "wna_lvrpd_rev" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_dirstpd") ? "wna_dirstpd" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_dirstpd_rev") ? "wna_dirstpd_rev" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_hrswrk") ? "wna_hrswrk" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_hrswrk_rev") ? "wna_hrswrk_rev" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_tnier") ? "wna_tnier" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_tniee") ? "wna_tniee" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_tniern") ? "wna_tniern" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_grsprv") ? "wna_grsprv" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_grsprv_rev") ? "wna_grsprv_rev" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_taxprv") ? "wna_taxprv" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_taxprv_rev") ? "wna_taxprv_rev" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_tgrspay") ? "wna_tgrspay" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_tgrspay_rev") ? "wna_tgrspay_rev" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_tottax") ? "wna_tottax" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_tottax_rev") ? "wna_tottax_rev" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_grosstd") ? "wna_grosstd" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_totsspd") ? "wna_totsspd" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_totabs") ? "wna_totabs" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_tothol") ? "wna_tothol" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_totchrt") ? "wna_totchrt" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_totsspr") ? "wna_totsspr" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_totsmp") ? "wna_totsmp" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_totsmp_rev") ? "wna_totsmp_rev" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_sppbrth") ? "wna_sppbrth" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_sppbrth_rev") ? "wna_sppbrth_rev" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_sppadop") ? "wna_sppadop" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_sppadop_rev") ? "wna_sppadop_rev" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_sap") ? "wna_sap" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_sap_rev") ? "wna_sap_rev" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_asppbrt") ? "wna_asppbrt" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_asppbrt_rev") ? "wna_asppbrt_rev" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_asppado") ? "wna_asppado" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_asppado_rev") ? "wna_asppado_rev" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_spbp") ? "wna_spbp" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_spbp_rev") ? "wna_spbp_rev" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_totpenl") ? "wna_totpenl" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_totpenl_rev") ? "wna_totpenl_rev" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_totpens") ? "wna_totpens" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_totpens_rev") ? "wna_totpens_rev" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_totnnpn") ? "wna_totnnpn" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_totnnpn_rev") ? "wna_totnnpn_rev" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_totbft") ? "wna_totbft" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_totbft_rev") ? "wna_totbft_rev" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_slcfwd") ? "wna_slcfwd" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_slcfwd_rev") ? "wna_slcfwd_rev" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_plcfwd") ? "wna_plcfwd" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_plcfwd_rev") ? "wna_plcfwd_rev" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_sihtxb_rev") ? "wna_sihtxb_rev" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_sihntx_rev") ? "wna_sihntx_rev" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_class1a") ? "wna_class1a" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_class1a_rev") ? "wna_class1a_rev" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_trvcma_rev") ? "wna_trvcma_rev" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_trvcmb_rev") ? "wna_trvcmb_rev" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_trvcmc_rev") ? "wna_trvcmc_rev" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_prof") ? "wna_prof" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_snlp") ? "wna_snlp" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixEmptyTextFields) && allFieldNames.Contains("wna_snlp_rev") ? "wna_snlp_rev" : "" 
                };
                // Removes the empty strings left by entries whose rule was off or whose column was
                // missing, so the read loop never asks the reader for a column named "".
                charFields.RemoveAll(x => x == "");
                // Date columns checked for implausibly early years, built the same way but gated
                // by FixInvalidDates.
                var dateFieldNames = new List<string>()
                {
                    DoCheckRule(HealthCheckerRuleTypes.FixInvalidDates) && allFieldNames.Contains("datecreated") ? "datecreated" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixInvalidDates) && allFieldNames.Contains("datemodified") ? "datemodified" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixInvalidDates) && allFieldNames.Contains("wna_startdt") ? "wna_startdt" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixInvalidDates) && allFieldNames.Contains("wna_leavdt") ? "wna_leavdt" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixInvalidDates) && allFieldNames.Contains("wna_leavdt_rev") ? "wna_leavdt_rev" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixInvalidDates) && allFieldNames.Contains("wna_dirdtap") ? "wna_dirdtap" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixInvalidDates) && allFieldNames.Contains("wna_dirdtap_rev") ? "wna_dirdtap_rev" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixInvalidDates) && allFieldNames.Contains("sq_crdate") ? "sq_crdate" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixInvalidDates) && allFieldNames.Contains("sq_amdate") ? "sq_amdate" : "" ,
                    DoCheckRule(HealthCheckerRuleTypes.FixInvalidDates) && allFieldNames.Contains("wna_vt1st") ? "wna_vt1st" : "" 
                };
                // Same removal of empty placeholders as for the character list.
                dateFieldNames.RemoveAll(x => x == "");
                // Pairs each date column with its ordinal, taken from its position in
                // allFieldNames. The reader below is opened with SELECT *, so this relies on
                // GetAllFieldNames listing columns in the same order the query returns them.
                // Computing the ordinals once means no name lookup is needed for dates on each
                // row.
                var dateFields = dateFieldNames.Select(x => new KeyValuePair<int, string>(allFieldNames.GetArrayIndex(x), x)).ToList();

                // Ordinal and name pairs for every column that gets a per-field check in the
                // switch below. Unlike the two lists above, this one is not gated by any rule, so
                // it is non-empty whenever any listed column exists, and each case tests its own
                // rule instead.
                var standardNonIdentityFields = new List<KeyValuePair<int, string>>();
                // The order of this array is the order in which checks run on each row, and so the
                // order of log entries within a row. A name listed here must also have a case in
                // the switch, or no check runs for it.
                foreach (var fieldName in new[]
                {
                    "id", "datecreated", "datemodified", "state", "wna_payfrq", "wna_yearrv", "wna_p45sprv", "wna_p46sprv", "wna_annpen",
                    "wna_lvr", "wna_lvr_rev", "wna_lvrpd", "wna_lvrpd_rev", "wna_dirctr", "wna_dirctr_rev", "wna_dirstpd", "wna_dirstpd_rev",
                    "wna_wk1flg", "wna_wk1flg_rev", "wna_stcde", "wna_stcde_rev", "wna_hrswrk", "wna_hrswrk_rev", "wna_tnier", "wna_tniee",
                    "wna_tniern", "wna_grsprv", "wna_grsprv_rev", "wna_taxprv", "wna_taxprv_rev", "wna_tgrspay", "wna_tgrspay_rev",
                    "wna_tottax", "wna_tottax_rev", "wna_grosstd", "wna_totsspd", "wna_totabs", "wna_tothol", "wna_totchrt", "wna_totsspr",
                    "wna_totsmp", "wna_totsmp_rev", "wna_sppbrth", "wna_sppbrth_rev", "wna_sppadop", "wna_sppadop_rev", "wna_sap", "wna_sap_rev",
                    "wna_asppbrt", "wna_asppbrt_rev", "wna_asppado", "wna_asppado_rev", "wna_spbp", "wna_spbp_rev", "wna_totpenl", "wna_totpenl_rev",
                    "wna_totpens", "wna_totpens_rev", "wna_totnnpn", "wna_totnnpn_rev", "wna_totbft", "wna_totbft_rev", "wna_slcfwd", "wna_slcfwd_rev",
                    "wna_plcfwd", "wna_plcfwd_rev", "wna_sihtxb_rev", "wna_sihntx_rev", "wna_class1a", "wna_class1a_rev", "wna_trvcma_rev",
                    "wna_trvcmb_rev", "wna_trvcmc_rev", "wna_prof", "wna_snlp", "wna_snlp_rev"
                })
                {
                    // Columns missing from the table are left out, so GetArrayIndex is only called
                    // for names known to exist.
                    if (allFieldNames.Contains(fieldName))
                        standardNonIdentityFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex(fieldName), fieldName));
                }

                #endregion

                #region Analyse Records

                // The single scan of the table runs only if at least one list has work. With all
                // three lists empty the method goes straight on to the duplicate checks.
                if (charFields.Count > 0 || dateFields.Count > 0 || standardNonIdentityFields.Count > 0)
                {
                    // One progress message before the scan. Further messages come from the batch
                    // counter below.
                    LogPhaseMessage("Checking for invalid values");
                    // The timing key names the table, a summary section and the check. LogEndTime
                    // after the scan uses the same key, so both strings must change together.
                    LogStartTime("DHC.Table.wenarc,Summary,Invalid values");

                    // Streams every row and column of the table through one reader. Each row is
                    // visited once, and all three groups of checks run on the current row before
                    // the next Read.
                    using (var data = Database.GetDataReader("SELECT * FROM [wenarc]", "wenarc"))
                    {
                        // When GetDataReader returns null the scan is skipped, but LogEndTime
                        // below still runs.
                        if (data != null)
                        {
                            // Counts character-field reads, not rows, so a batch message appears
                            // after every 100000 reads. With all 64 character fields present, that
                            // is one message about every 1563 rows (100000 / 64 = 1562.5). With
                            // the character list empty, no batch message ever appears.
                            var updateCount = 0;
                            // True until the first issue of the scan is logged, then false for the
                            // rest of it. Every logging call in the scan except the date checks
                            // passes this value as its last argument.
                            var firstRun = true;
                            // Numbers the progress batches so each message shows how far the scan
                            // has got.
                            var batchCount = 0;
                            // Holds the last value produced by the read test. The test only cares
                            // whether the read throws.
                            var fieldValue = string.Empty;

                            // The cancellation flag is tested before each Read, so cancelling
                            // stops the scan at the next row boundary. Issues already logged for
                            // earlier rows stay in the log.
                            while (!Result.ProcessCancelled && data.Read())
                            {
                                // Per-row list of fields whose read failed with
                                // InvalidOperationException. The switch below skips these fields
                                // so that the range and code checks do not read them again. The
                                // list starts empty for each row.
                                var conversionErrorFieldNames = new List<string>();

                                #region Check Character Field Values

                                // Reads each character field in list order. Only whether the read
                                // succeeds matters here; the value itself is not checked.
                                foreach (var fieldName in charFields)
                                {
                                    try
                                    {
                                        // The indexer read and its ToString conversion are where
                                        // an unreadable stored value raises the exceptions caught
                                        // below.
                                        fieldValue = data[fieldName].ToString();
                                    }
                                    catch (InvalidOperationException ivOpEx)
                                    {
                                        // This message prefix is matched literally, so a different
                                        // provider message falls through to the generic wording
                                        // with the exception text. Both branches pass the same
                                        // 'wna_ref|wna_year' column list and matching labels that
                                        // are used throughout this method.
                                        if (ivOpEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                            LogTableError("wenarc", data, String.Format("Cannot read value from 'wenarc.{0}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", fieldName), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                        else
                                            LogTableError("wenarc", data, String.Format("Cannot read value from 'wenarc.{0}'. Reason: {1}.", fieldName, ivOpEx.Message), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);

                                        // Records the failed field so the switch skips it for this
                                        // row only.
                                        conversionErrorFieldNames.Add(fieldName);
                                        // Cleared after the first logged issue, so later calls in
                                        // this scan pass false.
                                        firstRun = false;
                                    }
                                    catch (Exception ex)
                                    {
                                        // Any other exception is logged with its message, but the
                                        // field is not added to conversionErrorFieldNames, so the
                                        // switch still runs its checks on that field for this row.
                                        LogTableError("wenarc", data, String.Format("Cannot read value from 'wenarc.{0}'. Reason: {1}.", fieldName, ex.Message), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                        firstRun = false;
                                    }

                                    // The pre-increment means the message fires on the 100000th
                                    // read, not on the first. The counter then restarts at zero
                                    // while batchCount keeps rising.
                                    if (++updateCount == 100000)
                                    {
                                        // batchCount is pre-incremented, so the first message says
                                        // batch 1, the next batch 2, and so on.
                                        LogPhaseMessage(string.Format("Checking for invalid values batch {0}", ++batchCount));
                                        updateCount = 0;
                                    }
                                }

                                #endregion

                                #region Check Date Field Values

                                // Runs only for date columns that exist and only when
                                // FixInvalidDates is on, because dateFields is empty otherwise.
                                foreach (var dateField in dateFields)
                                {
                                    // Null dates are skipped. A date is examined further only when
                                    // its year is before 1899.
                                    if (!data.IsDBNull(dateField.Key) && data.GetDateTime(dateField.Key).Year < 1899)
                                    {
                                        // Date issues identify the row by "id" rather than by
                                        // wna_ref and wna_year. They pass true as the last
                                        // argument on every call instead of firstRun, and they
                                        // leave firstRun unchanged.
                                        var dateValue = data.GetDateTime(dateField.Key);
                                        // There are two tiers. Years before 1753 are errors, using
                                        // the floor of 01/01/1753 stated in the message, and years
                                        // 1753 to 1898 are warnings. For example, 1700 gives an
                                        // error and 1850 gives a warning, while 1899 or later is
                                        // never reported here.
                                        if (dateValue.Year < 1753)
                                            LogTableError("wenarc", data, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            LogTableWarning("wenarc", data, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }

                                #endregion

                                // Stand-alone company is state = 2
                                bool isStandAloneCompany = allFieldNames.Contains("state") && data["state"].ToString() == "2";

                                #region Check Remaining Field Values

                                // Walks the fixed-order field list. Each field is matched by name
                                // to its case, and each case tests its own rule before reading, so
                                // disabling one rule removes only that kind of check.
                                foreach (var item in standardNonIdentityFields)
                                {
                                    // Fields whose read failed with InvalidOperationException
                                    // earlier in this row are skipped entirely.
                                    if (!conversionErrorFieldNames.Contains(item.Value))
                                    {
                                        // The cases fall into four kinds: required fields, where
                                        // null or zero is reported; coded text fields, where the
                                        // value must be in a fixed set; one coded numeric field;
                                        // and numeric ranges with a lower and an upper bound.
                                        // Range breaches use LogTableError with "allowed" wording
                                        // for some fields and LogTableWarning with "expected"
                                        // wording for others.
                                        switch (item.Value)
                                        {

                                            // For id, a null value is reported, and so is zero
                                            // outside a pre-migration check.
                                            case "id":
                                                #region ==== IDENTIFIER ===== id identifies wenarc ========================================

                                                // FixEmptyRequiredFields gates the four
                                                // required-field cases: id, datecreated,
                                                // datemodified and state.
                                                if (DoCheckRule(HealthCheckerRuleTypes.FixEmptyRequiredFields))
                                                {
                                                    // && binds tighter than ||, so this reads as null OR
                                                    // (zero AND not pre-migration). A null id is
                                                    // therefore always reported, while an id of 0 is
                                                    // reported only when IsPreMigrationHealthCheck is
                                                    // false. An id of 5 is never reported here.
                                                    if (data.IsDBNull(item.Key) || data.GetInt32Safe(item.Key) == 0 && IsPreMigrationHealthCheck == false)
                                                    {
                                                        // Rows whose state reads "2" get the finding as a
                                                        // warning. Every other row gets an error, including
                                                        // a row with a null state, because DBNull's ToString
                                                        // is empty. The other required fields use the same
                                                        // split.
                                                        if (isStandAloneCompany)
                                                            LogTableWarning("wenarc", data, "Field 'wenarc.id' value is empty but should have a value", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                        else
                                                            LogTableError("wenarc", data, "Field 'wenarc.id' value is empty but should have a value", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                        // Cleared after either branch so later calls in this
                                                        // scan pass false.
                                                        firstRun = false;
                                                    }
                                                }

                                                break;
                                            #endregion

                                            // datecreated counts as empty when it is null or equal
                                            // to VariantBlankDate.
                                            case "datecreated":
                                                #region ================= Standard Non Identity Fields 'datecreated' (datetime) ====

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixEmptyRequiredFields))
                                                {
                                                    // This is an exact DateTime equality, so only that
                                                    // one value counts as blank. Other early dates are
                                                    // left to the date checks above.
                                                    if (data.IsDBNull(item.Key) || data.GetDateTime(item.Key) == VariantBlankDate)
                                                    {
                                                        if (isStandAloneCompany)
                                                            LogTableWarning("wenarc", data, "Field 'wenarc.datecreated' value is empty but should have a value", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                        else
                                                            LogTableError("wenarc", data, "Field 'wenarc.datecreated' value is empty but should have a value", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                        firstRun = false;
                                                    }
                                                }

                                                break;
                                            #endregion

                                            // datemodified gets the same test and the same warning
                                            // or error split as datecreated.
                                            case "datemodified":
                                                #region ================= Standard Non Identity Fields 'datemodified' (datetime) ===

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixEmptyRequiredFields))
                                                {
                                                    if (data.IsDBNull(item.Key) || data.GetDateTime(item.Key) == VariantBlankDate)
                                                    {
                                                        if (isStandAloneCompany)
                                                            LogTableWarning("wenarc", data, "Field 'wenarc.datemodified' value is empty but should have a value", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                        else
                                                            LogTableError("wenarc", data, "Field 'wenarc.datemodified' value is empty but should have a value", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                        firstRun = false;
                                                    }
                                                }

                                                break;
                                            #endregion

                                            // state is read with GetInt16Safe, and null or 0
                                            // counts as empty.
                                            case "state":
                                                #region ================= Standard Non Identity Fields 'state' (numeric[int]) =====

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixEmptyRequiredFields))
                                                {
                                                    // The stand-alone decision comes from this same
                                                    // column, so a row with an empty state never reads
                                                    // as "2" and always gets an error here, never a
                                                    // warning.
                                                    if (data.IsDBNull(item.Key) || data.GetInt16Safe(item.Key) == 0)
                                                    {
                                                        if (isStandAloneCompany)
                                                            LogTableWarning("wenarc", data, "Field 'wenarc.state' value is empty but should have a value", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                        else
                                                            LogTableError("wenarc", data, "Field 'wenarc.state' value is empty but should have a value", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                        firstRun = false;
                                                    }
                                                }

                                                break;
                                            #endregion

                                            // wna_payfrq accepts empty, "2", "4", "M" or "W". Any
                                            // other value is a warning, never an error.
                                            case "wna_payfrq":
                                                #region ================= Text fields with expected coded entries '' '2' '4' 'M' 'W' = Intervals for which employee is paid

                                                // Every coded-value case is gated by
                                                // FixInvalidCodedFields2 and reports only warnings.
                                                if (DoCheckRule(HealthCheckerRuleTypes.FixInvalidCodedFields2))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueString = data.GetStringSafe(item.Key);
                                                        // Each test is an ordinal, case-sensitive string
                                                        // comparison on whatever GetStringSafe returns, so a
                                                        // returned "X" is reported while "M" passes. Null
                                                        // values never reach this line because of the
                                                        // IsDBNull guard.
                                                        if (fieldValueString != "" && fieldValueString != "2" && fieldValueString != "4" && fieldValueString != "M" && fieldValueString != "W")
                                                        {
                                                            LogTableWarning("wenarc", data, "Unrecognized code '" + fieldValueString.ToKeyDisplayText() + "' in field 'wenarc." + item.Value + "'. Recognized codes are '[Empty], 2, 4, M, W'", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                break;
                                            #endregion

                                            // wna_yearrv gets a coded check followed by a range
                                            // check, with no break between them, so one value can
                                            // produce up to three findings.
                                            case "wna_yearrv":
                                                #region ================= Text fields with expected coded entries '0' '1' '2' = Reversal code for year-end P35 totals

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixInvalidCodedFields2))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueDecimal = data.GetDecimalSafe(item.Key);
                                                        // The value is read as a decimal and compared
                                                        // exactly with 0, 1 and 2, so 1.5 or 3 is reported
                                                        // as an unrecognized code.
                                                        if (fieldValueDecimal != (decimal)0 && fieldValueDecimal != (decimal)1 && fieldValueDecimal != (decimal)2)
                                                        {
                                                            LogTableWarning("wenarc", data, "Unrecognized code '" + fieldValueDecimal.ToKeyDisplayText() + "' in field 'wenarc." + item.Value + "'. Recognized codes are '0, 1, 2'", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                #endregion

                                                #region ================= Numeric fields with suspiciously low value ==============

                                                // The range checks after the coded check use 0 to 9.
                                                // Traced through: 5 is reported only as an unknown
                                                // code; 12 gives the code warning plus a too-high
                                                // error; -1 gives the code warning plus a too-low
                                                // error; 0 passes everything.
                                                if (DoCheckRule(HealthCheckerRuleTypes.FixNumericTooLow))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueDecimal = data.GetDecimalSafe(item.Key);
                                                        decimal valueToCheckAgainst = 0;
                                                        // A value of exactly 0 is skipped before
                                                        // FieldValueIsLess is consulted, and every range
                                                        // check below has the same guard. The comparison
                                                        // itself is done on the reader column, while
                                                        // fieldValueDecimal only feeds the zero test and the
                                                        // message.
                                                        if (fieldValueDecimal != 0 && data.FieldValueIsLess(item.Key, valueToCheckAgainst))
                                                        {
                                                            LogTableError("wenarc", data, string.Format("Field 'wenarc.{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", item.Value, fieldValueDecimal, valueToCheckAgainst), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                #endregion

                                                #region ================= Numeric fields with suspiciously high value =============

                                                // The upper bound for wna_yearrv is 9, and a breach
                                                // is logged as an error with "allowed maximum"
                                                // wording.
                                                if (DoCheckRule(HealthCheckerRuleTypes.FixNumericTooHigh))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueDecimal = data.GetDecimalSafe(item.Key);
                                                        decimal valueToCheckAgainst = 9;
                                                        // The message shows the decimal from GetDecimalSafe,
                                                        // but the comparison is made by FieldValueIsGreater
                                                        // on the reader column at item.Key.
                                                        if (fieldValueDecimal != 0 && data.FieldValueIsGreater(item.Key, valueToCheckAgainst))
                                                        {
                                                            LogTableError("wenarc", data, string.Format("Field 'wenarc.{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", item.Value, fieldValueDecimal, valueToCheckAgainst), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                break;
                                            #endregion

                                            // wna_p45sprv shares the band -9 to 99 with
                                            // wna_p46sprv, wna_lvrpd, wna_lvrpd_rev, wna_dirstpd
                                            // and wna_dirstpd_rev, and breaches are errors. For
                                            // example, 150 or -12 is logged, while 42 passes.
                                            case "wna_p45sprv":
                                                #region ================= Numeric fields with suspiciously low value ==============

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixNumericTooLow))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueDecimal = data.GetDecimalSafe(item.Key);
                                                        // The lower bound for this field is -9.
                                                        decimal valueToCheckAgainst = -9;
                                                        if (fieldValueDecimal != 0 && data.FieldValueIsLess(item.Key, valueToCheckAgainst))
                                                        {
                                                            LogTableError("wenarc", data, string.Format("Field 'wenarc.{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", item.Value, fieldValueDecimal, valueToCheckAgainst), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                #endregion

                                                #region ================= Numeric fields with suspiciously high value =============

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixNumericTooHigh))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueDecimal = data.GetDecimalSafe(item.Key);
                                                        // The upper bound is 99, and a breach here is an
                                                        // error, not a warning.
                                                        decimal valueToCheckAgainst = 99;
                                                        if (fieldValueDecimal != 0 && data.FieldValueIsGreater(item.Key, valueToCheckAgainst))
                                                        {
                                                            LogTableError("wenarc", data, string.Format("Field 'wenarc.{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", item.Value, fieldValueDecimal, valueToCheckAgainst), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                break;
                                            #endregion

                                            // Same -9 to 99 error band as wna_p45sprv.
                                            case "wna_p46sprv":
                                                #region ================= Numeric fields with suspiciously low value ==============

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixNumericTooLow))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueDecimal = data.GetDecimalSafe(item.Key);
                                                        decimal valueToCheckAgainst = -9;
                                                        if (fieldValueDecimal != 0 && data.FieldValueIsLess(item.Key, valueToCheckAgainst))
                                                        {
                                                            LogTableError("wenarc", data, string.Format("Field 'wenarc.{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", item.Value, fieldValueDecimal, valueToCheckAgainst), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                #endregion

                                                #region ================= Numeric fields with suspiciously high value =============

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixNumericTooHigh))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueDecimal = data.GetDecimalSafe(item.Key);
                                                        decimal valueToCheckAgainst = 99;
                                                        if (fieldValueDecimal != 0 && data.FieldValueIsGreater(item.Key, valueToCheckAgainst))
                                                        {
                                                            LogTableError("wenarc", data, string.Format("Field 'wenarc.{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", item.Value, fieldValueDecimal, valueToCheckAgainst), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                break;
                                            #endregion

                                            // wna_annpen uses the wide band -999999999 to
                                            // 9999999999 and reports breaches only as warnings,
                                            // with "expected" wording.
                                            case "wna_annpen":
                                                #region ================= Numeric fields with suspiciously low value ==============

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixNumericTooLow))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueDecimal = data.GetDecimalSafe(item.Key);
                                                        // The bounds are asymmetric, with nine nines below
                                                        // zero and ten nines above. So -1000000000 is
                                                        // flagged, while +1000000000 is not.
                                                        decimal valueToCheckAgainst = -999999999;
                                                        if (fieldValueDecimal != 0 && data.FieldValueIsLess(item.Key, valueToCheckAgainst))
                                                        {
                                                            LogTableWarning("wenarc", data, string.Format("Field 'wenarc.{0}' value '{1}' is less than the expected minimum value '{2}' for this field", item.Value, fieldValueDecimal, valueToCheckAgainst), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                #endregion

                                                #region ================= Numeric fields with suspiciously high value =============

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixNumericTooHigh))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueDecimal = data.GetDecimalSafe(item.Key);
                                                        // The literal is too large for int, so it is a long
                                                        // that converts implicitly to decimal and keeps the
                                                        // full ten-digit bound.
                                                        decimal valueToCheckAgainst = 9999999999;
                                                        if (fieldValueDecimal != 0 && data.FieldValueIsGreater(item.Key, valueToCheckAgainst))
                                                        {
                                                            LogTableWarning("wenarc", data, string.Format("Field 'wenarc.{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", item.Value, fieldValueDecimal, valueToCheckAgainst), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                break;
                                            #endregion

                                            // wna_lvr accepts empty or one of D, H, I, L, R and X.
                                            // The test checks L first, while the message lists the
                                            // codes alphabetically; the order has no effect on the
                                            // result.
                                            case "wna_lvr":
                                                #region ================= Text fields with expected coded entries '' 'D' 'H' 'I' 'L' 'R' 'X' = P11 Leaver code reversal code

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixInvalidCodedFields2))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueString = data.GetStringSafe(item.Key);
                                                        // The value must equal one code as a whole string,
                                                        // so for example "Z" or "LD" is reported as a
                                                        // warning.
                                                        if (fieldValueString != "" && fieldValueString != "L" && fieldValueString != "D" && fieldValueString != "H" && fieldValueString != "I" && fieldValueString != "R" && fieldValueString != "X")
                                                        {
                                                            LogTableWarning("wenarc", data, "Unrecognized code '" + fieldValueString.ToKeyDisplayText() + "' in field 'wenarc." + item.Value + "'. Recognized codes are '[Empty], D, H, I, L, R, X'", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                break;
                                            #endregion

                                            // Same accepted set and warning as wna_lvr.
                                            case "wna_lvr_rev":
                                                #region ================= Text fields with expected coded entries '' 'D' 'H' 'I' 'L' 'R' 'X' = P11 Leaver code reversal code

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixInvalidCodedFields2))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueString = data.GetStringSafe(item.Key);
                                                        if (fieldValueString != "" && fieldValueString != "L" && fieldValueString != "D" && fieldValueString != "H" && fieldValueString != "I" && fieldValueString != "R" && fieldValueString != "X")
                                                        {
                                                            LogTableWarning("wenarc", data, "Unrecognized code '" + fieldValueString.ToKeyDisplayText() + "' in field 'wenarc." + item.Value + "'. Recognized codes are '[Empty], D, H, I, L, R, X'", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                break;
                                            #endregion

                                            // Same -9 to 99 error band as the other small
                                            // counters.
                                            case "wna_lvrpd":
                                                #region ================= Numeric fields with suspiciously low value ==============

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixNumericTooLow))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueDecimal = data.GetDecimalSafe(item.Key);
                                                        decimal valueToCheckAgainst = -9;
                                                        if (fieldValueDecimal != 0 && data.FieldValueIsLess(item.Key, valueToCheckAgainst))
                                                        {
                                                            LogTableError("wenarc", data, string.Format("Field 'wenarc.{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", item.Value, fieldValueDecimal, valueToCheckAgainst), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                #endregion

                                                #region ================= Numeric fields with suspiciously high value =============

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixNumericTooHigh))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueDecimal = data.GetDecimalSafe(item.Key);
                                                        decimal valueToCheckAgainst = 99;
                                                        if (fieldValueDecimal != 0 && data.FieldValueIsGreater(item.Key, valueToCheckAgainst))
                                                        {
                                                            LogTableError("wenarc", data, string.Format("Field 'wenarc.{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", item.Value, fieldValueDecimal, valueToCheckAgainst), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                break;
                                            #endregion

                                            // Same band as wna_lvrpd.
                                            case "wna_lvrpd_rev":
                                                #region ================= Numeric fields with suspiciously low value ==============

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixNumericTooLow))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueDecimal = data.GetDecimalSafe(item.Key);
                                                        decimal valueToCheckAgainst = -9;
                                                        if (fieldValueDecimal != 0 && data.FieldValueIsLess(item.Key, valueToCheckAgainst))
                                                        {
                                                            LogTableError("wenarc", data, string.Format("Field 'wenarc.{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", item.Value, fieldValueDecimal, valueToCheckAgainst), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                #endregion

                                                #region ================= Numeric fields with suspiciously high value =============

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixNumericTooHigh))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueDecimal = data.GetDecimalSafe(item.Key);
                                                        decimal valueToCheckAgainst = 99;
                                                        if (fieldValueDecimal != 0 && data.FieldValueIsGreater(item.Key, valueToCheckAgainst))
                                                        {
                                                            LogTableError("wenarc", data, string.Format("Field 'wenarc.{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", item.Value, fieldValueDecimal, valueToCheckAgainst), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                break;
                                            #endregion

                                            // wna_dirctr accepts only empty, "S" or "T".
                                            case "wna_dirctr":
                                                #region ================= Text fields with expected coded entries '' 'S' 'T' = P11D: "S" = shareholder

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixInvalidCodedFields2))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueString = data.GetStringSafe(item.Key);
                                                        // The whole string must equal one code, so for
                                                        // example "ST" is reported.
                                                        if (fieldValueString != "" && fieldValueString != "S" && fieldValueString != "T")
                                                        {
                                                            LogTableWarning("wenarc", data, "Unrecognized code '" + fieldValueString.ToKeyDisplayText() + "' in field 'wenarc." + item.Value + "'. Recognized codes are '[Empty], S, T'", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                break;
                                            #endregion

                                            // Same set as wna_dirctr.
                                            case "wna_dirctr_rev":
                                                #region ================= Text fields with expected coded entries '' 'S' 'T' = P11D: "S" = shareholder

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixInvalidCodedFields2))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueString = data.GetStringSafe(item.Key);
                                                        if (fieldValueString != "" && fieldValueString != "S" && fieldValueString != "T")
                                                        {
                                                            LogTableWarning("wenarc", data, "Unrecognized code '" + fieldValueString.ToKeyDisplayText() + "' in field 'wenarc." + item.Value + "'. Recognized codes are '[Empty], S, T'", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                break;
                                            #endregion

                                            // Same -9 to 99 error band again.
                                            case "wna_dirstpd":
                                                #region ================= Numeric fields with suspiciously low value ==============

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixNumericTooLow))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueDecimal = data.GetDecimalSafe(item.Key);
                                                        decimal valueToCheckAgainst = -9;
                                                        if (fieldValueDecimal != 0 && data.FieldValueIsLess(item.Key, valueToCheckAgainst))
                                                        {
                                                            LogTableError("wenarc", data, string.Format("Field 'wenarc.{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", item.Value, fieldValueDecimal, valueToCheckAgainst), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                #endregion

                                                #region ================= Numeric fields with suspiciously high value =============

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixNumericTooHigh))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueDecimal = data.GetDecimalSafe(item.Key);
                                                        decimal valueToCheckAgainst = 99;
                                                        if (fieldValueDecimal != 0 && data.FieldValueIsGreater(item.Key, valueToCheckAgainst))
                                                        {
                                                            LogTableError("wenarc", data, string.Format("Field 'wenarc.{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", item.Value, fieldValueDecimal, valueToCheckAgainst), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                break;
                                            #endregion

                                            // Same band as wna_dirstpd.
                                            case "wna_dirstpd_rev":
                                                #region ================= Numeric fields with suspiciously low value ==============

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixNumericTooLow))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueDecimal = data.GetDecimalSafe(item.Key);
                                                        decimal valueToCheckAgainst = -9;
                                                        if (fieldValueDecimal != 0 && data.FieldValueIsLess(item.Key, valueToCheckAgainst))
                                                        {
                                                            LogTableError("wenarc", data, string.Format("Field 'wenarc.{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", item.Value, fieldValueDecimal, valueToCheckAgainst), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                #endregion

                                                #region ================= Numeric fields with suspiciously high value =============

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixNumericTooHigh))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueDecimal = data.GetDecimalSafe(item.Key);
                                                        decimal valueToCheckAgainst = 99;
                                                        if (fieldValueDecimal != 0 && data.FieldValueIsGreater(item.Key, valueToCheckAgainst))
                                                        {
                                                            LogTableError("wenarc", data, string.Format("Field 'wenarc.{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", item.Value, fieldValueDecimal, valueToCheckAgainst), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                break;
                                            #endregion

                                            // wna_wk1flg and its _rev column accept empty, "N" or
                                            // "Y".
                                            case "wna_wk1flg":
                                                #region ================= Text fields with expected coded entries '' 'N' 'Y' = Only TAXMastered for W1/M1 (Revision code flag)

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixInvalidCodedFields2))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueString = data.GetStringSafe(item.Key);
                                                        // Any other value, such as "1", is a warning.
                                                        if (fieldValueString != "" && fieldValueString != "N" && fieldValueString != "Y")
                                                        {
                                                            LogTableWarning("wenarc", data, "Unrecognized code '" + fieldValueString.ToKeyDisplayText() + "' in field 'wenarc." + item.Value + "'. Recognized codes are '[Empty], N, Y'", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                break;
                                            #endregion

                                            case "wna_wk1flg_rev":
                                                #region ================= Text fields with expected coded entries '' 'N' 'Y' = Only TAXMastered for W1/M1 (Revision code flag)

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixInvalidCodedFields2))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueString = data.GetStringSafe(item.Key);
                                                        if (fieldValueString != "" && fieldValueString != "N" && fieldValueString != "Y")
                                                        {
                                                            LogTableWarning("wenarc", data, "Unrecognized code '" + fieldValueString.ToKeyDisplayText() + "' in field 'wenarc." + item.Value + "'. Recognized codes are '[Empty], N, Y'", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                break;
                                            #endregion

                                            // wna_stcde and wna_stcde_rev accept empty, "C" or
                                            // "S".
                                            case "wna_stcde":
                                                #region ================= Text fields with expected coded entries '' 'C' 'S' = Student loan

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixInvalidCodedFields2))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueString = data.GetStringSafe(item.Key);
                                                        // Anything else is reported, and the message shows
                                                        // the accepted list as '[Empty], C, S'.
                                                        if (fieldValueString != "" && fieldValueString != "S" && fieldValueString != "C")
                                                        {
                                                            LogTableWarning("wenarc", data, "Unrecognized code '" + fieldValueString.ToKeyDisplayText() + "' in field 'wenarc." + item.Value + "'. Recognized codes are '[Empty], C, S'", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                break;
                                            #endregion

                                            case "wna_stcde_rev":
                                                #region ================= Text fields with expected coded entries '' 'C' 'S' = Student loan

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixInvalidCodedFields2))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueString = data.GetStringSafe(item.Key);
                                                        if (fieldValueString != "" && fieldValueString != "S" && fieldValueString != "C")
                                                        {
                                                            LogTableWarning("wenarc", data, "Unrecognized code '" + fieldValueString.ToKeyDisplayText() + "' in field 'wenarc." + item.Value + "'. Recognized codes are '[Empty], C, S'", "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                break;
                                            #endregion

                                            // wna_hrswrk and wna_hrswrk_rev use the band -99999 to
                                            // 999999, reported as warnings.
                                            case "wna_hrswrk":
                                                #region ================= Numeric fields with suspiciously low value ==============

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixNumericTooLow))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueDecimal = data.GetDecimalSafe(item.Key);
                                                        // The lower bound is -99999, so -100000 is logged
                                                        // while -500 is not.
                                                        decimal valueToCheckAgainst = -99999;
                                                        if (fieldValueDecimal != 0 && data.FieldValueIsLess(item.Key, valueToCheckAgainst))
                                                        {
                                                            LogTableWarning("wenarc", data, string.Format("Field 'wenarc.{0}' value '{1}' is less than the expected minimum value '{2}' for this field", item.Value, fieldValueDecimal, valueToCheckAgainst), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                #endregion

                                                #region ================= Numeric fields with suspiciously high value =============

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixNumericTooHigh))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueDecimal = data.GetDecimalSafe(item.Key);
                                                        // The upper bound is 999999, so 1000000 is logged.
                                                        decimal valueToCheckAgainst = 999999;
                                                        if (fieldValueDecimal != 0 && data.FieldValueIsGreater(item.Key, valueToCheckAgainst))
                                                        {
                                                            LogTableWarning("wenarc", data, string.Format("Field 'wenarc.{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", item.Value, fieldValueDecimal, valueToCheckAgainst), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                break;
                                            #endregion

                                            // Same warning band as wna_hrswrk.
                                            case "wna_hrswrk_rev":
                                                #region ================= Numeric fields with suspiciously low value ==============

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixNumericTooLow))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueDecimal = data.GetDecimalSafe(item.Key);
                                                        decimal valueToCheckAgainst = -99999;
                                                        if (fieldValueDecimal != 0 && data.FieldValueIsLess(item.Key, valueToCheckAgainst))
                                                        {
                                                            LogTableWarning("wenarc", data, string.Format("Field 'wenarc.{0}' value '{1}' is less than the expected minimum value '{2}' for this field", item.Value, fieldValueDecimal, valueToCheckAgainst), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                #endregion

                                                #region ================= Numeric fields with suspiciously high value =============

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixNumericTooHigh))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueDecimal = data.GetDecimalSafe(item.Key);
                                                        decimal valueToCheckAgainst = 999999;
                                                        if (fieldValueDecimal != 0 && data.FieldValueIsGreater(item.Key, valueToCheckAgainst))
                                                        {
                                                            LogTableWarning("wenarc", data, string.Format("Field 'wenarc.{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", item.Value, fieldValueDecimal, valueToCheckAgainst), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                break;
                                            #endregion

                                            // These 49 labels share one body. A column that needs
                                            // the same band can be added as another label here,
                                            // but it must also appear in the field array above, or
                                            // it is never reached.
                                            case "wna_tnier":
                                            case "wna_tniee":
                                            case "wna_tniern":
                                            case "wna_grsprv":
                                            case "wna_grsprv_rev":
                                            case "wna_taxprv":
                                            case "wna_taxprv_rev":
                                            case "wna_tgrspay":
                                            case "wna_tgrspay_rev":
                                            case "wna_tottax":
                                            case "wna_tottax_rev":
                                            case "wna_grosstd":
                                            case "wna_totchrt":
                                            case "wna_totsspr":
                                            case "wna_totsmp":
                                            case "wna_totsmp_rev":
                                            case "wna_sppbrth":
                                            case "wna_sppbrth_rev":
                                            case "wna_sppadop":
                                            case "wna_sppadop_rev":
                                            case "wna_sap":
                                            case "wna_sap_rev":
                                            case "wna_asppbrt":
                                            case "wna_asppbrt_rev":
                                            case "wna_asppado":
                                            case "wna_asppado_rev":
                                            case "wna_spbp":
                                            case "wna_spbp_rev":
                                            case "wna_totpenl":
                                            case "wna_totpenl_rev":
                                            case "wna_totpens":
                                            case "wna_totpens_rev":
                                            case "wna_totnnpn":
                                            case "wna_totnnpn_rev":
                                            case "wna_totbft":
                                            case "wna_totbft_rev":
                                            case "wna_slcfwd":
                                            case "wna_slcfwd_rev":
                                            case "wna_plcfwd":
                                            case "wna_plcfwd_rev":
                                            case "wna_sihtxb_rev":
                                            case "wna_sihntx_rev":
                                            case "wna_class1a":
                                            case "wna_class1a_rev":
                                            case "wna_trvcma_rev":
                                            case "wna_trvcmb_rev":
                                            case "wna_trvcmc_rev":
                                            case "wna_snlp":
                                            case "wna_snlp_rev":
                                                #region ================= Numeric fields with suspiciously low value ==============

                                                // Every range check, including this shared one, is
                                                // gated by FixNumericTooLow for the lower bound and
                                                // FixNumericTooHigh for the upper, so the two halves
                                                // can be switched separately.
                                                if (DoCheckRule(HealthCheckerRuleTypes.FixNumericTooLow))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueDecimal = data.GetDecimalSafe(item.Key);
                                                        // Same wide warning band as wna_annpen, from
                                                        // -999999999 to 9999999999.
                                                        decimal valueToCheckAgainst = -999999999;
                                                        if (fieldValueDecimal != 0 && data.FieldValueIsLess(item.Key, valueToCheckAgainst))
                                                        {
                                                            LogTableWarning("wenarc", data, string.Format("Field 'wenarc.{0}' value '{1}' is less than the expected minimum value '{2}' for this field", item.Value, fieldValueDecimal, valueToCheckAgainst), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                #endregion

                                                #region ================= Numeric fields with suspiciously high value =============

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixNumericTooHigh))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueDecimal = data.GetDecimalSafe(item.Key);
                                                        // This is a ten-digit bound, so 12345678901 is
                                                        // flagged while 123456789 is not.
                                                        decimal valueToCheckAgainst = 9999999999;
                                                        if (fieldValueDecimal != 0 && data.FieldValueIsGreater(item.Key, valueToCheckAgainst))
                                                        {
                                                            LogTableWarning("wenarc", data, string.Format("Field 'wenarc.{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", item.Value, fieldValueDecimal, valueToCheckAgainst), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                break;
                                            #endregion

                                            // wna_totsspd uses -99 to 999 and reports breaches as
                                            // errors.
                                            case "wna_totsspd":
                                                #region ================= Numeric fields with suspiciously low value ==============

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixNumericTooLow))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueDecimal = data.GetDecimalSafe(item.Key);
                                                        // For example, -100 or 1000 is logged, while 250
                                                        // passes.
                                                        decimal valueToCheckAgainst = -99;
                                                        if (fieldValueDecimal != 0 && data.FieldValueIsLess(item.Key, valueToCheckAgainst))
                                                        {
                                                            LogTableError("wenarc", data, string.Format("Field 'wenarc.{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", item.Value, fieldValueDecimal, valueToCheckAgainst), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                #endregion

                                                #region ================= Numeric fields with suspiciously high value =============

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixNumericTooHigh))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueDecimal = data.GetDecimalSafe(item.Key);
                                                        decimal valueToCheckAgainst = 999;
                                                        if (fieldValueDecimal != 0 && data.FieldValueIsGreater(item.Key, valueToCheckAgainst))
                                                        {
                                                            LogTableError("wenarc", data, string.Format("Field 'wenarc.{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", item.Value, fieldValueDecimal, valueToCheckAgainst), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                break;
                                            #endregion

                                            // wna_totabs uses -999 to 9999 and reports breaches as
                                            // errors.
                                            case "wna_totabs":
                                                #region ================= Numeric fields with suspiciously low value ==============

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixNumericTooLow))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueDecimal = data.GetDecimalSafe(item.Key);
                                                        // For example, -1000 is logged, while -999 and
                                                        // everything above it down to the zero guard pass
                                                        // this lower check.
                                                        decimal valueToCheckAgainst = -999;
                                                        if (fieldValueDecimal != 0 && data.FieldValueIsLess(item.Key, valueToCheckAgainst))
                                                        {
                                                            LogTableError("wenarc", data, string.Format("Field 'wenarc.{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", item.Value, fieldValueDecimal, valueToCheckAgainst), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                #endregion

                                                #region ================= Numeric fields with suspiciously high value =============

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixNumericTooHigh))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueDecimal = data.GetDecimalSafe(item.Key);
                                                        decimal valueToCheckAgainst = 9999;
                                                        if (fieldValueDecimal != 0 && data.FieldValueIsGreater(item.Key, valueToCheckAgainst))
                                                        {
                                                            LogTableError("wenarc", data, string.Format("Field 'wenarc.{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", item.Value, fieldValueDecimal, valueToCheckAgainst), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                break;
                                            #endregion

                                            // wna_tothol uses -9999 to 99999 but only warns,
                                            // unlike the error-level bands of wna_totsspd and
                                            // wna_totabs.
                                            case "wna_tothol":
                                                #region ================= Numeric fields with suspiciously low value ==============

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixNumericTooLow))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueDecimal = data.GetDecimalSafe(item.Key);
                                                        // For example, -10000 gives a warning.
                                                        decimal valueToCheckAgainst = -9999;
                                                        if (fieldValueDecimal != 0 && data.FieldValueIsLess(item.Key, valueToCheckAgainst))
                                                        {
                                                            LogTableWarning("wenarc", data, string.Format("Field 'wenarc.{0}' value '{1}' is less than the expected minimum value '{2}' for this field", item.Value, fieldValueDecimal, valueToCheckAgainst), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                #endregion

                                                #region ================= Numeric fields with suspiciously high value =============

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixNumericTooHigh))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueDecimal = data.GetDecimalSafe(item.Key);
                                                        decimal valueToCheckAgainst = 99999;
                                                        if (fieldValueDecimal != 0 && data.FieldValueIsGreater(item.Key, valueToCheckAgainst))
                                                        {
                                                            LogTableWarning("wenarc", data, string.Format("Field 'wenarc.{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", item.Value, fieldValueDecimal, valueToCheckAgainst), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                break;
                                            #endregion

                                            // wna_prof uses -99 to 999 and reports breaches as
                                            // errors. The same column is the child key checked
                                            // against wprof in the orphan section.
                                            case "wna_prof":
                                                #region ================= Numeric fields with suspiciously low value ==============

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixNumericTooLow))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueDecimal = data.GetDecimalSafe(item.Key);
                                                        decimal valueToCheckAgainst = -99;
                                                        if (fieldValueDecimal != 0 && data.FieldValueIsLess(item.Key, valueToCheckAgainst))
                                                        {
                                                            LogTableError("wenarc", data, string.Format("Field 'wenarc.{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", item.Value, fieldValueDecimal, valueToCheckAgainst), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                #endregion

                                                #region ================= Numeric fields with suspiciously high value =============

                                                if (DoCheckRule(HealthCheckerRuleTypes.FixNumericTooHigh))
                                                {
                                                    if (!data.IsDBNull(item.Key))
                                                    {
                                                        var fieldValueDecimal = data.GetDecimalSafe(item.Key);
                                                        decimal valueToCheckAgainst = 999;
                                                        if (fieldValueDecimal != 0 && data.FieldValueIsGreater(item.Key, valueToCheckAgainst))
                                                        {
                                                            LogTableError("wenarc", data, string.Format("Field 'wenarc.{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", item.Value, fieldValueDecimal, valueToCheckAgainst), "wna_ref|wna_year", "Employee reference|Tax year of archive", firstRun);
                                                            firstRun = false;
                                                        }
                                                    }
                                                }

                                                break;
                                                #endregion

                                        } // END OF switch (item.Value)
                                    }

                                } // END OF foreach (var item in standardNonIdentityFields)

                                #endregion

                            }
                            // Closes the reader inside the using block. The using statement still
                            // disposes it on exit, including when an exception leaves the block.
                            data.Close();
                        }
                    }

                    // Logged even when the reader was null or the scan was cancelled, so every
                    // start time above gets its end time.
                    LogEndTime("DHC.Table.wenarc,Summary,Invalid values");
                }
                #endregion // Analyse Records

                #region Duplicate Checks

                // Duplicate checks run only when DuplicateCheck is on. Each of the two queries has
                // its own cancellation and column guards.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateCheck))
                {
                    // The start and end of this timer are logged whenever the rule is on, even if
                    // both queries are skipped.
                    LogStartTime("DHC.Table.wenarc,Summary,Duplicates");

                    #region Duplicate check columns....

                    // The composite-key check needs both the wna_ref and wna_year columns.
                    // Cancellation is tested only here, before the query, and not on each row
                    // read.
                    if (!Result.ProcessCancelled && allFieldNames.Contains("wna_ref") && allFieldNames.Contains("wna_year"))
                    {
                        // Both duplicate queries log the same progress text.
                        LogPhaseMessage("Checking for duplicates");

                        // Grouping returns one row per duplicated key, with its count, rather than
                        // one row per record. Three records that share a key give a single row and
                        // so a single error.
                        using (var data = Database.GetDataReader("SELECT [wna_ref],[wna_year], count(*) FROM [wenarc] GROUP BY [wna_ref],[wna_year] HAVING count(*) > 1", "wenarc"))
                        {
                            if (data != null)
                            {
                                // Counts logged rows to decide the last argument passed to
                                // LogTableError.
                                int rows = 0;
                                while (data.Read())
                                {
                                    // The message shows the key values read through GetExpression,
                                    // using the same pipe-separated column list that names the key
                                    // in the log.
                                    LogTableError("wenarc", data, "Duplicate values '" + data.GetExpression("wna_ref|wna_year") + "' found in 'wna_ref|wna_year'. This should be unique.", "wna_ref|wna_year", "Employee reference|Tax year of archive", rows == 0);
                                    // rows wraps to 0 after reaching 99999, so true is passed on
                                    // the first row and then on every 100000th row after it: calls
                                    // 1, 100001, 200001 and so on.
                                    rows = (rows == 99999) ? 0 : rows + 1;
                                }

                                data.Close();
                            }
                        }
                    }

                    #endregion

                    #region Duplicate check column has no 'duplicate' controls....

                    // The id uniqueness check is skipped in pre-migration runs, in the same way
                    // the id required-field check above does not report zero ids then.
                    if (!Result.ProcessCancelled && !IsPreMigrationHealthCheck && allFieldNames.Contains("id"))
                    {
                        LogPhaseMessage("Checking for duplicates");

                        // Same grouping pattern on id alone, so many rows with id 0 show up as one
                        // duplicate group.
                        using (var data = Database.GetDataReader("SELECT [id], count(*) FROM [wenarc] GROUP BY [id] HAVING count(*) > 1", "wenarc"))
                        {
                            if (data != null)
                            {
                                int rows = 0;
                                while (data.Read())
                                {
                                    // Unlike the composite check, these findings are identified by
                                    // id with the label "Unique ID".
                                    LogTableError("wenarc", data, "Duplicate values '" + data.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", rows == 0);
                                    rows = (rows == 99999) ? 0 : rows + 1;
                                }

                                data.Close();
                            }
                        }
                    }

                    #endregion

                    // Closes the duplicate timer opened when the rule was found enabled.
                    LogEndTime("DHC.Table.wenarc,Summary,Duplicates");
                }

                #endregion

                #region Orphan Checks

                // Orphan checks look for child rows whose key matches no parent row, one
                // relationship at a time, each under its own timer.
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanCheck))
                {
                    #region ==== FOREIGN KEY RELATIONSHIP ===== FROM wenarc is referenced in wname WHERE wenarc.wna_ref=wname.wn_ref ====

                    // Only wna_ref is needed in this table. The parent's column is checked next.
                    if (!Result.ProcessCancelled && allFieldNames.Contains("wna_ref"))
                    {
                        LogStartTime("DHC.Table.wenarc,wname,Orphans");
                        LogPhaseMessage("Checking for orphaned records");

                        // Reads the parent table's columns. If wname lacks wn_ref the query is
                        // skipped, but the start and end times are still logged.
                        var parentFieldNames = Database.GetAllFieldNames("wname", "wenarc");
                        if (parentFieldNames.Contains("wn_ref"))
                        {
                            // A LEFT OUTER JOIN filtered to a null parent key keeps only unmatched
                            // children. The extra filter drops empty references, and NULL
                            // references drop out as well, because NULL <> '' is not true in SQL.
                            using (var data = Database.GetDataReader("SELECT child.* FROM [wenarc] child LEFT OUTER JOIN [wname] parent on child.[wna_ref] = parent.[wn_ref] where parent.[wn_ref] is null and (child.[wna_ref] <> '') ", "wenarc"))
                            {
                                if (data != null)
                                {
                                    int rows = 0;
                                    while (data.Read())
                                    {
                                        // Each orphan row gives one error showing its foreign key
                                        // value, and the same 100000-row wrap of rows decides the
                                        // last argument.
                                        LogTableError("wenarc", data, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + data["wna_ref"].ToKeyDisplayText() + "'", "wna_ref|wna_year", "Employee reference|Tax year of archive", rows == 0);
                                        rows = (rows == 99999) ? 0 : rows + 1;
                                    }

                                    data.Close();
                                }
                            }
                        }

                        // Closes the wname orphan timer inside the same guard that opened it.
                        LogEndTime("DHC.Table.wenarc,wname,Orphans");
                    }

                    #endregion

                    #region ==== FOREIGN KEY RELATIONSHIP ===== FROM wenarc is referenced in wprof WHERE wenarc.wna_prof=wprof.wf_number ====

                    // Same pattern for wna_prof against wprof.wf_number.
                    if (!Result.ProcessCancelled && allFieldNames.Contains("wna_prof"))
                    {
                        LogStartTime("DHC.Table.wenarc,wprof,Orphans");
                        LogPhaseMessage("Checking for orphaned records");

                        var parentFieldNames = Database.GetAllFieldNames("wprof", "wenarc");
                        if (parentFieldNames.Contains("wf_number"))
                        {
                            // The key is numeric, so 0 is excluded instead of the empty string.
                            // NULL values drop out of the comparison too.
                            using (var data = Database.GetDataReader("SELECT child.* FROM [wenarc] child LEFT OUTER JOIN [wprof] parent on child.[wna_prof] = parent.[wf_number] where parent.[wf_number] is null and (child.[wna_prof] <> (0)) ", "wenarc"))
                            {
                                if (data != null)
                                {
                                    int rows = 0;
                                    while (data.Read())
                                    {
                                        // The message shows the unmatched wna_prof value, and the
                                        // row is identified by wna_ref and wna_year.
                                        LogTableError("wenarc", data, "Referential integrity issue. No matching record can be found in 'wprof' for foreign key '" + data["wna_prof"].ToKeyDisplayText() + "'", "wna_ref|wna_year", "Employee reference|Tax year of archive", rows == 0);
                                        rows = (rows == 99999) ? 0 : rows + 1;
                                    }

                                    data.Close();
                                }
                            }
                        }

                        // Closes the wprof orphan timer.
                        LogEndTime("DHC.Table.wenarc,wprof,Orphans");
                    }

                    #endregion

                    // Logged whenever OrphanCheck is on, even if neither relationship ran because
                    // columns were missing or the run was cancelled.
                    LogEndTime("DHC.Table.wenarc,Orphans");
                }

                #endregion

            }

            // Always reached, so the phase opened at the start is closed whether or not the table
            // existed.
            LogPhaseEnd();
        }
    }
}
