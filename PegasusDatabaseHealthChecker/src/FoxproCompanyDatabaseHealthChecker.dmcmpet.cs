/*
 * Checks the dmcmpet table for bad data and logs each problem through HealthCheckerFeedback, as
 * one method of the partial FoxproCompanyDatabaseHealthChecker class. If the table exists, it
 * first builds three field lists from the table's actual column names, some of them filtered by
 * which rules DoCheckRule enables. It then streams the rows once through an OLE DB reader to test
 * readability, old dates, empty mandatory values and numeric ranges. A second query groups on id
 * to report duplicate ids. The flag healthCheckTablesAvailable is shared by the checks in the row
 * loop and turns off immediate feedback after the first problem it records.
 */
#region Namespaces

using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Validate Table Methods

        private void ValidateTable_dmcmpet()
        {
            // Opens a phase that the LogPhaseEnd call at the bottom closes; every path through the
            // method reaches that call.
            HealthCheckerFeedback.LogPhaseStart("Table dmcmpet", "dmcmpet", "Competitive Products");

            // A missing table is not reported here; control drops straight to LogPhaseEnd.
            if (Database.DoesTableExist("dmcmpet"))
            {
                // The list of fields from the database
                string[] tableFields = Database.GetAllFieldNames("dmcmpet", "");

                // Declare the list of fields that should not be set to empty
                List<string> emptyFields_Del_1 = new List<string>();

                // Each field is added only when the empty-value rule is on and the column exists,
                // so an absent column is never read by name. In the row loop each listed field is
                // read and converted to text, and a failure to read it is what gets reported.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue_Empty_Del_1) && tableFields.Contains("id")) emptyFields_Del_1.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue_Empty_Del_1) && tableFields.Contains("compid")) emptyFields_Del_1.Add("compid");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue_Empty_Del_1) && tableFields.Contains("contid")) emptyFields_Del_1.Add("contid");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue_Empty_Del_1) && tableFields.Contains("annqty")) emptyFields_Del_1.Add("annqty");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue_Empty_Del_1) && tableFields.Contains("priceper")) emptyFields_Del_1.Add("priceper");

                // Each entry pairs a reader ordinal with a field name. The ordinal is the position
                // from GetAllFieldNames plus one because the SELECT below puts recno before *,
                // shifting every table column right by one. For example, if datecreated is at
                // index 3 in tableFields, its reader column is 4.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();

                // The old-date rule is tested while the list is built, so turning the rule off
                // leaves the list empty and the per-row date loop does nothing.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue_OldDate_Del_1) && tableFields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue_OldDate_Del_1) && tableFields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue_OldDate_Del_1) && tableFields.Contains("date")) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("date") + 1, "date"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue_OldDate_Del_1) && tableFields.Contains("nxtorddue")) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("nxtorddue") + 1, "nxtorddue"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue_OldDate_Del_1) && tableFields.Contains("calldate")) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("calldate") + 1, "calldate"));

                // Unlike the two lists above, entries here are added whenever the column exists.
                // The rule for each field is tested per row inside the switch, so a listed column
                // may produce no checks at all.
                List<KeyValuePair<int, string>> varCharFields = new List<KeyValuePair<int, string>>();

                if (tableFields.Contains("id")) varCharFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id") + 1, "id"));
                if (tableFields.Contains("datecreated")) varCharFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (tableFields.Contains("datemodified")) varCharFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (tableFields.Contains("state")) varCharFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state") + 1, "state"));
                if (tableFields.Contains("annqty")) varCharFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("annqty") + 1, "annqty"));
                if (tableFields.Contains("priceper")) varCharFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("priceper") + 1, "priceper"));

                // The full row scan is skipped only when all three lists are empty, for example
                // when the table has none of these columns or the relevant rules are off.
                if (emptyFields_Del_1.Count > 0 || dateFields.Count > 0 || varCharFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same key string is passed again to LogEndTime below, so a change to it
                    // must be made in both places.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcmpet,Summary,Invalid values");

                    // RecNo() is selected as the first column, which is why every ordinal in
                    // dateFields and varCharFields is offset by one. A null reader skips the scan,
                    // but the end time is still logged.
                    OleDbDataReader databaseTableReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmcmpet", "dmcmpet", "");

                    if (databaseTableReader != null)
                    {
                        // recordsProcessed counts up to 100000 and then resets while batchNo rises
                        // by one, so a progress message is logged every 100000 increments. After
                        // 250000 increments, batches 1 and 2 have been announced.
                        int recordsProcessed = 0, batchNo = 0;
                        // Starts true and is set false after a problem is logged in the scan. It
                        // is passed as doGiveImmediateFeedback, so only the first problem asks for
                        // immediate feedback. The date checks are the exception, because they pass
                        // true.
                        bool healthCheckTablesAvailable = true;
                        string tempValue = string.Empty;

                        // Cancellation is tested before each Read. A cancel request therefore lets
                        // the current row finish all its checks, then stops the scan, and the
                        // reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && databaseTableReader.Read())
                        {
                            // Holds the fields whose read failed with InvalidOperationException in
                            // this row, so the varCharFields checks can skip them.
                            List<string> errorColumns = new List<string>();

                            foreach (string checkField in emptyFields_Del_1)
                            {
                                try
                                {
                                    // Reading by column name makes the provider convert the stored
                                    // value, and this conversion is where an unreadable value
                                    // throws.
                                    tempValue = databaseTableReader[checkField].ToString();
                                }
                                catch (InvalidOperationException dataException)
                                {
                                    // The provider's message for a decimal it cannot convert is
                                    // matched by its opening text and replaced by a plainer
                                    // explanation. Any other InvalidOperationException is reported
                                    // with its own message.
                                    if (dataException.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmcmpet", databaseTableReader, "Cannot read value from 'dmcmpet." + checkField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", keyFields: "id", keyFieldCaptions: "Id", doGiveImmediateFeedback: healthCheckTablesAvailable);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmcmpet", databaseTableReader, "Cannot read value from 'dmcmpet." + checkField + "'. Reason: " + dataException.Message + ".", keyFields: "id", keyFieldCaptions: "Id", doGiveImmediateFeedback: healthCheckTablesAvailable);

                                    // Marking the column lets the varCharFields loop skip it for
                                    // the rest of this row.
                                    errorColumns.Add(checkField);
                                    healthCheckTablesAvailable = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other read failure is logged with its raw message and
                                    // also turns off immediate feedback.
                                    HealthCheckerFeedback.LogTableError("dmcmpet", databaseTableReader, "Cannot read value from 'dmcmpet." + checkField + "'. Reason: " + ex.Message + ".", keyFields: "id", keyFieldCaptions: "Id", doGiveImmediateFeedback: healthCheckTablesAvailable);
                                    healthCheckTablesAvailable = false;
                                }

                                recordsProcessed += 1;

                                // The counter resets at 100000, so it never grows past that value,
                                // while batchNo keeps the running number of completed batches.
                                if (recordsProcessed == 100000)
                                {
                                    batchNo += 1;

                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNo));

                                    recordsProcessed = 0;
                                }
                            }

                            // Dates before 1899 are reported. A year before 1753, such as 1700, is
                            // an error; a year from 1753 to 1898, such as 1800, is a warning; 1950
                            // passes. Null dates are not reported here.
                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                // The IsDBNull test comes first so GetDateTime is not called on a
                                // null value. The date is read again inside the block for the
                                // message.
                                if (!databaseTableReader.IsDBNull(dateField.Key) && (databaseTableReader.GetDateTime(dateField.Key).Year < 1899))
                                {
                                    DateTime dateFieldValue = databaseTableReader.GetDateTime(dateField.Key);

                                    // Both branches pass doGiveImmediateFeedback as true, so every
                                    // date problem asks for immediate feedback whatever
                                    // healthCheckTablesAvailable holds.
                                    if (dateFieldValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmcmpet", databaseTableReader, "Invalid date '" + dateFieldValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", keyFields: "id", keyFieldCaptions: "Unique ID", doGiveImmediateFeedback: true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmcmpet", databaseTableReader, "Suspect date '" + dateFieldValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", keyFields: "id", keyFieldCaptions: "Unique ID", doGiveImmediateFeedback: true);
                                }
                            }

                            // When the row's state reads as "2", empty id, datecreated,
                            // datemodified and state values are logged as warnings instead of
                            // errors. The annqty and priceper range checks are not affected. A
                            // table without a state column never downgrades.
                            bool ignoreErrors = tableFields.Contains("state") && databaseTableReader["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> field in varCharFields)
                            {
                                // Columns that failed to read earlier in this row are skipped, so
                                // they are not read a second time.
                                if (!errorColumns.Contains(field.Value))
                                {
                                    switch (field.Value)
                                    {
                                        case "id":

                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue_EmptyMandatory_Del_1))
                                            {
                                                // Id counts as empty when it is null, or when it is
                                                // zero outside a pre-migration check. During a
                                                // pre-migration check a zero id is accepted and only
                                                // null is reported.
                                                if (databaseTableReader.IsDBNull(field.Key) || (databaseTableReader.GetDecimalSafe(field.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (ignoreErrors)
                                                        HealthCheckerFeedback.LogTableWarning("dmcmpet", databaseTableReader, "Field 'dmcmpet.id' value is empty but should have a value", keyFields: "id", keyFieldCaptions: "Id", doGiveImmediateFeedback: healthCheckTablesAvailable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmcmpet", databaseTableReader, "Field 'dmcmpet.id' value is empty but should have a value", keyFields: "id", keyFieldCaptions: "Id", doGiveImmediateFeedback: healthCheckTablesAvailable);

                                                    healthCheckTablesAvailable = false;
                                                }
                                            }

                                            break;
                                        case "datecreated":

                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue_EmptyMandatory_Del_1))
                                            {
                                                // A date counts as empty when it is null or equals
                                                // VariantBlankDate; datemodified below uses the same
                                                // test.
                                                if (databaseTableReader.IsDBNull(field.Key) || databaseTableReader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (ignoreErrors)
                                                        HealthCheckerFeedback.LogTableWarning("dmcmpet", databaseTableReader, "Field 'dmcmpet.datecreated' value is empty but should have a value", keyFields: "id", keyFieldCaptions: "Id", doGiveImmediateFeedback: healthCheckTablesAvailable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmcmpet", databaseTableReader, "Field 'dmcmpet.datecreated' value is empty but should have a value", keyFields: "id", keyFieldCaptions: "Id", doGiveImmediateFeedback: healthCheckTablesAvailable);

                                                    healthCheckTablesAvailable = false;
                                                }
                                            }

                                            break;
                                        case "datemodified":

                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue_EmptyMandatory_Del_1))
                                            {
                                                if (databaseTableReader.IsDBNull(field.Key) || databaseTableReader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (ignoreErrors)
                                                        HealthCheckerFeedback.LogTableWarning("dmcmpet", databaseTableReader, "Field 'dmcmpet.datemodified' value is empty but should have a value", keyFields: "id", keyFieldCaptions: "Id", doGiveImmediateFeedback: healthCheckTablesAvailable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmcmpet", databaseTableReader, "Field 'dmcmpet.datemodified' value is empty but should have a value", keyFields: "id", keyFieldCaptions: "Id", doGiveImmediateFeedback: healthCheckTablesAvailable);

                                                    healthCheckTablesAvailable = false;
                                                }
                                            }

                                            break;
                                        case "state":

                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue_EmptyMandatory_Del_1))
                                            {
                                                // State counts as empty when null or zero. A row
                                                // whose state is 2 passes this check, and that same
                                                // value downgrades the row's other empty-field
                                                // problems to warnings.
                                                if (databaseTableReader.IsDBNull(field.Key) || databaseTableReader.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (ignoreErrors)
                                                        HealthCheckerFeedback.LogTableWarning("dmcmpet", databaseTableReader, "Field 'dmcmpet.state' value is empty but should have a value", keyFields: "id", keyFieldCaptions: "Id", doGiveImmediateFeedback: healthCheckTablesAvailable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmcmpet", databaseTableReader, "Field 'dmcmpet.state' value is empty but should have a value", keyFields: "id", keyFieldCaptions: "Id", doGiveImmediateFeedback: healthCheckTablesAvailable);

                                                    healthCheckTablesAvailable = false;
                                                }
                                            }

                                            break;
                                        case "annqty":

                                            // The annqty range checks log errors whatever the
                                            // row's state, against the bounds -99999 and 999999.
                                            // Nulls are skipped, and a zero value is never
                                            // reported by either check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue_LessThanDeclaredMinimumSize_Ins_999))
                                            {
                                                if (!databaseTableReader.IsDBNull(field.Key))
                                                {
                                                    Decimal fieldValue = databaseTableReader.GetDecimalSafe(field.Key);

                                                    Decimal fieldValueMin = -99999;

                                                    // The bound test goes through FieldValueIsLess on
                                                    // the reader column rather than comparing fieldValue
                                                    // directly; fieldValue is used only in the message
                                                    // text.
                                                    if (fieldValue != 0 && databaseTableReader.FieldValueIsLess(field.Key, fieldValueMin))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcmpet", databaseTableReader, String.Format("Field 'dmcmpet.annqty' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, fieldValueMin), keyFields: "id", keyFieldCaptions: "Id", doGiveImmediateFeedback: healthCheckTablesAvailable);
                                                        healthCheckTablesAvailable = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue_GreaterThanDeclaredMaximumSize_Ins_999))
                                            {
                                                if (!databaseTableReader.IsDBNull(field.Key))
                                                {
                                                    Decimal fieldValue = databaseTableReader.GetDecimalSafe(field.Key);

                                                    // The maximum field size of the field that this value is reading from is 999999
                                                    Decimal fieldValueMax = 999999;

                                                    // The maximum test mirrors the minimum one, using
                                                    // FieldValueIsGreater on the column with the zero
                                                    // value excluded first.
                                                    if (fieldValue != 0 && databaseTableReader.FieldValueIsGreater(field.Key, fieldValueMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcmpet", databaseTableReader, String.Format("Field 'dmcmpet.annqty' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, fieldValueMax), keyFields: "id", keyFieldCaptions: "Id", doGiveImmediateFeedback: healthCheckTablesAvailable);
                                                        healthCheckTablesAvailable = false;
                                                    }
                                                }
                                            }

                                            break;
                                        case "priceper":

                                            // priceper uses the wider bounds -99999999999 and
                                            // 999999999999 and logs warnings rather than errors.
                                            // Like the annqty errors, these warnings still turn
                                            // off immediate feedback.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue_LessThanDeclaredMinimumSize_Ins_999))
                                            {
                                                if (!databaseTableReader.IsDBNull(field.Key))
                                                {
                                                    Decimal fieldValue = databaseTableReader.GetDecimalSafe(field.Key);

                                                    Decimal fieldValueMin = -99999999999;

                                                    if (fieldValue != 0 && databaseTableReader.FieldValueIsLess(field.Key, fieldValueMin))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmcmpet", databaseTableReader, String.Format("Field 'dmcmpet.priceper' value '{0}' is less than the expected minimum value '{1}' for this field", fieldValue, fieldValueMin), keyFields: "id", keyFieldCaptions: "Id", doGiveImmediateFeedback: healthCheckTablesAvailable);
                                                        healthCheckTablesAvailable = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue_GreaterThanDeclaredMaximumSize_Ins_999))
                                            {
                                                if (!databaseTableReader.IsDBNull(field.Key))
                                                {
                                                    Decimal fieldValue = databaseTableReader.GetDecimalSafe(field.Key);

                                                    // The maximum field size of the field that this value is reading from is 999999999999
                                                    Decimal fieldValueMax = 999999999999;

                                                    if (fieldValue != 0 && databaseTableReader.FieldValueIsGreater(field.Key, fieldValueMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmcmpet", databaseTableReader, String.Format("Field 'dmcmpet.priceper' value '{0}' is greater than the expected maximum value '{1}' for this field", fieldValue, fieldValueMax), keyFields: "id", keyFieldCaptions: "Id", doGiveImmediateFeedback: healthCheckTablesAvailable);
                                                        healthCheckTablesAvailable = false;
                                                    }
                                                }
                                            }

                                            break;
                                    }
                                }
                            }
                        }

                        // The scan's reader is closed before the duplicate query opens its own
                        // reader.
                        databaseTableReader.Close();
                        databaseTableReader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcmpet,Summary,Invalid values");
                }

                // Duplicate checking has its own timing block and runs even if the invalid-value
                // scan was skipped. Start and end times are logged even when cancellation or a
                // pre-migration check prevents the query.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates_Prim_N))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcmpet,Summary,Duplicates");

                    // The query is skipped on cancellation, during a pre-migration check, or when
                    // the table has no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && tableFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // The query returns one row per id that appears more than once, so three
                        // records sharing id 7 yield one row and one logged error.
                        OleDbDataReader databaseTableReader = Database.GetDataReader("SELECT id, count(*) FROM dmcmpet GROUP BY id HAVING count(*) > 1", "dmcmpet", "");

                        if (databaseTableReader != null)
                        {
                            int recordsProcessed = 0;

                            while (databaseTableReader.Read())
                            {
                                // doGiveImmediateFeedback is true only when the counter is zero.
                                // That covers the first duplicate group and each group after the
                                // counter resets at 100000, such as the 100001st.
                                HealthCheckerFeedback.LogTableError("dmcmpet", databaseTableReader, "Duplicate values '" + databaseTableReader.GetExpression("id") + "' found in 'id'. This should be unique.", keyFields: "id", keyFieldCaptions: "Id", doGiveImmediateFeedback: recordsProcessed == 0);

                                recordsProcessed += 1;

                                if (recordsProcessed == 100000)
                                    recordsProcessed = 0;
                            }

                            databaseTableReader.Close();
                            databaseTableReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcmpet,Summary,Duplicates");
                }
            }

            // This call closes the phase opened at the top on every path, including when the table
            // does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
