/*
 * Scans the ssale table of a SQL Server company database for bad data and reports each finding
 * through HealthCheckerFeedback. If the table exists, the code reads the column list once and
 * builds three lists of columns to examine, some of them only when DoCheckRule allows. One reader
 * then streams every row, and each row goes through integer reads, date range checks and then
 * empty or unrecognized value checks. When the DUPLICATE rule is on, GROUP BY queries report
 * repeated ss_acode and id values. A writeheaders flag is shared across the row loop and is
 * cleared after the first error or warning from the integer and missing-data checks, and the phase
 * is closed even when the table is absent.
 */
#region Imports
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using static Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods.HealthCheckerExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// SQLServer Edition
    /// </summary>
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Private Methods: -> Called from within this class

        /// <summary>
        /// Runs every ssale check inside one feedback phase. When the table does not exist, the
        /// only output is the phase start and end.
        /// </summary>
        private void ValidateTable_ssale()
        {
            // Opens the phase that LogPhaseEnd closes at the end of the method. Both calls sit
            // outside the table-exists test, so they are always paired.
            HealthCheckerFeedback.LogPhaseStart(@"Table ssale", @"ssale", @"Sales Codes");

            if (Database.DoesTableExist("ssale"))
            {
                // The column names are fetched once and reused by every check. The positions taken
                // from this array with GetArrayIndex are later used as ordinals into the SELECT *
                // reader, so they depend on both listing the columns in the same order.
                string[] columns = Database.GetAllFieldNames("ssale","");
                // The integer list holds names only, because those fields are read by name through
                // the reader indexer.
                List<string> checkfeilds_ints = new List<string>();
                // The INT rule only decides whether id goes into the integer list. id still goes
                // into the missing-data list below regardless of this rule.
                if (DoCheckRule(HealthCheckerRuleTypes.INT)) { if (columns.Contains("id")) checkfeilds_ints.Add("id"); }
                // The date list pairs each column's ordinal with its name, because IsDBNull and
                // GetDateTime need the ordinal and the messages need the name.
                List<KeyValuePair<int, string>> checkfeilds_dates = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.DATE)) { if (columns.Contains("datecreated")) checkfeilds_dates.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("datecreated"), "datecreated")); }
                if (DoCheckRule(HealthCheckerRuleTypes.DATE)) { if (columns.Contains("datemodified")) checkfeilds_dates.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("datemodified"), "datemodified")); }
                // This list is built without consulting any rule. Each case in the row loop checks
                // its own rule (EMPTY or UNRECOGNIZED), so a column listed here may still be
                // skipped for every row.
                List<KeyValuePair<int, string>> checkfeilds = new List<KeyValuePair<int, string>>();
                if (columns.Contains("id")) checkfeilds.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("id"), "id"));
                if (columns.Contains("datecreated")) checkfeilds.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("datecreated"), "datecreated"));
                if (columns.Contains("datemodified")) checkfeilds.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("datemodified"), "datemodified"));
                if (columns.Contains("state")) checkfeilds.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("state"), "state"));
                if (columns.Contains("ss_acode")) checkfeilds.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ss_acode"), "ss_acode"));
                if (columns.Contains("ss_adesc")) checkfeilds.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ss_adesc"), "ss_adesc"));
                if (columns.Contains("ss_vatcode")) checkfeilds.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ss_vatcode"), "ss_vatcode"));
                if (columns.Contains("ss_qtyind")) checkfeilds.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ss_qtyind"), "ss_qtyind"));
                if (columns.Contains("ss_costind")) checkfeilds.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("ss_costind"), "ss_costind"));

                // Only carry out the check if there's anything to check for
                if ((checkfeilds_ints.Count > 0) || (checkfeilds_dates.Count > 0) || (checkfeilds.Count > 0))
                {
                    // The row scan runs only when at least one list is non-empty. For example, a
                    // ssale table with none of the named columns skips straight to the duplicate
                    // checks.
                    HealthCheckerFeedback.LogPhaseMessage(@"Checking for invalid values");
                    // The timing key must match the one passed to LogEndTime after the scan.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ssale,Summary,Invalid values");

                    // A null reader skips all row checks, but LogEndTime below is still called, so
                    // the timing pair stays balanced.
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [ssale]","ssale","");
                    if (reader != null)
                    {
                        // rowcount and filecount only drive the progress messages. value receives
                        // each integer read.
                        int rowcount = 0;
                        // writeheaders starts true so the first logged row problem asks for
                        // headers. Each later error or warning from the integer and missing-data
                        // checks then passes false.
                        bool writeheaders = true;
                        int filecount = 0;
                        string value = string.Empty;
                        // Cancellation is tested before each row is read. A cancel request lets
                        // the current row finish its checks and then ends the scan without reading
                        // further rows.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (reader.Read()))
                        {
                            // Starts empty for each row and collects the integer fields whose read
                            // failed with InvalidOperationException. The missing-data pass then
                            // skips those fields for this row.
                            List<string> successfulfields = new List<string>(); 
                            // Validate integer fields
                            foreach (string field in checkfeilds_ints)
                            {
                                // The read itself is the check. A stored value the provider cannot
                                // convert throws here, and the catch blocks turn the exception
                                // into a table error keyed by ss_acode.
                                try
                                {
                                    value = reader[field].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    // This message prefix gets its own wording that points to a
                                    // value too large for the field. Any other
                                    // InvalidOperationException is reported with its own message.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError(@"ssale", reader, "Cannot read value from 'ssale." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", @"ss_acode", @"Sales Code", writeheaders);
                                    else
                                        HealthCheckerFeedback.LogTableError(@"ssale", reader, "Cannot read value from 'ssale." + field + "'. Reason: " + e.Message + ".", @"ss_acode", @"Sales Code", writeheaders);

                                    // Only this branch records the field. After a failure in the
                                    // general Exception branch, the missing-data pass still runs
                                    // for the field, and reading it again there may fail in the
                                    // same way.
                                    successfulfields.Add(field);
                                    writeheaders = false;
                                }
                                catch (Exception e)
                                {
                                    // Catches any other failure reading the field, so one bad
                                    // value does not stop the scan.
                                    HealthCheckerFeedback.LogTableError(@"ssale", reader, "Cannot read value from 'ssale." + field + "'. Reason: " + e.Message + ".", @"ss_acode", @"Sales Code", writeheaders);
                                    writeheaders = false;
                                }

                                // rowcount goes up once per integer field read, not once per row.
                                // With id as the only integer field it counts rows, so the
                                // 100000th row logs "batch 1" and the count restarts.
                                rowcount++;
                                if (rowcount == 100000)
                                {
                                    filecount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", filecount));
                                    rowcount = 0;
                                }
                            }

                            // Validate date fields
                            foreach (KeyValuePair<int, string> field in checkfeilds_dates)
                            {
                                // NULL dates are ignored, and only dates with a year before 1899
                                // are examined further. For example, 1900 passes silently, 1800
                                // becomes a warning and 1700 becomes an error.
                                if ((!reader.IsDBNull(field.Key)) && (reader.GetDateTime(field.Key).Year < 1899))
                                {
                                    DateTime value2 = reader.GetDateTime(field.Key);
                                    // Years before 1753 are reported as errors and the other years
                                    // before 1899 as warnings. Both findings are keyed by id and
                                    // always pass true for headers, without reading or changing
                                    // writeheaders.
                                    if (value2.Year < 1753)
                                        HealthCheckerFeedback.LogTableError(@"ssale", reader, "Invalid date '" + value2.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", @"id", @"Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning(@"ssale", reader, "Suspect date '" + value2.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", @"id", @"Unique ID", true);
                                }
                            }

                            // A row whose state reads as the string "2" counts as a deleted
                            // record. Its empty-value findings below are logged as warnings
                            // instead of errors.
                            bool isDeleteRecord = (columns.Contains("state")) && (reader["state"].ToString() == "2");

                            // Check for missing data
                            foreach (KeyValuePair<int, string> field in checkfeilds)
                            {
                                // Fields whose integer read already failed on this row are
                                // skipped, so one bad value is not reported twice.
                                if (!successfulfields.Contains(field.Value))
                                {
                                    // Each case reads the column by the ordinal stored in the pair
                                    // and applies its own rule test. A column name with no case
                                    // here is ignored.
                                    switch (field.Value)
                                    {

                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EMPTY))
                                            {
                                                // A NULL id is always reported. A zero id is
                                                // reported only outside a pre-migration check, so
                                                // pre-migration runs accept 0.
                                                if (reader.IsDBNull(field.Key) || ((reader.GetInt32Safe(field.Key) == 0) && (!IsPreMigrationHealthCheck)))
                                                {
                                                    if (isDeleteRecord) HealthCheckerFeedback.LogTableWarning(@"ssale", reader, "Field 'ssale.id' value is empty but should have a value", @"ss_acode", @"Sales Code", writeheaders);
                                                    else HealthCheckerFeedback.LogTableError(@"ssale", reader, "Field 'ssale.id' value is empty but should have a value", @"ss_acode", @"Sales Code", writeheaders);
                                                    writeheaders = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EMPTY))
                                            {
                                                // A date counts as empty when it is NULL or equal to
                                                // VariantBlankDate. Any other value, including a
                                                // very old one, passes this test because the date
                                                // pass handles that.
                                                if (reader.IsDBNull(field.Key) || (reader.GetDateTime(field.Key) == VariantBlankDate))
                                                {
                                                    if (isDeleteRecord) HealthCheckerFeedback.LogTableWarning(@"ssale", reader, "Field 'ssale.datecreated' value is empty but should have a value", @"ss_acode", @"Sales Code", writeheaders);
                                                    else HealthCheckerFeedback.LogTableError(@"ssale", reader, "Field 'ssale.datecreated' value is empty but should have a value", @"ss_acode", @"Sales Code", writeheaders);
                                                    writeheaders = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EMPTY))
                                            {
                                                // Uses the same emptiness test as datecreated.
                                                if (reader.IsDBNull(field.Key) || (reader.GetDateTime(field.Key) == VariantBlankDate))
                                                {
                                                    if (isDeleteRecord) HealthCheckerFeedback.LogTableWarning(@"ssale", reader, "Field 'ssale.datemodified' value is empty but should have a value", @"ss_acode", @"Sales Code", writeheaders);
                                                    else HealthCheckerFeedback.LogTableError(@"ssale", reader, "Field 'ssale.datemodified' value is empty but should have a value", @"ss_acode", @"Sales Code", writeheaders);
                                                    writeheaders = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EMPTY))
                                            {
                                                // state is read as a 16-bit value, and both NULL and
                                                // 0 count as empty.
                                                if (reader.IsDBNull(field.Key) || (reader.GetInt16Safe(field.Key) == 0))
                                                {
                                                    if (isDeleteRecord) HealthCheckerFeedback.LogTableWarning(@"ssale", reader, "Field 'ssale.state' value is empty but should have a value", @"ss_acode", @"Sales Code", writeheaders);
                                                    else HealthCheckerFeedback.LogTableError(@"ssale", reader, "Field 'ssale.state' value is empty but should have a value", @"ss_acode", @"Sales Code", writeheaders);
                                                    writeheaders = false;
                                                }
                                            }
                                            break;

                                        case "ss_acode":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EMPTY))
                                            {
                                                // An empty string counts as missing, and so does
                                                // NULL. The three text cases below that use the
                                                // EMPTY rule all apply this same test.
                                                if (reader.IsDBNull(field.Key) || (reader.GetStringSafe(field.Key) == ""))
                                                {
                                                    if (isDeleteRecord) HealthCheckerFeedback.LogTableWarning(@"ssale", reader, "Field 'ssale.ss_acode' value is empty but should have a value", @"ss_acode", @"Sales Code", writeheaders);
                                                    else HealthCheckerFeedback.LogTableError(@"ssale", reader, "Field 'ssale.ss_acode' value is empty but should have a value", @"ss_acode", @"Sales Code", writeheaders);
                                                    writeheaders = false;
                                                }
                                            }
                                            break;

                                        case "ss_adesc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EMPTY))
                                            {
                                                if (reader.IsDBNull(field.Key) || (reader.GetStringSafe(field.Key) == ""))
                                                {
                                                    if (isDeleteRecord) HealthCheckerFeedback.LogTableWarning(@"ssale", reader, "Field 'ssale.ss_adesc' value is empty but should have a value", @"ss_acode", @"Sales Code", writeheaders);
                                                    else HealthCheckerFeedback.LogTableError(@"ssale", reader, "Field 'ssale.ss_adesc' value is empty but should have a value", @"ss_acode", @"Sales Code", writeheaders);
                                                    writeheaders = false;
                                                }
                                            }
                                            break;

                                        case "ss_vatcode":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EMPTY))
                                            {
                                                if (reader.IsDBNull(field.Key) || (reader.GetStringSafe(field.Key) == ""))
                                                {
                                                    if (isDeleteRecord) HealthCheckerFeedback.LogTableWarning(@"ssale", reader, "Field 'ssale.ss_vatcode' value is empty but should have a value", @"ss_acode", @"Sales Code", writeheaders);
                                                    else HealthCheckerFeedback.LogTableError(@"ssale", reader, "Field 'ssale.ss_vatcode' value is empty but should have a value", @"ss_acode", @"Sales Code", writeheaders);
                                                    writeheaders = false;
                                                }
                                            }
                                            break;

                                        case "ss_qtyind":
                                            // The indicator columns use the UNRECOGNIZED rule
                                            // instead of EMPTY, so a blank value is never reported
                                            // for them.
                                            if (DoCheckRule(HealthCheckerRuleTypes.UNRECOGNIZED))
                                            {
                                                // NULL is not reported. Any non-NULL value other
                                                // than empty, N or Y gives a warning, and the
                                                // comparison is case-sensitive, so "y" is reported.
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    string value2 = reader.GetStringSafe(field.Key);
                                                    if ((value2 != "") && (value2 != @"N") && (value2 != @"Y"))
                                                    {
                                                        // The value goes through ToKeyDisplayText before it
                                                        // is placed in the message. Unrecognized codes are
                                                        // always warnings, whatever the record state.
                                                        HealthCheckerFeedback.LogTableWarning(@"ssale", reader, "Unrecognized code '" + value2.ToKeyDisplayText() + "' in field 'ssale." + field.Value + "'. Recognized codes are '[Empty], N, Y'", @"ss_acode", @"Sales Code", writeheaders);
                                                        writeheaders = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "ss_costind":
                                            if (DoCheckRule(HealthCheckerRuleTypes.UNRECOGNIZED))
                                            {
                                                // Applies the same recognized codes as ss_qtyind:
                                                // empty, N or Y.
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    string value2 = reader.GetStringSafe(field.Key);
                                                    if ((value2 != "") && (value2 != @"N") && (value2 != @"Y"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(@"ssale", reader, "Unrecognized code '" + value2.ToKeyDisplayText() + "' in field 'ssale." + field.Value + "'. Recognized codes are '[Empty], N, Y'", @"ss_acode", @"Sales Code", writeheaders);
                                                        writeheaders = false;
                                                    }
                                                }
                                            }
                                            break;

                                    } // case
                                } // !successful
                            }
                        }
                        // The reader is closed before the duplicate queries open their own
                        // readers.
                        reader.Close();
                        reader = null;
                    }
                    // Closes the timing started before the scan, including when the reader was
                    // null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ssale,Summary,Invalid values");
                }

                // The duplicate checks do not depend on the row scan having run. They need only
                // the DUPLICATE rule and the relevant column.
                if (DoCheckRule(HealthCheckerRuleTypes.DUPLICATE))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ssale,Summary,Duplicates");

                    // Check for duplicate  "ss_acode"
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (columns.Contains("ss_acode")))
                    {
                        // Cancellation is tested once before each duplicate query, not between the
                        // result rows.
                        HealthCheckerFeedback.LogPhaseMessage(@"Checking for duplicates");

                        // Returns one row for each ss_acode value that occurs more than once. A
                        // code stored three times is reported once, with its count in the second
                        // column.
                        SqlDataReader reader = Database.GetDataReader("SELECT [ss_acode], count(*) FROM [ssale] GROUP BY [ss_acode] HAVING count(*) > 1","ssale","");
                        if (reader != null)
                        {
                            int rowcount = 0;
                            while (reader.Read())
                            {
                                // Headers are requested only when rowcount is 0. Because rowcount
                                // restarts after 100000, the 100001st duplicate row also passes
                                // true.
                                HealthCheckerFeedback.LogTableError(@"ssale", reader, "Duplicate values '" + reader.GetExpression("ss_acode") + "' found in 'ss_acode'. This should be unique.", @"ss_acode", @"Sales Code", (rowcount == 0));
                                rowcount++;
                                if (rowcount == 100000)
                                {
                                    rowcount = 0;
                                }
                            }
                            reader.Close();
                            reader = null;
                        }
                    }

                    // Check for duplicate  "id"
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck) && (columns.Contains("id")))
                    {
                        // This check is skipped for pre-migration runs, in line with the id empty
                        // check that accepts zero there.
                        HealthCheckerFeedback.LogPhaseMessage(@"Checking for duplicates");

                        // Same grouping as the ss_acode query, applied to id.
                        SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [ssale] GROUP BY [id] HAVING count(*) > 1","ssale","");
                        if (reader != null)
                        {
                            int rowcount = 0;
                            while (reader.Read())
                            {
                                // Findings here are keyed by id with the caption Id instead of the
                                // sales code.
                                HealthCheckerFeedback.LogTableError(@"ssale", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", @"id", @"Id", (rowcount == 0));
                                rowcount++;
                                if (rowcount == 100000)
                                {
                                    rowcount = 0;
                                }
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    // Closes the duplicate timing even if cancellation or missing columns skipped
                    // both queries.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ssale,Summary,Duplicates");
                }

            }

            // Ends the phase opened at the top of the method, whether or not the table existed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
