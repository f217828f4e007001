using System;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Process the ldetl table
        /// </summary>
        private void ValidateTable_ldetl()
        {
            HealthCheckerFeedback.LogPhaseStart("Table ldetl", "ldetl", "EDI Lookup Details");

            // When the table is missing, only the phase start and end are logged.
            if (Database.DoesTableExist("ldetl"))
            {
                // Get all the fields in the table
                string[] allFieldNames = Database.GetAllFieldNames("ldetl", "");

                // Integer fields
                List<string> integerFields = new List<string>();

                // Integer fields
                if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldOverflow))
                {
                    // integerFields stays empty when the overflow rule is off, so no read failures
                    // feed resultErrorIntegerFields.
                    if (allFieldNames.Contains("id")) integerFields.Add("id");
                }


                // Date fields
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.LogicalInvalidDates))
                {
                    // The index from allFieldNames is used as a reader ordinal against SELECT *,
                    // so the field-name order must match the column order of the query.
                    if (allFieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                    if (allFieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                }


                // State-based fields
                List<KeyValuePair<int, string>> stateFields = new List<KeyValuePair<int, string>>();
                // State fields are collected whether or not a rule is on. DetermineIfNull is
                // checked for each row in the switch below.
                if (allFieldNames.Contains("id")) stateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id"), "id"));
                if (allFieldNames.Contains("datecreated")) stateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (allFieldNames.Contains("datemodified")) stateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (allFieldNames.Contains("state")) stateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state"), "state"));


                // Invalid values
                if (integerFields.Count > 0 || dateFields.Count > 0 || stateFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // This key must match the one passed to LogEndTime.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ldetl,Summary,Invalid values");

                    // Get the table data
                    SqlDataReader SQLReader = Database.GetDataReader("SELECT * FROM [ldetl]", "ldetl", "");
                    // A null reader skips the scan, but the end time below is still logged so that
                    // it pairs with the start.
                    if (SQLReader != null)
                    {
                        int recordCount = 0;
                        bool firstError = true;
                        int tableCounter = 0;
                        string currentValue = string.Empty;

                        // Cancellation is tested before Read, so no further row is fetched once
                        // the process is cancelled. Rows already read still finish their checks.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && SQLReader.Read())
                        {
                            // Integer fields
                            List<string> resultErrorIntegerFields = new List<string>();

                            foreach (string fieldName in integerFields)
                            {
                                try
                                {
                                    // Converting to text forces the provider to materialise the
                                    // value, and this is where an oversized value throws.
                                    currentValue = SQLReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException exOperation)
                                {

                                    // Log the error
                                    if (exOperation.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("ldetl", SQLReader, "Cannot read value from 'ldetl." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstError);

                                    else
                                        HealthCheckerFeedback.LogTableError("ldetl", SQLReader, "Cannot read value from 'ldetl." + fieldName + "'. Reason: " + exOperation.Message + ".", "id", "Id", firstError);

                                    // Only this catch adds the field to resultErrorIntegerFields.
                                    // After any other exception, the state checks still read the
                                    // field.
                                    resultErrorIntegerFields.Add(fieldName);
                                    // firstError is cleared after the first logged error, so only
                                    // that call passes true.
                                    firstError = false;
                                }
                                catch (Exception ex)
                                {
                                    // Log the error
                                    HealthCheckerFeedback.LogTableError("ldetl", SQLReader, "Cannot read value from 'ldetl." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", firstError);
                                    firstError = false;
                                }

                                // Update the counters
                                recordCount++;
                                // The counter goes up once per integer field read, not once per
                                // row. With only "id" listed, a batch is 100000 rows, and there
                                // are no batch messages when the overflow rule is off.
                                if (recordCount == 100000)
                                {
                                    tableCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", tableCounter));
                                    recordCount = 0;
                                }
                            }


                            // Date fields
                            foreach (KeyValuePair<int, string> fieldName in dateFields)
                            {
                                // Years before 1899 are flagged. Before 1753 is an error because
                                // SQL Server's datetime type cannot hold such dates, and 1753 to
                                // 1898 is only a warning. The IsDBNull test must come first so
                                // that GetDateTime is never called on a null.
                                if (!SQLReader.IsDBNull(fieldName.Key) && SQLReader.GetDateTime(fieldName.Key).Year < 1899)
                                {
                                    DateTime currentDate = SQLReader.GetDateTime(fieldName.Key);

                                    // Log the error
                                    if (currentDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("ldetl", SQLReader, "Invalid date '" + currentDate.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);

                                    else
                                        HealthCheckerFeedback.LogTableWarning("ldetl", SQLReader, "Suspect date '" + currentDate.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }


                            // State-based fields
                            bool isStateZero = allFieldNames.Contains("state") && SQLReader["state"].ToString() == "2";
                            // isStateZero is true when state reads as "2". In that case the
                            // empty-value findings below are logged as warnings instead of errors.
                            foreach (KeyValuePair<int, string> fieldName in stateFields)
                            {
                                // Skip fields whose read already failed with
                                // InvalidOperationException, so the same bad value is not read
                                // again and reported twice.
                                if (!resultErrorIntegerFields.Contains(fieldName.Value))
                                {
                                    switch (fieldName.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DetermineIfNull))
                                            {
                                                // A null id is always empty. A zero id counts as
                                                // empty only outside a pre-migration check.
                                                if (SQLReader.IsDBNull(fieldName.Key) || (SQLReader.GetInt32Safe(fieldName.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (isStateZero) HealthCheckerFeedback.LogTableWarning("ldetl", SQLReader, "Field 'ldetl.id' value is empty but should have a value", "id", "Id", firstError);
                                                    else HealthCheckerFeedback.LogTableError("ldetl", SQLReader, "Field 'ldetl.id' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DetermineIfNull))
                                            {
                                                // A date equal to VariantBlankDate counts as empty,
                                                // the same as a null.
                                                if (SQLReader.IsDBNull(fieldName.Key) || SQLReader.GetDateTime(fieldName.Key) == VariantBlankDate)
                                                {
                                                    if (isStateZero) HealthCheckerFeedback.LogTableWarning("ldetl", SQLReader, "Field 'ldetl.datecreated' value is empty but should have a value", "id", "Id", firstError);
                                                    else HealthCheckerFeedback.LogTableError("ldetl", SQLReader, "Field 'ldetl.datecreated' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DetermineIfNull))
                                            {
                                                if (SQLReader.IsDBNull(fieldName.Key) || SQLReader.GetDateTime(fieldName.Key) == VariantBlankDate)
                                                {
                                                    if (isStateZero) HealthCheckerFeedback.LogTableWarning("ldetl", SQLReader, "Field 'ldetl.datemodified' value is empty but should have a value", "id", "Id", firstError);
                                                    else HealthCheckerFeedback.LogTableError("ldetl", SQLReader, "Field 'ldetl.datemodified' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DetermineIfNull))
                                            {
                                                // A null or zero state is treated as empty.
                                                if (SQLReader.IsDBNull(fieldName.Key) || SQLReader.GetInt16Safe(fieldName.Key) == 0)
                                                {
                                                    if (isStateZero) HealthCheckerFeedback.LogTableWarning("ldetl", SQLReader, "Field 'ldetl.state' value is empty but should have a value", "id", "Id", firstError);
                                                    else HealthCheckerFeedback.LogTableError("ldetl", SQLReader, "Field 'ldetl.state' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // Close the reader
                        SQLReader.Close();
                        // Closing the reader releases it before the duplicate query opens a new
                        // one.
                        SQLReader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.ldetl,Summary,Invalid values");
                }


                // Duplicate records
                if (DoCheckRule(HealthCheckerRuleTypes.DetermineDuplicateRecords))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ldetl,Summary,Duplicates");

                    // Duplicates are not checked when the run is cancelled, when this is a
                    // pre-migration check, or when there is no id column. The start and end times
                    // are still logged.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && allFieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Get the duplicate data
                        SqlDataReader SQLReader = Database.GetDataReader("SELECT [id], count(*) FROM [ldetl] GROUP BY [id] HAVING count(*) > 1", "ldetl", "");
                        if (SQLReader != null)
                        {
                            int recordCount = 0;
                            // This loop does not test for cancellation, so every duplicate group
                            // is reported.
                            while (SQLReader.Read())
                            {
                                // Log the error
                                HealthCheckerFeedback.LogTableError("ldetl", SQLReader, "Duplicate values '" + SQLReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", recordCount == 0);

                                // Update the counters
                                recordCount++;
                                // Resetting to zero makes the next duplicate pass true as the
                                // first-error flag again, so the flag is re-sent once every 100000
                                // duplicates.
                                if (recordCount == 100000) recordCount = 0;
                            }

                            // Close the reader
                            SQLReader.Close();
                            // The reader is closed here, before the phase ends.
                            SQLReader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.ldetl,Summary,Duplicates");
                }
            }

            // The phase is always ended, whether or not the table exists.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
