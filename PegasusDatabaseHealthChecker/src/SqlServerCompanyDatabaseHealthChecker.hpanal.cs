/*
 * Checks the hpanal table of a SQL Server company database for bad data and reports each problem
 * through the shared feedback logger as an error or a warning. It first builds lists of columns to
 * examine, using only columns the table actually has and rules that are switched on. It then
 * streams every row once to find unreadable values, very old dates, empty required fields,
 * unrecognised codes and out-of-range numbers. After that it runs a grouped query for duplicate id
 * values and join queries for rows whose pa_account or pa_ancode has no parent in pname or ppurch.
 * Each phase is timed with start and end calls that share a label, and the row scan stops between
 * rows once the result is marked cancelled; the later phases are skipped only if cancellation is
 * already set before they begin.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// SQL Server database health checker
    /// </summary>
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Validate table [hpanal]
        /// </summary>
        private void ValidateTable_hpanal()
        {
            // Opens the table phase; the LogPhaseEnd call at the end of the method closes it
            // whether or not the table exists, so the two calls must stay paired on every path.
            Feedback.HealthCheckerFeedback.LogPhaseStart("Table hpanal", "hpanal", "History");

            // hpanal
            if (Database.DoesTableExist("hpanal"))
            {
                // This column list drives every check below: a column absent from the table is
                // never added to any list, so later lookups by name or position only touch columns
                // that exist.
                string[] tableFieldNames = Database.GetAllFieldNames("hpanal", string.Empty);

                // Zero Length String
                List<string> zeroLengthStringFields = new List<string>();
                // The rule is tested again for each column, so this list stays empty when the
                // zero-length-string rule is off, and the read-only check in the row loop does
                // nothing.
                if (DoCheckRule(HealthCheckerRuleTypes.ZeroLengthStrings) && tableFieldNames.Contains("id"))
                    zeroLengthStringFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.ZeroLengthStrings) && tableFieldNames.Contains("pa_trvalue"))
                    zeroLengthStringFields.Add("pa_trvalue");
                if (DoCheckRule(HealthCheckerRuleTypes.ZeroLengthStrings) && tableFieldNames.Contains("pa_qty"))
                    zeroLengthStringFields.Add("pa_qty");
                if (DoCheckRule(HealthCheckerRuleTypes.ZeroLengthStrings) && tableFieldNames.Contains("pa_adjsv"))
                    zeroLengthStringFields.Add("pa_adjsv");

                // Invalid dates
                List<KeyValuePair<int, string>> badDateFields = new List<KeyValuePair<int, string>>();
                // Each date column is paired with its position from GetArrayIndex, and the row
                // loop uses that position as the reader ordinal; this relies on GetAllFieldNames
                // returning columns in the same order that SELECT * produces.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && tableFieldNames.Contains("datecreated"))
                    badDateFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && tableFieldNames.Contains("datemodified"))
                    badDateFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && tableFieldNames.Contains("pa_trdate"))
                    badDateFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("pa_trdate"), "pa_trdate"));

                // Required
                List<KeyValuePair<int, string>> requiredFields = new List<KeyValuePair<int, string>>();
                // This list is not gated by any rule, because each switch case in the row loop
                // tests its own rule. As a result the list is filled whenever these columns exist,
                // and the row scan runs even if every rule it serves is switched off.
                if (tableFieldNames.Contains("id"))
                    requiredFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("id"), "id"));
                if (tableFieldNames.Contains("datecreated"))
                    requiredFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (tableFieldNames.Contains("datemodified"))
                    requiredFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (tableFieldNames.Contains("state"))
                    requiredFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("state"), "state"));
                if (tableFieldNames.Contains("pa_trtype"))
                    requiredFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("pa_trtype"), "pa_trtype"));
                if (tableFieldNames.Contains("pa_trvalue"))
                    requiredFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("pa_trvalue"), "pa_trvalue"));
                if (tableFieldNames.Contains("pa_advance"))
                    requiredFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("pa_advance"), "pa_advance"));
                if (tableFieldNames.Contains("pa_qty"))
                    requiredFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("pa_qty"), "pa_qty"));
                if (tableFieldNames.Contains("pa_adjsv"))
                    requiredFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("pa_adjsv"), "pa_adjsv"));

                // Only check the table if one of the specified rules is set
                if (zeroLengthStringFields.Count > 0 || badDateFields.Count > 0 || requiredFields.Count > 0)
                {
                    // Read and check the data
                    Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The label passed here must match the one given to LogEndTime after the scan
                    // so that the two calls form one timed span.
                    Feedback.HealthCheckerFeedback.LogStartTime("DHC.Table.hpanal,Summary,Invalid values");
                    // SELECT * returns every column, so both the ordinals taken from
                    // tableFieldNames and the lookups by column name resolve. If the reader comes
                    // back null, the scan is skipped but the end time is still logged.
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [hpanal]", "hpanal", string.Empty);
                    if (reader != null)
                    {
                        // counter counts zero-length-field reads across rows, not records, and
                        // recordCount is the number of 100000-read batches reported. For example,
                        // with four such fields a batch message appears after every 25000 rows,
                        // and with the rule off no batch message is ever logged.
                        int counter = 0;
                        // first is passed as the final logging argument and becomes false after
                        // the first row-level error or warning that uses it. The date checks pass
                        // true directly and leave it unchanged.
                        bool first = true;
                        int recordCount = 0;
                        // The value read into test is never inspected; the read itself is the
                        // check, because converting a value the provider cannot materialise
                        // throws.
                        string test = string.Empty;

                        // Cancellation is checked before each row is read, so a cancelled run
                        // stops between rows and then falls through to close the reader.
                        while (Feedback.HealthCheckerFeedback.Result.ProcessCancelled == false && reader.Read() == true)
                        {
                            // Get list of problem fields
                            List<string> fieldsWithProblems = new List<string>();

                            // None nullable fields containing zero length string values
                            foreach (string field in zeroLengthStringFields)
                            {
                                // Reading by column name raises the provider's exception when the
                                // stored value cannot be converted, and the catch blocks below
                                // turn that exception into a table error.
                                try
                                {
                                    test = reader[field].ToString();
                                }
                                catch (InvalidOperationException invalidOperationException)
                                {
                                    // A message starting with the provider's "could not determine
                                    // the Decimal value" text is reported as a value too large for
                                    // its column. Any other InvalidOperationException is logged
                                    // with its own message.
                                    if (invalidOperationException.Message.StartsWith("The provider could not determine the " + SqlDbType.Decimal.ToString() + " value"))
                                        Feedback.HealthCheckerFeedback.LogTableError("hpanal", reader, "Cannot read value from 'hpanal." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", first);
                                    else
                                        Feedback.HealthCheckerFeedback.LogTableError("hpanal", reader, "Cannot read value from 'hpanal." + field + "'. Reason: " + invalidOperationException.Message + ".", "id", "Unique ID", first);

                                    // Only this branch marks the column as failed, so the
                                    // required-field checks below skip it for this row instead of
                                    // reading the same value again.
                                    fieldsWithProblems.Add(field);
                                    first = false;
                                }
                                catch (Exception exception)
                                {
                                    // Other exceptions are logged, but the column is not added to
                                    // fieldsWithProblems, so later checks in this row still read
                                    // it.
                                    Feedback.HealthCheckerFeedback.LogTableError("hpanal", reader, "Cannot read value from 'hpanal." + field + "'. Reason: " + exception.Message + ".", "id", "Unique ID", first);

                                    first = false;
                                }

                                counter++;
                                // At 100000 reads the batch number goes up, a progress message is
                                // logged, and the count starts again from zero.
                                if (counter == 100000)
                                {
                                    recordCount++;
                                    Feedback.HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", recordCount));
                                    counter = 0;
                                }
                            }

                            // Fields containing bad dates
                            foreach (var field in badDateFields)
                            {
                                // Only non-null dates before 1899 are examined. Years before 1753,
                                // the lower bound of SQL Server datetime, are logged as errors,
                                // while 1753 to 1898 are logged as warnings. For example, 1600
                                // gives an error, 1800 gives a warning, and 1950 gives nothing.
                                if (!reader.IsDBNull(field.Key) && reader.GetDateTime(field.Key).Year < 1899)
                                {
                                    DateTime suspectDate = reader.GetDateTime(field.Key);
                                    if (suspectDate.Year < 1753)
                                        Feedback.HealthCheckerFeedback.LogTableError("hpanal", reader, "Invalid date '" + suspectDate.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        Feedback.HealthCheckerFeedback.LogTableWarning("hpanal", reader, "Suspect date '" + suspectDate.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Determine if the transaction is part of a held batch posting
                            bool heldPosting = (tableFieldNames.Contains("state") && reader["state"].ToString() == "2");

                            // Required fields
                            foreach (var field in requiredFields)
                            {
                                // Columns that already failed to read in this row are skipped, so
                                // their value is never read a second time.
                                if (!fieldsWithProblems.Contains(field.Value))
                                {
                                    // Each case tests its own rule. In the required-value cases, a
                                    // row that is part of a held posting (state read as the text
                                    // "2") is logged as a warning, and any other row is logged as
                                    // an error.
                                    switch (field.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValues))
                                            {
                                                // An id counts as empty when it is NULL or zero, but
                                                // zero is accepted during a pre-migration check. For
                                                // example, id 0 is reported in a normal run and
                                                // ignored before migration, while a NULL id is
                                                // reported in both.
                                                if (reader.IsDBNull(field.Key) || (reader.GetInt32Safe(field.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (heldPosting)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("hpanal", reader, "Field 'hpanal.id' value is empty but should have a value", "id", "Unique ID", first);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("hpanal", reader, "Field 'hpanal.id' value is empty but should have a value", "id", "Unique ID", first);

                                                    first = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValues))
                                            {
                                                // A date equal to VariantBlankDate is treated the
                                                // same as NULL, so both count as an empty required
                                                // value.
                                                if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (heldPosting)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("hpanal", reader, "Field 'hpanal.datecreated' value is empty but should have a value", "id", "Unique ID", first);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("hpanal", reader, "Field 'hpanal.datecreated' value is empty but should have a value", "id", "Unique ID", first);

                                                    first = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValues))
                                            {
                                                if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (heldPosting)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("hpanal", reader, "Field 'hpanal.datemodified' value is empty but should have a value", "id", "Unique ID", first);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("hpanal", reader, "Field 'hpanal.datemodified' value is empty but should have a value", "id", "Unique ID", first);

                                                    first = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValues))
                                            {
                                                // A state of NULL or zero counts as empty; the
                                                // column is read through GetInt16Safe.
                                                if (reader.IsDBNull(field.Key) || reader.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (heldPosting)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("hpanal", reader, "Field 'hpanal.state' value is empty but should have a value", "id", "Unique ID", first);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("hpanal", reader, "Field 'hpanal.state' value is empty but should have a value", "id", "Unique ID", first);

                                                    first = false;
                                                }
                                            }
                                            break;
                                        case "pa_trtype":
                                            // pa_trtype is checked under the unrecognised-codes
                                            // rule, not the required-values rule. NULL passes, and
                                            // only the exact strings "I" and "C" are accepted, so
                                            // an empty string or lowercase "i" is reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.UnrecognisedCodes))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var item = reader.GetStringSafe(field.Key);

                                                    if (item != "I" && item != "C")
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("hpanal", reader, "Unrecognized code '" + item.ToKeyDisplayText() + "' in field 'hpanal." + field.Value + "'. Recognized codes are 'C, I'", "id", "Unique ID", first);
                                                        first = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pa_trvalue":
                                            // Zero always passes these range checks. The bound
                                            // comparison is done by FieldValueIsLess on the reader
                                            // rather than on item. For example, -100000000000 is
                                            // below -99999999999 and is logged as a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.OutOfRangeValuesLessThan))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var item = reader.GetDecimalSafe(field.Key);
                                                    decimal comparer = new decimal(-99999999999);

                                                    if (item != 0 && reader.FieldValueIsLess(field.Key, comparer))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("hpanal", reader, string.Format("Field 'hpanal.pa_trvalue' value '{0}' is less than the expected minimum value '-99999999999' for this field", item), "id", "Unique ID", first);
                                                        first = false;
                                                    }
                                                }
                                            }
                                            // Upper bound for pa_trvalue is 999999999999; a value
                                            // such as 1000000000000 is logged as a warning, and
                                            // zero is still skipped.
                                            if (DoCheckRule(HealthCheckerRuleTypes.OutOfRangeValuesGreaterThan))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var item = reader.GetDecimalSafe(field.Key);
                                                    decimal comparer = new decimal(999999999999);

                                                    if (item != 0 && reader.FieldValueIsGreater(field.Key, comparer))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("hpanal", reader, string.Format("Field 'hpanal.pa_trvalue' value '{0}' is greater than the expected maximum value '999999999999' for this field", item), "id", "Unique ID", first);
                                                        first = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pa_advance":
                                            // NULL, the empty string, "N" and "Y" are accepted;
                                            // any other text is logged as a warning showing its
                                            // display form.
                                            if (DoCheckRule(HealthCheckerRuleTypes.UnrecognisedCodes))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var item = reader.GetStringSafe(field.Key);

                                                    if (item != string.Empty && item != "N" && item != "Y")
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("hpanal", reader, "Unrecognized code '" + item.ToKeyDisplayText() + "' in field 'hpanal." + field.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Unique ID", first);
                                                        first = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pa_qty":
                                            // pa_qty accepts values from -99999999 to 999999999,
                                            // and zero is always accepted; values outside that
                                            // range are logged as warnings.
                                            if (DoCheckRule(HealthCheckerRuleTypes.OutOfRangeValuesLessThan))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var item = reader.GetDecimalSafe(field.Key);
                                                    decimal comparer = new decimal(-99999999);

                                                    if (item != 0 && reader.FieldValueIsLess(field.Key, comparer))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("hpanal", reader, string.Format("Field 'hpanal.pa_qty' value '{0}' is less than the expected minimum value '-99999999' for this field", item), "id", "Unique ID", first);
                                                        first = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.OutOfRangeValuesGreaterThan))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var item = reader.GetDecimalSafe(field.Key);
                                                    decimal comparer = new decimal(999999999);

                                                    if (item != 0 && reader.FieldValueIsGreater(field.Key, comparer))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("hpanal", reader, string.Format("Field 'hpanal.pa_qty' value '{0}' is greater than the expected maximum value '999999999' for this field", item), "id", "Unique ID", first);
                                                        first = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pa_adjsv":
                                            // pa_adjsv is read as a decimal and tested three ways.
                                            // First it is checked against the codes 0, 1 and 2
                                            // (warning), then against the range 0 to 9 (errors).
                                            // For example, 5 gives only the code warning; 12 gives
                                            // the warning and a greater-than error; -1 gives the
                                            // warning and a less-than error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.UnrecognisedCodes))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var item = reader.GetDecimalSafe(field.Key);

                                                    if (item != 0 && item != 1 && item != 2)
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("hpanal", reader, "Unrecognized code '" + item.ToKeyDisplayText() + "' in field 'hpanal." + field.Value + "'. Recognized codes are '0, 1, 2'", "id", "Unique ID", first);
                                                        first = false;
                                                    }
                                                }
                                            }
                                            // Because zero is skipped, the less-than-zero test
                                            // reports only negative values such as -1, and it logs
                                            // them as errors rather than warnings.
                                            if (DoCheckRule(HealthCheckerRuleTypes.OutOfRangeValuesLessThan))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var item = reader.GetDecimalSafe(field.Key);
                                                    decimal comparer = new decimal(0);

                                                    if (item != 0 && reader.FieldValueIsLess(field.Key, comparer))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("hpanal", reader, string.Format("Field 'hpanal.pa_adjsv' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", item), "id", "Unique ID", first);
                                                        first = false;
                                                    }
                                                }
                                            }
                                            // The upper bound here is 9, so values from 3 to 9
                                            // pass this test and are reported only by the code
                                            // check above.
                                            if (DoCheckRule(HealthCheckerRuleTypes.OutOfRangeValuesGreaterThan))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var item = reader.GetDecimalSafe(field.Key);
                                                    decimal comparer = new decimal(9);

                                                    if (item != 0 && reader.FieldValueIsGreater(field.Key, comparer))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("hpanal", reader, string.Format("Field 'hpanal.pa_adjsv' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", item), "id", "Unique ID", first);
                                                        first = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed after the loop ends, either because the rows ran
                        // out or because the run was cancelled.
                        reader.Close();
                        reader = null;
                    }

                    Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table.hpanal,Summary,Invalid values");
                }

                // Duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.UniqueFields))
                {
                    Feedback.HealthCheckerFeedback.LogStartTime("DHC.Table.hpanal,Summary,Duplicates");
                    // The query is skipped when the run is already cancelled, during a
                    // pre-migration check, or when the table has no id column.
                    if (Feedback.HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false && tableFieldNames.Contains("id"))
                    {
                        Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The grouped query returns one row for each id value that appears more
                        // than once; under SQL GROUP BY, NULL ids also fall into a single group.
                        SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [hpanal] GROUP BY [id] HAVING count(*) > 1", "hpanal", string.Empty);
                        if (reader != null)
                        {
                            int counter = 0;
                            while (reader.Read())
                            {
                                // counter == 0 is true for the first duplicate and again every
                                // 100000 rows, because counter resets there. For example, rows 1,
                                // 100001 and 200001 pass true.
                                Feedback.HealthCheckerFeedback.LogTableError("hpanal", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", counter == 0);
                                counter++;
                                if (counter == 100000) counter = 0;
                            }

                            reader.Close();
                            reader = null;
                        }
                    }
                    Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table.hpanal,Summary,Duplicates");
                }

                // Orphans
                if (DoCheckRule(HealthCheckerRuleTypes.Orphans))
                {
                    // pa_account
                    if (Feedback.HealthCheckerFeedback.Result.ProcessCancelled == false && tableFieldNames.Contains("pa_account"))
                    {
                        // Each parent check is timed under its own label naming the parent table,
                        // so this label must match the LogEndTime call for pname.
                        Feedback.HealthCheckerFeedback.LogStartTime("DHC.Table.hpanal,pname,Orphans");
                        Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Check that the parent table exists
                        string[] otherTableFields = Database.GetAllFieldNames("pname", "hpanal");
                        // The join runs only when the parent key column is listed for the parent
                        // table; otherwise this check is skipped, but it is still timed.
                        if (otherTableFields.Contains("pn_account"))
                        {
                            // Child rows whose parent key is NULL after the LEFT OUTER JOIN have
                            // no parent. Empty-string keys are excluded, and NULL child keys drop
                            // out as well, because NULL <> '' is not true in SQL.
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [hpanal] child LEFT OUTER JOIN [pname] parent on child.[pa_account] = parent.[pn_account] where parent.[pn_account] is null and (child.[pa_account] <> '') ", "hpanal", string.Empty);
                            if (reader != null)
                            {
                                int counter = 0;
                                while (reader.Read())
                                {
                                    // Every orphan row is logged as an error showing the unmatched
                                    // pa_account value, and counter resets every 100000 rows like
                                    // the duplicate loop.
                                    Feedback.HealthCheckerFeedback.LogTableError("hpanal", reader, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + reader["pa_account"].ToKeyDisplayText() + "'", "id", "Unique ID", counter == 0);
                                    counter++;
                                    if (counter == 100000) counter = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }

                        Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table.hpanal,pname,Orphans");
                    }

                    // pa_ancode
                    if (Feedback.HealthCheckerFeedback.Result.ProcessCancelled == false && tableFieldNames.Contains("pa_ancode"))
                    {
                        Feedback.HealthCheckerFeedback.LogStartTime("DHC.Table.hpanal,ppurch,Orphans");
                        Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Check that the parent table exists
                        string[] otherTableFields = Database.GetAllFieldNames("ppurch", "hpanal");
                        // The ppurch check uses pp_acode as the key column and runs only when that
                        // column is present.
                        if (otherTableFields.Contains("pp_acode"))
                        {
                            // Same orphan pattern, matching hpanal.pa_ancode against
                            // ppurch.pp_acode, with empty-string and NULL child codes left out.
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [hpanal] child LEFT OUTER JOIN [ppurch] parent on child.[pa_ancode] = parent.[pp_acode] where parent.[pp_acode] is null and (child.[pa_ancode] <> '') ", "hpanal", string.Empty);
                            if (reader != null)
                            {
                                int counter = 0;
                                while (reader.Read())
                                {
                                    // Each unmatched pa_ancode value is logged as an error, and
                                    // the first row passes true to the logger.
                                    Feedback.HealthCheckerFeedback.LogTableError("hpanal", reader, "Referential integrity issue. No matching record can be found in 'ppurch' for foreign key '" + reader["pa_ancode"].ToKeyDisplayText() + "'", "id", "Unique ID", counter == 0);
                                    counter++;
                                    if (counter == 100000) counter = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }

                        Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table.hpanal,ppurch,Orphans");
                    }

                    // Logged once after both parent checks, whether or not either of them ran.
                    Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table.hpanal,Orphans");
                }
            }

            // Closes the phase opened at the start of the method; it runs on every path, including
            // when the table does not exist or the run was cancelled.
            Feedback.HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
