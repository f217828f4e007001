namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Linq;
    using ExtensionMethods;
    using DatabaseConnectionDetails;
    using DatabaseHealthCheckerInterfaces;
    using Feedback;

    /// <summary>
    /// Checks the "search" table. Each row is tested for unreadable values, blank required fields,
    /// sequence numbers outside -99..999 and very old dates, and the table is then tested for
    /// duplicate ids. Issues go to HealthCheckerFeedback as errors or warnings. A row whose state
    /// is 2 counts as deleted, and its blank-field errors are logged as warnings instead.
    /// </summary>
    internal partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
    {


        /// <summary>
        /// The checks run in a fixed order: per-row value checks first, then the duplicate query.
        /// Each section logs its own start and end time.
        /// </summary>
        private void ValidateTable_search()
        {
            // Initialize
            HealthCheckerFeedback.LogPhaseStart("Table search", "search", "search");

            // When the table is missing, only the phase start and end are logged.
            if (Database.DoesTableExist("search"))
            {
                // Fetch the fieldnames
                string[] fieldnames = Database.GetAllFieldNames("search");

                #region Valid Field Values Checks
                // Check rules one by one and and the validation list only if required
                List<string> notNullFieldCheckList = new List<string>();
                // A column is listed for the read check only when the rule is on and the column
                // exists. A missing column would make the indexer throw for every row.
                if (DoCheckRule(HealthCheckerRuleTypes.NotNullFieldCheck) && fieldnames.Contains("id")) notNullFieldCheckList.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNullFieldCheck) && fieldnames.Contains("list_seq")) notNullFieldCheckList.Add("list_seq");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNullFieldCheck) && fieldnames.Contains("result_seq")) notNullFieldCheckList.Add("result_seq");

                // Store the index for the field to be validated as it is faster than calling GetOrdinal in the loop
                // This is used table specific date value validation
                List<KeyValuePair<int, string>> dateFieldCheckList = new List<KeyValuePair<int, string>>();
                // The key is the column's position in fieldnames and is later used as the reader
                // ordinal. This relies on SELECT * returning columns in the same order as
                // GetAllFieldNames.
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldCheck) && fieldnames.Contains("datecreated")) dateFieldCheckList.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldCheck) && fieldnames.Contains("datemodified")) dateFieldCheckList.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("datemodified"), "datemodified"));

                // Store the index for the field to be validated as it is faster than calling GetOrdinal in the loop
                // This is used for 'default value' validation
                List<KeyValuePair<int, string>> defaultFieldList = new List<KeyValuePair<int, string>>();
                // This list is built whatever rules are enabled. Each case in the row loop checks
                // its own rule, so an enabled rule only matters for columns that actually exist.
                if (fieldnames.Contains("id")) defaultFieldList.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("id"), "id"));
                if (fieldnames.Contains("datecreated")) defaultFieldList.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldnames.Contains("datemodified")) defaultFieldList.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldnames.Contains("state")) defaultFieldList.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("state"), "state"));
                if (fieldnames.Contains("list_seq")) defaultFieldList.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("list_seq"), "list_seq"));
                if (fieldnames.Contains("result_seq")) defaultFieldList.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("result_seq"), "result_seq"));
                #endregion Valid Field Values Checks

                #region Invalid Values And More
                // This is true whenever any of the listed columns exist, because defaultFieldList
                // does not depend on the rules.
                if (notNullFieldCheckList.Count > 0 || dateFieldCheckList.Count > 0 || defaultFieldList.Count > 0)
                {
                    // Feedback
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This start time is paired with LogEndTime using the same key. The end time
                    // is logged even if the reader could not be opened.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.search,Summary,Invalid values");

                    // Initialize a parameterless SQL that retrieves sql data based on the tables rules and the checklist we have compiled
                    SqlDataReader dataReaderTable = Database.GetDataReader("SELECT * FROM [search]", "search");

                    // Continue only if we successfully retrieved data records
                    if (dataReaderTable != null)
                    {
                        int batchCount = 0;
                        // This flag is passed as the last argument of most log calls in the loop.
                        // It stays true until the first issue is logged and then stays false for
                        // the rest of the table. The date checks always pass true instead.
                        bool hasNoTableErrorYet = true;
                        int batchNumber = 0;
                        string contents = string.Empty;
                        // Cancellation is only checked between rows. The reader is closed after
                        // the loop whether the loop ends by cancellation or at the last row.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReaderTable.Read())
                        {
                            // Get the current row's values for the checklist fields
                            List<string> invalidFieldNames = new List<string>();
                            foreach (string fieldname in notNullFieldCheckList)
                            {
                                // Step 1: Check if the values can be read/converted to the datatypes
                                try
                                {
                                    // Forcing a read to [fieldnameOrdinal].ToString() tando forece the process of reading the value and converting it to a string that does not incur notable performance hit
                                    contents = dataReaderTable[fieldname].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // Try to figure out the reasons why
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        // Dump a message in the table error if we still don't have a table level error already
                                        HealthCheckerFeedback.LogTableError("search", dataReaderTable, "Cannot read value from 'search." + fieldname + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", hasNoTableErrorYet);
                                    }
                                    else
                                    {
                                        // Dump a message in the table error if we still don't have a table level error already
                                        HealthCheckerFeedback.LogTableError("search", dataReaderTable, "Cannot read value from 'search." + fieldname + "'. Reason: " + ex.Message + ".", "id", "Id", hasNoTableErrorYet);
                                    }

                                    // Mark the field as not to be processed in the next step
                                    invalidFieldNames.Add(fieldname);

                                    // Enable logging for table level errors from this point onward
                                    hasNoTableErrorYet = false;
                                }
                                catch (Exception ex)
                                {
                                    // Dump a message in the table error if we still don't have a table level error already
                                    HealthCheckerFeedback.LogTableError("search", dataReaderTable, "Cannot read value from 'search." + fieldname + "'. Reason: " + ex.Message + ".", "id", "Id", hasNoTableErrorYet);

                                    // Enable logging for table level errors from this point onward
                                    hasNoTableErrorYet = false;
                                }

                                // Count until batch size and log progress
                                ++batchCount;
                                // batchCount goes up once per field in notNullFieldCheckList, not
                                // once per row. With all three fields listed, a batch message
                                // appears about every 33,334 rows (100,000 / 3).
                                if (batchCount == 100000)
                                {
                                    ++batchNumber;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchNumber));
                                    batchCount = 0;
                                }
                            }

                            // Check for invalid dates
                            foreach (KeyValuePair<int, string> field in dateFieldCheckList)
                            {
                                // Null & DBNull checks should never return true since this field value should never be null
                                if (!dataReaderTable.IsDBNull(field.Key) && dataReaderTable.GetDateTime(field.Key).Year < 1899)
                                {
                                    // Log the issue
                                    DateTime actualFieldValue = dataReaderTable.GetDateTime(field.Key);
                                    // 1753-01-01 is the minimum SQL Server datetime, so anything
                                    // earlier is an error. Years 1753 to 1898 are only a warning.
                                    // For example, the blank date 1801-01-01 gets a warning here
                                    // and is also flagged as empty by the datecreated or
                                    // datemodified check below.
                                    if (actualFieldValue.Year < 1753)
                                    {
                                        HealthCheckerFeedback.LogTableError("search", dataReaderTable, "Invalid date '" + actualFieldValue.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableWarning("search", dataReaderTable, "Suspect date '" + actualFieldValue.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Determine deleted status
                            bool isDeleted = fieldnames.Contains("state") && dataReaderTable["state"].ToString() == "2";
                            
                            // Check for invalid and default values
                            foreach (KeyValuePair<int, string> field in defaultFieldList)
                            {
                                // Don't proces the ones with invalid values
                                if (!invalidFieldNames.Contains(field.Value))
                                {
                                    // This switch only runs for fields whose read did not fail
                                    // with InvalidOperationException in the first loop. Only id,
                                    // list_seq and result_seq can be in that list, so the date and
                                    // state cases always run.
                                    switch (field.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DefaultValueCheck))
                                            {
                                                // Id cannot be empty (a zero id is accepted before migration)
                                                if (dataReaderTable.IsDBNull(field.Key) || (dataReaderTable.GetInt32Safe(field.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // Deleted rows (state 2) are logged as warnings,
                                                    // while live rows are logged as errors.
                                                    if (isDeleted) HealthCheckerFeedback.LogTableWarning("search", dataReaderTable, "Field 'search.id' value is empty but should have a value", "id", "Id", hasNoTableErrorYet);
                                                    else HealthCheckerFeedback.LogTableError("search", dataReaderTable, "Field 'search.id' value is empty but should have a value", "id", "Id", hasNoTableErrorYet);

                                                    // Enable logging for table level errors from this point onward
                                                    hasNoTableErrorYet = false;
                                                }
                                            }

                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DefaultValueCheck))
                                            {
                                                // Date Created cannot be empty
                                                if (dataReaderTable.IsDBNull(field.Key) || (dataReaderTable.GetDateTime(field.Key) == VariantBlankDate))
                                                {
                                                    if (isDeleted) HealthCheckerFeedback.LogTableWarning("search", dataReaderTable, "Field 'search.datecreated' value is empty but should have a value", "id", "Id", hasNoTableErrorYet);
                                                    else HealthCheckerFeedback.LogTableError("search", dataReaderTable, "Field 'search.datecreated' value is empty but should have a value", "id", "Id", hasNoTableErrorYet);

                                                    // Enable logging for table level errors from this point onward
                                                    hasNoTableErrorYet = false;
                                                }
                                            }

                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DefaultValueCheck))
                                            {
                                                // Date Modified cannot be empty
                                                if (dataReaderTable.IsDBNull(field.Key) || (dataReaderTable.GetDateTime(field.Key) == VariantBlankDate))
                                                {
                                                    if (isDeleted) HealthCheckerFeedback.LogTableWarning("search", dataReaderTable, "Field 'search.datemodified' value is empty but should have a value", "id", "Id", hasNoTableErrorYet);
                                                    else HealthCheckerFeedback.LogTableError("search", dataReaderTable, "Field 'search.datemodified' value is empty but should have a value", "id", "Id", hasNoTableErrorYet);

                                                    // Enable logging for table level errors from this point onward
                                                    hasNoTableErrorYet = false;
                                                }
                                            }

                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DefaultValueCheck))
                                            {
                                                // State cannot be empty
                                                if (dataReaderTable.IsDBNull(field.Key) || dataReaderTable.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (isDeleted) HealthCheckerFeedback.LogTableWarning("search", dataReaderTable, "Field 'search.state' value is empty but should have a value", "id", "Id", hasNoTableErrorYet);
                                                    else HealthCheckerFeedback.LogTableError("search", dataReaderTable, "Field 'search.state' value is empty but should have a value", "id", "Id", hasNoTableErrorYet);

                                                    // Enable logging for table level errors from this point onward
                                                    hasNoTableErrorYet = false;
                                                }
                                            }

                                            break;

                                        case "list_seq":
                                            if (DoCheckRule(HealthCheckerRuleTypes.SmallValueCheck))
                                            {
                                                // List Sequence cannot have a value less than -99
                                                if (!dataReaderTable.IsDBNull(field.Key))
                                                {
                                                    // The range checks only run on non-null values. Null
                                                    // sequence numbers are neither checked nor reported.
                                                    decimal actualFieldValue = dataReaderTable.GetDecimalSafe(field.Key);
                                                    decimal minimumAllowedValue = new decimal(-99);
                                                    // Zero is left out of both range checks. The allowed
                                                    // range is -99 to 999 inclusive, so -100 and 1000
                                                    // are errors while -99 and 999 pass.
                                                    if ((actualFieldValue != 0) && dataReaderTable.FieldValueIsLess<decimal>(field.Key, minimumAllowedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("search", dataReaderTable, String.Format("Field 'search.list_seq' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", actualFieldValue), "id", "Id", hasNoTableErrorYet);

                                                        // Enable logging for table level errors from this point onward
                                                        hasNoTableErrorYet = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.BigValueCheck))
                                            {
                                                // List Sequence cannot have a value more than 999
                                                if (!dataReaderTable.IsDBNull(field.Key))
                                                {
                                                    decimal actualFieldValue = dataReaderTable.GetDecimalSafe(field.Key);
                                                    decimal maximumAllowedValue = new decimal(999);
                                                    if ((actualFieldValue != 0) && dataReaderTable.FieldValueIsGreater<decimal>(field.Key, maximumAllowedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("search", dataReaderTable, String.Format("Field 'search.list_seq' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", actualFieldValue), "id", "Id", hasNoTableErrorYet);

                                                        // Enable logging for table level errors from this point onward
                                                        hasNoTableErrorYet = false;
                                                    }
                                                }
                                            }

                                            break;

                                        case "result_seq":
                                            if (DoCheckRule(HealthCheckerRuleTypes.SmallValueCheck))
                                            {
                                                // Result Sequence cannot have a value less than -99
                                                if (!dataReaderTable.IsDBNull(field.Key))
                                                {
                                                    decimal actualFieldValue = dataReaderTable.GetDecimalSafe(field.Key);
                                                    decimal minimumAllowedValue = new decimal(-99);
                                                    if ((actualFieldValue != 0) && dataReaderTable.FieldValueIsLess<decimal>(field.Key, minimumAllowedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("search", dataReaderTable, String.Format("Field 'search.result_seq' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", actualFieldValue), "id", "Id", hasNoTableErrorYet);

                                                        // Enable logging for table level errors from this point onward
                                                        hasNoTableErrorYet = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.BigValueCheck))
                                            {
                                                // Result Sequence cannot have a value more than 999
                                                if (!dataReaderTable.IsDBNull(field.Key))
                                                {
                                                    decimal actualFieldValue = dataReaderTable.GetDecimalSafe(field.Key);
                                                    decimal maximumAllowedValue = new decimal(999);
                                                    if ((actualFieldValue != 0) && dataReaderTable.FieldValueIsGreater<decimal>(field.Key, maximumAllowedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("search", dataReaderTable, String.Format("Field 'search.result_seq' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", actualFieldValue), "id", "Id", hasNoTableErrorYet);

                                                        // Enable logging for table level errors from this point onward
                                                        hasNoTableErrorYet = false;
                                                    }
                                                }
                                            }

                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed before the duplicate query opens a second reader on
                        // the same connection.
                        dataReaderTable.Close();
                        dataReaderTable = null;
                    }

                    // Log end time
                    HealthCheckerFeedback.LogEndTime("DHC.Table.search,Summary,Invalid values");
                }
                #endregion Invalid Values And More

                #region Duplicates
                // Global rule check
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateRecordsCheck))
                {
                    // Log Duplicates start end
                    HealthCheckerFeedback.LogStartTime("DHC.Table.search,Summary,Duplicates");

                    // Duplicate checks are disabled for pre-migration health checks
                    // Duplicate checks are only applicable to certain tables
                    // NOTE: Only the most important tables are well tested for duplicates. To extend duplicate checks to other tables just copy any of the if structures that already deal with duplicate checking for specific tables
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        // Duplicated on: [id] - Primary Key
                        if (fieldnames.Contains("id"))
                        {
                            // Feedback
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // Fetch the required statistics
                            SqlDataReader dataReaderTable = Database.GetDataReader("SELECT [id], count(*) FROM [search] GROUP BY [id] HAVING count(*) > 1", "search");
                            // If the reader is null, the duplicate section is skipped, but its end
                            // time is still logged.
                            if (dataReaderTable != null)
                            {
                                int batchCount = 0;
                                // Each row returned is one id that occurs more than once. Only one
                                // error is logged per duplicated id, not one per extra copy.
                                while (dataReaderTable.Read())
                                {
                                    // Log the issue
                                    HealthCheckerFeedback.LogTableError("search", dataReaderTable, "Duplicate values '" + dataReaderTable.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (batchCount == 0));

                                    // Count until batch size and log progress
                                    ++batchCount;
                                    // Resetting to 0 makes the next log call pass true again,
                                    // which happens once every 100,000 duplicated ids.
                                    if (batchCount == 100000)
                                        batchCount = 0;
                                }

                                dataReaderTable.Close();
                                dataReaderTable = null;
                            }
                        }
                    }

                    // Log End time
                    HealthCheckerFeedback.LogEndTime("DHC.Table.search,Summary,Duplicates");
                }
                #endregion Duplicates
            }

            // Completion
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
