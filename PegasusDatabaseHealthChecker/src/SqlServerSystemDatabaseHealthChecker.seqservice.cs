/*
 * Checks the seqservice table of a SQL Server system database and reports each problem through
 * HealthCheckerFeedback, as one part of the partial SqlServerSystemDatabaseHealthChecker. If the
 * table exists, the code builds three field lists from the columns actually present and the rules
 * that are enabled. It then reads the rows one pass at a time until it finishes or the run is
 * cancelled, looking for unreadable text values, very old dates, and null or blank key fields. A
 * second query groups rows on id to report duplicates. Each check is wrapped in a
 * LogStartTime/LogEndTime pair with the same key, and the whole method in
 * LogPhaseStart/LogPhaseEnd.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
    {
        private void ValidateTable_seqservice()
        {
            // This opens the phase that LogPhaseEnd at the bottom closes. Both run even when the
            // table is missing, so the phase is always reported.
            HealthCheckerFeedback.LogPhaseStart("Table seqservice", "seqservice", "Company Services");

            // When the table is absent, no checks run and the phase is simply opened and closed.
            if (Database.DoesTableExist("seqservice"))
            {
                // Every check first asks this list whether a column exists. A column missing from
                // a given database is therefore skipped instead of causing a read error.
                string[] fieldNames = Database.GetAllFieldNames("seqservice");

                // Invalid value fields
                List<string> invalidValueFields = new List<string>();        // List of text fields to check for invalid values

                // The text check for id only joins the scan when its rule is enabled.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckTextFieldForInvalidValues))
                    if (fieldNames.Contains("id"))
                        invalidValueFields.Add("id");

                // Invalid value or date fields
                List<KeyValuePair<int, string>> invalidValueOrDateFields = new List<KeyValuePair<int, string>>(); // List of date fields to check for both invalid values and dates

                // Each entry stores the column's position in fieldNames next to its name. The row
                // loop passes that position straight to reader methods that take an ordinal, so
                // the position must match the column order of SELECT *.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDateFieldForInvalidDates))
                    if (fieldNames.Contains("datecreated"))
                        invalidValueOrDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                // This tests the same rule as the block above, so datecreated and datemodified are
                // each added on their own, depending only on whether the column exists.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDateFieldForInvalidDates))
                    if (fieldNames.Contains("datemodified"))
                        invalidValueOrDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));

                // Fields that cannot be zero/empty
                List<KeyValuePair<int, string>> nonZeroFields = new List<KeyValuePair<int, string>>();        // List of fields that cannot be 0 (zero)

                // Unlike the other lists, these entries are not gated by a rule here. The rule is
                // tested per row inside the switch, so when it is off the entries are looped over
                // but nothing is logged.
                if (fieldNames.Contains("id"))
                    nonZeroFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated"))
                    nonZeroFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    nonZeroFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state"))
                    nonZeroFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));

                // Process fields
                if ((invalidValueFields.Count > 0) || (invalidValueOrDateFields.Count > 0) || (nonZeroFields.Count > 0))
                {
                    // The full table scan runs when any list has an entry. Because nonZeroFields
                    // is filled from column existence alone, this happens whenever any of the four
                    // columns exists.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqservice,Summary,Invalid values");

                    // A null reader skips the scan, but the end time below is still logged.
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [seqservice]", "seqservice");

                    if (reader != null)
                    {
                        int iCount = 0;
                        // This stays true until the first issue is logged by the text or
                        // empty-field checks. The date checks always pass true and do not clear
                        // it.
                        bool bFirstEntryShown = true;
                        int batchNo = 0;
                        string fieldValue = string.Empty;

                        // Cancellation is tested before each Read, so the scan stops between rows
                        // and keeps whatever was already reported.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // This lists the fields of the current row whose read threw
                            // InvalidOperationException. The empty-value checks skip those fields,
                            // so a value that could not be read is not reported a second time.
                            List<string> invalidValueFieldsIssuesFound = new List<string>();

                            // Process invalid value fields
                            foreach (string fieldName in invalidValueFields)
                            {
                                try
                                {
                                    // This causes a certain exception to be thrown in some cases
                                    fieldValue = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // Matching this message prefix gives a clearer explanation for
                                    // the decimal-overflow case. Any other
                                    // InvalidOperationException is reported with its raw message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("seqservice", reader, "Cannot read value from 'seqservice." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", bFirstEntryShown);
                                    else
                                        HealthCheckerFeedback.LogTableError("seqservice", reader, "Cannot read value from 'seqservice." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", bFirstEntryShown);

                                    // Only InvalidOperationException marks the field. A field that
                                    // fails with any other exception is logged, but it still goes
                                    // through the empty-value check.
                                    invalidValueFieldsIssuesFound.Add(fieldName);
                                    bFirstEntryShown = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("seqservice", reader, "Cannot read value from 'seqservice." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", bFirstEntryShown);
                                    bFirstEntryShown = false;
                                }

                                // The counter goes up once per text field read, not once per row.
                                // With only id in the list, it counts rows. For example, after
                                // 100000 reads it logs "batch 1" and resets to 0.
                                iCount++;

                                if (iCount == 100000)
                                {
                                    batchNo++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNo));
                                    iCount = 0;
                                }
                            }

                            // Process date fields
                            foreach (KeyValuePair<int, string> keyPair in invalidValueOrDateFields)
                            {
                                // Null dates are skipped here and are reported by the empty-value
                                // check instead.
                                if (!reader.IsDBNull(keyPair.Key))
                                {
                                    // Dates before 1753 are errors, and dates from 1753 to 1898
                                    // are warnings. For example, a year of 1700 gives an error and
                                    // 1800 gives a warning.
                                    if (reader.GetDateTime(keyPair.Key).Year < 1899)
                                    {
                                        DateTime fieldDateValue = reader.GetDateTime(keyPair.Key);

                                        if (fieldDateValue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("seqservice", reader, "Invalid date '" + fieldDateValue.ToString("dd/MM/yyyy") + "' in field '" + keyPair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("seqservice", reader, "Suspect date '" + fieldDateValue.ToString("dd/MM/yyyy") + "' in field '" + keyPair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // A state value of "2" turns every empty-field error on this row into
                            // a warning. The Contains test keeps reader["state"] from being read
                            // when the column does not exist.
                            bool bIsVersion2000or2005 = (fieldNames.Contains("state") && (reader["state"].ToString() == "2"));

                            // Process zero/empty fields
                            foreach (KeyValuePair<int, string> keyPair in nonZeroFields)
                            {
                                // Fields whose text read failed on this row are not checked again
                                // here.
                                if (!invalidValueFieldsIssuesFound.Contains(keyPair.Value))
                                {
                                    switch (keyPair.Value)
                                    {
                                        case "id":
                                            // All four cases, including the two date fields, are
                                            // gated by CheckIntegerFieldForZeroValues.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckIntegerFieldForZeroValues))
                                            {
                                                // A null id is always flagged. An id of 0 is flagged
                                                // only when this is not a pre-migration health
                                                // check.
                                                if (reader.IsDBNull(keyPair.Key) || ((reader.GetInt32Safe(keyPair.Key) == 0) && (!IsPreMigrationHealthCheck)))
                                                {
                                                    if (bIsVersion2000or2005)
                                                        HealthCheckerFeedback.LogTableWarning("seqservice", reader, "Field 'seqservice.id' value is empty but should have a value", "id", "Id", bFirstEntryShown);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("seqservice", reader, "Field 'seqservice.id' value is empty but should have a value", "id", "Id", bFirstEntryShown);

                                                    bFirstEntryShown = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckIntegerFieldForZeroValues))
                                            {
                                                // A date counts as empty when it is null or equal to
                                                // VariantBlankDate.
                                                if (reader.IsDBNull(keyPair.Key) || (reader.GetDateTime(keyPair.Key) == VariantBlankDate))
                                                {
                                                    if (bIsVersion2000or2005)
                                                        HealthCheckerFeedback.LogTableWarning("seqservice", reader, "Field 'seqservice.datecreated' value is empty but should have a value", "id", "Id", bFirstEntryShown);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("seqservice", reader, "Field 'seqservice.datecreated' value is empty but should have a value", "id", "Id", bFirstEntryShown);

                                                    bFirstEntryShown = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckIntegerFieldForZeroValues))
                                            {
                                                if (reader.IsDBNull(keyPair.Key) || (reader.GetDateTime(keyPair.Key) == VariantBlankDate))
                                                {
                                                    if (bIsVersion2000or2005)
                                                        HealthCheckerFeedback.LogTableWarning("seqservice", reader, "Field 'seqservice.datemodified' value is empty but should have a value", "id", "Id", bFirstEntryShown);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("seqservice", reader, "Field 'seqservice.datemodified' value is empty but should have a value", "id", "Id", bFirstEntryShown);

                                                    bFirstEntryShown = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckIntegerFieldForZeroValues))
                                            {
                                                // State is read as a 16-bit integer, and both null
                                                // and 0 count as empty.
                                                if (reader.IsDBNull(keyPair.Key) || (reader.GetInt16Safe(keyPair.Key) == 0))
                                                {
                                                    if (bIsVersion2000or2005)
                                                        HealthCheckerFeedback.LogTableWarning("seqservice", reader, "Field 'seqservice.state' value is empty but should have a value", "id", "Id", bFirstEntryShown);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("seqservice", reader, "Field 'seqservice.state' value is empty but should have a value", "id", "Id", bFirstEntryShown);

                                                    bFirstEntryShown = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed once the loop ends, whether it ended by running out
                        // of rows or by cancellation.
                        reader.Close();
                        reader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqservice,Summary,Invalid values");
                }

                // Check for duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicateValues))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqservice,Summary,Duplicates");

                    // The duplicate query is skipped on cancellation, on a pre-migration check, or
                    // when there is no id column. The start and end times are still logged.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && (!IsPreMigrationHealthCheck) && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        SqlDataReader reader;

                        // GROUP BY with HAVING returns one row for each id value that appears more
                        // than once, so each duplicated value is reported once however many copies
                        // it has.
                        reader = Database.GetDataReader("SELECT [id], count(*) FROM [seqservice] GROUP BY [id] HAVING count(*) > 1", "seqservice");

                        if (reader != null)
                        {
                            int iCount = 0;
                            while (reader.Read())
                            {
                                // The last argument is true for the first row and again after
                                // every 100000 rows, because the counter is reset below. For
                                // example, rows 1 and 100001 pass true.
                                HealthCheckerFeedback.LogTableError("seqservice", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", iCount == 0);

                                iCount++;

                                if (iCount == 100000) iCount = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqservice,Summary,Duplicates");
                } // DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicateValues)
            }

            // This closes the phase opened at the top of the method.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
