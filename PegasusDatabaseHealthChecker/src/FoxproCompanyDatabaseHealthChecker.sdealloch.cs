/*
 * Checks every row of the sdealloch table in a FoxPro company database against the health-check
 * rules that are switched on, and reports problems through HealthCheckerFeedback. It first builds
 * lists of columns to test, using only columns that exist in the table. A single reader pass then
 * tests each row for values that cannot be read, very old dates, empty required values and
 * out-of-range numbers. Two separate queries follow: one finds duplicate ids and one finds rows
 * whose sf_account has no match in sname. A shared Headings flag starts true and is cleared once
 * the main scan logs its first message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the table checks inside a LogPhaseStart/LogPhaseEnd pair. When the table is
        /// missing, nothing is checked, but the phase is still closed.
        /// </summary>
        private void ValidateTable_sdealloch()
        {
            // Start of table drill down
            HealthCheckerFeedback.LogPhaseStart("Table sdealloch", "sdealloch", "Rectfd Allocations");

            // Every check below is skipped when sdealloch is absent. Control then falls through to
            // LogPhaseEnd so the phase is always closed.
            if(Database.DoesTableExist("sdealloch"))
            {
                // These names decide which checks apply. Contains does an exact, case-sensitive
                // match, so a column whose name differs only in case is treated as absent.
                string[] Fields = this.Database.GetAllFieldNames("sdealloch", "");

                #region Check Fields for invalid values

                // Columns listed here are only read in the main loop, so that values the provider
                // cannot convert raise an exception and get reported. The IgnoreZero rule decides
                // whether any are listed.
                var zeroCheckIssues = new List<string>();

                if (DoCheckRule(HealthCheckerRuleTypes.IgnoreZero) && Fields.Contains("id"))
                    zeroCheckIssues.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.IgnoreZero) && Fields.Contains("sf_payflag"))
                    zeroCheckIssues.Add("sf_payflag");
                if (DoCheckRule(HealthCheckerRuleTypes.IgnoreZero) && Fields.Contains("sf_snbal1"))
                    zeroCheckIssues.Add("sf_snbal1");
                if (DoCheckRule(HealthCheckerRuleTypes.IgnoreZero) && Fields.Contains("sf_snbal2"))
                    zeroCheckIssues.Add("sf_snbal2");

                // Each key is the column ordinal in the reader. The +1 skips the recno column that
                // the query puts first, so this relies on Fields being in the same order as the
                // columns of SELECT *. For example, a column at index 3 in Fields is read at
                // ordinal 4.
                var suspectDates = new List<KeyValuePair<int, string>>();

                if (DoCheckRule(HealthCheckerRuleTypes.CheckForEarlyDates) && Fields.Contains("datecreated"))
                    suspectDates.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForEarlyDates) && Fields.Contains("datemodified"))
                    suspectDates.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForEarlyDates) && Fields.Contains("sf_aldate"))
                    suspectDates.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("sf_aldate") + 1, "sf_aldate"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForEarlyDates) && Fields.Contains("sq_crdate"))
                    suspectDates.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));

                // Every listed column that exists is added whatever the rules are. The AllowEmpty,
                // CheckMinimumValues and CheckMaximumValues rules are tested per row inside the
                // switch.
                var emptyFields = new List<KeyValuePair<int, string>>();

                if (Fields.Contains("id"))
                    emptyFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("id") + 1, "id"));
                if (Fields.Contains("datecreated"))
                    emptyFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (Fields.Contains("datemodified"))
                    emptyFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (Fields.Contains("state"))
                    emptyFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("state") + 1, "state"));
                if (Fields.Contains("sf_payflag"))
                    emptyFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("sf_payflag") + 1, "sf_payflag"));
                if (Fields.Contains("sf_snbal1"))
                    emptyFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("sf_snbal1") + 1, "sf_snbal1"));
                if (Fields.Contains("sf_snbal2"))
                    emptyFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("sf_snbal2") + 1, "sf_snbal2"));

                // The full table scan only runs when at least one list has entries. Because
                // emptyFields ignores the rules, the scan runs whenever any of its columns exist.
                if (zeroCheckIssues.Count > 0 || suspectDates.Count > 0 || emptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // Starts the timing for the invalid-values scan. The matching LogEndTime below
                    // runs even when the reader could not be opened.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.sdealloch,Summary,Invalid values");
                    OleDbDataReader Reader;
                    // RecNo() supplies the FoxPro record number as the first column, which shifts
                    // every table column one ordinal to the right.
                    Reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM sdealloch", "sdealloch", "");

                    // A null reader means the query could not be run. The scan is then skipped,
                    // with no error logged here.
                    if (Reader != null)
                    {
                        int BatchCount = 0;
                        bool Headings = true;
                        int BatchNumber = 0;
                        var FullFieldName = string.Empty;

                        // Cancellation is checked only between rows, so the current row finishes
                        // all its checks before the loop stops.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled  && Reader.Read())
                        {
                            // Holds the columns of this row that failed to read. The empty and
                            // range checks skip them so the same bad value is not read again.
                            var invalidFields = new List<string>();

                            foreach (var item in zeroCheckIssues)
                            {
                                try
                                {
                                    // The name is set before the read so that the catch blocks can
                                    // name the column that failed.
                                    FullFieldName = $"sdealloch.{item}";
                                    // The value itself is thrown away. The read is only there to
                                    // trigger the provider exception for values it cannot convert.
                                    var x = Reader[item].ToString();
                                }
                                catch (InvalidOperationException invalidOperation)
                                {
                                    // Specific checking for the integrity check
                                    if (invalidOperation.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("sdealloch", Reader, "Cannot read value from '" + FullFieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "ID", Headings);
                                    else
                                        HealthCheckerFeedback.LogTableError("sdealloch", Reader, "Cannot read value from '" + FullFieldName + "'. Reason: " + invalidOperation.Message + ".", "id", "ID", Headings);
                                    // Only this branch marks the column as invalid, which makes
                                    // the later checks on this row skip it.
                                    invalidFields.Add(item);
                                    Headings = false;
                                }
                                catch (Exception exception)
                                {
                                    // Unlike the branch above, this does not add the column to
                                    // invalidFields, so the empty and range checks later on this
                                    // row still read it.
                                    HealthCheckerFeedback.LogTableError("sdealloch", Reader, "Cannot read value from '" + FullFieldName + "'. Reason: " + exception.Message + ".", "id", "ID", Headings);
                                    Headings = false;
                                }

                                // The counter advances once per column read, not once per row.
                                // With all four columns listed, a batch message appears every
                                // 25,000 rows. When zeroCheckIssues is empty, no progress messages
                                // appear at all.
                                BatchCount++;
                                // Batch count check. This is for reporting progress
                                if (BatchCount == 100000)
                                {
                                    BatchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {BatchNumber}");
                                    BatchCount = 0;
                                }
                            }

                            // Start of suspected dates check
                            foreach (var item in suspectDates)
                            {
                                // Only non-null dates before 1899 go further. For example, a year
                                // of 1700 is logged as an error and 1850 as a warning. Dates in
                                // 1899 or later pass.
                                if (!Reader.IsDBNull(item.Key) && Reader.GetDateTime(item.Key).Year < 1899)
                                {
                                    var DateValue = Reader.GetDateTime(item.Key);
                                    // Years before 1753 are logged as errors. Years from 1753
                                    // through 1898 are only warnings. Both messages pass true for
                                    // the headings argument rather than the shared flag.
                                    if (DateValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("sdealloch", Reader, "Invalid date '" + DateValue.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("sdealloch", Reader, "Suspect date '" + DateValue.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            // End of suspected dates check

                            // If state is 2 then it is a warning for empty fields otherwise it is an error
                            bool IsSuspended = false;
                            // The state is compared as text, so only a value whose string form is
                            // exactly "2" counts. A null state gives an empty string and is not
                            // suspended. IsSuspended only softens the empty-value checks; the
                            // range checks ignore it.
                            if (Fields.Contains("state"))
                                IsSuspended = Reader["state"].ToString() == "2";

                            foreach (var item in emptyFields)
                            {
                                // Columns that already failed to read on this row are skipped
                                // here.
                                if (!invalidFields.Contains(item.Value))
                                {
                                    switch (item.Value)
                                    {
                                        case "id":
                                            // The empty checks for id, datecreated, datemodified
                                            // and state run only when the AllowEmpty rule is on.
                                            if (DoCheckRule(HealthCheckerRuleTypes.AllowEmpty))
                                            {
                                                // Both null and zero count as empty for id. The
                                                // message becomes a warning only when the row's
                                                // state is "2".
                                                if (Reader.IsDBNull(item.Key) || Reader.GetDecimalSafe(item.Key) == decimal.Zero)
                                                {
                                                    if(IsSuspended)
                                                        HealthCheckerFeedback.LogTableWarning("sdealloch", Reader, "Field 'sdealloch.id' value is empty but should have a value", "id", "ID", Headings);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sdealloch", Reader, "Field 'sdealloch.id' value is empty but should have a value", "id", "ID", Headings);
                                                    Headings = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.AllowEmpty))
                                            {
                                                // A date counts as empty when it is null or equals
                                                // the blank-date value held in VariantBlankDate.
                                                if (Reader.IsDBNull(item.Key) || Reader.GetDateTime(item.Key) == this.VariantBlankDate)
                                                {
                                                    if (IsSuspended)
                                                        HealthCheckerFeedback.LogTableWarning("sdealloch", Reader, "Field 'sdealloch.datecreated' value is empty but should have a value", "id", "ID", Headings);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sdealloch", Reader, "Field 'sdealloch.datecreated' value is empty but should have a value", "id", "ID", Headings);
                                                    Headings = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.AllowEmpty))
                                            {
                                                if (Reader.IsDBNull(item.Key) || Reader.GetDateTime(item.Key) == this.VariantBlankDate)
                                                {
                                                    if (IsSuspended)
                                                        HealthCheckerFeedback.LogTableWarning("sdealloch", Reader, "Field 'sdealloch.datemodified' value is empty but should have a value", "id", "ID", Headings);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sdealloch", Reader, "Field 'sdealloch.datemodified' value is empty but should have a value", "id", "ID", Headings);
                                                    Headings = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.AllowEmpty))
                                            {
                                                // A state of 0 or null counts as empty. Either way
                                                // IsSuspended is false, because "0" and "" are not
                                                // "2", so an empty state is always reported as an
                                                // error.
                                                if (Reader.IsDBNull(item.Key) || Reader.GetInt16Safe(item.Key) == 0)
                                                {
                                                    if (IsSuspended)
                                                        HealthCheckerFeedback.LogTableWarning("sdealloch", Reader, "Field 'sdealloch.state' value is empty but should have a value", "id", "ID", Headings);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sdealloch", Reader, "Field 'sdealloch.state' value is empty but should have a value", "id", "ID", Headings);
                                                    Headings = false;
                                                }
                                            }
                                            break;
                                        case "sf_payflag":
                                            // sf_payflag must lie between -9999 and 99999. A value
                                            // outside that range is an error, for example -10000
                                            // or 100000. Zero is skipped by the FieldValue != 0
                                            // test before either bound is compared.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValues))
                                            {
                                                if (!Reader.IsDBNull(item.Key))
                                                {
                                                    decimal FieldValue = Reader.GetDecimalSafe(item.Key);
                                                    // The minimum and maximum checks are controlled by
                                                    // separate rules, so either one can run without the
                                                    // other.
                                                    decimal LessThanValue = new decimal(-9999);
                                                    if (FieldValue != 0 && Reader.FieldValueIsLess<decimal>(item.Key, LessThanValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sdealloch", Reader, string.Format("Field 'sdealloch.sf_payflag' value '{0}' is less than the allowed minimum value '-9999' that should be stored in the database field", FieldValue), "id", "ID", Headings);
                                                        Headings = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumValues))
                                            {
                                                if (!Reader.IsDBNull(item.Key))
                                                {
                                                    decimal FieldValue = Reader.GetDecimalSafe(item.Key);
                                                    decimal MoreThanValue = new decimal(99999);
                                                    if (FieldValue != 0 && Reader.FieldValueIsGreater<decimal>(item.Key, MoreThanValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sdealloch", Reader, string.Format("Field 'sdealloch.sf_payflag' value '{0}' is greater than the allowed maximum value '99999' that should be stored in the database field", FieldValue), "id", "ID", Headings);
                                                        Headings = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // The sf_snbal1 bounds are -999999999999 and
                                        // 9999999999999, with zero skipped. Unlike sf_payflag, a
                                        // value outside them is only a warning.
                                        case "sf_snbal1":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValues))
                                            {
                                                if (!Reader.IsDBNull(item.Key))
                                                {
                                                    decimal FieldValue = Reader.GetDecimalSafe(item.Key);
                                                    decimal LessThanValue = new decimal(-999999999999);
                                                    if (FieldValue != 0 && Reader.FieldValueIsLess<decimal>(item.Key, LessThanValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sdealloch", Reader, string.Format("Field 'sdealloch.sf_snbal1' value '{0}' is less than the expected minimum value '-999999999999' for this field", FieldValue), "id", "ID", Headings);
                                                        Headings = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumValues))
                                            {
                                                if (!Reader.IsDBNull(item.Key))
                                                {
                                                    decimal FieldValue = Reader.GetDecimalSafe(item.Key);
                                                    // The upper bound has one more digit than the lower
                                                    // bound's magnitude. The message text repeats these
                                                    // literals, so a change must be made in both places.
                                                    decimal MoreThanValue = new decimal(9999999999999);
                                                    if (FieldValue != 0 && Reader.FieldValueIsGreater<decimal>(item.Key, MoreThanValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sdealloch", Reader, string.Format("Field 'sdealloch.sf_snbal1' value '{0}' is greater than the expected maximum value '9999999999999' for this field", FieldValue), "id", "ID", Headings);
                                                        Headings = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // sf_snbal2 uses the same bounds and warning level as
                                        // sf_snbal1.
                                        case "sf_snbal2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValues))
                                            {
                                                if (!Reader.IsDBNull(item.Key))
                                                {
                                                    decimal FieldValue = Reader.GetDecimalSafe(item.Key);
                                                    decimal LessThanValue = new decimal(-999999999999);
                                                    if (FieldValue != 0 && Reader.FieldValueIsLess<decimal>(item.Key, LessThanValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sdealloch", Reader, string.Format("Field 'sdealloch.sf_snbal2' value '{0}' is less than the expected minimum value '-999999999999' for this field", FieldValue), "id", "ID", Headings);
                                                        Headings = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumValues))
                                            {
                                                if (!Reader.IsDBNull(item.Key))
                                                {
                                                    decimal FieldValue = Reader.GetDecimalSafe(item.Key);
                                                    decimal MoreThanValue = new decimal(9999999999999);
                                                    if (FieldValue != 0 && Reader.FieldValueIsGreater<decimal>(item.Key, MoreThanValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sdealloch", Reader, string.Format("Field 'sdealloch.sf_snbal2' value '{0}' is greater than the expected maximum value '9999999999999' for this field", FieldValue), "id", "ID", Headings);
                                                        Headings = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            } // End of check for empty / invalid fields

                        } // End of invalid value loop
                        // The reader is closed once the loop ends, whether it ran out of rows or
                        // was cancelled.
                        Reader.Close();
                        Reader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.sdealloch,Summary,Invalid values");
                }
                #endregion

                #region Check for duplicates
                // Duplicate checking uses its own aggregate query rather than the row scan above,
                // so it runs even when no invalid-value checks were needed.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.sdealloch,Summary,Duplicates");
                    // Cancellation is checked once before the query. The loop that reads the
                    // duplicate groups does not check it again.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && Fields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each row returned is one id value that appears more than once. It is
                        // logged once per value, not once per duplicate row.
                        OleDbDataReader DuplicateReader = Database.GetDataReader("SELECT id, count(*) FROM sdealloch GROUP BY id HAVING count(*) > 1", "sdealloch", "");

                        if (DuplicateReader != null)
                        {
                            int BatchNumber = 0;
                            while (DuplicateReader.Read())
                            {
                                // The headings argument is true for the first group and again each
                                // time the counter wraps. For example, groups 1 and 100001 pass
                                // true.
                                HealthCheckerFeedback.LogTableError("sdealloch", DuplicateReader, "Duplicate values '" + DuplicateReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "ID", BatchNumber == 0);
                                BatchNumber++;
                                if (BatchNumber == 100000)
                                    BatchNumber = 0;
                            }
                            DuplicateReader.Close();
                            DuplicateReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.sdealloch,Summary,Duplicates");
                }
                #endregion

                #region Check for orphans
                if (DoCheckRule(HealthCheckerRuleTypes.CheckOrphans))
                {
                    // The orphan check needs the child key sf_account and, checked next, the
                    // parent key sn_account in sname. Without either, no query runs.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && Fields.Contains("sf_account"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.sdealloch,sname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The second argument passes the child table name along with the parent
                        // lookup.
                        string[] ParentFields = this.Database.GetAllFieldNames("sname", "sdealloch"); // Check that parent table has required fields

                        if (ParentFields.Contains("sn_account"))
                        {
                            // The left join keeps child rows whose parent key is null, which means
                            // no sname row matched. Rows with an empty sf_account are excluded by
                            // the last condition, so blank accounts are never reported as orphans.
                            OleDbDataReader OrphanReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM sdealloch child LEFT OUTER JOIN sname parent on child.sf_account == parent.sn_account where IsNull(parent.sn_account) and (child.sf_account != \"\") ", "sdealloch", "");

                            if (OrphanReader != null)
                            {
                                int BatchNumber = 0;
                                while (OrphanReader.Read())
                                {
                                    // ToKeyDisplayText formats the foreign key value for the
                                    // message. The headings argument follows the same
                                    // wrap-at-100000 pattern as the duplicate check.
                                    HealthCheckerFeedback.LogTableError("sdealloch", OrphanReader, "Referential integrity issue. No matching record can be found in 'sname' for foreign key '" + OrphanReader["sf_account"].ToKeyDisplayText() + "'", "id", "ID", BatchNumber == 0);
                                    BatchNumber++;
                                    if (BatchNumber == 100000)
                                        BatchNumber = 0;
                                }
                                // The orphan reader is closed only when it was opened. The Orphans
                                // end time below is logged whether or not the query ran.
                                OrphanReader.Close();
                                OrphanReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.sdealloch,sname,Orphans");
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.sdealloch,Orphans");
                }
                #endregion
            }

            // Closes the phase opened at the start. It runs even when the table does not exist or
            // the scan was cancelled.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
