/*
 * Checks the wcnvd table of a SQL Server company database and reports each problem through
 * HealthCheckerFeedback. If the table exists, the method works out from its column names and the
 * enabled rule types which columns to check, then reads every row once through a single
 * SqlDataReader. For each row it checks that signed columns can be read, that dates are not too
 * old, that required values are present and that numbers are in range. A grouped query then looks
 * for duplicate ids. The FirstError flag is shared by all checks, and every LogStartTime is paired
 * with a LogEndTime using the same key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker: CoreHealthChecker
    {
        /// <summary>
        /// Runs all checks for wcnvd in one pass, between a LogPhaseStart and the LogPhaseEnd at
        /// the end. Which checks run is decided by DoCheckRule for each rule type and by which
        /// columns the table actually has.
        /// </summary>
        void ValidateTable_wcnvd()
        {
            HealthCheckerFeedback.LogPhaseStart("Table wcnvd", "wcnvd", "Coinage");
            // When the table is missing, no checks run, but the phase is still opened and closed.
            if (Database.DoesTableExist("wcnvd"))
            {
                // The position of a name in this array is later used as the column ordinal in the
                // SELECT * reader. This relies on GetAllFieldNames returning columns in the same
                // order as SELECT *.
                string[] FieldNames = Database.GetAllFieldNames("wcnvd");
                List<string> SignedFieldNames = new List<string>();
                // Signed columns are only read back as text, and only under the table-structure
                // rule, to catch stored values the provider cannot convert.
                if (DoCheckRule(HealthCheckerRuleTypes.HealthCheckRuleTypeTableStructure) && FieldNames.Contains("id")) SignedFieldNames.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.HealthCheckRuleTypeTableStructure) && FieldNames.Contains("wc_number")) SignedFieldNames.Add("wc_number");
                if (DoCheckRule(HealthCheckerRuleTypes.HealthCheckRuleTypeTableStructure) && FieldNames.Contains("wc_amt")) SignedFieldNames.Add("wc_amt");

                List<KeyValuePair<int, string>> DateFields = new List<KeyValuePair<int, string>>();
                // Each date column is stored as (ordinal, name) so the row loop can read it by
                // position. These checks run only under the Variant rule.
                if (DoCheckRule(HealthCheckerRuleTypes.HealthCheckRuleTypeVariant) && FieldNames.Contains("datecreated")) DateFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.HealthCheckRuleTypeVariant) && FieldNames.Contains("datemodified")) DateFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified"), "datemodified"));

                List<KeyValuePair<int, string>> FieldNamesToRead = new List<KeyValuePair<int, string>>();
                // This list is not gated by any rule. Each case in the switch below checks its own
                // rule type. It includes state, which is not one of the signed columns.
                if (FieldNames.Contains("id")) FieldNamesToRead.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("id"), "id"));
                if (FieldNames.Contains("datecreated")) FieldNamesToRead.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (FieldNames.Contains("datemodified")) FieldNamesToRead.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (FieldNames.Contains("state")) FieldNamesToRead.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("state"), "state"));
                if (FieldNames.Contains("wc_number")) FieldNamesToRead.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("wc_number"), "wc_number"));
                if (FieldNames.Contains("wc_amt")) FieldNamesToRead.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("wc_amt"), "wc_amt"));

                // The reader is opened only when some list has entries, which happens once any of
                // the six known columns exists.
                if (SignedFieldNames.Count > 0 || DateFields.Count > 0 || FieldNamesToRead.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The matching LogEndTime still runs when the reader comes back null.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wcnvd,Summary,Invalid values");
                    // A null reader skips all per-row checks.
                    SqlDataReader DataTable = Database.GetDataReader("SELECT * FROM [wcnvd]", "wcnvd");
                    if (DataTable != null)
                    {
                        // The counter goes up once per signed column read, not once per row. With
                        // three signed columns, 33,333 rows bring it to 99,999, and the first
                        // column of row 33,334 triggers batch 1. With no signed columns, no batch
                        // messages appear.
                        int RecordCount = 0;
                        // Shared across all rows and checks, and cleared by the first finding that
                        // passes it. The date checks always pass true and leave it unchanged.
                        bool FirstError = true;
                        int BatchCounter = 0;
                        string valueRead = string.Empty;
                        // Cancellation is checked before each row is read. Stopping early still
                        // falls through to closing the reader.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && DataTable.Read())
                        {
                            // Holds the names of columns whose value could not be read on this
                            // row, so the switch below skips them.
                            List<string> BadFields = new List<string>();
                            foreach (string FieldName in SignedFieldNames)
                            {
                                try
                                {
                                    // The string is thrown away. Reading it forces the provider to
                                    // convert the stored value, which is where a bad value fails.
                                    valueRead = DataTable[FieldName].ToString(); // Ensure we get the value of every signed field.
                                }
                                catch (System.InvalidOperationException iox)
                                {
                                    // A decimal conversion failure is recognised only by this
                                    // message prefix. It gets a friendlier text, and any other
                                    // InvalidOperationException text is passed through.
                                    if (iox.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wcnvd", DataTable,
                                        "Cannot read value from 'wcnvd." + FieldName +
                                        "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                        "id", "Id", FirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("wcnvd", DataTable, "Cannot read value from 'wcnvd." + FieldName + "'. Reason: " + iox.Message + ".", "id", "Id", FirstError);
                                    // Only this exception type marks the column as bad. A failure
                                    // caught by the general handler is logged, but the column
                                    // still goes through the switch checks.
                                    BadFields.Add(FieldName);
                                    FirstError = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("wcnvd", DataTable, "Cannot read value from 'wcnvd." + FieldName + "'. Reason: " + ex.Message + ".", "id", "Id", FirstError);
                                    FirstError = false;
                                }
                                RecordCount++;
                                // The counter resets to zero after every 100,000 reads, so batch
                                // numbers keep growing while the counter stays bounded.
                                if (RecordCount == 100000)
                                {
                                    BatchCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", BatchCounter));
                                    RecordCount = 0;
                                }
                            }
                            foreach (KeyValuePair<int, string> kvpF in DateFields)
                            {
                                // Dates before 1899 are reported. Years before 1753 (the lowest
                                // year SQL Server's datetime type holds) are errors, so 1700 is an
                                // error and 1800 only a warning. Null dates are skipped here, and
                                // this check ignores BadFields.
                                if (!DataTable.IsDBNull(kvpF.Key) && (DataTable.GetDateTime(kvpF.Key).Year < 1899))
                                {
                                    DateTime DateRead = DataTable.GetDateTime(kvpF.Key);
                                    if (DateRead.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("wcnvd", DataTable,
                                        "Invalid date '" + DateRead.ToString("dd/MM/yyyy") +
                                        "' in field '" + kvpF.Value + "'. Cannot have a date prior to 01/01/1753.",
                                        "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wcnvd", DataTable,
                                        "Suspect date '" + DateRead.ToString("dd/MM/yyyy") +
                                        "' in field '" + kvpF.Value + "'. Very old date encountered.",
                                        "id", "Unique ID", true);
                                }
                            }
                            // When the state column exists and reads as "2", missing-value
                            // findings on this row below are logged as warnings instead of errors.
                            // The Contains test stops the indexer from being called on a table
                            // without a state column.
                            bool CurrentRecordHasPaymentState = FieldNames.Contains("state") &&
                                DataTable["state"].ToString() == "2";
                            // Columns that already failed to read are skipped, so the typed
                            // getters below are not called on a value known to throw.
                            foreach (KeyValuePair<int, string> kvpError in FieldNamesToRead)
                            {
                                if (!BadFields.Contains(kvpError.Value))
                                {
                                    switch (kvpError.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.HealthCheckRuleTypeValue))
                                            {
                                                // A null id is always flagged. An id of 0 is flagged
                                                // only when this is not a pre-migration check.
                                                if (
                                                    DataTable.IsDBNull(kvpError.Key) ||
                                                    (DataTable.GetInt32Safe(kvpError.Key) == 0 && !IsPreMigrationHealthCheck)
                                                   )
                                                {
                                                    if (CurrentRecordHasPaymentState)
                                                        HealthCheckerFeedback.LogTableWarning("wcnvd", DataTable, "Field 'wcnvd.id' value is empty but should have a value", "id", "Id", FirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wcnvd", DataTable, "Field 'wcnvd.id' value is empty but should have a value", "id", "Id", FirstError);
                                                    FirstError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.HealthCheckRuleTypeValue))
                                            {
                                                // A date equal to VariantBlankDate counts as empty,
                                                // just like a null.
                                                if (DataTable.IsDBNull(kvpError.Key) || DataTable.GetDateTime(kvpError.Key) == VariantBlankDate)
                                                {
                                                    if (CurrentRecordHasPaymentState)
                                                        HealthCheckerFeedback.LogTableWarning("wcnvd", DataTable, "Field 'wcnvd.datecreated' value is empty but should have a value", "id", "Id", FirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wcnvd", DataTable, "Field 'wcnvd.datecreated' value is empty but should have a value", "id", "Id", FirstError);
                                                    FirstError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.HealthCheckRuleTypeValue))
                                            {
                                                if (DataTable.IsDBNull(kvpError.Key) || DataTable.GetDateTime(kvpError.Key) == VariantBlankDate)
                                                {
                                                    if (CurrentRecordHasPaymentState)
                                                        HealthCheckerFeedback.LogTableWarning("wcnvd", DataTable, "Field 'wcnvd.datemodified' value is empty but should have a value", "id", "Id", FirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wcnvd", DataTable, "Field 'wcnvd.datemodified' value is empty but should have a value", "id", "Id", FirstError);
                                                    FirstError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.HealthCheckRuleTypeValue))
                                            {
                                                // A state of 0 counts as empty, just like a null.
                                                if (DataTable.IsDBNull(kvpError.Key) || DataTable.GetInt16Safe(kvpError.Key) == 0)
                                                {
                                                    if (CurrentRecordHasPaymentState)
                                                        HealthCheckerFeedback.LogTableWarning("wcnvd", DataTable, "Field 'wcnvd.state' value is empty but should have a value", "id", "Id", FirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wcnvd", DataTable, "Field 'wcnvd.state' value is empty but should have a value", "id", "Id", FirstError);
                                                    FirstError = false;
                                                }
                                            }
                                            break;
                                        case "wc_number":
                                            // Lower bound check under the numeric-boundaries rule.
                                            // With a minimum of -9, a wc_number of -12 is logged
                                            // as an error, while -9 and 0 pass.
                                            if (
                                                DoCheckRule(HealthCheckerRuleTypes.HealthCheckRuleTypeNumericBoundaries) &&
                                                !DataTable.IsDBNull(kvpError.Key))
                                            {
                                                decimal ValueRead = DataTable.GetDecimalSafe(kvpError.Key);
                                                decimal MinValueRead = -9;
                                                if (ValueRead != 0 && DataTable.FieldValueIsLess(kvpError.Key, MinValueRead))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wcnvd", DataTable, string.Format("Field 'wcnvd.wc_number' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", ValueRead), "id", "Id", FirstError);
                                                    FirstError = false;
                                                }
                                            }
                                            // Upper bound check under the numeric-magnitude rule.
                                            // With a maximum of 99, a value of 150 is logged as an
                                            // error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.HealthCheckRuleTypeNumericMagnitude))
                                            {
                                                if (!DataTable.IsDBNull(kvpError.Key))
                                                {
                                                    decimal ValueRead = DataTable.GetDecimalSafe(kvpError.Key);
                                                    decimal MaxValueRead = 99;
                                                    if (ValueRead != 0 && DataTable.FieldValueIsGreater(kvpError.Key, MaxValueRead))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wcnvd", DataTable, string.Format("Field 'wcnvd.wc_number' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", ValueRead), "id", "Id", FirstError);
                                                        FirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "wc_amt":
                                            // For wc_amt, out-of-range values are logged as
                                            // warnings rather than errors. The lower bound is
                                            // -999999999 and the upper bound, below, is
                                            // 9999999999.
                                            if (
                                                DoCheckRule(HealthCheckerRuleTypes.HealthCheckRuleTypeNumericBoundaries) &&
                                                !DataTable.IsDBNull(kvpError.Key))
                                            {
                                                decimal ValueRead = DataTable.GetDecimalSafe(kvpError.Key);
                                                decimal MinValueRead = -999999999;
                                                if (ValueRead != 0 && DataTable.FieldValueIsLess(kvpError.Key, MinValueRead))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wcnvd", DataTable, string.Format("Field 'wcnvd.wc_amt' value '{0}' is less than the expected minimum value '-999999999' for this field", ValueRead), "id", "Id", FirstError);
                                                    FirstError = false;
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.HealthCheckRuleTypeNumericMagnitude))
                                            {
                                                if (!DataTable.IsDBNull(kvpError.Key))
                                                {
                                                    decimal ValueRead = DataTable.GetDecimalSafe(kvpError.Key);
                                                    decimal MaxValueRead = 9999999999;
                                                    if (ValueRead != 0 && DataTable.FieldValueIsGreater(kvpError.Key, MaxValueRead))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wcnvd", DataTable, string.Format("Field 'wcnvd.wc_amt' value '{0}' is greater than the expected maximum value '9999999999' for this field", ValueRead), "id", "Id", FirstError);
                                                        FirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed after the loop, whether it ended at the last row or
                        // on cancellation, and before the duplicate query opens its own reader.
                        DataTable.Close();
                        DataTable = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wcnvd,Summary,Invalid values");
                }
                // The timing pair is logged whenever the duplicates rule is on, even when the
                // inner guard then skips the query.
                if (DoCheckRule(HealthCheckerRuleTypes.HealthCheckRuleTypeDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wcnvd,Summary,Duplicates");
                    // The duplicate check is skipped when the run was cancelled, when this is a
                    // pre-migration check, or when the table has no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && FieldNames.Contains("id"))
                    {
                        // Check for duplicate IDs
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row for each id value that appears more than once, so each
                        // duplicated value is reported once, however many copies it has.
                        SqlDataReader DataTable = Database.GetDataReader("SELECT [id], count(*) FROM [wcnvd] GROUP BY [id] HAVING count(*) > 1", "wcnvd");
                        if (DataTable != null)
                        {
                            int RecordCount = 0;
                            while (DataTable.Read())
                            {
                                HealthCheckerFeedback.LogTableError("wcnvd", DataTable,
                                "Duplicate values '" + DataTable.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", RecordCount == 0);
                                RecordCount++;
                                if (RecordCount == 100000) RecordCount = 0;
                            }
                            DataTable.Close();
                            DataTable = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wcnvd,Summary,Duplicates");
                }
            }
            // Runs whether or not the table existed, closing the phase opened at the start.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
