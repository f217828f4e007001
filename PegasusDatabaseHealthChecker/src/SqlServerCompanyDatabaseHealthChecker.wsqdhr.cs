using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using static Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers.CoreHealthChecker;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Scans wsqdhr for unreadable ids, very old dates and blank required fields, then checks
        /// wj_code and id for duplicates. Each check runs only if its rule is enabled and its
        /// column exists.
        /// </summary>
        private void ValidateTable_wsqdhr()
        {
            // Every LogPhaseStart is paired with the LogPhaseEnd at the end of the method, even
            // when the table does not exist.
            HealthCheckerFeedback.LogPhaseStart("Table wsqdhr", "wsqdhr", "SSP QDs Prof Header");
            if (Database.DoesTableExist("wsqdhr"))
            {
                string[] Fields = Database.GetAllFieldNames("wsqdhr", "");

                List<string> AutoIncrementFieldList = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.AutoIncrementEqualsZero) && Fields.Contains("id")) AutoIncrementFieldList.Add("id");

                List<KeyValuePair<int, string>> DateFieldList = new List<KeyValuePair<int, string>>();
                // The date check applies only to columns that are present. A missing column is
                // skipped rather than causing an error.
                if (DoCheckRule(HealthCheckerRuleTypes.RecognisedDateNonBlankPre1900) && Fields.Contains("datecreated")) DateFieldList.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.RecognisedDateNonBlankPre1900) && Fields.Contains("datemodified")) DateFieldList.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.RecognisedDateNonBlankPre1900) && Fields.Contains("sq_crdate")) DateFieldList.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.RecognisedDateNonBlankPre1900) && Fields.Contains("sq_amdate")) DateFieldList.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("sq_amdate"), "sq_amdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.RecognisedDateNonBlankPre1900) && Fields.Contains("wj_startdt")) DateFieldList.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("wj_startdt"), "wj_startdt"));

                List<KeyValuePair<int, string>> NotBlankFields = new List<KeyValuePair<int, string>>();
                // This list is filled whether or not BlankOrNull is enabled, because the rule is
                // tested per row. With the rule off, the table is still read whenever any of these
                // columns exist.
                if (Fields.Contains("id")) NotBlankFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("id"), "id"));
                if (Fields.Contains("datecreated")) NotBlankFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("datecreated"), "datecreated"));
                if (Fields.Contains("datemodified")) NotBlankFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("datemodified"), "datemodified"));
                if (Fields.Contains("state")) NotBlankFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("state"), "state"));
                if (Fields.Contains("wj_code")) NotBlankFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("wj_code"), "wj_code"));
                if (Fields.Contains("wj_desc")) NotBlankFields.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("wj_desc"), "wj_desc"));

                // The full table scan runs only if at least one field needs a per-row check.
                if (AutoIncrementFieldList.Count > 0 || DateFieldList.Count > 0 || NotBlankFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wsqdhr,Summary,Invalid values");

                    // The column indexes stored in DateFieldList and NotBlankFields come from
                    // GetAllFieldNames, so this SELECT * must return the columns in that same
                    // order. Otherwise GetDateTime and IsDBNull would read the wrong column.
                    System.Data.SqlClient.SqlDataReader Reader = Database.GetDataReader("SELECT * FROM [wsqdhr]", "wsqdhr", "");
                    if (Reader != null)
                    {
                        // Feedback progress counters
                        int RowCount = 0;
                        // ShowHeader stays true until the first logged error, so the header prints
                        // once per scan. Date messages always pass true instead.
                        bool ShowHeader = true;
                        int RowGroupCount = 0, FoundErrorCount = 0;
                        string CurrentValueAll = String.Empty;
                        // Cancellation is checked before each row. After a cancel, the reader is
                        // still closed and the end time is still logged.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && Reader.Read())
                        {
                            // Check for SQL unrecognized values
                            List<string> UnrecognisedFields = new List<string>();
                            foreach (string FieldName in AutoIncrementFieldList)
                            {
                                try
                                {
                                    CurrentValueAll = Reader[FieldName].ToString();
                                }
                                catch (System.InvalidOperationException ex)
                                {
                                    // This matches the start of the provider's own exception text
                                    // to tell a decimal overflow apart from other read failures.
                                    // Any other message falls through to the generic reason.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("wsqdhr", Reader, "Cannot read value from '" + "wsqdhr" + "." + FieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "wj_code", "SSP QD Pattern Code", ShowHeader);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("wsqdhr", Reader, "Cannot read value from '" + "wsqdhr" + "." + FieldName + "'. Reason: " + ex.Message + ".", "wj_code", "SSP QD Pattern Code", ShowHeader);
                                    }
                                    // Only InvalidOperationException marks the field as
                                    // unreadable, and that makes the blank check below skip it.
                                    // Other exceptions are logged, but the field is still
                                    // blank-checked.
                                    UnrecognisedFields.Add(FieldName);
                                    ShowHeader = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("wsqdhr", Reader, "Cannot read value from '" + "wsqdhr" + "." + FieldName + "'. Reason: " + ex.Message + ".", "wj_code", "SSP QD Pattern Code", ShowHeader);
                                    ShowHeader = false;
                                }

                                // This counts once per auto-increment field read, not once per
                                // row. With one such field, a batch message appears every 100000
                                // rows. With none, no batch messages appear.
                                RowCount++;

                                if (RowCount == 100000)
                                {
                                    RowGroupCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", RowGroupCount));
                                    RowCount = 0;
                                }
                            }

                            // Check for pre 01/01/1899 dates (PLEASE NOTE THAT SYSTEM DATES ARE RECOGNISED AS START FROM 01/01/1753)
                            foreach (KeyValuePair<int, string> DateField in DateFieldList)
                            {
                                // The null test must come first because GetDateTime throws on
                                // DBNull. A date in 1899 or later gives no message. For example,
                                // year 1850 gives a warning and year 1752 gives an error, because
                                // 1753 is the earliest value SQL Server datetime can hold.
                                if (!Reader.IsDBNull(DateField.Key) && Reader.GetDateTime(DateField.Key).Year < 1899)
                                {
                                    DateTime FieldDate = Reader.GetDateTime(DateField.Key);
                                    if (FieldDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("wsqdhr", Reader, "Invalid date '" + FieldDate.ToString("dd/MM/yyyy") + "' in field '" + DateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wsqdhr", Reader, "Suspect date '" + FieldDate.ToString("dd/MM/yyyy") + "' in field '" + DateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Check for empty fields
                            bool IsPosted = Fields.Contains("state") ? Reader["state"].ToString() == "2" : false;
                            foreach (KeyValuePair<int, string> DateField in NotBlankFields)
                            {
                                if (!UnrecognisedFields.Contains(DateField.Value))
                                {
                                    // A NULL id is always reported. A zero id is reported only
                                    // outside the pre-migration check, so zero ids are accepted
                                    // before migration.
                                    if (DoCheckRule(HealthCheckerRuleTypes.BlankOrNull) && DateField.Value == "id" && ((!Reader.IsDBNull(DateField.Key) && Reader.GetInt32Safe(DateField.Key) == 0 && !IsPreMigrationHealthCheck) || Reader.IsDBNull(DateField.Key)))
                                    {
                                        // Rows whose state reads as "2" are reported as warnings,
                                        // and all other rows as errors. If the table has no state
                                        // column, IsPosted is false, so blanks are always errors.
                                        if (IsPosted)
                                            HealthCheckerFeedback.LogTableWarning("wsqdhr", Reader, "Field '" + "wsqdhr" + "." + DateField.Value + "' value is empty but should have a value", "wj_code", "SSP QD Pattern Code", ShowHeader);
                                        else
                                            HealthCheckerFeedback.LogTableError("wsqdhr", Reader, "Field '" + "wsqdhr" + "." + DateField.Value + "' value is empty but should have a value", "wj_code", "SSP QD Pattern Code", ShowHeader);
                                        ShowHeader = false;
                                    }
                                    // && binds tighter than ||, so this reads as (not null and
                                    // equal to VariantBlankDate) or null. The same grouping
                                    // applies to the state, wj_code and wj_desc checks below.
                                    if (DoCheckRule(HealthCheckerRuleTypes.BlankOrNull) && DateField.Value == "datecreated" && (!Reader.IsDBNull(DateField.Key) && Reader.GetDateTime(DateField.Key) == VariantBlankDate || Reader.IsDBNull(DateField.Key)))
                                    {
                                        if (IsPosted)
                                            HealthCheckerFeedback.LogTableWarning("wsqdhr", Reader, "Field '" + "wsqdhr" + "." + DateField.Value + "' value is empty but should have a value", "wj_code", "SSP QD Pattern Code", ShowHeader);
                                        else
                                            HealthCheckerFeedback.LogTableError("wsqdhr", Reader, "Field '" + "wsqdhr" + "." + DateField.Value + "' value is empty but should have a value", "wj_code", "SSP QD Pattern Code", ShowHeader);
                                        ShowHeader = false;
                                    }
                                    if (DoCheckRule(HealthCheckerRuleTypes.BlankOrNull) && DateField.Value == "datemodified" && (!Reader.IsDBNull(DateField.Key) && Reader.GetDateTime(DateField.Key) == VariantBlankDate || Reader.IsDBNull(DateField.Key)))
                                    {
                                        if (IsPosted)
                                            HealthCheckerFeedback.LogTableWarning("wsqdhr", Reader, "Field '" + "wsqdhr" + "." + DateField.Value + "' value is empty but should have a value", "wj_code", "SSP QD Pattern Code", ShowHeader);
                                        else
                                            HealthCheckerFeedback.LogTableError("wsqdhr", Reader, "Field '" + "wsqdhr" + "." + DateField.Value + "' value is empty but should have a value", "wj_code", "SSP QD Pattern Code", ShowHeader);
                                        ShowHeader = false;
                                    }
                                    if (DoCheckRule(HealthCheckerRuleTypes.BlankOrNull) && DateField.Value == "state" && (!Reader.IsDBNull(DateField.Key) && Reader.GetInt16Safe(DateField.Key) == 0 || Reader.IsDBNull(DateField.Key)))
                                    {
                                        if (IsPosted)
                                            HealthCheckerFeedback.LogTableWarning("wsqdhr", Reader, "Field '" + "wsqdhr" + "." + DateField.Value + "' value is empty but should have a value", "wj_code", "SSP QD Pattern Code", ShowHeader);
                                        else
                                            HealthCheckerFeedback.LogTableError("wsqdhr", Reader, "Field '" + "wsqdhr" + "." + DateField.Value + "' value is empty but should have a value", "wj_code", "SSP QD Pattern Code", ShowHeader);
                                        ShowHeader = false;
                                    }
                                    if (DoCheckRule(HealthCheckerRuleTypes.BlankOrNull) && DateField.Value == "wj_code" && (!Reader.IsDBNull(DateField.Key) && Reader.GetStringSafe(DateField.Key) == "" || Reader.IsDBNull(DateField.Key)))
                                    {
                                        if (IsPosted)
                                            HealthCheckerFeedback.LogTableWarning("wsqdhr", Reader, "Field '" + "wsqdhr" + "." + DateField.Value + "' value is empty but should have a value", "wj_code", "SSP QD Pattern Code", ShowHeader);
                                        else
                                            HealthCheckerFeedback.LogTableError("wsqdhr", Reader, "Field '" + "wsqdhr" + "." + DateField.Value + "' value is empty but should have a value", "wj_code", "SSP QD Pattern Code", ShowHeader);
                                        ShowHeader = false;
                                    }
                                    if (DoCheckRule(HealthCheckerRuleTypes.BlankOrNull) && DateField.Value == "wj_desc" && (!Reader.IsDBNull(DateField.Key) && Reader.GetStringSafe(DateField.Key) == "" || Reader.IsDBNull(DateField.Key)))
                                    {
                                        if (IsPosted)
                                            HealthCheckerFeedback.LogTableWarning("wsqdhr", Reader, "Field '" + "wsqdhr" + "." + DateField.Value + "' value is empty but should have a value", "wj_code", "SSP QD Pattern Code", ShowHeader);
                                        else
                                            HealthCheckerFeedback.LogTableError("wsqdhr", Reader, "Field '" + "wsqdhr" + "." + DateField.Value + "' value is empty but should have a value", "wj_code", "SSP QD Pattern Code", ShowHeader);
                                        ShowHeader = false;
                                    }
                                }
                            }
                        }
                        // The reader is closed only here. An exception thrown inside the loop
                        // would leave it open.
                        Reader.Close();
                        Reader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wsqdhr,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateInNotNullOrNotEmptyField))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wsqdhr,Summary,Duplicates");

                    // Checking field [wsqdhr].[wj_code] should have unique values
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && Fields.Contains("wj_code"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // GROUP BY puts all NULL wj_code values in one group, so two or more NULLs
                        // are reported as a duplicate. Empty strings are grouped the same way.
                        System.Data.SqlClient.SqlDataReader ReaderDupl = Database.GetDataReader("SELECT [wj_code], count(*) FROM [wsqdhr] GROUP BY [wj_code] HAVING count(*) > 1", "wsqdhr", "");
                        if (ReaderDupl != null)
                        {
                            // Feedback progress counters
                            int counter = 0;
                            while (ReaderDupl.Read())
                            {
                                // [wsqdhr].[wj_code] should have unique values

                                HealthCheckerFeedback.LogTableError("wsqdhr", ReaderDupl, "Duplicate values '" + ReaderDupl.GetExpression("wj_code") + "' found in 'wj_code'. This should be unique.", "wj_code", "SSP QD Pattern Code", counter == 0);

                                counter++;
                                // Resetting here only controls how often the header is repeated.
                                // It does not limit how many duplicates are logged.
                                if (counter == 100000) counter = 0;
                            }

                            ReaderDupl.Close();
                            ReaderDupl = null;
                        }
                    }

                    // Checking field [wsqdhr].[id] should have unique values
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && Fields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        System.Data.SqlClient.SqlDataReader ReaderDupl = Database.GetDataReader("SELECT [id], count(*) FROM [wsqdhr] GROUP BY [id] HAVING count(*) > 1", "wsqdhr", "");
                        if (ReaderDupl != null)
                        {
                            // Feedback progress counters
                            int counter = 0;
                            while (ReaderDupl.Read())
                            {
                                // [wsqdhr].[id] should have unique values

                                HealthCheckerFeedback.LogTableError("wsqdhr", ReaderDupl, "Duplicate values '" + ReaderDupl.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", counter == 0);

                                counter++;
                                if (counter == 100000) counter = 0;
                            }

                            ReaderDupl.Close();
                            ReaderDupl = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wsqdhr,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
