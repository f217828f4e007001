/*
 * Checks the wtran table of a SQL Server company database and reports what it finds through
 * HealthCheckerFeedback. If the table exists, the method first builds three field lists from the
 * table's column names. It then streams every row once to look for unreadable decimals,
 * out-of-range dates, empty required values, out-of-bound amounts and unknown codes. After that it
 * runs a set-based query for duplicate ids and three LEFT JOIN queries for child rows whose keys
 * have no parent in wctrl, wname or wpayd. Each check runs only if DoCheckRule enables it and the
 * columns it needs exist, so a missing column skips a check rather than failing. ProcessCancelled
 * is tested between rows and before each query so the scan can stop early.
 */
using System;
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
        #region Opera tables health checks

        /// <summary>
        /// Runs every wtran check in a fixed order: field-list building, the row-by-row scan,
        /// duplicates, then the foreign keys. It shares DoCheckRule, IsPreMigrationHealthCheck,
        /// VariantBlankDate and Database with the rest of the partial class, and reports only
        /// through HealthCheckerFeedback. It returns nothing and keeps no state once it ends.
        /// </summary>
        private void ValidateTable_wtran()
        {
            // Opens the reporting phase for this table. It is paired with LogPhaseEnd at the end
            // of the method, which runs even when the table is absent, so every call produces a
            // matched start and end.
            HealthCheckerFeedback.LogPhaseStart("Table wtran", "wtran", "Transactions");

            // When the table is missing, no rule is evaluated and no reader is opened; only the
            // phase start and end are logged.
            if (Database.DoesTableExist("wtran"))
            {
                // The array serves two purposes: Contains() decides whether a check applies, and
                // GetArrayIndex() turns a name into an ordinal. Those ordinals are later passed to
                // reader.IsDBNull and GetDateTime on a SELECT * reader, so the order of this array
                // must match the table's column order.
                string[] availableFields = Database.GetAllFieldNames("wtran");

                // Field checks
                List<string> fieldsToCheck = new List<string>();
                // These fields are read only to make the provider throw on values it cannot
                // convert. Each entry repeats the same NonEmptyIdentity test, so with that rule
                // off the list stays empty and the first row loop does nothing. A field the table
                // lacks is never added, so a missing column never reaches the reader indexer.
                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyIdentity) &&
                    availableFields.Contains("id")) fieldsToCheck.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyIdentity) &&
                    availableFields.Contains("wr_permval")) fieldsToCheck.Add("wr_permval");
                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyIdentity) &&
                    availableFields.Contains("wr_tempval")) fieldsToCheck.Add("wr_tempval");
                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyIdentity) &&
                    availableFields.Contains("wr_units")) fieldsToCheck.Add("wr_units");
                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyIdentity) &&
                    availableFields.Contains("wr_rate")) fieldsToCheck.Add("wr_rate");
                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyIdentity) &&
                    availableFields.Contains("wr_payval")) fieldsToCheck.Add("wr_payval");
                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyIdentity) &&
                    availableFields.Contains("wr_baltd")) fieldsToCheck.Add("wr_baltd");
                if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyIdentity) &&
                    availableFields.Contains("wr_baltdtp")) fieldsToCheck.Add("wr_baltdtp");

                // Each entry pairs a column ordinal with its name, so the date loop can use fast
                // ordinal access and still put the name in the message. All three entries depend
                // on the MinDateValue rule.
                List<KeyValuePair<int, string>> dateFieldIndexesToCheck = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.MinDateValue) &&
                    availableFields.Contains("datecreated"))
                    dateFieldIndexesToCheck.Add(new KeyValuePair<int,string>(availableFields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.MinDateValue) &&
                    availableFields.Contains("datemodified"))
                    dateFieldIndexesToCheck.Add(new KeyValuePair<int, string>(availableFields.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.MinDateValue) &&
                    availableFields.Contains("wr_paydte"))
                    dateFieldIndexesToCheck.Add(new KeyValuePair<int, string>(availableFields.GetArrayIndex("wr_paydte"), "wr_paydte"));

                // Unlike the two lists above, this list depends only on whether a column exists.
                // The rules are tested per row inside the switch, so a column can be listed here
                // and still produce no check. List order decides the order of the checks, and so
                // the order of the reports, within one row.
                List<KeyValuePair<int, string>> allFieldIndexesToCheck = new List<KeyValuePair<int, string>>();
                if (availableFields.Contains("id"))
                    allFieldIndexesToCheck.Add(new KeyValuePair<int, string>(availableFields.GetArrayIndex("id"), "id"));
                if (availableFields.Contains("datecreated"))
                    allFieldIndexesToCheck.Add(new KeyValuePair<int, string>(availableFields.GetArrayIndex("datecreated"), "datecreated"));
                if (availableFields.Contains("datemodified"))
                    allFieldIndexesToCheck.Add(new KeyValuePair<int, string>(availableFields.GetArrayIndex("datemodified"), "datemodified"));
                if (availableFields.Contains("state"))
                    allFieldIndexesToCheck.Add(new KeyValuePair<int, string>(availableFields.GetArrayIndex("state"), "state"));
                if (availableFields.Contains("wr_ref"))
                    allFieldIndexesToCheck.Add(new KeyValuePair<int, string>(availableFields.GetArrayIndex("wr_ref"), "wr_ref"));
                if (availableFields.Contains("wr_trncde"))
                    allFieldIndexesToCheck.Add(new KeyValuePair<int, string>(availableFields.GetArrayIndex("wr_trncde"), "wr_trncde"));
                if (availableFields.Contains("wr_permval"))
                    allFieldIndexesToCheck.Add(new KeyValuePair<int, string>(availableFields.GetArrayIndex("wr_permval"), "wr_permval"));
                if (availableFields.Contains("wr_tempval"))
                    allFieldIndexesToCheck.Add(new KeyValuePair<int, string>(availableFields.GetArrayIndex("wr_tempval"), "wr_tempval"));
                if (availableFields.Contains("wr_units"))
                    allFieldIndexesToCheck.Add(new KeyValuePair<int, string>(availableFields.GetArrayIndex("wr_units"), "wr_units"));
                if (availableFields.Contains("wr_rate"))
                    allFieldIndexesToCheck.Add(new KeyValuePair<int, string>(availableFields.GetArrayIndex("wr_rate"), "wr_rate"));
                if (availableFields.Contains("wr_payval"))
                    allFieldIndexesToCheck.Add(new KeyValuePair<int, string>(availableFields.GetArrayIndex("wr_payval"), "wr_payval"));
                if (availableFields.Contains("wr_baltd"))
                    allFieldIndexesToCheck.Add(new KeyValuePair<int, string>(availableFields.GetArrayIndex("wr_baltd"), "wr_baltd"));
                if (availableFields.Contains("wr_baltdtp"))
                    allFieldIndexesToCheck.Add(new KeyValuePair<int, string>(availableFields.GetArrayIndex("wr_baltdtp"), "wr_baltdtp"));
                if (availableFields.Contains("wr_perprm"))
                    allFieldIndexesToCheck.Add(new KeyValuePair<int, string>(availableFields.GetArrayIndex("wr_perprm"), "wr_perprm"));
                if (availableFields.Contains("wr_pertmp"))
                    allFieldIndexesToCheck.Add(new KeyValuePair<int, string>(availableFields.GetArrayIndex("wr_pertmp"), "wr_pertmp"));
                if (availableFields.Contains("wr_payfrq"))
                    allFieldIndexesToCheck.Add(new KeyValuePair<int, string>(availableFields.GetArrayIndex("wr_payfrq"), "wr_payfrq"));

                // Check the records
                if (fieldsToCheck.Count > 0 || dateFieldIndexesToCheck.Count > 0 || allFieldIndexesToCheck.Count > 0)
                {
                    // The scan runs only if at least one of the three lists has entries. In
                    // practice the third list is filled whenever any of its sixteen columns
                    // exists, so the row scan runs unless the table has none of them.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This timing key is closed by the LogEndTime after the reader block, and both
                    // sit inside the same if, so the pair is always balanced.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wtran,Summary,Invalid values");

                    // Opera writes a field value sooner or later, doesn't matter
                    // But it writes a row when it's ready.
                    // So, at the time that the health checker runs, the row could be a work-in-progress.
                    // (No idea how many other tables are like this, not many.)
                    // Therefore, check the state of the row. If the state is "being updated" (2), then
                    // report any errors as warnings not errors, because the row could be a work in progress.
                    // The next time the row is scanned by the HC it might be finished and not display the error.
                    // So the user can see whether it's an issue or not (retry the HC because by then it will
                    // have moved on.)

                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [wtran]", "wtran");
                    // A null reader skips the row scan entirely, but the end time is still logged
                    // below.
                    if (reader != null)
                    {
                        // This counts field reads in the first inner loop, not rows. With all
                        // eight exception-probe fields listed, 100000 reads equal 12500 rows, so a
                        // batch message appears about every 12500 rows. If that list is empty the
                        // counter never moves and no batch message is logged.
                        int recordCounter = 0;
                        // Passed as the last argument of most LogTableError/LogTableWarning calls
                        // and cleared after the first report. As a result, only the first report
                        // of the scan carries true. The date checks pass a literal true and leave
                        // this flag unchanged.
                        bool initialReadForTable = true;
                        int batchCounter = 0;
                        // Holds the result of the probing read only so the read is a statement;
                        // the value itself is never used.
                        string fieldContents = string.Empty;

                        // Cancellation is tested before each Read, so a cancel takes effect
                        // between rows, never partway through one. Leaving the loop either way
                        // still reaches the Close below.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false &&
                               reader.Read())
                        {
                            // Record which fields will cause exceptions and therefore should not expect values.
                            List<string> exceptioningFields = new List<string>();

                            // Check fields that can only cause an exception
                            foreach (string fieldName in fieldsToCheck)
                            {
                                // The indexer looks the column up by name and ToString() forces
                                // the provider to build the value. A decimal that doesn't fit
                                // System.Decimal throws here instead of later in the switch.
                                try
                                {
                                    // Just read any field to provoke the DB provider into throwing exceptions
                                    fieldContents = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException iox)
                                {
                                    // Check if is a decimal field error
                                    if (iox.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wtran", reader, "Cannot read value from 'wtran." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", initialReadForTable);
                                    else
                                        HealthCheckerFeedback.LogTableError("wtran", reader, "Cannot read value from 'wtran." + fieldName + "'. Reason: " + iox.Message + ".", "id", "Id", initialReadForTable);
                                    // Only the InvalidOperationException path records the field.
                                    // The switch below then skips that field for this row, so it
                                    // doesn't read the same bad value again. The list is rebuilt
                                    // for every row, so a field that failed once is still checked
                                    // on the next row.
                                    exceptioningFields.Add(fieldName);
                                    initialReadForTable = false;
                                }
                                catch (Exception x)
                                {
                                    // Any other exception is logged with its own message, but the
                                    // field is not added to exceptioningFields. For this row the
                                    // field still goes through its switch case.
                                    HealthCheckerFeedback.LogTableError("wtran", reader, "Cannot read value from 'wtran." + fieldName + "'. Reason: " + x.Message + ".", "id", "Id", initialReadForTable);
                                    initialReadForTable = false;
                                }
                                // Counted once per probed field whether the read succeeded or
                                // threw.
                                recordCounter++;

                                // Every 100000 counted reads a numbered batch message is logged
                                // and the counter starts again. For example, the 100000th read
                                // logs batch 1 and the 200000th read logs batch 2.
                                if (recordCounter == 100000)
                                {
                                    // Counts batches across the whole scan so the messages keep
                                    // rising instead of repeating.
                                    batchCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCounter));
                                    recordCounter = 0;
                                }
                            }

                            // Check dates
                            foreach (KeyValuePair<int, string> kvp in dateFieldIndexesToCheck)
                            {
                                // IsDBNull comes first because GetDateTime throws on a SQL NULL.
                                // Only dates with a year before 1899 go further. For example,
                                // 30/12/1899 has year 1899 and passes silently, while 15/06/1850
                                // goes on to the next test.
                                if (!reader.IsDBNull(kvp.Key) &&
                                    reader.GetDateTime(kvp.Key).Year < 1899)
                                {
                                    // Reads the value again to use it for the year test and the
                                    // message; the outer condition has already shown it is not
                                    // null.
                                    DateTime date = reader.GetDateTime(kvp.Key);
                                    // 1753 is the lowest year the SQL Server datetime type
                                    // accepts, so an earlier date is reported as an error. A year
                                    // from 1753 to 1898, such as 1850, is only a warning. Both
                                    // calls pass true for the first-report flag and use the label
                                    // "Unique ID" where other checks use "Id".
                                    if (date.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("wtran", reader, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wtran", reader, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // The commonly checked fields
                            bool checkForEmptyRequiredValues = false;
                            // The state value is taken as text. A NULL state becomes an empty
                            // string through DBNull.ToString(), which is not "2", so its
                            // empty-value findings stay errors. When the column is missing, the
                            // flag stays false for every row.
                            if (availableFields.Contains("state"))
                            {
                                // If in the process of saving it.
                                checkForEmptyRequiredValues = reader["state"].ToString() == "2";
                            }

                            // Runs the per-column rules for this row. The NonEmpty cases use
                            // checkForEmptyRequiredValues to choose between warning and error,
                            // while the decimal-range and code cases always log warnings.
                            foreach (KeyValuePair<int, string> kvp in allFieldIndexesToCheck)
                            {
                                // Skips any column whose probing read threw
                                // InvalidOperationException in this row, since reading it again by
                                // ordinal would fail the same way.
                                if (exceptioningFields.Contains(kvp.Value) == false)
                                {
                                    // Table and file specific checks
                                    switch (kvp.Value)
                                    {
                                        // Non-empty checks
                                        case "id":
                                            // For id, a NULL is always reported. A zero is
                                            // reported only outside a pre-migration check, so a
                                            // row with id 0 passes during pre-migration and is
                                            // reported otherwise.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NonEmpty))
                                            {
                                                // The NULL test comes first because of short-circuit
                                                // evaluation, so GetInt32Safe is reached only for a
                                                // non-null value.
                                                if (reader.IsDBNull(kvp.Key) ||
                                                    (reader.GetInt32Safe(kvp.Key) == 0 && IsPreMigrationHealthCheck == false)) // Ignore during catch-up and importing
                                                {
                                                    // When state is "2", the same finding is logged as a
                                                    // warning rather than an error; the text and the key
                                                    // column "id" are identical either way.
                                                    if (checkForEmptyRequiredValues)
                                                        HealthCheckerFeedback.LogTableWarning("wtran", reader, "Field 'wtran.id' value is empty but should have a value", "id", "Id", initialReadForTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wtran", reader, "Field 'wtran.id' value is empty but should have a value", "id", "Id", initialReadForTable);
                                                    // Cleared whether a warning or an error was logged,
                                                    // so later reports in the scan pass false.
                                                    initialReadForTable = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            // An empty date means NULL or a value equal to
                                            // VariantBlankDate. Any other date, however old, is
                                            // left to the separate date loop above.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NonEmpty))
                                            {
                                                // Uses the ordinal from allFieldIndexesToCheck,
                                                // which came from the same GetArrayIndex call as the
                                                // date list's entry for this column.
                                                if (reader.IsDBNull(kvp.Key) ||
                                                    reader.GetDateTime(kvp.Key) == VariantBlankDate)
                                                {
                                                    if (checkForEmptyRequiredValues)
                                                        HealthCheckerFeedback.LogTableWarning("wtran", reader, "Field 'wtran.datecreated' value is empty but should have a value", "id", "Id", initialReadForTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wtran", reader, "Field 'wtran.datecreated' value is empty but should have a value", "id", "Id", initialReadForTable);
                                                    initialReadForTable = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            // Follows the same rule as datecreated: NULL or
                                            // VariantBlankDate counts as empty, and state "2"
                                            // turns the error into a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NonEmpty))
                                            {
                                                // GetDateTime is reached only after IsDBNull has
                                                // returned false, because the || operator stops at
                                                // the first true test.
                                                if (reader.IsDBNull(kvp.Key) ||
                                                    reader.GetDateTime(kvp.Key) == VariantBlankDate)
                                                {
                                                    if (checkForEmptyRequiredValues)
                                                        HealthCheckerFeedback.LogTableWarning("wtran", reader, "Field 'wtran.datemodified' value is empty but should have a value", "id", "Id", initialReadForTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wtran", reader, "Field 'wtran.datemodified' value is empty but should have a value", "id", "Id", initialReadForTable);
                                                    initialReadForTable = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            // A state that is NULL or reads as zero through
                                            // GetInt16Safe counts as empty. A NULL state always
                                            // ends as an error, because
                                            // checkForEmptyRequiredValues was computed as false
                                            // for it.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NonEmpty))
                                            {
                                                // GetInt16Safe is used here where id uses
                                                // GetInt32Safe; changing this column's SQL type may
                                                // require changing this call.
                                                if (reader.IsDBNull(kvp.Key) ||
                                                    reader.GetInt16Safe(kvp.Key) == 0)
                                                {
                                                    if (checkForEmptyRequiredValues)
                                                        HealthCheckerFeedback.LogTableWarning("wtran", reader, "Field 'wtran.state' value is empty but should have a value", "id", "Id", initialReadForTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wtran", reader, "Field 'wtran.state' value is empty but should have a value", "id", "Id", initialReadForTable);
                                                    initialReadForTable = false;
                                                }
                                            }
                                            break;

                                        case "wr_ref":
                                            // Only NULL or an exact empty string counts as empty.
                                            // Note that an empty wr_ref is also excluded from the
                                            // wname orphan query later, so it is reported here and
                                            // not there.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NonEmpty))
                                            {
                                                // String comparison with == is ordinal; the value is
                                                // compared exactly as GetStringSafe returns it.
                                                if (reader.IsDBNull(kvp.Key) ||
                                                    reader.GetStringSafe(kvp.Key) == "")
                                                {
                                                    if (checkForEmptyRequiredValues)
                                                        HealthCheckerFeedback.LogTableWarning("wtran", reader, "Field 'wtran.wr_ref' value is empty but should have a value", "id", "Id", initialReadForTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wtran", reader, "Field 'wtran.wr_ref' value is empty but should have a value", "id", "Id", initialReadForTable);
                                                    initialReadForTable = false;
                                                }
                                            }
                                            break;

                                        case "wr_trncde":
                                            // Same empty rule as wr_ref. An empty wr_trncde is
                                            // likewise kept out of the wpayd orphan query, so this
                                            // is the only place it is reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NonEmpty))
                                            {
                                                // NULL is tested first, so GetStringSafe only sees
                                                // non-null values.
                                                if (reader.IsDBNull(kvp.Key) ||
                                                    reader.GetStringSafe(kvp.Key) == "")
                                                {
                                                    if (checkForEmptyRequiredValues)
                                                        HealthCheckerFeedback.LogTableWarning("wtran", reader, "Field 'wtran.wr_trncde' value is empty but should have a value", "id", "Id", initialReadForTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wtran", reader, "Field 'wtran.wr_trncde' value is empty but should have a value", "id", "Id", initialReadForTable);
                                                    initialReadForTable = false;
                                                }
                                            }
                                            break;

                                        // Min decimal values
                                        case "wr_permval":
                                            // The lower bound is -999999999. Zero is never
                                            // reported, since actual != 0 short-circuits before
                                            // the comparison. For example, -1500000000 logs a
                                            // warning, while -500 or 0 does not.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinDecimalValue))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    // actual is used both for the zero test and in the
                                                    // message text, but the bound itself is compared
                                                    // through FieldValueIsLess on the reader.
                                                    decimal actual = reader.GetDecimalSafe(kvp.Key);
                                                    // Built with the int constructor; every decimal case
                                                    // in this switch uses this same lower bound.
                                                    decimal minimum = new decimal(-999999999);
                                                    if (actual != 0 && reader.FieldValueIsLess(kvp.Key, minimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wtran", reader, "Field 'wtran.wr_permval' value '" + actual.ToString() + "' is less than the expected minimum value '" + minimum.ToString() + "' for this field", "id", "Id", initialReadForTable);
                                                        initialReadForTable = false;
                                                    }
                                                }
                                            }

                                            // Max decimal values
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxDecimalValue))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal actual = reader.GetDecimalSafe(kvp.Key);
                                                    // The literal is larger than int.MaxValue, so it is
                                                    // a long and this uses the long constructor. The
                                                    // upper bound, ten nines, is wider than the lower
                                                    // bound's nine. For example, 12000000000 logs a
                                                    // warning.
                                                    decimal maximum = new decimal(9999999999);
                                                    // Uses the reader-level comparison, like the minimum
                                                    // check; these range findings are warnings whatever
                                                    // the row's state.
                                                    if (actual != 0 && reader.FieldValueIsGreater(kvp.Key, maximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wtran", reader, "Field 'wtran.wr_permval' value '" + actual.ToString() + "' is greater than the expected maximum value '" + maximum.ToString() + "' for this field", "id", "Id", initialReadForTable);
                                                        initialReadForTable = false;
                                                    }
                                                }
                                            }
                                            // If both range rules are enabled, the value is read
                                            // twice per row, once for each rule.
                                            break;

                                        case "wr_tempval":
                                            // wr_tempval uses the same bounds and zero exemption
                                            // as wr_permval.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinDecimalValue))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    // A separate read inside this block, not shared with
                                                    // the maximum check that follows.
                                                    decimal actual = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minimum = new decimal(-999999999);
                                                    if (actual != 0 && reader.FieldValueIsLess(kvp.Key, minimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wtran", reader, "Field 'wtran.wr_tempval' value '" + actual.ToString() + "' is less than the expected minimum value '" + minimum.ToString() + "' for this field", "id", "Id", initialReadForTable);
                                                        initialReadForTable = false;
                                                    }
                                                }
                                            }

                                            // Max decimal values
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxDecimalValue))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal actual = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maximum = new decimal(9999999999);
                                                    // Zero is exempt here as well, so a zero value never
                                                    // reaches FieldValueIsGreater.
                                                    if (actual != 0 && reader.FieldValueIsGreater(kvp.Key, maximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wtran", reader, "Field 'wtran.wr_tempval' value '" + actual.ToString() + "' is greater than the expected maximum value '" + maximum.ToString() + "' for this field", "id", "Id", initialReadForTable);
                                                        initialReadForTable = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "wr_units":
                                            // wr_units shares the -999999999 lower bound; note
                                            // that a value like -999999999.5 lies beyond it, so
                                            // whether it is reported depends on FieldValueIsLess.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinDecimalValue))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal actual = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minimum = new decimal(-999999999);
                                                    if (actual != 0 && reader.FieldValueIsLess(kvp.Key, minimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wtran", reader, "Field 'wtran.wr_units' value '" + actual.ToString() + "' is less than the expected minimum value '" + minimum.ToString() + "' for this field", "id", "Id", initialReadForTable);
                                                        initialReadForTable = false;
                                                    }
                                                }
                                            }

                                            // Max decimal values
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxDecimalValue))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal actual = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maximum = new decimal(9999999999);
                                                    if (actual != 0 && reader.FieldValueIsGreater(kvp.Key, maximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wtran", reader, "Field 'wtran.wr_units' value '" + actual.ToString() + "' is greater than the expected maximum value '" + maximum.ToString() + "' for this field", "id", "Id", initialReadForTable);
                                                        initialReadForTable = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "wr_rate":
                                            // wr_rate is range-checked the same way as the amount
                                            // columns, using the same nine-digit lower bound.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinDecimalValue))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal actual = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minimum = new decimal(-999999999);
                                                    if (actual != 0 && reader.FieldValueIsLess(kvp.Key, minimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wtran", reader, "Field 'wtran.wr_rate' value '" + actual.ToString() + "' is less than the expected minimum value '" + minimum.ToString() + "' for this field", "id", "Id", initialReadForTable);
                                                        initialReadForTable = false;
                                                    }
                                                }
                                            }

                                            // Max decimal values
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxDecimalValue))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal actual = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maximum = new decimal(9999999999);
                                                    if (actual != 0 && reader.FieldValueIsGreater(kvp.Key, maximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wtran", reader, "Field 'wtran.wr_rate' value '" + actual.ToString() + "' is greater than the expected maximum value '" + maximum.ToString() + "' for this field", "id", "Id", initialReadForTable);
                                                        initialReadForTable = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "wr_payval":
                                            // wr_payval has the same lower bound and zero
                                            // exemption as the other decimal columns.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinDecimalValue))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal actual = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minimum = new decimal(-999999999);
                                                    if (actual != 0 && reader.FieldValueIsLess(kvp.Key, minimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wtran", reader, "Field 'wtran.wr_payval' value '" + actual.ToString() + "' is less than the expected minimum value '" + minimum.ToString() + "' for this field", "id", "Id", initialReadForTable);
                                                        initialReadForTable = false;
                                                    }
                                                }
                                            }

                                            // Max decimal values
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxDecimalValue))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal actual = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maximum = new decimal(9999999999);
                                                    if (actual != 0 && reader.FieldValueIsGreater(kvp.Key, maximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wtran", reader, "Field 'wtran.wr_payval' value '" + actual.ToString() + "' is greater than the expected maximum value '" + maximum.ToString() + "' for this field", "id", "Id", initialReadForTable);
                                                        initialReadForTable = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "wr_baltd":
                                            // wr_baltd is checked against the same pair of bounds.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinDecimalValue))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal actual = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minimum = new decimal(-999999999);
                                                    if (actual != 0 && reader.FieldValueIsLess(kvp.Key, minimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wtran", reader, "Field 'wtran.wr_baltd' value '" + actual.ToString() + "' is less than the expected minimum value '" + minimum.ToString() + "' for this field", "id", "Id", initialReadForTable);
                                                        initialReadForTable = false;
                                                    }
                                                }
                                            }

                                            // Max decimal values
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxDecimalValue))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal actual = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maximum = new decimal(9999999999);
                                                    if (actual != 0 && reader.FieldValueIsGreater(kvp.Key, maximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wtran", reader, "Field 'wtran.wr_baltd' value '" + actual.ToString() + "' is greater than the expected maximum value '" + maximum.ToString() + "' for this field", "id", "Id", initialReadForTable);
                                                        initialReadForTable = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "wr_baltdtp":
                                            // wr_baltdtp is the last of the eight decimal columns
                                            // and is also listed in fieldsToCheck for the probing
                                            // read.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinDecimalValue))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal actual = reader.GetDecimalSafe(kvp.Key);
                                                    decimal minimum = new decimal(-999999999);
                                                    if (actual != 0 && reader.FieldValueIsLess(kvp.Key, minimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wtran", reader, "Field 'wtran.wr_baltdtp' value '" + actual.ToString() + "' is less than the expected minimum value '" + minimum.ToString() + "' for this field", "id", "Id", initialReadForTable);
                                                        initialReadForTable = false;
                                                    }
                                                }
                                            }

                                            // Max decimal values
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxDecimalValue))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal actual = reader.GetDecimalSafe(kvp.Key);
                                                    decimal maximum = new decimal(9999999999);
                                                    if (actual != 0 && reader.FieldValueIsGreater(kvp.Key, maximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wtran", reader, "Field 'wtran.wr_baltdtp' value '" + actual.ToString() + "' is greater than the expected maximum value '" + maximum.ToString() + "' for this field", "id", "Id", initialReadForTable);
                                                        initialReadForTable = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Specific values
                                        case "wr_perprm":
                                            // NULL is skipped, and the accepted codes are empty,
                                            // "N" and "%". The comparison is ordinal and
                                            // case-sensitive, so a value like "Y" or "n" logs a
                                            // warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.UnrecognizedCodes))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    string actual = reader.GetStringSafe(kvp.Key);
                                                    if (actual != "" && actual != "N" && actual != "%")
                                                    {
                                                        // ToKeyDisplayText formats the bad value for the
                                                        // message, and the list of accepted codes at the end
                                                        // of the message matches the test above.
                                                        HealthCheckerFeedback.LogTableWarning("wtran", reader, "Unrecognized code '" + actual.ToKeyDisplayText() + "' in field 'wtran." + kvp.Value + "'. Recognized codes are '%, [Empty], N'", "id", "Id", initialReadForTable);
                                                        initialReadForTable = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "wr_pertmp":
                                            // For wr_pertmp the accepted codes are empty, "N" and
                                            // "Z". For example, "%" is valid in wr_perprm but is
                                            // reported here.
                                            if (DoCheckRule(HealthCheckerRuleTypes.UnrecognizedCodes))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    string actual = reader.GetStringSafe(kvp.Key);
                                                    // The three comparisons are exact, so a padded value
                                                    // such as "N " would be reported unless
                                                    // GetStringSafe has already changed it.
                                                    if (actual != "" && actual != "N" && actual != "Z")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wtran", reader, "Unrecognized code '" + actual.ToKeyDisplayText() + "' in field 'wtran." + kvp.Value + "'. Recognized codes are '[Empty], N, Z'", "id", "Id", initialReadForTable);
                                                        initialReadForTable = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "wr_payfrq":
                                            // The accepted pay codes are empty, "2", "4", "M" and
                                            // "W". For example, "m" or "F" logs a warning because
                                            // the comparison is case-sensitive.
                                            if (DoCheckRule(HealthCheckerRuleTypes.UnrecognizedCodes))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    string actual = reader.GetStringSafe(kvp.Key);
                                                    if (actual != "" && actual != "2" && actual != "4" && actual != "M" && actual != "W")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wtran", reader, "Unrecognized code '" + actual.ToKeyDisplayText() + "' in field 'wtran." + kvp.Value + "'. Recognized codes are '[Empty], 2, 4, M, W'", "id", "Id", initialReadForTable);
                                                        initialReadForTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Closes the streaming reader after the loop, whether it ended at the last
                        // row or through cancellation. The duplicate and foreign-key queries below
                        // each open a reader of their own.
                        reader.Close();
                        reader = null;
                    }

                    // Closes the invalid-values timing started above; it is logged even when the
                    // reader was null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wtran,Summary,Invalid values");
                }

                {
                    // Check for duplicates
                    if (DoCheckRule(HealthCheckerRuleTypes.Duplicates) == true)
                    {
                        // The duplicates timing is opened whenever the rule is enabled, even if
                        // the conditions below skip the query, so a timed section with no messages
                        // is possible.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.wtran,Summary,Duplicates");

                        // Duplicates are skipped after a cancel, during a pre-migration check, and
                        // when the table has no id column.
                        if (HealthCheckerFeedback.Result.ProcessCancelled == false &&
                            IsPreMigrationHealthCheck == false &&
                            availableFields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // This returns one row per repeated id value, not one per duplicate
                            // row, so id 17 stored three times yields a single report. GROUP BY
                            // puts NULLs together, so several NULL ids would also form one
                            // reported group.
                            SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [wtran] GROUP BY [id] HAVING count(*) > 1", "wtran");
                            if (reader != null)
                            {
                                int recordCounter = 0;
                                // This loop doesn't test ProcessCancelled, so once started it
                                // reads the whole duplicate result.
                                while (reader.Read())
                                {
                                    // recordCounter == 0 acts as the first-report flag. Because
                                    // the counter resets at 100000, rows 1, 100001, 200001 and so
                                    // on pass true.
                                    HealthCheckerFeedback.LogTableError("wtran", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", recordCounter == 0);
                                    recordCounter++;

                                    // The reset only restarts the flag cycle; no batch message is
                                    // logged here.
                                    if (recordCounter == 100000)
                                        recordCounter = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.wtran,Summary,Duplicates");
                    }

                    // Check foreign key relationships
                    if (DoCheckRule(HealthCheckerRuleTypes.ForeignKey) == true)
                    {
                        // Parent=wctrl  Child=wtran  field=wr_group
                        if (HealthCheckerFeedback.Result.ProcessCancelled == false &&
                            availableFields.Contains("wr_group"))
                        {
                            // Each foreign-key check opens its timing only after confirming that
                            // the child column exists, unlike the duplicates timing.
                            HealthCheckerFeedback.LogStartTime("DHC.Table.wtran,wctrl,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            // Fetches the parent table's columns so that the join is attempted
                            // only when the parent key column exists.
                            string[] parentFields = Database.GetAllFieldNames("wctrl", "wtran");
                            // When wctrl lacks wu_group, the query is skipped, but the timing for
                            // this check is still closed below.
                            if (parentFields.Contains("wu_group"))
                            {
                                // Rows where the LEFT JOIN finds no parent are orphans. The <> ''
                                // test drops empty keys, and it also drops NULL keys because
                                // comparing NULL to a value is not true. Each orphan row is
                                // reported separately, so three rows with the same missing group
                                // give three reports.
                                SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [wtran] child LEFT OUTER JOIN [wctrl] parent on child.[wr_group] = parent.[wu_group] where parent.[wu_group] is null and (child.[wr_group] <> '') ", "wtran");
                                if (reader != null)
                                {
                                    int recordCounter = 0;
                                    while (reader.Read())
                                    {
                                        // child.* brings back wtran's own columns, so wr_group and
                                        // the id key column can be read by name.
                                        HealthCheckerFeedback.LogTableError("wtran", reader, "Referential integrity issue. No matching record can be found in 'wctrl' for foreign key '" + reader["wr_group"].ToKeyDisplayText() + "'", "id", "Id", recordCounter == 0);
                                        recordCounter++;

                                        // The counter restarts only to renew the first-report flag
                                        // every 100000 rows.
                                        if (recordCounter == 100000)
                                            recordCounter = 0;
                                    }
                                    reader.Close();
                                    reader = null;
                                }
                            }

                            // Closes the wctrl timing whether or not the parent column was found.
                            HealthCheckerFeedback.LogEndTime("DHC.Table.wtran,wctrl,Orphans");
                        }

                        // Parent=wname  Child=wtran  field=wr_ref
                        if (HealthCheckerFeedback.Result.ProcessCancelled == false &&
                            availableFields.Contains("wr_ref"))
                        {
                            // The wname check follows the same steps, with wr_ref as the child key
                            // and wn_ref as the parent key.
                            HealthCheckerFeedback.LogStartTime("DHC.Table.wtran,wname,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            string[] parentFields = Database.GetAllFieldNames("wname", "wtran");
                            // Without wn_ref in wname, no query is run and no orphans are reported
                            // for this link.
                            if (parentFields.Contains("wn_ref"))
                            {
                                // Empty and NULL wr_ref values are excluded, so only keys with
                                // text that match no wname row are reported.
                                SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [wtran] child LEFT OUTER JOIN [wname] parent on child.[wr_ref] = parent.[wn_ref] where parent.[wn_ref] is null and (child.[wr_ref] <> '') ", "wtran");
                                if (reader != null)
                                {
                                    int recordCounter = 0;
                                    while (reader.Read())
                                    {
                                        // The message shows the unmatched wr_ref through
                                        // ToKeyDisplayText, and the row is identified by its id
                                        // column.
                                        HealthCheckerFeedback.LogTableError("wtran", reader, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + reader["wr_ref"].ToKeyDisplayText() + "'", "id", "Id", recordCounter == 0);
                                        recordCounter++;

                                        if (recordCounter == 100000)
                                            recordCounter = 0;
                                    }
                                    reader.Close();
                                    reader = null;
                                }
                            }

                            // Closes the wname timing key opened above.
                            HealthCheckerFeedback.LogEndTime("DHC.Table.wtran,wname,Orphans");
                        }

                        // Parent=wpayd  Child=wtran  field=wr_trncde
                        if (HealthCheckerFeedback.Result.ProcessCancelled == false &&
                            availableFields.Contains("wr_trncde"))
                        {
                            // The last link joins wr_trncde to wpayd.wy_cde, again only if the
                            // child column exists.
                            HealthCheckerFeedback.LogStartTime("DHC.Table.wtran,wpayd,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            string[] parentFields = Database.GetAllFieldNames("wpayd", "wtran");
                            // The query runs only if wpayd has a wy_cde column.
                            if (parentFields.Contains("wy_cde"))
                            {
                                // Empty transaction codes are excluded here; they are reported by
                                // the NonEmpty check in the row scan instead.
                                SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [wtran] child LEFT OUTER JOIN [wpayd] parent on child.[wr_trncde] = parent.[wy_cde] where parent.[wy_cde] is null and (child.[wr_trncde] <> '') ", "wtran");
                                if (reader != null)
                                {
                                    int recordCounter = 0;
                                    while (reader.Read())
                                    {
                                        // One error per orphan row, with the unmatched code shown
                                        // in the message.
                                        HealthCheckerFeedback.LogTableError("wtran", reader, "Referential integrity issue. No matching record can be found in 'wpayd' for foreign key '" + reader["wr_trncde"].ToKeyDisplayText() + "'", "id", "Id", recordCounter == 0);
                                        recordCounter++;

                                        if (recordCounter == 100000)
                                            recordCounter = 0;
                                    }
                                    reader.Close();
                                    reader = null;
                                }
                            }

                            // Closes the wpayd timing key opened above.
                            HealthCheckerFeedback.LogEndTime("DHC.Table.wtran,wpayd,Orphans");
                        }

                        // Logged whenever the ForeignKey rule is enabled, even if cancellation or
                        // missing columns stopped all three checks.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.wtran,Orphans");
                    }
                }
            }

            // Ends the phase opened at the top of the method; it runs on every path, including
            // when the table is absent.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
