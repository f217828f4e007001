/*
 * Validates the pedufs table of a SQL Server company database and reports each problem found
 * through HealthCheckerFeedback. ValidateTable_pedufs first checks that the table exists. It then
 * builds lists of columns to test from the table's actual field names and the enabled rule types,
 * and streams every row once through a data reader. That pass checks that id values can be read,
 * flags very old dates and reports empty required fields. A second grouped query, run only under
 * the duplicate rule, reports id values that occur more than once, and the phase end is logged
 * even when the table is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs both passes over pedufs in sequence; each check is gated by DoCheckRule and by
        /// whether the column really exists, so absent columns are silently skipped.
        /// </summary>
        private void ValidateTable_pedufs()
        {
            // Opens the feedback phase that LogPhaseEnd at the bottom closes, whether or not the
            // table exists.
            HealthCheckerFeedback.LogPhaseStart("Table pedufs", "pedufs", "Dashboard Filters E");

            // A missing table produces no errors; control goes straight to the phase end.
            if (Database.DoesTableExist("pedufs"))
            {
                // These names serve two purposes: testing whether a column exists, and supplying
                // ordinals through GetArrayIndex for the typed reader getters below.
                string[] asFields = Database.GetAllFieldNames("pedufs");
                List<string> alUniqueIDs = new List<string>();
                // Columns in this list are read by name on every row; any that throw
                // InvalidOperationException are kept out of that row's empty checks.
                if (DoCheckRule(HealthCheckerRuleTypes.SpecialCaseIdField) && asFields.Contains("id")) alUniqueIDs.Add("id");

                List<KeyValuePair<int, string>> alDateFields = new List<KeyValuePair<int, string>>();
                // Each pair holds the column ordinal for the typed getters and the column name for
                // the messages.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateCheck) && asFields.Contains("datecreated")) alDateFields.Add(new KeyValuePair<int, string>(asFields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateCheck) && asFields.Contains("datemodified")) alDateFields.Add(new KeyValuePair<int, string>(asFields.GetArrayIndex("datemodified"), "datemodified"));

                List<KeyValuePair<int, string>> alEmptyIdFields = new List<KeyValuePair<int, string>>();
                // This list is built whether or not EmptyCheck is enabled; that rule is tested per
                // row inside the switch, so with the rule off the loop still visits these fields
                // but logs nothing.
                if (asFields.Contains("id")) alEmptyIdFields.Add(new KeyValuePair<int, string>(asFields.GetArrayIndex("id"), "id"));
                if (asFields.Contains("datecreated")) alEmptyIdFields.Add(new KeyValuePair<int, string>(asFields.GetArrayIndex("datecreated"), "datecreated"));
                if (asFields.Contains("datemodified")) alEmptyIdFields.Add(new KeyValuePair<int, string>(asFields.GetArrayIndex("datemodified"), "datemodified"));
                if (asFields.Contains("state")) alEmptyIdFields.Add(new KeyValuePair<int, string>(asFields.GetArrayIndex("state"), "state"));

                // The full-table scan is skipped only when all three lists are empty.
                if (alUniqueIDs.Count > 0 || alDateFields.Count > 0 || alEmptyIdFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    HealthCheckerFeedback.LogStartTime("DHC.Table.pedufs,Summary,Invalid values");

                    // Ordinals taken from asFields are used on this reader, so they rely on that
                    // list following the column order of SELECT *.
                    System.Data.SqlClient.SqlDataReader oDR = Database.GetDataReader("SELECT * FROM [pedufs]", "pedufs");
                    // A null reader skips the scan, but the end time is still logged.
                    if (oDR != null)
                    {
                        int iCheckCount = 0;
                        // Passed as the first-row flag to the logging calls. It stays true until
                        // the first error or warning in the id and empty checks is logged. The
                        // date checks always pass true and never clear it.
                        bool bFirstRow = true;
                        int iCurrentBatch = 0;
                        string sTempValue = string.Empty;
                        // Cancellation is tested before each row; stopping early leaves the
                        // remaining rows unchecked, and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && oDR.Read())
                        {
                            // Create a list of fields in this table that are invalid because we cannot read one of them (a workaround for maximum decimal errors)
                            List<string> alInvalidUniqueIDs = new List<string>();

                            // Check the unique IDs for valid values
                            foreach (string sField in alUniqueIDs)
                            {
                                try
                                {
                                    // Converting to string forces the value to be materialised,
                                    // which is where an oversized decimal throws.
                                    sTempValue = oDR[sField].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The message prefix separates decimal overflow from other
                                    // invalid-operation failures, so the log can give a more
                                    // specific explanation.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("pedufs", oDR, "Cannot read value from 'pedufs." + sField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", bFirstRow);
                                    else
                                        HealthCheckerFeedback.LogTableError("pedufs", oDR, "Cannot read value from 'pedufs." + sField + "'. Reason: " + ex.Message + ".", "id", "Id", bFirstRow);

                                    // Remembering the field stops the empty-check switch from
                                    // reading it again on this row, which would throw a second
                                    // time.
                                    alInvalidUniqueIDs.Add(sField);
                                    bFirstRow = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged but not added to
                                    // alInvalidUniqueIDs, so the empty checks still read this
                                    // field.
                                    HealthCheckerFeedback.LogTableError("pedufs", oDR, "Cannot read value from 'pedufs." + sField + "'. Reason: " + ex.Message + ".", "id", "Id", bFirstRow);
                                    bFirstRow = false;
                                }

                                // Counts field reads, not rows. With only "id" in the list that is
                                // one read per row, so "batch 1" is reported after 100,000 rows
                                // and the counter restarts.
                                iCheckCount++;
                                if (iCheckCount == 100000)
                                {
                                    iCurrentBatch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", iCurrentBatch));
                                    iCheckCount = 0;
                                }
                            }

                            // Check the dates for valid values
                            foreach (KeyValuePair<int, string> oPair in alDateFields)
                            {
                                // Only years before 1899 are examined. For example, 1700 becomes
                                // an error, 1800 becomes a warning, and 1899 passes without
                                // comment.
                                if (!oDR.IsDBNull(oPair.Key) && oDR.GetDateTime(oPair.Key).Year < 1899)
                                {
                                    DateTime dDate = oDR.GetDateTime(oPair.Key);
                                    // 1753 is the earliest year a SQL Server datetime can hold.
                                    if (dDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("pedufs", oDR, "Invalid date '" + dDate.ToString("dd/MM/yyyy") + "' in field '" + oPair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("pedufs", oDR, "Suspect date '" + dDate.ToString("dd/MM/yyyy") + "' in field '" + oPair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Convert stored byte state to Boolean
                            bool bEmptyCanBeIgnored = asFields.Contains("state") && oDR["state"].ToString() == "2";   // deleted

                            // When the row's state reads as "2", every empty-field problem on it
                            // is downgraded from error to warning.
                            foreach (KeyValuePair<int, string> oPair in alEmptyIdFields)
                            {
                                // Skips fields whose read already failed on this row.
                                if (!alInvalidUniqueIDs.Contains(oPair.Value))
                                {
                                    switch (oPair.Value)
                                    {
                                        case "id":
                                            // NULL always counts as empty; zero counts as empty
                                            // only outside a pre-migration check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyCheck) && (oDR.IsDBNull(oPair.Key) || (oDR.GetInt32Safe(oPair.Key) == 0 && !IsPreMigrationHealthCheck)))
                                            {
                                                if (bEmptyCanBeIgnored)
                                                    HealthCheckerFeedback.LogTableWarning("pedufs", oDR, "Field 'pedufs.id' value is empty but should have a value", "id", "Id", bFirstRow);
                                                else
                                                    HealthCheckerFeedback.LogTableError("pedufs", oDR, "Field 'pedufs.id' value is empty but should have a value", "id", "Id", bFirstRow);
                                                bFirstRow = false;
                                            }
                                            break;

                                        case "datecreated":
                                            // A date equal to VariantBlankDate is treated the same
                                            // as NULL.
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyCheck) && (oDR.IsDBNull(oPair.Key) || oDR.GetDateTime(oPair.Key) == VariantBlankDate))
                                            {
                                                if (bEmptyCanBeIgnored)
                                                    HealthCheckerFeedback.LogTableWarning("pedufs", oDR, "Field 'pedufs.datecreated' value is empty but should have a value", "id", "Id", bFirstRow);
                                                else
                                                    HealthCheckerFeedback.LogTableError("pedufs", oDR, "Field 'pedufs.datecreated' value is empty but should have a value", "id", "Id", bFirstRow);
                                                bFirstRow = false;
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyCheck) && (oDR.IsDBNull(oPair.Key) || oDR.GetDateTime(oPair.Key) == VariantBlankDate))
                                            {
                                                if (bEmptyCanBeIgnored)
                                                    HealthCheckerFeedback.LogTableWarning("pedufs", oDR, "Field 'pedufs.datemodified' value is empty but should have a value", "id", "Id", bFirstRow);
                                                else
                                                    HealthCheckerFeedback.LogTableError("pedufs", oDR, "Field 'pedufs.datemodified' value is empty but should have a value", "id", "Id", bFirstRow);
                                                bFirstRow = false;
                                            }
                                            break;

                                        case "state":
                                            // A state of zero or NULL counts as empty; the value
                                            // is read through GetInt16Safe.
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyCheck) && (oDR.IsDBNull(oPair.Key) || oDR.GetInt16Safe(oPair.Key) == 0))
                                            {
                                                if (bEmptyCanBeIgnored)
                                                    HealthCheckerFeedback.LogTableWarning("pedufs", oDR, "Field 'pedufs.state' value is empty but should have a value", "id", "Id", bFirstRow);
                                                else
                                                    HealthCheckerFeedback.LogTableError("pedufs", oDR, "Field 'pedufs.state' value is empty but should have a value", "id", "Id", bFirstRow);
                                                bFirstRow = false;
                                            }
                                            break;
                                    }

                                }
                            }
                        }

                        // Closed after the loop ends, whether because the rows ran out or because
                        // of cancellation.
                        oDR.Close();
                        oDR = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.pedufs,Summary,Invalid values");
                }

                // The duplicate pass is independent of the invalid-values pass and runs even if
                // that pass was skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateData))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pedufs,Summary,Duplicates");

                    // The Duplicates start and end times are logged even when this check is
                    // skipped for cancellation, a pre-migration check or a missing id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && asFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each returned row is one id value that appears more than once, together
                        // with its count.
                        System.Data.SqlClient.SqlDataReader oDR = Database.GetDataReader("SELECT [id], count(*) FROM [pedufs] GROUP BY [id] HAVING count(*) > 1", "pedufs");
                        if (oDR != null)
                        {
                            int iCheckCount = 0;
                            while (oDR.Read())
                            {
                                // The first-row flag is true when the counter is zero, so it is
                                // true for the first duplicate and again each time the counter
                                // wraps. For example, the 100,001st duplicate also gets true.
                                HealthCheckerFeedback.LogTableError("pedufs", oDR, "Duplicate values '" + oDR.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (iCheckCount == 0));
                                iCheckCount++;
                                if (iCheckCount == 100000)
                                    iCheckCount = 0;
                            }

                            // Releases the grouped-query reader before the Duplicates end time is
                            // logged.
                            oDR.Close();
                            oDR = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.pedufs,Summary,Duplicates");
                }
            }

            // Closes the phase opened by LogPhaseStart at the top.
            HealthCheckerFeedback.LogPhaseEnd();
        }

    }
}
