/*
 * Checks the pview table of a company database on SQL Server and reports row problems through
 * HealthCheckerFeedback, inside one logged phase that is always opened and closed. Field names are
 * read first and turned into three lists: GUID fields, date fields with their column ordinals, and
 * fields that must not be empty. Each list is filled only for columns that are present and, where
 * gated, for rules that DoCheckRule enables. If any list has entries, one full-table scan reads
 * every row and runs the checks on each row until the scan ends or the run is cancelled. Two
 * grouping queries then report duplicated id and pv_code values when the Duplicates rule is on.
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
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {

        /// <summary>
        /// Runs every check for pview. When the table is missing, only the phase start and end are
        /// logged. Each reader is closed before the next query opens.
        /// </summary>
        private void ValidateTable_pview()
        {
            HealthCheckerFeedback.LogPhaseStart("Table pview", "pview", "Purchase View");

            if (Database.DoesTableExist("pview"))
            {
                // The returned array is used both for existence tests (Contains) and for column
                // ordinals (GetArrayIndex), so its order is relied on to match the column order
                // returned by SELECT * below.
                string[] fieldNames = Database.GetAllFieldNames("pview", "");
                List<string> uniqueGuidFields = new List<string>();
                // id is read as a GUID field only when the InvalidGuid rule is on. Reading it in
                // the scan is what surfaces values the provider cannot read.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidGuid) && fieldNames.Contains("id"))
                    uniqueGuidFields.Add("id");

                // Each entry pairs a column ordinal (Key) with a column name (Value). The ordinal
                // is what IsDBNull and GetDateTime receive during the scan.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.UnexpectedMaximumDate) && fieldNames.Contains("datecreated"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.UnexpectedMaximumDate) && fieldNames.Contains("datemodified"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));

                // These are not allowed to be blank
                List<KeyValuePair<int, string>> checkEmptyValueFields = new List<KeyValuePair<int, string>>();
                // These six entries are added whatever the rules are. The EmptyValue rule is
                // tested per row inside the switch instead, so any of these columns existing makes
                // the scan below run, and whether it logs anything depends on that per-row test.
                if (fieldNames.Contains("id")) checkEmptyValueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) checkEmptyValueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) checkEmptyValueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state")) checkEmptyValueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("pv_code")) checkEmptyValueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pv_code"), "pv_code"));
                if (fieldNames.Contains("pv_name")) checkEmptyValueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pv_name"), "pv_name"));

                // The scan runs only when at least one list has an entry. Start and end times are
                // logged around it even if the reader comes back null.
                if (uniqueGuidFields.Count > 0 || dateFields.Count > 0 || checkEmptyValueFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pview,Summary,Invalid values");
                    // Every column of every row is read in one pass. A null reader skips the scan
                    // without logging a finding.
                    var dataReader = Database.GetDataReader("SELECT * FROM [pview]", "pview", "");

                    if (dataReader != null)
                    {
                        // loopBatch counts GUID field reads, not rows, and triggers a progress
                        // message every 100000 reads. With no GUID fields in the list, no progress
                        // messages appear. progressBatch numbers those messages.
                        int loopBatch = 0;
                        // Starts true and is cleared after the first GUID or empty-value finding,
                        // then stays false for the rest of the scan. As a result, only that first
                        // finding is logged with the flag set. Date findings always pass true
                        // instead.
                        bool showFieldColumnAndValue = true;
                        int progressBatch = 0;
                        // Holds the last GUID value read. Only a throw during that read matters to
                        // the code below, because the value is not used afterwards.
                        string displayString = string.Empty;
                        // Cancellation is tested before each row, so a cancel stops the scan at a
                        // row boundary and the reader is still closed afterwards.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // Collects the names of GUID fields whose read threw
                            // InvalidOperationException in this row. The empty-value check skips
                            // those fields for the same row, so one unreadable value is not
                            // reported twice.
                            List<string> uniqueFieldsProcessed = new List<string>();

                            // Check GUID fields
                            foreach (string uniqueGuidField in uniqueGuidFields)
                            {
                                try
                                {
                                    // Converting the provider's value to text is where an
                                    // unreadable stored value throws, which the handlers below
                                    // catch.
                                    displayString = dataReader[uniqueGuidField].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    // The decimal-conversion message is matched by its prefix and
                                    // replaced with a plainer explanation of an oversized value.
                                    // Any other InvalidOperationException is logged with its own
                                    // message.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("pview", dataReader, "Cannot read value from 'pview." + uniqueGuidField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", showFieldColumnAndValue);
                                    else
                                        HealthCheckerFeedback.LogTableError("pview", dataReader, "Cannot read value from 'pview." + uniqueGuidField + "'. Reason: " + e.Message + ".", "id", "Id", showFieldColumnAndValue);
                                    // Only this branch marks the field as processed. An exception
                                    // caught by the general handler below is logged, but the empty
                                    // check still runs on that field.
                                    uniqueFieldsProcessed.Add(uniqueGuidField);
                                    showFieldColumnAndValue = false;
                                }
                                catch (Exception e)
                                {
                                    HealthCheckerFeedback.LogTableError("pview", dataReader, "Cannot read value from 'pview." + uniqueGuidField + "'. Reason: " + e.Message + ".", "id", "Id", showFieldColumnAndValue);
                                    showFieldColumnAndValue = false;
                                }
                                // Example: with only id in the list, the 100000th row logs "batch
                                // 1" and the 200000th logs "batch 2". loopBatch restarts at 0 each
                                // time.
                                loopBatch++;

                                if (loopBatch == 100000)
                                {
                                    progressBatch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", progressBatch));
                                    loopBatch = 0;
                                }
                            }

                            // Check date fields contents for older date
                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                // Null dates are skipped here because the empty checks handle
                                // them. Years from 1753 to 1898 give a warning and earlier years
                                // give an error. For example, 15/03/1600 is an error, 01/01/1850
                                // is a warning and 01/01/1899 passes.
                                if (!dataReader.IsDBNull(dateField.Key))
                                {
                                    if (dataReader.GetDateTime(dateField.Key).Year < 1899)
                                    {
                                        DateTime dateValue = dataReader.GetDateTime(dateField.Key);
                                        if (dateValue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("pview", dataReader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else 
                                        HealthCheckerFeedback.LogTableWarning("pview", dataReader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }
                            // Check fields contents for empty value
                            bool recordHasValues = fieldNames.Contains("state") && dataReader["state"].ToString() == "2";
                            // recordHasValues is true only when a state column exists and its text
                            // is "2". For such rows, the empty-value findings below are logged as
                            // warnings rather than errors.
                            foreach (KeyValuePair<int, string> checkEmptyValueField in checkEmptyValueFields)
                            {
                                // Skips a field already reported as unreadable in this row.
                                if (!uniqueFieldsProcessed.Contains(checkEmptyValueField.Value))
                                {
                                    switch (checkEmptyValueField.Value)
                                    {
                                        #region [ id ]
                                        case "id":
                                            // id counts as empty when it is null, or when it reads
                                            // as 0 outside a pre-migration check. In a
                                            // pre-migration check, an id of 0 passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                            {
                                                if (dataReader.IsDBNull(checkEmptyValueField.Key) || (dataReader.GetInt32Safe(checkEmptyValueField.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (recordHasValues)
                                                        HealthCheckerFeedback.LogTableWarning("pview", dataReader, "Field 'pview.id' value is empty but should have a value", "id", "Id", showFieldColumnAndValue);
                                                    else 
                                                    HealthCheckerFeedback.LogTableError("pview", dataReader, "Field 'pview.id' value is empty but should have a value", "id", "Id", showFieldColumnAndValue);
                                                    showFieldColumnAndValue = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region [ datecreated ]
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                            {
                                                // A date equal to VariantBlankDate is treated as
                                                // blank, just like a null; datemodified below uses
                                                // the same test.
                                                if (dataReader.IsDBNull(checkEmptyValueField.Key) || dataReader.GetDateTime(checkEmptyValueField.Key) == VariantBlankDate)
                                                {
                                                    if (recordHasValues)
                                                        HealthCheckerFeedback.LogTableWarning("pview", dataReader, "Field 'pview.datecreated' value is empty but should have a value", "id", "Id", showFieldColumnAndValue);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pview", dataReader, "Field 'pview.datecreated' value is empty but should have a value", "id", "Id", showFieldColumnAndValue);
                                                    showFieldColumnAndValue = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region [ datemodified ]
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                            {
                                                if (dataReader.IsDBNull(checkEmptyValueField.Key) || dataReader.GetDateTime(checkEmptyValueField.Key) == VariantBlankDate)
                                                {
                                                    if (recordHasValues)
                                                        HealthCheckerFeedback.LogTableWarning("pview", dataReader, "Field 'pview.datemodified' value is empty but should have a value", "id", "Id", showFieldColumnAndValue);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pview", dataReader, "Field 'pview.datemodified' value is empty but should have a value", "id", "Id", showFieldColumnAndValue);
                                                    showFieldColumnAndValue = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region [ state ]
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                            {
                                                // state counts as empty when it is null or when
                                                // GetInt16Safe reads it as 0.
                                                if (dataReader.IsDBNull(checkEmptyValueField.Key) || dataReader.GetInt16Safe(checkEmptyValueField.Key) == 0)
                                                {
                                                    if (recordHasValues)
                                                        HealthCheckerFeedback.LogTableWarning("pview", dataReader, "Field 'pview.state' value is empty but should have a value", "id", "Id", showFieldColumnAndValue);
                                                    else 
                                                    HealthCheckerFeedback.LogTableError("pview", dataReader, "Field 'pview.state' value is empty but should have a value", "id", "Id", showFieldColumnAndValue);
                                                    showFieldColumnAndValue = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region [ pv_code ]
                                        case "pv_code":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                            {
                                                // An empty string counts as missing, the same as
                                                // null. pv_name below uses the same test.
                                                if (dataReader.IsDBNull(checkEmptyValueField.Key) || dataReader.GetStringSafe(checkEmptyValueField.Key) == string.Empty)
                                                {
                                                    if (recordHasValues)
                                                        HealthCheckerFeedback.LogTableWarning("pview", dataReader, "Field 'pview.pv_code' value is empty but should have a value", "id", "Id", showFieldColumnAndValue);
                                                    else 
                                                    HealthCheckerFeedback.LogTableError("pview", dataReader, "Field 'pview.pv_code' value is empty but should have a value", "id", "Id", showFieldColumnAndValue);
                                                    showFieldColumnAndValue = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region [ pv_name ]
                                        case "pv_name":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                            {
                                                if (dataReader.IsDBNull(checkEmptyValueField.Key) || dataReader.GetStringSafe(checkEmptyValueField.Key) == string.Empty)
                                                {
                                                    if (recordHasValues)
                                                        HealthCheckerFeedback.LogTableWarning("pview", dataReader, "Field 'pview.pv_name' value is empty but should have a value", "id", "Id", showFieldColumnAndValue);
                                                    else 
                                                    HealthCheckerFeedback.LogTableError("pview", dataReader, "Field 'pview.pv_name' value is empty but should have a value", "id", "Id", showFieldColumnAndValue);
                                                    showFieldColumnAndValue = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                    }
                                }
                            }
                        }
                        // The reader is closed here, before the duplicate queries open their own.
                        dataReader.Close();
                        dataReader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.pview,Summary,Invalid values");
                }

                // The duplicate checks run independently of the scan above, including when the
                // scan did not run.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    // id duplicates are skipped in a pre-migration check. Both the id and pv_code
                    // checks are skipped once the run is cancelled, but cancellation is not tested
                    // again while their rows are being read.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pview,Summary,Duplicates");
                    // Check 'id' for duplicates
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each returned row is one id value that occurs more than once, together
                        // with its count. A value appearing three times yields one row, not two.
                        var dataReader = Database.GetDataReader("SELECT [id], count(*) FROM [pview] GROUP BY [id] HAVING count(*) > 1", "pview", "");
                        if (dataReader != null)
                        {
                            // loopBatch == 0 is true for the first row and for every 100000th row
                            // after it. The flag passed to LogTableError is therefore set on rows
                            // 1, 100001, 200001 and so on.
                            int loopBatch = 0;
                            while (dataReader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("pview", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", loopBatch == 0);
                                loopBatch++;
                                if (loopBatch == 100000) loopBatch = 0;
                            }
                            dataReader.Close();
                            dataReader = null;
                        }
                    }

                    // Check 'pv_code' for duplicates
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("pv_code"))
                    {                        
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Uses the same grouping as for id, applied to pv_code and reported under
                        // the "View Code" label.
                        var dataReader = Database.GetDataReader("SELECT [pv_code], count(*) FROM [pview] GROUP BY [pv_code] HAVING count(*) > 1", "pview", "");
                        if (dataReader != null)
                        {
                            int loopBatch = 0;
                            while (dataReader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("pview", dataReader, "Duplicate values '" + dataReader.GetExpression("pv_code") + "' found in 'pv_code'. This should be unique.", "pv_code", "View Code", loopBatch == 0);
                                loopBatch++;
                                if (loopBatch == 100000) loopBatch = 0;
                            }
                            dataReader.Close();
                            dataReader = null;
                        }                        
                    }

                    // The end time is logged even when the run was cancelled before either
                    // duplicate query.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.pview,Summary,Duplicates");
                }
            }

            // Pairs with LogPhaseStart and runs whether or not the table exists.
            HealthCheckerFeedback.LogPhaseEnd();
        }

    }
}
