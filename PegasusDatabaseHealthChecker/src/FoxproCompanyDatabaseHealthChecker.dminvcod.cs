/*
 * Checks the dminvcod table of a FoxPro company database and reports bad rows through
 * HealthCheckerFeedback, all inside one logged phase. If the table exists, it first builds three
 * lists of columns from the table's field names and the enabled rules: decimal columns to read,
 * date columns to range-check, and columns to test for empty or out-of-range values. It then reads
 * every row once, running all three checks per row. A shared reportErrors flag carries across the
 * whole scan, so only the first issue of most kinds is logged with true. A second, separate query
 * then looks for id values that occur more than once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;


namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Validates the table 'dminvcod'
        /// </summary>
        private void ValidateTable_dminvcod()
        {
            // Opens the phase that LogPhaseEnd at the bottom closes; both run even when the table
            // is missing.
            HealthCheckerFeedback.LogPhaseStart("Table dminvcod", "dminvcod", "Helpdesk Job Types");

            // When the table is absent, nothing is checked and only the phase start and end are
            // logged.
            if (Database.DoesTableExist("dminvcod"))
            {
                // Enumerable.Contains uses the default string comparer, which is case-sensitive,
                // so the lower-case names tested below must match these names exactly.
                string[] fieldNames = Database.GetAllFieldNames("dminvcod", "");

                // Decimal fields
                List<string> decimalFieldsToCheck = new List<string>();
                // A decimal column is queued only when the decimal rule is enabled and the column
                // exists, so a missing column is skipped rather than causing a read error.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDecimalFieldInvalidValues) && fieldNames.Contains("id")) decimalFieldsToCheck.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDecimalFieldInvalidValues) && fieldNames.Contains("plusdays")) decimalFieldsToCheck.Add("plusdays");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDecimalFieldInvalidValues) && fieldNames.Contains("ownerid")) decimalFieldsToCheck.Add("ownerid");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDecimalFieldInvalidValues) && fieldNames.Contains("allocownid")) decimalFieldsToCheck.Add("allocownid");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDecimalFieldInvalidValues) && fieldNames.Contains("insurerid")) decimalFieldsToCheck.Add("insurerid");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDecimalFieldInvalidValues) && fieldNames.Contains("repstatid")) decimalFieldsToCheck.Add("repstatid");

//Date fields - invalid dates and suspect dates

                List<KeyValuePair<Int32, string>> dateFieldsToCheck = new List<KeyValuePair<Int32, string>>();
                // The reader's columns start with the recno column added by the query, so the
                // reader ordinal is the field's array index plus one. For example, if datecreated
                // is fieldNames[3], it is read at ordinal 4. This assumes fieldNames lists columns
                // in table order.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidOrSuspectDateFieldValues) && fieldNames.Contains("datecreated")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidOrSuspectDateFieldValues) && fieldNames.Contains("datemodified")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                //Validation rules - empty fields
                List<KeyValuePair<Int32, string>> checkEmptyFieldsMatrix = new List<KeyValuePair<int, string>>();
                // This list is built without any rule check. Each case in the row loop checks its
                // own rule, so a column can sit here and still never be tested.
                if (fieldNames.Contains("id")) checkEmptyFieldsMatrix.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) checkEmptyFieldsMatrix.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) checkEmptyFieldsMatrix.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state")) checkEmptyFieldsMatrix.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("plusdays")) checkEmptyFieldsMatrix.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("plusdays") + 1, "plusdays"));


                // The full-table reader is opened only when at least one list has work. If all
                // three are empty, the invalid-values pass, including its timing entries, is
                // skipped.
                if (decimalFieldsToCheck.Count > 0 || dateFieldsToCheck.Count > 0 || checkEmptyFieldsMatrix.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    HealthCheckerFeedback.LogStartTime("DHC.Table.dminvcod,Summary,Invalid values");

                    // GetDataReader can return null. In that case no rows are checked, but the end
                    // time below is still logged.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dminvcod", "dminvcod", "");
                    if (reader != null)
                    {
                        // batchCounter drives progress messages, and reportErrors starts true for
                        // the first reported issue. Once set to false, reportErrors is never set
                        // back to true in this method.
                        Int32 batchCounter = 0;
                        Boolean reportErrors = true;
                        Int32 numErrorBatches = 0;
                        string fieldValue = string.Empty;

                        // Cancellation is tested before each row. Stopping early still reaches the
                        // Close call below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Collects the decimal columns whose read failed with
                            // InvalidOperationException in this row, so the empty-field checks
                            // skip them.
                            List<string> decimalFieldsWithErrors = new List<string>();

                            foreach (var decimalFieldName in decimalFieldsToCheck)
                            {
                                // Converting the value to a string forces the provider to decode
                                // it. An unreadable stored value surfaces here as an exception,
                                // and the value itself is discarded.
                                try
                                {
                                    // Just force cast the field value to get invalid values
                                    fieldValue = reader[decimalFieldName].ToString();
                                }
                                catch (InvalidOperationException ie)
                                {
                                    // This provider message is reported as a value too large for
                                    // the field. Any other InvalidOperationException is logged
                                    // with its own message.
                                    if (ie.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dminvcod", reader, "Cannot read value from 'dminvcod." + decimalFieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", reportErrors);
                                    else
                                        HealthCheckerFeedback.LogTableError("dminvcod", reader, "Cannot read value from 'dminvcod." + decimalFieldName + "'. Reason: " + ie.Message + ".", "id", "Id", reportErrors);

                                    // Only this exception type adds the column to the skip list.
                                    // The general catch below logs the failure but leaves the
                                    // column in the empty-field checks.
                                    decimalFieldsWithErrors.Add(decimalFieldName);
                                    reportErrors = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("dminvcod", reader, "Cannot read value from 'dminvcod." + decimalFieldName + "'. Reason: " + ex.Message + ".", "id", "Id", reportErrors);
                                    reportErrors = false;
                                }

                                // The counter counts field reads, not rows. With all six decimal
                                // columns present, it reaches 100000 about every 16,667 rows, and
                                // each time it does, the batch number rises and a progress message
                                // is logged.
                                batchCounter++;

                                if (batchCounter == 100000)
                                {
                                    numErrorBatches++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", numErrorBatches));
                                    batchCounter = 0;
                                }
                            }

                            // Null dates are skipped. The range checks always pass true for
                            // reporting, unlike the other checks.
                            foreach (var dateFieldIndex in dateFieldsToCheck)
                            {
                                // Check for issues with date/time columns
                                if (!reader.IsDBNull(dateFieldIndex.Key) && reader.GetDateTime(dateFieldIndex.Key).Year < 1899)
                                {
                                    DateTime checkDate = reader.GetDateTime(dateFieldIndex.Key);
                                    // Years 1753 to 1898 give a warning and earlier years give an
                                    // error. For example, a date in 1800 is suspect, while one in
                                    // 1700 is invalid.
                                    if (checkDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dminvcod", reader, "Invalid date '" + checkDate.ToString("dd/MM/yyyy") + "' in field '" + dateFieldIndex.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dminvcod", reader, "Suspect date '" + checkDate.ToString("dd/MM/yyyy") + "' in field '" + dateFieldIndex.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Computed once per row by comparing the state text with "2". When
                            // this holds, empty-field findings are logged as warnings instead of
                            // errors. Without a state column it is false, so empty-field findings
                            // are errors.
                            Boolean isComplete = fieldNames.Contains("state") && reader["state"].ToString() == "2";
                            foreach (var emptyCheckFieldIndex in checkEmptyFieldsMatrix)
                            {
                                // Skipping here avoids reading a column a second time after its
                                // decimal read has already failed and been reported.
                                if (decimalFieldsWithErrors.Contains(emptyCheckFieldIndex.Value))
                                    continue;

                                // isEmpty is assigned on both branches before each use, which
                                // satisfies definite assignment.
                                bool isEmpty;
                                switch (emptyCheckFieldIndex.Value)
                                {
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyFieldCheck))
                                        {
                                            // A null id is always empty. A zero id counts as empty
                                            // only outside a pre-migration check.
                                            if (!reader.IsDBNull(emptyCheckFieldIndex.Key))
                                                isEmpty = reader.GetDecimalSafe(emptyCheckFieldIndex.Key) == new decimal(0.00) && !this.IsPreMigrationHealthCheck;
                                            else
                                                isEmpty = true;

                                            if (isEmpty)
                                            {
                                                if (isComplete)
                                                    HealthCheckerFeedback.LogTableWarning("dminvcod", reader, "Field 'dminvcod.id' value is empty but should have a value", "id", "Id", reportErrors);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dminvcod", reader, "Field 'dminvcod.id' value is empty but should have a value", "id", "Id", reportErrors);
                                                reportErrors = false;
                                            }
                                        }
                                        break;

                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyFieldCheck))
                                        {
                                            // A date is empty when it is null or equals
                                            // VariantBlankDate.
                                            if (!reader.IsDBNull(emptyCheckFieldIndex.Key))
                                                isEmpty = reader.GetDateTime(emptyCheckFieldIndex.Key) == VariantBlankDate;
                                            else
                                                isEmpty = true;

                                            if (isEmpty)
                                            {
                                                if (isComplete)
                                                    HealthCheckerFeedback.LogTableWarning("dminvcod", reader, "Field 'dminvcod.datecreated' value is empty but should have a value", "id", "Id", reportErrors);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dminvcod", reader, "Field 'dminvcod.datecreated' value is empty but should have a value", "id", "Id", reportErrors);
                                                reportErrors = false;
                                            }
                                        }
                                        break;

                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyFieldCheck))
                                        {
                                            if (!reader.IsDBNull(emptyCheckFieldIndex.Key))
                                                isEmpty = reader.GetDateTime(emptyCheckFieldIndex.Key) == VariantBlankDate;
                                            else
                                                isEmpty = true;

                                            if (isEmpty)
                                            {
                                                if (isComplete)
                                                    HealthCheckerFeedback.LogTableWarning("dminvcod", reader, "Field 'dminvcod.datemodified' value is empty but should have a value", "id", "Id", reportErrors);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dminvcod", reader, "Field 'dminvcod.datemodified' value is empty but should have a value", "id", "Id", reportErrors);
                                                reportErrors = false;
                                            }
                                        }
                                        break;

                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyFieldCheck))
                                        {
                                            // A state of zero, read as a 16-bit integer, is
                                            // treated the same as null.
                                            if (!reader.IsDBNull(emptyCheckFieldIndex.Key))
                                                isEmpty = reader.GetInt16Safe(emptyCheckFieldIndex.Key) == 0;
                                            else
                                                isEmpty = true;

                                            if (isEmpty)
                                            {
                                                if (isComplete)
                                                    HealthCheckerFeedback.LogTableWarning("dminvcod", reader, "Field 'dminvcod.state' value is empty but should have a value", "id", "Id", reportErrors);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dminvcod", reader, "Field 'dminvcod.state' value is empty but should have a value", "id", "Id", reportErrors);
                                                reportErrors = false;
                                            }
                                        }
                                        break;

                                    case "plusdays":
                                        // plusdays has no empty test. Instead, two separate rules
                                        // bound non-zero values to the range -99 to 999, and zero
                                        // and null are exempt from both. For example, -150 fails
                                        // the first rule, 1200 fails the second, and 0 is never
                                        // compared.
                                        if (DoCheckRule(HealthCheckerRuleTypes.AppropriateEmptyFieldFloatValueByTable))
                                        {
                                            if (!reader.IsDBNull(emptyCheckFieldIndex.Key))
                                            {
                                                decimal fieldValueV = reader.GetDecimalSafe(emptyCheckFieldIndex.Key);
                                                decimal defaultValue = new decimal(-99.00);
                                                // The comparison goes through FieldValueIsLess on
                                                // the reader column, while the message shows the
                                                // value read with GetDecimalSafe.
                                                bool isPrecisionLower = (fieldValueV != new decimal(0.00)) && reader.FieldValueIsLess(emptyCheckFieldIndex.Key, defaultValue);
                                                if (isPrecisionLower)
                                                {
                                                    HealthCheckerFeedback.LogTableError("dminvcod", reader, $"Field 'dminvcod.plusdays' value '{fieldValueV}' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Id", reportErrors);
                                                    reportErrors = false;
                                                }
                                            }
                                        }
                                        // Checked independently of the lower-bound rule, so
                                        // either, both or neither can be active.
                                        if (DoCheckRule(HealthCheckerRuleTypes.InappropriateEmptyFieldFloatValueByTable))
                                        {
                                            if (!reader.IsDBNull(emptyCheckFieldIndex.Key))
                                            {
                                                decimal fieldValueV = reader.GetDecimalSafe(emptyCheckFieldIndex.Key);
                                                decimal defaultValue = new decimal(999.00);
                                                bool isPrecisionGreater = (fieldValueV != new decimal(0.00)) && reader.FieldValueIsGreater(emptyCheckFieldIndex.Key, defaultValue);
                                                if (isPrecisionGreater)
                                                {
                                                    HealthCheckerFeedback.LogTableError("dminvcod", reader, $"Field 'dminvcod.plusdays' value '{fieldValueV}' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Id", reportErrors);
                                                    reportErrors = false;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }

                        // Closing the reader and dropping the reference releases the table before
                        // the duplicate query opens its own reader.
                        reader.Close();
                        reader = null;
                    }
                    // Pairs with LogStartTime above and runs even when the reader was null or the
                    // scan was cancelled.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dminvcod,Summary,Invalid values");
                }

                // Check for primary key uniqueness
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
                {
                    // The duplicate timing entries are logged whenever the rule is enabled, even
                    // when the checks inside are skipped.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dminvcod,Summary,Duplicates");
                    // The duplicate check is skipped if the scan was cancelled, if this is a
                    // pre-migration check, or if the table has no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !this.IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each returned row is one id value that appears more than once, so the
                        // number of reports equals the number of distinct duplicated ids, not the
                        // number of extra rows.
                        OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM dminvcod GROUP BY id HAVING count(*) > 1", "dminvcod", "");
                        if (reader != null)
                        {
                            Int32 batchCounter = 0;
                            while (reader.Read())
                            {
                                // Reporting is passed true for the 1st duplicate and then for
                                // every 100000th after it. For example, the 1st and the 100001st
                                // groups are reported with true, and all others with false.
                                HealthCheckerFeedback.LogTableError("dminvcod", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", batchCounter == 0);
                                batchCounter++;
                                if (batchCounter == 100000)
                                    batchCounter = 0;
                            }

                            // This reader is closed in the same way as the scan reader above.
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dminvcod,Summary,Duplicates");
                }
            }

            // Closes the phase for every path, including a missing table or a cancelled run.
            HealthCheckerFeedback.LogPhaseEnd();
        }

    }
}
