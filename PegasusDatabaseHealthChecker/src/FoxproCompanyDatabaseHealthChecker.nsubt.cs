/*
 * Checks the nsubt table of a FoxPro company database and reports every problem it finds through
 * HealthCheckerFeedback, with each check switched on or off by DoCheckRule. When the table exists,
 * one pass reads every row with a leading recno column. That pass looks for values that cannot be
 * read, very old dates, empty required values and ns_balance values out of bounds. Grouped queries
 * then find duplicate ns_subt/ns_type pairs and duplicate ids, and a left join finds ns_type
 * values with no matching ntype row. Cancellation is checked during the row pass and before each
 * later query, and the phase start and end are logged as a pair even when the table is absent.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
    using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
    using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
    using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

    #pragma warning disable 1591

    /// <summary>
    /// Main worker class (FoxPro) that does the heavy lifting to connect to a company database and 
    /// perform the various health checks.
    /// </summary>
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the nsubt checks in a fixed order: the row scan, then duplicates, then orphans. It
        /// returns nothing and writes all results to HealthCheckerFeedback. Which checks run
        /// depends on the rule settings and on which columns the table actually has, so a column
        /// missing from the table drops every check on it without any message.
        /// </summary>
        private void ValidateTable_nsubt()
        {
            HealthCheckerFeedback.LogPhaseStart("Table nsubt", "nsubt", "Sub Types");

            // If the table is missing, nothing is checked and only the phase end below is logged.
            if (Database.DoesTableExist("nsubt"))
            {
                // This column list drives everything below. A check is added only if its column is
                // present, and the column's position here gives the reader ordinal used later.
                var allColumnNames = this.Database.GetAllFieldNames("nsubt", "");

                // Fields here are read as text only to see whether the provider can read them at
                // all. A read failure is reported, and for most failures the field is then kept
                // out of the required-value checks for that row.
                var emptyStringCheckFields = new List<string>();
                // Both id and ns_balance are read as decimals in the switch below. Listing them
                // here means a value the provider cannot convert is caught and reported before
                // that switch reads it.
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateNonBlankStringFields) && allColumnNames.Contains("id")) emptyStringCheckFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateNonBlankStringFields) && allColumnNames.Contains("ns_balance")) emptyStringCheckFields.Add("ns_balance");

                // Each entry pairs a reader ordinal with a column name. The +1 skips the recno
                // column that the scan query puts first, so a column at index 3 in allColumnNames
                // is read at ordinal 4.
                var invalidDateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateFieldsContainingDates) && allColumnNames.Contains("datecreated")) invalidDateFields.Add(new KeyValuePair<int, string>(allColumnNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateFieldsContainingDates) && allColumnNames.Contains("datemodified")) invalidDateFields.Add(new KeyValuePair<int, string>(allColumnNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                // These entries are added whenever the column exists, and whether each is checked
                // is decided per row by the rule tested inside the switch. For example, ns_balance
                // is governed by different rules from the other fields.
                var requiredFields = new List<KeyValuePair<int, string>>();
                if (allColumnNames.Contains("id")) requiredFields.Add(new KeyValuePair<int, string>(allColumnNames.GetArrayIndex("id") + 1, "id"));
                if (allColumnNames.Contains("datecreated")) requiredFields.Add(new KeyValuePair<int, string>(allColumnNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (allColumnNames.Contains("datemodified")) requiredFields.Add(new KeyValuePair<int, string>(allColumnNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (allColumnNames.Contains("state")) requiredFields.Add(new KeyValuePair<int, string>(allColumnNames.GetArrayIndex("state") + 1, "state"));
                if (allColumnNames.Contains("ns_subt")) requiredFields.Add(new KeyValuePair<int, string>(allColumnNames.GetArrayIndex("ns_subt") + 1, "ns_subt"));
                if (allColumnNames.Contains("ns_desc")) requiredFields.Add(new KeyValuePair<int, string>(allColumnNames.GetArrayIndex("ns_desc") + 1, "ns_desc"));
                if (allColumnNames.Contains("ns_type")) requiredFields.Add(new KeyValuePair<int, string>(allColumnNames.GetArrayIndex("ns_type") + 1, "ns_type"));
                if (allColumnNames.Contains("ns_balance")) requiredFields.Add(new KeyValuePair<int, string>(allColumnNames.GetArrayIndex("ns_balance") + 1, "ns_balance"));

                // The scan is skipped only when all three lists are empty, that is when none of
                // the listed columns exist or the relevant rules are off.
                if (emptyStringCheckFields.Count > 0 || invalidDateFields.Count > 0 || requiredFields.Count > 0)
                {
                    // Check for invalid values
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nsubt,Summary,Invalid values");

                    // RecNo() adds the FoxPro record number as the first column, which is why
                    // every ordinal above is offset by one. The trailing * must return columns in
                    // the same order as GetAllFieldNames for those ordinals to line up.
                    var dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM nsubt", "nsubt", "");
                    // With a null reader the scan is skipped, but the end time is still logged
                    // below.
                    if (dataReader != null)
                    {
                        var countBatch = 0;
                        // Number of completed 100,000-step batches, used only in the progress
                        // message.
                        var batchNumber = 0;
                        // True until the first issue of the scan is logged, then false for every
                        // later issue, whichever check raised it. The date checks pass true
                        // directly and never clear it.
                        var logAsError = true;
                        var currentRow = string.Empty;

                        // This is the expensive part of the health checker - check the data in every cell
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // Reset for every row. It names the fields that could not be read on
                            // this row so the required-value switch can skip them.
                            var fieldsWithInvalidValues = new List<string>();

                            foreach (var dataField in emptyStringCheckFields)
                            {
                                try
                                {
                                    // Forcing the read here is what surfaces provider errors, such
                                    // as a decimal too large for its field.
                                    currentRow = dataReader[dataField].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The provider's message is matched by its prefix to give a
                                    // clearer explanation for decimal overflow. Any other
                                    // InvalidOperationException is reported with its own message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("nsubt", dataReader, "Cannot read value from 'nsubt." + dataField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "ns_subt|ns_type", "SubType|Type", logAsError);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("nsubt", dataReader, "Cannot read value from 'nsubt." + dataField + "'. Reason: " + ex.Message + ".", "ns_subt|ns_type", "SubType|Type", logAsError);
                                    }

                                    // Only this catch records the field as unreadable. An
                                    // exception caught by the general handler below is reported,
                                    // but the field still goes through the required-value checks.
                                    fieldsWithInvalidValues.Add(dataField);
                                    logAsError = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("nsubt", dataReader, "Cannot read value from 'nsubt." + dataField + "'. Reason: " + ex.Message + ".", "ns_subt|ns_type", "SubType|Type", logAsError);
                                    logAsError = false;
                                }

                                // The counter rises once per checked field per row, not once per
                                // row. With both id and ns_balance present, the batch message
                                // appears every 50,000 rows.
                                countBatch++;
                                if (countBatch == 100000)
                                {
                                    batchNumber++;
                                    // "F0" formats the batch number with no decimal places, giving
                                    // for example "batch 3".
                                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values batch " + batchNumber.ToString("F0"));
                                    countBatch = 0;
                                }
                            }


                            foreach (var dateColumn in invalidDateFields)
                            {
                                // A null date passes. Only a year of 1898 or earlier is examined
                                // further: 1700 becomes an error, 1800 a warning, and 1899 onwards
                                // produces nothing.
                                if (!dataReader.IsDBNull(dateColumn.Key) && dataReader.GetDateTime(dateColumn.Key).Year < 1899)
                                {
                                    var invalidDate = dataReader.GetDateTime(dateColumn.Key);
                                    // 1753 is the boundary for an error. Dates from 1753 to 1898
                                    // are kept but reported as suspect.
                                    if (invalidDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("nsubt", dataReader, "Invalid date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + dateColumn.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("nsubt", dataReader, "Suspect date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + dateColumn.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A row counts as complete only when a state column exists and its
                            // text is "2". Without a state column, every missing-value issue below
                            // is logged as an error rather than a warning.
                            var isComplete = allColumnNames.Contains("state") && dataReader["state"].ToString() == "2";

                            foreach (var requiredField in requiredFields)
                            {
                                // A field already reported as unreadable is not read again for
                                // this row.
                                if (fieldsWithInvalidValues.Contains(requiredField.Value))
                                {
                                }
                                else
                                {
                                    switch (requiredField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateFieldsContainingJustWhitespaceOrNulls))
                                            {
                                                // By operator precedence this reads as null OR (zero
                                                // AND not pre-migration). A null id is always
                                                // flagged, but a zero id only outside a
                                                // pre-migration check.
                                                if (dataReader.IsDBNull(requiredField.Key) || dataReader.GetDecimalSafe(requiredField.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // A complete row (state "2") gets a warning and
                                                    // anything else an error. The same split is used for
                                                    // every empty-value check below.
                                                    if (isComplete)
                                                        HealthCheckerFeedback.LogTableWarning("nsubt", dataReader, "Field 'nsubt.id' value is empty but should have a value", "ns_subt|ns_type", "SubType|Type", logAsError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nsubt", dataReader, "Field 'nsubt.id' value is empty but should have a value", "ns_subt|ns_type", "SubType|Type", logAsError);

                                                    // Clearing the flag here means only the first issue
                                                    // of the whole scan is logged with true.
                                                    logAsError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateFieldsContainingJustWhitespaceOrNulls))
                                            {
                                                // A blank date is recognised either by null or by
                                                // equality with VariantBlankDate.
                                                if (dataReader.IsDBNull(requiredField.Key) || dataReader.GetDateTime(requiredField.Key) == VariantBlankDate)
                                                {
                                                    if (isComplete)
                                                        HealthCheckerFeedback.LogTableWarning("nsubt", dataReader, "Field 'nsubt.datecreated' value is empty but should have a value", "ns_subt|ns_type", "SubType|Type", logAsError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nsubt", dataReader, "Field 'nsubt.datecreated' value is empty but should have a value", "ns_subt|ns_type", "SubType|Type", logAsError);

                                                    logAsError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateFieldsContainingJustWhitespaceOrNulls))
                                            {
                                                if (dataReader.IsDBNull(requiredField.Key) || dataReader.GetDateTime(requiredField.Key) == VariantBlankDate)
                                                {
                                                    if (isComplete)
                                                        HealthCheckerFeedback.LogTableWarning("nsubt", dataReader, "Field 'nsubt.datemodified' value is empty but should have a value", "ns_subt|ns_type", "SubType|Type", logAsError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nsubt", dataReader, "Field 'nsubt.datemodified' value is empty but should have a value", "ns_subt|ns_type", "SubType|Type", logAsError);

                                                    logAsError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateFieldsContainingJustWhitespaceOrNulls))
                                            {
                                                // A state of 0 counts as empty, the same as null.
                                                if (dataReader.IsDBNull(requiredField.Key) || dataReader.GetInt16Safe(requiredField.Key) == 0)
                                                {
                                                    if (isComplete)
                                                        HealthCheckerFeedback.LogTableWarning("nsubt", dataReader, "Field 'nsubt.state' value is empty but should have a value", "ns_subt|ns_type", "SubType|Type", logAsError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nsubt", dataReader, "Field 'nsubt.state' value is empty but should have a value", "ns_subt|ns_type", "SubType|Type", logAsError);

                                                    logAsError = false;
                                                }
                                            }
                                            break;
                                        case "ns_subt":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateFieldsContainingJustWhitespaceOrNulls))
                                            {
                                                // Null, or an empty string returned by
                                                // GetStringSafe, counts as a missing value.
                                                if (dataReader.IsDBNull(requiredField.Key) || dataReader.GetStringSafe(requiredField.Key) == "")
                                                {
                                                    if (isComplete)
                                                        HealthCheckerFeedback.LogTableWarning("nsubt", dataReader, "Field 'nsubt.ns_subt' value is empty but should have a value", "ns_subt|ns_type", "SubType|Type", logAsError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nsubt", dataReader, "Field 'nsubt.ns_subt' value is empty but should have a value", "ns_subt|ns_type", "SubType|Type", logAsError);

                                                    logAsError = false;
                                                }
                                            }
                                            break;
                                        case "ns_desc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateFieldsContainingJustWhitespaceOrNulls))
                                            {
                                                if (dataReader.IsDBNull(requiredField.Key) || dataReader.GetStringSafe(requiredField.Key) == "")
                                                {
                                                    if (isComplete)
                                                        HealthCheckerFeedback.LogTableWarning("nsubt", dataReader, "Field 'nsubt.ns_desc' value is empty but should have a value", "ns_subt|ns_type", "SubType|Type", logAsError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nsubt", dataReader, "Field 'nsubt.ns_desc' value is empty but should have a value", "ns_subt|ns_type", "SubType|Type", logAsError);

                                                    logAsError = false;
                                                }
                                            }
                                            break;
                                        case "ns_type":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateFieldsContainingJustWhitespaceOrNulls))
                                            {
                                                if (dataReader.IsDBNull(requiredField.Key) || dataReader.GetStringSafe(requiredField.Key) == "")
                                                {
                                                    if (isComplete)
                                                        HealthCheckerFeedback.LogTableWarning("nsubt", dataReader, "Field 'nsubt.ns_type' value is empty but should have a value", "ns_subt|ns_type", "SubType|Type", logAsError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nsubt", dataReader, "Field 'nsubt.ns_type' value is empty but should have a value", "ns_subt|ns_type", "SubType|Type", logAsError);

                                                    logAsError = false;
                                                }
                                            }
                                            break;
                                        case "ns_balance":
                                            // ns_balance is tested against bounds, not for
                                            // emptiness, under its own two rules. A null balance
                                            // is never flagged, and zero is excluded before either
                                            // comparison.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateFieldValueIsLessThanSpecific))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    var recordValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    // The lower bound is minus thirteen nines. For
                                                    // example, -10,000,000,000,000 is flagged as below
                                                    // -9,999,999,999,999. The comparison itself is done
                                                    // by FieldValueIsLess on the raw field.
                                                    decimal checkValue = 9999999999999;
                                                    if (recordValue != 0 && dataReader.FieldValueIsLess(requiredField.Key, -1 * checkValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nsubt", dataReader, "Field 'nsubt.ns_balance' value '" + recordValue + "' is less than the expected minimum value '-" + checkValue + "' for this field", "ns_subt|ns_type", "SubType|Type", logAsError);
                                                        logAsError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateFieldValueIsGreaterThanSpecific))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    var recordValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    // The upper bound is fourteen nines, so the accepted
                                                    // range runs from -9,999,999,999,999 to
                                                    // 99,999,999,999,999. A value of 100,000,000,000,000
                                                    // would be flagged.
                                                    decimal checkValue = 99999999999999;
                                                    if (recordValue != 0 && dataReader.FieldValueIsGreater(requiredField.Key, checkValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nsubt", dataReader, "Field 'nsubt.ns_balance' value '" + recordValue + "' is greater than the expected maximum value '" + checkValue + "' for this field", "ns_subt|ns_type", "SubType|Type", logAsError);
                                                        logAsError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed here even when the loop ended because of a cancel.
                        dataReader.Close(); dataReader = null;
                    }
                    // Logged whether or not a reader was obtained, matching the start time above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.nsubt,Summary,Invalid values");
                }

                // Both duplicate checks are timed together under one label, even when both queries
                // are skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDuplicateUniqueKeyValues))
                {
                    // Check for duplicates
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nsubt,Summary,Duplicates");

                    // The composite check needs both columns, since ns_subt and ns_type together
                    // are what must be unique.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allColumnNames.Contains("ns_subt") && allColumnNames.Contains("ns_type"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each result row is one duplicated pair with its count. Only pairs seen
                        // more than once are returned.
                        var dataReader = Database.GetDataReader("SELECT ns_subt, ns_type, count(*) FROM nsubt GROUP BY ns_subt, ns_type HAVING count(*) > 1", "nsubt", "");
                        if (dataReader != null)
                        {
                            var countBatch = 0;
                            // Cancellation is not checked inside this loop, so once the query has
                            // run it reads every duplicated pair.
                            while (dataReader.Read())
                            {
                                // countBatch == 0 is true for the first duplicate and again after
                                // each reset at 100,000. The flag is therefore passed as true for
                                // result rows 1, 100,001, 200,001 and so on.
                                HealthCheckerFeedback.LogTableError("nsubt", dataReader, "Duplicate values '" + dataReader.GetExpression("ns_subt|ns_type") + "' found in 'ns_subt|ns_type'. This should be unique.", "ns_subt|ns_type", "SubType|Type", countBatch == 0);
                                countBatch++;
                                if (countBatch == 100000) countBatch = 0;

                            }

                            dataReader.Close(); dataReader = null;
                        }
                    }

                    // The id uniqueness check is left out in a pre-migration check, the same
                    // condition that relaxes the zero-id rule in the scan.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && allColumnNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Groups by id alone. Each returned row is an id that appears more than
                        // once, and it is reported with the same batching flag as the pair check.
                        var dataReader = Database.GetDataReader("SELECT id, count(*) FROM nsubt GROUP BY id HAVING count(*) > 1", "nsubt", "");
                        if (dataReader != null)
                        {
                            var countBatch = 0;
                            while (dataReader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("nsubt", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", countBatch == 0);
                                countBatch++;
                                if (countBatch == 100000) countBatch = 0;

                            }

                            dataReader.Close(); dataReader = null;
                        }

                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.nsubt,Summary,Duplicates");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ValidateReferentialIntegrity))
                {
                    // Check if any foreign keys are orphaned from 'ntype'.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allColumnNames.Contains("ns_type"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.nsubt,ntype,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The parent's columns are fetched separately. If ntype lacks nt_type, the
                        // join cannot be written and the orphan query is skipped, though its
                        // timing is still logged.
                        var parentColumnNames = this.Database.GetAllFieldNames("ntype", "nsubt");
                        if (parentColumnNames.Contains("nt_type"))
                        {
                            // The left join keeps every nsubt row, and rows where parent.nt_type
                            // is null have no matching ntype row. Rows with an empty ns_type are
                            // excluded, so a blank type is left to the required-value check in the
                            // scan.
                            var dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* " +
                                    "FROM nsubt child " +
                                    "LEFT OUTER JOIN ntype parent on child.ns_type == parent.nt_type " +
                                    "where IsNull(parent.nt_type) and (child.ns_type != \"\") ", "nsubt", "");

                            // Check if any foreign keys are orphaned from 'ntype'.
                            if (dataReader != null)
                            {
                                int countBatch = 0;
                                while (dataReader.Read())
                                {
                                    // ToKeyDisplayText formats the orphaned ns_type for the
                                    // message. The flag follows the same
                                    // first-then-every-100,000th pattern as the duplicate checks.
                                    HealthCheckerFeedback.LogTableError("nsubt", dataReader, "Referential integrity issue. No matching record can be found in 'ntype' for foreign key '" + dataReader["ns_type"].ToKeyDisplayText() + "'", "ns_subt|ns_type", "SubType|Type", countBatch == 0);
                                    countBatch++;
                                    if (countBatch == 100000) countBatch = 0;

                                }

                                dataReader.Close(); dataReader = null;
                            }

                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.nsubt,ntype,Orphans");
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.nsubt,Orphans");
                }
            }

            // Runs even when the table does not exist, so the LogPhaseStart at the top is always
            // paired with an end.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
