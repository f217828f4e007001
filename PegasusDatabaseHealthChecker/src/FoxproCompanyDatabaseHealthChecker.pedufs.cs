/*
 * Validates the pedufs table of a company database and reports bad rows through
 * HealthCheckerFeedback. When the table exists, it reads the column names once and uses them to
 * choose the columns each enabled rule applies to. It then scans every row for unreadable
 * integers, very old dates and empty required values, and afterwards runs a grouped query for
 * repeated id values. Both passes stop early once the feedback result reports the process as
 * cancelled. Every run is bracketed by one LogPhaseStart and one LogPhaseEnd.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using DatabaseConnectionDetails;

    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {


        /// <summary>
        /// Logs nothing but the phase start and end when pedufs is absent, because every check sits
        /// inside the table-exists branch.
        /// </summary>
        private void ValidateTable_pedufs()
        {
            HealthCheckerFeedback.LogPhaseStart("Table pedufs", "pedufs", "Dashboard Filters E");
            if (Database.DoesTableExist("pedufs"))
            {
                // These names decide which checks run, so a column missing from the table is never
                // read by name or ordinal later on.
                string[] tableFieldNames = Database.GetAllFieldNames("pedufs", "");

                List<string> fieldNamesIsInteger = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.IsInteger))
                {
                    if (tableFieldNames.Contains("id"))
                        fieldNamesIsInteger.Add("id");
                }

                // Each entry pairs a reader ordinal with a column name; the +1 skips the recno
                // column that the row query puts first, so a column at name index 3 is read at
                // ordinal 4.
                List<KeyValuePair<int, string>> suspectDateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.IsSuspectDate))
                {
                    if (tableFieldNames.Contains("datecreated"))
                        suspectDateFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (DoCheckRule(HealthCheckerRuleTypes.IsSuspectDate))
                    {
                        if (tableFieldNames.Contains("datemodified"))
                            suspectDateFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                    }
                }

                // Unlike the other lists, this one is filled whatever rules are enabled. The
                // IsEmpty rule is tested later, for each row and column.
                List<KeyValuePair<int, string>> fieldNamesIsEmpty = new List<KeyValuePair<int, string>>();
                if (tableFieldNames.Contains("id"))
                    fieldNamesIsEmpty.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("id") + 1, "id"));
                if (tableFieldNames.Contains("datecreated"))
                    fieldNamesIsEmpty.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (tableFieldNames.Contains("datemodified"))
                    fieldNamesIsEmpty.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (tableFieldNames.Contains("state"))
                    fieldNamesIsEmpty.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("state") + 1, "state"));

                // The row scan runs whenever any of id, datecreated, datemodified or state exists,
                // even if only the empty checks could apply.
                if (fieldNamesIsInteger.Count > 0 || suspectDateFields.Count > 0 || fieldNamesIsEmpty.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pedufs,Summary,Invalid values");

                    // RecNo() comes first so that the logged table errors can include the row's
                    // record number, and it shifts every other column one ordinal to the right.
                    System.Data.OleDb.OleDbDataReader dataReaderPedufs = Database.GetDataReader("SELECT RecNo() as recno, * FROM pedufs", "pedufs", "");
                    if (dataReaderPedufs != null)
                    {
                        int counter = 0;
                        // Stays true until the first issue logged by the integer or empty checks,
                        // and is then passed false for the rest of the scan.
                        bool firstError = true;
                        int offset = 0;
                        string value = string.Empty;
                        // Cancellation is checked before each row, so a cancelled run stops
                        // between rows and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReaderPedufs.Read())
                        {
                            List<string> fieldHasWrongType = new List<string>();

                            foreach (var fieldName in fieldNamesIsInteger)
                            {
                                try
                                {
                                    // Reading the value by name is the integer test itself: the
                                    // value is not used, and only the exception matters.
                                    value = dataReaderPedufs[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // This provider message is reported as a value too large for
                                    // its field; other InvalidOperationException messages are
                                    // logged with their text.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("pedufs", dataReaderPedufs, "Cannot read value from 'pedufs." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("pedufs", dataReaderPedufs, "Cannot read value from 'pedufs." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", firstError);
                                    // Only this catch marks the field as unreadable. A failure
                                    // caught by the general handler still lets the empty checks
                                    // read that field.
                                    fieldHasWrongType.Add(fieldName);
                                    firstError = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("pedufs", dataReaderPedufs, "Cannot read value from 'pedufs." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", firstError);
                                    firstError = false;
                                }

                                // The counter moves once per integer column read, and integer
                                // columns are only ever id. That makes it once per row, so a
                                // progress message appears every 100,000 rows.
                                counter++;
                                if (counter == 100000)
                                {
                                    offset++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", offset));
                                    counter = 0;
                                }
                            }

                            foreach (var field in suspectDateFields)
                            {
                                // Null dates are skipped here and left to the empty checks below.
                                if (!dataReaderPedufs.IsDBNull(field.Key))
                                {
                                    // Example: a year of 1750 is logged as an error, 1850 as a
                                    // warning, and 1899 or later passes. These messages always
                                    // pass true as the first-error flag and leave firstError
                                    // unchanged.
                                    if (dataReaderPedufs.GetDateTime(field.Key).Year < 1899)
                                    {
                                        DateTime dateTime = dataReaderPedufs.GetDateTime(field.Key);
                                        if (dateTime.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("pedufs", dataReaderPedufs, "Invalid date '" + dateTime.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("pedufs", dataReaderPedufs, "Suspect date '" + dateTime.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            bool bGhost = false;
                            // A row whose state reads as "2" is a ghost row. For such rows, every
                            // empty-value problem below is logged as a warning instead of an
                            // error.
                            if (tableFieldNames.Contains("state"))
                                bGhost=(dataReaderPedufs["state"].ToString() == "2");

                            foreach (var field in fieldNamesIsEmpty)
                            {
                                // Skips a column whose value could not be read on this row, so the
                                // same bad value does not throw again inside the typed getters.
                                if (!fieldHasWrongType.Contains(field.Value))
                                {
                                    switch (field.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsEmpty))
                                            {
                                                // A null id always counts as empty, but a zero id
                                                // counts only outside a pre-migration check. For
                                                // example, id 0 is reported in a normal run and
                                                // passes before migration.
                                                if (dataReaderPedufs.IsDBNull(field.Key) || (dataReaderPedufs.GetDecimalSafe(field.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (bGhost)
                                                        HealthCheckerFeedback.LogTableWarning("pedufs", dataReaderPedufs, "Field 'pedufs.id' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pedufs", dataReaderPedufs, "Field 'pedufs.id' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsEmpty))
                                            {
                                                // A date counts as empty when it is null or equal to
                                                // VariantBlankDate. The ghost-row rule then decides
                                                // between a warning and an error.
                                                if (dataReaderPedufs.IsDBNull(field.Key) || dataReaderPedufs.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (bGhost)
                                                        HealthCheckerFeedback.LogTableWarning("pedufs", dataReaderPedufs, "Field 'pedufs.datecreated' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pedufs", dataReaderPedufs, "Field 'pedufs.datecreated' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsEmpty))
                                            {
                                                if (dataReaderPedufs.IsDBNull(field.Key) || dataReaderPedufs.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (bGhost)
                                                        HealthCheckerFeedback.LogTableWarning("pedufs", dataReaderPedufs, "Field 'pedufs.datemodified' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pedufs", dataReaderPedufs, "Field 'pedufs.datemodified' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsEmpty))
                                            {
                                                // State is read as a 16-bit value, and zero or null
                                                // counts as empty. A ghost row has state 2, so for
                                                // it this check can only match a null.
                                                if (dataReaderPedufs.IsDBNull(field.Key) || dataReaderPedufs.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (bGhost)
                                                        HealthCheckerFeedback.LogTableWarning("pedufs", dataReaderPedufs, "Field 'pedufs.state' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pedufs", dataReaderPedufs, "Field 'pedufs.state' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // Closes the reader whether the scan finished or was cancelled, before the
                        // duplicate query opens its own reader.
                        dataReaderPedufs.Close();
                        dataReaderPedufs = null;
                    }

                    // Ends the timing opened before the scan even when the provider returned no
                    // reader.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.pedufs,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.IsDuplicate))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pedufs,Summary,Duplicates");

                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Duplicate ids are not checked in a pre-migration run or when the table
                        // has no id column, but the start and end times are still logged.
                        if (!IsPreMigrationHealthCheck && tableFieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // Each result row is one id value that occurs more than once, so an id
                            // stored three times gives a single error.
                            System.Data.OleDb.OleDbDataReader dataReaderPedufs = Database.GetDataReader("SELECT id, count(*) FROM pedufs GROUP BY id HAVING count(*) > 1", "pedufs", "");
                            if (dataReaderPedufs != null)
                            {
                                int counter = 0;
                                while (dataReaderPedufs.Read())
                                {
                                    // The first-error flag is true for the first duplicate and
                                    // again after each reset. With 200,001 duplicate ids, rows 1,
                                    // 100,001 and 200,001 pass true.
                                    HealthCheckerFeedback.LogTableError("pedufs", dataReaderPedufs, "Duplicate values '" + dataReaderPedufs.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", counter == 0);
                                    counter++;
                                    if (counter == 100000)
                                        counter = 0;
                                }

                                dataReaderPedufs.Close();
                                dataReaderPedufs = null;
                            }
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.pedufs,Summary,Duplicates");
                }
            }

            // Runs on every path, including a missing table, so each LogPhaseStart is matched by
            // one phase end.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
