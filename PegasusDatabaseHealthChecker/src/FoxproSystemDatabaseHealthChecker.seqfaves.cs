/*
 * Checks the seqfaves table when it exists, using only the columns it actually has. First it
 * builds three lists from the real column names, filtered by the active rule types: required
 * fields, date fields and fields for per-field checks. One reader pass over every record then logs
 * errors or warnings for unreadable values, very old dates, empty values and numbers outside -99
 * to 999. A grouped query afterwards reports repeated id values. Throughout the scan, the
 * firstFailure flag and the per-record invalidFields list link the separate checks, and each
 * LogStartTime is closed by its matching LogEndTime.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
    {
        #region Table Checkers

        /// <summary>
        /// Everything between LogPhaseStart and LogPhaseEnd is reported under this table's phase,
        /// so any new check for seqfaves belongs inside that pair.
        /// </summary>
        private void ValidateTable_seqfaves()
        {
            HealthCheckerFeedback.LogPhaseStart("Table seqfaves", "seqfaves", "User favourites");

            // When the table is absent, no checks run and only the phase start and end are logged.
            if (Database.DoesTableExist("seqfaves"))
            {
                // Every later list is built only from names found in this array, so a column
                // missing from the table is skipped silently rather than reported.
                string[] fields = Database.GetAllFieldNames("seqfaves");

                // Required Fields
                List<string> requiredFields = new List<string>();
                // A required field is one whose value is read inside a try block during the scan;
                // each is added only when the lookForMissingContent rule is on and the column
                // exists.
                if (DoCheckRule(HealthCheckerRuleTypes.lookForMissingContent))
                    if (fields.Contains("id")) requiredFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.lookForMissingContent))
                    if (fields.Contains("fav_gord")) requiredFields.Add("fav_gord");
                if (DoCheckRule(HealthCheckerRuleTypes.lookForMissingContent))
                    if (fields.Contains("fav_iord")) requiredFields.Add("fav_iord");

                // Date Fields
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // Each entry pairs a reader ordinal with a column name. The ordinal is the array
                // position plus one because the scan query puts recno ahead of the table's own
                // columns. For example, if datecreated is at array position 1, GetDateTime reads
                // ordinal 2.
                if (DoCheckRule(HealthCheckerRuleTypes.lookForOldDates))
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(
                    fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.lookForOldDates))
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(
                    fields.GetArrayIndex("datemodified") + 1, "datemodified"));

                // All Field Validation Tests
                List<KeyValuePair<int, string>> dynamicallyBuiltFields = new List<KeyValuePair<int, string>>();
                // Unlike the other two lists, these entries are added whenever the column exists,
                // whatever rules are on; the rule for each check is tested later inside the
                // switch.
                if (fields.Contains("id")) dynamicallyBuiltFields.Add(new KeyValuePair<int, string>(
                    fields.GetArrayIndex("id") + 1, "id"));
                if (fields.Contains("datecreated")) dynamicallyBuiltFields.Add(new KeyValuePair<int, string>(
                    fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fields.Contains("datemodified")) dynamicallyBuiltFields.Add(new KeyValuePair<int, string>(
                    fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fields.Contains("state")) dynamicallyBuiltFields.Add(new KeyValuePair<int, string>(
                   fields.GetArrayIndex("state") + 1, "state"));
                if (fields.Contains("fav_gord")) dynamicallyBuiltFields.Add(new KeyValuePair<int, string>(
                    fields.GetArrayIndex("fav_gord") + 1, "fav_gord"));
                if (fields.Contains("fav_iord")) dynamicallyBuiltFields.Add(new KeyValuePair<int, string>(
                    fields.GetArrayIndex("fav_iord") + 1, "fav_iord"));

                // The full-table scan runs only if at least one list has entries; otherwise no
                // reader is opened.
                if ((requiredFields.Count > 0) || (dateFields.Count > 0) || (dynamicallyBuiltFields.Count > 0))
                {
                    // Invalid values
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqfaves,Summary,Invalid values");

                    // RecNo() is selected first so that each row carries its record number into
                    // the logged errors, and this shifts all table columns by one ordinal.
                    OleDbDataReader dbReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM seqfaves", "seqfaves");

                    // A null reader skips the scan, but the end time for this step is still logged
                    // below.
                    if (dbReader != null)
                    {
                        // recordCount drives only the batch progress messages; firstFailure is
                        // shared by every error logged during the scan.
                        int recordCount = 0;
                        bool firstFailure = true;
                        int batchCounter = 0;
                        string fieldValue = string.Empty;

                        // Cancellation is checked before each row is read, so a cancelled run
                        // stops between records and still reaches the reader cleanup.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dbReader.Read())
                        {
                            // Reset for each record; it holds the required fields that failed to
                            // read on this row.
                            List<string> invalidFields = new List<string>();

                            // Required fields
                            foreach (string requiredField in requiredFields)
                            {
                                // Reading the value inside try/catch means a field the provider
                                // cannot convert is reported and the scan goes on to the next
                                // field.
                                try
                                {
                                    fieldValue = dbReader[requiredField].ToString();
                                }
                                catch (System.InvalidOperationException ioe)
                                {
                                    // The provider's exception text is matched by its prefix to
                                    // choose a message that suggests the stored value is too large
                                    // for the field.
                                    if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("seqfaves", dbReader, "Cannot read value from 'seqfaves." + requiredField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstFailure);
                                    else
                                        HealthCheckerFeedback.LogTableError("seqfaves", dbReader, "Cannot read value from 'seqfaves." + requiredField + "'. Reason: " + ioe.Message + ".", "id", "Unique ID", firstFailure);
                                    // Listing the field here makes the per-field checks below skip
                                    // it on this row, so the same unreadable value is not also
                                    // reported as empty or out of range.
                                    invalidFields.Add(requiredField);
                                    // After the first logged problem, every later call passes
                                    // false for this flag for the rest of the scan.
                                    firstFailure = false;

                                }
                                catch (Exception ex)
                                {
                                    // This branch logs the failure but does not add the field to
                                    // invalidFields, so the per-field checks below still read it.
                                    HealthCheckerFeedback.LogTableError("seqfaves", dbReader, "Cannot read value from 'seqfaves." + requiredField + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstFailure);
                                    firstFailure = false;
                                }

                                // The counter goes up once for each required field read, not once
                                // per record. With three required fields, the batch message
                                // appears roughly every 33,334 records.
                                recordCount++;

                                // Increment the Batch Counter and log a progress message every 100,000 records
                                if (recordCount == 100000)
                                {
                                    // batchCounter is never reset, so the messages are numbered 1,
                                    // 2, 3 and so on through the scan.
                                    batchCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCounter));
                                    recordCount = 0;
                                }

                            }

                            // Date fields
                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                // Null dates are skipped because GetDateTime cannot read a DBNull.
                                if (!dbReader.IsDBNull(dateField.Key))
                                {
                                    // Only years before 1899 are examined further, so 1899 and
                                    // later pass with no message.
                                    if (dbReader.GetDateTime(dateField.Key).Year < 1899)
                                    {
                                        // Two bands apply: a year before 1753 is logged as an
                                        // error, and 1753 to 1898 is logged as a warning. For
                                        // example, 1700 gives an error and 1850 a warning. Both
                                        // calls pass true as the last argument, unlike the other
                                        // checks.
                                        DateTime dateValue = dbReader.GetDateTime(dateField.Key);

                                        // Out of range
                                        if (dateValue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("seqfaves", dbReader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("seqfaves", dbReader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // "Missing" values will only aggregate up to WARNINGS if the record is marked as Cancelled
                            bool isCancelledRecord = fields.Contains("state") && (dbReader["state"].ToString() == "2");

                            // Dynamically built fields
                            foreach (KeyValuePair<int, string> kv in dynamicallyBuiltFields)
                            {
                                // A field is skipped on any row where reading it raised an
                                // InvalidOperationException. The switch then uses each entry's
                                // ordinal to read the value with a typed getter.
                                if (!invalidFields.Contains(kv.Value))
                                {
                                    // Each case tests its own rule type. With the rule off, the
                                    // case only reaches break, so turning rules on or off changes
                                    // what is logged but not which fields are iterated.
                                    switch (kv.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.lookForEmptyValues))
                                            {
                                                // An id counts as empty when it is null or when it
                                                // reads as 0. During a pre-migration health check a
                                                // 0 id is accepted and only null is reported.
                                                if ((dbReader.IsDBNull(kv.Key)) || ((dbReader.GetDecimalSafe(kv.Key) == 0M) && (!IsPreMigrationHealthCheck)))
                                                {
                                                    // Rows whose state column reads as "2" get a
                                                    // warning, and all other rows get an error; a table
                                                    // with no state column always gets errors.
                                                    if (isCancelledRecord)
                                                        HealthCheckerFeedback.LogTableWarning("seqfaves", dbReader, "Field 'seqfaves.id' value is empty but should have a value", "id", "Unique ID", firstFailure);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("seqfaves", dbReader, "Field 'seqfaves.id' value is empty but should have a value", "id", "Unique ID", firstFailure);
                                                    // Empty-value hits clear firstFailure exactly as
                                                    // read failures do.
                                                    firstFailure = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            // For dates, "empty" means null or equal to
                                            // VariantBlankDate, the blank-date value defined on
                                            // this checker.
                                            if (DoCheckRule(HealthCheckerRuleTypes.lookForEmptyValues))
                                            {
                                                if ((dbReader.IsDBNull(kv.Key)) || (dbReader.GetDateTime(kv.Key) == VariantBlankDate))
                                                {
                                                    if (isCancelledRecord)
                                                        HealthCheckerFeedback.LogTableWarning("seqfaves", dbReader, "Field 'seqfaves.datecreated' value is empty but should have a value", "id", "Unique ID", firstFailure);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("seqfaves", dbReader, "Field 'seqfaves.datecreated' value is empty but should have a value", "id", "Unique ID", firstFailure);
                                                    firstFailure = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.lookForEmptyValues))
                                            {
                                                // Same test as datecreated, applied at
                                                // datemodified's own ordinal.
                                                if ((dbReader.IsDBNull(kv.Key)) || (dbReader.GetDateTime(kv.Key) == VariantBlankDate))
                                                {
                                                    if (isCancelledRecord)
                                                        HealthCheckerFeedback.LogTableWarning("seqfaves", dbReader, "Field 'seqfaves.datemodified' value is empty but should have a value", "id", "Unique ID", firstFailure);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("seqfaves", dbReader, "Field 'seqfaves.datemodified' value is empty but should have a value", "id", "Unique ID", firstFailure);
                                                    firstFailure = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.lookForEmptyValues))
                                            {
                                                // A state of null or 0 counts as empty. A row with
                                                // state 0 is never treated as cancelled, since that
                                                // needs "2", so this case is logged as an error.
                                                if ((dbReader.IsDBNull(kv.Key)) || (dbReader.GetInt16Safe(kv.Key) == 0))
                                                {
                                                    if (isCancelledRecord)
                                                        HealthCheckerFeedback.LogTableWarning("seqfaves", dbReader, "Field 'seqfaves.state' value is empty but should have a value", "id", "Unique ID", firstFailure);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("seqfaves", dbReader, "Field 'seqfaves.state' value is empty but should have a value", "id", "Unique ID", firstFailure);
                                                    firstFailure = false;
                                                }
                                            }
                                            break;
                                        case "fav_gord":
                                            // fav_gord must fall between -99 and 999. Null is
                                            // skipped, and 0 is skipped before either bound is
                                            // compared, so a 0 is never reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.lookForInvalidNegativeNumbers))
                                            {
                                                if (!dbReader.IsDBNull(kv.Key))
                                                {
                                                    decimal inputValue = dbReader.GetDecimalSafe(kv.Key);
                                                    // The comparison itself is made by FieldValueIsLess
                                                    // on the reader, while inputValue is used only in
                                                    // the message. For example, -150 is logged as below
                                                    // -99.
                                                    decimal lowestValue = -99M;
                                                    if (inputValue != decimal.Zero)
                                                    {
                                                        if (dbReader.FieldValueIsLess(kv.Key, lowestValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqfaves", dbReader, String.Format("Field 'seqfaves.fav_gord' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", inputValue), "id", "Unique ID", firstFailure);
                                                            firstFailure = false;
                                                        }
                                                    }
                                                }
                                            }
                                            // The upper-bound check is independent of the lower
                                            // one and reads the value again. For example, 1000 is
                                            // reported as greater than 999.
                                            if (DoCheckRule(HealthCheckerRuleTypes.lookForInvalidPositiveNumbers))
                                            {
                                                if (!dbReader.IsDBNull(kv.Key))
                                                {
                                                    decimal inputValue = dbReader.GetDecimalSafe(kv.Key);
                                                    // Changing either bound also needs the literal in
                                                    // the matching message text changed, because the
                                                    // message hard-codes '-99' and '999'.
                                                    decimal highestValue = 999M;
                                                    if (inputValue != decimal.Zero)
                                                    {
                                                        if (dbReader.FieldValueIsGreater(kv.Key, highestValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqfaves", dbReader, String.Format("Field 'seqfaves.fav_gord' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", inputValue), "id", "Unique ID", firstFailure);
                                                            firstFailure = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        case "fav_iord":
                                            // fav_iord has the same -99 to 999 range as fav_gord,
                                            // with null and 0 skipped the same way.
                                            if (DoCheckRule(HealthCheckerRuleTypes.lookForInvalidNegativeNumbers))
                                            {
                                                if (!dbReader.IsDBNull(kv.Key))
                                                {
                                                    decimal inputValue = dbReader.GetDecimalSafe(kv.Key);
                                                    decimal lowestValue = -99M;
                                                    if (inputValue != decimal.Zero)
                                                    {
                                                        if (dbReader.FieldValueIsLess(kv.Key, lowestValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqfaves", dbReader, String.Format("Field 'seqfaves.fav_iord' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", inputValue), "id", "Unique ID", firstFailure);
                                                            firstFailure = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.lookForInvalidPositiveNumbers))
                                            {
                                                if (!dbReader.IsDBNull(kv.Key))
                                                {
                                                    // As with fav_gord, the comparison is made by
                                                    // FieldValueIsGreater, and inputValue is used only
                                                    // in the message.
                                                    decimal inputValue = dbReader.GetDecimalSafe(kv.Key);
                                                    decimal highestValue = 999M;
                                                    if (inputValue != decimal.Zero)
                                                    {
                                                        if (dbReader.FieldValueIsGreater(kv.Key, highestValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqfaves", dbReader, String.Format("Field 'seqfaves.fav_iord' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", inputValue), "id", "Unique ID", firstFailure);
                                                            firstFailure = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;

                                    }
                                }
                            }
                        }


                        // Cleanup
                        dbReader.Close();
                        // Cleanup runs whether the loop ended on the last row or on cancellation.
                        dbReader = null;
                    }
                    // Paired with the LogStartTime above; it runs even when the reader could not
                    // be opened.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqfaves,Summary,Invalid values");
                }

                // Duplicate Records
                if (DoCheckRule(HealthCheckerRuleTypes.lookForDuplicateRecords))
                {
                    // The duplicates timing pair is logged even when cancellation, a pre-migration
                    // check or a missing id column means no query runs.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqfaves,Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (!IsPreMigrationHealthCheck)
                            if (fields.Contains("id"))
                            {
                                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                                // Returns one row per id value that appears more than once, so
                                // three rows sharing one id give a single error.
                                OleDbDataReader dbReader = Database.GetDataReader("SELECT id, count(*) FROM seqfaves GROUP BY id HAVING count(*) > 1", "seqfaves");

                                if (dbReader != null)
                                {
                                    int recordCount = 0;

                                    while (dbReader.Read())
                                    {
                                        // The last argument is true only when recordCount is 0,
                                        // that is, on the first duplicate and again after every
                                        // 100,000. For example, rows 1 and 100,001 pass true, and
                                        // rows 2 to 100,000 pass false.
                                        HealthCheckerFeedback.LogTableError("seqfaves", dbReader, "Duplicate values '" + dbReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (recordCount == 0));
                                        recordCount++;

                                        // Each 100,000 errors returned, we create a new error set to avoid the excel output issue
                                        if (recordCount == 100000)
                                            recordCount = 0;
                                    }

                                    // Cleanup
                                    dbReader.Close();
                                    // The duplicate loop does not check for cancellation, so once
                                    // the query has returned it reports every group.
                                    dbReader = null;
                                }
                            }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqfaves,Summary,Duplicates");
                }
            }

            // Closes the phase opened at the top of the method, including when the table does not
            // exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
