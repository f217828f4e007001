/*
 * Scans the drhead table for unreadable values, very old dates, blank required fields,
 * unrecognised or out-of-range codes and amounts, and duplicate keys, and reports each finding
 * through HealthCheckerFeedback as an error or a warning. DoCheckRule and the columns the table
 * actually has decide which checks run, so a column that is absent drops its checks without any
 * message. Per-record checks come from one full-table read that visits each row once. Duplicate
 * checks come from separate grouped queries that run afterwards. The record loop and each
 * duplicate query test the cancellation flag before they go on.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;
    using System.Linq;
    using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
    using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
    using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
    using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
    
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker {
        
        /// <summary>
        /// Runs the whole drhead check as one logged phase. The column lists built first decide
        /// what the single read pass inspects, so a new per-record check needs an entry in the
        /// right list and, for blank or range checks, a case in the switch below.
        /// </summary>
        private void ValidateTable_drhead() {
            HealthCheckerFeedback.LogPhaseStart("Table drhead", "drhead", "Requisition Headers");
            // check table exists
            if (Database.DoesTableExist("drhead")) {
                // read table fields
                string[] tableFieldNames = Database.GetAllFieldNames("drhead", "");
                // these fields should have an index
                List<string> fieldsWithNoIndex = new List<string>();
                // A field goes into this list only when the missing-index rule is on and the
                // column exists. The list then drives the per-row read test below, where a value
                // the provider cannot convert is reported instead of stopping the scan.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForMissingIndexes) && tableFieldNames.Contains("id")) {
                    fieldsWithNoIndex.Add("id");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForMissingIndexes) && tableFieldNames.Contains("dh_onorder")) {
                    fieldsWithNoIndex.Add("dh_onorder");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForMissingIndexes) && tableFieldNames.Contains("dh_totval")) {
                    fieldsWithNoIndex.Add("dh_totval");
                }
                // these date fields are to be validated for range
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // Date fields are gathered only when the date rule is on, and only for columns
                // that exist. Four of them are checked for range but have no blank check.
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDates) && tableFieldNames.Contains("datecreated")) {
                    // The ordinal is the field-name index plus one because the scan query selects
                    // the computed recno column ahead of all table columns. For example, if
                    // datecreated is at index 3 of tableFieldNames, the reader reads it at ordinal
                    // 4. This holds only while GetAllFieldNames returns fields in the same order
                    // as SELECT *.
                    dateFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDates) && tableFieldNames.Contains("datemodified")) {
                    dateFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDates) && tableFieldNames.Contains("dh_autdate")) {
                    dateFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("dh_autdate") + 1, "dh_autdate"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDates) && tableFieldNames.Contains("dh_satdate")) {
                    dateFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("dh_satdate") + 1, "dh_satdate"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDates) && tableFieldNames.Contains("sq_crdate")) {
                    dateFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDates) && tableFieldNames.Contains("sq_amdate")) {
                    dateFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
                }
                // these field should have valid values
                // - for non-nullable field check if it is null or empty
                List<KeyValuePair<int, string>> fieldsForIsNullCheck = new List<KeyValuePair<int, string>>();
                // This list is built without any rule test. Each switch case below tests its own
                // rule, so a field can be carried through the scan and produce no check when its
                // rule is off.
                if (tableFieldNames.Contains("id")) fieldsForIsNullCheck.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("id") + 1, "id"));
                if (tableFieldNames.Contains("datecreated")) fieldsForIsNullCheck.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (tableFieldNames.Contains("datemodified")) fieldsForIsNullCheck.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (tableFieldNames.Contains("state")) fieldsForIsNullCheck.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("state") + 1, "state"));
                if (tableFieldNames.Contains("dh_onorder")) fieldsForIsNullCheck.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("dh_onorder") + 1, "dh_onorder"));
                if (tableFieldNames.Contains("dh_totval")) fieldsForIsNullCheck.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("dh_totval") + 1, "dh_totval"));
                // Because the blank-check list is filled without a rule test, the full scan runs
                // whenever the table has any of those six columns, even when no rule would act on
                // them.
                if ((fieldsWithNoIndex.Count > 0) || (dateFields.Count > 0) || (fieldsForIsNullCheck.Count > 0)) {
                    // validate all records in this table
                    //  - check for very old dates
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The timing key here must match the LogEndTime call after the scan, and that
                    // end call runs even when no reader is returned.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.drhead,Summary,Invalid values");
                    // The result is cast to an OleDb reader. A null result skips the record pass
                    // but still reaches the end-time call below.
                    OleDbDataReader dataReader = (OleDbDataReader)Database.GetDataReader("SELECT RecNo() as recno, * FROM drhead", "drhead", "");
                    if (dataReader != null) {
                        int recordCountBatch = 0;
                        // firstWrite stays true only until the first unreadable-value, blank or
                        // range message of this scan is logged. The date messages always pass true
                        // and never clear it.
                        Boolean firstWrite = true;
                        int batchNumber = 0;
                        String errorFieldValue = String.Empty;
                        // Cancellation is checked before each Read, so a cancel takes effect
                        // between rows and the reader is still closed after the loop.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read()) {
                            // validate non-indexable numeric fields
                            List<String> problemFields = new List<String>();
                            foreach (String fieldName in fieldsWithNoIndex) {
                                try {
                                    // The value is read by name and turned into text only to prove
                                    // it can be read, and the text is not used. A provider
                                    // conversion failure surfaces here as an exception.
                                    errorFieldValue = dataReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ioex) {
                                    // A match on this message gives a plain explanation about an
                                    // over-large value. The text of any other
                                    // InvalidOperationException is quoted as it stands.
                                    if (ioex.Message.StartsWith("The provider could not determine the Decimal value")) {
                                        HealthCheckerFeedback.LogTableError("drhead", dataReader, "Cannot read value from 'drhead." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "dh_ref", "Document Reference", firstWrite);
                                    } else {
                                        HealthCheckerFeedback.LogTableError("drhead", dataReader, "Cannot read value from 'drhead." + fieldName + "'. Reason: " + ioex.Message + ".", "dh_ref", "Document Reference", firstWrite);
                                    }
                                    // Recording the field here stops the blank and range checks
                                    // below from reading the same broken value again on this row.
                                    // The general catch that follows does not record the field, so
                                    // those checks still run for it.
                                    problemFields.Add(fieldName);
                                    firstWrite = false;
                                }
                                catch (Exception ex) {
                                    HealthCheckerFeedback.LogTableError("drhead", dataReader, "Cannot read value from 'drhead." + fieldName + "'. Reason: " + ex.Message + ".", "dh_ref", "Document Reference", firstWrite);
                                    firstWrite = false;
                                }
                                // The batch counter advances once per field read in this loop, not
                                // once per row. With three listed fields, a progress message
                                // appears about every 33,334 rows, and when the list is empty no
                                // batch message is written.
                                recordCountBatch++;
                                if (recordCountBatch == 100000) {
                                    batchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchNumber));
                                    recordCountBatch = 0;
                                }
                            }
                            // validate date fields
                            foreach (KeyValuePair<int, string> fieldInfo in dateFields) {
                                // NB. dataReader.IsDBNull(columnIndex) is used. It allows us to test BEFORE attempting to read the value
                                if (!dataReader.IsDBNull(fieldInfo.Key) &&
                                    (dataReader.GetDateTime(fieldInfo.Key).Year < 1899)) {
                                    // Each date is read only after the IsDBNull test, and the year
                                    // limits split old dates into two grades. Year 1700 is logged
                                    // as an error, year 1850 as a warning, and year 1899 or later
                                    // is not reported.
                                    DateTime dataValueAsDateTime = dataReader.GetDateTime(fieldInfo.Key);
                                    if (dataValueAsDateTime.Year < 1753) {
                                        HealthCheckerFeedback.LogTableError("drhead", dataReader, "Invalid date '" + dataValueAsDateTime.ToString("dd/MM/yyyy") + "' in field '" + fieldInfo.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else {
                                        HealthCheckerFeedback.LogTableWarning("drhead", dataReader, "Suspect date '" + dataValueAsDateTime.ToString("dd/MM/yyyy") + "' in field '" + fieldInfo.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }
                            // validate fields for blanks
                            // use this flag to only pass orders
                            Boolean isOrder = (tableFieldNames.Contains("state") && (dataReader["state"].ToString() == "2"));
                            // Every name added to fieldsForIsNullCheck needs a matching case here.
                            // A name with no case falls through the switch and gets no check.
                            foreach (KeyValuePair<int, string> fieldInfo in fieldsForIsNullCheck) {
                                // Skip columns already logged as errors above in problemFields
                                if (!problemFields.Contains(fieldInfo.Value)) {
                                    switch (fieldInfo.Value) {
                                        case "id":
                                            // A null id is always flagged, but a zero id is
                                            // flagged only outside a pre-migration check, so in
                                            // that mode a zero id passes. The message is a warning
                                            // when the row is an order and an error otherwise.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForBlanks) &&
                                                (dataReader.IsDBNull(fieldInfo.Key) ||
                                                ((dataReader.GetDecimalSafe(fieldInfo.Key) == 0) && !IsPreMigrationHealthCheck))) {
                                                if (isOrder)
                                                    HealthCheckerFeedback.LogTableWarning("drhead", dataReader, "Field 'drhead.id' value is empty but should have a value", "dh_ref", "Document Reference", firstWrite);
                                                else
                                                    HealthCheckerFeedback.LogTableError("drhead", dataReader, "Field 'drhead.id' value is empty but should have a value", "dh_ref", "Document Reference", firstWrite);
                                                firstWrite = false;
                                            }
                                            break;
                                        case "datecreated":
                                            // Blank for a date means null or equal to
                                            // VariantBlankDate, so both cases produce the same
                                            // message.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForBlanks) &&
                                                (dataReader.IsDBNull(fieldInfo.Key) ||
                                                (dataReader.GetDateTime(fieldInfo.Key) == VariantBlankDate))) {
                                                if (isOrder) {
                                                    HealthCheckerFeedback.LogTableWarning("drhead", dataReader, "Field 'drhead.datecreated' value is empty but should have a value", "dh_ref", "Document Reference", firstWrite);
                                                } else
                                                    HealthCheckerFeedback.LogTableError("drhead", dataReader, "Field 'drhead.datecreated' value is empty but should have a value", "dh_ref", "Document Reference", firstWrite);
                                                firstWrite = false;
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForBlanks) &&
                                                (dataReader.IsDBNull(fieldInfo.Key) ||
                                                (dataReader.GetDateTime(fieldInfo.Key) == VariantBlankDate))) {
                                                if (isOrder) {
                                                    HealthCheckerFeedback.LogTableWarning("drhead", dataReader, "Field 'drhead.datemodified' value is empty but should have a value", "dh_ref", "Document Reference", firstWrite);
                                                } else
                                                    HealthCheckerFeedback.LogTableError("drhead", dataReader, "Field 'drhead.datemodified' value is empty but should have a value", "dh_ref", "Document Reference", firstWrite);
                                                firstWrite = false;
                                            }
                                            break;
                                        case "state":
                                            // A state of zero counts as blank in the same way as
                                            // null.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForBlanks) &&
                                                (dataReader.IsDBNull(fieldInfo.Key) ||
                                                (dataReader.GetInt16Safe(fieldInfo.Key) == 0))) {
                                                if (isOrder) {
                                                    HealthCheckerFeedback.LogTableWarning("drhead", dataReader, "Field 'drhead.state' value is empty but should have a value", "dh_ref", "Document Reference", firstWrite);
                                                } else
                                                    HealthCheckerFeedback.LogTableError("drhead", dataReader, "Field 'drhead.state' value is empty but should have a value", "dh_ref", "Document Reference", firstWrite);
                                                firstWrite = false;
                                            }
                                            break;
                                        case "dh_onorder":
                                            // The three dh_onorder checks run independently, so
                                            // one value can produce several messages. For example,
                                            // 12 is reported as an unrecognised code and as above
                                            // the maximum of 9, while 5 is reported only as an
                                            // unrecognised code.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForOutOfKeyList)) {
                                                if (!dataReader.IsDBNull(fieldInfo.Key)) {
                                                    decimal arrayValue = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                    // Null is skipped, but zero is outside 1 to 4, so
                                                    // zero is reported as an unrecognised code.
                                                    if ((arrayValue != 1) && (arrayValue != 2) && (arrayValue != 3) && (arrayValue != 4)) {
                                                        HealthCheckerFeedback.LogTableWarning("drhead", dataReader, "Unrecognized code '" + arrayValue.ToKeyDisplayText() + "' in field 'drhead." + fieldInfo.Value + "'. Recognized codes are '1, 2, 3, 4'", "dh_ref", "Document Reference", firstWrite);
                                                        firstWrite = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForTooLowNegative)) {
                                                if (!dataReader.IsDBNull(fieldInfo.Key)) {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                    decimal minValue = 0;
                                                    // Zero skips the minimum test, which makes no
                                                    // difference against a minimum of 0. A value such as
                                                    // -1 is logged as an error here, on top of the
                                                    // unrecognised-code warning.
                                                    if (fieldValue != 0) {
                                                        if (dataReader.FieldValueIsLess<decimal>(fieldInfo.Key, minValue)) {
                                                            HealthCheckerFeedback.LogTableError("drhead", dataReader, String.Format("Field 'drhead.dh_onorder' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "dh_ref", "Document Reference", firstWrite);
                                                            firstWrite = false;
                                                        }
                                                    }
                                                }
                                            }
                                            // The maximum test also skips zero. Values from 5 to 9
                                            // get only the code warning, while values above 9 also
                                            // get this error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForTooHighPositive)) {
                                                if (!dataReader.IsDBNull(fieldInfo.Key)) {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                    decimal maxValue = 9;
                                                    if (fieldValue != 0) {
                                                        if (dataReader.FieldValueIsGreater<decimal>(fieldInfo.Key, maxValue)) {
                                                            HealthCheckerFeedback.LogTableError("drhead", dataReader, String.Format("Field 'drhead.dh_onorder' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "dh_ref", "Document Reference", firstWrite);
                                                            firstWrite = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        case "dh_totval":
                                            // The dh_totval limits produce only warnings, and zero
                                            // is never range-tested. For example, -1000000000 is
                                            // below -999999999 and 10000000000 is above
                                            // 9999999999, and each gives one warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForTooLowNegative)) {
                                                if (!dataReader.IsDBNull(fieldInfo.Key)) {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                    decimal minValue = -999999999;
                                                    if (fieldValue != 0) {
                                                        if (dataReader.FieldValueIsLess<decimal>(fieldInfo.Key, minValue)) {
                                                            HealthCheckerFeedback.LogTableWarning("drhead", dataReader, String.Format("Field 'drhead.dh_totval' value '{0}' is less than the expected minimum value '-999999999' for this field", fieldValue), "dh_ref", "Document Reference", firstWrite);
                                                            firstWrite = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForTooHighPositive)) {
                                                if (!dataReader.IsDBNull(fieldInfo.Key)) {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldInfo.Key);
                                                    decimal maxValue = 9999999999;
                                                    if (fieldValue != 0) {
                                                        if (dataReader.FieldValueIsGreater<decimal>(fieldInfo.Key, maxValue)) {
                                                            HealthCheckerFeedback.LogTableWarning("drhead", dataReader, String.Format("Field 'drhead.dh_totval' value '{0}' is greater than the expected maximum value '9999999999' for this field", fieldValue), "dh_ref", "Document Reference", firstWrite);
                                                            firstWrite = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed as soon as the pass ends, before either duplicate
                        // query opens another reader on the same table.
                        dataReader.Close();
                        dataReader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.drhead,Summary,Invalid values");
                }
                // Both duplicate checks are grouped queries that return only values that occur
                // more than once. Each duplicated value therefore gives one message, however many
                // rows share it.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates)) {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.drhead,Summary,Duplicates");
                    // check for duplicates in this table
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFieldNames.Contains("dh_ref")) {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        OleDbDataReader dataReader = (OleDbDataReader)Database.GetDataReader("SELECT dh_ref, count(*) FROM drhead GROUP BY dh_ref HAVING count(*) > 1", "drhead", "");
                        if (dataReader != null) {
                            int recordCountBatch = 0;
                            while (dataReader.Read()) {
                                // The last argument is true for the first row and again every
                                // 100000 rows, because the counter wraps to zero. Rows 1, 100001
                                // and 200001 pass true, and every other row passes false.
                                HealthCheckerFeedback.LogTableError("drhead", dataReader, "Duplicate values '" + dataReader.GetExpression("dh_ref") + "' found in 'dh_ref'. This should be unique.", "dh_ref", "Document Reference", recordCountBatch == 0);
                                recordCountBatch++;
                                if (recordCountBatch == 100000) recordCountBatch = 0;
                            }
                            dataReader.Close();
                            dataReader = null;
                        }
                    }
                    // The id duplicate query is skipped in a pre-migration check, in line with the
                    // blank check above that lets zero ids pass in that mode.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && tableFieldNames.Contains("id")) {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        OleDbDataReader dataReader = (OleDbDataReader)Database.GetDataReader("SELECT id, count(*) FROM drhead GROUP BY id HAVING count(*) > 1", "drhead", "");
                        if (dataReader != null) {
                            int recordCountBatch = 0;
                            while (dataReader.Read()) {
                                HealthCheckerFeedback.LogTableError("drhead", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", recordCountBatch == 0);
                                recordCountBatch++;
                                if (recordCountBatch == 100000) recordCountBatch = 0;
                            }
                            dataReader.Close();
                            dataReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.drhead,Summary,Duplicates");
                }
            }
            // This line is reached on every path, including when the table does not exist, so the
            // phase opened at the start is always closed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
