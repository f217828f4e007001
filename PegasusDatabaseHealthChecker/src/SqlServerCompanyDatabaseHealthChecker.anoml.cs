/*
 * Scans the anoml table for bad data and reports each finding through HealthCheckerFeedback as a
 * table error or warning, keyed by the id column. A first pass reads every row once with a single
 * SqlDataReader. It checks whether raw values can be read, looks for very old dates, empty
 * required fields, unrecognised codes and numeric limits, and skips the later checks for any field
 * that failed to read on that row. Separate queries then look for duplicate ids and for rows whose
 * foreign keys have no parent in nacnt, njob or nproj. Each stage is gated by DoCheckRule and by
 * the presence of the columns it needs, and no new work starts once the run is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        private void ValidateTable_anoml()
        {
            // tableName is passed to every log call and reader query, but the SQL text names
            // [anoml] directly, so both must change together.
            const string tableName = "anoml";

            HealthCheckerFeedback.LogPhaseStart("Table anoml", tableName, "Nominal Transfer");
            if (Database.DoesTableExist(tableName))
            {
                // Column names come from the live table, so every check below is limited to
                // columns that actually exist; a missing column is silently skipped rather than
                // reported.
                string[] fieldNames = Database.GetAllFieldNames(tableName, "");

                // Fields whose raw value must be readable from the database
                List<string> readableFields = new List<string>();
                // Readability is tested only when the InvalidFields rule is on; with it off this
                // list stays empty and the per-row readability loop does nothing.
                foreach (string fieldName in new[] { "id", "ax_value", "ax_fvalue", "ax_fcrate", "ax_fcdec", "ax_jrnl" })
                {
                    if (DoCheckRule(HealthCheckerRuleTypes.InvalidFields) && fieldNames.Contains(fieldName))
                        readableFields.Add(fieldName);
                }

                // Date fields checked for very old dates
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // Each date field is stored with its ordinal so the row loop can call IsDBNull and
                // GetDateTime by index; the list stays empty when the InvalidDates rule is off.
                foreach (string fieldName in new[] { "datecreated", "datemodified", "ax_date", "ax_nlpdate" })
                {
                    if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains(fieldName))
                        dateFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, fieldName), fieldName));
                }

                // Fields checked for empty values, codes and value limits
                List<KeyValuePair<int, string>> valueFields = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, this one ignores rules, because each case in the row
                // loop checks its own rule.
                foreach (string fieldName in new[] { "id", "datecreated", "datemodified", "state", "ax_source", "ax_value", "ax_done", "ax_fvalue", "ax_fcrate", "ax_fcdec", "ax_jrnl" })
                {
                    if (fieldNames.Contains(fieldName))
                        valueFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, fieldName), fieldName));
                }

                // valueFields alone makes this true whenever any one of its eleven listed columns
                // exists, so the table is usually scanned even when every value rule is switched
                // off.
                if (readableFields.Count > 0 || dateFields.Count > 0 || valueFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.anoml,Summary,Invalid values");
                    // A null reader skips all row checks, but the end time is still logged below.
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [anoml]", tableName, "");
                    if (reader != null)
                    {
                        // readCount drives the progress batches and batchNumber numbers them.
                        // isFirstMessage is captured by the three lambdas below and by the row
                        // loop, so whichever logs first clears it for all of them.
                        int readCount = 0;
                        bool isFirstMessage = true;
                        int batchNumber = 0;

                        // An empty required value becomes a warning when the current row is not
                        // posted and an error otherwise; the reader is captured, so the message
                        // refers to the row being read.
                        Action<string, bool> logEmptyValue = (fieldName, isNotPosted) =>
                        {
                            string message = "Field 'anoml." + fieldName + "' value is empty but should have a value";
                            if (isNotPosted)
                                HealthCheckerFeedback.LogTableWarning(tableName, reader, message, "id", "Unique ID", isFirstMessage);
                            else
                                HealthCheckerFeedback.LogTableError(tableName, reader, message, "id", "Unique ID", isFirstMessage);
                            isFirstMessage = false;
                        };

                        // Codes are matched exactly, so case matters, against the value from
                        // GetStringSafe; null values are never reported, and the code is shown
                        // through ToKeyDisplayText.
                        Action<KeyValuePair<int, string>, string[], string> checkCode = (field, recognizedCodes, recognizedCodesText) =>
                        {
                            if (DoCheckRule(HealthCheckerRuleTypes.UnrecognizedCodes) && !reader.IsDBNull(field.Key))
                            {
                                string code = HealthCheckerExtensionMethods.GetStringSafe(reader, field.Key);
                                if (!recognizedCodes.Contains(code))
                                {
                                    HealthCheckerFeedback.LogTableWarning(tableName, reader, "Unrecognized code '" + HealthCheckerExtensionMethods.ToKeyDisplayText(code) + "' in field 'anoml." + field.Value + "'. Recognized codes are '" + recognizedCodesText + "'", "id", "Unique ID", isFirstMessage);
                                    isFirstMessage = false;
                                }
                            }
                        };

                        // Storage limits are logged as errors, expected limits as warnings
                        Action<KeyValuePair<int, string>, decimal, decimal, bool> checkValueLimits = (field, minimum, maximum, isStorageLimit) =>
                        {
                            // Zero is never reported against either limit. For example, an
                            // ax_fcdec of 12 exceeds 9 and, as a storage limit, logs an error,
                            // while an ax_value of -100000000000 is below -99999999999 and logs
                            // only a warning.
                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValueLimits) && !reader.IsDBNull(field.Key))
                            {
                                decimal value = HealthCheckerExtensionMethods.GetDecimalSafe(reader, field.Key);
                                // GetDecimalSafe supplies the value shown in the message, while
                                // FieldValueIsLess does the comparison against the limit by
                                // reading the same column itself.
                                if (value != decimal.Zero && HealthCheckerExtensionMethods.FieldValueIsLess<decimal>(reader, field.Key, minimum))
                                {
                                    if (isStorageLimit)
                                        HealthCheckerFeedback.LogTableError(tableName, reader, string.Format("Field 'anoml.{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", field.Value, value, minimum), "id", "Unique ID", isFirstMessage);
                                    else
                                        HealthCheckerFeedback.LogTableWarning(tableName, reader, string.Format("Field 'anoml.{0}' value '{1}' is less than the expected minimum value '{2}' for this field", field.Value, value, minimum), "id", "Unique ID", isFirstMessage);
                                    isFirstMessage = false;
                                }
                            }
                            // The minimum and maximum rules are switched on and off independently;
                            // with a valid range a value can trigger at most one of the two
                            // messages.
                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumValueLimits) && !reader.IsDBNull(field.Key))
                            {
                                decimal value = HealthCheckerExtensionMethods.GetDecimalSafe(reader, field.Key);
                                if (value != decimal.Zero && HealthCheckerExtensionMethods.FieldValueIsGreater<decimal>(reader, field.Key, maximum))
                                {
                                    if (isStorageLimit)
                                        HealthCheckerFeedback.LogTableError(tableName, reader, string.Format("Field 'anoml.{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", field.Value, value, maximum), "id", "Unique ID", isFirstMessage);
                                    else
                                        HealthCheckerFeedback.LogTableWarning(tableName, reader, string.Format("Field 'anoml.{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", field.Value, value, maximum), "id", "Unique ID", isFirstMessage);
                                    isFirstMessage = false;
                                }
                            }
                        };

                        // Cancellation is tested before each row, so a cancel stops the scan
                        // between rows and the reader is still closed afterwards.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Rebuilt for every row, it holds the fields that failed to read so
                            // the value checks below skip them instead of hitting the same
                            // exception again.
                            List<string> unreadableFields = new List<string>();
                            foreach (string fieldName in readableFields)
                            {
                                try
                                {
                                    // Indexing by name makes the provider convert the stored
                                    // value; the result is discarded, because only a thrown
                                    // exception matters here.
                                    reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // An exception with this provider message gets an explanation
                                    // about an oversized value, while any other
                                    // InvalidOperationException reports its own text.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError(tableName, reader, "Cannot read value from 'anoml." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", isFirstMessage);
                                    else
                                        HealthCheckerFeedback.LogTableError(tableName, reader, "Cannot read value from 'anoml." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", isFirstMessage);
                                    unreadableFields.Add(fieldName);
                                    isFirstMessage = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError(tableName, reader, "Cannot read value from 'anoml." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", isFirstMessage);
                                    unreadableFields.Add(fieldName);
                                    isFirstMessage = false;
                                }
                                // readCount grows once per field read, not once per row. With all
                                // six fields readable, a batch message appears about every 16,667
                                // rows, and with readableFields empty no batch message is ever
                                // logged.
                                readCount++;
                                if (readCount == 100000)
                                {
                                    batchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                                    readCount = 0;
                                }
                            }

                            // Null dates are skipped. For a date before 1899, years before 1753
                            // give an error and 1753 to 1898 give a warning; for example, 1752 is
                            // an error, 1800 a warning and 1899 nothing.
                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                if (reader.IsDBNull(dateField.Key))
                                    continue;

                                DateTime date = reader.GetDateTime(dateField.Key);
                                if (date.Year < 1899)
                                {
                                    // These date messages always pass true as the first-message
                                    // flag and leave isFirstMessage unchanged.
                                    if (date.Year < 1753)
                                        HealthCheckerFeedback.LogTableError(tableName, reader, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning(tableName, reader, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A state of 2 marks a record that is not posted
                            bool isNotPosted = fieldNames.Contains("state") && reader["state"].ToString() == "2";

                            // isNotPosted is false when the table has no state column, so empty
                            // values are then always errors. Field names not handled by the switch
                            // are ignored.
                            foreach (KeyValuePair<int, string> field in valueFields)
                            {
                                if (unreadableFields.Contains(field.Value))
                                    continue;

                                switch (field.Value)
                                {
                                    case "id":
                                        // A null id always counts as empty, while a zero id counts
                                        // as empty only when IsPreMigrationHealthCheck is false.
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyRequiredFields)
                                            && (reader.IsDBNull(field.Key) || (HealthCheckerExtensionMethods.GetInt32Safe(reader, field.Key) == 0 && !IsPreMigrationHealthCheck)))
                                            logEmptyValue(field.Value, isNotPosted);
                                        break;
                                    case "datecreated":
                                    case "datemodified":
                                        // A date equal to VariantBlankDate is treated the same as
                                        // a null date.
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyRequiredFields)
                                            && (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate))
                                            logEmptyValue(field.Value, isNotPosted);
                                        break;
                                    case "state":
                                        // A null state and a zero state both count as empty.
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyRequiredFields)
                                            && (reader.IsDBNull(field.Key) || HealthCheckerExtensionMethods.GetInt16Safe(reader, field.Key) == 0))
                                            logEmptyValue(field.Value, isNotPosted);
                                        break;
                                    case "ax_source":
                                        // checkCode tests the UnrecognizedCodes rule itself, so
                                        // with that rule off the code cases do nothing.
                                        checkCode(field, new[] { "A", "P", "S", "W" }, "A, P, S, W");
                                        break;
                                    case "ax_value":
                                        // The last argument picks the severity. ax_value and
                                        // ax_fcrate use expected limits and log warnings, while
                                        // ax_fvalue, ax_fcdec and ax_jrnl use storage limits and
                                        // log errors.
                                        checkValueLimits(field, -99999999999m, 999999999999m, false);
                                        break;
                                    case "ax_done":
                                        // The empty string is a recognised ax_done code, and a
                                        // null value is never checked at all.
                                        checkCode(field, new[] { "", "A", "Y" }, "[Empty], A, Y");
                                        break;
                                    case "ax_fvalue":
                                        checkValueLimits(field, -99999999999m, 999999999999m, true);
                                        break;
                                    case "ax_fcrate":
                                        checkValueLimits(field, -9999999999m, 99999999999m, false);
                                        break;
                                    case "ax_fcdec":
                                        checkValueLimits(field, 0m, 9m, true);
                                        break;
                                    case "ax_jrnl":
                                        checkValueLimits(field, -9999999m, 99999999m, true);
                                        break;
                                }
                            }
                        }
                        // Reached whether the loop ended because the rows ran out or because the
                        // run was cancelled.
                        reader.Close();
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.anoml,Summary,Invalid values");
                }

                // The start and end times for duplicates are logged whenever the rule is on, even
                // when the query is skipped for cancellation, a pre-migration check or a missing
                // id column.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.anoml,Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Grouping returns one row for each id value that occurs more than once,
                        // so a duplicated id is reported once, not once per copy.
                        SqlDataReader duplicateReader = Database.GetDataReader("SELECT [id], count(*) FROM [anoml] GROUP BY [id] HAVING count(*) > 1", tableName, "");
                        if (duplicateReader != null)
                        {
                            int messageCount = 0;
                            while (duplicateReader.Read())
                            {
                                // The first-message flag is true for the first report and, because
                                // messageCount wraps at 100000, again for the report after each
                                // further 100,000.
                                HealthCheckerFeedback.LogTableError(tableName, duplicateReader, "Duplicate values '" + HealthCheckerExtensionMethods.GetExpression(duplicateReader, "id") + "' found in 'id'. This should be unique.", "id", "Unique ID", messageCount == 0);
                                messageCount++;
                                if (messageCount == 100000) messageCount = 0;
                            }
                            duplicateReader.Close();
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.anoml,Summary,Duplicates");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.Orphans))
                {
                    // Both key columns must exist in anoml and both matching columns in nacnt, or
                    // no orphan query runs; the start and end times are still logged in that case.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("ax_nacnt") && fieldNames.Contains("ax_ncntr"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.anoml,nacnt,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] accountFieldNames = Database.GetAllFieldNames("nacnt", tableName);
                        if (accountFieldNames.Contains("na_acnt") && accountFieldNames.Contains("na_cntr"))
                        {
                            // The left join keeps anoml rows with no nacnt match, found through a
                            // null parent na_acnt. Rows with both keys empty are excluded, while a
                            // row with only one key set is still checked.
                            SqlDataReader orphanReader = Database.GetDataReader("SELECT child.* FROM [anoml] child LEFT OUTER JOIN [nacnt] parent on child.[ax_nacnt] = parent.[na_acnt] and child.[ax_ncntr] = parent.[na_cntr] where parent.[na_acnt] is null and (child.[ax_nacnt] <> '' or child.[ax_ncntr] <> '') ", tableName, "");
                            if (orphanReader != null)
                            {
                                int messageCount = 0;
                                while (orphanReader.Read())
                                {
                                    // The foreign key is shown as the two key values joined by a
                                    // pipe, each passed through ToKeyDisplayText.
                                    HealthCheckerFeedback.LogTableError(tableName, orphanReader, "Referential integrity issue. No matching record can be found in 'nacnt' for foreign key '" + HealthCheckerExtensionMethods.ToKeyDisplayText(orphanReader["ax_nacnt"]) + "|" + HealthCheckerExtensionMethods.ToKeyDisplayText(orphanReader["ax_ncntr"]) + "'", "id", "Unique ID", messageCount == 0);
                                    messageCount++;
                                    if (messageCount == 100000) messageCount = 0;
                                }
                                orphanReader.Close();
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.anoml,nacnt,Orphans");
                    }

                    // Each orphan check tests cancellation itself, so a cancel during the nacnt
                    // check still stops the njob and nproj queries from starting.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("ax_job"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.anoml,njob,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] jobFieldNames = Database.GetAllFieldNames("njob", tableName);
                        if (jobFieldNames.Contains("no_job"))
                        {
                            // Uses the same pattern with a single key: a non-empty ax_job with no
                            // njob row having that no_job is reported.
                            SqlDataReader orphanReader = Database.GetDataReader("SELECT child.* FROM [anoml] child LEFT OUTER JOIN [njob] parent on child.[ax_job] = parent.[no_job] where parent.[no_job] is null and (child.[ax_job] <> '') ", tableName, "");
                            if (orphanReader != null)
                            {
                                int messageCount = 0;
                                while (orphanReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError(tableName, orphanReader, "Referential integrity issue. No matching record can be found in 'njob' for foreign key '" + HealthCheckerExtensionMethods.ToKeyDisplayText(orphanReader["ax_job"]) + "'", "id", "Unique ID", messageCount == 0);
                                    messageCount++;
                                    if (messageCount == 100000) messageCount = 0;
                                }
                                orphanReader.Close();
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.anoml,njob,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("ax_project"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.anoml,nproj,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] projectFieldNames = Database.GetAllFieldNames("nproj", tableName);
                        if (projectFieldNames.Contains("nr_project"))
                        {
                            // Same single-key check against nproj.nr_project; empty ax_project
                            // values are never reported.
                            SqlDataReader orphanReader = Database.GetDataReader("SELECT child.* FROM [anoml] child LEFT OUTER JOIN [nproj] parent on child.[ax_project] = parent.[nr_project] where parent.[nr_project] is null and (child.[ax_project] <> '') ", tableName, "");
                            if (orphanReader != null)
                            {
                                int messageCount = 0;
                                while (orphanReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError(tableName, orphanReader, "Referential integrity issue. No matching record can be found in 'nproj' for foreign key '" + HealthCheckerExtensionMethods.ToKeyDisplayText(orphanReader["ax_project"]) + "'", "id", "Unique ID", messageCount == 0);
                                    messageCount++;
                                    if (messageCount == 100000) messageCount = 0;
                                }
                                orphanReader.Close();
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.anoml,nproj,Orphans");
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.anoml,Orphans");
                }
            }
            // Reached whether or not anoml exists, so the phase opened by LogPhaseStart is always
            // closed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
