/*
 * Validates the sview table of a FoxPro company database and reports problems through
 * HealthCheckerFeedback. When the table exists, ValidateTable_sview reads its field names and
 * builds lists of fields to check, based on which rule types DoCheckRule enables. It then scans
 * every row once with a single reader, flagging unreadable values, very old dates and blank
 * required fields. A second stage runs only when the duplicates rule is on and issues GROUP BY
 * queries that report repeated id and sv_code values. LogPhaseStart and LogPhaseEnd bracket the
 * whole run, and row reading stops once the shared Result.ProcessCancelled flag is set.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Data;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the checks for sview in a fixed order: invalid values first, then duplicates. A
        /// missing table produces only the phase start and end entries, with no checks run.
        /// </summary>
        private void ValidateTable_sview()
        {
            HealthCheckerFeedback.LogPhaseStart("Table sview", "sview", "Sales View");
            if (Database.DoesTableExist("sview"))
            {
                // Get all the field names for this table
                string[] tableFields = Database.GetAllFieldNames("sview", "");

                // Check for negative values in required fields
                List<string> listNoNegativesFields = new List<string>();
                // Only id is read under this rule. The list stays empty when the rule is off or
                // the table has no id column, and the per-row loop below then does nothing for it.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_NoNegatives) && tableFields.Contains("id")) listNoNegativesFields.Add("id");

                // Check for invalid dates
                List<KeyValuePair<int, string>> listDateFields = new List<KeyValuePair<int, string>>();
                // Each entry pairs a reader column index with a field name. The +1 shifts the
                // position in tableFields past the recno column that the query below puts first,
                // so a field at position 3 of tableFields is read as column 4.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_IllogicalDates) && tableFields.Contains("datecreated")) listDateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_IllogicalDates) && tableFields.Contains("datemodified")) listDateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));

                //Get fields we want to read from the reader
                List<KeyValuePair<int, string>> readerFieldIndexes = new List<KeyValuePair<int, string>>();
                // This list is built without consulting any rule, so these fields are visited on
                // every row whenever they exist; each case in the switch below checks the NoBlanks
                // rule itself.
                if (tableFields.Contains("id")) readerFieldIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id") + 1, "id"));
                if (tableFields.Contains("datecreated")) readerFieldIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (tableFields.Contains("datemodified")) readerFieldIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (tableFields.Contains("state")) readerFieldIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state") + 1, "state"));
                if (tableFields.Contains("sv_code")) readerFieldIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sv_code") + 1, "sv_code"));
                if (tableFields.Contains("sv_name")) readerFieldIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sv_name") + 1, "sv_name"));

                // If doing some invalid values checking...
                if (listNoNegativesFields.Count > 0 || listDateFields.Count > 0 || readerFieldIndexes.Count > 0)
                {
                    // The scan runs whenever any of the six known fields exists, even if every
                    // rule is off, because readerFieldIndexes ignores the rules.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same key string is passed to LogEndTime below, so the two calls must
                    // stay matched.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.sview,Summary,Invalid values");

                    // RecNo() adds the FoxPro record number as column 0, which is why every field
                    // index above carries the +1 offset.
                    OleDbDataReader rawObject = Database.GetDataReader("SELECT RecNo() as recno, * FROM sview", "sview", "");
                    // A null reader skips the row scan, but the end time is still logged below.
                    if (rawObject != null)
                    {
                        int numberRecords = 0;
                        // firstRow starts true and is cleared after the first blank or unreadable
                        // value is logged, so only the first such call in this scan passes true;
                        // the date checks always pass true.
                        bool firstRow = true;
                        int batches = 0;
                        string sOutput = string.Empty;
                        // Cancellation is tested before each Read, so a cancelled run stops after
                        // the current row and still reaches the Close below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && rawObject.Read())
                        {
                            // Holds the fields whose value could not be read on this row, so that
                            // the blank checks below skip them instead of reading them again.
                            List<string> falsePositives = new List<string>();

                            foreach (string checkField in listNoNegativesFields)
                            {
                                try
                                {
                                    // The value is only read and converted to text; the read
                                    // itself is what surfaces values the provider cannot convert.
                                    sOutput = rawObject[checkField].ToString();
                                }
                                catch (InvalidOperationException err)
                                {
                                    // This provider message is matched by prefix to give a clearer
                                    // reason: a stored number too large for the field.
                                    if (err.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("sview", rawObject, "Cannot read value from 'sview." + checkField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstRow);
                                    else
                                        HealthCheckerFeedback.LogTableError("sview", rawObject, "Cannot read value from 'sview." + checkField + "'. Reason: " + err.Message + ".", "id", "Id", firstRow);

                                    // Only InvalidOperationException failures are recorded here;
                                    // after other exceptions the field is logged but still goes
                                    // through the blank checks below.
                                    falsePositives.Add(checkField);
                                    firstRow = false;
                                }
                                catch (Exception err)
                                {
                                    HealthCheckerFeedback.LogTableError("sview", rawObject, "Cannot read value from 'sview." + checkField + "'. Reason: " + err.Message + ".", "id", "Id", firstRow);
                                    firstRow = false;
                                }

                                // The counter advances once per no-negatives field per row. With
                                // id as the only possible entry that is once per row, so a batch
                                // message appears every 100000 rows, and none at all when the list
                                // is empty.
                                if (++numberRecords == 100000)
                                {
                                    ++batches;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batches));
                                    numberRecords = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> dateField in listDateFields)
                            {
                                // Null dates are skipped. Years up to 1898 are reported and 1899
                                // onward passes: 1600 falls below 1753 and is logged as an error,
                                // while 1850 is only a warning.
                                if (!rawObject.IsDBNull(dateField.Key) && rawObject.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    DateTime dTemp = rawObject.GetDateTime(dateField.Key);
                                    if (dTemp.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("sview", rawObject, "Invalid date '" + dTemp.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("sview", rawObject, "Suspect date '" + dTemp.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // When the row's state field reads as the text 2, blank-field problems
                            // on that row are downgraded from errors to warnings. The Contains
                            // test short-circuits, so a table with no state column never touches
                            // rawObject["state"].
                            bool stopEarly = tableFields.Contains("state") && rawObject["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> readerFieldIndex in readerFieldIndexes)
                            {
                                // Skips fields that already failed to read on this row, avoiding a
                                // second exception and a duplicate report.
                                if (!falsePositives.Contains(readerFieldIndex.Value))
                                {
                                    switch (readerFieldIndex.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_NoBlanks))
                                            {
                                                // A null id is always blank; a zero id counts as
                                                // blank only outside a pre-migration check, so zero
                                                // ids pass during pre-migration.
                                                if (rawObject.IsDBNull(readerFieldIndex.Key) || (rawObject.GetDecimalSafe(readerFieldIndex.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (stopEarly)
                                                        HealthCheckerFeedback.LogTableWarning("sview", rawObject, "Field 'sview.id' value is empty but should have a value", "id", "Id", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sview", rawObject, "Field 'sview.id' value is empty but should have a value", "id", "Id", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_NoBlanks))
                                            {
                                                // A date equal to VariantBlankDate is treated the
                                                // same as null.
                                                if (rawObject.IsDBNull(readerFieldIndex.Key) || rawObject.GetDateTime(readerFieldIndex.Key) == VariantBlankDate)
                                                {
                                                    if (stopEarly)
                                                        HealthCheckerFeedback.LogTableWarning("sview", rawObject, "Field 'sview.datecreated' value is empty but should have a value", "id", "Id", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sview", rawObject, "Field 'sview.datecreated' value is empty but should have a value", "id", "Id", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_NoBlanks))
                                            {
                                                if (rawObject.IsDBNull(readerFieldIndex.Key) || rawObject.GetDateTime(readerFieldIndex.Key) == VariantBlankDate)
                                                {
                                                    if (stopEarly)
                                                        HealthCheckerFeedback.LogTableWarning("sview", rawObject, "Field 'sview.datemodified' value is empty but should have a value", "id", "Id", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sview", rawObject, "Field 'sview.datemodified' value is empty but should have a value", "id", "Id", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_NoBlanks))
                                            {
                                                // A state of 0 is treated as blank, as is null.
                                                if (rawObject.IsDBNull(readerFieldIndex.Key) || rawObject.GetInt16Safe(readerFieldIndex.Key) == 0)
                                                {
                                                    if (stopEarly)
                                                        HealthCheckerFeedback.LogTableWarning("sview", rawObject, "Field 'sview.state' value is empty but should have a value", "id", "Id", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sview", rawObject, "Field 'sview.state' value is empty but should have a value", "id", "Id", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;
                                        case "sv_code":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_NoBlanks))
                                            {
                                                // A value is blank when it is null or when
                                                // GetStringSafe returns an empty string.
                                                if (rawObject.IsDBNull(readerFieldIndex.Key) || rawObject.GetStringSafe(readerFieldIndex.Key) == "")
                                                {
                                                    if (stopEarly)
                                                        HealthCheckerFeedback.LogTableWarning("sview", rawObject, "Field 'sview.sv_code' value is empty but should have a value", "id", "Id", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sview", rawObject, "Field 'sview.sv_code' value is empty but should have a value", "id", "Id", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;
                                        case "sv_name":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_NoBlanks))
                                            {
                                                if (rawObject.IsDBNull(readerFieldIndex.Key) || rawObject.GetStringSafe(readerFieldIndex.Key) == "")
                                                {
                                                    if (stopEarly)
                                                        HealthCheckerFeedback.LogTableWarning("sview", rawObject, "Field 'sview.sv_name' value is empty but should have a value", "id", "Id", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sview", rawObject, "Field 'sview.sv_name' value is empty but should have a value", "id", "Id", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;
                                        default:
                                            continue;
                                    }
                                }
                            }
                        }
                        // The reader is closed once the loop ends, whether it ran out of rows or
                        // was cancelled.
                        rawObject.Close();
                        rawObject = null;
                    }

                    // Logged even when the reader was null, keeping the start and end times
                    // paired.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.sview,Summary,Invalid values");
                }

                // If checking for duplicates...
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicatesTest))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.sview,Summary,Duplicates");

                    // Check duplicates in unique index fields
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && tableFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each returned row is one id value that occurs more than once, so a value
                        // stored three times is reported once.
                        OleDbDataReader rawDuplicates = Database.GetDataReader("SELECT id, count(*) FROM sview GROUP BY id HAVING count(*) > 1", "sview", "");
                        if (rawDuplicates != null)
                        {
                            int numberRecords = 0;
                            while (rawDuplicates.Read())
                            {
                                // numberRecords == 0 passes true for the first duplicate and again
                                // after each reset at 100000, so the flag recurs once per 100000
                                // duplicates.
                                HealthCheckerFeedback.LogTableError("sview", rawDuplicates, "Duplicate values '" + rawDuplicates.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", numberRecords == 0);
                                ++numberRecords;
                                if (numberRecords == 100000) numberRecords = 0;
                            }
                            rawDuplicates.Close();
                            rawDuplicates = null;
                        }
                    }

                    // Unlike id, sv_code duplicates are also checked in pre-migration runs.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFields.Contains("sv_code"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        OleDbDataReader rawDuplicates = Database.GetDataReader("SELECT sv_code, count(*) FROM sview GROUP BY sv_code HAVING count(*) > 1", "sview", "");
                        if (rawDuplicates != null)
                        {
                            int numberRecords = 0;
                            // Cancellation is not checked inside this loop, so once the query
                            // returns, every duplicate group is logged.
                            while (rawDuplicates.Read())
                            {
                                HealthCheckerFeedback.LogTableError("sview", rawDuplicates, "Duplicate values '" + rawDuplicates.GetExpression("sv_code") + "' found in 'sv_code'. This should be unique.", "sv_code", "View Code", numberRecords == 0);
                                ++numberRecords;
                                if (numberRecords == 100000) numberRecords = 0;
                            }
                            rawDuplicates.Close();
                            rawDuplicates = null;
                        }
                    }

                    // Runs even when both duplicate queries were skipped, so the start and end
                    // timing entries always pair.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.sview,Summary,Duplicates");
                }
            }
            // Closes the phase opened at the start; it is reached whether or not the table exists.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
