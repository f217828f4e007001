/*
 * Checks the fasslc table of a company database in two passes: one reports problems in each
 * record, and a second query reports repeated id values. Which columns are examined depends on two
 * things: the columns actually present in the table, and which rule types DoCheckRule enables.
 * Three lists of column names and ordinals are therefore built before any data is read. A reader
 * then walks the records, logging errors and warnings through HealthCheckerFeedback until the rows
 * run out or the shared cancellation flag is raised. Each pass is bracketed by matching start and
 * end timing calls, and the whole method by a phase start and phase end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Validate_fasslc
        /// <summary>
        /// Returns nothing; all findings go to HealthCheckerFeedback. The method relies on
        /// Database, IsPreMigrationHealthCheck and VariantBlankDate from the rest of the class.
        /// </summary>
        private void ValidateTable_fasslc()
        {
            // The phase opened here is closed at the end of the method whether or not the table
            // exists, so keep the start and end calls on every path.
            HealthCheckerFeedback.LogPhaseStart("Table fasslc", "fasslc", "Asset/Locations");

            #region Check Table
            // A missing table is not reported; the method just logs an empty phase.
            if (Database.DoesTableExist("fasslc"))
            {
                #region Table Field Values

                // Field names are read once and reused for every Contains and GetArrayIndex lookup
                // below. A column that is absent is simply left out of every list rather than
                // treated as an error.
                string[] fs_Fields = Database.GetAllFieldNames("fasslc");

                // Populate a list of fields that hold numeric values
                List<string> cs_NumericFields = new List<string>();
                // Numeric columns are listed only so that reading them can be attempted; a failed
                // read is what gets reported, not the value itself. The list stays empty when
                // InvalidNumericValues is off.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValues) && fs_Fields.Contains("id"))
                    cs_NumericFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValues) && fs_Fields.Contains("fs_qty"))
                    cs_NumericFields.Add("fs_qty");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValues) && fs_Fields.Contains("fs_tmpwrk"))
                    cs_NumericFields.Add("fs_tmpwrk");


                // Populate a list of fields that hold date values
                List<KeyValuePair<int, string>> cs_DateFields = new List<KeyValuePair<int, string>>();
                // Date entries pair a reader ordinal with the field name. The ordinal is the
                // field's position plus one because the query below puts recno at ordinal 0, ahead
                // of the table's own columns. For example, a field at index 3 in fs_Fields is read
                // from ordinal 4.
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectOldDates) && fs_Fields.Contains("datecreated"))
                    cs_DateFields.Add(new KeyValuePair<int, string>(fs_Fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectOldDates) && fs_Fields.Contains("datemodified"))
                    cs_DateFields.Add(new KeyValuePair<int, string>(fs_Fields.GetArrayIndex("datemodified") + 1, "datemodified"));


                // Populate a list of fields that should not be empty
                List<KeyValuePair<int, string>> cs_EmptyFields = new List<KeyValuePair<int, string>>();
                // Unlike the other lists, this one is filled without any rule check, so the record
                // pass below runs whenever any of these columns exist; each branch in the loop
                // tests its own rule per record instead. fs_qty and fs_tmpwrk are listed here
                // although their branches check value ranges rather than emptiness.
                if (fs_Fields.Contains("id"))
                    cs_EmptyFields.Add(new KeyValuePair<int, string>(fs_Fields.GetArrayIndex("id") + 1, "id"));
                if (fs_Fields.Contains("datecreated"))
                    cs_EmptyFields.Add(new KeyValuePair<int, string>(fs_Fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fs_Fields.Contains("datemodified"))
                    cs_EmptyFields.Add(new KeyValuePair<int, string>(fs_Fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fs_Fields.Contains("state"))
                    cs_EmptyFields.Add(new KeyValuePair<int, string>(fs_Fields.GetArrayIndex("state") + 1, "state"));
                if (fs_Fields.Contains("fs_qty"))
                    cs_EmptyFields.Add(new KeyValuePair<int, string>(fs_Fields.GetArrayIndex("fs_qty") + 1, "fs_qty"));
                if (fs_Fields.Contains("fs_tmpwrk"))
                    cs_EmptyFields.Add(new KeyValuePair<int, string>(fs_Fields.GetArrayIndex("fs_tmpwrk") + 1, "fs_tmpwrk"));                

                #endregion Table Fields

                // When no column qualifies, the whole record pass and its timing entries are
                // skipped.
                if (cs_NumericFields.Count > 0 ||
                    cs_DateFields.Count > 0 ||
                    cs_EmptyFields.Count > 0)
                {
                    #region Check Invalid Values

                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The start and end timing keys must match exactly so that the two calls pair
                    // up.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.fasslc,Summary,Invalid values");

                    // A null reader skips the loop but still logs the end time below.
                    System.Data.OleDb.OleDbDataReader cs_DataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM fasslc", "fasslc");
                    if (cs_DataReader != null)
                    {
                        // These counters and the first-issue flag live outside the loop so that
                        // they carry across records.
                        int fs_RecordsBetweenScreenFeedback = 0;
                        // Starts true and is cleared after the first logged issue, so only the
                        // first error or warning of this pass is logged with true as the last
                        // argument. The date checks always pass true instead.
                        bool fs_IsFirstEmptyValueEncountered = true;
                        int cs_Batch = 0;
                        string fs_TempValue = string.Empty;

                        // Cancellation is checked before each Read, so a cancel takes effect after
                        // the current record finishes, and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && cs_DataReader.Read())
                        {
                            //  Populate a list that specifically stores fields that had issues being read
                            //  The purpose is to avoid checking values in those fields further on in the routine
                            List<string> cs_UnReadableValuesInField = new List<string>();


                            // Check numeric fields for NAN
                            foreach (string name in cs_NumericFields)
                            {
                                try
                                {
                                    // Converting to string forces the provider to produce the
                                    // value, which is where an out-of-range decimal fails. Reading
                                    // by name does not depend on the ordinal offset used
                                    // elsewhere.
                                    fs_TempValue = cs_DataReader[name].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The message prefix is matched as text to choose the more
                                    // specific explanation, so a provider with different wording
                                    // falls through to the generic message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("fasslc", cs_DataReader, "Cannot read value from 'fasslc." + name + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", fs_IsFirstEmptyValueEncountered);
                                    else
                                        HealthCheckerFeedback.LogTableError("fasslc", cs_DataReader, "Cannot read value from 'fasslc." + name + "'. Reason: " + ex.Message + ".", "id", "Id", fs_IsFirstEmptyValueEncountered);

                                    // Only this catch marks the field unreadable. The empty-value
                                    // checks then skip it for this record, so the same field is
                                    // not read again and reported twice.
                                    cs_UnReadableValuesInField.Add(name);
                                    fs_IsFirstEmptyValueEncountered = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exception types are logged, but the field is not added
                                    // to the unreadable list, so its later checks still run on
                                    // this record.
                                    HealthCheckerFeedback.LogTableError("fasslc", cs_DataReader, "Cannot read value from 'fasslc." + name + "'. Reason: " + ex.Message + ".", "id", "Id", fs_IsFirstEmptyValueEncountered);
                                    fs_IsFirstEmptyValueEncountered = false;
                                }

                                // The counter advances once per numeric field read, not once per
                                // record. With three numeric fields, the batch message appears
                                // about every 33,334 records.
                                fs_RecordsBetweenScreenFeedback++;

                                // Resetting to zero after each message keeps the counter small,
                                // while cs_Batch numbers the messages 1, 2, 3 and so on.
                                if (fs_RecordsBetweenScreenFeedback == 100000) // Every 100000 records provide feedback
                                {
                                    cs_Batch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", cs_Batch));
                                    fs_RecordsBetweenScreenFeedback = 0;
                                }
                            }

                            // Check date fields for dates older than 1 January 1899
                            // This date is the oldest date that is allowed in Opera but can be suspect in migrated data
                            foreach (KeyValuePair<int, string> kvp in cs_DateFields)
                            {
                                // Null dates are ignored here; whether they count as empty is
                                // decided by the empty-value checks.
                                if (!cs_DataReader.IsDBNull(kvp.Key))
                                {
                                    // Example: 15/06/1700 is below 1899 and below 1753, so it is
                                    // an error. 15/06/1850 is only a warning, and any date in 1899
                                    // or later is not reported.
                                    if (cs_DataReader.GetDateTime(kvp.Key).Year < 1899) // Less than 1 January 1899
                                    {
                                        DateTime fs_TempDate = cs_DataReader.GetDateTime(kvp.Key);

                                        // If the year is less than 1753 then it is an error as it is considered the lowest setting on any fields
                                        if (fs_TempDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("fasslc", cs_DataReader, "Invalid date '" + fs_TempDate.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("fasslc", cs_DataReader, "Suspect date '" + fs_TempDate.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }


                            // Check that no empty values are found in the fields where a value needs to be stored regardless
                            // 'CV' records are excempt from certain field checks
                            bool fs_RecordIsCVType = (fs_Fields.Contains("state") && cs_DataReader["state"].ToString() == "2");

                            // A record whose state reads as the text 2 has every empty-value
                            // finding logged as a warning instead of an error. Range findings on
                            // fs_qty and fs_tmpwrk stay errors either way.
                            foreach (KeyValuePair<int, string> kvp in cs_EmptyFields)
                            {
                                //  Ignore fields that had conversion issues
                                if (!cs_UnReadableValuesInField.Contains(kvp.Value))
                                {
                                    // Each branch repeats its rule check per record, so turning a
                                    // rule off skips the test, but the loop still visits the field
                                    // for every record.
                                    if (kvp.Value == "id")
                                    {
                                        // *** Unique Id field - Ignore check if this is prox-pre-migration health check
                                        if (DoCheckRule(HealthCheckerRuleTypes.FlagEmptyValues))
                                        {
                                            // Because && binds tighter than ||, a null id is
                                            // reported in every run, while a zero id is reported
                                            // only outside a pre-migration check. Example: id 0 in
                                            // a pre-migration run gives no message, but a null id
                                            // gives one.
                                            if (cs_DataReader.IsDBNull(kvp.Key) || cs_DataReader.GetDecimalSafe(kvp.Key) == 0m && !IsPreMigrationHealthCheck)
                                            {
                                                if (fs_RecordIsCVType)
                                                    HealthCheckerFeedback.LogTableWarning("fasslc", cs_DataReader, "Field 'fasslc.id' value is empty but should have a value", "id", "Id", fs_IsFirstEmptyValueEncountered);
                                                else
                                                    HealthCheckerFeedback.LogTableError("fasslc", cs_DataReader, "Field 'fasslc.id' value is empty but should have a value", "id", "Id", fs_IsFirstEmptyValueEncountered);

                                                fs_IsFirstEmptyValueEncountered = false;
                                            }
                                        }
                                    }
                                    else if (kvp.Value == "datecreated")
                                    {
                                        // Date Created field
                                        if (DoCheckRule(HealthCheckerRuleTypes.FlagEmptyValues))
                                        {
                                            // A date equal to VariantBlankDate counts as empty in
                                            // the same way as a null.
                                            if (cs_DataReader.IsDBNull(kvp.Key) || cs_DataReader.GetDateTime(kvp.Key) == VariantBlankDate)
                                            {
                                                if (fs_RecordIsCVType)
                                                    HealthCheckerFeedback.LogTableWarning("fasslc", cs_DataReader, "Field 'fasslc.datecreated' value is empty but should have a value", "id", "Id", fs_IsFirstEmptyValueEncountered);
                                                else
                                                    HealthCheckerFeedback.LogTableError("fasslc", cs_DataReader, "Field 'fasslc.datecreated' value is empty but should have a value", "id", "Id", fs_IsFirstEmptyValueEncountered);

                                                fs_IsFirstEmptyValueEncountered = false;
                                            }
                                        }
                                    }
                                    else if (kvp.Value == "datemodified")
                                    {
                                        // Date Modified field
                                        if (DoCheckRule(HealthCheckerRuleTypes.FlagEmptyValues))
                                        {
                                            if (cs_DataReader.IsDBNull(kvp.Key) || cs_DataReader.GetDateTime(kvp.Key) == VariantBlankDate)
                                            {
                                                if (fs_RecordIsCVType)
                                                    HealthCheckerFeedback.LogTableWarning("fasslc", cs_DataReader, "Field 'fasslc.datemodified' value is empty but should have a value", "id", "Id", fs_IsFirstEmptyValueEncountered);
                                                else
                                                    HealthCheckerFeedback.LogTableError("fasslc", cs_DataReader, "Field 'fasslc.datemodified' value is empty but should have a value", "id", "Id", fs_IsFirstEmptyValueEncountered);

                                                fs_IsFirstEmptyValueEncountered = false;
                                            }
                                        }
                                    }
                                    else if (kvp.Value == "state")
                                    {
                                        //  State field
                                        if (DoCheckRule(HealthCheckerRuleTypes.FlagEmptyValues))
                                        {
                                            // State is read as a 16-bit value, and 0 counts as
                                            // empty just like null.
                                            if (cs_DataReader.IsDBNull(kvp.Key) || cs_DataReader.GetInt16Safe(kvp.Key) == 0)
                                            {
                                                if (fs_RecordIsCVType)
                                                    HealthCheckerFeedback.LogTableWarning("fasslc", cs_DataReader, "Field 'fasslc.state' value is empty but should have a value", "id", "Id", fs_IsFirstEmptyValueEncountered);
                                                else
                                                    HealthCheckerFeedback.LogTableError("fasslc", cs_DataReader, "Field 'fasslc.state' value is empty but should have a value", "id", "Id", fs_IsFirstEmptyValueEncountered);

                                                fs_IsFirstEmptyValueEncountered = false;
                                            }
                                        }
                                    }
                                    else if (kvp.Value == "fs_qty") 
                                    {
                                        // *** Quantity field - Check minimum value allowed in database column
                                        if (DoCheckRule(HealthCheckerRuleTypes.ExceededMinNumericValues))
                                        {
                                            // Null quantities are not range-checked, and zero is
                                            // also skipped by the valueInField != 0 test.
                                            if (!cs_DataReader.IsDBNull(kvp.Key))
                                            {
                                                decimal valueInField = cs_DataReader.GetDecimalSafe(kvp.Key);
                                                // Example: -10000000 is below -9999999, so it is an
                                                // error. -9999999 itself passes because the test is
                                                // strictly less than.
                                                decimal minAllowed = -9999999m;
                                                if (valueInField != 0 && cs_DataReader.FieldValueIsLess<decimal>(kvp.Key, minAllowed))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasslc", cs_DataReader, string.Format("Field 'fasslc.fs_qty' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", valueInField, minAllowed), "id", "Id", fs_IsFirstEmptyValueEncountered);
                                                    fs_IsFirstEmptyValueEncountered = false;
                                                }
                                            }
                                        }

										// *** Quantity field - check maximum value allowed in database column
                                        if (DoCheckRule(HealthCheckerRuleTypes.ExceededMaxNumericValues))
                                        {
                                            if (!cs_DataReader.IsDBNull(kvp.Key))
                                            {
                                                decimal valueInField = cs_DataReader.GetDecimalSafe(kvp.Key);
                                                // Example: 100000000 exceeds 99999999, so it is an
                                                // error, while 99999999 passes. The lower bound has
                                                // one digit fewer than the upper bound, so the range
                                                // is not symmetric.
                                                decimal maxAllowed = 99999999m;

                                                if (valueInField != 0 && cs_DataReader.FieldValueIsGreater<decimal>(kvp.Key, maxAllowed))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasslc", cs_DataReader, string.Format("Field 'fasslc.fs_qty' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", valueInField, maxAllowed), "id", "Id", fs_IsFirstEmptyValueEncountered);
                                                    fs_IsFirstEmptyValueEncountered = false;
                                                }
                                            }
                                        }
                                    }
                                    else if (kvp.Value == "fs_tmpwrk") 
                                    {
                                        // *** Quantity field - Check minimum value allowed in database column
                                        if (DoCheckRule(HealthCheckerRuleTypes.ExceededMinNumericValues))
                                        {
                                            // Applies the same range rules and bounds as fs_qty,
                                            // reported against fs_tmpwrk.
                                            if (!cs_DataReader.IsDBNull(kvp.Key))
                                            {
                                                decimal valueInField = cs_DataReader.GetDecimalSafe(kvp.Key);
                                                decimal minAllowed = -9999999m;
                                                if (valueInField != 0 && cs_DataReader.FieldValueIsLess<decimal>(kvp.Key, minAllowed))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasslc", cs_DataReader, string.Format("Field 'fasslc.fs_tmpwrk' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", valueInField, minAllowed), "id", "Id", fs_IsFirstEmptyValueEncountered);
                                                    fs_IsFirstEmptyValueEncountered = false;
                                                }
                                            }
                                        }

										// *** Quantity field - check maximum value allowed in database column
                                        if (DoCheckRule(HealthCheckerRuleTypes.ExceededMaxNumericValues))
                                        {
                                            if (!cs_DataReader.IsDBNull(kvp.Key))
                                            {
                                                decimal valueInField = cs_DataReader.GetDecimalSafe(kvp.Key);
                                                decimal maxAllowed = 99999999m;

                                                if (valueInField != 0 && cs_DataReader.FieldValueIsGreater<decimal>(kvp.Key, maxAllowed))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fasslc", cs_DataReader, string.Format("Field 'fasslc.fs_tmpwrk' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", valueInField, maxAllowed), "id", "Id", fs_IsFirstEmptyValueEncountered);
                                                    fs_IsFirstEmptyValueEncountered = false;
                                                }
                                            }
                                        }
                                    }
                                } // unreadable value in field

                            } // Empty values
                        } // While records read

                        // The reader is closed once the loop ends, whether it ran out of rows or
                        // was cancelled.
                        cs_DataReader.Close();
                        cs_DataReader = null;
                    }

                    // Logged whenever the pass started, even if the reader could not be opened.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.fasslc,Summary,Invalid values");

                    #endregion
                }


                #region Check For Duplicate Values

                // The duplicate check runs independently of the record pass and has its own timing
                // entries.
                if (DoCheckRule(HealthCheckerRuleTypes.DataDuplication))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.fasslc,Summary,Duplicates");

                    // Cancellation is tested once here; the duplicate loop below does not check it
                    // again.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Duplicate ids are not looked for at all in a pre-migration check, in
                        // line with the relaxed zero-id rule above.
                        if (!IsPreMigrationHealthCheck) // *** Id field - Ignore check if this is prox-pre-migration health check
                        {
                            if (fs_Fields.Contains("id"))
                            {
                                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                                // One row comes back for each id value that appears more than
                                // once, holding that id and its count. An id stored in three
                                // records gives one row and one error, not three.
                                System.Data.OleDb.OleDbDataReader cs_DataReader = Database.GetDataReader("SELECT id, count(*) FROM fasslc GROUP BY id HAVING count(*) > 1", "fasslc");
                                if (cs_DataReader != null)
                                {
                                    int fs_RecordsBetweenScreenFeedback = 0;

                                    while (cs_DataReader.Read())
                                    {
                                        // The reader passed here holds only the grouped id and
                                        // count columns, not a full record. The last argument is
                                        // true for the first row and again each time the counter
                                        // wraps to 0.
                                        HealthCheckerFeedback.LogTableError("fasslc", cs_DataReader, "Duplicate values '" + cs_DataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", fs_RecordsBetweenScreenFeedback == 0);
                                        fs_RecordsBetweenScreenFeedback++;

                                        // Resetting at 100000 makes the first-row flag true again
                                        // for every 100000th duplicate; no batch message is
                                        // written here.
                                        if (fs_RecordsBetweenScreenFeedback == 100000) fs_RecordsBetweenScreenFeedback = 0;
                                    }

                                    cs_DataReader.Close();
                                    cs_DataReader = null;
                                }
                            }
                        }
                    }
                    
                    // Runs even when the check was cancelled, was pre-migration or found no id
                    // column, so the start and end entries always pair.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.fasslc,Summary,Duplicates");
                }
                #endregion
            }
            
            #endregion
            // Reached on every path, including when fasslc does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
