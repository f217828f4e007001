/*
 * Validates the nproj table of a SQL Server company database and reports each finding as an error
 * or warning through HealthCheckerFeedback. When the table exists, it reads the column list and
 * builds three lists of columns to test. A single pass over every row then test-reads values,
 * flags very old dates and flags empty required values. Under the DuplicateValues rule, grouped
 * queries then look for repeated nr_project and id values. The row scan stops, and the duplicate
 * queries are skipped, once the feedback result is marked cancelled; each stage is bracketed by
 * start and end time logging.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    #region Using Directives

    using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
    using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
    using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
    using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;

    #endregion

    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the invalid-value scan and then the duplicate checks for nproj, using DoCheckRule
        /// to decide which checks apply and IsPreMigrationHealthCheck to relax the id checks.
        /// </summary>
        private void ValidateTable_nproj()
        {
            // The phase is opened before the existence check, so the LogPhaseEnd call at the
            // bottom always has a matching start, even when the table is missing.
            HealthCheckerFeedback.LogPhaseStart($"Table nproj", "nproj", "Nominal Project");
            if (Database.DoesTableExist(@"nproj"))
            {
                // Every later check first tests this list with Contains, so columns absent from
                // this database are silently skipped; GetArrayIndex on the same list supplies the
                // ordinal used to read the column.
                var columnNames = Database.GetAllFieldNames(@"nproj", "");
                var nullableFields = new List<string>();
                // Only "id" can ever land here, so this list holds at most one name; these columns
                // are read by name purely to see whether reading them throws.
                if (DoCheckRule(HealthCheckerRuleTypes.NullableField) && columnNames.Contains("id")) nullableFields.Add("id");

                var defaultDateTimeFields = new List<KeyValuePair<int, string>>();
                // Date columns are kept as (ordinal, name) pairs so the row loop can call IsDBNull
                // and GetDateTime by position and still report the column name.
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldMinValueCheck) && columnNames.Contains("datecreated")) defaultDateTimeFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datecreated"), @"datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldMinValueCheck) && columnNames.Contains("datemodified")) defaultDateTimeFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datemodified"), @"datemodified"));

                // No rule gate here: EmptyOrNullNotAllowed is tested per row inside the switch
                // below, so this list is filled whenever the columns exist and can start the row
                // scan on its own.
                var fieldsToBeCheckForEmptyOrNull = new List<KeyValuePair<int, string>>();
                if (columnNames.Contains("id")) fieldsToBeCheckForEmptyOrNull.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("id"), @"id"));
                if (columnNames.Contains("datecreated")) fieldsToBeCheckForEmptyOrNull.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datecreated"), @"datecreated"));
                if (columnNames.Contains("datemodified")) fieldsToBeCheckForEmptyOrNull.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datemodified"), @"datemodified"));
                if (columnNames.Contains("state")) fieldsToBeCheckForEmptyOrNull.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("state"), @"state"));
                if (columnNames.Contains("nr_project")) fieldsToBeCheckForEmptyOrNull.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("nr_project"), @"nr_project"));
                if (columnNames.Contains("nr_desc")) fieldsToBeCheckForEmptyOrNull.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("nr_desc"), @"nr_desc"));

                // The full-table read happens only when at least one list has something to check.
                if (nullableFields.Count > 0 || defaultDateTimeFields.Count > 0 || fieldsToBeCheckForEmptyOrNull.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage(@"Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime(@"DHC.Table.nproj,Summary,Invalid values");
                    // Ordinals taken from columnNames are used against this reader, so SELECT *
                    // must return columns in the same order GetAllFieldNames reported them.
                    var dataReader = Database.GetDataReader(@"SELECT * FROM [nproj]", @"nproj", "");
                    // If no reader is returned, the scan is skipped but the end time below is
                    // still logged.
                    if (dataReader != null)
                    {
                        var recordcount = 0;
                        // Passed to the log calls as true until the first problem is reported in
                        // this scan, then false for the rest of it; the date checks pass a literal
                        // true and do not clear it.
                        var allGoodSoFar = true;
                        var processed = 0;
                        var dummyString = string.Empty;
                        // Cancellation is checked before each row, so a cancel takes effect
                        // between rows rather than mid-row.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // Reset for every row; it records which columns could not be read, so
                            // the empty-value checks below skip them instead of reading them
                            // again.
                            var fieldCausingException = new List<string>();
                            foreach (var fieldName in nullableFields)
                            {
                                try
                                {
                                    // The string is discarded; the read exists only to surface
                                    // provider errors such as an out-of-range decimal.
                                    dummyString = dataReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // This provider message is rewritten into a plain explanation
                                    // that the stored value is too large for the field; any other
                                    // InvalidOperationException keeps its own message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError(@"nproj", dataReader, @"Cannot read value from 'nproj." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "nr_project", "Project", allGoodSoFar);
                                    else
                                        HealthCheckerFeedback.LogTableError(@"nproj", dataReader, @"Cannot read value from 'nproj." + fieldName + "'. Reason: " + ex.Message + ".", "nr_project", "Project", allGoodSoFar);
                                    // Only this handler marks the column as unreadable; a column
                                    // failing with any other exception type, at the handler below,
                                    // is still put through the empty-value check.
                                    fieldCausingException.Add(fieldName);
                                    allGoodSoFar = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError(@"nproj", dataReader, @"Cannot read value from 'nproj." + fieldName + "'. Reason: " + ex.Message + ".", "nr_project", "Project", allGoodSoFar);
                                    allGoodSoFar = false;
                                }
                                // Incremented once per nullable field read, and since that list
                                // holds at most "id" this ticks once per row, only while the
                                // NullableField rule is on; every 100000 ticks a batch progress
                                // message is logged, for example batch 3 after 300000 rows.
                                ++recordcount;
                                if (recordcount == 100000)
                                {
                                    ++processed;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", processed));
                                    recordcount = 0;
                                }
                            }
                            foreach (var fieldInfo in defaultDateTimeFields)
                            {
                                // Dates from 1899 onward pass; anything earlier is reported, and a
                                // null value short-circuits before GetDateTime is called.
                                if (!dataReader.IsDBNull(fieldInfo.Key)
                                    && dataReader.GetDateTime(fieldInfo.Key).Year < 1899)
                                {
                                    DateTime aDateTime = dataReader.GetDateTime(fieldInfo.Key);
                                    // 1753 is the earliest year the SQL Server datetime type
                                    // accepts, so 15/06/1700 is logged as an error while
                                    // 15/06/1850 is only a warning.
                                    if (aDateTime.Year < 1753)
                                        HealthCheckerFeedback.LogTableError(@"nproj", dataReader, @"Invalid date '" + aDateTime.ToString("dd/MM/yyyy") + @"' in field '" + fieldInfo.Value + @"'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning(@"nproj", dataReader, @"Suspect date '" + aDateTime.ToString("dd/MM/yyyy") + @"' in field '" + fieldInfo.Value + @"'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            // Computed once per row: when state is the value "2", every
                            // empty-value finding for that row is logged as a warning instead of
                            // an error.
                            var checkEmptyFieldsAsWarningOnly = (columnNames.Contains("state") && dataReader["state"].ToString() == "2");
                            foreach (var fieldInfo in fieldsToBeCheckForEmptyOrNull)
                            {
                                // Skips columns whose read already failed in this row, avoiding a
                                // second exception and a duplicate report.
                                if (!fieldCausingException.Contains(fieldInfo.Value))
                                {
                                    switch (fieldInfo.Value)
                                    {
                                        case "id":
                                            // A null id is always reported, but a zero id only
                                            // outside a pre-migration check, so pre-migration data
                                            // may carry zero ids without complaint.
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyOrNullNotAllowed) && (dataReader.IsDBNull(fieldInfo.Key) || (dataReader.GetInt32Safe(fieldInfo.Key) == 0 && !IsPreMigrationHealthCheck)))
                                            {
                                                if (checkEmptyFieldsAsWarningOnly)
                                                    HealthCheckerFeedback.LogTableWarning(@"nproj", dataReader, @"Field 'nproj.id' value is empty but should have a value", "nr_project", "Project", allGoodSoFar);
                                                else
                                                    HealthCheckerFeedback.LogTableError(@"nproj", dataReader, @"Field 'nproj.id' value is empty but should have a value", "nr_project", "Project", allGoodSoFar);
                                                allGoodSoFar = false;
                                            }
                                            break;
                                        case "datecreated":
                                            // Besides null, a date equal to VariantBlankDate
                                            // counts as empty; datemodified below uses the same
                                            // test.
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyOrNullNotAllowed) && (dataReader.IsDBNull(fieldInfo.Key) || dataReader.GetDateTime(fieldInfo.Key) == VariantBlankDate))
                                            {
                                                if (checkEmptyFieldsAsWarningOnly)
                                                    HealthCheckerFeedback.LogTableWarning(@"nproj", dataReader, @"Field 'nproj.datecreated' value is empty but should have a value", "nr_project", "Project", allGoodSoFar);
                                                else
                                                    HealthCheckerFeedback.LogTableError(@"nproj", dataReader, @"Field 'nproj.datecreated' value is empty but should have a value", "nr_project", "Project", allGoodSoFar);
                                                allGoodSoFar = false;
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyOrNullNotAllowed) && (dataReader.IsDBNull(fieldInfo.Key) || dataReader.GetDateTime(fieldInfo.Key) == VariantBlankDate))
                                            {
                                                if (checkEmptyFieldsAsWarningOnly)
                                                    HealthCheckerFeedback.LogTableWarning(@"nproj", dataReader, @"Field 'nproj.datemodified' value is empty but should have a value", "nr_project", "Project", allGoodSoFar);
                                                else
                                                    HealthCheckerFeedback.LogTableError(@"nproj", dataReader, @"Field 'nproj.datemodified' value is empty but should have a value", "nr_project", "Project", allGoodSoFar);
                                                allGoodSoFar = false;
                                            }
                                            break;
                                        case "state":
                                            // Read as a 16-bit integer; null or 0 counts as empty,
                                            // which also lets the state-"2" warning rule apply
                                            // only to rows whose state is set.
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyOrNullNotAllowed) && (dataReader.IsDBNull(fieldInfo.Key) || dataReader.GetInt16Safe(fieldInfo.Key) == 0))
                                            {
                                                if (checkEmptyFieldsAsWarningOnly)
                                                    HealthCheckerFeedback.LogTableWarning(@"nproj", dataReader, @"Field 'nproj.state' value is empty but should have a value", "nr_project", "Project", allGoodSoFar);
                                                else
                                                    HealthCheckerFeedback.LogTableError(@"nproj", dataReader, @"Field 'nproj.state' value is empty but should have a value", "nr_project", "Project", allGoodSoFar);
                                                allGoodSoFar = false;
                                            }
                                            break;
                                        case "nr_project":
                                            // Text columns count as empty when null or when
                                            // GetStringSafe returns an empty string; nr_desc below
                                            // uses the same test.
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyOrNullNotAllowed) && (dataReader.IsDBNull(fieldInfo.Key) || dataReader.GetStringSafe(fieldInfo.Key) == ""))
                                            {
                                                if (checkEmptyFieldsAsWarningOnly)
                                                    HealthCheckerFeedback.LogTableWarning(@"nproj", dataReader, @"Field 'nproj.nr_project' value is empty but should have a value", "nr_project", "Project", allGoodSoFar);
                                                else
                                                    HealthCheckerFeedback.LogTableError(@"nproj", dataReader, @"Field 'nproj.nr_project' value is empty but should have a value", "nr_project", "Project", allGoodSoFar);
                                                allGoodSoFar = false;
                                            }
                                            break;
                                        case "nr_desc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyOrNullNotAllowed) && (dataReader.IsDBNull(fieldInfo.Key) || dataReader.GetStringSafe(fieldInfo.Key) == ""))
                                            {
                                                if (checkEmptyFieldsAsWarningOnly)
                                                    HealthCheckerFeedback.LogTableWarning(@"nproj", dataReader, @"Field 'nproj.nr_desc' value is empty but should have a value", "nr_project", "Project", allGoodSoFar);
                                                else
                                                    HealthCheckerFeedback.LogTableError(@"nproj", dataReader, @"Field 'nproj.nr_desc' value is empty but should have a value", "nr_project", "Project", allGoodSoFar);
                                                allGoodSoFar = false;
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The scan reader is closed here, before the duplicate stage opens its own
                        // readers on the same table.
                        dataReader.Close();
                        dataReader = null;
                    }
                    HealthCheckerFeedback.LogEndTime(@"DHC.Table.nproj,Summary,Invalid values");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValues))
                {
                    HealthCheckerFeedback.LogStartTime(@"DHC.Table.nproj,Summary,Duplicates");
                    // Checked again here so a cancel during the scan also skips the duplicate
                    // queries.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && columnNames.Contains("nr_project"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage(@"Checking for duplicates");
                        // The grouping returns one row per repeated value: if three rows share
                        // project "P1", a single row ("P1", 3) comes back and one error is logged
                        // for it.
                        var dataReader = Database.GetDataReader(@"SELECT [nr_project], count(*) FROM [nproj] GROUP BY [nr_project] HAVING count(*) > 1", @"nproj", "");
                        if (dataReader != null)
                        {
                            var recordCount = 0;
                            while (dataReader.Read())
                            {
                                // The last argument is true for the first reported duplicate and
                                // again after each counter reset below.
                                HealthCheckerFeedback.LogTableError(@"nproj", dataReader, @"Duplicate values '" + dataReader.GetExpression("nr_project") + "' found in 'nr_project'. This should be unique.", "nr_project", "Project", (recordCount == 0));
                                ++recordCount;
                                // Resetting at 100000 makes the flag true again on the 100001st,
                                // 200001st and later results.
                                if (recordCount == 100000) recordCount = 0;
                            }
                            dataReader.Close();
                            dataReader = null;
                        }
                    }
                    // The id duplicate check is skipped for pre-migration checks, matching the id
                    // empty check above, which tolerates zero ids then.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && columnNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage(@"Checking for duplicates");
                        var dataReader = Database.GetDataReader(@"SELECT [id], count(*) FROM [nproj] GROUP BY [id] HAVING count(*) > 1", @"nproj", "");
                        if (dataReader != null)
                        {
                            var recordCount = 0;
                            while (dataReader.Read())
                            {
                                // Reported against the "id" column and its label, rather than
                                // nr_project as in the earlier checks.
                                HealthCheckerFeedback.LogTableError(@"nproj", dataReader, @"Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique Id", (recordCount == 0));
                                ++recordCount;
                                // Same reset as the nr_project loop, so the flag is true again on
                                // the 100001st reported id.
                                if (recordCount == 100000) recordCount = 0;
                            }
                            dataReader.Close();
                            dataReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime(@"DHC.Table.nproj,Summary,Duplicates");
                }
            }
            // Reached whether or not the table exists, closing the phase opened at the top of the
            // method.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
