/*
 * Scans the dmactcont table of a SQL Server company database and reports bad data through
 * HealthCheckerFeedback as errors or warnings. When the table exists, one pass over its rows reads
 * the string columns, checks the two date columns for very old values and tests seven columns for
 * empty values. After that, an aggregate query finds repeated id values, and two outer-join
 * queries find rows whose activid or contid has no parent in dmactiv or dmcont. Each check is
 * gated by DoCheckRule for its rule type and by whether the column exists, and the passes stop
 * early once Result.ProcessCancelled is set. Timed sections are bracketed by matching
 * LogStartTime/LogEndTime keys, and the whole table sits between LogPhaseStart and LogPhaseEnd.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.SqlClient;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the checks in a fixed order: the per-row value pass, then duplicates, then orphans.
        /// If the table is missing, every check is skipped but the phase is still closed at the
        /// end.
        /// </summary>
        void ValidateTable_dmactcont()
        {
            // LogPhaseEnd at the bottom closes this phase whether or not the table exists, so the
            // two calls must stay paired.
            HealthCheckerFeedback.LogPhaseStart(@"Table dmactcont", "dmactcont", "Contacts/Activities");

            // Does the table exist?
            if (this.Database.DoesTableExist("dmactcont"))
            {
                // Every later check depends on a column appearing in this array, so a column
                // absent from the live table is skipped rather than queried.
                string[] fieldNames = this.Database.GetAllFieldNames("dmactcont", "");
                // Only these four columns are read as text. The read itself is the test, since a
                // value that cannot be converted throws and is then reported.
                List<string> stringFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.StringFieldsInvalidCharacters) && fieldNames.Contains("id")) stringFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.StringFieldsInvalidCharacters) && fieldNames.Contains("actcontid")) stringFields.Add("actcontid");
                if (DoCheckRule(HealthCheckerRuleTypes.StringFieldsInvalidCharacters) && fieldNames.Contains("activid")) stringFields.Add("activid");
                if (DoCheckRule(HealthCheckerRuleTypes.StringFieldsInvalidCharacters) && fieldNames.Contains("contid")) stringFields.Add("contid");

                // Each pair holds an ordinal and a name. The ordinal is the column's position in
                // fieldNames and is used directly against the SELECT * reader, so fieldNames must
                // list columns in the reader's order.
                List<KeyValuePair<int, string>> datetimes = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeMinimumValidation) && fieldNames.Contains("datecreated")) datetimes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeMinimumValidation) && fieldNames.Contains("datemodified")) datetimes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));

                // This list is built whatever the rule settings are, because
                // MandatoryFieldNoEmptyValue is tested per case inside the loop. As a result it is
                // non-empty whenever any of these columns exists, which is enough to start the
                // full-table scan below.
                List<KeyValuePair<int, string>> mandatory = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id")) mandatory.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) mandatory.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) mandatory.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state")) mandatory.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("actcontid")) mandatory.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("actcontid"), "actcontid"));
                if (fieldNames.Contains("activid")) mandatory.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("activid"), "activid"));
                if (fieldNames.Contains("contid")) mandatory.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("contid"), "contid"));

                // The full-table read runs only if at least one check has a column to look at.
                if (stringFields.Count > 0 || datetimes.Count > 0 || mandatory.Count > 0)
                {
                    // Check for invalid string fields and invalid dates
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime(@"DHC.Table.dmactcont,Summary,Invalid values");
                    // Whole rows are read so the logging calls receive the current record. If the
                    // reader is null, the scan is skipped but the timing section is still closed.
                    SqlDataReader dataReader = Database.GetDataReader(@"SELECT * FROM [dmactcont]", "dmactcont", "");
                    if (dataReader != null)
                    {
                        // This counts column reads, not rows. With four string columns, a batch
                        // message appears about every 25,000 rows.
                        int refreshFeedbackCounter = 0;
                        // Passed to the string and mandatory logging calls, and cleared after the
                        // first problem either of them logs.
                        bool isFirstIteration = true;
                        int batchNumber = 0;
                        string strValue = string.Empty;
                        while (dataReader.Read())
                        {
                            // Cancellation is checked once per row. Breaking out still falls
                            // through to closing the reader and writing the end time.
                            if (HealthCheckerFeedback.Result.ProcessCancelled) break;
                            // Holds the columns whose read failed with InvalidOperationException
                            // on this row. The mandatory checks skip these columns, so the same
                            // value is not read and reported again.
                            List<string> columnsWithValueCountIssues = new List<string>();

                            // Check for invalid string fields
                            foreach (string columnName in stringFields)
                            {
                                try
                                {
                                    // Reading through the indexer forces conversion of the stored
                                    // value. The resulting text is not examined further.
                                    strValue = dataReader[columnName].ToString();
                                }
                                catch (InvalidOperationException ioe)
                                {
                                    // The decimal-overflow message is replaced by an explanation
                                    // of the likely cause. Any other InvalidOperationException
                                    // text is passed through as the reason.
                                    if (ioe.Message.StartsWith("The provider could not determine the Decimal value")) HealthCheckerFeedback.LogTableError(@"dmactcont", dataReader, "Cannot read value from '" + "dmactcont" + "." + columnName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", @"id", @"Id", isFirstIteration);
                                    else HealthCheckerFeedback.LogTableError(@"dmactcont", dataReader, "Cannot read value from '" + "dmactcont" + "." + columnName + "'. Reason: " + ioe.Message + ".", @"id", @"Id", isFirstIteration);
                                    // Marks the column so its mandatory-field check is skipped for
                                    // this row.
                                    columnsWithValueCountIssues.Add(columnName);
                                    isFirstIteration = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are reported, but the column is not added
                                    // to the skip list, so its mandatory check still runs on this
                                    // row.
                                    HealthCheckerFeedback.LogTableError(@"dmactcont", dataReader, "Cannot read value from '" + "dmactcont" + "." + columnName + "'. Reason: " + ex.Message + ".", @"id", @"Id", isFirstIteration);
                                    isFirstIteration = false;
                                }
                                refreshFeedbackCounter++;
                                // Example: the 100,000th column read reports batch 1 and resets
                                // the counter, and the 200,000th reports batch 2.
                                if (refreshFeedbackCounter == 100000)
                                {
                                    batchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                                    refreshFeedbackCounter = 0;
                                }
                            }

                            // Check for invalid date fields
                            foreach (KeyValuePair<int, string> fieldInfo in datetimes)
                            {
                                // Null dates are ignored, and only years before 1899 go on to be
                                // classified.
                                if ((!dataReader.IsDBNull(fieldInfo.Key)) && (dataReader.GetDateTime(fieldInfo.Key).Year < 1899))
                                {
                                    DateTime fieldValue = dataReader.GetDateTime(fieldInfo.Key);
                                    // Example: a year of 1700 is an error, since SQL Server's
                                    // datetime type starts at 1753. A year of 1850 passes that
                                    // test and is logged only as a warning.
                                    if (fieldValue.Year < 1753) HealthCheckerFeedback.LogTableError(@"dmactcont", dataReader, "Invalid date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + fieldInfo.Value + "'. Cannot have a date prior to 01/01/1753.", @"id", "Unique ID", true);
                                    else HealthCheckerFeedback.LogTableWarning(@"dmactcont", dataReader, "Suspect date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + fieldInfo.Value + "'. Very old date encountered.", @"id", "Unique ID", true);
                                }
                            }

                            // Rows whose state reads as "2" have their empty-field findings below
                            // downgraded from errors to warnings. The Contains test comes first so
                            // the state column is read only when it exists.
                            bool isAnOrphansRecord = fieldNames.Contains("state") && dataReader["state"].ToString() == "2";

                            // Check mandatory fields
                            foreach (KeyValuePair<int, string> fieldInfo in mandatory)
                            {
                                // Skips a column whose value already failed to read in the string
                                // check on this row.
                                if (!columnsWithValueCountIssues.Contains(fieldInfo.Value))
                                {
                                    // Each case reads its column with an accessor suited to its
                                    // type. Null always counts as empty, and so does zero for the
                                    // numeric columns or VariantBlankDate for the dates.
                                    switch (fieldInfo.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFieldNoEmptyValue))
                                            {
                                                // A null id is always empty, but a zero id counts as
                                                // empty only outside a pre-migration check. For
                                                // example, id 0 is reported in a normal run and
                                                // accepted in a pre-migration run.
                                                if ((dataReader.IsDBNull(fieldInfo.Key)) || ((dataReader.GetInt32Safe(fieldInfo.Key) == 0) && (!IsPreMigrationHealthCheck)))
                                                {
                                                    if (isAnOrphansRecord) HealthCheckerFeedback.LogTableWarning(@"dmactcont", dataReader, "Field 'dmactcont.id' value is empty but should have a value", @"id", "Id", isFirstIteration);
                                                    else HealthCheckerFeedback.LogTableError(@"dmactcont", dataReader, "Field 'dmactcont.id' value is empty but should have a value", @"id", "Id", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFieldNoEmptyValue))
                                            {
                                                // A date equal to VariantBlankDate is treated as
                                                // blank, exactly like null.
                                                if ((dataReader.IsDBNull(fieldInfo.Key)) || (dataReader.GetDateTime(fieldInfo.Key) == this.VariantBlankDate))
                                                {
                                                    if (isAnOrphansRecord) HealthCheckerFeedback.LogTableWarning(@"dmactcont", dataReader, "Field 'dmactcont.datecreated' value is empty but should have a value", @"id", "Id", isFirstIteration);
                                                    else HealthCheckerFeedback.LogTableError(@"dmactcont", dataReader, "Field 'dmactcont.datecreated' value is empty but should have a value", @"id", "Id", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFieldNoEmptyValue))
                                            {
                                                // Uses the same rule as datecreated: null or
                                                // VariantBlankDate counts as empty.
                                                if ((dataReader.IsDBNull(fieldInfo.Key)) || (dataReader.GetDateTime(fieldInfo.Key) == this.VariantBlankDate))
                                                {
                                                    if (isAnOrphansRecord) HealthCheckerFeedback.LogTableWarning(@"dmactcont", dataReader, "Field 'dmactcont.datemodified' value is empty but should have a value", @"id", "Id", isFirstIteration);
                                                    else HealthCheckerFeedback.LogTableError(@"dmactcont", dataReader, "Field 'dmactcont.datemodified' value is empty but should have a value", @"id", "Id", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFieldNoEmptyValue))
                                            {
                                                // state is read as a 16-bit value, and 0 or null
                                                // counts as empty. A state of 2 is not empty here,
                                                // but it does turn the row's errors into warnings.
                                                if ((dataReader.IsDBNull(fieldInfo.Key)) || (dataReader.GetInt16Safe(fieldInfo.Key) == 0))
                                                {
                                                    if (isAnOrphansRecord) HealthCheckerFeedback.LogTableWarning(@"dmactcont", dataReader, "Field 'dmactcont.state' value is empty but should have a value", @"id", "Id", isFirstIteration);
                                                    else HealthCheckerFeedback.LogTableError(@"dmactcont", dataReader, "Field 'dmactcont.state' value is empty but should have a value", @"id", "Id", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                            break;

                                        case "actcontid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFieldNoEmptyValue))
                                            {
                                                // Zero counts as no value for this key. Unlike id,
                                                // this applies in pre-migration runs too.
                                                if ((dataReader.IsDBNull(fieldInfo.Key)) || (dataReader.GetInt32Safe(fieldInfo.Key) == 0))
                                                {
                                                    if (isAnOrphansRecord) HealthCheckerFeedback.LogTableWarning(@"dmactcont", dataReader, "Field 'dmactcont.actcontid' value is empty but should have a value", @"id", "Id", isFirstIteration);
                                                    else HealthCheckerFeedback.LogTableError(@"dmactcont", dataReader, "Field 'dmactcont.actcontid' value is empty but should have a value", @"id", "Id", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                            break;

                                        case "activid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFieldNoEmptyValue))
                                            {
                                                // A zero activid is reported here as empty. The
                                                // orphan query below excludes zero, so such a row is
                                                // reported once rather than twice.
                                                if ((dataReader.IsDBNull(fieldInfo.Key)) || (dataReader.GetInt32Safe(fieldInfo.Key) == 0))
                                                {
                                                    if (isAnOrphansRecord) HealthCheckerFeedback.LogTableWarning(@"dmactcont", dataReader, "Field 'dmactcont.activid' value is empty but should have a value", @"id", "Id", isFirstIteration);
                                                    else HealthCheckerFeedback.LogTableError(@"dmactcont", dataReader, "Field 'dmactcont.activid' value is empty but should have a value", @"id", "Id", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                            break;

                                        case "contid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFieldNoEmptyValue))
                                            {
                                                // The same empty rule applies to contid, and zero is
                                                // likewise excluded by the dmcont orphan query.
                                                if ((dataReader.IsDBNull(fieldInfo.Key)) || (dataReader.GetInt32Safe(fieldInfo.Key) == 0))
                                                {
                                                    if (isAnOrphansRecord) HealthCheckerFeedback.LogTableWarning(@"dmactcont", dataReader, "Field 'dmactcont.contid' value is empty but should have a value", @"id", "Id", isFirstIteration);
                                                    else HealthCheckerFeedback.LogTableError(@"dmactcont", dataReader, "Field 'dmactcont.contid' value is empty but should have a value", @"id", "Id", isFirstIteration);
                                                    isFirstIteration = false;
                                                }
                                            }
                                            break;

                                    }
                                }
                            }
                        }
                        // The reader is closed after the loop, including after a cancellation,
                        // before the next query opens its own.
                        dataReader.Close();
                        dataReader = null;
                    }
                    // Closes the timing section opened with the same key above, even when no
                    // reader was returned.
                    HealthCheckerFeedback.LogEndTime(@"DHC.Table.dmactcont,Summary,Invalid values");
                }

                // Check for duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.UniqueFieldDuplicates))
                {
                    // Timing starts whenever the rule is on, even if the condition on the next
                    // line then skips the query.
                    HealthCheckerFeedback.LogStartTime(@"DHC.Table.dmactcont,Summary,Duplicates");
                    // The duplicate check is skipped on cancellation, in pre-migration runs, and
                    // when the table has no id column.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck) && (fieldNames.Contains("id")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Returns one row per id value that occurs more than once. For example,
                        // three rows sharing id 42 produce a single report.
                        SqlDataReader dataReader = Database.GetDataReader(@"SELECT [id], count(*) FROM [dmactcont] GROUP BY [id] HAVING count(*) > 1", "dmactcont", "");
                        if (dataReader != null)
                        {
                            int refreshFeedbackCounter = 0;
                            while (dataReader.Read())
                            {
                                // The last argument is true for the first reported duplicate and
                                // again each time the counter wraps at 100,000.
                                HealthCheckerFeedback.LogTableError(@"dmactcont", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", @"id", "Id", refreshFeedbackCounter == 0);
                                refreshFeedbackCounter++;
                                if (refreshFeedbackCounter == 100000) refreshFeedbackCounter = 0;
                            }
                            // Closed before the orphan queries open their own readers.
                            dataReader.Close();
                            dataReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime(@"DHC.Table.dmactcont,Summary,Duplicates");
                }

                // Check for orphans
                if (DoCheckRule(HealthCheckerRuleTypes.RelationalOrphansAndReferentialIntegrity))
                {
                    // Each parent relation is checked separately, and only if the child column
                    // exists in this table.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("activid")))
                    {
                        HealthCheckerFeedback.LogStartTime(@"DHC.Table.dmactcont,dmactiv,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // If the field list returned for dmactiv lacks activid, the join below is
                        // not attempted.
                        string[] parentFields = this.Database.GetAllFieldNames("dmactiv", "dmactcont");
                        if (parentFields.Contains("activid"))
                        {
                            // The left join keeps child rows that have no matching parent. The <>
                            // 0 test excludes zero keys, and in SQL a null activid also fails that
                            // test, so null keys are not reported either.
                            SqlDataReader dataReader = Database.GetDataReader(@"SELECT child.* FROM [dmactcont] child LEFT OUTER JOIN [dmactiv] parent on child.[activid] = parent.[activid] where parent.[activid] is null and (child.[activid] <> (0)) ", "dmactcont", "");
                            if (dataReader != null)
                            {
                                int refreshFeedbackCounter = 0;
                                while (dataReader.Read())
                                {
                                    // Reports the unmatched key value. The logger receives the
                                    // full child row because the query selects child.*.
                                    HealthCheckerFeedback.LogTableError(@"dmactcont", dataReader, "Referential integrity issue. No matching record can be found in 'dmactiv' for foreign key '" + dataReader["activid"].ToKeyDisplayText() + "'", @"id", "Id", refreshFeedbackCounter == 0);
                                    refreshFeedbackCounter++;
                                    if (refreshFeedbackCounter == 100000) refreshFeedbackCounter = 0;
                                }
                                dataReader.Close();
                                dataReader = null;
                            }
                        }
                        // Closes the dmactiv timing section even when the parent has no activid
                        // column.
                        HealthCheckerFeedback.LogEndTime(@"DHC.Table.dmactcont,dmactiv,Orphans");
                    }

                    // Checks contid against dmcont independently of the dmactiv check, so a
                    // missing activid column does not stop it.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("contid")))
                    {
                        HealthCheckerFeedback.LogStartTime(@"DHC.Table.dmactcont,dmcont,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] parentFields = this.Database.GetAllFieldNames("dmcont", "dmactcont");
                        // Uses the same guard as dmactiv: the join runs only if dmcont reports a
                        // contid column.
                        if (parentFields.Contains("contid"))
                        {
                            // Has the same shape as the dmactiv query and returns child rows with
                            // a non-zero contid that matches no dmcont row.
                            SqlDataReader dataReader = Database.GetDataReader(@"SELECT child.* FROM [dmactcont] child LEFT OUTER JOIN [dmcont] parent on child.[contid] = parent.[contid] where parent.[contid] is null and (child.[contid] <> (0)) ", "dmactcont", "");
                            if (dataReader != null)
                            {
                                int refreshFeedbackCounter = 0;
                                while (dataReader.Read())
                                {
                                    // As with the other report loops, the last argument is true
                                    // for the first row and after every wrap at 100,000.
                                    HealthCheckerFeedback.LogTableError(@"dmactcont", dataReader, "Referential integrity issue. No matching record can be found in 'dmcont' for foreign key '" + dataReader["contid"].ToKeyDisplayText() + "'", @"id", "Id", refreshFeedbackCounter == 0);
                                    refreshFeedbackCounter++;
                                    if (refreshFeedbackCounter == 100000) refreshFeedbackCounter = 0;
                                }
                                dataReader.Close();
                                dataReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime(@"DHC.Table.dmactcont,dmcont,Orphans");
                    }
                    // Written once for the orphan section whenever the rule is on.
                    HealthCheckerFeedback.LogEndTime(@"DHC.Table.dmactcont,Orphans");
                }
            }

            // Closes the phase opened at the start, and is reached whether or not the table
            // existed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
