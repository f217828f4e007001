/*
 * Checks the hjhtrn table of a SQL Server company database and reports problems through
 * HealthCheckerFeedback, as one method of the partial SqlServerCompanyDatabaseHealthChecker. When
 * the table exists, it reads the column list once and uses that list, together with the enabled
 * rule types, to decide which columns to check. It then makes one full pass over SELECT * to test
 * whether decimals can be read, whether dates are too old, whether required values are empty and
 * whether numbers fall in their expected ranges. Separate queries then look for duplicate id
 * values and for rows whose keys have no parent in wdept, wparm, hjobs or wname. Each stage is
 * bracketed by LogStartTime/LogEndTime keys and the whole method by LogPhaseStart/LogPhaseEnd.
 * ProcessCancelled is polled before each main-scan row and before each later stage.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;

using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Data;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
	{
        /// <summary>
        /// Private and parameterless: everything it finds goes out through HealthCheckerFeedback
        /// rather than a return value, and it depends on the class members Database, DoCheckRule,
        /// IsPreMigrationHealthCheck and VariantBlankDate.
        /// </summary>
        private void ValidateTable_hjhtrn()
        {
            // Opens the feedback phase for this table. The matching LogPhaseEnd at the bottom is
            // outside the table-exists test, so the phase is closed whether or not the table is
            // found.
            HealthCheckerFeedback.LogPhaseStart("Table hjhtrn", "hjhtrn", "Job Details");
            // A missing table is not reported as a problem here; control skips straight to
            // LogPhaseEnd.
            if (Database.DoesTableExist("hjhtrn"))
            {
                // Get a list of all field names for use during the reader validation stage
                string[] fieldNames = Database.GetAllFieldNames("hjhtrn");

                // Decimal columns are later read by name through the reader indexer, so this list
                // holds names only. A column is added only when the InvalidValues rule is enabled
                // and the column exists, so a schema without hj_drate, for example, simply drops
                // that check.
                List<string> decimalFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("id"))
                    decimalFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("hj_hours"))
                    decimalFields.Add("hj_hours");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("hj_holent"))
                    decimalFields.Add("hj_holent");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fieldNames.Contains("hj_drate"))
                    decimalFields.Add("hj_drate");

                // Each date entry carries the column's position in fieldNames as its key. That
                // position is passed to IsDBNull and GetDateTime as a reader ordinal, so it is
                // only right while the order GetAllFieldNames returns matches the column order of
                // SELECT *.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDateValues) && fieldNames.Contains("datecreated"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDateValues) && fieldNames.Contains("datemodified"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDateValues) && fieldNames.Contains("hj_fdate"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hj_fdate"), "hj_fdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDateValues) && fieldNames.Contains("hj_tdate"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hj_tdate"), "hj_tdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDateValues) && fieldNames.Contains("hj_lstrev"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hj_lstrev"), "hj_lstrev"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDateValues) && fieldNames.Contains("hj_nextrev"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hj_nextrev"), "hj_nextrev"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDateValues) && fieldNames.Contains("sq_crdate"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDateValues) && fieldNames.Contains("sq_amdate"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate"), "sq_amdate"));

                // Unlike the two lists above, this one depends on the schema alone. The
                // EmptyRequiredValues, MinimumExpectedValue and MaximumExpectedValue rules are
                // tested per row inside the switch below. It also holds hj_hours, hj_holent and
                // hj_drate, which get range checks rather than empty checks, and it relies on the
                // same ordinal rule as the date list.
                List<KeyValuePair<int, string>> emptyFields = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id"))
                    emptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated"))
                    emptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    emptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state"))
                    emptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("hj_ref"))
                    emptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hj_ref"), "hj_ref"));
                if (fieldNames.Contains("hj_hours"))
                    emptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hj_hours"), "hj_hours"));
                if (fieldNames.Contains("hj_holent"))
                    emptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hj_holent"), "hj_holent"));
                if (fieldNames.Contains("hj_drate"))
                    emptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hj_drate"), "hj_drate"));

                // Because emptyFields depends only on which columns exist, a table with any of its
                // eight columns is scanned in full even when every rule type is disabled; the
                // switch then finds nothing to do for each row.
                if (decimalFields.Count > 0 || dateFields.Count > 0 || emptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hjhtrn,Summary,Invalid values");
                    // A null reader is treated as nothing to read: the block is skipped, but
                    // LogEndTime below still runs and keeps the timing pair balanced.
                    SqlDataReader rdr = Database.GetDataReader("SELECT * FROM [hjhtrn]", "hjhtrn");
                    if (rdr != null)
                    {
                        int rowCount = 0;
                        // Starts true and is set false after the first issue logged through it, so
                        // in this whole pass only the first decimal, empty or range report
                        // receives true. The date checks pass a literal true instead of this flag.
                        bool fieldValueMissing = true;
                        // rowCount and batchCount only drive progress messages; they never limit
                        // how many rows are read.
                        int batchCount = 0;
                        string fieldValue = string.Empty;
                        // Cancellation is tested before each Read, so a cancel takes effect
                        // between rows: the current row is finished, then the loop falls through
                        // to Close.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && rdr.Read())
                        {
                            // Recreated for every row. It holds the decimal columns whose value
                            // could not be read on this row, so the checks further down can leave
                            // those columns alone.
                            List<string> invalidFields = new List<string>();

                            // Test for valid decimal fields
                            foreach (string decimalField in decimalFields)
                            {
                                // Converting to a string makes the provider produce the decimal
                                // value. The string itself is never inspected; only whether
                                // reading it throws matters.
                                try
                                {
                                    fieldValue = rdr[decimalField].ToString();
                                }
                                catch (InvalidOperationException ioex)
                                {
                                    // A failure whose message starts with this prefix is logged
                                    // with a too-large-value explanation; any other
                                    // InvalidOperationException is logged with its own message.
                                    if (ioex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("hjhtrn", rdr, $"Cannot read value from 'hjhtrn.{decimalField}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", fieldValueMissing);
                                    else
                                        HealthCheckerFeedback.LogTableError("hjhtrn", rdr, $"Cannot read value from 'hjhtrn.{decimalField}'. Reason: {ioex.Message}.", "id", "Unique ID", fieldValueMissing);
                                    // Only this path marks the column as unreadable for the row. A
                                    // failure caught by the general handler below is logged, but
                                    // the column remains eligible for the empty and range checks.
                                    invalidFields.Add(decimalField);
                                    fieldValueMissing = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("hjhtrn", rdr, $"Cannot read value from 'hjhtrn.{decimalField}'. Reason: {ex.Message}.", "id", "Unique ID", fieldValueMissing);
                                    fieldValueMissing = false;
                                }
                                // Advances once per decimal column read, not once per row. With
                                // all four decimal columns present, the batch message appears
                                // about every 25000 rows (100000 / 4).
                                rowCount += 1;
                                // On reaching 100000 the counter resets and the batch number
                                // grows, so the progress messages read batch 1, batch 2 and so on.
                                if (rowCount == 100000)
                                {
                                    batchCount += 1;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchCount}");
                                    rowCount = 0;
                                }
                            }

                            // Test for valid date values
                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                // NULL dates are not date errors here. Whether a NULL is
                                // acceptable is decided later by the empty checks, and only for
                                // datecreated and datemodified.
                                if (!rdr.IsDBNull(dateField.Key))
                                {
                                    // Dates from 1899 onward pass silently. Below that, 1753 (the
                                    // lower bound of SQL Server's datetime type) separates errors
                                    // from warnings. For example, 31/12/1752 is logged as an
                                    // error, 01/06/1800 as a suspect-date warning, and 01/01/1899
                                    // is not logged at all.
                                    if (rdr.GetDateTime(dateField.Key).Year < 1899)
                                    {
                                        // The value is read a second time only to format the
                                        // message; the dd/MM/yyyy pattern puts the day first.
                                        DateTime dtFieldValue = rdr.GetDateTime(dateField.Key);
                                        if (dtFieldValue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("hjhtrn", rdr, $"Invalid date '{dtFieldValue.ToString("dd/MM/yyyy")}' in field '{dateField.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("hjhtrn", rdr, $"Suspect date '{dtFieldValue.ToString("dd/MM/yyyy")}' in field '{dateField.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // When state reads as "2", every empty-required report for this row is
                            // downgraded from error to warning. A table without a state column
                            // never takes this path. The comparison is on the string form, so the
                            // numeric type of the column does not matter.
                            bool hjhtrnIsImported = fieldNames.Contains("state") && rdr["state"].ToString() == "2";

                            // Test for empty table values
                            foreach (KeyValuePair<int, string> emptyField in emptyFields)
                            {
                                // Skips columns whose decimal value already failed to read on this
                                // row, so GetInt32Safe or GetDecimalSafe does not read that value
                                // again.
                                if (!invalidFields.Contains(emptyField.Value))
                                {
                                    switch (emptyField.Value)
                                    {
                                        // id counts as empty when it is NULL, or when it is zero
                                        // outside a pre-migration check. In a pre-migration check
                                        // a zero id is accepted and only NULL is reported.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyRequiredValues))
                                            {
                                                if (rdr.IsDBNull(emptyField.Key) || (rdr.GetInt32Safe(emptyField.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // For each required field, the state-2 flag changes
                                                    // only the severity: the same text goes to
                                                    // LogTableWarning when it is set and to
                                                    // LogTableError otherwise.
                                                    if (hjhtrnIsImported)
                                                        HealthCheckerFeedback.LogTableWarning("hjhtrn", rdr, "Field 'hjhtrn.id' value is empty but should have a value", "id", "Unique ID", fieldValueMissing);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hjhtrn", rdr, "Field 'hjhtrn.id' value is empty but should have a value", "id", "Unique ID", fieldValueMissing);
                                                    fieldValueMissing = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyRequiredValues))
                                            {
                                                // A value equal to VariantBlankDate is treated like
                                                // NULL, so a stored blank-date placeholder still
                                                // counts as a missing creation date.
                                                if (rdr.IsDBNull(emptyField.Key) || rdr.GetDateTime(emptyField.Key) == VariantBlankDate)
                                                {
                                                    if (hjhtrnIsImported)
                                                        HealthCheckerFeedback.LogTableWarning("hjhtrn", rdr, "Field 'hjhtrn.datecreated' value is empty but should have a value", "id", "Unique ID", fieldValueMissing);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hjhtrn", rdr, "Field 'hjhtrn.datecreated' value is empty but should have a value", "id", "Unique ID", fieldValueMissing);
                                                    fieldValueMissing = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyRequiredValues))
                                            {
                                                // Same test as datecreated: NULL or the blank-date
                                                // value counts as empty.
                                                if (rdr.IsDBNull(emptyField.Key) || rdr.GetDateTime(emptyField.Key) == VariantBlankDate)
                                                {
                                                    if (hjhtrnIsImported)
                                                        HealthCheckerFeedback.LogTableWarning("hjhtrn", rdr, "Field 'hjhtrn.datemodified' value is empty but should have a value", "id", "Unique ID", fieldValueMissing);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hjhtrn", rdr, "Field 'hjhtrn.datemodified' value is empty but should have a value", "id", "Unique ID", fieldValueMissing);
                                                    fieldValueMissing = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyRequiredValues))
                                            {
                                                // A state of zero counts as empty. Because zero is
                                                // not "2", such a row is always reported as an
                                                // error, never as a warning.
                                                if (rdr.IsDBNull(emptyField.Key) || rdr.GetInt16Safe(emptyField.Key) == 0)
                                                {
                                                    if (hjhtrnIsImported)
                                                        HealthCheckerFeedback.LogTableWarning("hjhtrn", rdr, "Field 'hjhtrn.state' value is empty but should have a value", "id", "Unique ID", fieldValueMissing);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hjhtrn", rdr, "Field 'hjhtrn.state' value is empty but should have a value", "id", "Unique ID", fieldValueMissing);
                                                    fieldValueMissing = false;
                                                }
                                            }
                                            break;
                                        case "hj_ref":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyRequiredValues))
                                            {
                                                // Only the exact empty string counts as empty. The
                                                // orphan check on hj_ref further down filters out
                                                // blank keys, so an empty hj_ref is reported only
                                                // here.
                                                if (rdr.IsDBNull(emptyField.Key) || rdr.GetStringSafe(emptyField.Key) == "")
                                                {
                                                    if (hjhtrnIsImported)
                                                        HealthCheckerFeedback.LogTableWarning("hjhtrn", rdr, "Field 'hjhtrn.hj_ref' value is empty but should have a value", "id", "Unique ID", fieldValueMissing);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hjhtrn", rdr, "Field 'hjhtrn.hj_ref' value is empty but should have a value", "id", "Unique ID", fieldValueMissing);
                                                    fieldValueMissing = false;
                                                }
                                            }
                                            break;
                                        // The three numeric columns get range warnings, never
                                        // errors. A zero value is skipped before either bound is
                                        // tested, and each bound is a separate rule, so the
                                        // minimum and maximum checks can be enabled independently.
                                        case "hj_hours":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumExpectedValue))
                                            {
                                                if (!rdr.IsDBNull(emptyField.Key))
                                                {
                                                    // decValue is used only for the zero test and the
                                                    // message text. The comparison against the bound is
                                                    // done by FieldValueIsLess on the column itself.
                                                    decimal decValue = rdr.GetDecimalSafe(emptyField.Key);
                                                    // For hj_hours the accepted band is -9999 to 99999:
                                                    // -10000 draws the minimum warning, 100000 draws the
                                                    // maximum warning, and 0 draws neither.
                                                    decimal decMinValue = new decimal(-9999);
                                                    if (decValue != 0.0M) 
                                                        if (rdr.FieldValueIsLess(emptyField.Key, decMinValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("hjhtrn", rdr, $"Field 'hjhtrn.hj_hours' value '{decValue}' is less than the expected minimum value '-9999' for this field", "id", "Unique ID", fieldValueMissing);
                                                            fieldValueMissing = false;
                                                        }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumExpectedValue))
                                            {
                                                if (!rdr.IsDBNull(emptyField.Key))
                                                {
                                                    decimal decValue = rdr.GetDecimalSafe(emptyField.Key);
                                                    decimal decMaxValue = new decimal(99999);
                                                    if (decValue != 0.0M)
                                                        if (rdr.FieldValueIsGreater(emptyField.Key, decMaxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("hjhtrn", rdr, $"Field 'hjhtrn.hj_hours' value '{decValue}' is greater than the expected maximum value '99999' for this field", "id", "Unique ID", fieldValueMissing);
                                                            fieldValueMissing = false;
                                                        }
                                                }
                                            }
                                            break;
                                        case "hj_holent":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumExpectedValue))
                                            {
                                                if (!rdr.IsDBNull(emptyField.Key))
                                                {
                                                    decimal decValue = rdr.GetDecimalSafe(emptyField.Key);
                                                    // hj_holent uses the same -9999 to 99999 band as
                                                    // hj_hours, with the same zero skip.
                                                    decimal decMinValue = new decimal(-9999);
                                                    if (decValue != 0.0M)
                                                        if (rdr.FieldValueIsLess(emptyField.Key, decMinValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("hjhtrn", rdr, $"Field 'hjhtrn.hj_holent' value '{decValue}' is less than the expected minimum value '-9999' for this field", "id", "Unique ID", fieldValueMissing);
                                                            fieldValueMissing = false;
                                                        }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumExpectedValue))
                                            {
                                                if (!rdr.IsDBNull(emptyField.Key))
                                                {
                                                    decimal decValue = rdr.GetDecimalSafe(emptyField.Key);
                                                    decimal decMaxValue = new decimal(99999);
                                                    if (decValue != 0.0M)
                                                        if (rdr.FieldValueIsGreater(emptyField.Key, decMaxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("hjhtrn", rdr, $"Field 'hjhtrn.hj_holent' value '{decValue}' is greater than the expected maximum value '99999' for this field", "id", "Unique ID", fieldValueMissing);
                                                            fieldValueMissing = false;
                                                        }
                                                }
                                            }
                                            break;
                                        case "hj_drate":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumExpectedValue))
                                            {
                                                if (!rdr.IsDBNull(emptyField.Key))
                                                {
                                                    decimal decValue = rdr.GetDecimalSafe(emptyField.Key);
                                                    // hj_drate has a wider band of -999999 to 9999999:
                                                    // 5000000 passes, 10000000 draws the maximum
                                                    // warning, and -1000000 draws the minimum warning.
                                                    decimal decMinValue = new decimal(-999999);
                                                    if (decValue != 0.0M)
                                                        if (rdr.FieldValueIsLess(emptyField.Key, decMinValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("hjhtrn", rdr, $"Field 'hjhtrn.hj_drate' value '{decValue}' is less than the expected minimum value '-999999' for this field", "id", "Unique ID", fieldValueMissing);
                                                            fieldValueMissing = false;
                                                        }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumExpectedValue))
                                            {
                                                if (!rdr.IsDBNull(emptyField.Key))
                                                {
                                                    decimal decValue = rdr.GetDecimalSafe(emptyField.Key);
                                                    decimal decMaxValue = new decimal(9999999);
                                                    if (decValue != 0.0M)
                                                        if (rdr.FieldValueIsGreater(emptyField.Key, decMaxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("hjhtrn", rdr, $"Field 'hjhtrn.hj_drate' value '{decValue}' is greater than the expected maximum value '9999999' for this field", "id", "Unique ID", fieldValueMissing);
                                                            fieldValueMissing = false;
                                                        }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The scan reader is closed before the duplicate and orphan stages open
                        // readers of their own.
                        rdr.Close();
                        rdr = null;
                    }
                    // Runs whether or not a reader was returned, pairing with the LogStartTime
                    // before the scan.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.hjhtrn,Summary,Invalid values");
                }
                // Duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.PrimaryKeyDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hjhtrn,Summary,Duplicates");
                    // Duplicate detection is skipped in a pre-migration check, when the table has
                    // no id column, or after a cancel. The timing pair around it is still written
                    // in all those cases.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each returned row is one id value that appears more than once, so a
                        // value stored three times is reported once. Since GROUP BY puts all NULLs
                        // into one group, several NULL ids show up as a single duplicate entry.
                        SqlDataReader rdr = Database.GetDataReader("SELECT [id], count(*) FROM [hjhtrn] GROUP BY [id] HAVING count(*) > 1", "hjhtrn");
                        if (rdr != null)
                        {
                            int rowCount = 0;
                            // Unlike the main scan, this loop does not poll for cancellation
                            // between rows.
                            while (rdr.Read())
                            {
                                // rowCount == 0 is true for the first group and again after each
                                // reset at 100000, so entries 1, 100001, 200001 and so on receive
                                // true as the final argument. The orphan loops below use the same
                                // pattern.
                                HealthCheckerFeedback.LogTableError("hjhtrn", rdr, $"Duplicate values '{rdr.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Unique ID", rowCount == 0);
                                rowCount += 1;
                                if (rowCount == 100000)
                                    rowCount = 0;
                            }
                            rdr.Close();
                            rdr = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.hjhtrn,Summary,Duplicates");
                }
                // END : Duplicates

                /* ORPHANED TABLE RECORDS */
                if (DoCheckRule(HealthCheckerRuleTypes.ReferentialIntegrity))
                {
                    // Four orphan checks follow, in this order: wdept, wparm, hjobs, wname. Each
                    // runs only when no cancel has been requested and hjhtrn has the child key
                    // column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("hj_dept"))
                    {
                        // Each relationship has its own timing key naming the parent table, so the
                        // time spent on each can be told apart.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.hjhtrn,wdept,Orphans");
                        // hjhtrn.hj_dept
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The parent table's columns are fetched so that the join is built only
                        // when the parent key column exists. If it is absent, the check is skipped
                        // without a message, though its timing pair is still logged.
                        string[] relatedTableFields = Database.GetAllFieldNames("wdept", "hjhtrn");
                        if (relatedTableFields.Contains("wa_dept"))
                        {
                            // The LEFT OUTER JOIN keeps every child row and leaves parent columns
                            // NULL where nothing matches, and the NULL filter then keeps just the
                            // unmatched rows. The <> '' test drops blank keys, and NULL keys too,
                            // because comparing NULL with '' never yields true.
                            SqlDataReader rdr = Database.GetDataReader("SELECT child.* FROM [hjhtrn] child LEFT OUTER JOIN [wdept] parent on child.[hj_dept] = parent.[wa_dept] where parent.[wa_dept] is null and (child.[hj_dept] <> '') ", "hjhtrn");
                            if (rdr != null)
                            {
                                int rowCount = 0;
                                while (rdr.Read())
                                {
                                    // Each orphaned row is logged on its own, so many rows sharing
                                    // one missing key produce one entry each. ToKeyDisplayText
                                    // formats the key value for the message.
                                    HealthCheckerFeedback.LogTableError("hjhtrn", rdr, $"Referential integrity issue. No matching record can be found in 'wdept' for foreign key '{rdr["hj_dept"].ToKeyDisplayText()}'", "id", "Unique ID", rowCount == 0);
                                    rowCount += 1;
                                    if (rowCount == 100000)
                                        rowCount = 0;
                                }
                                rdr.Close();
                                rdr = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.hjhtrn,wdept,Orphans");
                    }
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("hj_group"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.hjhtrn,wparm,Orphans");
                        // hjhtrn.hj_group
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] relatedTableFields = Database.GetAllFieldNames("wparm", "hjhtrn");
                        if (relatedTableFields.Contains("wp_group"))
                        {
                            // Same pattern as the wdept check, matching hj_group against
                            // wparm.wp_group.
                            SqlDataReader rdr = Database.GetDataReader("SELECT child.* FROM [hjhtrn] child LEFT OUTER JOIN [wparm] parent on child.[hj_group] = parent.[wp_group] where parent.[wp_group] is null and (child.[hj_group] <> '') ", "hjhtrn");
                            if (rdr != null)
                            {
                                int rowCount = 0;
                                while (rdr.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("hjhtrn", rdr, $"Referential integrity issue. No matching record can be found in 'wparm' for foreign key '{rdr["hj_group"].ToKeyDisplayText()}'", "id", "Unique ID", rowCount == 0);
                                    rowCount += 1;
                                    if (rowCount == 100000)
                                        rowCount = 0;
                                }
                                rdr.Close();
                                rdr = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.hjhtrn,wparm,Orphans");
                    }
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("hj_jcode"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.hjhtrn,hjobs,Orphans");
                        // hjhtrn.hj_jcode
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] relatedTableFields = Database.GetAllFieldNames("hjobs", "hjhtrn");
                        if (relatedTableFields.Contains("hz_code"))
                        {
                            // Matches hj_jcode against hjobs.hz_code with the same blank-key
                            // filter.
                            SqlDataReader rdr = Database.GetDataReader("SELECT child.* FROM [hjhtrn] child LEFT OUTER JOIN [hjobs] parent on child.[hj_jcode] = parent.[hz_code] where parent.[hz_code] is null and (child.[hj_jcode] <> '') ", "hjhtrn");
                            if (rdr != null)
                            {
                                int rowCount = 0;
                                while (rdr.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("hjhtrn", rdr, $"Referential integrity issue. No matching record can be found in 'hjobs' for foreign key '{rdr["hj_jcode"].ToKeyDisplayText()}'", "id", "Unique ID", rowCount == 0);
                                    rowCount += 1;
                                    if (rowCount == 100000)
                                        rowCount = 0;
                                }
                                rdr.Close();
                                rdr = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.hjhtrn,hjobs,Orphans");
                    }
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("hj_ref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.hjhtrn,wname,Orphans");
                        // hjhtrn.hj_ref
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] relatedTableFields = Database.GetAllFieldNames("wname", "hjhtrn");
                        if (relatedTableFields.Contains("wn_ref"))
                        {
                            // Matches hj_ref against wname.wn_ref. Rows with an empty hj_ref are
                            // left out here; the main scan reports them under EmptyRequiredValues
                            // instead.
                            SqlDataReader rdr = Database.GetDataReader("SELECT child.* FROM [hjhtrn] child LEFT OUTER JOIN [wname] parent on child.[hj_ref] = parent.[wn_ref] where parent.[wn_ref] is null and (child.[hj_ref] <> '') ", "hjhtrn");
                            if (rdr != null)
                            {
                                int rowCount = 0;
                                while (rdr.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("hjhtrn", rdr, $"Referential integrity issue. No matching record can be found in 'wname' for foreign key '{rdr["hj_ref"].ToKeyDisplayText()}'", "id", "Unique ID", rowCount == 0);
                                    rowCount += 1;
                                    if (rowCount == 100000)
                                        rowCount = 0;
                                }
                                rdr.Close();
                                rdr = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.hjhtrn,wname,Orphans");
                    }
                    // Closes the overall orphan timing key once all four checks have run or been
                    // skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.hjhtrn,Orphans");
                }
                /* END : ORPHANED TABLE RECORDS */

            }
            // Ends the phase opened at the top. It is reached both when the table is missing and
            // after every stage has finished.
            HealthCheckerFeedback.LogPhaseEnd();
        }
	}
}
