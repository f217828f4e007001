/*
 * Scans the zcontacts table of a SQL Server company database and reports bad data through
 * HealthCheckerFeedback as errors or warnings, tagged with each row's id. Every check is gated by
 * DoCheckRule and by whether its columns exist, so absent columns or disabled rules quietly skip
 * work. Three passes run in order over separate data readers: a row-by-row scan for unreadable
 * values, out-of-range dates, empty required fields, unknown codes and malformed emails; a grouped
 * query for duplicate ids; then left-join queries for contacts whose account has no parent in
 * pname or sname. A ProcessCancelled flag stops the row scan between rows and prevents later
 * passes from starting.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Brackets all checks between LogPhaseStart and LogPhaseEnd, so the phase is opened and
        /// closed even when the table is missing and nothing else runs. Each finding goes to
        /// LogTableError or LogTableWarning with the table name, the current reader row, the
        /// message, and "id" as the key column.
        /// </summary>
        private void ValidateTable_zcontacts()
        {
            // Validate values:
            HealthCheckerFeedback.LogPhaseStart("Table zcontacts", "zcontacts", "Contacts");

            // A missing table is not reported here; the phase simply ends with no findings.
            if (Database.DoesTableExist("zcontacts"))
            {
                // The field list decides which checks apply, and each name's position in it is
                // later used as a column ordinal on the SELECT * reader. Those ordinals line up
                // only if this list comes back in the table's column order.
                string[] lstTableFields = Database.GetAllFieldNames("zcontacts", "");

                // Columns read with a plain ToString so that a value the provider cannot convert
                // throws here rather than inside a typed getter later. Both are added only when
                // the CharactersCheck rule is on.
                List<string> allowCharactersFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.CharactersCheck) && lstTableFields.Contains("id")) allowCharactersFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.CharactersCheck) && lstTableFields.Contains("zc_optcont")) allowCharactersFields.Add("zc_optcont");

                // Each entry pairs a column's ordinal with its name, so the date scan can use fast
                // ordinal reads while still naming the field in messages.
                List<KeyValuePair<int, string>> allowEmptyDateFields = new List<KeyValuePair<int, string>>();
                // When DatesCheck is off this list stays empty and no date is inspected.
                if (DoCheckRule(HealthCheckerRuleTypes.DatesCheck) && lstTableFields.Contains("datecreated")) allowEmptyDateFields.Add(new KeyValuePair<int, string>(lstTableFields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DatesCheck) && lstTableFields.Contains("datemodified")) allowEmptyDateFields.Add(new KeyValuePair<int, string>(lstTableFields.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.DatesCheck) && lstTableFields.Contains("zc_dob")) allowEmptyDateFields.Add(new KeyValuePair<int, string>(lstTableFields.GetArrayIndex("zc_dob"), "zc_dob"));
                if (DoCheckRule(HealthCheckerRuleTypes.DatesCheck) && lstTableFields.Contains("sq_date")) allowEmptyDateFields.Add(new KeyValuePair<int, string>(lstTableFields.GetArrayIndex("sq_date"), "sq_date"));
                if (DoCheckRule(HealthCheckerRuleTypes.DatesCheck) && lstTableFields.Contains("sq_amdate")) allowEmptyDateFields.Add(new KeyValuePair<int, string>(lstTableFields.GetArrayIndex("sq_amdate"), "sq_amdate"));

                // Unlike the two lists above, these entries are added whenever the column exists,
                // without checking any rule. Each case in the row loop tests its own rule before
                // reporting.
                List<KeyValuePair<int, string>> allowEmptyFields = new List<KeyValuePair<int, string>>();
                // The switch below has a case for each name added here. Adding a column to this
                // list without a matching case means it is skipped silently.
                if (lstTableFields.Contains("id")) allowEmptyFields.Add(new KeyValuePair<int, string>(lstTableFields.GetArrayIndex("id"), "id"));
                if (lstTableFields.Contains("datecreated")) allowEmptyFields.Add(new KeyValuePair<int, string>(lstTableFields.GetArrayIndex("datecreated"), "datecreated"));
                if (lstTableFields.Contains("datemodified")) allowEmptyFields.Add(new KeyValuePair<int, string>(lstTableFields.GetArrayIndex("datemodified"), "datemodified"));
                if (lstTableFields.Contains("state")) allowEmptyFields.Add(new KeyValuePair<int, string>(lstTableFields.GetArrayIndex("state"), "state"));
                if (lstTableFields.Contains("zc_module")) allowEmptyFields.Add(new KeyValuePair<int, string>(lstTableFields.GetArrayIndex("zc_module"), "zc_module"));
                if (lstTableFields.Contains("zc_optcont")) allowEmptyFields.Add(new KeyValuePair<int, string>(lstTableFields.GetArrayIndex("zc_optcont"), "zc_optcont"));
                if (lstTableFields.Contains("zc_email")) allowEmptyFields.Add(new KeyValuePair<int, string>(lstTableFields.GetArrayIndex("zc_email"), "zc_email"));

                // This gate lets the whole row scan be skipped when none of the listed columns
                // exist. Because allowEmptyFields ignores rules, the scan still runs whenever one
                // of those columns is present, even if every related rule is disabled.
                if (allowCharactersFields.Count > 0 || allowEmptyDateFields.Count > 0 || allowEmptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same key string is passed to LogEndTime after the scan, so the two calls
                    // must stay identical for the timing to pair up.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zcontacts,Summary,Invalid values");

                    // A null reader means the query could not be run. The scan is then skipped,
                    // but the end time is still logged.
                    SqlDataReader readCheckValidValues = Database.GetDataReader("SELECT * FROM [zcontacts]", "zcontacts", "");
                    if (readCheckValidValues != null)
                    {
                        // Counts up to 100000 and then wraps to 0, so it drives the periodic batch
                        // message rather than holding a running total.
                        int recordCount = 0;
                        // True until the first issue logged during the row scan, then false for
                        // the rest of it. It is passed to each LogTableError and LogTableWarning
                        // call, except in the date checks, which always pass true.
                        bool clearTableName = true;
                        // Numbers the batch messages 1, 2, 3 and so on, and is never reset.
                        int batchCount = 0;
                        string stringValue = string.Empty;
                        // Cancellation is tested before each Read, so a cancel takes effect
                        // between rows and never in the middle of one.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && readCheckValidValues.Read())
                        {
                            // Collects the columns whose raw read failed with an
                            // InvalidOperationException in this row, so the empty and
                            // allowed-value checks below skip them. Otherwise the typed getters
                            // would fail on the same value.
                            List<string> hasErrorColumns = new List<string>();
                            // Check for errors when reading values
                            foreach (string column in allowCharactersFields)
                            {
                                // The value itself is thrown away. The read only exists to find
                                // out whether the provider can convert it.
                                try
                                {
                                    stringValue = readCheckValidValues[column].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // This message prefix comes from the provider when a stored
                                    // decimal is too large for .NET to read, so the message is
                                    // reworded to name that likely cause.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("zcontacts", readCheckValidValues, "Cannot read value from " + $"'zcontacts.{column}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique Id", clearTableName);
                                    else
                                        HealthCheckerFeedback.LogTableError("zcontacts", readCheckValidValues, "Cannot read value from " + $"'zcontacts.{column}'. Reason: {ex.Message}.", "id", "Unique Id", clearTableName);

                                    // Only this branch marks the column as failed. A failure
                                    // caught by the general Exception branch is logged, but the
                                    // column is still checked further down.
                                    hasErrorColumns.Add(column);
                                    clearTableName = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other read failure is reported with the provider's own
                                    // message.
                                    HealthCheckerFeedback.LogTableError("zcontacts", readCheckValidValues, "Cannot read value from " + $"'zcontacts.{column}'. Reason: {ex.Message}.", "id", "Unique Id", clearTableName);
                                    clearTableName = false;
                                }

                                // Log progress
                                recordCount += 1;
                                // When the counter reaches 100000, one numbered batch message is
                                // logged and counting restarts. This shows progress on large
                                // tables.
                                if (recordCount == 100000)
                                {
                                    batchCount += 1;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    recordCount = 0;
                                }
                            }

                            // These checks do not consult hasErrorColumns. Null dates are allowed
                            // here; emptiness is checked separately in the switch below.
                            foreach (KeyValuePair<int, string> column in allowEmptyDateFields)
                            {
                                if (!readCheckValidValues.IsDBNull(column.Key))
                                {
                                    // Only years before 1899 are examined. For example, a year of
                                    // 1800 gives the warning and a year of 1600 gives the error,
                                    // while 1950 produces nothing.
                                    if (readCheckValidValues.GetDateTime(column.Key).Year < 1899)
                                    {
                                        DateTime varDate = readCheckValidValues.GetDateTime(column.Key);
                                        // 1753 is the earliest year that SQL Server's datetime
                                        // type can store, so anything older is reported as an
                                        // error rather than a suspect value.
                                        if (varDate.Year < 1753) HealthCheckerFeedback.LogTableError("zcontacts", readCheckValidValues, $"Invalid date '{varDate.ToString("dd/MM/yyyy")}' in field '{column.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else HealthCheckerFeedback.LogTableWarning("zcontacts", readCheckValidValues, $"Suspect date '{varDate.ToString("dd/MM/yyyy")}' in field '{column.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // A state of "2", compared as text so that any numeric column type
                            // works, turns the empty-field findings for this row from errors into
                            // warnings. When the state column is missing, it stays false.
                            bool voidMatchStatus = (lstTableFields.Contains("state") && readCheckValidValues["state"].ToString() == "2");
                            foreach (KeyValuePair<int, string> column in allowEmptyFields)
                            {
                                // Skips columns whose raw read already failed in this row, so the
                                // same bad value is not reported twice and the typed getters are
                                // not called on it.
                                if (!hasErrorColumns.Contains(column.Value))
                                {
                                    // Each case applies its own rule: AllowEmpty for the key and
                                    // audit columns, AllowedChecks and the two range rules for the
                                    // code columns, and RegExCheck for the email column.
                                    switch (column.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.AllowEmpty))
                                            {
                                                // Both null and 0 count as empty. GetInt32Safe reads
                                                // the value as an integer for the zero test.
                                                if (readCheckValidValues.IsDBNull(column.Key) || readCheckValidValues.GetInt32Safe(column.Key) == 0)
                                                {
                                                    if (voidMatchStatus) HealthCheckerFeedback.LogTableWarning("zcontacts", readCheckValidValues, "Field 'zcontacts.id' value is empty but should have a value", "id", "Unique Id", clearTableName);
                                                    else HealthCheckerFeedback.LogTableError("zcontacts", readCheckValidValues, "Field 'zcontacts.id' value is empty but should have a value", "id", "Unique Id", clearTableName);
                                                    clearTableName = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.AllowEmpty))
                                            {
                                                // Both null and the VariantBlankDate value count as
                                                // empty for the creation date. The modification date
                                                // below follows the same rule.
                                                if (readCheckValidValues.IsDBNull(column.Key) || readCheckValidValues.GetDateTime(column.Key) == VariantBlankDate)
                                                {
                                                    if (voidMatchStatus) HealthCheckerFeedback.LogTableWarning("zcontacts", readCheckValidValues, "Field 'zcontacts.datecreated' value is empty but should have a value", "id", "Unique Id", clearTableName);
                                                    else HealthCheckerFeedback.LogTableError("zcontacts", readCheckValidValues, "Field 'zcontacts.datecreated' value is empty but should have a value", "id", "Unique Id", clearTableName);
                                                    clearTableName = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.AllowEmpty))
                                            {
                                                if (readCheckValidValues.IsDBNull(column.Key) || readCheckValidValues.GetDateTime(column.Key) == VariantBlankDate)
                                                {
                                                    if (voidMatchStatus) HealthCheckerFeedback.LogTableWarning("zcontacts", readCheckValidValues, "Field 'zcontacts.datemodified' value is empty but should have a value", "id", "Unique Id", clearTableName);
                                                    else HealthCheckerFeedback.LogTableError("zcontacts", readCheckValidValues, "Field 'zcontacts.datemodified' value is empty but should have a value", "id", "Unique Id", clearTableName);
                                                    clearTableName = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.AllowEmpty))
                                            {
                                                // A state of null or 0 counts as empty. Any non-zero
                                                // state passes, including 2, which is the value that
                                                // downgrades this row's other findings.
                                                if (readCheckValidValues.IsDBNull(column.Key) || readCheckValidValues.GetInt16Safe(column.Key) == 0)
                                                {
                                                    if (voidMatchStatus) HealthCheckerFeedback.LogTableWarning("zcontacts", readCheckValidValues, "Field 'zcontacts.state' value is empty but should have a value", "id", "Unique Id", clearTableName);
                                                    else HealthCheckerFeedback.LogTableError("zcontacts", readCheckValidValues, "Field 'zcontacts.state' value is empty but should have a value", "id", "Unique Id", clearTableName);
                                                    clearTableName = false;
                                                }
                                            }
                                            break;
                                        case "zc_module":
                                            // A null module is accepted. Every non-null value is
                                            // compared exactly, case included, against the codes
                                            // listed below.
                                            if (DoCheckRule(HealthCheckerRuleTypes.AllowedChecks))
                                            {
                                                if (!readCheckValidValues.IsDBNull(column.Key))
                                                {
                                                    string currentValue = readCheckValidValues.GetStringSafe(column.Key);
                                                    // Only "P" and "S" pass. An empty string or a
                                                    // lower-case "p" falls to the default case and is
                                                    // reported.
                                                    switch (currentValue)
                                                    {
                                                        case "P":
                                                        case "S":
                                                            break;
                                                        default:
                                                            // Unknown codes produce warnings, not errors. The
                                                            // value goes through ToKeyDisplayText before being
                                                            // shown.
                                                            HealthCheckerFeedback.LogTableWarning("zcontacts", readCheckValidValues, $"Unrecognized code '" + $"{currentValue.ToKeyDisplayText()}" + $"' in field 'zcontacts.{column.Value}'. Recognized codes are '" + "P, S" + $"'", "id", "Unique Id", clearTableName);
                                                            clearTableName = false;
                                                            break;
                                                    }
                                                }
                                            }
                                            break;
                                        // Three independent checks run on the same value, so one
                                        // row can produce an unrecognized-code warning and a range
                                        // error together.
                                        case "zc_optcont":
                                            if (DoCheckRule(HealthCheckerRuleTypes.AllowedChecks))
                                            {
                                                if (!readCheckValidValues.IsDBNull(column.Key))
                                                {
                                                    // GetDecimalSafe reads the value as a decimal, so
                                                    // codes stored as integers or fixed-point numbers
                                                    // are compared by numeric value.
                                                    decimal currentValue = readCheckValidValues.GetDecimalSafe(column.Key);
                                                    // Any value other than 1, 2 or 3, including 0, gets
                                                    // the unrecognized-code warning.
                                                    decimal[] allowedValues = { 1, 2, 3 };
                                                    if (!allowedValues.Contains(currentValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zcontacts", readCheckValidValues, $"Unrecognized code '" + $"{currentValue.ToKeyDisplayText()}" + $"' in field 'zcontacts.{column.Value}'. Recognized codes are '" + "1, 2, 3" + $"'", "id", "Unique Id", clearTableName);
                                                        clearTableName = false;
                                                    }
                                                }
                                            }
                                            // The lower bound is 0, and a value of exactly 0 is
                                            // excluded from the range test. A stored 0 therefore
                                            // gets only the unrecognized-code warning above.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeLowerCheck))
                                            {
                                                if (!readCheckValidValues.IsDBNull(column.Key))
                                                {
                                                    decimal currentValue = readCheckValidValues.GetDecimalSafe(column.Key);
                                                    // The comparison with the bound is done by the
                                                    // reader's FieldValueIsLess against the raw field,
                                                    // not against currentValue, which is only used for
                                                    // the zero test and the message.
                                                    decimal rangeValue = 0;
                                                    // And has value outside range
                                                    if (currentValue != 0 && readCheckValidValues.FieldValueIsLess(column.Key, rangeValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("zcontacts", readCheckValidValues, $"Field 'zcontacts.zc_optcont' value '{currentValue}' is less than the allowed minimum value '{rangeValue}' that should be stored in the database field", "id", "Unique Id", clearTableName);
                                                        clearTableName = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeUpperCheck))
                                            {
                                                if (!readCheckValidValues.IsDBNull(column.Key))
                                                {
                                                    decimal currentValue = readCheckValidValues.GetDecimalSafe(column.Key);
                                                    // The upper bound is 9. It is tested through
                                                    // FieldValueIsGreater on the raw field, with zero
                                                    // again excluded.
                                                    decimal rangeValue = 9; 
                                                    // And has value outside range
                                                    if (currentValue != 0 && readCheckValidValues.FieldValueIsGreater(column.Key, rangeValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("zcontacts", readCheckValidValues, $"Field 'zcontacts.zc_optcont' value '{currentValue}' is greater than the allowed maximum value '{rangeValue}' that should be stored in the database field", "id", "Unique Id", clearTableName);
                                                        clearTableName = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "zc_email":
                                            // Null and empty emails are accepted. Only non-empty
                                            // text is matched against the pattern.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RegExCheck))
                                            {
                                                if (!readCheckValidValues.IsDBNull(column.Key))
                                                {
                                                    string currentValue = readCheckValidValues.GetStringSafe(column.Key);
                                                    if (!string.IsNullOrEmpty(currentValue) && !Regex.IsMatch(currentValue, "^([A-Za-z0-9!#$%&'*+/=?^_`{|}~-])([A-Za-z0-9.!#$%&'*+/=?^_`{|}~-])*[@]([A-Za-z0-9.\\-])([A-Za-z0-9.\\-])*[.][A-Za-z.]{2,6}$"))
                                                    {
                                                        // A mismatch is only a warning, and the full value
                                                        // is quoted in the message.
                                                        HealthCheckerFeedback.LogTableWarning("zcontacts", readCheckValidValues, $"Field 'zcontacts.zc_email' value '" + $"{currentValue}" + $"' does not match the expected pattern for this field", "id", "Unique Id", clearTableName);
                                                        clearTableName = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed once the loop ends, whether it stopped at the last
                        // row or because of a cancel, and before the next pass opens its own
                        // reader.
                        readCheckValidValues.Close();
                        readCheckValidValues = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.zcontacts,Summary,Invalid values");
                }
                // The start and end times are logged whenever the rule is on, even if cancellation
                // or a missing id column skips the query.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicatesCheck))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zcontacts,Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && lstTableFields.Contains("id"))
                    {
                        // Check for Duplicates
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each id that appears more than once comes back as a single row, so three
                        // rows sharing one id produce one error, not three.
                        SqlDataReader readDuplicates = Database.GetDataReader("SELECT [id], count(*) FROM [zcontacts] GROUP BY [id] HAVING count(*) > 1", "zcontacts", "");
                        if (readDuplicates != null)
                        {
                            int recordCount = 0;
                            while (readDuplicates.Read())
                            {
                                // The last argument is true for the first duplicate reported and
                                // again each time the counter wraps. It matches the clearTableName
                                // role used in the row scan.
                                HealthCheckerFeedback.LogTableError("zcontacts", readDuplicates, $"Duplicate values '" + $"{readDuplicates.GetExpression("id")}" + "' found in '" + $"id" + "'. This should be unique.", "id", "Unique Id", recordCount == 0);
                                recordCount += 1;
                                // The wrap at 100000 makes the flag true again for results 1,
                                // 100001, 200001 and so on.
                                if (recordCount == 100000) recordCount = 0;
                            }
                            readDuplicates.Close();
                            readDuplicates = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.zcontacts,Summary,Duplicates");
                }
                // Two orphan checks follow, one per parent table. Each needs zc_account and
                // zc_module and is skipped once the process has been cancelled.
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecordCheck))
                {
                    // Contacts with module 'P' are checked against pname.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && lstTableFields.Contains("zc_account") && lstTableFields.Contains("zc_module"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.zcontacts,pname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Before querying, the parent table's columns are fetched so that a pname
                        // table without pn_account skips this check instead of running a failing
                        // join.
                        string[] lstOtherTableFields = Database.GetAllFieldNames("pname", "zcontacts");
                        if (lstOtherTableFields.Contains("pn_account"))
                        {
                            // The module condition sits in the join, and the WHERE clause keeps
                            // only 'P' rows, so the query returns 'P' contacts whose zc_account
                            // has no matching pn_account. Rows with other modules are never
                            // reported by this query.
                            SqlDataReader readOrphanedRecords = Database.GetDataReader("SELECT child.* FROM [zcontacts] child LEFT OUTER JOIN [pname] parent on child.[zc_account] = parent.[pn_account] and child.[zc_module] = 'P' where parent.[pn_account] is null and (child.[zc_account] <> '' or child.[zc_module] <> '') and (child.[zc_module] = 'P')", "zcontacts", "");
                            if (readOrphanedRecords != null)
                            {
                                int recordCount = 0;
                                while (readOrphanedRecords.Read())
                                {
                                    // The missing foreign key is shown as the account and module
                                    // joined by "|". The first-result flag wraps every 100000
                                    // rows, as in the duplicate pass.
                                    HealthCheckerFeedback.LogTableError("zcontacts", readOrphanedRecords, $"Referential integrity issue. No matching record can be found in 'pname' for foreign key '{readOrphanedRecords["zc_account"].ToKeyDisplayText()}|{readOrphanedRecords["zc_module"].ToKeyDisplayText()}'", "id", "Unique Id", recordCount == 0);
                                    recordCount += 1;
                                    if (recordCount == 100000) recordCount = 0;
                                }
                                readOrphanedRecords.Close();
                                readOrphanedRecords = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.zcontacts,pname,Orphans");
                    }
                    // The same check is repeated for module 'S' against sname, with separate
                    // timing keys. It is skipped if a cancel came during the pname pass.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && lstTableFields.Contains("zc_account") && lstTableFields.Contains("zc_module"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.zcontacts,sname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // A missing sn_account column in sname skips this query, though the start
                        // and end times around it are still logged.
                        string[] lstOtherTableFields = Database.GetAllFieldNames("sname", "zcontacts");
                        if (lstOtherTableFields.Contains("sn_account"))
                        {
                            // This mirrors the pname query: only 'S' contacts whose zc_account has
                            // no matching sn_account are returned.
                            SqlDataReader readOrphanedRecords = Database.GetDataReader("SELECT child.* FROM [zcontacts] child LEFT OUTER JOIN [sname] parent on child.[zc_account] = parent.[sn_account] and child.[zc_module] = 'S' where parent.[sn_account] is null and (child.[zc_account] <> '' or child.[zc_module] <> '') and (child.[zc_module] = 'S')", "zcontacts", "");
                            if (readOrphanedRecords != null)
                            {
                                int recordCount = 0;
                                while (readOrphanedRecords.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("zcontacts", readOrphanedRecords, $"Referential integrity issue. No matching record can be found in 'sname' for foreign key '{readOrphanedRecords["zc_account"].ToKeyDisplayText()}|{readOrphanedRecords["zc_module"].ToKeyDisplayText()}'", "id", "Unique Id", recordCount == 0);
                                    recordCount += 1;
                                    if (recordCount == 100000) recordCount = 0;
                                }
                                readOrphanedRecords.Close();
                                readOrphanedRecords = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.zcontacts,sname,Orphans");
                    }
                    // This closing time is logged whenever OrphanedRecordCheck is on, even when
                    // both orphan passes were skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zcontacts,Orphans");
                }
            }

            // Closes the phase opened at the start of the method. It runs on every path, including
            // when the table does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
