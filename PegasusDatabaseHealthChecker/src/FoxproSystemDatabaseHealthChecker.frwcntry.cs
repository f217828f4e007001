/*
 * Checks the frwcntry table of a FoxPro system database for bad data, but only if the table
 * exists. It first notes which of the id, datecreated, datemodified and state columns are present
 * and which rules are enabled. It then reads every row once, looking for unreadable numeric
 * values, dates that are too old and mandatory values that are empty. After that, unless the run
 * was cancelled or is a pre-migration check, it queries for repeated id values. The firstError
 * flag is shared by the numeric and mandatory checks over all rows, so only the first error they
 * log gets that flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
    {
        #region HealthChecker Member void

    // Table frwcntry
        private void ValidateTable_frwcntry()
        {
            HealthCheckerFeedback.LogPhaseStart("Table frwcntry", "frwcntry", "Countries");
            if (Database.DoesTableExist("frwcntry"))
            {
                string[] fieldNames = Database.GetAllFieldNames("frwcntry", "");

                List<string> numericFields = new List<string>();
                // Only id is read as a numeric field, and only to find values the provider cannot
                // read; the value itself is never checked.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValues) && fieldNames.Contains("id")) numericFields.Add("id");

                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // The +1 skips the recno column that the query puts before every table column, so
                // each key can be used directly as a reader ordinal. For example, a field at array
                // index 2 is read at ordinal 3.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                List<KeyValuePair<int, string>> mandatoryFields = new List<KeyValuePair<int, string>>();
                // Mandatory fields are collected whatever the rules say; the MandatoryValues rule
                // is tested for each field inside the row loop instead.
                if (fieldNames.Contains("id")) mandatoryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) mandatoryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) mandatoryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state")) mandatoryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));

                // The scan is skipped completely when no check applies, which saves a full table
                // read.
                if (numericFields.Count > 0 || dateFields.Count > 0 || mandatoryFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwcntry,Summary,Invalid values");
                    // If the reader is null, the row checks are skipped but the end time is still
                    // logged.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM frwcntry", "frwcntry", "");
                    if (reader != null)
                    {
                        int rowCount = 0;
                        bool firstError = true;
                        int batch = 0;
                        string value = string.Empty;
                        // Cancellation is checked before each row is read, so a cancel takes
                        // effect once the current row is done.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // This list is built fresh for each row so that a field that could not
                            // be read is not also reported as empty further down.
                            List<string> unreadableFields = new List<string>();
                            foreach (string field in numericFields)
                            {
                                try
                                {
                                    // The value is thrown away; the read is only there to make the
                                    // provider throw on bad data.
                                    value = reader[field].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // A Decimal overflow from the provider gets a more helpful
                                    // message than the raw exception text.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("frwcntry", reader, "Cannot read value from 'frwcntry." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("frwcntry", reader, "Cannot read value from 'frwcntry." + field + "'. Reason: " + ex.Message + ".", "id", "Id", firstError);
                                    // Only InvalidOperationException failures are recorded here.
                                    // Other exceptions are logged, but that field still goes
                                    // through the mandatory check.
                                    unreadableFields.Add(field);
                                    firstError = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("frwcntry", reader, "Cannot read value from 'frwcntry." + field + "'. Reason: " + ex.Message + ".", "id", "Id", firstError);
                                    firstError = false;
                                }
                                // The counter goes up once per numeric field read. Since id is the
                                // only possible field, that is once per row. Every 100000 reads it
                                // logs a progress message and resets.
                                rowCount++;
                                if (rowCount == 100000)
                                {
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    rowCount = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> field in dateFields)
                            {
                                // Any date before 1899 is flagged. A date before 1753, such as
                                // 1700, is an error, because 1753 is the earliest value SQL Server
                                // datetime accepts. A date such as 1800 only gets a warning.
                                if (!reader.IsDBNull(field.Key) && reader.GetDateTime(field.Key).Year < 1899)
                                {
                                    DateTime date = reader.GetDateTime(field.Key);
                                    if (date.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("frwcntry", reader, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("frwcntry", reader, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // In a row whose state is "2", an empty mandatory value is logged as a
                            // warning instead of an error.
                            bool isDeleted = fieldNames.Contains("state") && reader["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> field in mandatoryFields)
                            {
                                // A field that failed to read in this row is skipped, so one bad
                                // value is not reported twice.
                                if (unreadableFields.Contains(field.Value)) continue;
                                if (!DoCheckRule(HealthCheckerRuleTypes.MandatoryValues)) continue;

                                bool isEmpty;
                                switch (field.Value)
                                {
                                    case "id":
                                        // A zero id counts as empty only outside a pre-migration
                                        // check. During such a check, a zero id is accepted.
                                        isEmpty = reader.IsDBNull(field.Key) || (reader.GetDecimalSafe(field.Key) == decimal.Zero && !IsPreMigrationHealthCheck);
                                        break;
                                    case "datecreated":
                                    case "datemodified":
                                        // A date counts as empty when it is null or equal to
                                        // VariantBlankDate.
                                        isEmpty = reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate;
                                        break;
                                    case "state":
                                        // A state of zero is treated the same as a missing state.
                                        isEmpty = reader.IsDBNull(field.Key) || reader.GetInt16Safe(field.Key) == 0;
                                        break;
                                    default:
                                        // Field names that have no emptiness rule are skipped.
                                        continue;
                                }

                                if (isEmpty)
                                {
                                    string message = "Field 'frwcntry." + field.Value + "' value is empty but should have a value";
                                    if (isDeleted)
                                        HealthCheckerFeedback.LogTableWarning("frwcntry", reader, message, "id", "Id", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("frwcntry", reader, message, "id", "Id", firstError);
                                    firstError = false;
                                }
                            }
                        }
                        reader.Close();
                        reader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwcntry,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValues))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwcntry,Summary,Duplicates");
                    // The duplicate query runs only if the process has not been cancelled, this is
                    // not a pre-migration check, and the id column exists. The start and end times
                    // are logged either way.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The query returns one row for each id value that appears more than once,
                        // not one row per duplicate record.
                        OleDbDataReader duplicateReader = Database.GetDataReader("SELECT id, count(*) FROM frwcntry GROUP BY id HAVING count(*) > 1", "frwcntry", "");
                        if (duplicateReader != null)
                        {
                            int duplicateCount = 0;
                            while (duplicateReader.Read())
                            {
                                // The flag is true for the first duplicate, and again each time
                                // the counter wraps back to zero after 100000 rows.
                                HealthCheckerFeedback.LogTableError("frwcntry", duplicateReader, "Duplicate values '" + duplicateReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", duplicateCount == 0);
                                duplicateCount++;
                                if (duplicateCount == 100000) duplicateCount = 0;
                            }
                            duplicateReader.Close();
                            duplicateReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwcntry,Summary,Duplicates");
                }
            }
            // The phase is closed even when the table does not exist, which matches the
            // LogPhaseStart call at the top.
            HealthCheckerFeedback.LogPhaseEnd();
        }

    #endregion
    }
}
