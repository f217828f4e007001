using System;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Constants;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Database Health Check for SqlServerSystemDatabaseHealthChecker
    /// </summary>
    internal partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
    {
        #region Database Validation functions

        #region Table Validation functions
        #region seqlock
        /// <summary>
        /// Validates the seqlock SQL Server user locks table
        /// </summary>
        private void ValidateTable_seqlock()
        {
            // The table name is passed both as a display label and as the table key, and "User
            // locks" is the description shown.
            HealthCheckerFeedback.LogPhaseStart("Table seqlock", HealthCheckerTableNames.seqlock, "User locks");
            
            // A missing table is not reported as a problem. The phase is simply opened and closed
            // with nothing checked.
            if (Database.DoesTableExist(HealthCheckerTableNames.seqlock))
            {
                string[] fieldNames = Database.GetAllFieldNames(HealthCheckerTableNames.seqlock);
                
                // Id
                System.Collections.Generic.List<string> zeroIdFieldNames = new System.Collections.Generic.List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.CheckIdIsNotZero))
                {
                    // This list is filled only when the rule is enabled and the column exists.
                    // When it is empty, the per-row read test below does nothing.
                    if (fieldNames.Contains("id"))
                        zeroIdFieldNames.Add("id");
                }
                
                // DateCreated and DateModified
                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>> oldDates = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.CheckOldDate))
                {
                    if (fieldNames.Contains("datecreated"))
                        oldDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                    if (fieldNames.Contains("datemodified"))
                        oldDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                }
                
                // Invalid values
                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>> invalidValueFields = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();
                // Column ordinals are captured once so the row loop can use indexed getters. This
                // relies on the order from GetAllFieldNames matching the order of columns returned
                // by SELECT *.
                if (fieldNames.Contains("id"))
                    invalidValueFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated"))
                    invalidValueFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    invalidValueFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state"))
                    invalidValueFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                

                // The full table scan is skipped when no column qualifies for any check.
                if (zeroIdFieldNames.Count > 0 || oldDates.Count > 0 || invalidValueFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqlock,Summary,Invalid values");
                    // GetDataReader can return null, and the whole scan is then skipped. The start
                    // and end timings are still logged so the summary stays paired.
                    SqlDataReader queryReader = Database.GetDataReader("SELECT * FROM ["+HealthCheckerTableNames.seqlock+"]", HealthCheckerTableNames.seqlock);
                    if (queryReader != null)
                    {
                        int rowProgress = 0;
                        // This flag is passed to the logger so it knows whether this is the first
                        // problem logged for the table. It is cleared after any logged error or
                        // empty-value report.
                        bool firstRowErrorForTable = true;
                        int batchNumber = 0;
                        string valueString = string.Empty;
                        // Cancellation is tested before each Read. A cancelled run stops between
                        // rows and still closes the reader and logs the end time.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && queryReader.Read())
                        {
                            // Check Strings
                            System.Collections.Generic.List<string> invalidFields = new System.Collections.Generic.List<string>();
                            foreach (string fieldName in zeroIdFieldNames)
                            {
                                try
                                {
                                    // The value itself is not used. The read only proves the
                                    // column can be fetched for this row.
                                    valueString = queryReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // SqlClient reports an out-of-range decimal through this
                                    // message prefix. Matching on the text lets the log give a
                                    // clearer cause than the raw provider message. If the provider
                                    // wording changes, the generic branch below handles it.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.seqlock, queryReader, "Cannot read value from '" + HealthCheckerTableNames.seqlock + "." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstRowErrorForTable);
                                    else
                                        HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.seqlock, queryReader, "Cannot read value from '" + HealthCheckerTableNames.seqlock + "." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", firstRowErrorForTable);
                                    // Recording the field keeps the special-value checks below
                                    // from touching a column that cannot be read for this row.
                                    invalidFields.Add(fieldName);
                                    firstRowErrorForTable = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.seqlock, queryReader, "Cannot read value from '" + HealthCheckerTableNames.seqlock + "." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", firstRowErrorForTable);
                                    firstRowErrorForTable = false;
                                }

                                // A batch message is emitted every 100000 increments to show
                                // progress on large tables, and the counter is then reset.
                                rowProgress++;
                                if (rowProgress == 100000)
                                {
                                    batchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchNumber));
                                    rowProgress = 0;
                                }
                            }

                            // Check Dates
                            foreach (System.Collections.Generic.KeyValuePair<int, string> kvp in oldDates)
                            {
                                if (!queryReader.IsDBNull(kvp.Key))
                                {
                                    // Only years before 1899 are examined; anything from 1899
                                    // onwards passes this check untouched.
                                    if (queryReader.GetDateTime(kvp.Key).Year < 1899)
                                    {
                                        DateTime invalidValue = queryReader.GetDateTime(kvp.Key);
                                        // Years before 1753 are logged as errors because SQL
                                        // Server's datetime type cannot hold them, as the message
                                        // says. Years from 1753 to 1898 are only warnings. For
                                        // example, 1600 gives an error, 1850 gives a warning and
                                        // 1899 gives nothing.
                                        if (invalidValue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.seqlock, queryReader, "Invalid date '" + invalidValue.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning(HealthCheckerTableNames.seqlock, queryReader, "Suspect date '" + invalidValue.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Check Special Values
                            bool ignoreEmptyValues = fieldNames.Contains("state") && queryReader["state"].ToString() == "2";

                            foreach (System.Collections.Generic.KeyValuePair<int, string> kvp in invalidValueFields)
                            {
                                // Fields whose read already failed with an
                                // InvalidOperationException in the loop above are skipped here.
                                // Reading them again would throw the same exception outside any
                                // handler.
                                if (!invalidFields.Contains(kvp.Value))
                                {
                                    switch (kvp.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue))
                                            {
                                                // Null is always reported. A zero id is reported
                                                // only outside a pre-migration check, so zero ids
                                                // are tolerated before migration.
                                                if (queryReader.IsDBNull(kvp.Key) || (queryReader.GetInt32Safe(kvp.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // When the state column reads as "2", empty required
                                                    // values are downgraded from errors to warnings.
                                                    // Every other state, and a table without a state
                                                    // column, gives errors.
                                                    if (ignoreEmptyValues)
                                                        HealthCheckerFeedback.LogTableWarning(
                                                            HealthCheckerTableNames.seqlock, queryReader,
                                                            "Field '" + HealthCheckerTableNames.seqlock + ".id" +
                                                            "' value is empty but should have a value", "id", "Id",
                                                            firstRowErrorForTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(
                                                            HealthCheckerTableNames.seqlock, queryReader,
                                                            "Field '" + HealthCheckerTableNames.seqlock + ".id" +
                                                            "' value is empty but should have a value", "id", "Id",
                                                            firstRowErrorForTable);
                                                    firstRowErrorForTable = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue))
                                            {
                                                // A null date and a date equal to VariantBlankDate
                                                // both count as empty.
                                                if (queryReader.IsDBNull(kvp.Key) || queryReader.GetDateTime(kvp.Key) == VariantBlankDate)
                                                {
                                                    if (ignoreEmptyValues)
                                                        HealthCheckerFeedback.LogTableWarning(HealthCheckerTableNames.seqlock, queryReader, "Field '" + HealthCheckerTableNames.seqlock + ".datecreated" + "' value is empty but should have a value", "id", "Id", firstRowErrorForTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.seqlock, queryReader, "Field '" + HealthCheckerTableNames.seqlock + ".datecreated" + "' value is empty but should have a value", "id", "Id", firstRowErrorForTable);
                                                    firstRowErrorForTable = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue))
                                            {
                                                if (queryReader.IsDBNull(kvp.Key) || queryReader.GetDateTime(kvp.Key) == VariantBlankDate)
                                                {
                                                    if (ignoreEmptyValues)
                                                        HealthCheckerFeedback.LogTableWarning(HealthCheckerTableNames.seqlock, queryReader, "Field '" + HealthCheckerTableNames.seqlock + ".datemodified" + "' value is empty but should have a value", "id", "Id", firstRowErrorForTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.seqlock, queryReader, "Field '" + HealthCheckerTableNames.seqlock + ".datemodified" + "' value is empty but should have a value", "id", "Id", firstRowErrorForTable);
                                                    firstRowErrorForTable = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue))
                                            {
                                                // A null or zero state counts as empty.
                                                if (queryReader.IsDBNull(kvp.Key) || queryReader.GetInt16Safe(kvp.Key) == 0)
                                                {
                                                    if (ignoreEmptyValues)
                                                        HealthCheckerFeedback.LogTableWarning(HealthCheckerTableNames.seqlock, queryReader, "Field '" + HealthCheckerTableNames.seqlock + ".state" + "' value is empty but should have a value", "id", "Id", firstRowErrorForTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.seqlock, queryReader, "Field '" + HealthCheckerTableNames.seqlock + ".state" + "' value is empty but should have a value", "id", "Id", firstRowErrorForTable);
                                                    firstRowErrorForTable = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }

                        }
                        // The reader is closed explicitly before the duplicate query opens a new
                        // one on the same database.
                        queryReader.Close();
                        queryReader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqlock,Summary,Invalid values");
                }

                // Duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicatePrimaryKey))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqlock,Summary,Duplicates");
                    // The duplicate query needs an id column. It is not run for a pre-migration
                    // check or after cancellation, but the timing entries are logged either way.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The query returns one row per id that occurs more than once, not one row
                        // per copy. For example, three rows with id 7 give a single row for 7 with
                        // a count of 3.
                        SqlDataReader queryReader = Database.GetDataReader("SELECT [id], count(*) FROM ["+HealthCheckerTableNames.seqlock+"] GROUP BY [id] HAVING count(*) > 1", HealthCheckerTableNames.seqlock);
                        if (queryReader != null)
                        {
                            int rowProgress = 0;
                            while (queryReader.Read())
                            {
                                // rowProgress == 0 marks the first reported duplicate for the
                                // table, and also every 100000th one after the counter wraps.
                                HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.seqlock, queryReader, "Duplicate values '" + queryReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowProgress == 0);
                                rowProgress++;
                                if (rowProgress == 100000)
                                    rowProgress = 0;
                            }
                            queryReader.Close();
                            queryReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqlock,Summary,Duplicates");
                }
            }

            // The phase is always ended, even when the table does not exist, so every
            // LogPhaseStart has a matching end.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion

        #region seqmsgdist
        /// <summary>
        /// Validates the seqmsgdist SQL Server notification details table
        /// </summary>
        private void ValidateTable_seqmsgdist()
        {
            // This method mirrors the seqlock validation and adds a record-type code check on
            // md_rectype.
            HealthCheckerFeedback.LogPhaseStart("Table seqmsgdist", HealthCheckerTableNames.seqmsgdist, "Notification Details");
            
            // A missing table yields no findings.
            if (Database.DoesTableExist(HealthCheckerTableNames.seqmsgdist))
            {
                string[] fieldNames = Database.GetAllFieldNames(HealthCheckerTableNames.seqmsgdist);
                
                // Id
                System.Collections.Generic.List<string> zeroIdFieldNames = new System.Collections.Generic.List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.CheckIdIsNotZero))
                {
                    if (fieldNames.Contains("id"))
                        zeroIdFieldNames.Add("id");
                }
                
                // DateCreated and DateModified
                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>> oldDates = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();
                // Old-date checks cover only datecreated and datemodified, and only when
                // CheckOldDate is enabled.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckOldDate))
                {
                    if (fieldNames.Contains("datecreated"))
                        oldDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                    if (fieldNames.Contains("datemodified"))
                        oldDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                }
                
                // Invalid values
                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>> invalidValueFields = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();
                // These candidates are gathered regardless of rules. Each check is then gated
                // individually inside the row loop.
                if (fieldNames.Contains("id"))
                    invalidValueFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated"))
                    invalidValueFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    invalidValueFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state"))
                    invalidValueFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                // md_rectype is added only to the special-value list, so it never takes part in
                // the zero-id or old-date checks.
                if (fieldNames.Contains("md_rectype"))
                    invalidValueFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("md_rectype"), "md_rectype"));
                
                if (zeroIdFieldNames.Count > 0 || oldDates.Count > 0 || invalidValueFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqmsgdist,Summary,Invalid values");
                    // Every column is fetched, because the loop reads several of them by ordinal
                    // and by name.
                    SqlDataReader queryReader = Database.GetDataReader("SELECT * FROM [" + HealthCheckerTableNames.seqmsgdist + "]", HealthCheckerTableNames.seqmsgdist);
                    if (queryReader != null)
                    {
                        int rowProgress = 0;
                        bool firstRowErrorForTable = true;
                        int batchNumber = 0;
                        string valueString = string.Empty;
                        // The row loop stops on cancellation but still falls through to close the
                        // reader and log the end time.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && queryReader.Read())
                        {
                            // Check Strings
                            System.Collections.Generic.List<string> invalidFields = new System.Collections.Generic.List<string>();
                            foreach (string fieldName in zeroIdFieldNames)
                            {
                                try
                                {
                                    valueString = queryReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The decimal overflow message is singled out to give a
                                    // clearer cause. Any other InvalidOperationException is logged
                                    // with its own message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.seqmsgdist, queryReader, "Cannot read value from '" + HealthCheckerTableNames.seqmsgdist + "." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstRowErrorForTable);
                                    else
                                        HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.seqmsgdist, queryReader, "Cannot read value from '" + HealthCheckerTableNames.seqmsgdist + "." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", firstRowErrorForTable);
                                    // This stops the id special-value check below from re-reading
                                    // a column that has already failed for this row.
                                    invalidFields.Add(fieldName);
                                    firstRowErrorForTable = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.seqmsgdist, queryReader, "Cannot read value from '" + HealthCheckerTableNames.seqmsgdist + "." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", firstRowErrorForTable);
                                    firstRowErrorForTable = false;
                                }

                                rowProgress++;
                                if (rowProgress == 100000)
                                {
                                    batchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchNumber));
                                    rowProgress = 0;
                                }
                            }

                            // Check Dates
                            foreach (System.Collections.Generic.KeyValuePair<int, string> kvp in oldDates)
                            {
                                if (!queryReader.IsDBNull(kvp.Key))
                                {
                                    // Same thresholds as seqlock: before 1753 is an error, 1753 to
                                    // 1898 is a warning, and 1899 onwards passes.
                                    if (queryReader.GetDateTime(kvp.Key).Year < 1899)
                                    {
                                        DateTime invalidValue = queryReader.GetDateTime(kvp.Key);
                                        if (invalidValue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.seqmsgdist, queryReader, "Invalid date '" + invalidValue.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning(HealthCheckerTableNames.seqmsgdist, queryReader, "Suspect date '" + invalidValue.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Check Special Values
                            bool ignoreEmptyValues = fieldNames.Contains("state") && queryReader["state"].ToString() == "2";

                            foreach (System.Collections.Generic.KeyValuePair<int, string> kvp in invalidValueFields)
                            {
                                if (!invalidFields.Contains(kvp.Value))
                                {
                                    switch (kvp.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue))
                                            {
                                                // As in seqlock, a zero id is tolerated during a
                                                // pre-migration check, but a null id never is.
                                                if (queryReader.IsDBNull(kvp.Key) || (queryReader.GetInt32Safe(kvp.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // Empty-value reports become warnings when state
                                                    // reads as "2". Otherwise they are errors.
                                                    if (ignoreEmptyValues)
                                                        HealthCheckerFeedback.LogTableWarning(
                                                            HealthCheckerTableNames.seqmsgdist, queryReader,
                                                            "Field '" + HealthCheckerTableNames.seqmsgdist + ".id" +
                                                            "' value is empty but should have a value", "id", "Id",
                                                            firstRowErrorForTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(
                                                            HealthCheckerTableNames.seqmsgdist, queryReader,
                                                            "Field '" + HealthCheckerTableNames.seqmsgdist + ".id" +
                                                            "' value is empty but should have a value", "id", "Id",
                                                            firstRowErrorForTable);
                                                    firstRowErrorForTable = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue))
                                            {
                                                if (queryReader.IsDBNull(kvp.Key) || queryReader.GetDateTime(kvp.Key) == VariantBlankDate)
                                                {
                                                    if (ignoreEmptyValues)
                                                        HealthCheckerFeedback.LogTableWarning(HealthCheckerTableNames.seqmsgdist, queryReader, "Field '" + HealthCheckerTableNames.seqmsgdist + ".datecreated" + "' value is empty but should have a value", "id", "Id", firstRowErrorForTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.seqmsgdist, queryReader, "Field '" + HealthCheckerTableNames.seqmsgdist + ".datecreated" + "' value is empty but should have a value", "id", "Id", firstRowErrorForTable);
                                                    firstRowErrorForTable = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue))
                                            {
                                                if (queryReader.IsDBNull(kvp.Key) || queryReader.GetDateTime(kvp.Key) == VariantBlankDate)
                                                {
                                                    if (ignoreEmptyValues)
                                                        HealthCheckerFeedback.LogTableWarning(HealthCheckerTableNames.seqmsgdist, queryReader, "Field '" + HealthCheckerTableNames.seqmsgdist + ".datemodified" + "' value is empty but should have a value", "id", "Id", firstRowErrorForTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.seqmsgdist, queryReader, "Field '" + HealthCheckerTableNames.seqmsgdist + ".datemodified" + "' value is empty but should have a value", "id", "Id", firstRowErrorForTable);
                                                    firstRowErrorForTable = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue))
                                            {
                                                if (queryReader.IsDBNull(kvp.Key) || queryReader.GetInt16Safe(kvp.Key) == 0)
                                                {
                                                    if (ignoreEmptyValues)
                                                        HealthCheckerFeedback.LogTableWarning(HealthCheckerTableNames.seqmsgdist, queryReader, "Field '" + HealthCheckerTableNames.seqmsgdist + ".state" + "' value is empty but should have a value", "id", "Id", firstRowErrorForTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.seqmsgdist, queryReader, "Field '" + HealthCheckerTableNames.seqmsgdist + ".state" + "' value is empty but should have a value", "id", "Id", firstRowErrorForTable);
                                                    firstRowErrorForTable = false;
                                                }
                                            }
                                            break;
                                        case "md_rectype":
                                            // The code check is governed by CheckInvalidCode
                                            // rather than CheckInvalidValue. It can therefore be
                                            // turned on or off separately from the empty-value
                                            // checks.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidCode))
                                            {
                                                // A null md_rectype is accepted and produces no
                                                // message. Only non-null values are compared against
                                                // the known codes.
                                                if (!queryReader.IsDBNull(kvp.Key))
                                                {
                                                    string valueCode = queryReader.GetStringSafe(kvp.Key);
                                                    // Only "G" and "U" are recognised. The comparison is
                                                    // ordinal and case-sensitive, so "g" or "U " with a
                                                    // trailing space is reported.
                                                    if (valueCode != "G" && valueCode != "U")
                                                    {
                                                        // An unknown code is only a warning, never an error.
                                                        // ToKeyDisplayText formats the value for the
                                                        // message.
                                                        HealthCheckerFeedback.LogTableWarning(HealthCheckerTableNames.seqmsgdist, queryReader, "Unrecognized code '" + valueCode.ToKeyDisplayText() + "' in field '" + HealthCheckerTableNames.seqmsgdist + "." + kvp.Value + "'. Recognized codes are '" + "G, U" + "'", "id", "Id", firstRowErrorForTable);
                                                        firstRowErrorForTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader must be closed before the duplicate query below opens another
                        // one.
                        queryReader.Close();
                        queryReader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqmsgdist,Summary,Invalid values");
                }

                // Duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicatePrimaryKey))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqmsgdist,Summary,Duplicates");
                    // The duplicate check runs only when an id column exists, the run is not
                    // cancelled and this is not a pre-migration check.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each returned row is one duplicated id value together with its
                        // occurrence count.
                        SqlDataReader queryReader = Database.GetDataReader("SELECT [id], count(*) FROM ["+HealthCheckerTableNames.seqmsgdist+"] GROUP BY [id] HAVING count(*) > 1", HealthCheckerTableNames.seqmsgdist);
                        if (queryReader != null)
                        {
                            int rowProgress = 0;
                            while (queryReader.Read())
                            {
                                // The first-row flag is true only for the first duplicate
                                // reported, or after each 100000-row wrap.
                                HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.seqmsgdist, queryReader, "Duplicate values '" + queryReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowProgress == 0);
                                rowProgress++;
                                if (rowProgress == 100000)
                                    rowProgress = 0; 
                            }
                            queryReader.Close();
                            queryReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqmsgdist,Summary,Duplicates");
                }
            }

            // The phase is closed unconditionally to balance LogPhaseStart.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
        #endregion
        #endregion
    }
}
