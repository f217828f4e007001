/*
 * Checks the addegrp table row by row and reports bad data through HealthCheckerFeedback. If the
 * table exists, the method builds three column lists from the enabled rules and the columns
 * actually present. It then reads every row once with a SELECT * reader, logging unreadable
 * values, very old dates, empty or zero key values, and eg_order values outside -99 to 999. When
 * the duplicate rule is on, a second grouped query reports repeated id values. LogPhaseStart and
 * LogPhaseEnd bracket the whole check, while LogStartTime and LogEndTime bracket each sub-check.
 * The blnFirstPage flag is handed to every error call in the scan.
 */
using System.Collections.Generic;
using System;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs as one phase for the table; nothing inside the existence check runs when addegrp is
        /// missing, but the phase is still opened and closed.
        /// </summary>
        private void ValidateTable_addegrp()
        {
            HealthCheckerFeedback.LogPhaseStart("Table addegrp", "addegrp", "Report email groups");
            if (Database.DoesTableExist("addegrp"))
            {
                // The field names decide which checks apply, so columns absent from this table are
                // skipped rather than causing read failures later.
                string[] arrFieldNames = Database.GetAllFieldNames("addegrp", "");

                // Columns read by name on each row; a read that throws is logged, so these are the
                // values that must be readable at all.
                List<string> lstFieldsCannotNull = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.NullValuesCheck) && arrFieldNames.Contains("id")) lstFieldsCannotNull.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValuesCheck) && arrFieldNames.Contains("eg_order")) lstFieldsCannotNull.Add("eg_order");

                // Pairs of column index and name; the index is later passed to the reader as an
                // ordinal, which relies on GetAllFieldNames returning columns in the same order as
                // SELECT *.
                List<KeyValuePair<int, string>> lstFieldsBlankIsSuspect = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.BlankDatesCheck) && arrFieldNames.Contains("datecreated")) lstFieldsBlankIsSuspect.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.BlankDatesCheck) && arrFieldNames.Contains("datemodified")) lstFieldsBlankIsSuspect.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datemodified"), "datemodified"));

                // Unlike the two lists above, this one is filled without checking any rule, so the
                // scan runs whenever any of these columns exist; each case below then checks its
                // own rule.
                List<KeyValuePair<int, string>> lstFieldsInvalidValues = new List<KeyValuePair<int, string>>();
                if (arrFieldNames.Contains("id")) lstFieldsInvalidValues.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("id"), "id"));
                if (arrFieldNames.Contains("datecreated")) lstFieldsInvalidValues.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (arrFieldNames.Contains("datemodified")) lstFieldsInvalidValues.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (arrFieldNames.Contains("state")) lstFieldsInvalidValues.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("state"), "state"));
                if (arrFieldNames.Contains("eg_order")) lstFieldsInvalidValues.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("eg_order"), "eg_order"));

                // The full-table scan is skipped only when all three lists are empty.
                if (lstFieldsCannotNull.Count > 0 || lstFieldsBlankIsSuspect.Count > 0 || lstFieldsInvalidValues.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    HealthCheckerFeedback.LogStartTime("DHC.Table.addegrp,Summary,Invalid values");
                    // A null reader means nothing is scanned, but the end time is still logged.
                    SqlDataReader SqlTableReader = Database.GetDataReader("SELECT * FROM [addegrp]", "addegrp", "");
                    if (SqlTableReader != null)
                    {
                        // intBatchCounter drives progress messages, blnFirstPage is cleared after
                        // the first logged problem, and strValueHolder only receives the value so
                        // that a failing read throws.
                        int intBatchCounter = 0;
                        Boolean blnFirstPage = true;
                        int intBatchCounterForDisplay = 0;
                        string strValueHolder = string.Empty;

                        // Cancellation is checked before each row, so a cancel stops the scan
                        // after the current row and the reader is still closed.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && SqlTableReader.Read())
                        {
                            // Columns that fail to read with InvalidOperationException this row
                            // are recorded here, so the invalid-value checks skip them instead of
                            // throwing again.
                            List<string> lstHandled = new List<string>();
                            foreach (string strColumnName in lstFieldsCannotNull)
                            {
                                try
                                {
                                    // The value is not inspected; reading it is the test.
                                    strValueHolder = SqlTableReader[strColumnName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // That message prefix marks a stored decimal the reader cannot
                                    // convert, which gets a clearer explanation; every other
                                    // InvalidOperationException message is quoted as is.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("addegrp", SqlTableReader, "Cannot read value from 'addegrp." + strColumnName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", blnFirstPage);
                                    else
                                        HealthCheckerFeedback.LogTableError("addegrp", SqlTableReader, "Cannot read value from 'addegrp." + strColumnName + "'. Reason: " + ex.Message + ".", "id", "Id", blnFirstPage);
                                    // Only this exception type marks the column as handled; the
                                    // general catch below logs the error but still lets the later
                                    // checks read the column.
                                    lstHandled.Add(strColumnName);
                                    blnFirstPage = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("addegrp", SqlTableReader, "Cannot read value from 'addegrp." + strColumnName + "'. Reason: " + ex.Message + ".", "id", "Id", blnFirstPage);
                                    blnFirstPage = false;
                                }
                                // The counter counts column reads, not rows; with both id and
                                // eg_order listed, a batch message appears every 50,000 rows, and
                                // none appears if this list is empty.
                                intBatchCounter++;
                                if (intBatchCounter == 100000)
                                {
                                    intBatchCounterForDisplay++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", intBatchCounterForDisplay));
                                    intBatchCounter = 0;
                                }
                            }
                            // Null dates are ignored here; only non-null dates before 1899 are
                            // examined.
                            foreach (KeyValuePair<int, string> kpField in lstFieldsBlankIsSuspect)
                            {
                                if (!SqlTableReader.IsDBNull(kpField.Key))
                                    if (SqlTableReader.GetDateTime(kpField.Key).Year < 1899)
                                    {
                                        // Dates before 1753, the lower limit of the SQL Server
                                        // datetime type, are errors; years 1753 to 1898 are
                                        // warnings. For example, year 1700 gives an error and year
                                        // 1800 a warning.
                                        DateTime tsValueHolder = SqlTableReader.GetDateTime(kpField.Key);
                                        if (tsValueHolder.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("addegrp", SqlTableReader, "Invalid date '" + tsValueHolder.ToString("dd/MM/yyyy") + "' in field '" + kpField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("addegrp", SqlTableReader, "Suspect date '" + tsValueHolder.ToString("dd/MM/yyyy") + "' in field '" + kpField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                            }
                            // A state of "2" counts as committed, and empty values on committed
                            // rows are logged as warnings instead of errors; DBNull gives an empty
                            // string, so a null state is not committed.
                            bool blnStateCommitted = arrFieldNames.Contains("state") && SqlTableReader["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> kpField in lstFieldsInvalidValues)
                            {
                                // Skips columns that already failed to read this row.
                                if (!lstHandled.Contains(kpField.Value))
                                {
                                    switch (kpField.Value)
                                    {
                                        case "id":
                                            // Checks for null or zero; zero is accepted during a
                                            // pre-migration check, but null is still reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ZeroValuesCheck))
                                            {
                                                //Zero check
                                                if (SqlTableReader.IsDBNull(kpField.Key) || (SqlTableReader.GetInt32Safe(kpField.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (blnStateCommitted)
                                                        HealthCheckerFeedback.LogTableWarning("addegrp", SqlTableReader, "Field 'addegrp." + kpField.Value + "' value is empty but should have a value", "id", "Id", blnFirstPage);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("addegrp", SqlTableReader, "Field 'addegrp." + kpField.Value + "' value is empty but should have a value", "id", "Id", blnFirstPage);
                                                    blnFirstPage = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            // Null or a value equal to VariantBlankDate counts as
                                            // empty.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ZeroValuesCheck))
                                            {
                                                //Zero/LOW check
                                                if (SqlTableReader.IsDBNull(kpField.Key) || SqlTableReader.GetDateTime(kpField.Key) == VariantBlankDate)
                                                {
                                                    if (blnStateCommitted)
                                                        HealthCheckerFeedback.LogTableWarning("addegrp", SqlTableReader, "Field 'addegrp." + kpField.Value + "' value is empty but should have a value", "id", "Id", blnFirstPage);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("addegrp", SqlTableReader, "Field 'addegrp." + kpField.Value + "' value is empty but should have a value", "id", "Id", blnFirstPage);
                                                    blnFirstPage = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            // Same empty test as datecreated.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ZeroValuesCheck))
                                            {
                                                //Zero/LOW check
                                                if (SqlTableReader.IsDBNull(kpField.Key) || SqlTableReader.GetDateTime(kpField.Key) == VariantBlankDate)
                                                {
                                                    if (blnStateCommitted)
                                                        HealthCheckerFeedback.LogTableWarning("addegrp", SqlTableReader, "Field 'addegrp." + kpField.Value + "' value is empty but should have a value", "id", "Id", blnFirstPage);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("addegrp", SqlTableReader, "Field 'addegrp." + kpField.Value + "' value is empty but should have a value", "id", "Id", blnFirstPage);
                                                    blnFirstPage = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            // Null or 0 counts as empty.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ZeroValuesCheck))
                                            {
                                                //Zero/LOW check
                                                if (SqlTableReader.IsDBNull(kpField.Key) || SqlTableReader.GetInt16Safe(kpField.Key) == 0)
                                                {
                                                    if (blnStateCommitted)
                                                        HealthCheckerFeedback.LogTableWarning("addegrp", SqlTableReader, "Field 'addegrp." + kpField.Value + "' value is empty but should have a value", "id", "Id", blnFirstPage);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("addegrp", SqlTableReader, "Field 'addegrp." + kpField.Value + "' value is empty but should have a value", "id", "Id", blnFirstPage);
                                                    blnFirstPage = false;
                                                }
                                            }
                                            break;
                                        case "eg_order":
                                            // The low and high checks are controlled by separate
                                            // rules and both can run on the same value.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeLowValueCheck))
                                            {
                                                if (!SqlTableReader.IsDBNull(kpField.Key))
                                                {
                                                    //Low range check
                                                    decimal decValueHolder = SqlTableReader.GetDecimalSafe(kpField.Key);
                                                    // Zero is exempt from the range test, so only
                                                    // non-zero values below -99 are reported; for
                                                    // example, -150 is an error and 0 is ignored.
                                                    decimal decLowValueHolder = -99;
                                                    if (decValueHolder != 0)
                                                    {
                                                        // The comparison is made on the reader field itself,
                                                        // while the message shows the decimal read above.
                                                        if (SqlTableReader.FieldValueIsLess(kpField.Key, decLowValueHolder))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("addegrp", SqlTableReader, string.Format("Field 'addegrp." + kpField.Value + "' value '{0}' is less than the allowed minimum value '" + -99 + "' that should be stored in the database field", decValueHolder), "id", "Id", blnFirstPage);
                                                            blnFirstPage = false;
                                                        }
                                                    }
                                                }
                                            }
                                            // Mirrors the low check: a non-zero value above 999,
                                            // such as 1000, is an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeHighValueCheck))
                                                if (!SqlTableReader.IsDBNull(kpField.Key))
                                                {
                                                    //High range check
                                                    decimal decValueHolder = SqlTableReader.GetDecimalSafe(kpField.Key);
                                                    decimal decHighValueHolder = 999;
                                                    if (decValueHolder != 0)
                                                        if (SqlTableReader.FieldValueIsGreater(kpField.Key, decHighValueHolder))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("addegrp", SqlTableReader, string.Format("Field 'addegrp." + kpField.Value + "' value '{0}' is greater than the allowed maximum value '" + 999 + "' that should be stored in the database field", decValueHolder), "id", "Id", blnFirstPage);
                                                            blnFirstPage = false;
                                                        }
                                                }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed once the scan finishes or is cancelled, before the
                        // timing entry is ended.
                        SqlTableReader.Close();
                        SqlTableReader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.addegrp,Summary,Invalid values");
                }

                // Duplicates are found with a separate grouped query rather than during the row
                // scan.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValuesCheck))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.addegrp,Summary,Duplicates");
                    // Skipped when the run has been cancelled or when this is a pre-migration
                    // check; the timing entries are still logged.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        if (arrFieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Each returned row is one id value that occurs more than once, so
                            // each duplicate is reported once however many copies it has.
                            SqlDataReader SqlTableReader = Database.GetDataReader("SELECT [id], count(*) FROM [addegrp] GROUP BY [id] HAVING count(*) > 1", "addegrp", "");
                            if (SqlTableReader != null)
                            {
                                //Duplicate check
                                int intBatchCounter = 0;
                                while (SqlTableReader.Read())
                                {
                                    // The first-page flag is true for the first result and again
                                    // after each wrap of the counter, for example at results 1 and
                                    // 100,001.
                                    HealthCheckerFeedback.LogTableError("addegrp", SqlTableReader, "Duplicate values '" + SqlTableReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", intBatchCounter == 0);
                                    intBatchCounter++;
                                    if (intBatchCounter == 100000) intBatchCounter = 0;
                                }
                                // Closed here because this reader is separate from the scan reader
                                // above.
                                SqlTableReader.Close();
                                SqlTableReader = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.addegrp,Summary,Duplicates");
                }
            }
            // Runs whether or not the table existed, so every LogPhaseStart is paired with an end.
            HealthCheckerFeedback.LogPhaseEnd();
        }

    }
}
