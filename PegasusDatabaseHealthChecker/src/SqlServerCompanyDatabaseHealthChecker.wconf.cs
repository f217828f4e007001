/*
 * Checks every row of the wconf table and reports bad values through HealthCheckerFeedback. Which
 * checks run depends on the column names read from the database, and DoCheckRule gates each family
 * of checks. One SELECT * pass reads each row in three steps: it forces reads of numeric columns,
 * tests date columns for very old years, then runs per-column empty, range, code and format checks
 * from a switch. A second grouped query looks for repeated id values, and only outside a
 * pre-migration check. Phase and timing calls bracket both passes and must stay in matched pairs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Returns nothing; every result leaves through HealthCheckerFeedback calls. It works
        /// entirely on state shared with the rest of the class: Database supplies schema and
        /// readers, HealthCheckerFeedback receives messages and carries the cancel flag, and
        /// IsPreMigrationHealthCheck and VariantBlankDate adjust individual checks. When wconf does
        /// not exist, only the phase start and phase end are logged and no row is read.
        /// </summary>
        private void ValidateTable_wconf()
        {
            // Opens the phase that LogPhaseEnd closes as the method's last statement. Both calls
            // sit outside the table-exists test, so the pair is logged even when wconf is absent.
            // A return added anywhere inside the method would leave this phase open, because no
            // try/finally guards the closing call.
            HealthCheckerFeedback.LogPhaseStart("Table wconf", "wconf", "Co. Online Filing");
            // Every check that follows depends on the table being present. Without it, control
            // drops straight to LogPhaseEnd and nothing about wconf is reported, not even a
            // missing-table message.
            if (Database.DoesTableExist("wconf"))
            {
                // fieldNames drives every later decision. A column is checked only when its exact
                // name appears here. Its position in this array is later used as the reader
                // ordinal for the date and switch checks. That only works if the order returned by
                // GetAllFieldNames matches the column order of SELECT * on the same table.
                string[] fieldNames = Database.GetAllFieldNames("wconf");

                // Collects numeric columns whose values are force-read on each row, so that a
                // stored value the reader cannot convert is reported instead of halting the scan.
                // Each entry needs two things: the ExcludeNumericValuesCheck rule must pass and
                // the column must exist. With all listed columns present the list holds 38 names,
                // and that count sets how fast the batch counter below advances.
                var numericValuesCheckFieldNames = new List<string>();
                // DoCheckRule is called again on every one of these lines with the same argument.
                // The result only matters together with the Contains test. A listed column that is
                // absent from the schema is left out silently rather than reported, so a renamed
                // column simply stops being checked.
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("id")) numericValuesCheckFieldNames.Add("id");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_easpts")) numericValuesCheckFieldNames.Add("wco_easpts");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_epsst")) numericValuesCheckFieldNames.Add("wco_epsst");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_rec01")) numericValuesCheckFieldNames.Add("wco_rec01");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_rec02")) numericValuesCheckFieldNames.Add("wco_rec02");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_rec03")) numericValuesCheckFieldNames.Add("wco_rec03");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_rec04")) numericValuesCheckFieldNames.Add("wco_rec04");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_rec05")) numericValuesCheckFieldNames.Add("wco_rec05");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_rec06")) numericValuesCheckFieldNames.Add("wco_rec06");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_rec07")) numericValuesCheckFieldNames.Add("wco_rec07");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_rec08")) numericValuesCheckFieldNames.Add("wco_rec08");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_rec09")) numericValuesCheckFieldNames.Add("wco_rec09");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_rec10")) numericValuesCheckFieldNames.Add("wco_rec10");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_rec11")) numericValuesCheckFieldNames.Add("wco_rec11");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_q01")) numericValuesCheckFieldNames.Add("wco_q01");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_q02")) numericValuesCheckFieldNames.Add("wco_q02");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_q03")) numericValuesCheckFieldNames.Add("wco_q03");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_q04")) numericValuesCheckFieldNames.Add("wco_q04");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_q05")) numericValuesCheckFieldNames.Add("wco_q05");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_q06")) numericValuesCheckFieldNames.Add("wco_q06");
                // wco_nxtrst, wco_utrtyp and wco_utr join the forced-read list here. Each also has
                // its own range case in the switch, which runs after the forced read has confirmed
                // the value can be loaded for the current row.
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_nxtrst")) numericValuesCheckFieldNames.Add("wco_nxtrst");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_utrtyp")) numericValuesCheckFieldNames.Add("wco_utrtyp");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_utr")) numericValuesCheckFieldNames.Add("wco_utr");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_pepsst")) numericValuesCheckFieldNames.Add("wco_pepsst");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_empal")) numericValuesCheckFieldNames.Add("wco_empal");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_taxmth")) numericValuesCheckFieldNames.Add("wco_taxmth");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_epstxm")) numericValuesCheckFieldNames.Add("wco_epstxm");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_lvduey")) numericValuesCheckFieldNames.Add("wco_lvduey");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_lvalwy")) numericValuesCheckFieldNames.Add("wco_lvalwy");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_rec12")) numericValuesCheckFieldNames.Add("wco_rec12");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_pepsec")) numericValuesCheckFieldNames.Add("wco_pepsec");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_cepsec")) numericValuesCheckFieldNames.Add("wco_cepsec");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_dp6hw")) numericValuesCheckFieldNames.Add("wco_dp6hw");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_dp9hw")) numericValuesCheckFieldNames.Add("wco_dp9hw");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_rec13")) numericValuesCheckFieldNames.Add("wco_rec13");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_rec14")) numericValuesCheckFieldNames.Add("wco_rec14");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_rec15")) numericValuesCheckFieldNames.Add("wco_rec15");
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeNumericValuesCheck) && fieldNames.Contains("wco_rec16")) numericValuesCheckFieldNames.Add("wco_rec16");

                // Holds (ordinal, name) pairs for date columns that are tested for very old years.
                // The ordinal comes from fieldNames.GetArrayIndex, so it is a position in the
                // schema list rather than a lookup by name. The date loop reads by these
                // positions, which is why the schema order and the SELECT * order must agree.
                var dateValuesCheckFieldNokeys = new List<KeyValuePair<int, string>>();
                // Only the twelve date columns named in this block are tested for old years. Each
                // name appears on a single line, so no column can be added twice. A date column
                // not named here is never examined by the date loop, though datecreated and
                // datemodified also receive empty-value checks in the switch.
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeDateValuesCheck) && fieldNames.Contains("datecreated")) dateValuesCheckFieldNokeys.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeDateValuesCheck) && fieldNames.Contains("datemodified")) dateValuesCheckFieldNokeys.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeDateValuesCheck) && fieldNames.Contains("wco_epsd")) dateValuesCheckFieldNokeys.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_epsd"), "wco_epsd"));
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeDateValuesCheck) && fieldNames.Contains("wco_cease")) dateValuesCheckFieldNokeys.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_cease"), "wco_cease"));
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeDateValuesCheck) && fieldNames.Contains("wco_nopfrd")) dateValuesCheckFieldNokeys.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_nopfrd"), "wco_nopfrd"));
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeDateValuesCheck) && fieldNames.Contains("wco_noptod")) dateValuesCheckFieldNokeys.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_noptod"), "wco_noptod"));
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeDateValuesCheck) && fieldNames.Contains("wco_pinfrd")) dateValuesCheckFieldNokeys.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_pinfrd"), "wco_pinfrd"));
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeDateValuesCheck) && fieldNames.Contains("wco_pintod")) dateValuesCheckFieldNokeys.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_pintod"), "wco_pintod"));
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeDateValuesCheck) && fieldNames.Contains("wco_pepsed")) dateValuesCheckFieldNokeys.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_pepsed"), "wco_pepsed"));
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeDateValuesCheck) && fieldNames.Contains("wco_cepsed")) dateValuesCheckFieldNokeys.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_cepsed"), "wco_cepsed"));
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeDateValuesCheck) && fieldNames.Contains("wco_dtcdt")) dateValuesCheckFieldNokeys.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_dtcdt"), "wco_dtcdt"));
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeDateValuesCheck) && fieldNames.Contains("wco_dtcfd")) dateValuesCheckFieldNokeys.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_dtcfd"), "wco_dtcfd"));

                // Compile a list of key fields to stop values being flagged twice
                var listOfMandatoryChecks = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, entries here depend only on the column existing.
                // Each switch case calls DoCheckRule itself, so a column can be in this list yet
                // produce no message when all of its rules return false. Each pair carries the
                // schema ordinal used by the typed getters and the name the switch dispatches on.
                if (fieldNames.Contains("id")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                // state is in this list but not in the numeric list. It is therefore never
                // force-read and never added to skipColumns, so its case in the switch always
                // reaches GetInt16Safe when the value is not NULL and the rule passes.
                if (fieldNames.Contains("state")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("wco_easpts")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_easpts"), "wco_easpts"));
                if (fieldNames.Contains("wco_epsst")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_epsst"), "wco_epsst"));
                if (fieldNames.Contains("wco_rec01")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_rec01"), "wco_rec01"));
                if (fieldNames.Contains("wco_rec02")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_rec02"), "wco_rec02"));
                if (fieldNames.Contains("wco_rec03")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_rec03"), "wco_rec03"));
                if (fieldNames.Contains("wco_rec04")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_rec04"), "wco_rec04"));
                if (fieldNames.Contains("wco_rec05")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_rec05"), "wco_rec05"));
                if (fieldNames.Contains("wco_rec06")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_rec06"), "wco_rec06"));
                if (fieldNames.Contains("wco_rec07")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_rec07"), "wco_rec07"));
                if (fieldNames.Contains("wco_rec08")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_rec08"), "wco_rec08"));
                if (fieldNames.Contains("wco_rec09")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_rec09"), "wco_rec09"));
                if (fieldNames.Contains("wco_rec10")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_rec10"), "wco_rec10"));
                if (fieldNames.Contains("wco_rec11")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_rec11"), "wco_rec11"));
                if (fieldNames.Contains("wco_q01")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_q01"), "wco_q01"));
                if (fieldNames.Contains("wco_q02")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_q02"), "wco_q02"));
                if (fieldNames.Contains("wco_q03")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_q03"), "wco_q03"));
                if (fieldNames.Contains("wco_q04")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_q04"), "wco_q04"));
                if (fieldNames.Contains("wco_q05")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_q05"), "wco_q05"));
                if (fieldNames.Contains("wco_q06")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_q06"), "wco_q06"));
                if (fieldNames.Contains("wco_nxtrst")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_nxtrst"), "wco_nxtrst"));
                if (fieldNames.Contains("wco_utrtyp")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_utrtyp"), "wco_utrtyp"));
                if (fieldNames.Contains("wco_utr")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_utr"), "wco_utr"));
                if (fieldNames.Contains("wco_pepsst")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_pepsst"), "wco_pepsst"));
                if (fieldNames.Contains("wco_empal")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_empal"), "wco_empal"));
                // wco_acno and wco_acsor are the two string columns in this list. They receive
                // only pattern checks in the switch and are not in the numeric list, so a read
                // failure on them is not caught by the numeric pass.
                if (fieldNames.Contains("wco_acno")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_acno"), "wco_acno"));
                if (fieldNames.Contains("wco_acsor")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_acsor"), "wco_acsor"));
                if (fieldNames.Contains("wco_taxmth")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_taxmth"), "wco_taxmth"));
                if (fieldNames.Contains("wco_epstxm")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_epstxm"), "wco_epstxm"));
                if (fieldNames.Contains("wco_lvduey")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_lvduey"), "wco_lvduey"));
                if (fieldNames.Contains("wco_lvalwy")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_lvalwy"), "wco_lvalwy"));
                if (fieldNames.Contains("wco_rec12")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_rec12"), "wco_rec12"));
                if (fieldNames.Contains("wco_pepsec")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_pepsec"), "wco_pepsec"));
                if (fieldNames.Contains("wco_cepsec")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_cepsec"), "wco_cepsec"));
                if (fieldNames.Contains("wco_dp6hw")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_dp6hw"), "wco_dp6hw"));
                if (fieldNames.Contains("wco_dp9hw")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_dp9hw"), "wco_dp9hw"));
                if (fieldNames.Contains("wco_rec13")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_rec13"), "wco_rec13"));
                if (fieldNames.Contains("wco_rec14")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_rec14"), "wco_rec14"));
                if (fieldNames.Contains("wco_rec15")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_rec15"), "wco_rec15"));
                if (fieldNames.Contains("wco_rec16")) listOfMandatoryChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wco_rec16"), "wco_rec16"));

                // The scan runs when any of the three lists has entries. Every name in the numeric
                // list is also in the mandatory list, so in practice the scan is skipped only when
                // none of the mandatory columns exist and no listed date column qualified. When it
                // is skipped, the phase message and both timing calls for invalid values are
                // skipped with it.
                if ((numericValuesCheckFieldNames.Count > 0) ||
                    (dateValuesCheckFieldNokeys.Count > 0) ||
                    (listOfMandatoryChecks.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The key string 'DHC.Table.wconf,Summary,Invalid values' is repeated in the
                    // matching LogEndTime call after the scan. Changing one copy without the other
                    // would leave a start without an end, or an end without a start, in the timing
                    // output.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wconf,Summary,Invalid values");
                    // One query returns every column of every row, and the table name is passed as
                    // a second argument to GetDataReader. All checks in the loop read from this
                    // single reader. A slow or very large table is therefore scanned once, not
                    // once per check family.
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [wconf]", "wconf");
                    // A null reader skips the whole row loop with no per-row messages. The end
                    // time for this section is still logged, because LogEndTime sits outside this
                    // test.
                    if (reader != null)
                    {
                        // errorCounter counts numeric field read attempts, not errors. It rises
                        // once per listed numeric field per row, whether the read succeeded or
                        // failed, and its only use is to trigger the batch progress message.
                        int errorCounter = 0;
                        // firstError starts true and is set to false after each logged issue in
                        // the numeric and switch checks. So only the first such LogTable call in
                        // the whole scan receives true from it. It is not reset between rows, and
                        // the date checks pass true themselves without touching it.
                        bool firstError = true;
                        // batchCounter numbers the progress messages. The first message says batch
                        // 1 after 100000 field reads, the next says batch 2 after another 100000,
                        // and so on. It is incremented before formatting, so the first value shown
                        // is 1, not 0.
                        int batchCounter = 0;
                        // expression only receives the string form of each numeric value. Each
                        // read overwrites it and nothing examines it afterwards, because the read
                        // itself is the test: success means the value loaded, and an exception
                        // means it did not.
                        var expression = String.Empty;
                        // The cancel flag is tested before each Read because && evaluates left to
                        // right, so a cancellation stops the scan before the next row is fetched.
                        // After the loop ends, the reader is closed and the end time logged either
                        // way, so a cancelled run still leaves its timing pair complete.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // skipColumns is rebuilt for every row. A column that failed to load
                            // in one row is therefore checked again in the next row, and each
                            // row's failures affect only that row's switch checks.
                            var skipColumns = new List<string>();

                            // This pass runs first so that columns which cannot be read are known
                            // before the switch tries to read them again with typed getters such
                            // as GetDecimalSafe. Running the switch first would hit the same bad
                            // value without this reporting and skipping.
                            foreach (string fieldName in numericValuesCheckFieldNames)
                            {
                                try
                                {
                                    // Indexing the reader by name makes the provider convert the
                                    // stored value into a .NET object; ToString only completes the
                                    // expression. A SQL NULL comes back as DBNull.Value, whose
                                    // string form is empty, so a NULL is not reported by this
                                    // pass.
                                    expression = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The exception text selects the wording. A provider message
                                    // starting with this prefix is reported as a value too large
                                    // for the field. Any other InvalidOperationException has its
                                    // own message quoted as the reason. Both branches use the id
                                    // column to identify the row.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wconf", reader, string.Format("Cannot read value from 'wconf.{0}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", fieldName), "id", "Id", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("wconf", reader, string.Format("Cannot read value from 'wconf.{0}'. Reason: {1}.", fieldName, ex.Message), "id", "Id", firstError);
                                    // Only this catch adds the column to skipColumns, which makes
                                    // the switch skip that column's checks for the current row. A
                                    // failure caught by the general handler that follows is
                                    // logged, but the column stays eligible and the switch will
                                    // try its typed read again.
                                    skipColumns.Add(fieldName);
                                    firstError = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any exception other than InvalidOperationException is logged
                                    // here with its message as the reason. The column is not added
                                    // to skipColumns, so the switch will still attempt its own
                                    // read of this column in the same row.
                                    HealthCheckerFeedback.LogTableError("wconf", reader, string.Format("Cannot read value from 'wconf.{0}'. Reason: {1}.", fieldName, ex.Message), "id", "Id", firstError);
                                    firstError = false;
                                }
                                // This increment runs after every read attempt, success or
                                // failure. With all 38 numeric columns present, 2631 rows make
                                // 99978 reads. The 22nd read of row 2632 reaches 100000, which
                                // logs 'Checking for invalid values batch 1' and restarts the
                                // count from zero.
                                if (++errorCounter == 100000)
                                {
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", ++batchCounter));
                                    errorCounter = 0;
                                }
                            }

                            // Each entry's Key is the schema ordinal passed to IsDBNull and
                            // GetDateTime, and its Value is the column name quoted in the message.
                            // The ExcludeDateValuesCheck rule was applied when the list was built,
                            // so no rule test is repeated here.
                            foreach (var fieldName in dateValuesCheckFieldNokeys)
                            {
                                // Only non-NULL values with a year before 1899 go further. A NULL
                                // date, or any date from 1899 onward, produces nothing.
                                // GetDateTime expects the column to hold a date value. The value
                                // is read once for this test and read again just below.
                                if (!reader.IsDBNull(fieldName.Key) && (reader.GetDateTime(fieldName.Key).Year < 1899))
                                {
                                    // The second GetDateTime returns the same value for the
                                    // current row. checkDate keeps it for both the year split and
                                    // the dd/MM/yyyy text in the message.
                                    var checkDate = reader.GetDateTime(fieldName.Key);
                                    // Old dates are split into two severities. Year 1600 is below
                                    // 1753 and is logged as an error quoting the 01/01/1753 floor.
                                    // Year 1850 is at least 1753 and is logged as a warning about
                                    // a very old date. Both calls pass true as their last argument
                                    // and leave firstError unchanged.
                                    if (checkDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("wconf", reader, "Invalid date '" + checkDate.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, "Suspect date '" + checkDate.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            // Evaluated once per row. When the table has a state column whose text
                            // form is exactly '2', the four empty-value checks in the switch log
                            // warnings instead of errors. The Contains test comes first, so
                            // reader['state'] is never requested when the column is missing. A
                            // NULL state has the text '' and so counts as false.
                            bool stateDateChecked = (fieldNames.Contains("state") && (reader["state"].ToString() == "2"));

                            // Do the other checks
                            foreach (KeyValuePair<int, string> keyValuePair in listOfMandatoryChecks)
                            {
                                // Columns recorded as unreadable in the numeric pass are skipped
                                // here. A value that could not be loaded is therefore reported
                                // once, by the numeric pass, rather than again by a typed getter
                                // in the switch. Columns not in the numeric list are never in
                                // skipColumns, so they are always offered to the switch.
                                if (!skipColumns.Contains(keyValuePair.Value))
                                {
                                    // Dispatches on the column name. Every name added to
                                    // listOfMandatoryChecks has a matching case, so a new column
                                    // needs both an Add line and a case. Each case runs its own
                                    // DoCheckRule tests, so turning off one rule removes only that
                                    // family of messages for that column.
                                    switch (keyValuePair.Value) 
                                    {
                                        // id, datecreated, datemodified and state are the only
                                        // cases gated by ExcludeMandatoryFields. They are also the
                                        // only cases whose severity depends on stateDateChecked.
                                        // Their messages all take the form 'value is empty but
                                        // should have a value'.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeMandatoryFields))
                                            {
                                                // && binds tighter than ||, so this reads as NULL OR
                                                // (zero AND not pre-migration). A NULL id is flagged
                                                // whenever the rule passes. An id of 0 is flagged
                                                // only outside a pre-migration health check. An id
                                                // of 5 is never flagged by this test.
                                                if (reader.IsDBNull(keyValuePair.Key) || reader.GetInt32Safe(keyValuePair.Key) == 0 && !IsPreMigrationHealthCheck) 
                                                {
                                                    // For rows whose state text is '2', stateDateChecked
                                                    // lowers the severity to a warning. The message text
                                                    // and the id column used to identify the row are the
                                                    // same for both severities.
                                                    if (stateDateChecked == true)
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, "Field '" + "wconf.id" + "' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, "Field '" + "wconf.id" + "' value is empty but should have a value", "id", "Id", firstError);
                                                    // Cleared after either severity, so every later
                                                    // issue in this scan is logged with false as its
                                                    // last argument.
                                                    firstError = false;
                                                }
                                            }
                                        break;
                                        // datecreated can be in both the date list and this list,
                                        // so it passes through two independent tests on each row:
                                        // the old-year test and the empty test. The two tests are
                                        // gated by different rules.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeMandatoryFields))
                                            {
                                                // A date counts as empty when it is NULL or equal to
                                                // VariantBlankDate. IsDBNull is tested first so
                                                // GetDateTime is not called on a NULL, thanks to ||
                                                // short-circuiting. GetDateTime expects a date
                                                // column, and no conversion is attempted here.
                                                if (reader.IsDBNull(keyValuePair.Key) || reader.GetDateTime(keyValuePair.Key) == VariantBlankDate) 
                                                {
                                                    if (stateDateChecked == true)
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, "Field '" + "wconf.datecreated" + "' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, "Field '" + "wconf.datecreated" + "' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        break;
                                        // datemodified gets the same empty-date test and the same
                                        // severity rule as datecreated, with its own column name
                                        // in the message.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeMandatoryFields))
                                            {
                                                if (reader.IsDBNull(keyValuePair.Key) || reader.GetDateTime(keyValuePair.Key) == VariantBlankDate) 
                                                {
                                                    if (stateDateChecked == true)
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, "Field '" + "wconf.datemodified" + "' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, "Field '" + "wconf.datemodified" + "' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        break;
                                        // state is treated as empty when it is NULL or reads as 0.
                                        // The message wording matches the other three mandatory
                                        // fields.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeMandatoryFields))
                                            {
                                                // GetInt16Safe is used only after IsDBNull fails,
                                                // because || stops at the first true operand. A NULL
                                                // state gives stateDateChecked false, since DBNull's
                                                // text is empty rather than '2', so that case takes
                                                // the error branch.
                                                if (reader.IsDBNull(keyValuePair.Key) || reader.GetInt16Safe(keyValuePair.Key) == 0)
                                                {
                                                    if (stateDateChecked == true)
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, "Field '" + "wconf.state" + "' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, "Field '" + "wconf.state" + "' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        break;
                                        // This is the first of the range cases, and every range
                                        // case follows the same shape: skip NULL, read the value
                                        // with GetDecimalSafe, skip zero, then call
                                        // FieldValueIsLess or FieldValueIsGreater with the column
                                        // ordinal and the limit. For wco_easpts the limits are -99
                                        // and 999, and breaches are logged as errors.
                                        case "wco_easpts":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                // The NULL test guards each rule block separately. A
                                                // NULL value produces no range message under either
                                                // rule, and the minimum and maximum blocks each
                                                // repeat the test.
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    // value feeds only the zero test and the message
                                                    // text. The limit comparison itself is made by
                                                    // FieldValueIsLess from the reader column and
                                                    // ordinal, not from this variable.
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(-99);
                                                    // Zero is excluded by value != 0 before any limit
                                                    // comparison. For example, with value -150 the
                                                    // formatted message reads 'Field 'wconf.wco_easpts'
                                                    // value '-150' is less than the allowed minimum
                                                    // value '-99' that should be stored in the database
                                                    // field'.
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", "wconf.wco_easpts", value, "-99"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // The maximum block is independent of the minimum
                                            // block. With both rules on, each is evaluated
                                            // separately on every non-NULL, non-zero value. Each
                                            // block re-reads the value with GetDecimalSafe.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(999);
                                                    // The limit quoted in the message is a string
                                                    // literal typed separately from comparisonValue. Any
                                                    // change to a limit has to be made in both places,
                                                    // or the message will quote a different figure from
                                                    // the one compared.
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", "wconf.wco_easpts", value, "999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        // wco_epsst uses -9 and 99 as its limits, with breaches
                                        // logged as errors. wco_utrtyp, wco_pepsst, wco_taxmth and
                                        // wco_epstxm use the same pair of limits.
                                        case "wco_epsst":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(-9);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", "wconf.wco_epsst", value, "-9"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(99);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key , comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", "wconf.wco_epsst", value, "99"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }   
                                            }
                                        break;
                                        // The wco_rec columns, together with wco_lvduey and
                                        // wco_lvalwy, differ from the other range cases in two
                                        // ways. Breaches are logged as warnings, and the wording
                                        // says 'expected' rather than 'allowed'. Their limits are
                                        // -99999999999 (eleven nines) and 999999999999 (twelve
                                        // nines).
                                        case "wco_rec01":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    // The literal exceeds int range, so it is a long
                                                    // before the cast. A decimal holds it exactly, so
                                                    // the limit loses no precision.
                                                    var comparisonValue = (decimal)(-99999999999);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        // A formatted example: value -100000000000 gives
                                                        // 'Field 'wconf.wco_rec01' value '-100000000000' is
                                                        // less than the expected minimum value
                                                        // '-99999999999' for this field'. It is logged with
                                                        // LogTableWarning, not LogTableError.
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wconf.wco_rec01", value, "-99999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(999999999999);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        // The maximum message for the rec columns quotes
                                                        // '999999999999', the same figure used as
                                                        // comparisonValue in this block.
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wconf.wco_rec01", value, "999999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        // This case is identical to wco_rec01 apart from the
                                        // column name in its messages. The switch keys on the
                                        // listed name, so each rec column needs its own case and
                                        // its own name string.
                                        case "wco_rec02":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(-99999999999);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wconf.wco_rec02", value, "-99999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(999999999999);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wconf.wco_rec02", value, "999999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        case "wco_rec03":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(-99999999999);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wconf.wco_rec03", value, "-99999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(999999999999);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wconf.wco_rec03", value, "999999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        // Same warning-level limits as the other rec columns. Only
                                        // the quoted column name differs.
                                        case "wco_rec04":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(-99999999999);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wconf.wco_rec04", value, "-99999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(999999999999);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wconf.wco_rec04", value, "999999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        case "wco_rec05":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(-99999999999);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wconf.wco_rec05", value, "-99999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(999999999999);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wconf.wco_rec05", value, "999999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        case "wco_rec06":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(-99999999999);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wconf.wco_rec06", value, "-99999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(999999999999);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wconf.wco_rec06", value, "999999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        // wco_rec07 repeats the rec pattern: warnings, 'expected'
                                        // wording, and the eleven-nine and twelve-nine limits.
                                        case "wco_rec07":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(-99999999999);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wconf.wco_rec07", value, "-99999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(999999999999);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wconf.wco_rec07", value, "999999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        case "wco_rec08":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(-99999999999);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wconf.wco_rec08", value, "-99999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(999999999999);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wconf.wco_rec08", value, "999999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        case "wco_rec09":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(-99999999999);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wconf.wco_rec09", value, "-99999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(999999999999);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wconf.wco_rec09", value, "999999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        // wco_rec10 uses the rec limits. As elsewhere, a zero
                                        // value skips both blocks.
                                        case "wco_rec10":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(-99999999999);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wconf.wco_rec10", value, "-99999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(999999999999);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wconf.wco_rec10", value, "999999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        case "wco_rec11":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(-99999999999);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wconf.wco_rec11", value, "-99999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(999999999999);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wconf.wco_rec11", value, "999999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        // wco_q01 is the only q column that also gets a code
                                        // check. One value can therefore produce two kinds of
                                        // message in the same row: a warning for an unrecognized
                                        // code and an error from a range test. The code check and
                                        // the two range checks are gated by three different rules.
                                        case "wco_q01":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeInvalidCodeCheck))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    // The recognized codes are 0 and 1. Value 0 or 1
                                                    // passes. Value 5 is logged here as 'Unrecognized
                                                    // code' with the list '0, 1' quoted.
                                                    // ToKeyDisplayText formats the value for the
                                                    // message.
                                                    if (value != 0 && value != 1) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'wconf." + keyValuePair.Value + "'. Recognized codes are '0, 1'", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // The minimum test runs even after a code warning,
                                            // because the blocks do not short-circuit each other.
                                            // Each block reads the value again and applies its own
                                            // NULL and zero tests.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    // default(decimal) is 0, so the minimum is zero and
                                                    // the message quotes '0'. Because zero itself is
                                                    // excluded by value != 0, only nonzero values such
                                                    // as -1 ever reach FieldValueIsLess here.
                                                    var comparisonValue = default (decimal);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", "wconf.wco_q01", value, "0"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // The maximum for the q columns, wco_empal, wco_pepsec
                                            // and wco_cepsec is 9, and breaches are logged as
                                            // errors quoting '9'.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(9);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", "wconf.wco_q01", value, "9"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        // wco_q02 through wco_q06 share the 0 and 9 limits and
                                        // have no code check. They can only produce range errors.
                                        case "wco_q02":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = default (decimal);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", "wconf.wco_q02", value, "0"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(9);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", "wconf.wco_q02", value, "9"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        case "wco_q03":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = default (decimal);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", "wconf.wco_q03", value, "0"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(9);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", "wconf.wco_q03", value, "9"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        // wco_q04 follows the q pattern. Its minimum is
                                        // default(decimal) and its maximum is 9.
                                        case "wco_q04":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = default (decimal);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", "wconf.wco_q04", value, "0"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(9);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", "wconf.wco_q04", value, "9"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        case "wco_q05":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = default (decimal);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", "wconf.wco_q05", value, "0"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(9);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", "wconf.wco_q05", value, "9"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        case "wco_q06":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = default (decimal);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", "wconf.wco_q06", value, "0"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(9);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", "wconf.wco_q06", value, "9"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        // wco_nxtrst uses -999999999 (nine nines) and 9999999999
                                        // (ten nines) as its limits, with breaches logged as
                                        // errors. wco_utr, wco_dp6hw and wco_dp9hw use the same
                                        // pair.
                                        case "wco_nxtrst":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(-999999999);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", "wconf.wco_nxtrst", value, "-999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    // Ten nines exceeds int range, so the literal is
                                                    // typed as long before the decimal cast, and the
                                                    // limit is held exactly.
                                                    var comparisonValue = (decimal)(9999999999);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", "wconf.wco_nxtrst", value, "9999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        // wco_utrtyp uses -9 and 99 as its limits, the same as
                                        // wco_epsst, and logs errors.
                                        case "wco_utrtyp":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(-9);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", "wconf.wco_utrtyp", value, "-9"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(99);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", "wconf.wco_utrtyp", value, "99"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        // wco_utr shares the nine-nine and ten-nine limits with
                                        // wco_nxtrst. It is checked only as a number, with no
                                        // pattern test.
                                        case "wco_utr":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(-999999999);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", "wconf.wco_utr", value, "-999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(9999999999);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", "wconf.wco_utr", value, "9999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        // wco_pepsst uses the -9 and 99 limits, with error
                                        // severity.
                                        case "wco_pepsst":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(-9);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", "wconf.wco_pepsst", value, "-9"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(99);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", "wconf.wco_pepsst", value, "99"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        // wco_empal gets a code check as well as range checks. Its
                                        // recognized codes are 0, 1 and 2, and its range limits
                                        // are 0 and 9.
                                        case "wco_empal":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeInvalidCodeCheck))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    // Value 2 passes here. Value 3 is logged as
                                                    // unrecognized, with '0, 1, 2' quoted in the
                                                    // warning. The test compares decimals, so a value of
                                                    // 1.5 also fails it.
                                                    if (value != 0 && value != 1 && value != 2) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'wconf." + keyValuePair.Value + "'. Recognized codes are '0, 1, 2'", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = default (decimal);
                                                    // A negative code such as -1 is already reported by
                                                    // the code check and is then also offered to this
                                                    // minimum test. The two messages are independent and
                                                    // use different severities.
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", "wconf.wco_empal", value, "0"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(9);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", "wconf.wco_empal", value, "9"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        // wco_acno is read as a string with GetStringSafe. It is
                                        // checked only when its rule passes and the value is
                                        // non-empty, so NULL and empty strings produce nothing.
                                        case "wco_acno":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeIncorrectFormats))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetStringSafe(keyValuePair.Key);
                                                    // The pattern has no anchors, so IsMatch succeeds
                                                    // when eight consecutive digits appear anywhere.
                                                    // '12345678' and 'AB123456789' pass. '1234567' and
                                                    // '1234 5678' have no run of eight digits, so they
                                                    // fail and are logged as warnings.
                                                    if (!string.IsNullOrEmpty(value) && !Regex.IsMatch(value, @"[0-9]{8}")) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, "Field '" + "wconf.wco_acno" + "' value '" + value + "' does not match the expected pattern for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        // wco_acsor gets the same string handling as wco_acno,
                                        // with a six-digit pattern and warning severity.
                                        case "wco_acsor":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeIncorrectFormats))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetStringSafe(keyValuePair.Key);
                                                    // Any run of six consecutive digits satisfies the
                                                    // unanchored pattern. '123456' and '12-345678' pass,
                                                    // the second because of '345678'. '12-34-56' has no
                                                    // such run and is logged.
                                                    if (!string.IsNullOrEmpty(value) && !Regex.IsMatch(value, @"[0-9]{6}")) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, "Field '" + "wconf.wco_acsor" + "' value '" + value + "' does not match the expected pattern for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        // wco_taxmth uses the -9 and 99 limits, with breaches
                                        // logged as errors.
                                        case "wco_taxmth":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(-9);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", "wconf.wco_taxmth", value, "-9"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(99);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", "wconf.wco_taxmth", value, "99"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        // wco_epstxm has the same -9 and 99 limits and error
                                        // severity as wco_taxmth.
                                        case "wco_epstxm":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(-9);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", "wconf.wco_epstxm", value, "-9"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(99);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", "wconf.wco_epstxm", value, "99"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        // wco_lvduey is not one of the rec columns, yet it uses
                                        // the same warning-level limits and the 'expected'
                                        // wording.
                                        case "wco_lvduey":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(-99999999999);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        // Example message: a value of -100000000000 is
                                                        // reported as less than the expected minimum
                                                        // '-99999999999' for wco_lvduey, through
                                                        // LogTableWarning.
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wconf.wco_lvduey", value, "-99999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(999999999999);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wconf.wco_lvduey", value, "999999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        // wco_lvalwy follows the same warning-level limits as
                                        // wco_lvduey.
                                        case "wco_lvalwy":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(-99999999999);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wconf.wco_lvalwy", value, "-99999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(999999999999);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wconf.wco_lvalwy", value, "999999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        // wco_rec12 uses the rec limits and warnings. It sits
                                        // between other columns in this list, matching its place
                                        // in the Add sequence, but the switch does not depend on
                                        // order.
                                        case "wco_rec12":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(-99999999999);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wconf.wco_rec12", value, "-99999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(999999999999);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wconf.wco_rec12", value, "999999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        // wco_pepsec uses 0 and 9 as its limits with error
                                        // severity, like wco_q02 through wco_q06, and has no code
                                        // check.
                                        case "wco_pepsec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    // default(decimal) sets the minimum to zero.
                                                    // Combined with the zero skip, only negative nonzero
                                                    // values reach this comparison.
                                                    var comparisonValue = default (decimal);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", "wconf.wco_pepsec", value, "0"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(9);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", "wconf.wco_pepsec", value, "9"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        // wco_cepsec mirrors wco_pepsec: limits 0 and 9, errors,
                                        // no code check.
                                        case "wco_cepsec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = default (decimal);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", "wconf.wco_cepsec", value, "0"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(9);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", "wconf.wco_cepsec", value, "9"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        // wco_dp6hw uses the nine-nine and ten-nine limits shared
                                        // with wco_nxtrst, logged as errors.
                                        case "wco_dp6hw":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(-999999999);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", "wconf.wco_dp6hw", value, "-999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(9999999999);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", "wconf.wco_dp6hw", value, "9999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        // wco_dp9hw uses the same limits and severity as
                                        // wco_dp6hw.
                                        case "wco_dp9hw":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(-999999999);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", "wconf.wco_dp9hw", value, "-999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(9999999999);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", "wconf.wco_dp9hw", value, "9999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        // wco_rec13 through wco_rec16 close the switch with the
                                        // rec pattern: warnings, 'expected' wording, and the
                                        // eleven-nine and twelve-nine limits.
                                        case "wco_rec13":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(-99999999999);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wconf.wco_rec13", value, "-99999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(999999999999);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wconf.wco_rec13", value, "999999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        case "wco_rec14":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(-99999999999);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wconf.wco_rec14", value, "-99999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(999999999999);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wconf.wco_rec14", value, "999999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        case "wco_rec15":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(-99999999999);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wconf.wco_rec15", value, "-99999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(999999999999);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wconf.wco_rec15", value, "999999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                        // Last case in the switch. Every name added to
                                        // listOfMandatoryChecks is handled by one of the cases, so
                                        // no listed column falls through without a check.
                                        case "wco_rec16":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMinimumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(-99999999999);
                                                    if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wconf.wco_rec16", value, "-99999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExcludeExceedsMaximumLimit))
                                            {
                                                if (!reader.IsDBNull(keyValuePair.Key)) {
                                                    var value = reader.GetDecimalSafe(keyValuePair.Key);
                                                    var comparisonValue = (decimal)(999999999999);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, comparisonValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wconf", reader, String.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wconf.wco_rec16", value, "999999999999"), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        break;
                                    }
                                }
                            }
                        }
                        // Closed once the loop ends, whether through the end of the rows or
                        // through cancellation. This happens before the duplicate query opens its
                        // own reader, so the two readers created in this method are never open at
                        // the same time.
                        reader.Close();
                        // The variable is cleared after Close; this reader is not used again in
                        // the method.
                        reader = null;
                    }
                    // Logged whether or not a reader was returned, so it pairs with the
                    // LogStartTime that opened this section.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wconf,Summary,Invalid values");
                }

                // The duplicate pass has its own rule and does not depend on the three lists. Its
                // timing pair is logged whenever this rule passes, even when the conditions inside
                // skip the query.
                if (DoCheckRule( HealthCheckerRuleTypes.ExcludeDuplicateCheck))
                {
                    // The timing key for duplicates is separate from the invalid-values key. Each
                    // section is timed on its own, and both keys appear twice.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wconf,Summary,Duplicates");

                    // Any one of three conditions skips the query: a cancelled run, a
                    // pre-migration health check, or a table with no id column. Cancellation is
                    // tested once here and not inside the read loop.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The database does the grouping. Each returned row is one id value that
                        // occurs more than once, with its count in the second column. Three rows
                        // sharing id 7 produce one result row, not three.
                        SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [wconf] GROUP BY [id] HAVING count(*) > 1", "wconf");
                        // A null reader means no duplicates are reported. The end time is still
                        // logged after this block.
                        if (reader != null)
                        {
                            int counter = 0;
                            // This loop has no cancel check, so it reads every group the query
                            // returns.
                            while (reader.Read())
                            {
                                // GetExpression('id') supplies the text of the duplicated value.
                                // counter == 0 is true for the first group and again after each
                                // wrap of the counter.
                                HealthCheckerFeedback.LogTableError("wconf", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", counter == 0);
                                // The counter wraps at 100000. Group 1 gets true, groups 2 to
                                // 100000 get false, and group 100001 gets true again.
                                if (++counter == 100000) counter = 0;
                            }
                            // Closed after the last group has been read; nothing reads from it
                            // after this.
                            reader.Close();
                            reader = null;
                        }
                    }

                    // Ends the duplicate timing entry using the same key as its LogStartTime,
                    // inside the same rule test.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wconf,Summary,Duplicates");
                }
            }

            // Closes the phase opened at the start of the method. It runs whether or not the table
            // existed and whether or not either pass ran.
            HealthCheckerFeedback.LogPhaseEnd();
        }

    }
}
