using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Instance of class to perform specific checks on a SQL Server database
    /// </summary>
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Called to validate specific entries in table: fassex
        /// </summary>
        private void ValidateTable_fassex()
        {
            // Log feedback
            HealthCheckerFeedback.LogPhaseStart("Table fassex", "fassex", "Asset Details");

            // Ensure the table exists
            if (this.Database.DoesTableExist("fassex"))
            {
                // Get all the field names in the table
                string[] sFieldNames = this.Database.GetAllFieldNames("fassex", "");

                // Get all the fields that we need to check for invalid values
                List<string> oInvalidCheckFields = new List<string>();
                // A field is added only if the column exists, so a table with fewer columns is
                // checked only on the columns it has. The same pattern holds for the other lists.
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDecimals) && sFieldNames.Contains("id"))
                    oInvalidCheckFields.Add("id");
                // Each decimal field checked here is also in the missing-value list below. If its
                // read fails on the provider's decimal conversion, its range checks are skipped
                // for that row.
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDecimals) && sFieldNames.Contains("fe_tmiles"))
                    oInvalidCheckFields.Add("fe_tmiles");
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDecimals) && sFieldNames.Contains("fe_bmiles"))
                    oInvalidCheckFields.Add("fe_bmiles");
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDecimals) && sFieldNames.Contains("fe_pmiles"))
                    oInvalidCheckFields.Add("fe_pmiles");
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDecimals) && sFieldNames.Contains("fe_mntcost"))
                    oInvalidCheckFields.Add("fe_mntcost");
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDecimals) && sFieldNames.Contains("fe_repval"))
                    oInvalidCheckFields.Add("fe_repval");

                // Get all the fields that we need to check for missing dates
                List<KeyValuePair<int, string>> oInvalidDateFields = new List<KeyValuePair<int, string>>();
                // The index stored with each name is later used as the reader ordinal. This relies
                // on GetAllFieldNames returning the columns in the same order as "SELECT *"
                // returns them.
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDates) && sFieldNames.Contains("datecreated"))
                    oInvalidDateFields.Add(new KeyValuePair<int, string>(sFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDates) && sFieldNames.Contains("datemodified"))
                    oInvalidDateFields.Add(new KeyValuePair<int, string>(sFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDates) && sFieldNames.Contains("fe_leased"))
                    oInvalidDateFields.Add(new KeyValuePair<int, string>(sFieldNames.GetArrayIndex("fe_leased"), "fe_leased"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDates) && sFieldNames.Contains("fe_regdate"))
                    oInvalidDateFields.Add(new KeyValuePair<int, string>(sFieldNames.GetArrayIndex("fe_regdate"), "fe_regdate"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDates) && sFieldNames.Contains("fe_rfldate"))
                    oInvalidDateFields.Add(new KeyValuePair<int, string>(sFieldNames.GetArrayIndex("fe_rfldate"), "fe_rfldate"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDates) && sFieldNames.Contains("fe_motdate"))
                    oInvalidDateFields.Add(new KeyValuePair<int, string>(sFieldNames.GetArrayIndex("fe_motdate"), "fe_motdate"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDates) && sFieldNames.Contains("fe_wardat"))
                    oInvalidDateFields.Add(new KeyValuePair<int, string>(sFieldNames.GetArrayIndex("fe_wardat"), "fe_wardat"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDates) && sFieldNames.Contains("fe_mntdat"))
                    oInvalidDateFields.Add(new KeyValuePair<int, string>(sFieldNames.GetArrayIndex("fe_mntdat"), "fe_mntdat"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDates) && sFieldNames.Contains("fe_repdate"))
                    oInvalidDateFields.Add(new KeyValuePair<int, string>(sFieldNames.GetArrayIndex("fe_repdate"), "fe_repdate"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDates) && sFieldNames.Contains("fe_milesd"))
                    oInvalidDateFields.Add(new KeyValuePair<int, string>(sFieldNames.GetArrayIndex("fe_milesd"), "fe_milesd"));

                // Get fields that need to be check for missing values
                List<KeyValuePair<int, string>> oMissingValuesCheckFields = new List<KeyValuePair<int, string>>();
                // These fields are added whatever rules are on. Each case in the switch below
                // checks its own rule, so this list can be non-empty even when every rule is off.
                // In that case the table is still read in full.
                if (sFieldNames.Contains("id"))
                    oMissingValuesCheckFields.Add(new KeyValuePair<int, string>(sFieldNames.GetArrayIndex("id"), "id"));
                if (sFieldNames.Contains("datecreated"))
                    oMissingValuesCheckFields.Add(new KeyValuePair<int, string>(sFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (sFieldNames.Contains("datemodified"))
                    oMissingValuesCheckFields.Add(new KeyValuePair<int, string>(sFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (sFieldNames.Contains("state"))
                    oMissingValuesCheckFields.Add(new KeyValuePair<int, string>(sFieldNames.GetArrayIndex("state"), "state"));
                if (sFieldNames.Contains("fe_tmiles"))
                    oMissingValuesCheckFields.Add(new KeyValuePair<int, string>(sFieldNames.GetArrayIndex("fe_tmiles"), "fe_tmiles"));
                if (sFieldNames.Contains("fe_bmiles"))
                    oMissingValuesCheckFields.Add(new KeyValuePair<int, string>(sFieldNames.GetArrayIndex("fe_bmiles"), "fe_bmiles"));
                if (sFieldNames.Contains("fe_pmiles"))
                    oMissingValuesCheckFields.Add(new KeyValuePair<int, string>(sFieldNames.GetArrayIndex("fe_pmiles"), "fe_pmiles"));
                if (sFieldNames.Contains("fe_mntcost"))
                    oMissingValuesCheckFields.Add(new KeyValuePair<int, string>(sFieldNames.GetArrayIndex("fe_mntcost"), "fe_mntcost"));
                if (sFieldNames.Contains("fe_repval"))
                    oMissingValuesCheckFields.Add(new KeyValuePair<int, string>(sFieldNames.GetArrayIndex("fe_repval"), "fe_repval"));

                // Do we need to do any invalid value of field checks?
                if (oInvalidCheckFields.Count > 0 || oInvalidDateFields.Count > 0 || oMissingValuesCheckFields.Count > 0)
                {
                    // Log progress
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // Log feedback. This will track how long what we are doing takes
                    HealthCheckerFeedback.LogStartTime("DHC.Table.fassex" + ",Summary,Invalid values");

                    // Open the data source
                    SqlDataReader oDataReader = this.Database.GetDataReader("SELECT * FROM [fassex]", "fassex", "");
                    // If no reader comes back, no row is checked, but the end time below is still
                    // logged, so the start and end times stay paired.
                    if (oDataReader != null)
                    {
                        // To help with the checking batch the progresses feedback. Rather than
                        // updating the feedback interface after every value read we update it
                        // after every X values read
                        int nRowCount = 0;
                        // Starts true and is set false after the first problem logged anywhere in
                        // the scan. It is never set back to true for later rows. It is passed as
                        // the last argument to the table error and warning calls.
                        bool bPassingValue = true;
                        int nBatchNumber = 0;

                        // Loop checking all the records
                        string sValue = String.Empty;
                        // Cancellation is checked before each row is read. A cancelled scan still
                        // drops out to close the reader and log the end time.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && oDataReader.Read())
                        {
                            // This list is rebuilt for every row, so a field skipped because of an
                            // unreadable value in one row is still checked in the next row.
                            List<string> oInvalidCheckedFields = new List<string>();
                            bool bDeleted;

                            // Loop checking the decimal fields can be read
                            foreach (string sField in oInvalidCheckFields)
                            {
                                // Get the field value
                                try
                                {
                                    // Reading each value through the indexer and ToString makes
                                    // the provider convert it, so a stored value outside what the
                                    // provider can turn into a decimal fails here, inside the try,
                                    // and not later in the range checks.
                                    sValue = oDataReader[sField].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    // This error is raised if the value does not look like a proper 
                                    // decimal value. A value can be decimal yet too large to 
                                    // convert into a decimal. This might also be a result of an
                                    // overflow error.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("fassex", oDataReader,
                                            "Cannot read value from 'fassex." + sField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                                 "id", "Id", bPassingValue);
                                    else
                                        HealthCheckerFeedback.LogTableError("fassex", oDataReader,
                                            "Cannot read value from 'fassex." + sField + "'. Reason: " + e.Message + ".",
                                                 "id", "Id", bPassingValue);

                                    // Only this path puts the field on the per-row skip list, so
                                    // the missing-value and range checks below do not try to read
                                    // the same value again for this row. A field that fails with
                                    // any other exception is not added, so those checks still read
                                    // it.
                                    oInvalidCheckedFields.Add(sField);
                                    bPassingValue = false;
                                }
                                catch (Exception e)
                                {
                                    HealthCheckerFeedback.LogTableError("fassex", oDataReader,
                                        "Cannot read value from 'fassex." + sField + "'. Reason: " + e.Message + ".",
                                             "id", "Id", bPassingValue);

                                    // Not adding the field to the skip list means the range checks
                                    // below for this row still read this field.
                                    bPassingValue = false;
                                }

                                //  Increase the feedback count
                                nRowCount++;
                                // The counter goes up once per decimal field read, not once per
                                // row. With all six decimal fields present, the 100,000th read
                                // comes during row 16,667 (16,666 × 6 + 4), and then every further
                                // 100,000 reads. If the decimal check rule is off, the list is
                                // empty and no batch messages are logged.
                                if (nRowCount == 100000)
                                {
                                    // Update the batch number and log progress
                                    nBatchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", nBatchNumber));
                                    // The counter goes back to zero, so the next batch message
                                    // comes after another 100,000 reads.
                                    nRowCount = 0;
                                }
                            }

                            // Loop checking the date fields
                            foreach (KeyValuePair<int, string> oDateField in oInvalidDateFields)
                            {
                                // The year is tested here before the value is read a second time,
                                // so only old dates go into the branch. Dates from 1753 up to 1898
                                // are warnings; for example, 1850 gives a warning and 1700 gives
                                // an error. 1753 is the earliest year the SQL Server datetime type
                                // can hold. The last argument to the log calls is always true
                                // here, and these checks never change bPassingValue.
                                if (!oDataReader.IsDBNull(oDateField.Key) && oDataReader.GetDateTime(oDateField.Key).Year < 1899)
                                {
                                    DateTime oDate = oDataReader.GetDateTime(oDateField.Key);
                                    // A date before 1753 is logged as an error, not a warning.
                                    if (oDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("fassex", oDataReader,
                                            "Invalid date '" + oDate.ToString("dd/MM/yyyy") + "' in field '" + oDateField.Value + "'. Cannot have a date prior to 01/01/1753.",
                                                 "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("fassex", oDataReader,
                                            "Suspect date '" + oDate.ToString("dd/MM/yyyy") + "' in field '" + oDateField.Value + "'. Very old date encountered.",
                                                 "id", "Unique ID", true);
                                }
                            }

                            // Deleted records only raise warnings
                            bDeleted = sFieldNames.Contains("state") && oDataReader["state"].ToString() == "2";

                            // Loop checking the fields for missing or out of range values
                            foreach (KeyValuePair<int, string> oField in oMissingValuesCheckFields)
                            {
                                // Skip fields whose value could not be read
                                if (oInvalidCheckedFields.Contains(oField.Value))
                                    continue;

                                // Each name appears in the list at most once. A name with no case
                                // here would be ignored.
                                switch (oField.Value)
                                {
                                    case "id":
                                        // Every case checks its own rule, so turning off one rule
                                        // leaves the other checks on the same field running.
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForMissingValues))
                                        {
                                            // A zero id counts as missing only when this is not a
                                            // pre-migration check. In a pre-migration check, only
                                            // NULL counts.
                                            if (oDataReader.IsDBNull(oField.Key) || (oDataReader.GetInt32Safe(oField.Key) == 0 && !this.IsPreMigrationHealthCheck))
                                            {
                                                // A row whose state is "2" gets warnings instead of
                                                // errors here. This applies only to the
                                                // missing-value cases. The range checks log the same
                                                // way whether or not the row has state "2".
                                                if (bDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("fassex", oDataReader, "Field 'fassex.id' value is empty but should have a value", "id", "Id", bPassingValue);
                                                else
                                                    HealthCheckerFeedback.LogTableError("fassex", oDataReader, "Field 'fassex.id' value is empty but should have a value", "id", "Id", bPassingValue);
                                                bPassingValue = false;
                                            }
                                        }
                                        break;
                                    case "datecreated":
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForMissingValues))
                                        {
                                            // Besides NULL, a value equal to VariantBlankDate also
                                            // counts as empty.
                                            if (oDataReader.IsDBNull(oField.Key) || oDataReader.GetDateTime(oField.Key) == this.VariantBlankDate)
                                            {
                                                if (bDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("fassex", oDataReader, "Field 'fassex.datecreated' value is empty but should have a value", "id", "Id", bPassingValue);
                                                else
                                                    HealthCheckerFeedback.LogTableError("fassex", oDataReader, "Field 'fassex.datecreated' value is empty but should have a value", "id", "Id", bPassingValue);
                                                bPassingValue = false;
                                            }
                                        }
                                        break;
                                    case "datemodified":
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForMissingValues))
                                        {
                                            if (oDataReader.IsDBNull(oField.Key) || oDataReader.GetDateTime(oField.Key) == this.VariantBlankDate)
                                            {
                                                if (bDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("fassex", oDataReader, "Field 'fassex.datemodified' value is empty but should have a value", "id", "Id", bPassingValue);
                                                else
                                                    HealthCheckerFeedback.LogTableError("fassex", oDataReader, "Field 'fassex.datemodified' value is empty but should have a value", "id", "Id", bPassingValue);
                                                bPassingValue = false;
                                            }
                                        }
                                        break;
                                    case "state":
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForMissingValues))
                                        {
                                            // A state of 0 counts as missing. Because the deleted
                                            // test compares against "2", a row with state 0 is
                                            // reported as an error and never as a warning.
                                            if (oDataReader.IsDBNull(oField.Key) || oDataReader.GetInt16Safe(oField.Key) == 0)
                                            {
                                                if (bDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("fassex", oDataReader, "Field 'fassex.state' value is empty but should have a value", "id", "Id", bPassingValue);
                                                else
                                                    HealthCheckerFeedback.LogTableError("fassex", oDataReader, "Field 'fassex.state' value is empty but should have a value", "id", "Id", bPassingValue);
                                                bPassingValue = false;
                                            }
                                        }
                                        break;
                                    case "fe_tmiles":
                                        // Here NULL is allowed. Only a non-zero value outside the
                                        // range is reported.
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForMinimumValues))
                                        {
                                            if (!oDataReader.IsDBNull(oField.Key))
                                            {
                                                // This branch runs only for a non-null value, so
                                                // NULL is never tested against the range limits.
                                                decimal nValue = oDataReader.GetDecimalSafe(oField.Key);
                                                decimal nMinimum = -999999999m;
                                                // Zero is skipped before the range is tested. The
                                                // comparison itself is done by FieldValueIsLess on
                                                // the raw field, and nValue is used only for the
                                                // zero test and the message. The minimum has one
                                                // digit fewer than the maximum. For example,
                                                // -1,000,000,000 fails this check, while
                                                // 9,999,999,999 passes the maximum check below.
                                                if (nValue != decimal.Zero && oDataReader.FieldValueIsLess<decimal>(oField.Key, nMinimum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fassex", oDataReader, String.Format("Field 'fassex.fe_tmiles' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", nValue), "id", "Id", bPassingValue);
                                                    bPassingValue = false;
                                                }
                                            }
                                        }
                                        // The maximum check reads the value again and runs on its
                                        // own. One value can therefore be reported under both
                                        // rules only if it fails both comparisons.
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForMaximumValues))
                                        {
                                            if (!oDataReader.IsDBNull(oField.Key))
                                            {
                                                decimal nValue = oDataReader.GetDecimalSafe(oField.Key);
                                                decimal nMaximum = 9999999999m;
                                                if (nValue != decimal.Zero && oDataReader.FieldValueIsGreater<decimal>(oField.Key, nMaximum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fassex", oDataReader, String.Format("Field 'fassex.fe_tmiles' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", nValue), "id", "Id", bPassingValue);
                                                    bPassingValue = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "fe_bmiles":
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForMinimumValues))
                                        {
                                            if (!oDataReader.IsDBNull(oField.Key))
                                            {
                                                decimal nValue = oDataReader.GetDecimalSafe(oField.Key);
                                                decimal nMinimum = -999999999m;
                                                if (nValue != decimal.Zero && oDataReader.FieldValueIsLess<decimal>(oField.Key, nMinimum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fassex", oDataReader, String.Format("Field 'fassex.fe_bmiles' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", nValue), "id", "Id", bPassingValue);
                                                    bPassingValue = false;
                                                }
                                            }
                                        }
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForMaximumValues))
                                        {
                                            if (!oDataReader.IsDBNull(oField.Key))
                                            {
                                                decimal nValue = oDataReader.GetDecimalSafe(oField.Key);
                                                decimal nMaximum = 9999999999m;
                                                if (nValue != decimal.Zero && oDataReader.FieldValueIsGreater<decimal>(oField.Key, nMaximum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fassex", oDataReader, String.Format("Field 'fassex.fe_bmiles' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", nValue), "id", "Id", bPassingValue);
                                                    bPassingValue = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "fe_pmiles":
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForMinimumValues))
                                        {
                                            if (!oDataReader.IsDBNull(oField.Key))
                                            {
                                                decimal nValue = oDataReader.GetDecimalSafe(oField.Key);
                                                decimal nMinimum = -999999999m;
                                                if (nValue != decimal.Zero && oDataReader.FieldValueIsLess<decimal>(oField.Key, nMinimum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fassex", oDataReader, String.Format("Field 'fassex.fe_pmiles' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", nValue), "id", "Id", bPassingValue);
                                                    bPassingValue = false;
                                                }
                                            }
                                        }
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForMaximumValues))
                                        {
                                            if (!oDataReader.IsDBNull(oField.Key))
                                            {
                                                decimal nValue = oDataReader.GetDecimalSafe(oField.Key);
                                                decimal nMaximum = 9999999999m;
                                                if (nValue != decimal.Zero && oDataReader.FieldValueIsGreater<decimal>(oField.Key, nMaximum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("fassex", oDataReader, String.Format("Field 'fassex.fe_pmiles' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", nValue), "id", "Id", bPassingValue);
                                                    bPassingValue = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "fe_mntcost":
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForMinimumValues))
                                        {
                                            if (!oDataReader.IsDBNull(oField.Key))
                                            {
                                                decimal nValue = oDataReader.GetDecimalSafe(oField.Key);
                                                decimal nMinimum = -999999999999m;
                                                if (nValue != decimal.Zero && oDataReader.FieldValueIsLess<decimal>(oField.Key, nMinimum))
                                                {
                                                    // For this field and fe_repval, out-of-range values
                                                    // are logged as warnings, not errors, and the limits
                                                    // are wider: at least -999,999,999,999 and at most
                                                    // 9,999,999,999,999. Even so, they still set
                                                    // bPassingValue to false.
                                                    HealthCheckerFeedback.LogTableWarning("fassex", oDataReader, String.Format("Field 'fassex.fe_mntcost' value '{0}' is less than the expected minimum value '-999999999999' for this field", nValue), "id", "Id", bPassingValue);
                                                    bPassingValue = false;
                                                }
                                            }
                                        }
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForMaximumValues))
                                        {
                                            if (!oDataReader.IsDBNull(oField.Key))
                                            {
                                                decimal nValue = oDataReader.GetDecimalSafe(oField.Key);
                                                decimal nMaximum = 9999999999999m;
                                                if (nValue != decimal.Zero && oDataReader.FieldValueIsGreater<decimal>(oField.Key, nMaximum))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fassex", oDataReader, String.Format("Field 'fassex.fe_mntcost' value '{0}' is greater than the expected maximum value '9999999999999' for this field", nValue), "id", "Id", bPassingValue);
                                                    bPassingValue = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "fe_repval":
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForMinimumValues))
                                        {
                                            if (!oDataReader.IsDBNull(oField.Key))
                                            {
                                                decimal nValue = oDataReader.GetDecimalSafe(oField.Key);
                                                decimal nMinimum = -999999999999m;
                                                if (nValue != decimal.Zero && oDataReader.FieldValueIsLess<decimal>(oField.Key, nMinimum))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fassex", oDataReader, String.Format("Field 'fassex.fe_repval' value '{0}' is less than the expected minimum value '-999999999999' for this field", nValue), "id", "Id", bPassingValue);
                                                    bPassingValue = false;
                                                }
                                            }
                                        }
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForMaximumValues))
                                        {
                                            if (!oDataReader.IsDBNull(oField.Key))
                                            {
                                                decimal nValue = oDataReader.GetDecimalSafe(oField.Key);
                                                decimal nMaximum = 9999999999999m;
                                                if (nValue != decimal.Zero && oDataReader.FieldValueIsGreater<decimal>(oField.Key, nMaximum))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("fassex", oDataReader, String.Format("Field 'fassex.fe_repval' value '{0}' is greater than the expected maximum value '9999999999999' for this field", nValue), "id", "Id", bPassingValue);
                                                    bPassingValue = false;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }

                        // Release the connection
                        oDataReader.Close();
                        // The reader is closed before the duplicate query opens its own reader.
                        oDataReader = null;
                    }

                    // Log feedback. This will track how long what we are doing takes
                    HealthCheckerFeedback.LogEndTime("DHC.Table.fassex" + ",Summary,Invalid values");
                }

                // Should we check for duplicates
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
                {
                    //  Log feedback. This will track how long what we are doing takes
                    HealthCheckerFeedback.LogStartTime("DHC.Table.fassex" + ",Summary,Duplicates");

                    // Do the duplicates checking. Only do the checking if the database is not pre-migration
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !this.IsPreMigrationHealthCheck && sFieldNames.Contains("id"))
                    {
                        // Log progress
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Perform the sql that will identify the duplicates
                        SqlDataReader oDataReader = this.Database.GetDataReader("SELECT [id], count(*) FROM [fassex] GROUP BY [id] HAVING count(*) > 1", "fassex", "");
                        // A null reader skips the duplicate listing; the end time is still logged.
                        if (oDataReader != null)
                        {
                            // The last argument is true for the first duplicate and again for
                            // every 100,000th duplicate after it, that is, rows 1, 100,001,
                            // 200,001 and so on.
                            int pos = 0;
                            while (oDataReader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("fassex", oDataReader,
                                    "Duplicate values '" + oDataReader.GetExpression("id") + "' found in 'id'. This should be unique.",
                                         "id", "Id", pos == 0);
                                // The counter is separate from the scan counter above and counts
                                // duplicate ids, not field reads.
                                pos++;
                                if (pos == 100000)
                                    pos = 0;
                            }

                            // Release the connection
                            oDataReader.Close();
                            // The reader is closed here, before the end time for duplicates is
                            // logged.
                            oDataReader = null;
                        }
                    }

                    // Log feedback. This will track how long what we are doing takes
                    HealthCheckerFeedback.LogEndTime("DHC.Table.fassex" + ",Summary,Duplicates");
                }

            }

            // Log feedback
            HealthCheckerFeedback.LogPhaseEnd();
        }

    }
}
