using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
    {

        /// <summary>
        /// This validates the frwnml table in one forward pass: unreadable values, dates, required
        /// values and numeric ranges. A separate grouped query then checks for duplicate ids. Each
        /// check runs only when its rule is enabled and its column exists.
        /// </summary>
        private void ValidateTable_frwnml()
        {
            HealthCheckerFeedback.LogPhaseStart("Table frwnml", "frwnml", "Min and living wages");

            // When the table is missing, only the phase start and end are logged.
            if (Database.DoesTableExist("frwnml"))
            {
                //
                // Get a list of fields in the table
                //
                string[] fieldNames = Database.GetAllFieldNames("frwnml", "");

                //
                // Setup some lists
                //
                List<string> InvalidExpectedFields = new List<string>();
                // The key is the reader ordinal, not the fieldNames index. For example, a column
                // at index 3 of fieldNames is read at ordinal 4 because of the recno column.
                List<KeyValuePair<int, string>> InvalidDateFields = new List<KeyValuePair<int, string>>();
                List<KeyValuePair<int, string>> ExpectedEmptyFields = new List<KeyValuePair<int, string>>();

                //
                // These fields cannot be checked. An exception is thrown when attempting to read them because the expected values
                // are too big.
                //
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValue) && fieldNames.Contains("id")) InvalidExpectedFields.Add("id");
                // Each of these columns is added only if it exists, so a table without some of
                // them simply skips those reads.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValue) && fieldNames.Contains("wmw_fromag")) InvalidExpectedFields.Add("wmw_fromag");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValue) && fieldNames.Contains("wmw_toag")) InvalidExpectedFields.Add("wmw_toag");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValue) && fieldNames.Contains("wmw_status")) InvalidExpectedFields.Add("wmw_status");

                //
                // Get a list of date fields
                //
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("datecreated")) InvalidDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                // Each date ordinal is shifted by one to allow for the recno column, as described
                // at the query below.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("datemodified")) InvalidDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("wmw_dtfr")) InvalidDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wmw_dtfr") + 1, "wmw_dtfr"));

                //
                // Get a list of mandatory fields
                //
                if (fieldNames.Contains("id")) ExpectedEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                // These entries are added regardless of the enabled rules. As a result, the table
                // is scanned whenever any listed column exists, even if no rule that uses the
                // entries is on.
                if (fieldNames.Contains("datecreated")) ExpectedEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) ExpectedEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state")) ExpectedEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("wmw_fromag")) ExpectedEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wmw_fromag") + 1, "wmw_fromag"));
                if (fieldNames.Contains("wmw_toag")) ExpectedEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wmw_toag") + 1, "wmw_toag"));
                if (fieldNames.Contains("wmw_status")) ExpectedEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wmw_status") + 1, "wmw_status"));

                //
                // Only check this table if any checks are required
                //
                if (InvalidExpectedFields.Count > 0 || InvalidDateFields.Count > 0 || ExpectedEmptyFields.Count > 0)
                {
                    //
                    // Check for invalid field values
                    // 
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // Timing starts even when the reader turns out to be null. The matching
                    // LogEndTime below always runs.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwnml,Summary,Invalid values");

                    // RecNo() is selected ahead of "*", so every table column sits one ordinal
                    // later in this reader than in fieldNames. That is why each ordinal stored in
                    // InvalidDateFields and ExpectedEmptyFields is the array index plus 1.
                    // Removing recno, or reordering the select list, would shift every ordinal
                    // read below.
                    var dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM frwnml", "frwnml", "");
                    // A null reader skips the whole row scan without reporting anything from this
                    // block.
                    if (dataReader != null)
                    {
                        int totalRecordsCount = 0;
                        bool initialValueCheck = true;
                        int BatchCount = 0;
                        string value = string.Empty;

                        // Cancellation is tested before each row, so a cancel takes effect after
                        // the current row finishes. The reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // A new list is created for every row, so a field that could not be
                            // read on one row is still tried on the next. These reads run before
                            // the expected-value loop so that this list is filled before that loop
                            // consults it.
                            List<string> invalidExpectedFields = new List<string>();

                            //
                            // Read the fields that cannot be read
                            //
                            foreach (var fieldName in InvalidExpectedFields)
                            {
                                try
                                {
                                    // The value is discarded. The read exists only to make an
                                    // unreadable value throw here rather than in a later typed
                                    // read.
                                    value = dataReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // This matches the start of the provider's message text to
                                    // pick the "too large" wording. If the provider words the
                                    // message differently, the generic reason is logged instead.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("frwnml", dataReader, "Cannot read value from 'frwnml." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", initialValueCheck);
                                    else
                                        HealthCheckerFeedback.LogTableError("frwnml", dataReader, "Cannot read value from 'frwnml." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", initialValueCheck);

                                    // Only an InvalidOperationException adds the field to the
                                    // per-row skip list. Any other exception is logged, but the
                                    // field is still read again by the expected-value checks
                                    // below.
                                    invalidExpectedFields.Add(fieldName);
                                    // initialValueCheck is passed as true until the first problem
                                    // in this scan is logged, then false for the rest of the scan.
                                    // The date checks always pass true and do not change it.
                                    initialValueCheck = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("frwnml", dataReader, "Cannot read value from 'frwnml." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", initialValueCheck);
                                    initialValueCheck = false;
                                }

                                //
                                // Prevent an out of memory exception
                                //
                                totalRecordsCount++;
                                // The counter advances once per field read, not once per row. With
                                // all four fields present, it reaches 100,000 after 25,000 rows.
                                // It never advances when InvalidExpectedFields is empty.
                                if (totalRecordsCount == 100000)
                                {
                                    BatchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {BatchCount}");
                                    totalRecordsCount = 0;
                                }
                            }

                            //
                            // Check for any invalid dates i.e. dates that are very old (pre-1899)
                            //
                            foreach (var field in InvalidDateFields)
                            {
                                // GetDateTime is only reached for non-null values, so a null date
                                // is never treated as invalid here.
                                if (!dataReader.IsDBNull(field.Key))
                                {
                                    DateTime dateValue = dataReader.GetDateTime(field.Key);
                                    // Years before 1753 are logged as errors and years from 1753
                                    // to 1898 as warnings. From 1899 onward the date passes.
                                    if (dateValue.Year < 1899)
                                    {
                                        if (dateValue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("frwnml", dataReader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("frwnml", dataReader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            //
                            // Convenient variables
                            //
                            bool IsArchived = fieldNames.Contains("state") && dataReader["state"].ToString() == "2";

                            //
                            // Check for empty expected fields
                            //
                            foreach (var expectedEmpty in ExpectedEmptyFields)
                            {
                                //
                                // Prevent the read of fields that we know there is a reading problem with
                                //
                                if (!invalidExpectedFields.Contains(expectedEmpty.Value))
                                {
                                    // Names are added to ExpectedEmptyFields whether or not any
                                    // rule is enabled, and each case tests its own rule. A name
                                    // added above without a matching case here is silently
                                    // skipped.
                                    switch (expectedEmpty.Value)
                                    {
                                        case "id":
                                            // An archived row, with state "2", turns this error
                                            // into a warning. The rule check is still required
                                            // before anything is logged.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldRequiresValue))
                                            {
                                                // Because && binds tighter than ||, a null id is
                                                // always reported, while a zero id is reported only
                                                // outside a pre-migration check.
                                                if (dataReader.IsDBNull(expectedEmpty.Key) || dataReader.GetDecimalSafe(expectedEmpty.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    //
                                                    // Archived system user companies are allowed to have a value of 0 because they may not be using them
                                                    //
                                                    if (IsArchived)
                                                        HealthCheckerFeedback.LogTableWarning("frwnml", dataReader, "Field 'frwnml.id' value is empty but should have a value", "id", "Id", initialValueCheck);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwnml", dataReader, "Field 'frwnml.id' value is empty but should have a value", "id", "Id", initialValueCheck);
                                                    // Clearing the flag after the first logged problem
                                                    // means later problems in the scan are passed false.
                                                    initialValueCheck = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldRequiresValue))
                                            {
                                                // Short-circuiting means GetDateTime runs only when
                                                // the field is not null. A value equal to
                                                // VariantBlankDate counts as empty.
                                                if (dataReader.IsDBNull(expectedEmpty.Key) || dataReader.GetDateTime(expectedEmpty.Key) == VariantBlankDate)
                                                {
                                                    //
                                                    // Archived system user companies are allowed to have a value of 0 because they may not be using them
                                                    //
                                                    if (IsArchived)
                                                        HealthCheckerFeedback.LogTableWarning("frwnml", dataReader, "Field 'frwnml.datecreated' value is empty but should have a value", "id", "Id", initialValueCheck);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwnml", dataReader, "Field 'frwnml.datecreated' value is empty but should have a value", "id", "Id", initialValueCheck);
                                                    initialValueCheck = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldRequiresValue))
                                            {
                                                if (dataReader.IsDBNull(expectedEmpty.Key) || dataReader.GetDateTime(expectedEmpty.Key) == VariantBlankDate)
                                                {
                                                    //
                                                    // Archived system user companies are allowed to have a value of 0 because they may not be using them
                                                    //
                                                    if (IsArchived)
                                                        HealthCheckerFeedback.LogTableWarning("frwnml", dataReader, "Field 'frwnml.datemodified' value is empty but should have a value", "id", "Id", initialValueCheck);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwnml", dataReader, "Field 'frwnml.datemodified' value is empty but should have a value", "id", "Id", initialValueCheck);
                                                    initialValueCheck = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldRequiresValue))
                                            {
                                                // State is read as a 16-bit integer here.
                                                // IsArchived, by contrast, compares its text to "2".
                                                // A zero state is reported as empty.
                                                if (dataReader.IsDBNull(expectedEmpty.Key) || dataReader.GetInt16Safe(expectedEmpty.Key) == 0)
                                                {
                                                    //
                                                    // Archived system user companies are allowed to have a value of 0 because they may not be using them
                                                    //
                                                    if (IsArchived)
                                                        HealthCheckerFeedback.LogTableWarning("frwnml", dataReader, "Field 'frwnml.state' value is empty but should have a value", "id", "Id", initialValueCheck);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwnml", dataReader, "Field 'frwnml.state' value is empty but should have a value", "id", "Id", initialValueCheck);
                                                    initialValueCheck = false;
                                                }
                                            }
                                            break;
                                        case "wmw_fromag":
                                            //
                                            // PRIOR TO 2000 THE PROGRAM WROTE EMPTY DATA INTO NUMERIC FIELDS AS ZERO BUT THESE HAS BEEN CORRECTED AND NOW STORES EMPTY AS NULL
                                            //
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldRequiresMatchToMinValue))
                                            {
                                                if (!dataReader.IsDBNull(expectedEmpty.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(expectedEmpty.Key);
                                                    decimal minDecimalValue = -9;
                                                    // Zero is skipped because older data stored an empty
                                                    // numeric as zero, as the comment above says. Only
                                                    // non-zero values below -9 are reported. The
                                                    // comparison is done on the raw field, and
                                                    // fieldValue is used only in the message.
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(expectedEmpty.Key, minDecimalValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwnml", dataReader, "Field 'frwnml.wmw_fromag' value '" + fieldValue + "' is less than the allowed minimum value '" + minDecimalValue + "' that should be stored in the database field", "id", "Id", initialValueCheck);
                                                        initialValueCheck = false;
                                                    }
                                                }
                                            }

                                            // The maximum test repeats the null guard and the read
                                            // independently, so either bound can be enabled on its
                                            // own.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldRequiresMatchToMaxValue))
                                            {
                                                if (!dataReader.IsDBNull(expectedEmpty.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(expectedEmpty.Key);
                                                    decimal maxDecimalValue = 99;
                                                    // The allowed range for this field is -9 to 99
                                                    // inclusive. A value of exactly 99 passes.
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(expectedEmpty.Key, maxDecimalValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwnml", dataReader, "Field 'frwnml.wmw_fromag' value '" + fieldValue + "' is greater than the allowed maximum value '" + maxDecimalValue + "' that should be stored in the database field", "id", "Id", initialValueCheck);
                                                        initialValueCheck = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "wmw_toag":
                                            //
                                            // PRIOR TO 2000 THE PROGRAM WROTE EMPTY DATA INTO NUMERIC FIELDS AS ZERO BUT THESE HAS BEEN CORRECTED AND NOW STORES EMPTY AS NULL
                                            //
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldRequiresMatchToMinValue))
                                            {
                                                if (!dataReader.IsDBNull(expectedEmpty.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(expectedEmpty.Key);
                                                    decimal minDecimalValue = -9;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(expectedEmpty.Key, minDecimalValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwnml", dataReader, "Field 'frwnml.wmw_toag' value '" + fieldValue + "' is less than the allowed minimum value '" + minDecimalValue + "' that should be stored in the database field", "id", "Id", initialValueCheck);
                                                        initialValueCheck = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldRequiresMatchToMaxValue))
                                            {
                                                if (!dataReader.IsDBNull(expectedEmpty.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(expectedEmpty.Key);
                                                    decimal maxDecimalValue = 99;
                                                    // The same -9 to 99 range and zero exemption as
                                                    // wmw_fromag apply here.
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(expectedEmpty.Key, maxDecimalValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwnml", dataReader, "Field 'frwnml.wmw_toag' value '" + fieldValue + "' is greater than the allowed maximum value '" + maxDecimalValue + "' that should be stored in the database field", "id", "Id", initialValueCheck);
                                                        initialValueCheck = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "wmw_status":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldRequiresMatchToMinValue))
                                            {
                                                if (!dataReader.IsDBNull(expectedEmpty.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(expectedEmpty.Key);
                                                    // wmw_status is limited to 0 to 9. A zero value
                                                    // passes both bounds.
                                                    decimal minDecimalValue = 0;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(expectedEmpty.Key, minDecimalValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwnml", dataReader, "Field 'frwnml.wmw_status' value '" + fieldValue + "' is less than the allowed minimum value '" + minDecimalValue + "' that should be stored in the database field", "id", "Id", initialValueCheck);
                                                        initialValueCheck = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldRequiresMatchToMaxValue))
                                            {
                                                if (!dataReader.IsDBNull(expectedEmpty.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(expectedEmpty.Key);
                                                    decimal maxDecimalValue = 9;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(expectedEmpty.Key, maxDecimalValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwnml", dataReader, "Field 'frwnml.wmw_status' value '" + fieldValue + "' is greater than the allowed maximum value '" + maxDecimalValue + "' that should be stored in the database field", "id", "Id", initialValueCheck);
                                                        initialValueCheck = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed after normal completion or cancellation. An
                        // exception escaping the loop, such as one from GetDateTime or a typed
                        // read, would leave it open.
                        dataReader.Close();
                        dataReader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwnml,Summary,Invalid values");
                }

                //
                // Check for duplicates
                //
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateRecords))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwnml,Summary,Duplicates");
                    // When the check is cancelled or is a pre-migration check, no query runs. The
                    // start and end times are still logged as a pair.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        if (fieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // This returns one row per duplicated id value, not one per duplicate
                            // record. Three records sharing an id produce a single entry.
                            var reader = Database.GetDataReader("SELECT id, count(*) FROM frwnml GROUP BY id HAVING count(*) > 1", "frwnml", "");
                            if (reader != null)
                            {
                                int totalRecordsCount = 0;

                                while (reader.Read())
                                {
                                    // The last argument is true for the first duplicate row.
                                    // Because of the reset below, it is also true for every row
                                    // after each 100,000th, for example rows 1, 100,001 and
                                    // 200,001.
                                    HealthCheckerFeedback.LogTableError("frwnml", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", totalRecordsCount == 0);
                                    totalRecordsCount++;
                                    if (totalRecordsCount == 100000) totalRecordsCount = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwnml,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
