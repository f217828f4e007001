#region Using.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.Data.SqlClient;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using System.ComponentModel.Composition;
#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    // This class health checks a FoxPro database. This database contains Opera's system data.
    partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
    {
        // Validate table.
        private void ValidateTable_sequsrgrp()
        {
            // The phase is started before the existence test, so a missing table still produces a
            // phase that the last line closes.
            HealthCheckerFeedback.LogPhaseStart("Table sequsrgrp", "sequsrgrp", "Notification User");

            // Does the table exist?
            if (Database.DoesTableExist("sequsrgrp") == true)
            {
                // Get field list.
                string[] FieldList = Database.GetAllFieldNames("sequsrgrp", "");

                // Strings.
                List<string> fieldNotBlank = new List<string>();
                // Every check is added only when its rule is enabled and the field exists in this
                // copy of the table. If none of the three lists gets an entry, the full table read
                // is skipped.
                if ((DoCheckRule(HealthCheckerRuleTypes.FieldNotBlank))&&
                    (FieldList.Contains("id")))
                    fieldNotBlank.Add("id");
                
                // Dates & Times.
                List<KeyValuePair<int, string>> dateChecks = new List<KeyValuePair<int, string>>();
                // Other.
                if ((DoCheckRule(HealthCheckerRuleTypes.ValidDates))&&
                    (FieldList.Contains("datecreated")))
                    dateChecks.Add(new KeyValuePair<int, string>(FieldList.GetArrayIndex("datecreated") + 1, "datecreated"));

                if ((DoCheckRule(HealthCheckerRuleTypes.ValidDates))&&
                    (FieldList.Contains("datemodified")))
                    dateChecks.Add(new KeyValuePair<int, string>(FieldList.GetArrayIndex("datemodified") + 1, "datemodified"));

                // Valid values.
                List<KeyValuePair<int, string>> requiredFields = new List<KeyValuePair<int, string>>();
                // Other.
                if (FieldList.Contains("id"))
                    requiredFields.Add(new KeyValuePair<int, string>(FieldList.GetArrayIndex("id") + 1, "id"));
                // Each index is shifted by one because the reader query puts recno ahead of the
                // table's own fields. So kvp.Key is the reader ordinal: the field at array index 0
                // is read at ordinal 1.
                if (FieldList.Contains("datecreated"))
                    requiredFields.Add(new KeyValuePair<int, string>(FieldList.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (FieldList.Contains("datemodified"))
                    requiredFields.Add(new KeyValuePair<int, string>(FieldList.GetArrayIndex("datemodified") + 1, "datemodified"));
                // State is added only as a required value. The archived test above reads it
                // separately for every row.
                if (FieldList.Contains("state"))
                    requiredFields.Add(new KeyValuePair<int, string>(FieldList.GetArrayIndex("state") + 1, "state"));
                
                // Perform checks.
                if ((fieldNotBlank.Count > 0) ||
                    (dateChecks.Count > 0) ||
                    (requiredFields.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This key must match the one given to LogEndTime after the scan, so the
                    // timing is paired.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.sequsrgrp,Summary,Invalid values");
                    // Read all data.
                    OleDbDataReader dataReaderTable = Database.GetDataReader("SELECT RecNo() as recno, * FROM sequsrgrp", "sequsrgrp", "");
                    // When no reader is returned, the scan is skipped, but the start and end times
                    // are still logged as a pair.
                    if (dataReaderTable != null)
                    {
                        // Both the cancel flag and the reader are checked before each row, so a
                        // cancellation stops the scan at the next row. The end time below is still
                        // logged.
                        int progress = 0;
                        // This flag is passed with each logged problem and cleared after the first
                        // read failure or empty value. Later problems for the rest of the table
                        // are then logged with false. The date checks always pass true and leave
                        // the flag unchanged.
                        bool fixableIssueFound = true;
                        
                        // Batch count.
                        int batchCount = 0;

                        // Field value.
                        string fieldValue = string.Empty;

                        // Iterate.
                        while ((HealthCheckerFeedback.Result.ProcessCancelled == false) &&
                            (dataReaderTable.Read()))
                        {
                            // Variables.
                            List<string> errorFields = new List<string>();

                            // Strings.
                            foreach (string s in fieldNotBlank)
                            {
                                // Get details.
                                try
                                {
                                    fieldValue = dataReaderTable[s].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // A numeric value too large for its field is recognised only
                                    // by the start of the provider's exception message, so a
                                    // reworded message falls through to the general text in the
                                    // else branch.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("sequsrgrp", dataReaderTable, "Cannot read value from 'sequsrgrp." + s + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", fixableIssueFound);
                                    else
                                        HealthCheckerFeedback.LogTableError("sequsrgrp", dataReaderTable, "Cannot read value from 'sequsrgrp." + s + "'. Reason: " + ex.Message + ".", "id", "Id", fixableIssueFound);

                                    // Add to error fields so it is not double counted.
                                    errorFields.Add(s);

                                    // No longer fixable issue after a field can't be read.
                                    fixableIssueFound = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("sequsrgrp", dataReaderTable, "Cannot read value from 'sequsrgrp." + s + "'. Reason: " + ex.Message + ".", "id", "Id", fixableIssueFound);
                                    fixableIssueFound = false;
                                }

                                // Progress.
                                progress++;
                                // The counter rises once per field checked for blanks, not once
                                // per row. A batch message is logged every 100000 of those reads,
                                // and the counter then restarts.
                                if (progress == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    progress = 0;
                                }
                            }

                            // Dates.
                            foreach (KeyValuePair<int, string> kvp in dateChecks)
                            {
                                if (dataReaderTable.IsDBNull(kvp.Key) == false)
                                {
                                    // Dates from 1899 onward pass. Anything earlier is read a
                                    // second time and graded: a year before 1753 is an error,
                                    // because 1753 is the earliest year a SQL Server datetime can
                                    // hold. A year from 1753 to 1898 is only a warning, so 1700 is
                                    // an error and 1800 is a warning.
                                    if (dataReaderTable.GetDateTime(kvp.Key).Year < 1899)
                                    {
                                        DateTime value = dataReaderTable.GetDateTime(kvp.Key);
                                        if (value.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("sequsrgrp", dataReaderTable, "Invalid date '" + value.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("sequsrgrp", dataReaderTable, "Suspect date '" + value.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Required values.
                            bool IsArchived = (FieldList.Contains("state")) &&
                                              (dataReaderTable["state"].ToString() == "2");
                            // When the state field exists and holds "2", the record is treated as
                            // archived, and every empty-value problem below is logged as a warning
                            // instead of an error.
                            foreach (KeyValuePair<int, string> kvp in requiredFields)
                            {
                                // A field is skipped here only when it failed to read with an
                                // InvalidOperationException, so one bad value is not reported
                                // again as empty. Fields that failed with any other exception are
                                // still checked below.
                                if (!errorFields.Contains(kvp.Value))
                                {
                                    switch (kvp.Value)
                                    {
                                        case "id":
                                            // A zero id counts as empty only outside a
                                            // pre-migration check. A null id is reported in both
                                            // cases.
                                            if ((DoCheckRule(HealthCheckerRuleTypes.RequiredValues)) && (dataReaderTable.IsDBNull(kvp.Key) || (dataReaderTable.GetDecimalSafe(kvp.Key) == 0 && !IsPreMigrationHealthCheck)))
                                            {
                                                if (IsArchived)
                                                    HealthCheckerFeedback.LogTableWarning("sequsrgrp", dataReaderTable, "Field 'sequsrgrp.id' value is empty but should have a value", "id", "Id", fixableIssueFound);
                                                else
                                                    HealthCheckerFeedback.LogTableError("sequsrgrp", dataReaderTable, "Field 'sequsrgrp.id' value is empty but should have a value", "id", "Id", fixableIssueFound);

                                                // No longer fixable issue after a field can't be read.
                                                fixableIssueFound = false;
                                            }
                                            break;
                                        case "datecreated":
                                            // The blank variant date counts as empty, the same as
                                            // a null.
                                            if ((DoCheckRule(HealthCheckerRuleTypes.RequiredValues)) && (dataReaderTable.IsDBNull(kvp.Key) || dataReaderTable.GetDateTime(kvp.Key) == VariantBlankDate))
                                            {
                                                if (IsArchived)
                                                    HealthCheckerFeedback.LogTableWarning("sequsrgrp", dataReaderTable, "Field 'sequsrgrp.datecreated' value is empty but should have a value", "id", "Id", fixableIssueFound);
                                                else
                                                    HealthCheckerFeedback.LogTableError("sequsrgrp", dataReaderTable, "Field 'sequsrgrp.datecreated' value is empty but should have a value", "id", "Id", fixableIssueFound);

                                                // No longer fixable issue after a field can't be read.
                                                fixableIssueFound = false;
                                            }
                                            break;
                                        case "datemodified":
                                            if ((DoCheckRule(HealthCheckerRuleTypes.RequiredValues)) && (dataReaderTable.IsDBNull(kvp.Key) || dataReaderTable.GetDateTime(kvp.Key) == VariantBlankDate))
                                            {
                                                if (IsArchived)
                                                    HealthCheckerFeedback.LogTableWarning("sequsrgrp", dataReaderTable, "Field 'sequsrgrp.datemodified' value is empty but should have a value", "id", "Id", fixableIssueFound);
                                                else
                                                    HealthCheckerFeedback.LogTableError("sequsrgrp", dataReaderTable, "Field 'sequsrgrp.datemodified' value is empty but should have a value", "id", "Id", fixableIssueFound);

                                                // No longer fixable issue after a field can't be read.
                                                fixableIssueFound = false;
                                            }
                                            break;
                                        case "state":
                                            // A state of 0 is treated as empty, the same as a
                                            // null.
                                            if ((DoCheckRule(HealthCheckerRuleTypes.RequiredValues)) && (dataReaderTable.IsDBNull(kvp.Key) || dataReaderTable.GetInt16Safe(kvp.Key) == 0))
                                            {
                                                if (IsArchived)
                                                    HealthCheckerFeedback.LogTableWarning("sequsrgrp", dataReaderTable, "Field 'sequsrgrp.state' value is empty but should have a value", "id", "Id", fixableIssueFound);
                                                else
                                                    HealthCheckerFeedback.LogTableError("sequsrgrp", dataReaderTable, "Field 'sequsrgrp.state' value is empty but should have a value", "id", "Id", fixableIssueFound);

                                                // No longer fixable issue after a field can't be read.
                                                fixableIssueFound = false;
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The first reader is closed here, before the duplicate check opens a
                        // second reader on the same table.
                        dataReaderTable.Close();
                        dataReaderTable = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.sequsrgrp,Summary,Invalid values");
                }

                // Duplicates.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.sequsrgrp,Summary,Duplicates");
                    // Duplicates are not looked for after a cancellation, in a pre-migration
                    // check, or when there is no id field. The start and end times are logged
                    // anyway.
                    if ((HealthCheckerFeedback.Result.ProcessCancelled == false) &&
                        (IsPreMigrationHealthCheck == false) &&
                        (FieldList.Contains("id")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each row returned is an id that appears more than once, along with its
                        // count, so one error is logged per duplicated id, not per record.
                        OleDbDataReader dataReaderTable = Database.GetDataReader("SELECT id, count(*) FROM sequsrgrp GROUP BY id HAVING count(*) > 1", "sequsrgrp", "");
                        if (dataReaderTable != null)
                        {
                            int progress = 0;
                            while ((dataReaderTable.Read()))
                            {
                                // True is passed only when the counter is zero: on the first
                                // duplicate, and again after every 100000 duplicates when the
                                // counter restarts.
                                HealthCheckerFeedback.LogTableError("sequsrgrp", dataReaderTable, "Duplicate values '" + dataReaderTable.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (progress == 0));
                                progress++;
                                if (progress == 100000)
                                    progress = 0;
                            }
                            dataReaderTable.Close();
                            dataReaderTable = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.sequsrgrp,Summary,Duplicates");
                }
            }
            // This closes the phase opened at the start of the method, whether or not the table
            // exists.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
