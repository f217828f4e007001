/*
 * Checks the dparm table for bad data when it exists, bracketed by LogPhaseStart and LogPhaseEnd
 * so the phase is always closed. Field names are read once and used to build three check lists:
 * required reads, old-date checks and per-field value rules. A single forward pass over every row
 * applies all three, and then a grouped query reports duplicate ids. The firstIssue flag is shared
 * across all rows and checks, so only the first reported problem in the value pass is passed as
 * true to the feedback calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;


namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {

        #region [ Properties ]


        #endregion [ Properties ]

        #region [ Validation Methods ]

        private void ValidateTable_dparm()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dparm", "dparm", "Parameters");

            // When the table is missing, no checks run and control drops straight to LogPhaseEnd,
            // so the phase start and end still pair up.
            if (Database.DoesTableExist("dparm"))
            {
                string[] fieldNames;
                
                // 1. Required

                List<string> requiredFieldNames = new List<string>();
                // These names decide which checks apply; a field absent from the table gets no
                // check of any kind below.
                fieldNames = Database.GetAllFieldNames("dparm", "");
                // The required list has only one use: on each row these fields are read first, and
                // a field that throws InvalidOperationException is left out of that row's value
                // checks.
                if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("id")) requiredFieldNames.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("dp_months")) requiredFieldNames.Add("dp_months");
                if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("dp_sprorder")) requiredFieldNames.Add("dp_sprorder");
                
                // 2. Changed to type DateTime 

                List<KeyValuePair<int, string>> dateFieldNames = new List<KeyValuePair<int, string>>();
                // Keys are reader ordinals, not array indexes. The query adds RecNo() as the first
                // column, so a field at index 3 in fieldNames is read at ordinal 4.
                if (DoCheckRule(HealthCheckerRuleTypes.ChangeToTypeDateTime) && fieldNames.Contains("datecreated")) dateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.ChangeToTypeDateTime) && fieldNames.Contains("datemodified")) dateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.ChangeToTypeDateTime) && fieldNames.Contains("sq_amdate")) dateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
                
                // 3. Invalid field values

                List<KeyValuePair<int, string>> invalidFieldNames = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, this list is built whether or not any rule is
                // enabled. Each case in the switch checks its own rule later.
                if (fieldNames.Contains("id")) invalidFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) invalidFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) invalidFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state")) invalidFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("dp_months")) invalidFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("dp_months") + 1, "dp_months"));
                if (fieldNames.Contains("dp_sprorder")) invalidFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("dp_sprorder") + 1, "dp_sprorder"));
                
                // The reader is opened only when some list has entries. Because the invalid-value
                // list depends only on which fields exist, this holds whenever any of those six
                // fields is present.
                if (requiredFieldNames.Count > 0 || dateFieldNames.Count > 0 || invalidFieldNames.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    HealthCheckerFeedback.LogStartTime("DHC.Table.dparm,Summary,Invalid values");

                    // A null reader skips the row pass, but the start and end times for this
                    // section are still logged.
                    OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dparm", "dparm");
                    if (dataReader != null)
                    {
                        int rowIndex = 0;
                        bool firstIssue = true;
                        int page = 0;
                        string fieldValue = string.Empty;

                        // Cancellation is checked before each row, so a cancelled run stops
                        // mid-table and goes on to close the reader.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // Required values

                            List<string> requiredMissingFields = new List<string>();
                            foreach (string fieldName in requiredFieldNames)
                            {
                                try
                                {
                                    fieldValue = dataReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException invalidOperationException)
                                {
                                    // A decimal that the provider cannot convert gets a friendlier
                                    // message about the value being too large. Any other
                                    // InvalidOperationException reports its own message.
                                    if (invalidOperationException.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dparm", dataReader, string.Format("Cannot read value from 'dparm.{0}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", fieldName), "id", "Id", firstIssue);
                                    else
                                        HealthCheckerFeedback.LogTableError("dparm", dataReader, string.Format("Cannot read value from 'dparm.{0}'. Reason: {1}.", fieldName, invalidOperationException.Message), "id", "Id", firstIssue);

                                    // Only the InvalidOperationException path marks the field as
                                    // missing. The general catch below logs the error, but the
                                    // field's value checks still run on that row.
                                    requiredMissingFields.Add(fieldName);
                                    firstIssue = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("dparm", dataReader, string.Format("Cannot read value from 'dparm.{0}'. Reason: {1}.", fieldName, ex.Message), "id", "Id", firstIssue);
                                    firstIssue = false;
                                }

                                // The counter goes up once per required field read, not once per
                                // row. With all three required fields present, the first batch
                                // message comes during row 33334 (33333 × 3 = 99999, and the next
                                // read makes 100000). With the Required rule off, no batch
                                // messages appear.
                                rowIndex++;
                                if (rowIndex == 100000)
                                {
                                    page++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", page));
                                    rowIndex = 0;
                                }
                            }

                            // Date values

                            foreach (KeyValuePair<int, string> item in dateFieldNames)
                            {
                                // Only non-null dates before 1899 are examined. A year of 1950 or
                                // exactly 1899 passes, 1800 gives a warning, and 1700 gives an
                                // error.
                                if (!dataReader.IsDBNull(item.Key) && dataReader.GetDateTime(item.Key).Year < 1899)
                                {
                                    DateTime dateValue = dataReader.GetDateTime(item.Key);

                                    // These date messages use immediate feedback rather than
                                    // firstIssue, and they leave firstIssue unchanged.
                                    if (dateValue.Year < 1753) HealthCheckerFeedback.LogTableError("dparm", dataReader, string.Format("Invalid date '{0}' in field '{1}'. Cannot have a date prior to 01/01/1753.", dateValue.ToString("dd/MM/yyyy"), item.Value), "id", "Unique ID", doGiveImmediateFeedback: true);
                                    else HealthCheckerFeedback.LogTableWarning("dparm", dataReader, string.Format("Suspect date '{0}' in field '{1}'. Very old date encountered.", dateValue.ToString("dd/MM/yyyy"), item.Value), "id", "Unique ID", doGiveImmediateFeedback: true);
                                }
                            }

                            // Invalid values

                            bool recordDeleted = fieldNames.Contains("state") && (dataReader["state"].ToString() == "2");

                            // Each field is checked only if it is not in requiredMissingFields, so
                            // a value that already failed to read is not read again here. A state
                            // value of "2" marks the row as deleted, and the emptiness checks
                            // below then log warnings instead of errors.
                            foreach (var item in invalidFieldNames)
                            {
                                if (!requiredMissingFields.Contains(item.Value))
                                {
                                    switch (item.Value)
                                    {
                                        // Field
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyStringValidation))
                                            {
                                                // && binds tighter than ||, so a null id is always
                                                // reported. A zero id is reported only when this is
                                                // not a pre-migration check.
                                                if (dataReader.IsDBNull(item.Key) || dataReader.GetDecimalSafe(item.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    if (recordDeleted) HealthCheckerFeedback.LogTableWarning("dparm", dataReader, "Field 'dparm.id' value is empty but should have a value", "id", "Id", firstIssue);
                                                    else HealthCheckerFeedback.LogTableError("dparm", dataReader, "Field 'dparm.id' value is empty but should have a value", "id", "Id", firstIssue);
                                                    firstIssue = false;
                                                }
                                            }
                                            break;

                                        // Field
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyStringValidation))
                                            {
                                                // A date counts as empty when it is null or equals
                                                // VariantBlankDate. The same test is used for
                                                // datemodified.
                                                if (dataReader.IsDBNull(item.Key) || dataReader.GetDateTime(item.Key) == VariantBlankDate)
                                                {
                                                    if (recordDeleted) HealthCheckerFeedback.LogTableWarning("dparm", dataReader, "Field 'dparm.datecreated' value is empty but should have a value", "id", "Id", firstIssue);
                                                    else HealthCheckerFeedback.LogTableError("dparm", dataReader, "Field 'dparm.datecreated' value is empty but should have a value", "id", "Id", firstIssue);
                                                    firstIssue = false;
                                                }
                                            }
                                            break;

                                        // Field
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyStringValidation))
                                            {
                                                if (dataReader.IsDBNull(item.Key) || dataReader.GetDateTime(item.Key) == VariantBlankDate)
                                                {
                                                    if (recordDeleted) HealthCheckerFeedback.LogTableWarning("dparm", dataReader, "Field 'dparm.datemodified' value is empty but should have a value", "id", "Id", firstIssue);
                                                    else HealthCheckerFeedback.LogTableError("dparm", dataReader, "Field 'dparm.datemodified' value is empty but should have a value", "id", "Id", firstIssue);
                                                    firstIssue = false;
                                                }
                                            }
                                            break;

                                        // Field
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyStringValidation))
                                            {
                                                // A null or zero state counts as empty. The
                                                // deleted-row flag comes from this same field, so a
                                                // row with state 2 is never reported here.
                                                if (dataReader.IsDBNull(item.Key) || dataReader.GetInt16Safe(item.Key) == 0)
                                                {
                                                    if (recordDeleted) HealthCheckerFeedback.LogTableWarning("dparm", dataReader, "Field 'dparm.state' value is empty but should have a value", "id", "Id", firstIssue);
                                                    else HealthCheckerFeedback.LogTableError("dparm", dataReader, "Field 'dparm.state' value is empty but should have a value", "id", "Id", firstIssue);
                                                    firstIssue = false;
                                                }
                                            }
                                            break;

                                        // Field
                                        case "dp_months":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueValidation))
                                            {
                                                // Null values skip the range checks entirely, and so
                                                // does a zero value through the dataValue != 0 test.
                                                // The comparison itself is done by FieldValueIsLess
                                                // on the reader column rather than on dataValue.
                                                if (!dataReader.IsDBNull(item.Key))
                                                {
                                                    decimal dataValue = dataReader.GetDecimalSafe(item.Key);
                                                    // dp_months must fall between -99 and 999. For
                                                    // example, -150 fails the minimum, 1000 fails the
                                                    // maximum, and 0 or null is not reported.
                                                    decimal minimumValue = decimal.Parse("-99");

                                                    if (dataValue != 0 && dataReader.FieldValueIsLess(item.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dparm", dataReader, string.Format("Field 'dparm.dp_months' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", dataValue), "id", "Id", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueValidation))
                                            {
                                                if (!dataReader.IsDBNull(item.Key))
                                                {
                                                    decimal dataValue = dataReader.GetDecimalSafe(item.Key);
                                                    // The maximum check reads the value again and runs
                                                    // under its own rule, so either bound can be enabled
                                                    // without the other.
                                                    decimal maximumValue = decimal.Parse("999");

                                                    if (dataValue != 0 && dataReader.FieldValueIsGreater(item.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dparm", dataReader, string.Format("Field 'dparm.dp_months' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", dataValue), "id", "Id", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Field
                                        case "dp_sprorder":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueValidation))
                                            {
                                                if (!dataReader.IsDBNull(item.Key))
                                                {
                                                    decimal dataValue = dataReader.GetDecimalSafe(item.Key);
                                                    // dp_sprorder must fall between 0 and 9. Because
                                                    // zero is skipped, the minimum check only catches
                                                    // negative values, such as -1. A value of 12 fails
                                                    // the maximum.
                                                    decimal minimumValue = decimal.Parse("0");

                                                    if (dataValue != 0 && dataReader.FieldValueIsLess(item.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dparm", dataReader, string.Format("Field 'dparm.dp_sprorder' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", dataValue), "id", "Id", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueValidation))
                                            {
                                                if (!dataReader.IsDBNull(item.Key))
                                                {
                                                    decimal dataValue = dataReader.GetDecimalSafe(item.Key);
                                                    decimal maximumValue = decimal.Parse("9");

                                                    if (dataValue != 0 && dataReader.FieldValueIsGreater(item.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dparm", dataReader, string.Format("Field 'dparm.dp_sprorder' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", dataValue), "id", "Id", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed only after the row loop ends, whether it ran to the
                        // end or stopped on cancellation.
                        dataReader.Close();
                        dataReader = null;
                    }

                    // Pairs with the start time logged before the reader was opened, and closes
                    // the invalid-values section even if no rows were read.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dparm,Summary,Invalid values");
                }

                // 4. Duplicates

                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValueValidation))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dparm,Summary,Duplicates");

                    // The duplicate start and end times are logged whenever the rule is enabled.
                    // The query itself is skipped on cancellation, during a pre-migration check,
                    // or when the table has no id field.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each row returned is one id value that occurs more than once. An id used
                        // five times produces a single row, and so a single error, not five.
                        OleDbDataReader dataReader = Database.GetDataReader("SELECT id, count(*) FROM dparm GROUP BY id HAVING count(*) > 1", "dparm");
                        if (dataReader != null)
                        {
                            int rowIndex = 0;
                            while (dataReader.Read())
                            {
                                // The last argument is true for the first duplicate and again
                                // after each 100000 rows when the counter resets. For example, the
                                // 1st and 100001st rows get true and every other row gets false.
                                HealthCheckerFeedback.LogTableError("dparm", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowIndex == 0);
                                rowIndex++;
                                if (rowIndex == 100000) rowIndex = 0;
                            }
                            dataReader.Close();
                            dataReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dparm,Summary,Duplicates");
                }
            }

            // Runs on every path, including a missing table and a cancelled scan, so every phase
            // that was started is ended.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion [ Validation Methods ]
    }
}
