/*
 * Validates the rows of table zwximtse and reports problems through HealthCheckerFeedback in up to
 * three phases, each switched on or off by DoCheckRule. First it reads the table's real column
 * names, so checks on columns that are absent are dropped. One pass over every row then checks
 * readability, old dates, blank key values, the ze_hours range and the ze_status codes. After that
 * it runs a grouped query for repeated id values, and a join against zwximb for ze_batchid values
 * with no matching parent. The cancel flag is checked before each row in the main pass and once
 * before each later query.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
                /// <summary>
                /// Runs every enabled rule for zwximtse inside one feedback phase. Findings go to
                /// the log as errors or warnings and nothing is returned, so callers learn the
                /// outcome only through HealthCheckerFeedback.
                /// </summary>
                private void ValidateTable_zwximtse()
                {
                    // Opens the phase that LogPhaseEnd closes at the end of the method. That
                    // closing call also runs when the table is missing, so the phase is always
                    // closed.
                    HealthCheckerFeedback.LogPhaseStart("Table zwximtse", "zwximtse", "Tsheet Emp. Details");
                    // When the table does not exist, nothing is checked and only the phase start
                    // and end are logged.
                    if (Database.DoesTableExist("zwximtse"))
                    {
                        // This one column list decides which checks apply and also gives each
                        // column's position for ordinal reads.
                        string[] fields = Database.GetAllFieldNames("zwximtse", "");
                        // The readability checks need only names, because those values are read
                        // through the reader's name indexer and not by position.
                        List<string> zeroChecks = new List<string>();
                        if (DoCheckRule(HealthCheckerRuleTypes.CheckZeroes) && fields.Contains("id"))
                            zeroChecks.Add("id");
                        if (DoCheckRule(HealthCheckerRuleTypes.CheckZeroes) && fields.Contains("ze_batchid"))
                            zeroChecks.Add("ze_batchid");
                        if (DoCheckRule(HealthCheckerRuleTypes.CheckZeroes) && fields.Contains("ze_hours"))
                            zeroChecks.Add("ze_hours");

                        // Each entry pairs a reader ordinal with a column name. The ordinal is the
                        // column's index in fields plus one, because the scan query puts recno in
                        // front of all the table's columns. For example, if datecreated is at
                        // index 4 in fields, the reader reads it at position 5.
                        List<KeyValuePair<int, string>> dateCheckFields = new List<KeyValuePair<int, string>>();
                        if (DoCheckRule(HealthCheckerRuleTypes.CheckDates) && fields.Contains("datecreated"))
                            dateCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                        if (DoCheckRule(HealthCheckerRuleTypes.CheckDates) && fields.Contains("datemodified"))
                            dateCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                        if (DoCheckRule(HealthCheckerRuleTypes.CheckDates) && fields.Contains("ze_fmdate"))
                            dateCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("ze_fmdate") + 1, "ze_fmdate"));
                        if (DoCheckRule(HealthCheckerRuleTypes.CheckDates) && fields.Contains("ze_todate"))
                            dateCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("ze_todate") + 1, "ze_todate"));

                        // This list is not filtered by any rule here, because each case in the
                        // switch below tests its own rule. For the same reason ze_hours and
                        // ze_status are listed, even though their cases check a range and a code
                        // set rather than blanks.
                        List<KeyValuePair<int, string>> blankChecks = new List<KeyValuePair<int, string>>();
                        if (fields.Contains("id"))
                            blankChecks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id") + 1, "id"));
                        if (fields.Contains("datecreated"))
                            blankChecks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                        if (fields.Contains("datemodified"))
                            blankChecks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                        if (fields.Contains("state"))
                            blankChecks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state") + 1, "state"));
                        if (fields.Contains("ze_hours"))
                            blankChecks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("ze_hours") + 1, "ze_hours"));
                        if (fields.Contains("ze_status"))
                            blankChecks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("ze_status") + 1, "ze_status"));

                        // When no applicable column exists, the full table scan is skipped, and so
                        // are its timing entries.
                        if (zeroChecks.Count > 0 || dateCheckFields.Count > 0 || blankChecks.Count > 0)
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                            HealthCheckerFeedback.LogStartTime("DHC.Table.zwximtse,Summary,Invalid values");
                            // RecNo() is returned as the first column, and that extra column is
                            // why every stored ordinal is offset by one.
                            OleDbDataReader rdr = Database.GetDataReader("SELECT RecNo() as recno, * FROM zwximtse", "zwximtse", "");
                            // When no reader is returned, the scan is skipped but the end time is
                            // still logged after this block.
                            if (rdr != null)
                            {
                                // These counters only drive progress messages. count is reset
                                // every 100,000 reads, and the batch number keeps rising.
                                int count = 0;
                                // newGroup is true until the first issue of the scan is logged and
                                // false afterwards. Only the date checks always pass true.
                                bool newGroup = true;
                                int batchesSinceProcessYield = 0;
                                // The value read is kept only here and is not checked further.
                                // Whether the read succeeds is the test.
                                string fieldValue = string.Empty;
                                // Cancellation is tested before each row is read, so a cancel
                                // stops the scan after the current row. The reader is still closed
                                // below.
                                while (HealthCheckerFeedback.Result.ProcessCancelled == false && rdr.Read())
                                {
                                    // This list is built fresh for each row. Columns whose read
                                    // failed with InvalidOperationException are added to it, and
                                    // the blank checks later skip them for that row.
                                    List<string> zeroCheckIssues = new List<string>();
                                    foreach (string fieldName in zeroChecks)
                                    {
                                        try
                                        {
                                            fieldValue = rdr[fieldName].ToString();
                                        }
                                        catch (InvalidOperationException ioe)
                                        {
                                            // A provider message starting with this text is
                                            // reported as a value too large for its field. Any
                                            // other InvalidOperationException is reported with its
                                            // own message.
                                            if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
                                                HealthCheckerFeedback.LogTableError("zwximtse", rdr, "Cannot read value from 'zwximtse." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", newGroup);
                                            else
                                                HealthCheckerFeedback.LogTableError("zwximtse", rdr, "Cannot read value from 'zwximtse." + fieldName + "'. Reason: " + ioe.Message + ".", "id", "Unique ID", newGroup);
                                            // Only this handler records the column for the row. A
                                            // read that fails with another exception type is
                                            // logged but still goes on to the blank checks.
                                            zeroCheckIssues.Add(fieldName);
                                            newGroup = false;
                                        }
                                        catch (Exception ex)
                                        {
                                            HealthCheckerFeedback.LogTableError("zwximtse", rdr, "Cannot read value from 'zwximtse." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", newGroup);
                                            newGroup = false;
                                        }
                                        // count rises once per column read, not once per row. With
                                        // three readable columns, the batch message appears after
                                        // about 33,334 rows.
                                        count++;
                                        if (count == 100000)
                                        {
                                            batchesSinceProcessYield++;
                                            HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchesSinceProcessYield));
                                            count = 0;
                                        }
                                    }
                                    foreach (KeyValuePair<int, string> fld in dateCheckFields)
                                    {
                                        // Null dates are skipped here. Whether a date is missing
                                        // is handled by the blank checks.
                                        if (!rdr.IsDBNull(fld.Key))
                                        {
                                            // Dates before 1753 are logged as errors, dates from
                                            // 1753 to 1898 as warnings, and 1899 onwards passes.
                                            // For example, 1700 gives an error, 1850 gives a
                                            // warning and 1899 gives nothing.
                                            if (rdr.GetDateTime(fld.Key).Year < 1899)
                                            {
                                                // The date is read a second time, so that both the
                                                // year test and the message use the same value.
                                                DateTime badDate = rdr.GetDateTime(fld.Key);
                                                if (badDate.Year < 1753)
                                                    HealthCheckerFeedback.LogTableError("zwximtse", rdr, "Invalid date '" + badDate.ToString("dd/MM/yyyy") + "' in field '" + fld.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                                else
                                                    HealthCheckerFeedback.LogTableWarning("zwximtse", rdr, "Suspect date '" + badDate.ToString("dd/MM/yyyy") + "' in field '" + fld.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                            }
                                        }
                                    }
                                    // A row whose state reads as "2" has its blank findings logged
                                    // as warnings rather than errors. When there is no state
                                    // column, the && stops the read and the flag is false.
                                    bool isUnposted = fields.Contains("state") && rdr["state"].ToString() == "2";
                                    foreach (KeyValuePair<int, string> fld in blankChecks)
                                    {
                                        // A column whose read already failed for this row is
                                        // skipped, so one bad value is not reported a second time.
                                        if (!zeroCheckIssues.Contains(fld.Value))
                                        {
                                            switch (fld.Value)
                                            {
                                                case "id":
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckBlanks))
                                                    {
                                                        // A null id and an id of zero are both treated as
                                                        // empty.
                                                        if (rdr.IsDBNull(fld.Key) || rdr.GetDecimalSafe(fld.Key) == 0)
                                                        {
                                                            if (isUnposted)
                                                                HealthCheckerFeedback.LogTableWarning("zwximtse", rdr, "Field 'zwximtse.id' value is empty but should have a value", "id", "Unique ID", newGroup);
                                                            else
                                                                HealthCheckerFeedback.LogTableError("zwximtse", rdr, "Field 'zwximtse.id' value is empty but should have a value", "id", "Unique ID", newGroup);
                                                            newGroup = false;
                                                        }
                                                    }
                                                    break;
                                                case "datecreated":
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckBlanks))
                                                    {
                                                        // A datecreated value is treated as empty when it is
                                                        // null or equal to VariantBlankDate.
                                                        if (rdr.IsDBNull(fld.Key) || rdr.GetDateTime(fld.Key) == VariantBlankDate)
                                                        {
                                                            if (isUnposted)
                                                                HealthCheckerFeedback.LogTableWarning("zwximtse", rdr, "Field 'zwximtse.datecreated' value is empty but should have a value", "id", "Unique ID", newGroup);
                                                            else
                                                                HealthCheckerFeedback.LogTableError("zwximtse", rdr, "Field 'zwximtse.datecreated' value is empty but should have a value", "id", "Unique ID", newGroup);
                                                            newGroup = false;
                                                        }
                                                    }
                                                    break;
                                                case "datemodified":
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckBlanks))
                                                    {
                                                        // datemodified uses the same empty test as
                                                        // datecreated.
                                                        if (rdr.IsDBNull(fld.Key) || rdr.GetDateTime(fld.Key) == VariantBlankDate)
                                                        {
                                                            if (isUnposted)
                                                                HealthCheckerFeedback.LogTableWarning("zwximtse", rdr, "Field 'zwximtse.datemodified' value is empty but should have a value", "id", "Unique ID", newGroup);
                                                            else
                                                                HealthCheckerFeedback.LogTableError("zwximtse", rdr, "Field 'zwximtse.datemodified' value is empty but should have a value", "id", "Unique ID", newGroup);
                                                            newGroup = false;
                                                        }
                                                    }
                                                    break;
                                                case "state":
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckBlanks))
                                                    {
                                                        // A state of zero or null counts as empty. The row
                                                        // is then not unposted, so this finding is logged as
                                                        // an error.
                                                        if (rdr.IsDBNull(fld.Key) || rdr.GetInt16Safe(fld.Key) == 0)
                                                        {
                                                            if (isUnposted)
                                                                HealthCheckerFeedback.LogTableWarning("zwximtse", rdr, "Field 'zwximtse.state' value is empty but should have a value", "id", "Unique ID", newGroup);
                                                            else
                                                                HealthCheckerFeedback.LogTableError("zwximtse", rdr, "Field 'zwximtse.state' value is empty but should have a value", "id", "Unique ID", newGroup);
                                                            newGroup = false;
                                                        }
                                                    }
                                                    break;
                                                case "ze_hours":
                                                    // ze_hours is checked against a range under the
                                                    // negative-number and maximum-value rules, not the
                                                    // blank rule. Null values are ignored.
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckNegativeNumbers))
                                                    {
                                                        if (!rdr.IsDBNull(fld.Key))
                                                        {
                                                            decimal fieldVal = rdr.GetDecimalSafe(fld.Key);
                                                            decimal defMin = new decimal(-99999);
                                                            // Zero is excluded from the test, and a value passes
                                                            // only when it is not below -99999. For example,
                                                            // -100000 gives a warning and -99999 passes.
                                                            if (fieldVal != 0 && rdr.FieldValueIsLess<decimal>(fld.Key, defMin))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning("zwximtse", rdr, string.Format("Field 'zwximtse.ze_hours' value '{0}' is less than the expected minimum value '-99999' for this field", fieldVal), "id", "Unique ID", newGroup);
                                                                newGroup = false;
                                                            }
                                                        }
                                                    }
                                                    // The upper bound is checked separately, so a value
                                                    // can only break one bound of the range and gets at
                                                    // most one warning per row.
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValues))
                                                    {
                                                        if (!rdr.IsDBNull(fld.Key))
                                                        {
                                                            decimal fieldVal = rdr.GetDecimalSafe(fld.Key);
                                                            decimal defMax = new decimal(999999);
                                                            // The upper bound is 999999. For example, 1000000
                                                            // gives a warning and 999999 passes.
                                                            if (fieldVal != 0 && rdr.FieldValueIsGreater<decimal>(fld.Key, defMax))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning("zwximtse", rdr, string.Format("Field 'zwximtse.ze_hours' value '{0}' is greater than the expected maximum value '999999' for this field", fieldVal), "id", "Unique ID", newGroup);
                                                                newGroup = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                case "ze_status":
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckCodes))
                                                    {
                                                        if (!rdr.IsDBNull(fld.Key))
                                                        {
                                                            // The code must exactly equal A, F or J. Anything
                                                            // else, such as X, gives a warning, and a null value
                                                            // is skipped.
                                                            string code = rdr.GetStringSafe(fld.Key);
                                                            if (code != "A" && code != "F" && code != "J")
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning("zwximtse", rdr, "Unrecognized code '" + code.ToKeyDisplayText() + "' in field 'zwximtse." + fld.Value + "'. Recognized codes are 'A, F, J'", "id", "Unique ID", newGroup);
                                                                newGroup = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                            }
                                        }
                                    }
                                }
                                // The scan reader is closed before the duplicate and orphan
                                // queries open their own readers.
                                rdr.Close();
                                rdr = null;
                            }
                            // The timing is closed whether or not a reader was obtained, and it
                            // pairs with the start time logged before the query.
                            HealthCheckerFeedback.LogEndTime("DHC.Table.zwximtse,Summary,Invalid values");
                        }
                        // The duplicate phase runs only when its rule is on, and needs the id
                        // column.
                        if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicates))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.zwximtse,Summary,Duplicates");
                            // Cancellation is tested once here. This query loop does not test it
                            // again while reading rows.
                            if (HealthCheckerFeedback.Result.ProcessCancelled == false)
                            {
                                if (fields.Contains("id"))
                                {
                                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                                    // The grouped query returns one row per repeated id value, not
                                    // one per record. Three records sharing an id give a single
                                    // finding.
                                    OleDbDataReader rdr = Database.GetDataReader("SELECT id, count(*) FROM zwximtse GROUP BY id HAVING count(*) > 1", "zwximtse", "");
                                    if (rdr != null)
                                    {
                                        int j = 0;
                                        while (rdr.Read())
                                        {
                                            // j==0 marks the first finding as a new group. Because
                                            // j wraps at 100,000, every 100,000th finding after
                                            // that also starts a new group.
                                            HealthCheckerFeedback.LogTableError("zwximtse", rdr, "Duplicate values '" + rdr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", j==0);
                                            j++;
                                            if (j == 100000)
                                                j = 0;
                                        }
                                        rdr.Close();
                                        rdr = null;
                                    }
                                }
                            }
                            HealthCheckerFeedback.LogEndTime("DHC.Table.zwximtse,Summary,Duplicates");
                        }
                        // The orphan phase needs ze_batchid in this table and id in zwximb.
                        // Cancellation is tested once before it starts.
                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForOrphans))
                        {
                            if (HealthCheckerFeedback.Result.ProcessCancelled == false)
                            {
                                if (fields.Contains("ze_batchid"))
                                {
                                    HealthCheckerFeedback.LogStartTime("DHC.Table.zwximtse,zwximb,Orphans");
                                    HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                                    // The parent's columns are read first, so the join is not run
                                    // when zwximb has no id column.
                                    string[] parentFields = Database.GetAllFieldNames("zwximb", "zwximtse");
                                    if (parentFields.Contains("id"))
                                    {
                                        // The left join keeps child rows with no matching parent
                                        // id. A ze_batchid of zero is excluded, so zero is treated
                                        // as no parent rather than as a broken link.
                                        OleDbDataReader rdr = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM zwximtse child LEFT OUTER JOIN zwximb parent on child.ze_batchid == parent.id where IsNull(parent.id) and (child.ze_batchid != 0) ", "zwximtse", "");
                                        if (rdr != null)
                                        {
                                            int j = 0;
                                            while (rdr.Read())
                                            {
                                                // Each orphan row is reported with its foreign key
                                                // value. Group marking follows the same j==0 rule as
                                                // the duplicate check.
                                                HealthCheckerFeedback.LogTableError("zwximtse", rdr, "Referential integrity issue. No matching record can be found in 'zwximb' for foreign key '" + rdr["ze_batchid"].ToKeyDisplayText() + "'", "id", "Unique ID", j==0);
                                                j++;
                                                if (j == 100000)
                                                    j = 0;
                                            }
                                            rdr.Close();
                                            rdr = null;
                                        }
                                    }
                                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwximtse,zwximb,Orphans");
                                }
                            }
                            // This end time is logged whenever the orphan rule is on and the
                            // process was not cancelled before it, even if the ze_batchid check
                            // was skipped.
                            HealthCheckerFeedback.LogEndTime("DHC.Table.zwximtse,Orphans");
                        }
                    }
                    // Closes the phase opened at the start, on every path through the method.
                    HealthCheckerFeedback.LogPhaseEnd();
                }
    }
}
