/*
 * Checks the wpayes table of a FoxPro company database for bad data, as one logged phase. It reads
 * the table's field names and, from the enabled rules and the columns present, builds three lists:
 * fields to test-read, date fields to age-check, and fields with expected-value rules. One reader
 * that puts RECNO() first then walks the rows, so each stored ordinal is the field's position plus
 * one. Each row is checked against all three lists, and every finding goes to
 * HealthCheckerFeedback. A grouped query then reports repeated id values, and cancellation is
 * checked between rows and once before the duplicate query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using Pegasus.Opera3SE.DatabaseHealthChecker;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs its work between LogPhaseStart and LogPhaseEnd. The invalid-value scan and the
        /// duplicate scan each have their own start and end timing keys, so both appear separately
        /// in the summary.
        /// </summary>
        private void ValidateTable_wpayes()
        {
            // Paired with LogPhaseEnd at the end of the method, which runs even when the table
            // does not exist.
            HealthCheckerFeedback.LogPhaseStart("Table wpayes", "wpayes", "Tax Tables");
            // If the table is missing, nothing is checked or reported beyond the phase start and
            // end.
            if (Database.DoesTableExist("wpayes"))
            {
                // Every rule below is gated on a name in this array. Contains uses default string
                // equality, so a column is only checked when its name matches these lowercase
                // literals exactly.
                string[] FieldNames = Database.GetAllFieldNames("wpayes", "");

                // Fields in this list are only read as text on each row. The read itself is the
                // test: a value the provider cannot convert throws, and the failure is logged.
                List<string> CheckForEmptyStringFieldNames = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyString) && FieldNames.Contains("id")) CheckForEmptyStringFieldNames.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyString) && FieldNames.Contains("we_number")) CheckForEmptyStringFieldNames.Add("we_number");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyString) && FieldNames.Contains("we_intx")) CheckForEmptyStringFieldNames.Add("we_intx");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyString) && FieldNames.Contains("we_cmbw")) CheckForEmptyStringFieldNames.Add("we_cmbw");

                List<KeyValuePair<int, string>> DateFields = new List<KeyValuePair<int, string>>();
                // The key is the reader ordinal, not the FieldNames index. For example, if
                // datecreated is at index 3 in FieldNames, it is read at ordinal 4, because recno
                // occupies ordinal 0 in the query below.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForOldDate) && FieldNames.Contains("datecreated")) DateFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated")); // The +1 is for the RECNO()
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForOldDate) && FieldNames.Contains("datemodified")) DateFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified")); // The +1 is for the RECNO()

                // This list is built whatever the rules are. Each field's own rule is checked
                // inside the switch, so the row scan can run even when every rule is off.
                List<KeyValuePair<int, string>> NotNullFields = new List<KeyValuePair<int, string>>();
                if (FieldNames.Contains("id")) NotNullFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("id") + 1, "id")); // The +1 is for the RECNO()
                if (FieldNames.Contains("datecreated")) NotNullFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated")); // The +1 is for the RECNO()
                if (FieldNames.Contains("datemodified")) NotNullFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified")); // The +1 is for the RECNO()
                if (FieldNames.Contains("state")) NotNullFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("state") + 1, "state")); // The +1 is for the RECNO()
                if (FieldNames.Contains("we_number")) NotNullFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("we_number") + 1, "we_number")); // The +1 is for the RECNO()
                if (FieldNames.Contains("we_intx")) NotNullFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("we_intx") + 1, "we_intx")); // The +1 is for the RECNO()
                if (FieldNames.Contains("we_cmbw")) NotNullFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("we_cmbw") + 1, "we_cmbw")); // The +1 is for the RECNO()

                // The scan is skipped only when all three lists are empty. Because NotNullFields
                // holds any listed column that exists, this normally means the table has none of
                // those columns.
                if (CheckForEmptyStringFieldNames.Count > 0 || DateFields.Count > 0 || NotNullFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wpayes,Summary,Invalid values");

                    // RecNo() is placed first so that ordinal 0 is the record number. The +1
                    // offsets above assume that * returns the columns in the same order as
                    // GetAllFieldNames.
                    OleDbDataReader oDataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM wpayes", "wpayes", "");
                    // When no reader is returned, no rows are checked, but the end time is still
                    // logged so the timing pair stays balanced.
                    if (oDataReader != null)
                    {
                        int iRecordCount = 0;
                        // True until the first issue is logged through a call that clears it; it
                        // is passed to the log calls that report an issue. The date checks pass
                        // true directly and never clear it.
                        bool bFirstIssue = true;
                        // Counts completed batches of 100000 and numbers the progress message.
                        int iLargeRecordCounter = 0;
                        string sTempValue = string.Empty;
                        // Cancellation is tested before each Read, so a cancel stops after the
                        // current row, and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && oDataReader.Read())
                        {
                            // Rebuilt for every row. Fields whose read threw
                            // InvalidOperationException are listed here so the expected-value
                            // checks skip them instead of reading the same value again.
                            List<string> ProblemFields = new List<string>();

                            // Check for empty values here
                            foreach (string FieldName in CheckForEmptyStringFieldNames)
                            {
                                try
                                {
                                    // sTempValue is overwritten on every read and used nowhere
                                    // else; only the conversion matters.
                                    sTempValue = oDataReader[FieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // Matching on the message text picks a plainer explanation for
                                    // a decimal too large for its field. Any other
                                    // InvalidOperationException reports the provider's own
                                    // message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wpayes", oDataReader, "Cannot read value from 'wpayes." + FieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", bFirstIssue);
                                    else
                                        HealthCheckerFeedback.LogTableError("wpayes", oDataReader, "Cannot read value from 'wpayes." + FieldName + "'. Reason: " + ex.Message + ".", "id", "Id", bFirstIssue);

                                    // Only this exception path marks the field. A field that fails
                                    // through the general catch below is logged but still goes
                                    // through the expected-value checks.
                                    ProblemFields.Add(FieldName);
                                    bFirstIssue = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("wpayes", oDataReader, "Cannot read value from 'wpayes." + FieldName + "'. Reason: " + ex.Message + ".", "id", "Id", bFirstIssue);
                                    bFirstIssue = false;
                                }

                                // The counter moves once per field read in this loop, not once per
                                // row. With four fields, for example, a batch message appears
                                // every 25000 rows, and with an empty list none appears.
                                iRecordCount++;
                                if (iRecordCount == 100000)
                                {
                                    iLargeRecordCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", iLargeRecordCounter));
                                    iRecordCount = 0;
                                }
                            }

                            // Check for bad date values here
                            foreach (KeyValuePair<int, string> kvp in DateFields)
                            {
                                // Null dates are skipped. Only years before 1899 are examined
                                // further: 1700 gives an error, 1850 gives a warning, and 1899 or
                                // later gives nothing.
                                if (!oDataReader.IsDBNull(kvp.Key) && oDataReader.GetDateTime(kvp.Key).Year < 1899)
                                {
                                    DateTime dtDate = oDataReader.GetDateTime(kvp.Key);
                                    // Dates before 1753 are errors, while dates from 1753 to 1898
                                    // are only flagged as suspect.
                                    if (dtDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("wpayes", oDataReader, "Invalid date '" + dtDate.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wpayes", oDataReader, "Suspect date '" + dtDate.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Check for Expected Values Here
                            bool bTaxYearCompleted = FieldNames.Contains("state") && oDataReader["state"].ToString() == "2";
                            // bTaxYearCompleted is true only when state reads as the text "2". A
                            // null state reads as an empty string, so rows with a null or zero
                            // state always take the error path in the checks below.
                            foreach (KeyValuePair<int, string> kvp in NotNullFields)
                            {
                                // Skips fields whose read already failed on this row, so one bad
                                // value is not reported twice.
                                if (!ProblemFields.Contains(kvp.Value))
                                {
                                    switch (kvp.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNotNull))
                                            {
                                                // && binds tighter than ||, so a null id is always
                                                // flagged, but a zero id is flagged only outside a
                                                // pre-migration check.
                                                if (oDataReader.IsDBNull(kvp.Key) || oDataReader.GetDecimalSafe(kvp.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // For a completed tax year (state 2), an empty id is
                                                    // downgraded to a warning; otherwise it is an error.
                                                    if (bTaxYearCompleted) // Warning
                                                        HealthCheckerFeedback.LogTableWarning("wpayes", oDataReader, "Field 'wpayes.id' value is empty but should have a value", "id", "Id", bFirstIssue);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpayes", oDataReader, "Field 'wpayes.id' value is empty but should have a value", "id", "Id", bFirstIssue);
                                                    bFirstIssue = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNotNull))
                                            {
                                                // A date equal to the checker's VariantBlankDate
                                                // counts as empty, the same as null.
                                                if (oDataReader.IsDBNull(kvp.Key) || oDataReader.GetDateTime(kvp.Key) == this.VariantBlankDate)
                                                {
                                                    if (bTaxYearCompleted) // Warning
                                                        HealthCheckerFeedback.LogTableWarning("wpayes", oDataReader, "Field 'wpayes.datecreated' value is empty but should have a value", "id", "Id", bFirstIssue);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpayes", oDataReader, "Field 'wpayes.datecreated' value is empty but should have a value", "id", "Id", bFirstIssue);
                                                    bFirstIssue = false;
                                                }
                                            }
                                            break;
                                            
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNotNull))
                                            {
                                                // Same rule as datecreated: null or VariantBlankDate
                                                // is empty, and a completed tax year turns the error
                                                // into a warning.
                                                if (oDataReader.IsDBNull(kvp.Key) || oDataReader.GetDateTime(kvp.Key) == this.VariantBlankDate)
                                                {
                                                    if (bTaxYearCompleted) // Warning
                                                        HealthCheckerFeedback.LogTableWarning("wpayes", oDataReader, "Field 'wpayes.datemodified' value is empty but should have a value", "id", "Id", bFirstIssue);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpayes", oDataReader, "Field 'wpayes.datemodified' value is empty but should have a value", "id", "Id", bFirstIssue);
                                                    bFirstIssue = false;
                                                }
                                            }
                                            break;
                                            
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNotNull))
                                            {
                                                // Null or zero counts as empty. Either value also
                                                // makes bTaxYearCompleted false, so this case always
                                                // logs an error, never the warning.
                                                if (oDataReader.IsDBNull(kvp.Key) || oDataReader.GetInt16Safe(kvp.Key) == 0)
                                                {
                                                    if (bTaxYearCompleted) // Warning
                                                        HealthCheckerFeedback.LogTableWarning("wpayes", oDataReader, "Field 'wpayes.state' value is empty but should have a value", "id", "Id", bFirstIssue);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wpayes", oDataReader, "Field 'wpayes.state' value is empty but should have a value", "id", "Id", bFirstIssue);
                                                    bFirstIssue = false;
                                                }
                                            }
                                            break;

                                        // The range rules are switched on separately, so either
                                        // bound can be checked without the other. Null values are
                                        // skipped by both.
                                        case "we_number":
                                            // Check for smallest value
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForSmallestExpectedValue))
                                            {
                                                if (!oDataReader.IsDBNull(kvp.Key))
                                                {
                                                    decimal deValue = oDataReader.GetDecimalSafe(kvp.Key);
                                                    decimal deLimit = new decimal(-9);
                                                    // Zero is skipped, which changes nothing here
                                                    // because zero lies inside −9 to 99. For example,
                                                    // −10 fails this test and 100 fails the upper test,
                                                    // and each is logged as an error.
                                                    if (deValue != 0 && oDataReader.FieldValueIsLess<decimal>(kvp.Key, deLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wpayes", oDataReader, string.Format("Field 'wpayes.we_number' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", deValue), "id", "Id", bFirstIssue);
                                                        bFirstIssue = false;
                                                    }
                                                }
                                            }

                                            // Check for largest value
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForLargestExpectedValue))
                                            {
                                                if (!oDataReader.IsDBNull(kvp.Key))
                                                {
                                                    decimal deValue = oDataReader.GetDecimalSafe(kvp.Key);
                                                    decimal deLimit = new decimal(99);
                                                    // FieldValueIsGreater reads the field again by
                                                    // ordinal; deValue is used only for the message
                                                    // text.
                                                    if (deValue != 0 && oDataReader.FieldValueIsGreater<decimal>(kvp.Key, deLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wpayes", oDataReader, string.Format("Field 'wpayes.we_number' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", deValue), "id", "Id", bFirstIssue);
                                                        bFirstIssue = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Unlike we_number, values outside −9999 to 99999 are
                                        // logged as warnings, not errors.
                                        case "we_intx":
                                            // Check for smallest value
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForSmallestExpectedValue))
                                            {
                                                if (!oDataReader.IsDBNull(kvp.Key))
                                                {
                                                    decimal deValue = oDataReader.GetDecimalSafe(kvp.Key);
                                                    decimal deLimit = new decimal(-9999);
                                                    // For example, −10000 is below the limit and logs a
                                                    // warning, while −9999 passes.
                                                    if (deValue != 0 && oDataReader.FieldValueIsLess<decimal>(kvp.Key, deLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpayes", oDataReader, string.Format("Field 'wpayes.we_intx' value '{0}' is less than the expected minimum value '-9999' for this field", deValue), "id", "Id", bFirstIssue);
                                                        bFirstIssue = false;
                                                    }
                                                }
                                            }

                                            // Check for largest value
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForLargestExpectedValue))
                                            {
                                                if (!oDataReader.IsDBNull(kvp.Key))
                                                {
                                                    decimal deValue = oDataReader.GetDecimalSafe(kvp.Key);
                                                    decimal deLimit = new decimal(99999);
                                                    if (deValue != 0 && oDataReader.FieldValueIsGreater<decimal>(kvp.Key, deLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpayes", oDataReader, string.Format("Field 'wpayes.we_intx' value '{0}' is greater than the expected maximum value '99999' for this field", deValue), "id", "Id", bFirstIssue);
                                                        bFirstIssue = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Values outside −999999999 to 9999999999 are logged as
                                        // warnings.
                                        case "we_cmbw":
                                            // Check for smallest value
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForSmallestExpectedValue))
                                            {
                                                if (!oDataReader.IsDBNull(kvp.Key))
                                                {
                                                    decimal deValue = oDataReader.GetDecimalSafe(kvp.Key);
                                                    decimal deLimit = new decimal(-999999999);
                                                    if (deValue != 0 && oDataReader.FieldValueIsLess<decimal>(kvp.Key, deLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpayes", oDataReader, string.Format("Field 'wpayes.we_cmbw' value '{0}' is less than the expected minimum value '-999999999' for this field", deValue), "id", "Id", bFirstIssue);
                                                        bFirstIssue = false;
                                                    }
                                                }
                                            }

                                            // Check for largest value
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForLargestExpectedValue))
                                            {
                                                if (!oDataReader.IsDBNull(kvp.Key))
                                                {
                                                    decimal deValue = oDataReader.GetDecimalSafe(kvp.Key);
                                                    // The literal is larger than an int, so it is a long
                                                    // and builds the decimal through the long
                                                    // constructor.
                                                    decimal deLimit = new decimal(9999999999);
                                                    if (deValue != 0 && oDataReader.FieldValueIsGreater<decimal>(kvp.Key, deLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpayes", oDataReader, string.Format("Field 'wpayes.we_cmbw' value '{0}' is greater than the expected maximum value '9999999999' for this field", deValue), "id", "Id", bFirstIssue);
                                                        bFirstIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed after the loop ends, whether through cancellation
                        // or end of data, and before the duplicate query opens a new one.
                        oDataReader.Close();
                        oDataReader = null;
                    }

                    // Closes the timing key opened before the scan, including when no reader was
                    // returned.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wpayes,Summary,Invalid values");
                }

                // Check for Duplicates Here
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wpayes,Summary,Duplicates");

                    // Cancellation is tested once here; the loop over duplicate groups does not
                    // check it again.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Skipped during a pre-migration check and when the table has no id
                        // column.
                        if (!IsPreMigrationHealthCheck && FieldNames.Contains("id")) 
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Returns one row for each id value that appears more than once,
                            // together with its count.
                            OleDbDataReader oDataReader = Database.GetDataReader("SELECT id, count(*) FROM wpayes GROUP BY id HAVING count(*) > 1", "wpayes", "");
                            if (oDataReader != null)
                            {
                                int iRecordCount = 0;

                                while (oDataReader.Read())
                                {
                                    // The first-issue flag is true for the first group and again
                                    // whenever the counter resets. For example, rows 1 and 100001
                                    // both pass true.
                                    HealthCheckerFeedback.LogTableError("wpayes", oDataReader, "Duplicate values '" + oDataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", iRecordCount == 0);

                                    iRecordCount++;
                                    if (iRecordCount == 100000)
                                        iRecordCount = 0;
                                }

                                // Closes the duplicate reader before the phase ends.
                                oDataReader.Close();
                                oDataReader = null;
                            }
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wpayes,Summary,Duplicates");
                }
            }

            // Always reached, whether the table was missing, the process was cancelled, or no
            // rules ran.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
