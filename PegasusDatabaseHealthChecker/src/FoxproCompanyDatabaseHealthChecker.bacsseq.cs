/*
 * Validates the bacsseq table of a FoxPro company database, one table-check method of a larger
 * partial health-checker class. It first works out which known columns exist, then makes one
 * forward pass over every record to check decimal readability, very old dates, blank required
 * values and the bcs_seqno range. A second query then looks for repeated id values. Each check is
 * gated by the rule switches returned from DoCheckRule and by IsPreMigrationHealthCheck. Findings,
 * phase messages and timings all go to HealthCheckerFeedback, whose phase is opened at the start
 * and closed at the end whether or not the table exists.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Private Methods
        #region Tables

        private void ValidateTable_bacsseq()
        {
            // The phase is opened before the existence test, and LogPhaseEnd at the bottom runs on
            // every path, so a missing table still produces a matched start and end.
            HealthCheckerFeedback.LogPhaseStart("Table bacsseq", "bacsseq", "Bacs Sequence");

            if (Database.DoesTableExist("bacsseq"))
            {
                // Column lists are built from the table's actual field names, so any column the
                // table lacks is left out of every check instead of making the reader throw later.
                string[] allFieldNames = Database.GetAllFieldNames("bacsseq", "");
                List<String> decimalFieldNames = new List<String>();
                // Decimal columns are only listed by name here; they are read by name in the
                // record loop to find values the provider cannot convert.
                if (DoCheckRule(HealthCheckerRuleTypes.ChecksForInvalidOrBlank_DecimalFields)) if (allFieldNames.Contains("id")) decimalFieldNames.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.ChecksForInvalidOrBlank_DecimalFields)) if (allFieldNames.Contains("bcs_seqno")) decimalFieldNames.Add("bcs_seqno");

                List<KeyValuePair<int, String>> dateFieldNames = new List<KeyValuePair<int, String>>();
                // The reader's ordinal is the field's array position plus one because the query
                // below puts RecNo() as recno in column 0 ahead of the * columns. For example, if
                // datecreated is at index 1 in the field names, the reader reads it at ordinal 2.
                if (DoCheckRule(HealthCheckerRuleTypes.ChecksForInvalidOrBlank_DateFields)) if (allFieldNames.Contains("datecreated")) dateFieldNames.Add(new KeyValuePair<int, String>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.ChecksForInvalidOrBlank_DateFields)) if (allFieldNames.Contains("datemodified")) dateFieldNames.Add(new KeyValuePair<int, String>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                // Unlike the two lists above, this list is not gated by any rule; the switch below
                // tests each rule per column, so a column can sit here and still not be checked.
                List<KeyValuePair<int, String>> allFields = new List<KeyValuePair<int, String>>();
                if (allFieldNames.Contains("id")) allFields.Add(new KeyValuePair<int, String>(allFieldNames.GetArrayIndex("id") + 1, "id"));
                if (allFieldNames.Contains("datecreated")) allFields.Add(new KeyValuePair<int, String>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (allFieldNames.Contains("datemodified")) allFields.Add(new KeyValuePair<int, String>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (allFieldNames.Contains("state")) allFields.Add(new KeyValuePair<int, String>(allFieldNames.GetArrayIndex("state") + 1, "state"));
                if (allFieldNames.Contains("bcs_seqno")) allFields.Add(new KeyValuePair<int, String>(allFieldNames.GetArrayIndex("bcs_seqno") + 1, "bcs_seqno"));

                // Because allFields takes any of the five known columns that exist, this block
                // runs whenever the table has at least one of them, even if every rule is switched
                // off.
                if (decimalFieldNames.Count > 0 || dateFieldNames.Count > 0 || allFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.bacsseq,Summary,Invalid values");
                    // The whole table is read in a single forward pass; RecNo() supplies a
                    // physical record number alongside the columns.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM bacsseq", "bacsseq", "");
                    // If no reader comes back, the record checks are skipped, but the end time is
                    // still logged below so the timing entry stays paired.
                    if (reader != null)
                    {
                        int recCount = 0;
                        // This flag is passed to the table-log calls and is set false after any of
                        // them logs a finding. It is declared outside the read loop, so its value
                        // carries from one record into the next.
                        bool isFirstErrorForRecord = true;
                        int batchCount = 0;
                        String rawValue = String.Empty;

                        // Cancellation is tested before each Read, so a cancel request stops the
                        // scan at the next record boundary and the reader is still closed below.
                        while ((HealthCheckerFeedback.Result.ProcessCancelled == false) && reader.Read())
                        {
                            // Fresh for each record; it holds the decimal columns whose values
                            // could not be read, so the blank and range checks below skip them for
                            // this record.
                            List<String> invalidDecimalFields = new List<String>();

                            foreach (String fieldName in decimalFieldNames)
                            {
                                try
                                {
                                    // The value is only converted to text to see whether the
                                    // provider can read it; the text itself is not checked
                                    // further.
                                    rawValue = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // A value too large for its column makes the provider raise an
                                    // InvalidOperationException with this message, and the log
                                    // entry explains that cause in plain terms; other
                                    // InvalidOperationExceptions report the raw message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("bacsseq", reader, "Cannot read value from 'bacsseq." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", isFirstErrorForRecord);
                                    else
                                        HealthCheckerFeedback.LogTableError("bacsseq", reader, "Cannot read value from 'bacsseq." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", isFirstErrorForRecord);
                                    // Only InvalidOperationException failures are recorded here;
                                    // failures caught by the general handler below are logged but
                                    // the column is not excluded from the later checks.
                                    invalidDecimalFields.Add(fieldName);
                                    isFirstErrorForRecord = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("bacsseq", reader, "Cannot read value from 'bacsseq." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", isFirstErrorForRecord);
                                    isFirstErrorForRecord = false;
                                }

                                // This counter advances once per decimal column read, not once per
                                // record. With both id and bcs_seqno present it reaches 100,000
                                // after 50,000 records, logs batch 1, and starts again from zero.
                                recCount++;
                                if (recCount == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchCount));
                                    recCount = 0;
                                }
                            }

                            foreach (KeyValuePair<int, String> field in dateFieldNames)
                            {
                                // Null dates are left to the blank check in the switch below.
                                if (reader.IsDBNull(field.Key) == false)
                                {
                                    // A year of 1899 or later passes. Earlier dates are split by
                                    // the second test: 1700 is an error because it is before 1753,
                                    // while 1820 is only a warning.
                                    if (reader.GetDateTime(field.Key).Year < 1899)
                                    {
                                        DateTime date = reader.GetDateTime(field.Key);
                                        if (date.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("bacsseq", reader, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("bacsseq", reader, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // A state of 2 marks the record as deleted; the blank-value findings
                            // below are then logged as warnings instead of errors. A table without
                            // a state column never treats a record as deleted.
                            bool recordIsDeleted = ((allFieldNames.Contains("state") == true) && (reader["state"].ToString() == "2"));
                            foreach (KeyValuePair<int, String> field in allFields)
                            {
                                // Only id and bcs_seqno can appear in invalidDecimalFields, so the
                                // other three columns are always checked here.
                                if (invalidDecimalFields.Contains(field.Value) == false)
                                {
                                    // Check for blank field values and out of range values
                                    switch (field.Value)
                                    {
                                        #region id
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ChecksForInvalidOrBlank_Blanks))
                                            {
                                                // A zero id counts as blank only when this is not a
                                                // pre-migration check; a null id is flagged in both
                                                // modes.
                                                if ((reader.IsDBNull(field.Key)) || (reader.GetDecimalSafe(field.Key) == 0m && !IsPreMigrationHealthCheck))
                                                {
                                                    if (recordIsDeleted == true)
                                                        HealthCheckerFeedback.LogTableWarning("bacsseq", reader, "Field 'bacsseq.id' value is empty but should have a value", "id", "Unique ID", isFirstErrorForRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("bacsseq", reader, "Field 'bacsseq.id' value is empty but should have a value", "id", "Unique ID", isFirstErrorForRecord);
                                                    isFirstErrorForRecord = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region datecreated
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ChecksForInvalidOrBlank_Blanks))
                                            {
                                                // A date equal to VariantBlankDate counts as empty,
                                                // like a null.
                                                if ((reader.IsDBNull(field.Key)) || (reader.GetDateTime(field.Key) == this.VariantBlankDate))
                                                {
                                                    if (recordIsDeleted == true)
                                                        HealthCheckerFeedback.LogTableWarning("bacsseq", reader, "Field 'bacsseq.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstErrorForRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("bacsseq", reader, "Field 'bacsseq.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstErrorForRecord);
                                                    isFirstErrorForRecord = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region datemodified
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ChecksForInvalidOrBlank_Blanks))
                                            {
                                                if ((reader.IsDBNull(field.Key)) || (reader.GetDateTime(field.Key) == this.VariantBlankDate))
                                                {
                                                    if (recordIsDeleted == true)
                                                        HealthCheckerFeedback.LogTableWarning("bacsseq", reader, "Field 'bacsseq.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstErrorForRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("bacsseq", reader, "Field 'bacsseq.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstErrorForRecord);
                                                    isFirstErrorForRecord = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region state
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ChecksForInvalidOrBlank_Blanks))
                                            {
                                                // A null or zero state counts as empty. Zero is not
                                                // 2, so such a record is not treated as deleted and
                                                // the finding is an error.
                                                if ((reader.IsDBNull(field.Key)) || (reader.GetInt16Safe(field.Key) == 0))
                                                {
                                                    if (recordIsDeleted == true)
                                                        HealthCheckerFeedback.LogTableWarning("bacsseq", reader, "Field 'bacsseq.state' value is empty but should have a value", "id", "Unique ID", isFirstErrorForRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("bacsseq", reader, "Field 'bacsseq.state' value is empty but should have a value", "id", "Unique ID", isFirstErrorForRecord);
                                                    isFirstErrorForRecord = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region bcs_seqno
                                        case "bcs_seqno":
                                            // The minimum and maximum tests are gated separately,
                                            // so either one can run without the other. Nulls are
                                            // skipped in both.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ChecksForNumericFieldsBelowMinimumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal decimalValue = reader.GetDecimalSafe(field.Key);
                                                    decimal minValue = -999999999m; // Minimum value allowed by the database field
                                                    // A zero value is never range-checked: it cannot
                                                    // fall below the minimum or go above the maximum
                                                    // anyway.
                                                    if (decimalValue != 0m) // Ignore zero values
                                                    {
                                                        // The comparison is made through the reader on the
                                                        // field's ordinal against minValue, not against the
                                                        // decimalValue read above, which is used only in the
                                                        // message.
                                                        bool valueIsLessThanMinValue = reader.FieldValueIsLess(field.Key, minValue);
                                                        if (valueIsLessThanMinValue)
                                                        {
                                                            HealthCheckerFeedback.LogTableError("bacsseq", reader, String.Format("Field 'bacsseq.bcs_seqno' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", decimalValue), "id", "Unique ID", isFirstErrorForRecord);
                                                            isFirstErrorForRecord = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ChecksForNumericFieldsAboveMaximumValue))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal decimalValue = reader.GetDecimalSafe(field.Key);
                                                    // The limits are not symmetric: the maximum allows
                                                    // ten nines (9999999999) while the minimum allows
                                                    // only nine (-999999999).
                                                    decimal maxValue = 9999999999m; // Maximum value allowed by the database field
                                                    if (decimalValue != 0m) // Ignore zero values
                                                    {
                                                        bool valueIsGreaterThanMaxValue = reader.FieldValueIsGreater(field.Key, maxValue);
                                                        if (valueIsGreaterThanMaxValue)
                                                        {
                                                            HealthCheckerFeedback.LogTableError("bacsseq", reader, String.Format("Field 'bacsseq.bcs_seqno' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", decimalValue), "id", "Unique ID", isFirstErrorForRecord);
                                                            isFirstErrorForRecord = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                    }
                                }
                            }
                        }

                        // The reader is closed whether the loop ended at the last record or on
                        // cancellation.
                        reader.Close();
                        reader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.bacsseq,Summary,Invalid values");
                }

                // The duplicate search is a separate aggregate query and does not depend on
                // whether the record scan ran.
                if (DoCheckRule(HealthCheckerRuleTypes.ChecksForVariousDuplicatedRecords))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.bacsseq,Summary,Duplicates");
                    {
                        // Counts duplicate groups reported so far; a value of 0 gives true as the
                        // first-error flag on the next log call.
                        int recCount = 0;

                        // The duplicate search is skipped after a cancellation, in a pre-migration
                        // check, or when the table has no id column. In each of these cases the
                        // start and end timings are still logged.
                        if (HealthCheckerFeedback.Result.ProcessCancelled == false)
                            if (!IsPreMigrationHealthCheck)
                                if (allFieldNames.Contains("id"))
                                {
                                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                                    // Each row returned is one id value that occurs more than
                                    // once, so a value that appears three times is reported once.
                                    OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM bacsseq GROUP BY id HAVING count(*) > 1", "bacsseq", "");
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            HealthCheckerFeedback.LogTableError("bacsseq", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (recCount == 0));
                                            recCount++;
                                            // Resetting at 100,000 makes the first-error flag true
                                            // again on the next row. For example, the 1st row and
                                            // the 100,001st row are both logged with true.
                                            if (recCount == 100000)
                                                recCount = 0;
                                        }
                                        reader.Close();
                                        reader = null;
                                    }
                                }
                        // Logged whether or not the query ran, matching the start time logged
                        // above.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.bacsseq,Summary,Duplicates");
                    }
                }
            }

            // Closes the phase opened at the top, including when the bacsseq table does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
        #endregion
    }
}
