/*
 * Validates the rows of the hwpatd table and reports problems through HealthCheckerFeedback as
 * table errors or warnings. The method first works out which checks apply, using the rules enabled
 * through DoCheckRule and the columns that really exist, and stores the fields to test in three
 * lists. One pass over a reader of every row, with RecNo() as the first column, then runs the
 * decimal-read, old-date, empty-value and range checks. Separate grouped queries then report
 * duplicate id values and rows whose hx_code has no matching hc_code in hwkpat. Each stage wraps
 * its work in start and end timing calls, and the whole run sits inside a single logged phase.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Methods

        #region Table Level Checks

        /// <summary>
        /// Runs every hwpatd check in a fixed order: the per-row scan, then duplicates, then
        /// orphans. It returns no result; every finding goes only to HealthCheckerFeedback.
        /// </summary>
        private void ValidateTable_hwpatd()
        {
            // Opens the phase that LogPhaseEnd closes at the end of the method. The phase is
            // closed even when the table does not exist, so the two calls always stay paired.
            HealthCheckerFeedback.LogPhaseStart("Table hwpatd", "hwpatd", "Pattern Details");

            // Check if the table exists within the database
            if (Database.DoesTableExist("hwpatd"))
            {

                // Build list of all column names in the table
                string[] fieldNames = Database.GetAllFieldNames("hwpatd", "");

                #region Store Field Names For Data Type Check

                // Lists the numeric columns whose values must be readable as decimals. These are
                // filled only when the DataType1 rule is on and only for columns present in the
                // table.
                List<string> decimalFields = new List<string>();

                // decimal fields
                if (DoCheckRule(HealthCheckerRuleTypes.DataType1))
                {
                    if (fieldNames.Contains("id")) decimalFields.Add("id");
                    if (fieldNames.Contains("hx_dayno")) decimalFields.Add("hx_dayno");
                    if (fieldNames.Contains("hx_break")) decimalFields.Add("hx_break"); 
                    if (fieldNames.Contains("hx_wtime")) decimalFields.Add("hx_wtime"); 
                }

                // Pairs each date column's reader ordinal with its name. This lets the row loop
                // read dates by position rather than by name.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();

                // date fields
                if (DoCheckRule(HealthCheckerRuleTypes.DataType2))
                {
                    // The +1 accounts for the recno column that the row query puts before all
                    // table columns. For example, if datecreated is at index 3 in fieldNames, it
                    // is read from reader ordinal 4.
                    if (fieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fieldNames.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                    if (fieldNames.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
                }

                // Built for every column that is present, whatever rules are on. Each case in the
                // row loop then checks its own rule before testing the value.
                List<KeyValuePair<int, string>> requiredDataFields = new List<KeyValuePair<int, string>>();

                // Feature Specific Validations
                if (fieldNames.Contains("id")) requiredDataFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) requiredDataFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) requiredDataFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state")) requiredDataFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("hx_dayno")) requiredDataFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hx_dayno") + 1, "hx_dayno"));
                if (fieldNames.Contains("hx_break")) requiredDataFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hx_break") + 1, "hx_break"));
                if (fieldNames.Contains("hx_wtime")) requiredDataFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hx_wtime") + 1, "hx_wtime"));
                #endregion

                // Skips opening the row reader entirely when there are no decimal, date or
                // required-value fields to check.
                if (decimalFields.Count > 0 || dateFields.Count > 0 || requiredDataFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The key of this timing entry must match the key passed to LogEndTime after
                    // the scan.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hwpatd,Summary,Invalid values");

                    // Perform data type and value checks
                    OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM hwpatd", "hwpatd", "");

                    // If no reader comes back, the row checks are silently skipped, but the end
                    // time below is still logged.
                    if (dataReader != null)
                    {
                        // Counts decimal-field reads, not rows, and drives the progress batch
                        // messages below.
                        int iRecordNumber = 0;
                        // Passed to each error or warning so that the first logged issue can be
                        // marked as the first. It is cleared after the first report and stays
                        // false for the rest of the row scan.
                        bool identifyFirst = true;
                        int iBatch = 0;
                        string errorMessageValue = string.Empty;
                        // Cancellation is tested before each row is read, so a cancel stops the
                        // scan at the next row boundary.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {

                            #region Decimals

                            // Perform data type check
                            List<string> faultyFields = new List<string>();
                            // Calling ToString on the indexed value makes the provider convert the
                            // stored number. An unreadable value therefore surfaces here as an
                            // exception instead of later in the range checks.
                            foreach (string decimalField in decimalFields)
                            {
                                try
                                {
                                    // Try read value
                                    errorMessageValue = dataReader[decimalField].ToString();
                                }
                                catch (InvalidOperationException invalidEx)
                                {
                                    // The provider's message text is matched so that an
                                    // overflowing decimal gets a clearer explanation. Any other
                                    // InvalidOperationException is logged with its own message.
                                    if (invalidEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("hwpatd", dataReader, "Cannot read value from 'hwpatd." + decimalField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", identifyFirst);
                                    else
                                        HealthCheckerFeedback.LogTableError("hwpatd", dataReader, "Cannot read value from 'hwpatd." + decimalField + "'. Reason: " + invalidEx.Message + ".", "id", "Unique ID", identifyFirst);
                                    // Recording the field here makes the required-data checks
                                    // further down skip it for this row. That way the same
                                    // unreadable value is not read again.
                                    faultyFields.Add(decimalField);
                                    identifyFirst = false;
                                }
                                catch (Exception exc)
                                {
                                    HealthCheckerFeedback.LogTableError("hwpatd", dataReader, "Cannot read value from 'hwpatd." + decimalField + "'. Reason: " + exc.Message + ".", "id", "Unique ID", identifyFirst);
                                    identifyFirst = false;
                                }

                                // Incremented once per decimal field on each row.
                                iRecordNumber++;

                                // With all four decimal fields present, this counter reaches
                                // 100000 after 25,000 rows. It then logs batch 1 and starts
                                // counting again from zero.
                                if (iRecordNumber == 100000)
                                {
                                    iBatch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", iBatch));
                                    iRecordNumber = 0;
                                }
                            }

                            #endregion

                            #region Dates
                            // Date fields
                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                // A null date is never flagged. Only a readable date whose year is
                                // below 1899 goes on to the severity test.
                                if (!dataReader.IsDBNull(dateField.Key) && dataReader.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    DateTime errorDate = dataReader.GetDateTime(dateField.Key);
                                    // Years below 1753 are errors, and years from 1753 to 1898 are
                                    // only warnings. For example, 1700 logs an error and 1850 logs
                                    // a suspect-date warning. These date reports always pass true
                                    // as the last argument.
                                    if (errorDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("hwpatd", dataReader, "Invalid date '" + errorDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("hwpatd", dataReader, "Suspect date '" + errorDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            #endregion

                            #region Required Data
                            // Required Data
                            bool isIncompleteRecord = fieldNames.Contains("state") && dataReader["state"].ToString() == "2";
                            // In this loop, a row whose state reads as "2" counts as incomplete.
                            // Its empty id, datecreated, datemodified or state values are then
                            // logged as warnings rather than errors. The range checks are not
                            // affected by this.
                            foreach (KeyValuePair<int, string> requiredField in requiredDataFields)
                            {
                                // Fields that already failed the decimal read on this row are left
                                // out, so their bad values are not read again.
                                if (!faultyFields.Contains(requiredField.Value))
                                {
                                    switch (requiredField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RecordType1))
                                            {
                                                // Because && binds tighter than ||, a null id is
                                                // always reported. A zero id is reported only when
                                                // this is not a pre-migration check.
                                                if (dataReader.IsDBNull(requiredField.Key) || dataReader.GetDecimalSafe(requiredField.Key) == 0M && !IsPreMigrationHealthCheck)
                                                {
                                                    if (isIncompleteRecord)
                                                        HealthCheckerFeedback.LogTableWarning("hwpatd", dataReader, "Field 'hwpatd.id' value is empty but should have a value", "id", "Unique ID", identifyFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hwpatd", dataReader, "Field 'hwpatd.id' value is empty but should have a value", "id", "Unique ID", identifyFirst);

                                                    identifyFirst = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RecordType1))
                                            {
                                                // A date counts as empty when it is null or equal to
                                                // VariantBlankDate. Either case is reported under
                                                // the RecordType1 rule.
                                                if (dataReader.IsDBNull(requiredField.Key) || dataReader.GetDateTime(requiredField.Key) == VariantBlankDate)
                                                {
                                                    if (isIncompleteRecord) 
                                                        HealthCheckerFeedback.LogTableWarning("hwpatd", dataReader, "Field 'hwpatd.datecreated' value is empty but should have a value", "id", "Unique ID", identifyFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hwpatd", dataReader, "Field 'hwpatd.datecreated' value is empty but should have a value", "id", "Unique ID", identifyFirst);
                                                    
                                                    identifyFirst = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RecordType1))
                                            {
                                                if (dataReader.IsDBNull(requiredField.Key) || dataReader.GetDateTime(requiredField.Key) == VariantBlankDate)
                                                {
                                                    if (isIncompleteRecord)
                                                        HealthCheckerFeedback.LogTableWarning("hwpatd", dataReader, "Field 'hwpatd.datemodified' value is empty but should have a value", "id", "Unique ID", identifyFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hwpatd", dataReader, "Field 'hwpatd.datemodified' value is empty but should have a value", "id", "Unique ID", identifyFirst);
                                                    
                                                    identifyFirst = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RecordType1))
                                            {
                                                // A null state or a state reading as 0 is treated as
                                                // empty. Since an incomplete row has state 2, it
                                                // never reaches this report through a zero state.
                                                if (dataReader.IsDBNull(requiredField.Key) || dataReader.GetInt16Safe(requiredField.Key) == 0)
                                                {
                                                    if (isIncompleteRecord)
                                                        HealthCheckerFeedback.LogTableWarning("hwpatd", dataReader, "Field 'hwpatd.state' value is empty but should have a value", "id", "Unique ID", identifyFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hwpatd", dataReader, "Field 'hwpatd.state' value is empty but should have a value", "id", "Unique ID", identifyFirst);
                                                    
                                                    identifyFirst = false;
                                                }
                                            }
                                            break;

                                        case "hx_dayno":
                                            // hx_dayno must lie between -99 and 999 inclusive.
                                            // Values outside that range are errors. For example,
                                            // -150 fails ValueMin1 and 1000 fails ValueMax1.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMin1))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    // A value of zero is exempt from both bounds, so
                                                    // zero is never reported as out of range even if the
                                                    // bounds were later changed to exclude it.
                                                    decimal decoyValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal minValue = new decimal(-99);
                                                    if (decoyValue != 0M && dataReader.FieldValueIsLess(requiredField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hwpatd", dataReader, "Field 'hwpatd.hx_dayno' value '" + decoyValue.ToString() + "' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Unique ID", identifyFirst);
                                                        identifyFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMax1))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal decoyValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal maxValue = new decimal(999);
                                                    if (decoyValue != 0M && dataReader.FieldValueIsGreater(requiredField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hwpatd", dataReader, "Field 'hwpatd.hx_dayno' value '" + decoyValue.ToString() + "' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Unique ID", identifyFirst);
                                                        identifyFirst = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "hx_break":
                                            // hx_break is expected to lie between -9999 and 99999.
                                            // Unlike hx_dayno, values outside that range are only
                                            // warnings. For example, 100000 logs a greater-than
                                            // warning, while 0 and nulls are never tested.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMin1))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal decoyValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal minValue = new decimal(-9999);
                                                    if (decoyValue != 0M && dataReader.FieldValueIsLess(requiredField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hwpatd", dataReader, "Field 'hwpatd.hx_break' value '" + decoyValue.ToString() + "' is less than the expected minimum value '-9999' for this field", "id", "Unique ID", identifyFirst);
                                                        identifyFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMax1))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal decoyValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal maxValue = new decimal(99999);
                                                    if (decoyValue != 0M && dataReader.FieldValueIsGreater(requiredField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hwpatd", dataReader, "Field 'hwpatd.hx_break' value '" + decoyValue.ToString() + "' is greater than the expected maximum value '99999' for this field", "id", "Unique ID", identifyFirst);
                                                        identifyFirst = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "hx_wtime":
                                            // hx_wtime uses the same warning-level range as
                                            // hx_break, from -9999 to 99999, with nulls and zero
                                            // skipped.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMin1))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal decoyValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal minValue = new decimal(-9999);
                                                    if (decoyValue != 0M && dataReader.FieldValueIsLess(requiredField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hwpatd", dataReader, "Field 'hwpatd.hx_wtime' value '" + decoyValue.ToString() + "' is less than the expected minimum value '-9999' for this field", "id", "Unique ID", identifyFirst);
                                                        identifyFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueMax1))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal decoyValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal maxValue = new decimal(99999);
                                                    if (decoyValue != 0M && dataReader.FieldValueIsGreater(requiredField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hwpatd", dataReader, "Field 'hwpatd.hx_wtime' value '" + decoyValue.ToString() + "' is greater than the expected maximum value '99999' for this field", "id", "Unique ID", identifyFirst);
                                                        identifyFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                            #endregion
                        }
                        // The reader is closed only after the loop ends, whether it ended by
                        // reaching the last row or by cancellation.
                        dataReader.Close();
                        dataReader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hwpatd,Summary,Invalid values");

                }

                #region Check for Duplicates

                // Check for duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicate1))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hwpatd,Summary,Duplicates");

                    // Duplicates are not checked for a pre-migration run, after a cancel, or when
                    // the table has no id column. The timing entries around this block are still
                    // written in all those cases.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Perform Duplicate check
                        OleDbDataReader dupReader = Database.GetDataReader("SELECT id, count(*) FROM hwpatd GROUP BY id HAVING count(*) > 1", "hwpatd", "");

                        if (dupReader != null)
                        {
                            int iRecordNumber = 0;
                            while (dupReader.Read())
                            {
                                // The query returns one row per id value that appears more than
                                // once. Only the first duplicate reported, and any reported after
                                // the counter wraps, is flagged as the first.
                                HealthCheckerFeedback.LogTableError("hwpatd", dupReader, "Duplicate values '" + dupReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (iRecordNumber == 0));

                                iRecordNumber++;

                                // Resets every 100000 duplicate groups, so the next reported group
                                // is marked as the first again.
                                if (iRecordNumber == 100000) iRecordNumber = 0;
                            }
                            dupReader.Close();
                            dupReader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hwpatd,Summary,Duplicates");

                }
                #endregion

                #region Orphans

                if (DoCheckRule(HealthCheckerRuleTypes.Orphans1))
                {
                    // The orphan check needs the child's hx_code column. Cancellation is checked
                    // once here rather than per row.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("hx_code"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.hwpatd,hwkpat,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // hx_code -> hwkpat.hc_code
                        string[] relatedFields = Database.GetAllFieldNames("hwkpat", "hwpatd");
                        // Runs the join only if the parent table hwkpat has an hc_code column. If
                        // it does not, no orphans are reported for this check.
                        if (relatedFields.Contains("hc_code"))
                        {
                            // Build Query
                            OleDbDataReader orphanReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM hwpatd child LEFT OUTER JOIN hwkpat parent on child.hx_code == parent.hc_code where IsNull(parent.hc_code) and (child.hx_code != \"\") ", "hwpatd", "");
                            // The left join keeps child rows with no matching parent, where
                            // parent.hc_code comes back null. Rows with an empty hx_code are
                            // excluded, so a blank code is never reported as an orphan.
                            if (orphanReader != null)
                            {
                                int iRecordNumber = 0;

                                while (orphanReader.Read())
                                {
                                    // The message shows the unmatched key through
                                    // ToKeyDisplayText. It is keyed to the row's id, and only the
                                    // first orphan, or the first after each wrap, is flagged.
                                    HealthCheckerFeedback.LogTableError("hwpatd", orphanReader, "Referential integrity issue. No matching record can be found in 'hwkpat' for foreign key '" + orphanReader["hx_code"].ToKeyDisplayText() + "'", "id", "Unique ID", (iRecordNumber == 0));

                                    iRecordNumber++;

                                    if (iRecordNumber == 100000) iRecordNumber = 0;
                                }
                                orphanReader.Close();
                                orphanReader = null;

                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.hwpatd,hwkpat,Orphans");
                    }

                    // This end-time entry is logged whenever the Orphans1 rule is on, even when
                    // the inner check was skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.hwpatd,Orphans");
                }
                #endregion
            }

            // Closes the phase opened at the top of the method. It runs whether or not hwpatd
            // exists.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion

        #endregion
    }
}
