using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        private void ValidateTable_ltabl()
        {
            HealthCheckerFeedback.LogPhaseStart("Table ltabl", "ltabl", "EDI Lookup Table");

            // When the table is missing, no checks run, but the phase is still opened and closed.
            if (Database.DoesTableExist("ltabl"))
            {
                var columns = Database.GetAllFieldNames("ltabl");

                var invalidNumbers = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.Number) && columns.Contains("id")) invalidNumbers.Add("id");

                var invalidDates = new List<KeyValuePair<int, string>>();
                // Each entry pairs the column's ordinal in the field list with its name, so the
                // loop can read by index and report by name. This only holds if the reader's
                // SELECT * returns columns in the same order as GetAllFieldNames.
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && columns.Contains("datecreated")) invalidDates.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && columns.Contains("datemodified")) invalidDates.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && columns.Contains("sq_crdate")) invalidDates.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && columns.Contains("sq_amdate")) invalidDates.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("sq_amdate"), "sq_amdate"));

                var invalidBlanks = new List<KeyValuePair<int, string>>();
                // The blank candidates are gathered whatever the rule settings are. The Blank rule
                // is checked per field inside the read loop.
                if (columns.Contains("id")) invalidBlanks.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("id"), "id"));
                if (columns.Contains("datecreated")) invalidBlanks.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("datecreated"), "datecreated"));
                if (columns.Contains("datemodified")) invalidBlanks.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("datemodified"), "datemodified"));
                if (columns.Contains("state")) invalidBlanks.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("state"), "state"));

                // The table is scanned only when at least one number, date or blank check applies,
                // so an empty set of rules skips the full read.
                if (invalidNumbers.Count > 0 || invalidDates.Count > 0 || invalidBlanks.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    HealthCheckerFeedback.LogStartTime("DHC.Table.ltabl,Summary,Invalid values");
                    SqlDataReader data = Database.GetDataReader("SELECT * FROM [ltabl]", "ltabl");

                    if (data != null)
                    {
                        int counter = 0;
                        // The firstRow flag is passed to the feedback logger and cleared after the
                        // first number or blank finding is logged. Date findings always pass true
                        // and leave the flag alone.
                        var firstRow = true;
                        var totalCounter = 0;
                        var text = string.Empty;
                        // Cancellation is checked before each row, so a cancelled run stops
                        // partway and still closes the reader and logs the end time.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && data.Read() == true)
                        {
                            var flaggedNumbers = new List<string>();
                            foreach (var item in invalidNumbers)
                            {
                                try
                                {
                                    text = data[item].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // A Decimal value too large for the .NET type surfaces as an
                                    // InvalidOperationException with this message, so that case
                                    // gets a plainer explanation than the raw provider text.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value")) HealthCheckerFeedback.LogTableError("ltabl", data, "Cannot read value from 'ltabl." + item + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstRow);
                                    else HealthCheckerFeedback.LogTableError("ltabl", data, "Cannot read value from 'ltabl." + item + "'. Reason: " + ex.Message + ".", "id", "Id", firstRow);
                                    // Only this branch records the field, so the blank check below
                                    // skips any field whose value could not be read; other
                                    // exception types are logged but still go on to the blank
                                    // check.
                                    flaggedNumbers.Add(item);
                                    firstRow = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("ltabl", data, "Cannot read value from 'ltabl." + item + "'. Reason: " + ex.Message + ".", "id", "Id", firstRow);
                                    firstRow = false;
                                }

                                // This counts one step per checked number field and posts a
                                // progress message every 100000 steps.
                                counter++;
                                if (counter == 100000)
                                {
                                    totalCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {totalCounter}");
                                    counter = 0;
                                }
                            }

                            foreach (var item in invalidDates)
                            {
                                // Only dates before 1899 are looked at. Years 1753 to 1898 are
                                // flagged as suspect, and earlier years are errors because
                                // 01/01/1753 is the lowest value SQL Server's datetime type can
                                // hold.
                                if (!data.IsDBNull(item.Key) && data.GetDateTime(item.Key).Year < 1899)
                                {
                                    DateTime date = data.GetDateTime(item.Key);
                                    if (date.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("ltabl", data, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("ltabl", data, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A state of "2" marks the record as in progress, and the blank checks
                            // then log warnings instead of errors. The check is false whenever the
                            // table has no state column.
                            var inProgress = columns.Contains("state") && data["state"].ToString() == "2";
                            foreach (var item in invalidBlanks)
                            {
                                // A field already reported as unreadable is not checked again,
                                // since reading it a second time would throw the same way.
                                if (!flaggedNumbers.Contains(item.Value))
                                {
                                    switch (item.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Blank))
                                            {
                                                // A zero id counts as blank only outside a
                                                // pre-migration check; a NULL id is blank in both
                                                // cases.
                                                if ((!data.IsDBNull(item.Key) && data.GetInt32Safe(item.Key) == 0 && !IsPreMigrationHealthCheck) || data.IsDBNull(item.Key))
                                                {
                                                    if (inProgress) HealthCheckerFeedback.LogTableWarning("ltabl", data, "Field 'ltabl." + item.Value + "' value is empty but should have a value", "id", "Id", firstRow);
                                                    else HealthCheckerFeedback.LogTableError("ltabl", data, "Field 'ltabl." + item.Value + "' value is empty but should have a value", "id", "Id", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Blank))
                                            {
                                                // A value equal to VariantBlankDate counts as empty
                                                // just like a NULL.
                                                if ((!data.IsDBNull(item.Key) && data.GetDateTime(item.Key) == VariantBlankDate) || data.IsDBNull(item.Key))
                                                {
                                                    if (inProgress) HealthCheckerFeedback.LogTableWarning("ltabl", data, "Field 'ltabl." + item.Value + "' value is empty but should have a value", "id", "Id", firstRow);
                                                    else HealthCheckerFeedback.LogTableError("ltabl", data, "Field 'ltabl." + item.Value + "' value is empty but should have a value", "id", "Id", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Blank))
                                            {
                                                if ((!data.IsDBNull(item.Key) && data.GetDateTime(item.Key) == VariantBlankDate) || data.IsDBNull(item.Key))
                                                {
                                                    if (inProgress) HealthCheckerFeedback.LogTableWarning("ltabl", data, "Field 'ltabl." + item.Value + "' value is empty but should have a value", "id", "Id", firstRow);
                                                    else HealthCheckerFeedback.LogTableError("ltabl", data, "Field 'ltabl." + item.Value + "' value is empty but should have a value", "id", "Id", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Blank))
                                            {
                                                // A state of 0 is treated as empty, the same as
                                                // NULL.
                                                if ((!data.IsDBNull(item.Key) && data.GetInt16Safe(item.Key) == 0) || data.IsDBNull(item.Key))
                                                {
                                                    if (inProgress) HealthCheckerFeedback.LogTableWarning("ltabl", data, "Field 'ltabl." + item.Value + "' value is empty but should have a value", "id", "Id", firstRow);
                                                    else HealthCheckerFeedback.LogTableError("ltabl", data, "Field 'ltabl." + item.Value + "' value is empty but should have a value", "id", "Id", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;

                                        default:
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed before the duplicate query opens a second reader.
                        data.Close();
                        data = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ltabl,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.Duplicate))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ltabl,Summary,Duplicates");
                    // Check a duplicates query has been provided and the DHC is not checking a pre-migration schema (duplicate primary keys will cause an error)
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false &&
                        !IsPreMigrationHealthCheck && columns.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each returned row is one id value that occurs more than once, so each
                        // duplicated id is reported once however many times it repeats.
                        SqlDataReader data = Database.GetDataReader("SELECT [id], count(*) FROM [ltabl] GROUP BY [id] HAVING count(*) > 1", "ltabl");
                        if (data != null)
                        {
                            int counter = 0;
                            while (data.Read() == true)
                            {
                                // The final argument is true for the first duplicate and again
                                // each time the counter wraps back to 0 after 100000 rows.
                                HealthCheckerFeedback.LogTableError("ltabl", data, "Duplicate values '" + data.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", counter == 0);

                                counter++;
                                if (counter == 100000) counter = 0;
                            }

                            data.Close();
                            data = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ltabl,Summary,Duplicates");
                }

            }
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
