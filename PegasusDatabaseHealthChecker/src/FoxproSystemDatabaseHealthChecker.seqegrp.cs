/*
 * Checks the FoxPro seqegrp table for bad data and logs each problem as an error or a warning. It
 * runs only when the table exists. It reads the table's field names and builds three lists of
 * columns to check, each limited by the rules that are switched on. If any list has entries, it
 * reads every row once over OLE DB, with the record number in front, to check them. It then runs a
 * separate grouped query for duplicate ids. Start and end timing entries bracket each of the two
 * passes, and LogPhaseEnd closes the phase even when the table is missing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Health Check for Foxpro system database tables
    /// </summary>
    internal partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
    {
        #region Health Check modules tree
        /// <summary>
        /// Runs the whole seqegrp check in this order: existence, the row-by-row invalid-value
        /// pass, then the duplicate pass. Cancellation is checked before each row and before the
        /// duplicate query starts, so a cancelled run stops early but still writes its end timings.
        /// </summary>
        private void ValidateTable_seqegrp()
        {
            // Opens the phase that every later feedback call in this method reports under;
            // LogPhaseEnd at the end closes it.
            HealthCheckerFeedback.LogPhaseStart("Table seqegrp", "seqegrp", "Report email groups");

            //Simple exsitence check
            if (Database.DoesTableExist("seqegrp"))
            {
                // Field names come from the table itself, so each check below is added only for
                // columns this copy of the table really has.
                string[] fieldNames = Database.GetAllFieldNames("seqegrp");

                // Columns that are only read to see whether the provider can convert them, for
                // example a stored number too large for the field.
                List<string> flaggedFields = new List<string>();
                // Both flag checks depend on the same Unknown0Flag rule, so switching that rule
                // off removes both reads.
                if (DoCheckRule(HealthCheckerRuleTypes.Unknown0Flag) && fieldNames.Contains("id")) flaggedFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.Unknown0Flag) && fieldNames.Contains("eg_order")) flaggedFields.Add("eg_order");

                // Each pair holds a reader ordinal and a column name. The ordinal is the field
                // index plus one because the query puts recno in ordinal 0. For example, if
                // datecreated is at index 2 in fieldNames, it is read at ordinal 3.
                List<KeyValuePair<int, string>> dateFieldIndexes = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.DateTooOld) && fieldNames.Contains("datecreated")) dateFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTooOld) && fieldNames.Contains("datemodified")) dateFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                // These columns are checked for empty or out-of-range values. They are added
                // whatever rules are set, because each case in the switch below checks its own
                // rule.
                List<KeyValuePair<int, string>> emptyFieldIndexes = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id")) emptyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) emptyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) emptyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state")) emptyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("eg_order")) emptyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("eg_order") + 1, "eg_order"));

                // The full table scan is skipped when there is nothing to check row by row. The
                // duplicate pass below can still run.
                if (flaggedFields.Count > 0 || dateFieldIndexes.Count > 0 || emptyFieldIndexes.Count > 0)
                {
                    // Progress output
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // Create a timing entry for this health check
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqegrp,Summary,Invalid values");

                    // RecNo() is selected first so that every row has a record number for the
                    // logging calls, and so that the ordinals stored above are shifted by one.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM seqegrp", "seqegrp");

                    // A null reader skips the scan, but the end timing below is still logged.
                    if (reader != null)
                    {

                        // Counts flagged-field reads, not rows. With both id and eg_order flagged,
                        // the count reaches 100,000 after 50,000 rows.
                        int i = 0;
                        // Flag that a reportable issue has already been encountered on this row
                        bool firstIssueOnRow = true;
                        // Numbers the batch progress messages, which continue 1, 2, 3 across the
                        // whole scan.
                        int reportedBatchCount = 0;
                        // Holds the last value read from a flagged field. The value is only kept
                        // so it can be inspected while debugging.
                        string fieldDebug = string.Empty;

                        // Cancellation is checked before each Read, so a cancel takes effect
                        // between rows and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Names of fields already reported as unreadable on this row. The
                            // empty-value switch skips them, so one bad field does not raise a
                            // second message.
                            List<string> alreadyLogged = new List<string>();

                            // Reading the value as text forces the provider to convert it. Any
                            // read failure is caught and logged, so the scan goes on to the next
                            // field and row.
                            foreach (string flag in flaggedFields)
                            {
                                // Debug info incase of invalid checker below
                                try { fieldDebug = reader[flag].ToString(); }

                                // Attempt the task that may except...
                                catch (InvalidOperationException ioe)
                                {
                                    // ...if we cant reat the field because of overflow then raise a special error
                                    if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("seqegrp", reader, "Cannot read value from 'seqegrp." + flag + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstIssueOnRow);
                                    // ...we cant read the field for some other reason so log the message to help highlight the reason
                                    else
                                        HealthCheckerFeedback.LogTableError("seqegrp", reader, "Cannot read value from 'seqegrp." + flag + "'. Reason: " + ioe.Message + ".", "id", "Unique ID", firstIssueOnRow);
                                    // Only this branch records the field as already logged. After
                                    // the general exception branch, the empty-value checks still
                                    // run for that field.
                                    alreadyLogged.Add(flag);
                                    firstIssueOnRow = false;
                                }

                                // ...or raise a general exception
                                catch (Exception e)
                                {
                                    // Any other read failure is logged with the exception message
                                    // and the scan continues.
                                    HealthCheckerFeedback.LogTableError("seqegrp", reader, "Cannot read value from 'seqegrp." + flag + "'. Reason: " + e.Message + ".", "id", "Unique ID", firstIssueOnRow);
                                    firstIssueOnRow = false;
                                }

                                // Increment counter
                                i++;

                                // Reset counter after processing 100,000 records to ensure that the same error is showing that a new batch is being used
                                if (i == 100000)
                                {
                                    // Reports a new batch number so progress shows during long
                                    // scans.
                                    reportedBatchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", reportedBatchCount));
                                    i = 0;
                                }
                            }

                            // Dates before 1899 are reported. For example, 1750 is an error
                            // because it is earlier than 1753, 1800 is only a warning, and 1899 or
                            // later is not reported. A null date is skipped.
                            foreach (KeyValuePair<int, string> kvp in dateFieldIndexes)
                            {
                                // The date is read a second time on the next line, inside the
                                // branch that builds the message.
                                if (!reader.IsDBNull(kvp.Key) && reader.GetDateTime(kvp.Key).Year < 1899)
                                {
                                    DateTime dte = reader.GetDateTime(kvp.Key);
                                    if (dte.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("seqegrp", reader, "Invalid date '" + dte.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("seqegrp", reader, "Suspect date '" + dte.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A state column whose text is "2" makes the empty-value problems
                            // below warnings instead of errors. If the table has no state column,
                            // every problem is an error.
                            bool isStateActive = fieldNames.Contains("state") && reader["state"].ToString() == "2";

                            // Each column in the list goes to its own case, so adding a column to
                            // emptyFieldIndexes needs a matching case here or it is ignored.
                            foreach (KeyValuePair<int, string> kvp in emptyFieldIndexes)
                            {
                                // Prevents a second report for a field whose read already failed
                                // in the flagged-field loop.
                                if (alreadyLogged.Contains(kvp.Value)) continue;

                                switch (kvp.Value)
                                {
                                    // The id case is reported when id is null, or when it is zero
                                    // and this is not a pre-migration check. Because && binds
                                    // tighter than ||, a null id is reported even before
                                    // migration, but a zero id is not.
                                    case "id":   // Have seen some customer sites with empty values
                                        if (DoCheckRule(HealthCheckerRuleTypes.DefaultValueRequired) && (reader.IsDBNull(kvp.Key) || reader.GetDecimalSafe(kvp.Key) == 0 && !IsPreMigrationHealthCheck))
                                        {
                                            if (isStateActive)
                                                HealthCheckerFeedback.LogTableWarning("seqegrp", reader, "Field 'seqegrp.id' value is empty but should have a value", "id", "Unique ID", firstIssueOnRow);
                                            else
                                                HealthCheckerFeedback.LogTableError("seqegrp", reader, "Field 'seqegrp.id' value is empty but should have a value", "id", "Unique ID", firstIssueOnRow);
                                            firstIssueOnRow = false;
                                        }
                                        break;
                                    // Empty means null or equal to VariantBlankDate.
                                    case "datecreated":   // Have seen some customer sites with empty values
                                        if (DoCheckRule(HealthCheckerRuleTypes.DefaultValueRequired) && (reader.IsDBNull(kvp.Key) || reader.GetDateTime(kvp.Key) == VariantBlankDate))
                                        {
                                            if (isStateActive)
                                                HealthCheckerFeedback.LogTableWarning("seqegrp", reader, "Field 'seqegrp.datecreated' value is empty but should have a value", "id", "Unique ID", firstIssueOnRow);
                                            else
                                                HealthCheckerFeedback.LogTableError("seqegrp", reader, "Field 'seqegrp.datecreated' value is empty but should have a value", "id", "Unique ID", firstIssueOnRow);
                                            firstIssueOnRow = false;
                                        }
                                        break;
                                    // Same test as datecreated, applied to the modified date.
                                    case "datemodified":   // Have seen some customer sites with empty values
                                        if (DoCheckRule(HealthCheckerRuleTypes.DefaultValueRequired) && (reader.IsDBNull(kvp.Key) || reader.GetDateTime(kvp.Key) == VariantBlankDate))
                                        {
                                            if (isStateActive)
                                                HealthCheckerFeedback.LogTableWarning("seqegrp", reader, "Field 'seqegrp.datemodified' value is empty but should have a value", "id", "Unique ID", firstIssueOnRow);
                                            else
                                                HealthCheckerFeedback.LogTableError("seqegrp", reader, "Field 'seqegrp.datemodified' value is empty but should have a value", "id", "Unique ID", firstIssueOnRow);
                                            firstIssueOnRow = false;
                                        }
                                        break;
                                    // A state of null or zero counts as empty. In that case state
                                    // cannot be "2", so this check always logs an error.
                                    case "state":   // Have seen some customer sites with empty values
                                        if (DoCheckRule(HealthCheckerRuleTypes.DefaultValueRequired) && (reader.IsDBNull(kvp.Key) || reader.GetInt16Safe(kvp.Key) == 0))
                                        {
                                            if (isStateActive)
                                                HealthCheckerFeedback.LogTableWarning("seqegrp", reader, "Field 'seqegrp.state' value is empty but should have a value", "id", "Unique ID", firstIssueOnRow);
                                            else
                                                HealthCheckerFeedback.LogTableError("seqegrp", reader, "Field 'seqegrp.state' value is empty but should have a value", "id", "Unique ID", firstIssueOnRow);
                                            firstIssueOnRow = false;
                                        }
                                        break;
                                    // Zero is allowed, and nulls skip both range checks. The
                                    // allowed range runs from -99 to 999. For example, -100 is
                                    // reported as too small, -99 passes, and 1000 is reported as
                                    // too large.
                                    case "eg_order":   // Have seen some customer sites with negative values - checking for this
                                        if (DoCheckRule(HealthCheckerRuleTypes.SuspiciousNumber))
                                        {
                                            if (!reader.IsDBNull(kvp.Key))
                                            {
                                                // The decimal read here is used for the zero test
                                                // and in the message. The comparison itself is done
                                                // by FieldValueIsLess.
                                                decimal sqlDecimal = reader.GetDecimalSafe(kvp.Key);
                                                decimal minDecimalValue = -99;
                                                if (sqlDecimal != 0 && reader.FieldValueIsLess<decimal>(kvp.Key, minDecimalValue)) // Empty value is valid
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqegrp", reader, $"Field 'seqegrp.eg_order' value '{sqlDecimal}' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Unique ID", firstIssueOnRow);
                                                    firstIssueOnRow = false;
                                                }
                                            }
                                        }

                                        // Check for eg_order value greater than 999
                                        if (DoCheckRule(HealthCheckerRuleTypes.OutsideAllowedRange))
                                        {
                                            // This range test runs separately under the
                                            // OutsideAllowedRange rule, so it works even when
                                            // SuspiciousNumber is switched off.
                                            if (!reader.IsDBNull(kvp.Key))
                                            {
                                                decimal sqlDecimal = reader.GetDecimalSafe(kvp.Key);
                                                // The var makes this an int. It converts implicitly
                                                // to decimal for the generic comparison on the next
                                                // line.
                                                var maxDecimalValue = 999;
                                                if (sqlDecimal != 0 && reader.FieldValueIsGreater<decimal>(kvp.Key, maxDecimalValue)) // Empty value is valid
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqegrp", reader, $"Field 'seqegrp.eg_order' value '{sqlDecimal}' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Unique ID", firstIssueOnRow);
                                                    firstIssueOnRow = false;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        // Closes the reader after the last row or after a cancel, before the
                        // duplicate query opens its own reader.
                        reader.Close();
                        reader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqegrp,Summary,Invalid values");
                }

                // The duplicate pass depends only on the DuplicateKey rule and the id column. It
                // does not depend on the invalid-value pass having run.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateKey))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqegrp,Summary,Duplicates");

                    // Duplicate ids are not checked in a pre-migration check or after a cancel,
                    // but the start and end timing entries are still written.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Grouping by id and keeping counts above one returns one row for each id
                        // that repeats, not one row for each duplicate record.
                        OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM seqegrp GROUP BY id HAVING count(*) > 1", "seqegrp");
                        if (reader != null)
                        {
                            int i = 0;
                            // This loop does not check for cancellation. It runs until every
                            // repeated id has been reported.
                            while (reader.Read())
                            {
                                // The final argument is true only when i is zero. That holds for
                                // the first reported id and again after each reset at 100,000.
                                HealthCheckerFeedback.LogTableError("seqegrp", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", i == 0);
                                i++;

                                // Counter
                                if (i == 100000) i = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqegrp,Summary,Duplicates");
                }
            }

            // Closes the phase whether or not the table existed or any check ran.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
