namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;

    using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
    using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
    using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
    using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

    /// <summary>
    /// Health checker for tables in the SQL Server system database. Each ValidateTable_ method
    /// scans one table and reports its findings through HealthCheckerFeedback.
    /// </summary>
    partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
    {

        /// <summary>
        /// Checks bacsformat in two passes: a row-by-row scan for unreadable, very old, empty or
        /// out-of-range values, then a grouped query for duplicate ids. If the table is missing,
        /// only the phase start and end are logged.
        /// </summary>
        private void ValidateTable_bacsformat(    )
        {
            HealthCheckerFeedback.LogPhaseStart("Table bacsformat", "bacsformat", "BACS Formats");

            if (Database.DoesTableExist("bacsformat"))
            {
                // Every rule below only adds a field that is present in this list, so a column
                // missing from this table's schema is skipped rather than read and failed on.
                string[] lAllFieldNames = Database.GetAllFieldNames("bacsformat");

                // Non-Null
                List<string> lOverArchingNotNull = new List<string>();
                // For these fields the scan only checks that the value can be read. The string in
                // lExpression is never tested afterwards.
                if ((DoCheckRule(HealthCheckerRuleTypes.NotNull)) && lAllFieldNames.Contains("id")) lOverArchingNotNull.Add("id");
                if ((DoCheckRule(HealthCheckerRuleTypes.NotNull)) && lAllFieldNames.Contains("formatid")) lOverArchingNotNull.Add("formatid");
                if ((DoCheckRule(HealthCheckerRuleTypes.NotNull)) && lAllFieldNames.Contains("sequence")) lOverArchingNotNull.Add("sequence");

                // Pre 1899 Dates
                List<KeyValuePair<int, string>> lOverArchingDatesLowerLimit = new List<KeyValuePair<int, string>>();
                // The column ordinal is kept with the name so the row loop can use IsDBNull and
                // GetDateTime by index.
                if ((DoCheckRule(HealthCheckerRuleTypes.DatesLowerLimit)) && lAllFieldNames.Contains("datecreated")) lOverArchingDatesLowerLimit.Add(new KeyValuePair<int, string>(lAllFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if ((DoCheckRule(HealthCheckerRuleTypes.DatesLowerLimit)) && lAllFieldNames.Contains("datemodified")) lOverArchingDatesLowerLimit.Add(new KeyValuePair<int, string>(lAllFieldNames.GetArrayIndex("datemodified"), "datemodified"));

                // Empty values
                List<KeyValuePair<int, string>> lOverArchingEmptyValues = new List<KeyValuePair<int, string>>();
                // This list is built whatever rules are switched on. Each case in the row loop
                // checks its own rule before testing the value.
                if (lAllFieldNames.Contains("id")) lOverArchingEmptyValues.Add(new KeyValuePair<int, string>(lAllFieldNames.GetArrayIndex("id"), "id"));
                if (lAllFieldNames.Contains("datecreated")) lOverArchingEmptyValues.Add(new KeyValuePair<int, string>(lAllFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (lAllFieldNames.Contains("datemodified")) lOverArchingEmptyValues.Add(new KeyValuePair<int, string>(lAllFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (lAllFieldNames.Contains("state")) lOverArchingEmptyValues.Add(new KeyValuePair<int, string>(lAllFieldNames.GetArrayIndex("state"), "state"));
                if (lAllFieldNames.Contains("formatid")) lOverArchingEmptyValues.Add(new KeyValuePair<int, string>(lAllFieldNames.GetArrayIndex("formatid"), "formatid"));
                if (lAllFieldNames.Contains("sequence")) lOverArchingEmptyValues.Add(new KeyValuePair<int, string>(lAllFieldNames.GetArrayIndex("sequence"), "sequence"));

                // The table is only read when at least one field has a check to run.
                if ((lOverArchingNotNull.Count > 0) || (lOverArchingDatesLowerLimit.Count > 0) || (lOverArchingEmptyValues.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.bacsformat,Summary,Invalid values");

                    SqlDataReader lrsSQL = Database.GetDataReader("SELECT * FROM [bacsformat]", "bacsformat");
                    if (lrsSQL != null)
                    {
                        int i = 0;
                        // Passed to every log call. It is true only until the first finding is
                        // logged for this scan, and that finding gets the first-entry treatment.
                        bool isFirst = true;
                        int lBatchCount = 0;
                        string lExpression = string.Empty;

                        // Cancellation is checked before each row is read. Leaving the loop early
                        // still reaches the Close call below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && (lrsSQL.Read()))
                        {
                            List<string> lErrorFields = new List<string>();
                            // Null entries
                            foreach (string fieldName in lOverArchingNotNull)
                            {
                                try
                                {
                                    // A value that cannot be converted, such as a decimal too
                                    // large for the provider, throws here rather than returning
                                    // null.
                                    lExpression = lrsSQL[fieldName].ToString();
                                }
                                catch (InvalidOperationException iOperEx)
                                {
                                    // The provider's own message is swapped for a plainer
                                    // explanation when a stored decimal is too large to read.
                                    if (iOperEx.Message.StartsWith("The provider could not determine the Decimal value")) HealthCheckerFeedback.LogTableError("bacsformat", lrsSQL, "Cannot read value from 'bacsformat." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", isFirst);
                                    else HealthCheckerFeedback.LogTableError("bacsformat", lrsSQL, "Cannot read value from 'bacsformat." + fieldName + "'. Reason: " + iOperEx.Message + ".", "id", "Unique ID", isFirst);
                                    // Recording the field stops the empty-value pass below from
                                    // reading the same unreadable value again and logging a second
                                    // error.
                                    lErrorFields.Add(fieldName);
                                    isFirst = false;
                                }
                                catch (System.Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("bacsformat", lrsSQL, "Cannot read value from 'bacsformat." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", isFirst);
                                    isFirst = false;
                                }

                                // The counter goes up once per field read, not once per row. A
                                // batch message is logged every 100000 reads.
                                i += 1;
                                // Update user as we process
                                if (i == 100000)
                                {
                                    lBatchCount += 1;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", lBatchCount));
                                    i = 0;
                                }
                            }

                            // Early dates
                            foreach (KeyValuePair<int, string> fieldInfo in lOverArchingDatesLowerLimit)
                            {
                                // Null dates are left to the empty-value checks. Only non-null
                                // dates earlier than 1899 are reported here.
                                if (!lrsSQL.IsDBNull(fieldInfo.Key) && (lrsSQL.GetDateTime(fieldInfo.Key).Year < 1899))
                                {
                                    DateTime lDate = lrsSQL.GetDateTime(fieldInfo.Key);
                                    // 1753 is the lowest year the SQL Server datetime type can
                                    // store, so an earlier date is an error. A date from 1753 to
                                    // 1898 is only a warning.
                                    if (lDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("bacsformat", lrsSQL, "Invalid date '" + lDate.ToString("dd/MM/yyyy") + "' in field '" + fieldInfo.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("bacsformat", lrsSQL, "Suspect date '" + lDate.ToString("dd/MM/yyyy") + "' in field '" + fieldInfo.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Empty values
                            bool lRecordIsDeleted = lAllFieldNames.Contains("state") && (lrsSQL["state"].ToString() == "2");

                            // Rows whose state is "2" are treated as deleted. For them,
                            // empty-value findings are logged as warnings instead of errors.
                            foreach (KeyValuePair<int, string> fieldInfo in lOverArchingEmptyValues)
                            {
                                // Fields that already failed to read in the not-null pass are
                                // skipped.
                                if (!lErrorFields.Contains(fieldInfo.Value))
                                {
                                    switch (fieldInfo.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                            {
                                                // A null id is always empty. A zero id counts as
                                                // empty only outside a pre-migration check.
                                                if (lrsSQL.IsDBNull(fieldInfo.Key) || ((lrsSQL.GetInt32Safe(fieldInfo.Key) == 0) && !IsPreMigrationHealthCheck))
                                                {
                                                    if (lRecordIsDeleted) HealthCheckerFeedback.LogTableWarning("bacsformat", lrsSQL, "Field 'bacsformat.id' value is empty but should have a value", "id", "Unique ID", isFirst);
                                                    else HealthCheckerFeedback.LogTableError("bacsformat", lrsSQL, "Field 'bacsformat.id' value is empty but should have a value", "id", "Unique ID", isFirst);
                                                    isFirst = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                            {
                                                // A date equal to VariantBlankDate counts as empty,
                                                // the same as a null.
                                                if (lrsSQL.IsDBNull(fieldInfo.Key) || (lrsSQL.GetDateTime(fieldInfo.Key) == VariantBlankDate))
                                                {
                                                    if (lRecordIsDeleted) HealthCheckerFeedback.LogTableWarning("bacsformat", lrsSQL, "Field 'bacsformat.datecreated' value is empty but should have a value", "id", "Unique ID", isFirst);
                                                    else HealthCheckerFeedback.LogTableError("bacsformat", lrsSQL, "Field 'bacsformat.datecreated' value is empty but should have a value", "id", "Unique ID", isFirst);
                                                    isFirst = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                            {
                                                if (lrsSQL.IsDBNull(fieldInfo.Key) || (lrsSQL.GetDateTime(fieldInfo.Key) == VariantBlankDate))
                                                {
                                                    if (lRecordIsDeleted) HealthCheckerFeedback.LogTableWarning("bacsformat", lrsSQL, "Field 'bacsformat.datemodified' value is empty but should have a value", "id", "Unique ID", isFirst);
                                                    else HealthCheckerFeedback.LogTableError("bacsformat", lrsSQL, "Field 'bacsformat.datemodified' value is empty but should have a value", "id", "Unique ID", isFirst);
                                                    isFirst = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                            {
                                                // A state of zero counts as empty, the same as a
                                                // null.
                                                if (lrsSQL.IsDBNull(fieldInfo.Key) || (lrsSQL.GetInt16Safe(fieldInfo.Key) == 0))
                                                {
                                                    if (lRecordIsDeleted) HealthCheckerFeedback.LogTableWarning("bacsformat", lrsSQL, "Field 'bacsformat.state' value is empty but should have a value", "id", "Unique ID", isFirst);
                                                    else HealthCheckerFeedback.LogTableError("bacsformat", lrsSQL, "Field 'bacsformat.state' value is empty but should have a value", "id", "Unique ID", isFirst);
                                                    isFirst = false;
                                                }
                                            }
                                            break;
                                        case "formatid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LowerLimit))
                                            {
                                                if (!lrsSQL.IsDBNull(fieldInfo.Key))
                                                {
                                                    decimal lValue = lrsSQL.GetDecimalSafe(fieldInfo.Key);
                                                    decimal lLower = -99;

                                                    // Zero is exempt from both limits. Allowed values
                                                    // run from -99 to 999, so -100 or 1000 is logged as
                                                    // an error and 0 passes.
                                                    if ((lValue != 0) && (lrsSQL.FieldValueIsLess(fieldInfo.Key, lLower)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("bacsformat", lrsSQL, string.Format("Field 'bacsformat.formatid' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", lValue), "id", "Unique ID", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.UpperLimit))
                                            {
                                                if (!lrsSQL.IsDBNull(fieldInfo.Key))
                                                {
                                                    decimal lValue = lrsSQL.GetDecimalSafe(fieldInfo.Key);
                                                    decimal lUpper = 999;

                                                    // The FieldValueIsLess and FieldValueIsGreater
                                                    // helpers do the comparison on the field itself.
                                                    // lValue is only used to test for zero and to show
                                                    // the value in the message.
                                                    if ((lValue != 0) && (lrsSQL.FieldValueIsGreater(fieldInfo.Key, lUpper)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("bacsformat", lrsSQL, string.Format("Field 'bacsformat.formatid' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", lValue), "id", "Unique ID", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sequence":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LowerLimit))
                                            {
                                                if (!lrsSQL.IsDBNull(fieldInfo.Key))
                                                {
                                                    decimal lValue = lrsSQL.GetDecimalSafe(fieldInfo.Key);
                                                    // Allowed values for sequence run from -9 to 99 and
                                                    // zero is exempt. So -10 or 100 is an error.
                                                    decimal lLower = -9;

                                                    if ((lValue != 0) && (lrsSQL.FieldValueIsLess(fieldInfo.Key, lLower)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("bacsformat", lrsSQL, string.Format("Field 'bacsformat.sequence' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", lValue), "id", "Unique ID", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.UpperLimit))
                                            {
                                                if (!lrsSQL.IsDBNull(fieldInfo.Key))
                                                {
                                                    decimal lValue = lrsSQL.GetDecimalSafe(fieldInfo.Key);
                                                    decimal lUpper = 99;

                                                    if ((lValue != 0) && (lrsSQL.FieldValueIsGreater(fieldInfo.Key, lUpper)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("bacsformat", lrsSQL, string.Format("Field 'bacsformat.sequence' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", lValue), "id", "Unique ID", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                        // Closing the reader here releases the connection for the duplicate query
                        // that follows.
                        lrsSQL.Close();
                        lrsSQL = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.bacsformat,Summary,Invalid values");
                }

                // Duplicates - primary key
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateData))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.bacsformat,Summary,Duplicates");

                    // The duplicate pass is skipped when the scan has been cancelled, during a
                    // pre-migration check, or when there is no id column. Its start and end times
                    // are still logged.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && lAllFieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // One row comes back for each id value that appears more than once, so
                        // each duplicated id is reported once however many copies exist.
                        SqlDataReader lrsSQL = Database.GetDataReader("SELECT [id], count(*) FROM [bacsformat] GROUP BY [id] HAVING count(*) > 1", "bacsformat");
                        if (lrsSQL != null)
                        {
                            int i = 0;
                            while (lrsSQL.Read())
                            {
                                // The first-entry flag is true for the first duplicate. Because
                                // the counter wraps at 100000, it is true again on every 100000th
                                // duplicate after that.
                                HealthCheckerFeedback.LogTableError("bacsformat", lrsSQL, "Duplicate values '" + lrsSQL.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (i == 0));
                                i += 1;
                                if (i == 100000) i = 0;
                            }
                            lrsSQL.Close();
                            lrsSQL = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.bacsformat,Summary,Duplicates");
                }
            }

            // Logged on every path, including when the table does not exist, so each phase start
            // has a matching end.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
