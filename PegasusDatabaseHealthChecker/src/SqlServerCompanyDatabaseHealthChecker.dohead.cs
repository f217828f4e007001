/*
 * Checks the dohead table for values the reader cannot convert, very old dates, blank required
 * fields, out-of-range numbers and unknown print status codes, then looks for repeated dc_ref and
 * id values. Column names come from the live schema and feed three lists, two of them filled only
 * when their rule is on. One SELECT * pass then works through the lists in order for every row.
 * Findings go to HealthCheckerFeedback, keyed mostly by dc_ref. The scan reader is closed before
 * the grouped duplicate queries open theirs.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// SQL Server Company Health Checker
    /// </summary>
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Code Validation

        /// <summary>
        /// Returns nothing: every result reaches the caller only through HealthCheckerFeedback, and
        /// a cancel request is read from HealthCheckerFeedback.Result.ProcessCancelled before each
        /// row and before each duplicate query.
        /// </summary>
        private void ValidateTable_dohead()
        {
            // The matching LogPhaseEnd is the last statement of the method, so an early return
            // added anywhere between the two would leave this phase open.
            HealthCheckerFeedback.LogPhaseStart("Table dohead", "dohead", "Purchase Orders");
            // When the table is absent, all checks are skipped, but the phase is still ended below
            // so that every start has a matching end.
            if (Database.DoesTableExist("dohead"))
            {
                // Get the table field names to cross check against column names used below on the iteration
                string[] fieldNames = Database.GetAllFieldNames("dohead", "");

                // Holds column names rather than ordinals, because the test-read in the scan goes
                // through the reader's name indexer.
                List<string> dbnullFieldsToCheck = new List<string>();
                // These fields are test-read on every row to detect values the provider cannot
                // convert. They are only collected when the DbNull rule is enabled.
                if (DoCheckRule(HealthCheckerRuleTypes.DbNull) && fieldNames.Contains("id")) dbnullFieldsToCheck.Add("id");
                // dc_odisc, dc_exrate, dc_dplace, dc_totval and dc_apstat are the same columns
                // that are range-checked later through GetDecimalSafe, so a failed test-read here
                // keeps them out of those range checks for that row.
                if (DoCheckRule(HealthCheckerRuleTypes.DbNull) && fieldNames.Contains("dc_odisc")) dbnullFieldsToCheck.Add("dc_odisc");
                // A column missing from the schema is simply left out, so a test-read never names
                // a column that the reader does not have.
                if (DoCheckRule(HealthCheckerRuleTypes.DbNull) && fieldNames.Contains("dc_exrate")) dbnullFieldsToCheck.Add("dc_exrate");
                if (DoCheckRule(HealthCheckerRuleTypes.DbNull) && fieldNames.Contains("dc_dplace")) dbnullFieldsToCheck.Add("dc_dplace");
                if (DoCheckRule(HealthCheckerRuleTypes.DbNull) && fieldNames.Contains("dc_totval")) dbnullFieldsToCheck.Add("dc_totval");
                if (DoCheckRule(HealthCheckerRuleTypes.DbNull) && fieldNames.Contains("dc_apstat")) dbnullFieldsToCheck.Add("dc_apstat");

                // With CheckBadDate off this list stays empty, and the date loop in the scan does
                // no work on any row.
                List<KeyValuePair<int, string>> dateFieldsToCheck = new List<KeyValuePair<int, string>>();
                // Each entry pairs an ordinal with a column name, so that the per-row date reads
                // use the ordinal instead of a name lookup.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBadDate) && fieldNames.Contains("datecreated")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBadDate) && fieldNames.Contains("datemodified")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                // sq_crdate, sq_amdate, dc_reqdat, dc_apsmod and dc_aprecdt only get the age
                // check; they are not in the blank-field list below, so a NULL in any of them is
                // never reported.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBadDate) && fieldNames.Contains("sq_crdate")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBadDate) && fieldNames.Contains("sq_amdate")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate"), "sq_amdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBadDate) && fieldNames.Contains("dc_reqdat")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("dc_reqdat"), "dc_reqdat"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBadDate) && fieldNames.Contains("dc_apsmod")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("dc_apsmod"), "dc_apsmod"));
                // The order of this list sets the order in which date findings for one row are
                // logged.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBadDate) && fieldNames.Contains("dc_aprecdt")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("dc_aprecdt"), "dc_aprecdt"));

                // Unlike the two lists above, this one is not gated by a rule, so with every rule
                // off the scan still reads each row and only the logging is skipped.
                List<KeyValuePair<int, string>> fieldNamesToCheck = new List<KeyValuePair<int, string>>();

                // This list is built whatever the rules are, because each case below checks its
                // own rule. The id and the dates are here for the blank check.
                if (fieldNames.Contains("id")) fieldNamesToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                // datecreated and datemodified sit in both this list and the date list, so one
                // pass over a row gives each of them an age check and a blank check.
                if (fieldNames.Contains("datecreated")) fieldNamesToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) fieldNamesToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                // state is read twice per row: once by name for the isNonSOPorPO test, and once by
                // ordinal in its own blank-check case.
                if (fieldNames.Contains("state")) fieldNamesToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                // dc_ref is checked for blanks here and is also the key column passed with most
                // findings for this table.
                if (fieldNames.Contains("dc_ref")) fieldNamesToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("dc_ref"), "dc_ref"));
                if (fieldNames.Contains("dc_account")) fieldNamesToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("dc_account"), "dc_account"));
                // These value columns are listed even when the DbNull rule is off; then no
                // test-read comes before them, and their range checks read them directly.
                if (fieldNames.Contains("dc_odisc")) fieldNamesToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("dc_odisc"), "dc_odisc"));
                if (fieldNames.Contains("dc_exrate")) fieldNamesToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("dc_exrate"), "dc_exrate"));
                if (fieldNames.Contains("dc_dplace")) fieldNamesToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("dc_dplace"), "dc_dplace"));
                if (fieldNames.Contains("dc_totval")) fieldNamesToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("dc_totval"), "dc_totval"));
                // dc_prnstat is the only column checked against a list of codes, and it is not in
                // the test-read list.
                if (fieldNames.Contains("dc_prnstat")) fieldNamesToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("dc_prnstat"), "dc_prnstat"));
                // The order of this list sets the order in which the findings for one row are
                // logged.
                if (fieldNames.Contains("dc_apstat")) fieldNamesToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("dc_apstat"), "dc_apstat"));
                
                // The full-table scan is skipped when no listed column exists, which saves a read
                // of every row.
                if (dbnullFieldsToCheck.Count > 0 || dateFieldsToCheck.Count > 0 || fieldNamesToCheck.Count > 0)
                {
                    // We can't feedback the percentage complete because we don't know the whole table record count
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same key string is repeated in the LogEndTime call after the scan; a
                    // change to one has to be made to the other.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dohead,Summary,Invalid values");

                    // Every column is read so that the ordinals match the positions in fieldNames.
                    // A null reader means the query could not run, and the scan is then skipped.
                    SqlDataReader mySQLReader = Database.GetDataReader("SELECT * FROM [dohead]", "dohead");
                    // The row loop and its counters live inside this block, so with a null reader
                    // no per-row check runs and the scan logs no findings.
                    if (mySQLReader != null)
                    {
                        // Counts test-reads rather than rows, and wraps back to zero each time it
                        // reaches 100000.
                        int recordBatchCount = 0;
                        // Declared once for the whole scan, not per row. It starts true, turns
                        // false at the first finding logged through it, and stays false for every
                        // later row. Date findings always pass true and leave it alone.
                        bool firstErrorOnRecord = true;

                        // Goes up by one for every 100000 test-reads and is used only in the
                        // progress message.
                        int recordBatchNumber = 0;
                        // Declared outside the loop and overwritten on every test-read; nothing
                        // reads it afterwards.
                        string val = string.Empty;
                        // Cancellation is checked before each row, so a cancelled run stops
                        // mid-table, but the reader is still closed after the loop.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && mySQLReader.Read())
                        {
                            // Made fresh for each row, so a column that failed to read on one row
                            // is still checked normally on the next.
                            List<string> dbnullErrors = new List<string>();
                            #region Table: dohead - DB_NULL
                            // Runs once per name in dbnullFieldsToCheck, which is empty unless the
                            // DbNull rule is on.
                            foreach (string fieldName in dbnullFieldsToCheck)
                            {
                                // The name indexer fetches the value as an object, so a conversion
                                // failure surfaces here instead of in the typed reads further
                                // down.
                                try
                                {
                                    // Only the attempt to read matters here; the text in val is
                                    // not used, because the read itself is what raises an error on
                                    // a value the provider cannot convert.
                                    val = mySQLReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException nullEx)
                                {
                                    // A decimal that the reader cannot convert fails with this
                                    // message, so it gets its own wording pointing at a stored
                                    // value too large for the field rather than the raw provider
                                    // text.
                                    if (nullEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dohead", mySQLReader, $"Cannot read value from '{"dohead." + fieldName}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "dc_ref", "P/Order Reference", firstErrorOnRecord);
                                    else
                                        HealthCheckerFeedback.LogTableError("dohead", mySQLReader, $"Cannot read value from '{"dohead." + fieldName}'. Reason: {nullEx.Message}.", "dc_ref", "P/Order Reference", firstErrorOnRecord);
                                    // Fields that failed to read are recorded so the
                                    // invalid-values pass below skips them for this row instead of
                                    // reading them a second time.
                                    dbnullErrors.Add(fieldName);
                                    // From here on, every later finding in the scan passes false,
                                    // on this row and on all later rows.
                                    firstErrorOnRecord = false;
                                }
                                catch (Exception ex)
                                {
                                    // This branch does not add the column to dbnullErrors, so the
                                    // invalid-values pass below still reads that column on this
                                    // row.
                                    HealthCheckerFeedback.LogTableError("dohead", mySQLReader, $"Cannot read value from '{"dohead." + fieldName}'. Reason: {ex.Message}.", "dc_ref", "P/Order Reference", firstErrorOnRecord);
                                    // Cleared here too, so this kind of read failure can also take
                                    // the table's first-finding mark.
                                    firstErrorOnRecord = false;
                                }

                                // With all six test-read columns present, 100000 increments come
                                // after about 16,667 rows (6 × 16,667 = 100,002), so progress
                                // messages are that many rows apart. With the DbNull rule off, no
                                // batch message is ever logged.
                                recordBatchCount++;
                                // Every 100000 increments, a batch message is logged as progress,
                                // because the total row count is unknown and no percentage can be
                                // given.
                                if (recordBatchCount == 100000)
                                {
                                    // The first message says batch 1 and appears after the first
                                    // 100000 test-reads.
                                    recordBatchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {recordBatchNumber}");
                                    // The reset lets the equality test above fire again after the
                                    // next 100000 test-reads.
                                    recordBatchCount = 0;
                                }
                            }
                            #endregion

                            #region Table: dohead - Bad Dates
                            // item.Key is the ordinal taken from fieldNames, and item.Value is the
                            // column name shown in the message.
                            foreach (KeyValuePair<int, string> item in dateFieldsToCheck)
                            {
                                // A DBNull value is skipped because GetDateTime would throw on it.
                                // Only dates before 1899 are examined, so ordinary dates cost one
                                // comparison.
                                if (!mySQLReader.IsDBNull(item.Key) && mySQLReader.GetDateTime(item.Key).Year < 1899)
                                {
                                    // The value is read again by ordinal rather than reusing the
                                    // read in the condition; both reads return the same value from
                                    // the current row.
                                    DateTime dt = mySQLReader.GetDateTime(item.Key);
                                    // Dates before 1753 fall below the range of the SQL Server
                                    // datetime type and are reported as errors. Dates from 1753 up
                                    // to 1898 can be stored and are only flagged as suspect. For
                                    // example, 1700 is an error and 1850 is a warning.
                                    if (dt.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dohead", mySQLReader, $"Invalid date '{dt.ToString("dd/MM/yyyy")}' in field '{item.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dohead", mySQLReader, $"Suspect date '{dt.ToString("dd/MM/yyyy")}' in field '{item.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            #endregion

                            // A row whose state is "2" has its blank-field findings downgraded
                            // from errors to warnings. The check is false when the table has no
                            // state column.
                            bool isNonSOPorPO = fieldNames.Contains("state") && (mySQLReader["state"].ToString() == "2");

                            #region Table: dohead - Invalid Values
                            // Each case handles one column and tests its own rule, so turning a
                            // rule off silences only that check while the loop still visits every
                            // listed column.
                            foreach (KeyValuePair<int, string> item in fieldNamesToCheck)
                            {
                                // A field listed in dbnullErrors could not be read on this row, so
                                // its range and code checks would throw again or report a
                                // misleading value.
                                if (!dbnullErrors.Contains(item.Value))
                                {
                                    // Every name added to fieldNamesToCheck has a case here; a
                                    // name added to that list without a matching case would be
                                    // visited and then ignored.
                                    switch (item.Value)
                                    {
                                        case "id":
                                            #region Table: dohead, Field: id, DB_NULL
                                            // The blank check on id follows the BlankField rule,
                                            // which is separate from the DbNull rule that controls
                                            // the test-read of id above.
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankField))
                                            {
                                                // OLO-1058, OLO-1373 - HC does not report blank Unique ID. JUSTIFICATION Unique ID is a Pegasus addition so should not be validated for empty pre-migration
                                                if (mySQLReader.IsDBNull(item.Key) || (mySQLReader.GetInt32Safe(item.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // With state "2" the finding is a warning, and
                                                    // otherwise an error; the message text is the same
                                                    // either way.
                                                    if (isNonSOPorPO)
                                                        HealthCheckerFeedback.LogTableWarning("dohead", mySQLReader, $"Field '{"dohead.id"}' value is empty but should have a value", "dc_ref", "P/Order Reference", firstErrorOnRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dohead", mySQLReader, $"Field '{"dohead.id"}' value is empty but should have a value", "dc_ref", "P/Order Reference", firstErrorOnRecord);
                                                    // Every blank-field case clears the flag in the same
                                                    // way, whether it logged a warning or an error.
                                                    firstErrorOnRecord = false;
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "datecreated":
                                            #region Table: dohead, Field: datecreated, DB_NULL
                                            // The same BlankField rule gates all six blank checks:
                                            // id, datecreated, datemodified, state, dc_ref and
                                            // dc_account.
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankField))
                                            {
                                                // VariantBlankDate is the value treated as an empty
                                                // date, so a stored date equal to it counts as blank
                                                // just as NULL does.
                                                if (mySQLReader.IsDBNull(item.Key) || mySQLReader.GetDateTime(item.Key) == VariantBlankDate)
                                                {
                                                    if (isNonSOPorPO)
                                                        HealthCheckerFeedback.LogTableWarning("dohead", mySQLReader, $"Field '{"dohead.datecreated"}' value is empty but should have a value", "dc_ref", "P/Order Reference", firstErrorOnRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dohead", mySQLReader, $"Field '{"dohead.datecreated"}' value is empty but should have a value", "dc_ref", "P/Order Reference", firstErrorOnRecord);
                                                    firstErrorOnRecord = false;
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "datemodified":
                                            #region Table: dohead, Field: datemodified, DB_NULL
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankField))
                                            {
                                                // This is an exact equality test, so a stored value
                                                // that matches VariantBlankDate except for its time
                                                // part is not treated as blank.
                                                if (mySQLReader.IsDBNull(item.Key) || mySQLReader.GetDateTime(item.Key) == VariantBlankDate)
                                                {
                                                    if (isNonSOPorPO)
                                                        HealthCheckerFeedback.LogTableWarning("dohead", mySQLReader, $"Field '{"dohead.datemodified"}' value is empty but should have a value", "dc_ref", "P/Order Reference", firstErrorOnRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dohead", mySQLReader, $"Field '{"dohead.datemodified"}' value is empty but should have a value", "dc_ref", "P/Order Reference", firstErrorOnRecord);
                                                    firstErrorOnRecord = false;
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "state":
                                            #region Table: dohead, Field: state, DB_NULL
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankField))
                                            {
                                                // A state of zero is treated as blank in the same
                                                // way as NULL.
                                                if (mySQLReader.IsDBNull(item.Key) || mySQLReader.GetInt16Safe(item.Key) == 0)
                                                {
                                                    // A NULL or zero state can never equal "2", so this
                                                    // finding is always logged as an error and never as
                                                    // a warning.
                                                    if (isNonSOPorPO)
                                                        HealthCheckerFeedback.LogTableWarning("dohead", mySQLReader, $"Field '{"dohead.state"}' value is empty but should have a value", "dc_ref", "P/Order Reference", firstErrorOnRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dohead", mySQLReader, $"Field '{"dohead.state"}' value is empty but should have a value", "dc_ref", "P/Order Reference", firstErrorOnRecord);
                                                    firstErrorOnRecord = false;
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "dc_ref":
                                            #region Table: dohead, Field: dc_ref, DB_NULL
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankField))
                                            {
                                                // NULL is tested first, so GetStringSafe is reached
                                                // only for a non-null value, and its result is then
                                                // compared with "".
                                                if (mySQLReader.IsDBNull(item.Key) || mySQLReader.GetStringSafe(item.Key) == "")
                                                {
                                                    if (isNonSOPorPO)
                                                        HealthCheckerFeedback.LogTableWarning("dohead", mySQLReader, $"Field '{"dohead.dc_ref"}' value is empty but should have a value", "dc_ref", "P/Order Reference", firstErrorOnRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dohead", mySQLReader, $"Field '{"dohead.dc_ref"}' value is empty but should have a value", "dc_ref", "P/Order Reference", firstErrorOnRecord);
                                                    firstErrorOnRecord = false;
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "dc_account":
                                            #region Table: dohead, Field: dc_account, DB_NULL
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankField))
                                            {
                                                if (mySQLReader.IsDBNull(item.Key) || mySQLReader.GetStringSafe(item.Key) == "")
                                                {
                                                    if (isNonSOPorPO)
                                                        HealthCheckerFeedback.LogTableWarning("dohead", mySQLReader, $"Field '{"dohead.dc_account"}' value is empty but should have a value", "dc_ref", "P/Order Reference", firstErrorOnRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dohead", mySQLReader, $"Field '{"dohead.dc_account"}' value is empty but should have a value", "dc_ref", "P/Order Reference", firstErrorOnRecord);
                                                    firstErrorOnRecord = false;
                                                }
                                            }
                                            #endregion
                                            break;
                                        // dc_odisc, dc_exrate, dc_dplace, dc_totval and dc_apstat
                                        // all follow one pattern: skip NULL, skip zero, then
                                        // compare with a fixed bound under the MinimumValue and
                                        // MaximumValue rules.
                                        case "dc_odisc":
                                            #region Table: dohead, Field: dc_odisc, Minimum Value
                                            // The minimum and maximum checks are separate rule
                                            // blocks, so either bound can be checked on its own.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                // NULL is skipped here, and no blank check covers
                                                // this column, so a NULL dc_odisc produces no
                                                // finding at all.
                                                if (!mySQLReader.IsDBNull(item.Key))
                                                {
                                                    // userValue is used only for the zero test and in
                                                    // the message; the bound itself is compared by
                                                    // FieldValueIsLess on the same ordinal.
                                                    decimal userValue = mySQLReader.GetDecimalSafe(item.Key);
                                                    // The limit carries two decimal places, but the
                                                    // message prints '-9999', so a change to the limit
                                                    // has to be made in the message text too.
                                                    decimal minimumValue = -9999.00m;
                                                    // A zero value is never range-checked, so a zero
                                                    // that stands in for "not set" raises no report. The
                                                    // limits for dc_odisc are -9999.00 to 99999.00, and
                                                    // breaches are only warnings.
                                                    if (userValue != 0 && mySQLReader.FieldValueIsLess<decimal>(item.Key, minimumValue))
                                                    {
                                                        // Breaches on dc_odisc and dc_exrate are logged as
                                                        // warnings; the other range-checked columns log
                                                        // errors.
                                                        HealthCheckerFeedback.LogTableWarning("dohead", mySQLReader, $"Field '{"dohead.dc_odisc"}' value '{userValue}' is less than the expected minimum value '-9999' for this field", "dc_ref", "P/Order Reference", firstErrorOnRecord);
                                                        firstErrorOnRecord = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            #region Table: dohead, Field: dc_odisc, Maximum Value
                                            // Example: a stored 100000.00 passes the zero test and
                                            // is greater than 99999.00, so one warning is logged,
                                            // while 99999.00 itself passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!mySQLReader.IsDBNull(item.Key))
                                                {
                                                    // The maximum block reads the value again,
                                                    // independently of the read in the minimum block
                                                    // above.
                                                    decimal userValue = mySQLReader.GetDecimalSafe(item.Key);
                                                    decimal maximumValue = 99999.00m;
                                                    if (userValue != 0 && mySQLReader.FieldValueIsGreater<decimal>(item.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dohead", mySQLReader, $"Field '{"dohead.dc_odisc"}' value '{userValue}' is greater than the expected maximum value '99999' for this field", "dc_ref", "P/Order Reference", firstErrorOnRecord);
                                                        firstErrorOnRecord = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "dc_exrate":
                                            #region Table: dohead, Field: dc_exrate, Minimum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                // Thanks to this test, GetDecimalSafe is only ever
                                                // reached for a non-null value.
                                                if (!mySQLReader.IsDBNull(item.Key))
                                                {
                                                    decimal userValue = mySQLReader.GetDecimalSafe(item.Key);
                                                    // Example: 1.25 lies inside -9999999999 to
                                                    // 99999999999 and logs nothing, while -10000000000
                                                    // is below the minimum and logs one warning.
                                                    decimal minimumValue = -9999999999m;
                                                    // The limits for dc_exrate are -9999999999 to
                                                    // 99999999999, and breaches are only warnings.
                                                    if (userValue != 0 && mySQLReader.FieldValueIsLess<decimal>(item.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dohead", mySQLReader, $"Field '{"dohead.dc_exrate"}' value '{userValue}' is less than the expected minimum value '-9999999999' for this field", "dc_ref", "P/Order Reference", firstErrorOnRecord);
                                                        firstErrorOnRecord = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            #region Table: dohead, Field: dc_exrate, Maximum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!mySQLReader.IsDBNull(item.Key))
                                                {
                                                    decimal userValue = mySQLReader.GetDecimalSafe(item.Key);
                                                    decimal maximumValue = 99999999999m;
                                                    // Only an exact 0 is exempt; a small value such as
                                                    // 0.0001 is still compared against both bounds.
                                                    if (userValue != 0 && mySQLReader.FieldValueIsGreater<decimal>(item.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dohead", mySQLReader, $"Field '{"dohead.dc_exrate"}' value '{userValue}' is greater than the expected maximum value '99999999999' for this field", "dc_ref", "P/Order Reference", firstErrorOnRecord);
                                                        firstErrorOnRecord = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "dc_dplace":
                                            #region Table: dohead, Field: dc_dplace, Minimum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!mySQLReader.IsDBNull(item.Key))
                                                {
                                                    decimal userValue = mySQLReader.GetDecimalSafe(item.Key);
                                                    // Because zero is exempt, a value has to be below
                                                    // zero to fail: -1 logs an error, and 0 never
                                                    // reaches the comparison.
                                                    decimal minimumValue = 0m;
                                                    // The limits for dc_dplace are 0 to 9, and breaches
                                                    // are errors rather than warnings.
                                                    if (userValue != 0 && mySQLReader.FieldValueIsLess<decimal>(item.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dohead", mySQLReader, $"Field '{"dohead.dc_dplace"}' value '{userValue}' is less than the allowed minimum value '0' that should be stored in the database field", "dc_ref", "P/Order Reference", firstErrorOnRecord);
                                                        firstErrorOnRecord = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            #region Table: dohead, Field: dc_dplace, Maximum Value
                                            // No value can be both below 0 and above 9, so at most
                                            // one range finding for dc_dplace is logged per row.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!mySQLReader.IsDBNull(item.Key))
                                                {
                                                    decimal userValue = mySQLReader.GetDecimalSafe(item.Key);
                                                    // Example: 10 fails and logs an error, while 9
                                                    // passes, so the accepted range is 0 to 9 inclusive.
                                                    decimal maximumValue = 9m;
                                                    if (userValue != 0 && mySQLReader.FieldValueIsGreater<decimal>(item.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dohead", mySQLReader, $"Field '{"dohead.dc_dplace"}' value '{userValue}' is greater than the allowed maximum value '9' that should be stored in the database field", "dc_ref", "P/Order Reference", firstErrorOnRecord);
                                                        firstErrorOnRecord = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "dc_totval":
                                            #region Table: dohead, Field: dc_totval, Minimum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!mySQLReader.IsDBNull(item.Key))
                                                {
                                                    decimal userValue = mySQLReader.GetDecimalSafe(item.Key);
                                                    // The lower bound has eleven nines and the upper
                                                    // bound twelve, so the range is not symmetric:
                                                    // -100000000000 fails, but 100000000000 passes.
                                                    decimal minimumValue = -99999999999m;
                                                    // The limits for dc_totval are -99999999999 to
                                                    // 999999999999, and breaches are errors.
                                                    if (userValue != 0 && mySQLReader.FieldValueIsLess<decimal>(item.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dohead", mySQLReader, $"Field '{"dohead.dc_totval"}' value '{userValue}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "dc_ref", "P/Order Reference", firstErrorOnRecord);
                                                        firstErrorOnRecord = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            #region Table: dohead, Field: dc_totval, Maximum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!mySQLReader.IsDBNull(item.Key))
                                                {
                                                    decimal userValue = mySQLReader.GetDecimalSafe(item.Key);
                                                    decimal maximumValue = 999999999999m;
                                                    if (userValue != 0 && mySQLReader.FieldValueIsGreater<decimal>(item.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dohead", mySQLReader, $"Field '{"dohead.dc_totval"}' value '{userValue}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "dc_ref", "P/Order Reference", firstErrorOnRecord);
                                                        firstErrorOnRecord = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "dc_prnstat":
                                            #region Table: dohead, Field: dc_prnstat, Known Codes
                                            // The CheckBadCodes rule gates only this one column in
                                            // the method.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckBadCodes))
                                            {
                                                // NULL is skipped, so a missing print status is
                                                // never reported, even though an empty string is
                                                // accepted as a code.
                                                if (!mySQLReader.IsDBNull(item.Key))
                                                {
                                                    string code = mySQLReader.GetStringSafe(item.Key);
                                                    // The recognised codes are empty, E, F, P, R and S.
                                                    // The comparison is exact, so a lowercase or padded
                                                    // code is reported.
                                                    if (code != "" && code != "E" && code != "F" && code != "P" && code != "R" && code != "S")
                                                    {
                                                        // The list of codes in the message text has to be
                                                        // kept in step with the comparisons above it.
                                                        HealthCheckerFeedback.LogTableWarning("dohead", mySQLReader, $"Unrecognized code '{code.ToKeyDisplayText()}' in field '{"dohead." + item.Value}'. Recognized codes are '[Empty], E, F, P, R, S'", "dc_ref", "P/Order Reference", firstErrorOnRecord );
                                                        firstErrorOnRecord = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "dc_apstat":
                                            #region Table: dohead, Field: dc_apstat, Minimum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!mySQLReader.IsDBNull(item.Key))
                                                {
                                                    decimal userValue = mySQLReader.GetDecimalSafe(item.Key);
                                                    // Same limits and severity as dc_dplace: -1 or 10
                                                    // logs an error, and 0 to 9 pass.
                                                    decimal minimumValue = 0m;
                                                    // The limits for dc_apstat are 0 to 9, and breaches
                                                    // are errors.
                                                    if (userValue != 0 && mySQLReader.FieldValueIsLess<decimal>(item.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dohead", mySQLReader, $"Field '{"dohead.dc_apstat"}' value '{userValue}' is less than the allowed minimum value '0' that should be stored in the database field", "dc_ref", "P/Order Reference", firstErrorOnRecord);
                                                        firstErrorOnRecord = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            #region Table: dohead, Field: dc_apstat, Maximum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!mySQLReader.IsDBNull(item.Key))
                                                {
                                                    decimal userValue = mySQLReader.GetDecimalSafe(item.Key);
                                                    decimal maximumValue = 9m;
                                                    if (userValue != 0 && mySQLReader.FieldValueIsGreater<decimal>(item.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dohead", mySQLReader, $"Field '{"dohead.dc_apstat"}' value '{userValue}' is greater than the allowed maximum value '9' that should be stored in the database field", "dc_ref", "P/Order Reference", firstErrorOnRecord);
                                                        firstErrorOnRecord = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                    }
                                }
                            }
                            #endregion

                        }
                        // The reader is closed before the duplicate queries open their own readers
                        // on the database.
                        mySQLReader.Close();
                        mySQLReader = null;
                    }
                    
                    // The end time is logged even when the reader was null, so the timing entry
                    // that was started above is always closed.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dohead,Summary,Invalid values");
                }

                // The duplicate checks run as separate grouped queries and are independent of the
                // row scan above.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    // This is logged before the cancellation checks, so a cancelled run still
                    // writes a start and an end time for this step with nothing in between.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dohead,Summary,Duplicates");

                    // A cancellation during the scan also skips the duplicate queries.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("dc_ref"))
                    {
                        // GROUP BY puts all NULL dc_ref values in one group, so several NULL
                        // references show up as a single duplicate row.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each returned row is one dc_ref value that appears more than once, so a
                        // reference used three times is reported once, not three times.
                        SqlDataReader mySQLReader = Database.GetDataReader("SELECT [dc_ref], count(*) FROM [dohead] GROUP BY [dc_ref] HAVING count(*) > 1", "dohead");
                        // A null reader skips the dc_ref report only; the id query below still
                        // runs.
                        if (mySQLReader != null)
                        {
                            // rowCount only drives the first-row flag; unlike the scan, no
                            // progress message is logged here.
                            int rowCount = 0;
                            // Cancellation is not checked inside this loop, so once the grouped
                            // query returns, every duplicate row it holds is logged.
                            while (mySQLReader.Read())
                            {
                                // Only the first duplicate row is flagged as the start of a new
                                // record group, because rowCount == 0 holds only for the first
                                // row. After 100000 rows the counter restarts and the next row is
                                // flagged again.
                                HealthCheckerFeedback.LogTableError("dohead", mySQLReader, $"Duplicate values '{mySQLReader.GetExpression("dc_ref")}' found in 'dc_ref'. This should be unique.", "dc_ref", "P/Order Reference", rowCount == 0);
                                rowCount++;
                                if (rowCount == 100000)
                                    rowCount = 0;
                            }
                            // Closed before the id query below opens its own reader.
                            mySQLReader.Close();
                            mySQLReader = null;
                        }
                    }

                    // Duplicate ids are only meaningful after migration. Before migration, ids can
                    // be blank or default, so they would all collide.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled &&
                        !IsPreMigrationHealthCheck &&                       // Don't check because BLANK and DEFAULT of unique ID assigned when ever Opera opens it table
                        fieldNames.Contains("id"))
                    {
                        // The same phase message is logged again for the id check, so it can
                        // appear twice in a row.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each row returned is one id value that is shared by more than one row.
                        SqlDataReader mySQLReader = Database.GetDataReader("SELECT [id], count(*) FROM [dohead] GROUP BY [id] HAVING count(*) > 1", "dohead");
                        if (mySQLReader != null)
                        {
                            int rowCount = 0;
                            // As with dc_ref, cancellation is not checked while these rows are
                            // read.
                            while (mySQLReader.Read())
                            {
                                // Duplicates of id are keyed by id itself, unlike the other
                                // reports, which are keyed by dc_ref.
                                HealthCheckerFeedback.LogTableError("dohead", mySQLReader, $"Duplicate values '{mySQLReader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", rowCount == 0);
                                rowCount++;
                                if (rowCount == 100000)
                                    rowCount = 0;
                            }
                            mySQLReader.Close();
                            mySQLReader = null;
                        }
                    }

                    // Logged whether or not either query ran, matching the start time logged at
                    // the top of this block.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dohead,Summary,Duplicates");
                }
            }
            // This runs whether or not the table exists, pairing with LogPhaseStart at the top.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion

    }
}
