using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region "Tables"

        /// <summary>
        /// Checks wdept: unreadable ids, out-of-range dates, empty required fields, and duplicate
        /// wa_dept and id values. Each check is gated by its rule, and nothing is checked if the
        /// table is missing.
        /// </summary>
        private void ValidateTable_wdept()
        {
            const string TableName = "wdept";
            // Identifies the row in most messages. The date checks use "id" instead.
            const string IdColumn = "wa_dept";
            const string IdDescription = "Dept Code";

            HealthCheckerFeedback.LogPhaseStart("Table " + TableName, TableName, "Departments");

            #region "Perform validation"

            // Check table exists
            if (Database.DoesTableExist(TableName))
            {
                // Get the table columns
                var columnNames = Database.GetAllFieldNames(TableName);

                //
                // Check properties against declared attributes
                //

                // Check unique values
                List<string> uniqueFields = new List<string>();
                // The listed fields are only read as text to find values the reader cannot
                // convert. The value itself is not checked further.
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyFieldUniquenessChecking))
                    if (columnNames.Contains("id")) uniqueFields.Add("id");

                // Check date fields
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // The key is the field's position in columnNames and is used as the reader
                // ordinal. This relies on SELECT * returning columns in the same order as
                // GetAllFieldNames.
                if (DoCheckRule(HealthCheckerRuleTypes.VariantFieldUniquenessChecking))
                    if (columnNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.VariantFieldUniquenessChecking))
                    if (columnNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datemodified"), "datemodified"));

                // Check notnull fields must have value
                List<KeyValuePair<int, string>> notnullFields = new List<KeyValuePair<int, string>>();
                // These fields are listed whatever rules are on, so the data pass still reads
                // every row. Each case below then checks NullFieldsChecking before logging
                // anything.
                if (columnNames.Contains("id")) notnullFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("id"), "id"));
                if (columnNames.Contains("datecreated")) notnullFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datecreated"), "datecreated"));
                if (columnNames.Contains("datemodified")) notnullFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datemodified"), "datemodified"));
                if (columnNames.Contains("state")) notnullFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("state"), "state"));

                //
                // Check data
                //
                if (uniqueFields.Count > 0 || dateFields.Count > 0 || notnullFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // This key must match the one passed to LogEndTime.
                    HealthCheckerFeedback.LogStartTime("DHC.Table." + TableName + ",Summary,Invalid values");

                    // If no reader is returned, the scan is skipped, but the start and end times
                    // are still logged.
                    SqlDataReader tableDataReader = Database.GetDataReader($"SELECT * FROM [{TableName}]", TableName, "");
                    if (tableDataReader != null)
                    {
                        int count = 0;
                        // This stays true until the first error is logged, so only that error is
                        // marked as first.
                        bool bFirstError = true;
                        int batchCounter = 0;
                        string value = string.Empty;

                        // Cancellation is checked once per row, so the scan stops before the next
                        // row is read.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && tableDataReader.Read())
                        {
                            // Cleared for every row; read failures apply only to the row they
                            // occurred in.
                            var readErrors = new List<string>();
                            // Check unique fields
                            foreach (var field in uniqueFields)
                            {
                                try
                                {
                                    value = tableDataReader[field].ToString();
                                }
                                catch (System.InvalidOperationException ex)
                                {
                                    // This is matched on the message prefix. Any other wording
                                    // falls through to the generic text with the exception
                                    // message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError(TableName, tableDataReader, $"Cannot read value from '{TableName}.{field}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", IdColumn, IdDescription, bFirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError(TableName, tableDataReader, $"Cannot read value from '{TableName}.{field}'. Reason: {ex.Message}.", IdColumn, IdDescription, bFirstError);

                                    // Only this exception type records the field in readErrors, so
                                    // the not-null checks skip it for this row. Other exceptions
                                    // are logged, but the field is still checked below.
                                    readErrors.Add(field);
                                    bFirstError = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError(TableName, tableDataReader, $"Cannot read value from '{TableName}.{field}'. Reason: {ex.Message}.", IdColumn, IdDescription, bFirstError);
                                    bFirstError = false;
                                }

                                // This counts field reads, not rows. With only "id" in
                                // uniqueFields it counts rows, so batch 1 is reported after 100000
                                // rows. With the uniqueness rule off, no batch messages appear.
                                count++;
                                if (count == 100000)
                                {
                                    batchCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchCounter}");
                                    count = 0;
                                }
                            }
                            // Check date fields
                            foreach (var field in dateFields)
                            {
                                if (tableDataReader.IsDBNull(field.Key) == false)
                                {
                                    // Dates before 1899 are flagged: before 1753 is an error,
                                    // matching the message's 01/01/1753 lower limit, and 1753 to
                                    // 1898 is only a warning. For example, 1700 is an error, 1800
                                    // is a warning and 1899 passes. These messages always pass
                                    // true as the first flag and key rows on "id", and they leave
                                    // bFirstError unchanged.
                                    if (tableDataReader.GetDateTime(field.Key).Year < 1899)
                                    {
                                        // Vals are less than allowable (use live db specific date times)
                                        var errDate = tableDataReader.GetDateTime(field.Key);
                                        if (errDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError(TableName, tableDataReader, "Invalid date '" + errDate.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning(TableName, tableDataReader, "Suspect date '" + errDate.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }
                            // A row is live when state reads as "2". Empty values in live rows are
                            // logged as warnings rather than errors. Without a state column, no
                            // row is live.
                            bool live = columnNames.Contains("state") && tableDataReader["state"].ToString() == "2";

                            foreach (var field in notnullFields)
                            {
                                // Skips fields that failed to read in this row, so a value that
                                // could not be converted is not read again.
                                if (!readErrors.Contains(field.Value))
                                {
                                    switch (field.Value)
                                    {
                                        case "id":
                                            // Null is always empty. Zero counts as empty only
                                            // outside a pre-migration check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NullFieldsChecking))
                                                if (tableDataReader.IsDBNull(field.Key) || (tableDataReader.GetInt32Safe(field.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (live)
                                                        HealthCheckerFeedback.LogTableWarning(TableName, tableDataReader, "Field '" + TableName + "." + field.Value + "' value is empty but should have a value", IdColumn, IdDescription, bFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(TableName, tableDataReader, "Field '" + TableName + "." + field.Value + "' value is empty but should have a value", IdColumn, IdDescription, bFirstError);
                                                    bFirstError = false;
                                                }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NullFieldsChecking))
                                                if (tableDataReader.IsDBNull(field.Key) || tableDataReader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (live)
                                                        HealthCheckerFeedback.LogTableWarning(TableName, tableDataReader, "Field '" + TableName + "." + field.Value + "' value is empty but should have a value", IdColumn, IdDescription, bFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(TableName, tableDataReader, "Field '" + TableName + "." + field.Value + "' value is empty but should have a value", IdColumn, IdDescription, bFirstError);
                                                    bFirstError = false;
                                                }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NullFieldsChecking))
                                                if (tableDataReader.IsDBNull(field.Key) || tableDataReader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (live)
                                                        HealthCheckerFeedback.LogTableWarning(TableName, tableDataReader, "Field '" + TableName + "." + field.Value + "' value is empty but should have a value", IdColumn, IdDescription, bFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(TableName, tableDataReader, "Field '" + TableName + "." + field.Value + "' value is empty but should have a value", IdColumn, IdDescription, bFirstError);
                                                    bFirstError = false;
                                                }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NullFieldsChecking))
                                                if (tableDataReader.IsDBNull(field.Key) || tableDataReader.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (live)
                                                        HealthCheckerFeedback.LogTableWarning(TableName, tableDataReader, "Field '" + TableName + "." + field.Value + "' value is empty but should have a value", IdColumn, IdDescription, bFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(TableName, tableDataReader, "Field '" + TableName + "." + field.Value + "' value is empty but should have a value", IdColumn, IdDescription, bFirstError);
                                                    bFirstError = false;
                                                }
                                            break;
                                    }
                                }
                            }
                        }
                        // Closed before the duplicate queries open their own readers.
                        tableDataReader.Close();
                        tableDataReader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table." + TableName + ",Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DuplicatesChecking))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table." + TableName + ",Summary,Duplicates");

                    // Cancellation is checked only before each duplicate query, not while its rows
                    // are read.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (columnNames.Contains("wa_dept"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            SqlDataReader duplicateReader = Database.GetDataReader("SELECT [wa_dept], count(*) FROM [" + TableName + "] GROUP BY [wa_dept] HAVING count(*) > 1", TableName, "");
                            if (duplicateReader != null)
                            {
                                int count = 0;
                                while (duplicateReader.Read())
                                {
                                    // The first flag is true for the first duplicate and again
                                    // after each reset to zero. For example, it is true for the
                                    // 1st and the 100001st duplicate.
                                    HealthCheckerFeedback.LogTableError(TableName, duplicateReader, "Duplicate values '" + duplicateReader.GetExpression("wa_dept") + "' found in 'wa_dept'. This should be unique.", IdColumn, IdDescription, count == 0);
                                    count++;
                                    if (count == 100000) count = 0;
                                }
                                duplicateReader.Close();
                                duplicateReader = null;
                            }
                        }
                    // Duplicate ids are not checked in a pre-migration check, in line with zero
                    // ids being accepted there.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (!IsPreMigrationHealthCheck)
                            if (columnNames.Contains("id"))
                            {
                                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                                SqlDataReader duplicateReader = Database.GetDataReader("SELECT [id], count(*) FROM [" + TableName + "] GROUP BY [id] HAVING count(*) > 1", TableName, "");
                                if (duplicateReader != null)
                                {
                                    int count = 0;
                                    while (duplicateReader.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError(TableName, duplicateReader, "Duplicate values '" + duplicateReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", count == 0);
                                        count++;
                                        if (count == 100000) count = 0;
                                    }
                                    duplicateReader.Close();
                                    duplicateReader = null;
                                }
                            }
                    // Logged even if the process was cancelled or neither query ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table." + TableName + ",Summary,Duplicates");
                }
            }

            #endregion

            // Runs even when the table does not exist, so every phase that starts also ends.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
