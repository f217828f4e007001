/*
 * Checks the nmrep table of a SQL Server company database for bad data and reports each problem
 * through HealthCheckerFeedback as an error or a warning keyed by the row's id.
 * ValidateTable_nmrep reads the table's column names, then builds lists of columns to test,
 * depending on which rules DoCheckRule enables and which columns exist. It then streams every row
 * through one SELECT * reader, checking that id can be read, that dates are not very old, that
 * required fields are not empty and that flag columns hold known codes. A second query groups rows
 * by id to report duplicates. A phase start and end bracket the whole run, and timing entries
 * bracket each pass.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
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
        /// Runs every nmrep check in one pass per query, so the invalid-values scan and the
        /// duplicates scan each open and close their own reader.
        /// </summary>
        private void ValidateTable_nmrep()
        {
            // The phase is started before the existence test, and it is closed by the LogPhaseEnd
            // call at the bottom whether or not the table exists.
            HealthCheckerFeedback.LogPhaseStart("Table nmrep", "nmrep", "Management Reports");
            // When the table is missing nothing is checked or logged for it apart from the phase
            // start and end.
            if (Database.DoesTableExist("nmrep"))
            {
                // The column names read here drive every later step: a check is only planned for a
                // column found in this array. Each name's position in it is also used as a column
                // ordinal on the SELECT * reader.
                string[] SubFieldsTable = Database.GetAllFieldNames("nmrep", "");
                List<string> ValidateDecimalFields = new List<string>();
                // Only id is read as a plain value to catch provider read failures, and only when
                // the InvalidValue rule is on.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && SubFieldsTable.Contains("id")) ValidateDecimalFields.Add("id");
                List<KeyValuePair<int, string>> ValidateDateFields = new List<KeyValuePair<int, string>>();
                // Each date entry pairs a column ordinal with its name, so the row loop can call
                // IsDBNull and GetDateTime by position and use the name in messages. The ordinal
                // matches only while SELECT * returns columns in the same order as
                // GetAllFieldNames.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && SubFieldsTable.Contains("datecreated")) ValidateDateFields.Add(new KeyValuePair<int, string>(SubFieldsTable.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && SubFieldsTable.Contains("datemodified")) ValidateDateFields.Add(new KeyValuePair<int, string>(SubFieldsTable.GetArrayIndex("datemodified"), "datemodified"));
                // Unlike the two lists above, this list is built without a rule test. Each
                // column's switch case below checks its own rule: NotNull for the required fields
                // and AutoRepair for the flag columns.
                List<KeyValuePair<int, string>> ValidateFieldsNotEmpty = new List<KeyValuePair<int, string>>();
                if (SubFieldsTable.Contains("id")) ValidateFieldsNotEmpty.Add(new KeyValuePair<int, string>(SubFieldsTable.GetArrayIndex("id"), "id"));
                if (SubFieldsTable.Contains("datecreated")) ValidateFieldsNotEmpty.Add(new KeyValuePair<int, string>(SubFieldsTable.GetArrayIndex("datecreated"), "datecreated"));
                if (SubFieldsTable.Contains("datemodified")) ValidateFieldsNotEmpty.Add(new KeyValuePair<int, string>(SubFieldsTable.GetArrayIndex("datemodified"), "datemodified"));
                if (SubFieldsTable.Contains("state")) ValidateFieldsNotEmpty.Add(new KeyValuePair<int, string>(SubFieldsTable.GetArrayIndex("state"), "state"));
                if (SubFieldsTable.Contains("nm_code")) ValidateFieldsNotEmpty.Add(new KeyValuePair<int, string>(SubFieldsTable.GetArrayIndex("nm_code"), "nm_code"));
                if (SubFieldsTable.Contains("nm_desc")) ValidateFieldsNotEmpty.Add(new KeyValuePair<int, string>(SubFieldsTable.GetArrayIndex("nm_desc"), "nm_desc"));
                if (SubFieldsTable.Contains("nm_prev")) ValidateFieldsNotEmpty.Add(new KeyValuePair<int, string>(SubFieldsTable.GetArrayIndex("nm_prev"), "nm_prev"));
                if (SubFieldsTable.Contains("nm_budget")) ValidateFieldsNotEmpty.Add(new KeyValuePair<int, string>(SubFieldsTable.GetArrayIndex("nm_budget"), "nm_budget"));
                if (SubFieldsTable.Contains("nm_var")) ValidateFieldsNotEmpty.Add(new KeyValuePair<int, string>(SubFieldsTable.GetArrayIndex("nm_var"), "nm_var"));
                if (SubFieldsTable.Contains("nm_varpct")) ValidateFieldsNotEmpty.Add(new KeyValuePair<int, string>(SubFieldsTable.GetArrayIndex("nm_varpct"), "nm_varpct"));
                if (SubFieldsTable.Contains("nm_per_yr")) ValidateFieldsNotEmpty.Add(new KeyValuePair<int, string>(SubFieldsTable.GetArrayIndex("nm_per_yr"), "nm_per_yr"));
                if (SubFieldsTable.Contains("nm_calvar")) ValidateFieldsNotEmpty.Add(new KeyValuePair<int, string>(SubFieldsTable.GetArrayIndex("nm_calvar"), "nm_calvar"));
                // Because ValidateFieldsNotEmpty fills whenever any listed column exists, the row
                // scan runs on almost any nmrep table, even when its individual rules end up
                // turned off.
                if (ValidateDecimalFields.Count > 0 || ValidateDateFields.Count > 0 || ValidateFieldsNotEmpty.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nmrep,Summary,Invalid values");
                    // A null reader skips the scan. The end-time entry below is still written, so
                    // the timing pair stays balanced.
                    SqlDataReader SqlDataReader1 = Database.GetDataReader("SELECT * FROM [nmrep]", "nmrep", "");
                    if (SqlDataReader1 != null)
                    {
                        int RecordCount = 0;
                        // Passed as the last argument of the row messages. It stays true until the
                        // first error or warning that uses it has been logged against this reader,
                        // then it stays false for the rest of the scan.
                        bool SqlDataReader1BOF = true;
                        int BatchNumber= 0;
                        string ReadValue = string.Empty;
                        // Cancellation is tested before each Read, so a cancel stops the scan at a
                        // row boundary, and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && SqlDataReader1.Read())
                        {
                            // Holds the columns whose value could not be read on the current row,
                            // so the not-empty checks below do not touch them again. It is rebuilt
                            // for every row.
                            List<string> FieldsToSkip = new List<string>();
                            foreach (string SubField in ValidateDecimalFields)
                            {
                                // Reading the value as a string forces the provider to convert it.
                                // A value too large for the column's declared type fails here
                                // instead of inside a later check.
                                try
                                {
                                    ReadValue = SqlDataReader1[SubField].ToString();
                                }
                                catch (System.InvalidOperationException ex)
                                {
                                    // An InvalidOperationException whose message begins with the
                                    // provider's Decimal wording is reported as an oversized
                                    // value. Any other InvalidOperationException is reported with
                                    // its own message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value")) HealthCheckerFeedback.LogTableError("nmrep", SqlDataReader1, "Cannot read value from 'nmrep." + SubField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", SqlDataReader1BOF);
                                    else HealthCheckerFeedback.LogTableError("nmrep", SqlDataReader1, "Cannot read value from 'nmrep." + SubField + "'. Reason: " + ex.Message + ".", "id", "Id", SqlDataReader1BOF);
                                    // Only this catch adds the column to FieldsToSkip. Failures
                                    // caught by the general catch below are logged, but the
                                    // not-empty check for that column still runs on this row.
                                    FieldsToSkip.Add(SubField);
                                    SqlDataReader1BOF = false;
                                }
                                catch (System.Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("nmrep", SqlDataReader1, "Cannot read value from 'nmrep." + SubField + "'. Reason: " + ex.Message + ".", "id", "Id", SqlDataReader1BOF);
                                    SqlDataReader1BOF = false;
                                }
                                // The counter advances once per decimal column read. With id as
                                // the only such column, that is once per row.
                                RecordCount++;
                                // At 100,000 the batch number goes up, a progress message such as
                                // "Checking for invalid values batch 3" is logged, and the counter
                                // restarts from zero.
                                if (RecordCount == 100000)
                                {
                                    BatchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", BatchNumber));
                                    RecordCount = 0;
                                }
                            }
                            // Date checks pass true as the last argument and leave
                            // SqlDataReader1BOF unchanged, unlike the other row messages.
                            foreach (KeyValuePair<int, string> SubField in ValidateDateFields)
                            {
                                // Only non-null dates before 1899 go on to the inner tests. A
                                // 1899-12-30 value, for example, passes here without any message.
                                if (!SqlDataReader1.IsDBNull(SubField.Key) && SqlDataReader1.GetDateTime(SubField.Key).Year < 1899)
                                {
                                    System.DateTime SqlDataReaderValue = SqlDataReader1.GetDateTime(SubField.Key);
                                    // 1753 is the lowest year SQL Server's datetime type accepts.
                                    // A year of 1700 is logged as an error. A year of 1800 is
                                    // below 1899 but not below 1753, so it is only a warning.
                                    if (SqlDataReaderValue.Year < 1753) HealthCheckerFeedback.LogTableError("nmrep", SqlDataReader1, "Invalid date '" + SqlDataReaderValue.ToString("dd/MM/yyyy") + "' in field '" + SubField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else HealthCheckerFeedback.LogTableWarning("nmrep", SqlDataReader1, "Suspect date '" + SqlDataReaderValue.ToString("dd/MM/yyyy") + "' in field '" + SubField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            // A row whose state reads as the text "2" has its empty-field findings
                            // downgraded from errors to warnings. Without a state column this is
                            // false, and a null state reads as an empty string, so it is false
                            // then too.
                            bool AllowEmpty = SubFieldsTable.Contains("state") && SqlDataReader1["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> SubField in ValidateFieldsNotEmpty)
                            {
                                // Skipping applies only to the current row, and in practice only
                                // id can be listed in FieldsToSkip.
                                if (!FieldsToSkip.Contains(SubField.Value))
                                {
                                    // Each case tests one column by ordinal. The empty-value cases
                                    // share one message format and differ only in what counts as
                                    // empty.
                                    switch (SubField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotNull))
                                            {
                                                // Because && binds tighter than ||, a null id is
                                                // always reported. An id of 0 is reported only when
                                                // this is not a pre-migration check, so a zero id
                                                // passes during pre-migration.
                                                if (SqlDataReader1.IsDBNull(SubField.Key) || SqlDataReader1.GetInt32Safe(SubField.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    if (AllowEmpty) HealthCheckerFeedback.LogTableWarning("nmrep", SqlDataReader1, "Field 'nmrep." + SubField.Value + "' value is empty but should have a value", "id", "Id", SqlDataReader1BOF);
                                                    else HealthCheckerFeedback.LogTableError("nmrep", SqlDataReader1, "Field 'nmrep." + SubField.Value + "' value is empty but should have a value", "id", "Id", SqlDataReader1BOF);
                                                    SqlDataReader1BOF = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotNull))
                                            {
                                                // A date equal to VariantBlankDate counts as empty,
                                                // the same as a database null.
                                                if (SqlDataReader1.IsDBNull(SubField.Key) || SqlDataReader1.GetDateTime(SubField.Key) == VariantBlankDate)
                                                {
                                                    if (AllowEmpty) HealthCheckerFeedback.LogTableWarning("nmrep", SqlDataReader1, "Field 'nmrep." + SubField.Value + "' value is empty but should have a value", "id", "Id", SqlDataReader1BOF);
                                                    else HealthCheckerFeedback.LogTableError("nmrep", SqlDataReader1, "Field 'nmrep." + SubField.Value + "' value is empty but should have a value", "id", "Id", SqlDataReader1BOF);
                                                    SqlDataReader1BOF = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotNull))
                                            {
                                                // Same emptiness test as datecreated: null or equal
                                                // to VariantBlankDate.
                                                if (SqlDataReader1.IsDBNull(SubField.Key) || SqlDataReader1.GetDateTime(SubField.Key) == VariantBlankDate)
                                                {
                                                    if (AllowEmpty) HealthCheckerFeedback.LogTableWarning("nmrep", SqlDataReader1, "Field 'nmrep." + SubField.Value + "' value is empty but should have a value", "id", "Id", SqlDataReader1BOF);
                                                    else HealthCheckerFeedback.LogTableError("nmrep", SqlDataReader1, "Field 'nmrep." + SubField.Value + "' value is empty but should have a value", "id", "Id", SqlDataReader1BOF);
                                                    SqlDataReader1BOF = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotNull))
                                            {
                                                // A state of 0 counts as empty. A null state always
                                                // leads to an error rather than a warning, because
                                                // AllowEmpty is false for that row.
                                                if (SqlDataReader1.IsDBNull(SubField.Key) || SqlDataReader1.GetInt16Safe(SubField.Key) == 0)
                                                {
                                                    if (AllowEmpty) HealthCheckerFeedback.LogTableWarning("nmrep", SqlDataReader1, "Field 'nmrep." + SubField.Value + "' value is empty but should have a value", "id", "Id", SqlDataReader1BOF);
                                                    else HealthCheckerFeedback.LogTableError("nmrep", SqlDataReader1, "Field 'nmrep." + SubField.Value + "' value is empty but should have a value", "id", "Id", SqlDataReader1BOF);
                                                    SqlDataReader1BOF = false;
                                                }
                                            }
                                            break;
                                        case "nm_code":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotNull))
                                            {
                                                // An empty string counts as empty. Any non-empty
                                                // value, including only spaces, passes this test as
                                                // far as the comparison here goes.
                                                if (SqlDataReader1.IsDBNull(SubField.Key) || SqlDataReader1.GetStringSafe(SubField.Key) == "")
                                                {
                                                    if (AllowEmpty) HealthCheckerFeedback.LogTableWarning("nmrep", SqlDataReader1, "Field 'nmrep." + SubField.Value + "' value is empty but should have a value", "id", "Id", SqlDataReader1BOF);
                                                    else HealthCheckerFeedback.LogTableError("nmrep", SqlDataReader1, "Field 'nmrep." + SubField.Value + "' value is empty but should have a value", "id", "Id", SqlDataReader1BOF);
                                                    SqlDataReader1BOF = false;
                                                }
                                            }
                                            break;
                                        case "nm_desc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotNull))
                                            {
                                                // Same null-or-empty-string test as nm_code.
                                                if (SqlDataReader1.IsDBNull(SubField.Key) || SqlDataReader1.GetStringSafe(SubField.Key) == "")
                                                {
                                                    if (AllowEmpty) HealthCheckerFeedback.LogTableWarning("nmrep", SqlDataReader1, "Field 'nmrep." + SubField.Value + "' value is empty but should have a value", "id", "Id", SqlDataReader1BOF);
                                                    else HealthCheckerFeedback.LogTableError("nmrep", SqlDataReader1, "Field 'nmrep." + SubField.Value + "' value is empty but should have a value", "id", "Id", SqlDataReader1BOF);
                                                    SqlDataReader1BOF = false;
                                                }
                                            }
                                            break;
                                        case "nm_prev":
                                            // The flag columns are governed by the AutoRepair rule
                                            // rather than NotNull. A null value is not reported
                                            // for them at all.
                                            if (DoCheckRule(HealthCheckerRuleTypes.AutoRepair))
                                            {
                                                if (!SqlDataReader1.IsDBNull(SubField.Key))
                                                {
                                                    string FieldValue = SqlDataReader1.GetStringSafe(SubField.Key);
                                                    // The comparison is exact and case-sensitive, so
                                                    // only "", "N" and "Y" pass. A value of "y" or "X"
                                                    // is reported as a warning, never as an error.
                                                    // ToKeyDisplayText formats the value for the
                                                    // message.
                                                    if (FieldValue != "" && FieldValue != "N" && FieldValue != "Y")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nmrep", SqlDataReader1, "Unrecognized code '" + FieldValue.ToKeyDisplayText() + "' in field 'nmrep." + SubField.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", SqlDataReader1BOF);
                                                        SqlDataReader1BOF = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nm_budget":
                                            if (DoCheckRule(HealthCheckerRuleTypes.AutoRepair))
                                            {
                                                if (!SqlDataReader1.IsDBNull(SubField.Key))
                                                {
                                                    string FieldValue = SqlDataReader1.GetStringSafe(SubField.Key);
                                                    // Same code test as nm_prev: only "", "N" or "Y"
                                                    // pass, and anything else is a warning.
                                                    if (FieldValue != "" && FieldValue != "N" && FieldValue != "Y")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nmrep", SqlDataReader1, "Unrecognized code '" + FieldValue.ToKeyDisplayText() + "' in field 'nmrep." + SubField.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", SqlDataReader1BOF);
                                                        SqlDataReader1BOF = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nm_var":
                                            if (DoCheckRule(HealthCheckerRuleTypes.AutoRepair))
                                            {
                                                if (!SqlDataReader1.IsDBNull(SubField.Key))
                                                {
                                                    string FieldValue = SqlDataReader1.GetStringSafe(SubField.Key);
                                                    // Same code test as nm_prev, applied to nm_var.
                                                    if (FieldValue != "" && FieldValue != "N" && FieldValue != "Y")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nmrep", SqlDataReader1, "Unrecognized code '" + FieldValue.ToKeyDisplayText() + "' in field 'nmrep." + SubField.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", SqlDataReader1BOF);
                                                        SqlDataReader1BOF = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nm_varpct":
                                            if (DoCheckRule(HealthCheckerRuleTypes.AutoRepair))
                                            {
                                                if (!SqlDataReader1.IsDBNull(SubField.Key))
                                                {
                                                    string FieldValue = SqlDataReader1.GetStringSafe(SubField.Key);
                                                    // Same code test as nm_prev, applied to nm_varpct.
                                                    if (FieldValue != "" && FieldValue != "N" && FieldValue != "Y")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nmrep", SqlDataReader1, "Unrecognized code '" + FieldValue.ToKeyDisplayText() + "' in field 'nmrep." + SubField.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", SqlDataReader1BOF);
                                                        SqlDataReader1BOF = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nm_per_yr":
                                            if (DoCheckRule(HealthCheckerRuleTypes.AutoRepair))
                                            {
                                                if (!SqlDataReader1.IsDBNull(SubField.Key))
                                                {
                                                    string FieldValue = SqlDataReader1.GetStringSafe(SubField.Key);
                                                    // Same code test as nm_prev, applied to nm_per_yr.
                                                    if (FieldValue != "" && FieldValue != "N" && FieldValue != "Y")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nmrep", SqlDataReader1, "Unrecognized code '" + FieldValue.ToKeyDisplayText() + "' in field 'nmrep." + SubField.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", SqlDataReader1BOF);
                                                        SqlDataReader1BOF = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nm_calvar":
                                            if (DoCheckRule(HealthCheckerRuleTypes.AutoRepair))
                                            {
                                                if (!SqlDataReader1.IsDBNull(SubField.Key))
                                                {
                                                    string FieldValue = SqlDataReader1.GetStringSafe(SubField.Key);
                                                    // Same code test as nm_prev, applied to nm_calvar.
                                                    if (FieldValue != "" && FieldValue != "N" && FieldValue != "Y")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nmrep", SqlDataReader1, "Unrecognized code '" + FieldValue.ToKeyDisplayText() + "' in field 'nmrep." + SubField.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", SqlDataReader1BOF);
                                                        SqlDataReader1BOF = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed once the loop ends, either after the last row or on
                        // cancellation, before the duplicates query opens a new reader under the
                        // same variable name.
                        SqlDataReader1.Close();
                        SqlDataReader1 = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.nmrep,Summary,Invalid values");
                }
                // The duplicates pass is timed separately. Its start and end entries are written
                // even when cancellation, a pre-migration run or a missing id column stops the
                // query from running.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nmrep,Summary,Duplicates");
                    // Pre-migration checks skip duplicates entirely, matching the relaxed zero-id
                    // rule in the row scan.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        if (SubFieldsTable.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // The database does the grouping, so only id values that occur more
                            // than once come back, one row per value, with no per-row scan of the
                            // table.
                            SqlDataReader SqlDataReader1 = Database.GetDataReader("SELECT [id], count(*) FROM [nmrep] GROUP BY [id] HAVING count(*) > 1", "nmrep", "");
                            if (SqlDataReader1 != null)
                            {
                                int RecordCount = 0;
                                while (SqlDataReader1.Read())
                                {
                                    // The last argument is true only for the first duplicate
                                    // reported after the counter is zero. For example, the first
                                    // row gets true and the second gets false.
                                    HealthCheckerFeedback.LogTableError("nmrep", SqlDataReader1, "Duplicate values '" + SqlDataReader1.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", RecordCount == 0);
                                    RecordCount++;
                                    // Resetting at 100,000 makes the next duplicate row pass true
                                    // again, so the first-row flag repeats once every 100,000
                                    // duplicate values.
                                    if (RecordCount == 100000) RecordCount = 0;
                                }
                                SqlDataReader1.Close();
                                SqlDataReader1 = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.nmrep,Summary,Duplicates");
                }
            }
            // Closes the phase opened at the top on every path, including when the table does not
            // exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
