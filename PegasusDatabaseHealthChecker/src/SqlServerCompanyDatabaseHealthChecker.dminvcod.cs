/*
 * Validates the dminvcod table in a SQL Server company database and reports each problem through
 * HealthCheckerFeedback. It first checks that the table exists and reads its column names. It then
 * builds three lists of columns to check, shaped by which rules are enabled and which columns are
 * present. One streamed pass over every row tests whether text values can be read, flags very old
 * dates, finds empty required values and range-checks plusdays. A separate grouped query then
 * reports duplicate ids. Rows whose state reads as "2" have their empty-value errors reported as
 * warnings instead.
 */
using System;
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
        #region Database Properties


        #endregion

        #region Private Variables


        #endregion

        #region Private Methods

        /// <summary>
        /// Returns nothing; every finding is reported only through HealthCheckerFeedback calls. The
        /// rule switches (DoCheckRule) and IsPreMigrationHealthCheck decide which checks run.
        /// </summary>
        private void ValidateTable_dminvcod()
        {
            // The phase opened here is closed by LogPhaseEnd at the end of the method. That call
            // runs even when the table is absent, so the start and end always stay paired.
            HealthCheckerFeedback.LogPhaseStart("Table dminvcod", "dminvcod", "Helpdesk Job Types");

            // When the table does not exist, nothing else is logged between the phase start and
            // end.
            if (Database.DoesTableExist("dminvcod"))
            {
                // fieldNames serves two purposes: Contains tests whether a column is present, and
                // GetArrayIndex gives its position. Those positions are later used as ordinals on
                // the SELECT * reader, so this array must list columns in the same order as that
                // query returns them.
                string[] fieldNames = Database.GetAllFieldNames("dminvcod");

                // Each column here is only read and converted to a string; the value itself is
                // discarded. The list fills only when the BlankValueAllowed rule is on, and only
                // with columns that exist.
                List<string> RequiredTextFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.BlankValueAllowed) && fieldNames.Contains("id")) RequiredTextFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankValueAllowed) && fieldNames.Contains("plusdays")) RequiredTextFields.Add("plusdays");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankValueAllowed) && fieldNames.Contains("ownerid")) RequiredTextFields.Add("ownerid");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankValueAllowed) && fieldNames.Contains("allocownid")) RequiredTextFields.Add("allocownid");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankValueAllowed) && fieldNames.Contains("insurerid")) RequiredTextFields.Add("insurerid");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankValueAllowed) && fieldNames.Contains("repstatid")) RequiredTextFields.Add("repstatid");

                // Stores each date column's ordinal with its name, so the row loop can read by
                // position and still name the column in messages. Gated by InitialisationCheck.
                List<KeyValuePair<int, string>> ValidationDateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.InitialisationCheck) && fieldNames.Contains("datecreated")) ValidationDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InitialisationCheck) && fieldNames.Contains("datemodified")) ValidationDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));

                // Unlike the two lists above, this one is filled whenever a column exists,
                // whatever rules are on. Each rule is tested per row inside the switch below, so a
                // full table scan can happen even when every rule there is off.
                List<KeyValuePair<int, string>> RequiredValueFields = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id")) RequiredValueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) RequiredValueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) RequiredValueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state")) RequiredValueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("plusdays")) RequiredValueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("plusdays"), "plusdays"));

                // Skips the row scan and its timing entries when no column qualified for any
                // check.
                if (RequiredTextFields.Count > 0 || ValidationDateFields.Count > 0 || RequiredValueFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The key string must match the one passed to LogEndTime after the scan, so
                    // the two calls form a timed pair.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dminvcod,Summary,Invalid values");

                    // When GetDataReader returns null, the scan is skipped but the end time is
                    // still logged.
                    SqlDataReader OperaTable = Database.GetDataReader("SELECT * FROM [dminvcod]", "dminvcod");
                    if (OperaTable != null)
                    {
                        // Counter counts text-field reads, not rows. With six text columns, the
                        // 100,000th read falls during row 16,667, which produces "batch 1". With
                        // no text columns, no batch messages appear at all.
                        int Counter = 0;
                        // Shared by every row and every check that passes it. It becomes false
                        // after the first logged problem, so only that first call receives true.
                        // The date checks pass true on every call instead.
                        bool IsFirstError = true;
                        int BatchCounter = 0;
                        string ReadFieldValue = string.Empty;
                        // Recomputed for each row before the required-value checks use it.
                        bool IsHelpdeskJobTypeOrphaned = false;
                        // Cancellation is tested before each row is read, so a cancel takes effect
                        // only once the current row's checks finish.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && OperaTable.Read())
                        {
                            // Fresh for each row. It holds columns whose read threw
                            // InvalidOperationException, so the required-value checks skip them
                            // for this row only.
                            List<string> FailedReadFields = new List<string>();

                            // Check for invalid text fields
                            foreach(string FieldName in RequiredTextFields)
                            {
                                // The read is the whole check. Any exception means the stored
                                // value could not be turned into a string.
                                try
                                {
                                    ReadFieldValue = OperaTable[FieldName].ToString();
                                }
                                catch (InvalidOperationException IOEx)
                                {
                                    // The message prefix separates a decimal too large to read
                                    // from other InvalidOperationException causes. Only the
                                    // wording of the logged error changes.
                                    if (IOEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dminvcod", OperaTable, $"Cannot read value from 'dminvcod.{FieldName}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", IsFirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("dminvcod", OperaTable, $"Cannot read value from 'dminvcod.{FieldName}'. Reason: {IOEx.Message}.", "id", "Id", IsFirstError);
                                    // Only this catch records the column as failed. A column that
                                    // throws any other exception is logged but still goes through
                                    // the required-value checks for this row.
                                    FailedReadFields.Add(FieldName);
                                    IsFirstError = false;
                                }
                                catch (Exception Ex)
                                {
                                    HealthCheckerFeedback.LogTableError("dminvcod", OperaTable, $"Cannot read value from 'dminvcod.{FieldName}'. Reason: {Ex.Message}.", "id", "Id", IsFirstError);
                                    IsFirstError = false;
                                }

                                Counter++;
                                if (Counter == 100000)
                                {
                                    BatchCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {BatchCounter}");
                                    Counter = 0;
                                }
                            }

                            // Check for invalid date fields
                            foreach(KeyValuePair<int, string> VDPair in ValidationDateFields)
                            {
                                // Null dates are skipped. Only dates with a year before 1899 go on
                                // to be classified.
                                if (!OperaTable.IsDBNull(VDPair.Key) && OperaTable.GetDateTime(VDPair.Key).Year < 1899)
                                {
                                    DateTime dtValue = OperaTable.GetDateTime(VDPair.Key);
                                    // A year below 1753 is an error; a year from 1753 to 1898 is a
                                    // warning. For example, 1700-03-01 logs an error, 1850-06-01
                                    // logs a warning, and 1950-01-01 logs nothing.
                                    if (dtValue.Year < 1753)
                                    {
                                        HealthCheckerFeedback.LogTableError("dminvcod", OperaTable, $"Invalid date '{dtValue.ToString("dd/MM/yyyy")}' in field '{VDPair.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableWarning("dminvcod", OperaTable, $"Suspect date '{dtValue.ToString("dd/MM/yyyy")}' in field '{VDPair.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Check for required values
                            if (fieldNames.Contains("state"))
                                IsHelpdeskJobTypeOrphaned = OperaTable["state"].ToString() == "2";
                            else
                                IsHelpdeskJobTypeOrphaned = false;

                            // The flag comes from state's string form equalling "2". It turns the
                            // empty-value errors for id, datecreated, datemodified and state into
                            // warnings. The plusdays range errors stay errors either way.
                            foreach (KeyValuePair<int, string> RVPair in RequiredValueFields)
                            {
                                // Only id and plusdays can appear in both lists, so only those can
                                // be skipped here after a failed read.
                                if (FailedReadFields.Contains(RVPair.Value))
                                {
                                    // Skip
                                }
                                else
                                {
                                    // Dispatches on the column name. Each case tests its own rule,
                                    // so different columns can be checked under different rules.
                                    switch (RVPair.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueIfNoRecordsExist))
                                            {
                                                // Null always counts as empty. Zero counts as empty
                                                // only outside a pre-migration check, so an id of 0
                                                // in a pre-migration run logs nothing.
                                                if (OperaTable.IsDBNull(RVPair.Key) || (OperaTable.GetInt32Safe(RVPair.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (IsHelpdeskJobTypeOrphaned)
                                                        HealthCheckerFeedback.LogTableWarning("dminvcod", OperaTable, "Field 'dminvcod.id' value is empty but should have a value", "id", "Id", IsFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dminvcod", OperaTable, "Field 'dminvcod.id' value is empty but should have a value", "id", "Id", IsFirstError);
                                                    IsFirstError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueIfNoRecordsExist))
                                            {
                                                // Null, or a value equal to VariantBlankDate, counts
                                                // as an empty creation date.
                                                if (OperaTable.IsDBNull(RVPair.Key) || OperaTable.GetDateTime(RVPair.Key) == VariantBlankDate)
                                                {
                                                    if (IsHelpdeskJobTypeOrphaned)
                                                        HealthCheckerFeedback.LogTableWarning("dminvcod", OperaTable, "Field 'dminvcod.datecreated' value is empty but should have a value", "id", "Id", IsFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dminvcod", OperaTable, "Field 'dminvcod.datecreated' value is empty but should have a value", "id", "Id", IsFirstError);
                                                    IsFirstError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueIfNoRecordsExist))
                                            {
                                                // Same test as datecreated, applied to the
                                                // modification date.
                                                if (OperaTable.IsDBNull(RVPair.Key) || OperaTable.GetDateTime(RVPair.Key) == VariantBlankDate)
                                                {
                                                    if (IsHelpdeskJobTypeOrphaned)
                                                        HealthCheckerFeedback.LogTableWarning("dminvcod", OperaTable, "Field 'dminvcod.datemodified' value is empty but should have a value", "id", "Id", IsFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dminvcod", OperaTable, "Field 'dminvcod.datemodified' value is empty but should have a value", "id", "Id", IsFirstError);
                                                    IsFirstError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueIfNoRecordsExist))
                                            {
                                                // State is read as a 16-bit value; null or 0 counts
                                                // as empty. The string comparison with "2" above is
                                                // separate from this numeric test.
                                                if (OperaTable.IsDBNull(RVPair.Key) || OperaTable.GetInt16Safe(RVPair.Key) == 0)
                                                {
                                                    if (IsHelpdeskJobTypeOrphaned)
                                                        HealthCheckerFeedback.LogTableWarning("dminvcod", OperaTable, "Field 'dminvcod.state' value is empty but should have a value", "id", "Id", IsFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dminvcod", OperaTable, "Field 'dminvcod.state' value is empty but should have a value", "id", "Id", IsFirstError);
                                                    IsFirstError = false;
                                                }
                                            }
                                            break;
                                        case "plusdays":
                                            // Zero is exempt from the range checks that follow.
                                            // For example, -150 is reported as below the minimum
                                            // of -99, while 0 never is.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                                            {
                                                if (!OperaTable.IsDBNull(RVPair.Key))
                                                {
                                                    decimal dDecimal = OperaTable.GetDecimalSafe(RVPair.Key);
                                                    decimal dLowerNo = new decimal(-99);

                                                    // The value is shown in the message as read by
                                                    // GetDecimalSafe, but the comparison itself is done
                                                    // by FieldValueIsLess on the reader.
                                                    if (dDecimal != decimal.Zero && OperaTable.FieldValueIsLess(RVPair.Key, dLowerNo))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dminvcod", OperaTable, $"Field 'dminvcod.plusdays' value '{dDecimal}' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Id", IsFirstError);
                                                        IsFirstError = false;
                                                    }
                                                }
                                            }

                                            // The maximum rule works independently of the minimum
                                            // rule, so both, either or neither can run for the
                                            // same row.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                                            {
                                                if (!OperaTable.IsDBNull(RVPair.Key))
                                                {
                                                    decimal dDecimal = OperaTable.GetDecimalSafe(RVPair.Key);
                                                    decimal dUpperNo = new decimal(999);

                                                    // For example, 1200 is reported as above the maximum
                                                    // of 999, while 0 never is.
                                                    if (dDecimal != decimal.Zero && OperaTable.FieldValueIsGreater(RVPair.Key, dUpperNo))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dminvcod", OperaTable, $"Field 'dminvcod.plusdays' value '{dDecimal}' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Id", IsFirstError);
                                                        IsFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed after the scan ends, whether the table ran out of
                        // rows or the process was cancelled, and before the duplicate query opens
                        // a reader of its own.
                        OperaTable.Close();
                        OperaTable = null;
                    }

                    // Ends the timing pair started before the scan. It runs even when the reader
                    // was null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dminvcod,Summary,Invalid values");
                }

                // Check for duplicate keys
                if (DoCheckRule(HealthCheckerRuleTypes.EnsureNoDuplicates))
                {
                    // The timing entries are written whenever the rule is on, even if the check
                    // below is skipped.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dminvcod,Summary,Duplicates");

                    // The duplicate check is skipped when the process is cancelled, during a
                    // pre-migration check, or when the table has no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each returned row is one id that appears more than once. For example, id
                        // 5 stored in three rows gives one result row with a count of 3, and so
                        // one error.
                        SqlDataReader OperaTable = Database.GetDataReader("SELECT [id], count(*) FROM [dminvcod] GROUP BY [id] HAVING count(*) > 1", "dminvcod");
                        if (OperaTable != null)
                        {
                            int Counter = 0;
                            // Unlike the row scan, this loop does not test cancellation between
                            // rows.
                            while (OperaTable.Read())
                            {
                                // Counter == 0 marks the first error. Because Counter wraps to 0
                                // at 100,000, the 100,001st duplicate is also passed true.
                                HealthCheckerFeedback.LogTableError("dminvcod", OperaTable, $"Duplicate values '{OperaTable.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", Counter == 0);
                                Counter++;
                                if (Counter == 100000) Counter = 0;
                            }

                            // Closes this reader before the phase ends.
                            OperaTable.Close();
                            OperaTable = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dminvcod,Summary,Duplicates");
                }
            }
            // Closes the phase opened at the start of the method, on every path through it.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
