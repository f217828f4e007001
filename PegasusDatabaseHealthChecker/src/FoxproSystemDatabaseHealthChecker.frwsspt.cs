/*
 * Checks the frwsspt table of a FoxPro system database and reports each problem through
 * HealthCheckerFeedback as an error or a warning. The method first builds three lists from the
 * columns the table actually has and the rule types that are switched on. It then streams every
 * record through one OleDb reader and reports values the provider cannot convert, very old dates,
 * empty required values and out-of-range numbers. A second grouped query reports repeated id
 * values. Cancellation stops the record loop and stops the duplicate pass from starting, and the
 * phase end is logged whether or not the table exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using System.Data;
using System.Data.OleDb;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the whole frwsspt check in a fixed order: phase start, the record pass, the
        /// duplicate pass, then phase end.
        /// </summary>
        private void ValidateTable_frwsspt()
        {
            // Opens the feedback phase for this table and gives its table code and a description;
            // LogPhaseEnd at the bottom closes it.
            HealthCheckerFeedback.LogPhaseStart("Table frwsspt", "frwsspt", "SSP rates and bands");

            // When the table is missing, every check is skipped and only the phase start and end
            // are logged.
            if (Database.DoesTableExist("frwsspt"))
            { 
                // Every later check is gated on this list, so a column missing from this copy of
                // the table is never read by name or ordinal.
                string[] ar_AllFieldNames = Database.GetAllFieldNames("frwsspt", "");

                // These fields are read as text in the record loop only to find values the
                // provider cannot convert. Despite the list name, nulls are not tested in that
                // loop.
                List<string> lstPossibleNullFieldNames = new List<string>();

                if (DoCheckRule(HealthCheckerRuleTypes.NotNullField)
                    && ar_AllFieldNames.Contains("id")) lstPossibleNullFieldNames.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNullField)
                    && ar_AllFieldNames.Contains("ws_number")) lstPossibleNullFieldNames.Add("ws_number");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNullField)
                    && ar_AllFieldNames.Contains("ws_ssprt")) lstPossibleNullFieldNames.Add("ws_ssprt");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNullField)
                    && ar_AllFieldNames.Contains("ws_ssprg")) lstPossibleNullFieldNames.Add("ws_ssprg");

                // Each Key is a reader ordinal, worked out as the field's index in
                // ar_AllFieldNames plus one, because the record query puts the RecNo() column
                // first. For example, datecreated at index 2 is read at ordinal 3.
                List<KeyValuePair<int, string>> lstDateTimeFields = new List<KeyValuePair<int, string>>();

                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeField)
                    && ar_AllFieldNames.Contains("datecreated")) lstDateTimeFields.Add(new KeyValuePair<int, string>(ar_AllFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeField)
                    && ar_AllFieldNames.Contains("datemodified")) lstDateTimeFields.Add(new KeyValuePair<int, string>(ar_AllFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                // Columns listed here are added whatever rules are on; each case in the switch
                // below checks its own rule before it reads anything.
                List<KeyValuePair<int, string>> lstAllFieldsToCheck = new List<KeyValuePair<int, string>>();

                if (ar_AllFieldNames.Contains("id")) lstAllFieldsToCheck.Add(new KeyValuePair<int, string>(ar_AllFieldNames.GetArrayIndex("id") + 1, "id"));
                if (ar_AllFieldNames.Contains("datecreated")) lstAllFieldsToCheck.Add(new KeyValuePair<int, string>(ar_AllFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (ar_AllFieldNames.Contains("datemodified")) lstAllFieldsToCheck.Add(new KeyValuePair<int, string>(ar_AllFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (ar_AllFieldNames.Contains("state")) lstAllFieldsToCheck.Add(new KeyValuePair<int, string>(ar_AllFieldNames.GetArrayIndex("state") + 1, "state"));
                if (ar_AllFieldNames.Contains("ws_number")) lstAllFieldsToCheck.Add(new KeyValuePair<int, string>(ar_AllFieldNames.GetArrayIndex("ws_number") + 1, "ws_number"));
                if (ar_AllFieldNames.Contains("ws_ssprt")) lstAllFieldsToCheck.Add(new KeyValuePair<int, string>(ar_AllFieldNames.GetArrayIndex("ws_ssprt") + 1, "ws_ssprt"));
                if (ar_AllFieldNames.Contains("ws_ssprg")) lstAllFieldsToCheck.Add(new KeyValuePair<int, string>(ar_AllFieldNames.GetArrayIndex("ws_ssprg") + 1, "ws_ssprg"));

                // The record pass runs only if at least one list has an entry; the duplicate pass
                // below is decided separately.
                if (lstPossibleNullFieldNames.Count > 0 || lstDateTimeFields.Count > 0 || lstAllFieldsToCheck.Count > 0)
                {
                    // First check for any invalid data format
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The key passed here must match the one given to LogEndTime after the pass so
                    // that the timing pairs up.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwsspt,Summary,Invalid values");

                    // RecNo() adds the FoxPro record number as column 0 ahead of all table
                    // columns, which is where the +1 ordinal offsets come from.
                    OleDbDataReader syscontReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM frwsspt", "frwsspt", "");
                    // If no reader comes back, the record pass is skipped but its end time is
                    // still logged.
                    if (syscontReader != null)
                    {
                        // Counts field reads in the conversion loop rather than records, so a
                        // batch message is written after every 100000 reads and the count then
                        // goes back to zero.
                        int intReocrdCount = 0;
                        // Passed to every record-pass log call. It starts true and is set to false
                        // after the first issue is reported, and it stays false for the rest of
                        // the pass.
                        bool bIndexKey = true;
                        int nBatchCount = 0; 
                        String strFieldValue = String.Empty;
                        // Cancellation is checked before each read, so the loop stops between
                        // records rather than partway through one.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && syscontReader.Read())
                        {
                            // Reset for each record. It holds the fields whose read threw
                            // InvalidOperationException, so the value checks below skip them
                            // instead of throwing again.
                            List<string> lstDataConversionFieldIssues = new List<string>();

                            foreach (string strPossibleNullFieldName in lstPossibleNullFieldNames)
                            {
                                try
                                {
                                    // Reading the column by name makes the provider convert it,
                                    // which is what can fail. The text itself is not used
                                    // afterwards.
                                    strFieldValue = syscontReader[strPossibleNullFieldName].ToString();
                                }
                                catch (InvalidOperationException dcFail)
                                {
                                    // The decimal-overflow case is told apart only by the
                                    // exception message prefix, so it depends on the provider's
                                    // exact wording.
                                    if (dcFail.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("frwsspt", syscontReader, "Cannot read value from 'frwsspt." + strPossibleNullFieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", bIndexKey);
                                    else
                                        HealthCheckerFeedback.LogTableError("frwsspt", syscontReader, "Cannot read value from 'frwsspt." + strPossibleNullFieldName + "'. Reason: " + dcFail.Message + ".", "id", "Id", bIndexKey);
                                    // Only this kind of failure excludes the field from the value
                                    // checks. A failure caught by the general handler below is
                                    // logged, but the field is still checked later.
                                    lstDataConversionFieldIssues.Add(strPossibleNullFieldName);
                                    bIndexKey = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other read failure is logged with the exception's own
                                    // message.
                                    HealthCheckerFeedback.LogTableError("frwsspt", syscontReader, "Cannot read value from 'frwsspt." + strPossibleNullFieldName + "'. Reason: " + ex.Message + ".", "id", "Id", bIndexKey);
                                    bIndexKey = false;
                                }

                                // Runs once per field in lstPossibleNullFieldNames, not once per
                                // record.
                                intReocrdCount++;
                                if (intReocrdCount == 100000)
                                {
                                    nBatchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", nBatchCount));
                                    intReocrdCount = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> odbcFieldDetail in lstDateTimeFields)
                            {
                                // GetDateTime is called only on non-null values. Years before 1899
                                // go on to the split below, and later dates produce no message.
                                if (syscontReader.IsDBNull(odbcFieldDetail.Key) == false && (syscontReader.GetDateTime(odbcFieldDetail.Key).Year < 1899))
                                {
                                    DateTime odbcFieldValue = syscontReader.GetDateTime(odbcFieldDetail.Key);
                                    // Worked cases: year 1700 is logged as an error, year 1850 as
                                    // a warning, and year 1899 is not logged at all.
                                    if (odbcFieldValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("frwsspt", syscontReader, "Invalid date '" + odbcFieldValue.ToString("dd/MM/yyyy") + "' in field '" + odbcFieldDetail.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else 
                                        HealthCheckerFeedback.LogTableWarning("frwsspt", syscontReader, "Suspect date '" + odbcFieldValue.ToString("dd/MM/yyyy") + "' in field '" + odbcFieldDetail.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A record whose state reads as "2" has its empty-value findings
                            // logged as warnings instead of errors. If the table has no state
                            // column, the flag is false and errors are used.
                            bool bIsWorkingOrDeletedRecord = ar_AllFieldNames.Contains("state")
                                && syscontReader["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> odbcFieldDetail in lstAllFieldsToCheck)
                            {
                                if (!lstDataConversionFieldIssues.Contains(odbcFieldDetail.Value)) // Only check the field values if the reader completed the field conversion as expected, otherwise the syscontReader[odbcFieldDetail.Value] will throw a conversion exception
                                {
                                    switch (odbcFieldDetail.Value)
                                    {
                                        // Each case below reads its column by ordinal and, for its
                                        // size checks, reports only when the matching rule type is
                                        // enabled.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotNullValue))
                                            {
                                                // && binds tighter than ||, so a null id is always
                                                // reported, while an id of zero is reported only
                                                // outside a pre-migration check. For example, in a
                                                // pre-migration run a zero id is not reported but a
                                                // null id is.
                                                if (syscontReader.IsDBNull(odbcFieldDetail.Key) || syscontReader.GetDecimalSafe(odbcFieldDetail.Key) == 0.0M && !IsPreMigrationHealthCheck)
                                                {
                                                    if (bIsWorkingOrDeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("frwsspt", syscontReader, "Field 'frwsspt.id' value is empty but should have a value", "id", "Id", bIndexKey);
                                                    else 
                                                        HealthCheckerFeedback.LogTableError("frwsspt", syscontReader, "Field 'frwsspt.id' value is empty but should have a value", "id", "Id", bIndexKey);

                                                    bIndexKey = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotNullValue))
                                            {
                                                // A date counts as empty when it is null or equal to
                                                // VariantBlankDate.
                                                if ((syscontReader.IsDBNull(odbcFieldDetail.Key) || syscontReader.GetDateTime(odbcFieldDetail.Key) == VariantBlankDate))
                                                {
                                                    if (bIsWorkingOrDeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("frwsspt", syscontReader, "Field 'frwsspt.datecreated' value is empty but should have a value", "id", "Id", bIndexKey);
                                                    else 
                                                        HealthCheckerFeedback.LogTableError("frwsspt", syscontReader, "Field 'frwsspt.datecreated' value is empty but should have a value", "id", "Id", bIndexKey);

                                                    bIndexKey = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotNullValue))
                                            {
                                                if ((syscontReader.IsDBNull(odbcFieldDetail.Key) || syscontReader.GetDateTime(odbcFieldDetail.Key) == VariantBlankDate))
                                                {
                                                    if (bIsWorkingOrDeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("frwsspt", syscontReader, "Field 'frwsspt.datemodified' value is empty but should have a value", "id", "Id", bIndexKey);
                                                    else 
                                                        HealthCheckerFeedback.LogTableError("frwsspt", syscontReader, "Field 'frwsspt.datemodified' value is empty but should have a value", "id", "Id", bIndexKey);

                                                    bIndexKey = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotNullValue))
                                            {
                                                // A state of zero is treated as empty, the same as a
                                                // null state.
                                                if ((syscontReader.IsDBNull(odbcFieldDetail.Key) || syscontReader.GetInt16Safe(odbcFieldDetail.Key) == 0))
                                                {
                                                    if (bIsWorkingOrDeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("frwsspt", syscontReader, "Field 'frwsspt.state' value is empty but should have a value", "id", "Id", bIndexKey);
                                                    else 
                                                        HealthCheckerFeedback.LogTableError("frwsspt", syscontReader, "Field 'frwsspt.state' value is empty but should have a value", "id", "Id", bIndexKey);
                                                    bIndexKey = false;
                                                }
                                            }
                                            break;
                                        // Both size checks can run on the same value; each one
                                        // reads the decimal again and needs its own rule type to
                                        // be enabled.
                                        case "ws_number":
                                            // -9 is the minimum allowed value for this field in Opera 
                                            if (DoCheckRule(HealthCheckerRuleTypes.TooSmallNumber))
                                            {
                                                if (syscontReader.IsDBNull(odbcFieldDetail.Key) == false)
                                                {
                                                    // The exact comparison is done by FieldValueIsLess
                                                    // on the reader. Zero is excluded before that
                                                    // comparison, so it is never reported as out of
                                                    // range.
                                                    decimal syscontfieldvalue = syscontReader.GetDecimalSafe(odbcFieldDetail.Key);
                                                    decimal allowedminValue = -9;
                                                    // Worked cases: -12 is reported, while -9 and 0 are
                                                    // not.
                                                    if (syscontfieldvalue != 0.0M && syscontReader.FieldValueIsLess(odbcFieldDetail.Key, allowedminValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwsspt", syscontReader, string.Format("Field 'frwsspt.ws_number' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", syscontfieldvalue), "id", "Id", bIndexKey);
                                                        bIndexKey = false;
                                                    }
                                                }
                                            }
                                            // 99 is the maximum allowed value for this field in Opera 
                                            if (DoCheckRule(HealthCheckerRuleTypes.TooLargeNumber))
                                            {
                                                if (syscontReader.IsDBNull(odbcFieldDetail.Key) == false)
                                                {
                                                    decimal syscontfieldvalue = syscontReader.GetDecimalSafe(odbcFieldDetail.Key);
                                                    decimal allowedmaxValue = 99;
                                                    // Worked cases: 100 is reported, while 99 and 0 are
                                                    // not.
                                                    if (syscontfieldvalue != 0.0M && syscontReader.FieldValueIsGreater(odbcFieldDetail.Key, allowedmaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwsspt", syscontReader, string.Format("Field 'frwsspt.ws_number' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", syscontfieldvalue), "id", "Id", bIndexKey);
                                                        bIndexKey = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Values of ws_ssprt outside the expected range are logged
                                        // as warnings, not errors. The minimum has nine digits and
                                        // the maximum has ten.
                                        case "ws_ssprt":
                                            if (DoCheckRule(HealthCheckerRuleTypes.TooSmallNumber))
                                            {
                                                if (syscontReader.IsDBNull(odbcFieldDetail.Key) == false)
                                                {
                                                    decimal syscontfieldvalue = syscontReader.GetDecimalSafe(odbcFieldDetail.Key);
                                                    decimal allowedminValue = -999999999;
                                                    if (syscontfieldvalue != 0.0M && syscontReader.FieldValueIsLess(odbcFieldDetail.Key, allowedminValue))
                                                    {
                                                        // Reports the value read through GetDecimalSafe in
                                                        // the message, along with the record's id.
                                                        HealthCheckerFeedback.LogTableWarning("frwsspt", syscontReader, string.Format("Field 'frwsspt.ws_ssprt' value '{0}' is less than the expected minimum value '-999999999' for this field", syscontfieldvalue), "id", "Id", bIndexKey);
                                                        bIndexKey = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.TooLargeNumber))
                                            {
                                                if (syscontReader.IsDBNull(odbcFieldDetail.Key) == false)
                                                {
                                                    decimal syscontfieldvalue = syscontReader.GetDecimalSafe(odbcFieldDetail.Key);
                                                    decimal allowedmaxValue = 9999999999;
                                                    // As with the minimum, zero is excluded before
                                                    // FieldValueIsGreater is asked, so a zero value
                                                    // never reaches the bound test.
                                                    if (syscontfieldvalue != 0.0M && syscontReader.FieldValueIsGreater(odbcFieldDetail.Key, allowedmaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwsspt", syscontReader, string.Format("Field 'frwsspt.ws_ssprt' value '{0}' is greater than the expected maximum value '9999999999' for this field", syscontfieldvalue), "id", "Id", bIndexKey);
                                                        bIndexKey = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Uses the same bounds and warning level as ws_ssprt.
                                        case "ws_ssprg":
                                            if (DoCheckRule(HealthCheckerRuleTypes.TooSmallNumber))
                                            {
                                                if (syscontReader.IsDBNull(odbcFieldDetail.Key) == false)
                                                {
                                                    decimal syscontfieldvalue = syscontReader.GetDecimalSafe(odbcFieldDetail.Key);
                                                    decimal allowedminValue = -999999999;
                                                    if (syscontfieldvalue != 0.0M && syscontReader.FieldValueIsLess(odbcFieldDetail.Key, allowedminValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwsspt", syscontReader, string.Format("Field 'frwsspt.ws_ssprg' value '{0}' is less than the expected minimum value '-999999999' for this field", syscontfieldvalue), "id", "Id", bIndexKey);
                                                        bIndexKey = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.TooLargeNumber))
                                            {
                                                if (syscontReader.IsDBNull(odbcFieldDetail.Key) == false)
                                                {
                                                    decimal syscontfieldvalue = syscontReader.GetDecimalSafe(odbcFieldDetail.Key);
                                                    // Worked case: 10000000000 is reported as a warning,
                                                    // while 9999999999 is not.
                                                    decimal allowedmaxValue = 9999999999;
                                                    if (syscontfieldvalue != 0.0M && syscontReader.FieldValueIsGreater(odbcFieldDetail.Key, allowedmaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwsspt", syscontReader, string.Format("Field 'frwsspt.ws_ssprg' value '{0}' is greater than the expected maximum value '9999999999' for this field", syscontfieldvalue), "id", "Id", bIndexKey);
                                                        bIndexKey = false;
                                                    }
                                                }
                                            }
                                            break;

                                    }

                                }
                            }
                        }
                        // The record reader is closed before the duplicate query opens a reader of
                        // its own on the same table.
                        syscontReader.Close();
                        syscontReader = null;
                    }
                    // Logged even when the reader was null or the loop stopped on cancellation.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwsspt,Summary,Invalid values");
                }

                // Now check for duplicate codes
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValue))
                {
                    // The duplicate timing is logged whenever the rule is enabled, even if the
                    // conditions below skip the query.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwsspt,Summary,Duplicates");
                    // The query is skipped when the run is cancelled, when this is a pre-migration
                    // check, or when there is no id column.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false
                        && IsPreMigrationHealthCheck == false
                        && ar_AllFieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row for each id value that occurs more than once. For
                        // example, two records with id 5 and three with id 7 give two rows.
                        OleDbDataReader syscontReader = Database.GetDataReader("SELECT id, count(*) FROM frwsspt GROUP BY id HAVING count(*) > 1", "frwsspt", "");
                        if (syscontReader != null)
                        {
                            int iRecordCount = 0;
                            // Cancellation is not checked inside this loop, so once the query has
                            // started, every returned row is reported.
                            while (syscontReader.Read())
                            {
                                // The flag is true for the first row. The counter goes back to
                                // zero after 100000 rows, so the flag is true again on row 100001.
                                HealthCheckerFeedback.LogTableError("frwsspt", syscontReader,
                                   "Duplicate values '" + syscontReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (iRecordCount == 0));
                                iRecordCount++;
                                if (iRecordCount == 100000) iRecordCount = 0;
                            }
                            // Closed once every duplicate row has been logged.
                            syscontReader.Close();
                            syscontReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwsspt,Summary,Duplicates");
                }

            }
            // Closes the phase opened at the top of the method, whether or not any checks ran.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
