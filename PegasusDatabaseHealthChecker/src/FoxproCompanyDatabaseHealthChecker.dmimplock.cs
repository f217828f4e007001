/*
 * Validates the dmimplock table of a FoxPro company database and reports invalid values and
 * duplicate ids through HealthCheckerFeedback. It reads the table's field names first, then builds
 * three lists of fields to check, each depending on the enabled rule types. One pass over every
 * record finds unreadable decimals, very old dates and empty required fields. A second grouped
 * query then reports repeated id values. Each check brackets its work with start and end time
 * entries so the feedback log can time it.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Company Foxpro Database Health Checker
    /// </summary>
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs as one logging phase that always ends with LogPhaseEnd, even when the table is
        /// absent and nothing else runs.
        /// </summary>
        private void ValidateTable_dmimplock()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmimplock", "dmimplock", "Importer Lock Table");
            if (Database.DoesTableExist("dmimplock"))
            {
                // Every later check is keyed off this name list, so a field missing from the table
                // is never read. The lookups below only work if this array's order matches the
                // table's column order.
                string[] fldNamesCoSet = Database.GetAllFieldNames("dmimplock");

                List<string> decimalFields = new List<string>();
                // Only id is read for decimal readability. If the read throws, the blank check for
                // id is skipped on that row.
                if (DoCheckRule(HealthCheckerRuleTypes.Standard) && fldNamesCoSet.Contains("id")) decimalFields.Add("id");

                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // One is added to the array position because the query below puts a leading recno
                // column before all table columns. For example, if datecreated is at position 2 in
                // fldNamesCoSet, its reader ordinal is 3.
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && fldNamesCoSet.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fldNamesCoSet.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && fldNamesCoSet.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fldNamesCoSet.GetArrayIndex("datemodified") + 1, "datemodified"));

                List<KeyValuePair<int, string>> blankCheckFields = new List<KeyValuePair<int, string>>();
                // Fields are queued here whatever the rules are. Whether each blank check runs is
                // decided per field inside the read loop.
                if (fldNamesCoSet.Contains("id")) blankCheckFields.Add(new KeyValuePair<int, string>(fldNamesCoSet.GetArrayIndex("id") + 1, "id"));
                if (fldNamesCoSet.Contains("datecreated")) blankCheckFields.Add(new KeyValuePair<int, string>(fldNamesCoSet.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fldNamesCoSet.Contains("datemodified")) blankCheckFields.Add(new KeyValuePair<int, string>(fldNamesCoSet.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fldNamesCoSet.Contains("state")) blankCheckFields.Add(new KeyValuePair<int, string>(fldNamesCoSet.GetArrayIndex("state") + 1, "state"));

                // The full-table read only happens when at least one list has work to do. The
                // Duplicates check further down does not depend on this block.
                if (decimalFields.Count > 0 || dateFields.Count > 0 || blankCheckFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmimplock,Summary,Invalid values");

                    // RecNo() supplies the record number as column 0, which is why every ordinal
                    // in dateFields and blankCheckFields is shifted by one. If the reader is null,
                    // both checks are skipped but the end time is still logged.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmimplock", "dmimplock");
                    if (reader != null)
                    {
                        int countReads = 0;
                        // firstIssue is passed to the feedback calls for the decimal and blank
                        // checks. It is true until the first of those issues is logged, then false
                        // for the rest of the scan.
                        bool firstIssue = true;
                        int countReadsInHundredThousands = 0;
                        string stringValue = string.Empty;
                        // Cancellation is checked before each record, so a cancelled run stops
                        // between records and keeps what it has logged so far.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // This list is rebuilt for every record, so a field skipped because of
                            // a bad value on one row is still blank-checked on the next.
                            List<string> skipBlankChecks = new List<string>();
                            foreach (string fieldName in decimalFields)
                            {
                                try
                                {
                                    // The value itself is not used. The read is there to show
                                    // whether the provider can turn the stored value into a
                                    // decimal.
                                    stringValue = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException exc)
                                {
                                    // The provider's message text is matched to spot a value too
                                    // large for the field, and it gets a more specific
                                    // explanation. Any other InvalidOperationException reports the
                                    // raw message.
                                    if (exc.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmimplock", reader, "Cannot read value from 'dmimplock." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstIssue);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmimplock", reader, "Cannot read value from 'dmimplock." + fieldName + "'. Reason: " + exc.Message + ".", "id", "Id", firstIssue);
                                    // Only this branch adds the field to the skip list. The
                                    // general Exception branch below logs the error but still lets
                                    // the blank check read the field.
                                    skipBlankChecks.Add(fieldName);
                                    firstIssue = false;
                                }
                                catch (Exception exc)
                                {
                                    HealthCheckerFeedback.LogTableError("dmimplock", reader, "Cannot read value from 'dmimplock." + fieldName + "'. Reason: " + exc.Message + ".", "id", "Id", firstIssue);
                                    firstIssue = false;
                                }

                                // The counter moves once per decimal field read, not once per
                                // record. With only id in the list, batch 1 is announced after
                                // 100000 records.
                                countReads++;
                                if (countReads == 100000)
                                {
                                    countReadsInHundredThousands++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", countReadsInHundredThousands));
                                    countReads = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> keyValuePair in dateFields)
                            {
                                // A date is flagged only if its year is 1898 or earlier. For
                                // example, 1700 is logged as an error, 1850 as a warning, and 1899
                                // is not flagged. These date messages always pass true for the
                                // first-issue flag.
                                if (!reader.IsDBNull(keyValuePair.Key) && reader.GetDateTime(keyValuePair.Key).Year < 1899)
                                {
                                    DateTime dateValue = reader.GetDateTime(keyValuePair.Key);
                                    if (dateValue.Year < 1753) // SQL cannot have a date prior to 1753.
                                        HealthCheckerFeedback.LogTableError("dmimplock", reader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + keyValuePair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmimplock", reader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + keyValuePair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // When the state field exists and its text is "2", empty-field
                            // problems on this row are logged as warnings rather than errors.
                            bool isOpera3Database = fldNamesCoSet.Contains("state") && reader["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> keyValuePair in blankCheckFields)
                            {
                                // A field whose value could not be read as a decimal is not read
                                // again for the blank check on the same row.
                                if (skipBlankChecks.Contains(keyValuePair.Value)) continue;

                                if (keyValuePair.Value == "id")
                                {
                                    if (DoCheckRule(HealthCheckerRuleTypes.BlankCheck))
                                    {
                                        // A null id is always reported. A zero id is reported only
                                        // when this is not a pre-migration health check.
                                        if (reader.IsDBNull(keyValuePair.Key) || (reader.GetDecimalSafe(keyValuePair.Key) == 0M && !IsPreMigrationHealthCheck))
                                        {
                                            if (isOpera3Database)
                                                HealthCheckerFeedback.LogTableWarning("dmimplock", reader, "Field 'dmimplock.id' value is empty but should have a value", "id", "Id", firstIssue);
                                            else
                                                HealthCheckerFeedback.LogTableError("dmimplock", reader, "Field 'dmimplock.id' value is empty but should have a value", "id", "Id", firstIssue);
                                            firstIssue = false;
                                        }
                                    }
                                }
                                if (keyValuePair.Value == "datecreated")
                                {
                                    if (DoCheckRule(HealthCheckerRuleTypes.BlankCheck))
                                    {
                                        // A date counts as empty when it is null or equals
                                        // VariantBlankDate.
                                        if (reader.IsDBNull(keyValuePair.Key) || reader.GetDateTime(keyValuePair.Key) == VariantBlankDate)
                                        {
                                            if (isOpera3Database)
                                                HealthCheckerFeedback.LogTableWarning("dmimplock", reader, "Field 'dmimplock.datecreated' value is empty but should have a value", "id", "Id", firstIssue);
                                            else
                                                HealthCheckerFeedback.LogTableError("dmimplock", reader, "Field 'dmimplock.datecreated' value is empty but should have a value", "id", "Id", firstIssue);
                                            firstIssue = false;
                                        }
                                    }
                                }
                                if (keyValuePair.Value == "datemodified")
                                {
                                    if (DoCheckRule(HealthCheckerRuleTypes.BlankCheck))
                                    {
                                        // Uses the same empty-date test as datecreated.
                                        if (reader.IsDBNull(keyValuePair.Key) || reader.GetDateTime(keyValuePair.Key) == VariantBlankDate)
                                        {
                                            if (isOpera3Database)
                                                HealthCheckerFeedback.LogTableWarning("dmimplock", reader, "Field 'dmimplock.datemodified' value is empty but should have a value", "id", "Id", firstIssue);
                                            else
                                                HealthCheckerFeedback.LogTableError("dmimplock", reader, "Field 'dmimplock.datemodified' value is empty but should have a value", "id", "Id", firstIssue);
                                            firstIssue = false;
                                        }
                                    }
                                }
                                if (keyValuePair.Value == "state")
                                {
                                    if (DoCheckRule(HealthCheckerRuleTypes.BlankCheck))
                                    {
                                        // A null or zero state counts as empty. Such a row cannot
                                        // be state "2", so it always gets an error, never a
                                        // warning.
                                        if (reader.IsDBNull(keyValuePair.Key) || reader.GetInt16Safe(keyValuePair.Key) == 0)
                                        {
                                            if (isOpera3Database)
                                                HealthCheckerFeedback.LogTableWarning("dmimplock", reader, "Field 'dmimplock.state' value is empty but should have a value", "id", "Id", firstIssue);
                                            else
                                                HealthCheckerFeedback.LogTableError("dmimplock", reader, "Field 'dmimplock.state' value is empty but should have a value", "id", "Id", firstIssue);
                                            firstIssue = false;
                                        }
                                    }
                                }

                            }
                        }
                        // The reader is closed once the loop ends, whether records ran out or the
                        // run was cancelled.
                        reader.Close();
                        reader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmimplock,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmimplock,Summary,Duplicates");
                    // The duplicate query is skipped on cancellation, on a pre-migration check, or
                    // when there is no id field. The start and end times are still logged in all
                    // three cases.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fldNamesCoSet.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each row returned is one id value that occurs more than once, so a
                        // repeated id is reported once, not once per copy.
                        OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM dmimplock GROUP BY id HAVING count(*) > 1", "dmimplock");
                        if (reader != null)
                        {
                            int countReads = 0;
                            while (reader.Read())
                            {
                                // The first-issue flag is true for the first row returned and
                                // again whenever the counter below wraps. For example, rows 1 and
                                // 100001 get true.
                                HealthCheckerFeedback.LogTableError("dmimplock", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", countReads == 0);
                                countReads++;
                                if (countReads == 100000) countReads = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmimplock,Summary,Duplicates");
                }
            }
            // Closes the phase opened at the start of the method on every path.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
