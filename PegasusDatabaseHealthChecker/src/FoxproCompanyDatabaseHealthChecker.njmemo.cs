/*
 * Checks the njmemo table of a FoxPro company database for bad values and duplicate ids, and
 * reports each finding through HealthCheckerFeedback. ValidateTable_njmemo first reads the table's
 * field names, then builds three lists of columns to inspect, each depending on which columns
 * exist and, for the numeric and date lists, on which rules are enabled. A single pass over every
 * row then runs numeric readability, date range, empty value and nj_journal range checks, and
 * stops early if the run is cancelled. A separate grouped query then lists id values that occur
 * more than once. The phase start and end calls bracket all of this, and the end call runs even
 * when the table is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker;

using System.Data.OleDb;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs each njmemo check in order, and each timed section calls LogStartTime and
        /// LogEndTime with the same label.
        /// </summary>
        private void ValidateTable_njmemo()
        {
            HealthCheckerFeedback.LogPhaseStart("Table njmemo", "njmemo", "Journal Memo");
            // When the table is absent, no checks run and only the phase is closed at the end.
            if (Database.DoesTableExist("njmemo"))
            {
                // These field names decide every check below; a column missing from this array is
                // never read, so a table lacking a column simply skips that column's checks.
                string[] fieldNames = Database.GetAllFieldNames("njmemo", "");

                // The values in these columns are read as text only to see whether the provider
                // can read them at all; a failed read marks the column invalid for that row.
                List<string> numericFields = new List<string>();         
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericFields) && fieldNames.Contains("id")) numericFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericFields) && fieldNames.Contains("nj_journal")) numericFields.Add("nj_journal");
                             
                // Each entry pairs a reader ordinal with the column name. One is added to the
                // array index because the row query puts recno first, so a column at index 0 of
                // fieldNames sits at ordinal 1 of the reader.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDateFields) && fieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDateFields) && fieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
               
                // Unlike the two lists above, membership here depends only on the column existing;
                // the rule checks for these columns happen per row inside the switch.
                List<KeyValuePair<int, string>> emptyCheckFields = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("nj_journal")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nj_journal") + 1, "nj_journal"));
                
                // The row pass is skipped only when all three lists are empty, for example in a
                // table with none of the five listed columns.
                if (numericFields.Count > 0 || dateFields.Count > 0 || emptyCheckFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.njmemo,Summary,Invalid values");

                    // RecNo() is selected as the first column, which is why every stored ordinal
                    // is shifted by one.
                    OleDbDataReader rdr = Database.GetDataReader("SELECT RecNo() as recno, * FROM njmemo", "njmemo", "");
                    // A null reader means no row checks run, but the end time is still logged.
                    if (rdr != null)
                    {
                        // cnt and batch drive progress messages. first stays true until the first
                        // problem from this pass is logged, and is then passed as false.
                        int cnt = 0;
                        bool first = true;
                        int batch = 0;
                        string stringValue = string.Empty;

                        // Cancellation is tested before each row, so a cancelled run stops after
                        // the current row and still reaches the reader close.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && rdr.Read())
                        {
                            // Holds the columns that failed to read on this row, so that the empty
                            // check below does not read them again.
                            List<string> invalidFields = new List<string>();

                            foreach (string fieldName in numericFields)
                            {
                                try
                                {
                                    // The value itself is not used; the read is done only to see
                                    // whether it throws.
                                    stringValue = rdr[fieldName].ToString();
                                }
                                catch (System.InvalidOperationException Ex)
                                {
                                    // This provider message prefix marks a Decimal that cannot be
                                    // read, and it is reported with a plainer explanation than the
                                    // raw message.
                                    if (Ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("njmemo", rdr, "Cannot read value from 'njmemo." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", first);
                                    else
                                        HealthCheckerFeedback.LogTableError("njmemo", rdr, "Cannot read value from 'njmemo." + fieldName + "'. Reason: " + Ex.Message + ".", "id", "Id", first);
                                    invalidFields.Add(fieldName);
                                    first = false;
                                }
                                catch (System.Exception Ex)
                                {
                                    // Other failures are logged with their message, but the column
                                    // is not added to invalidFields, so the empty check still
                                    // applies to it on this row.
                                    HealthCheckerFeedback.LogTableError("njmemo", rdr, "Cannot read value from 'njmemo." + fieldName + "'. Reason: " + Ex.Message + ".", "id", "Id", first);
                                    first = false;
                                }
                                // cnt counts numeric field reads rather than rows. With both
                                // numeric columns present, a batch message therefore appears every
                                // 50,000 rows.
                                cnt++;

                                if (cnt == 100000)
                                {
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    cnt = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> fieldDetails in dateFields)
                            {
                                // Only years before 1899 are reported. A year before 1753 is an
                                // error and a year from 1753 to 1898 is a warning, so a 1700 date
                                // is an error, an 1800 date a warning, and a 1950 date is not
                                // reported.
                                if (!rdr.IsDBNull(fieldDetails.Key) && rdr.GetDateTime(fieldDetails.Key).Year < 1899)
                                {
                                    // Date findings always pass true as the last argument and do
                                    // not clear first.
                                    DateTime dateVal = rdr.GetDateTime(fieldDetails.Key);

                                    if (dateVal.Year < 1753) // The minimum SQL date supported is 01/01/1753
                                        HealthCheckerFeedback.LogTableError("njmemo", rdr, "Invalid date '" + dateVal.ToString("dd/MM/yyyy") + "' in field '" + fieldDetails.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("njmemo", rdr, "Suspect date '" + dateVal.ToString("dd/MM/yyyy") + "' in field '" + fieldDetails.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // When the row's state reads as "2", the empty value findings below
                            // are logged as warnings rather than errors. The read by name is
                            // guarded because a table without state has no such column.
                            System.Boolean isState2 = fieldNames.Contains("state") && rdr["state"].ToString() == "2";
                            
                            foreach (var fieldDetails in emptyCheckFields)
                            {
                                // Skips columns whose numeric read already failed on this row, so
                                // one bad value is not reported twice.
                                if (!invalidFields.Contains(fieldDetails.Value))
                                {
                                    switch (fieldDetails.Value)
                                    {
                                        case "id":
                                            // Every empty check except the one for nj_journal
                                            // depends on CheckTextFieldForValue, including the
                                            // checks on numeric and date columns.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckTextFieldForValue))
                                            {
                                                // Because && binds tighter than ||, a null id is
                                                // reported in every mode, while a zero id is
                                                // reported only outside a pre-migration check.
                                                if (rdr.IsDBNull(fieldDetails.Key) || rdr.GetDecimalSafe(fieldDetails.Key) == Decimal.Zero && !IsPreMigrationHealthCheck)
                                                {
                                                    if (isState2)
                                                        HealthCheckerFeedback.LogTableWarning("njmemo", rdr, "Field 'njmemo.id' value is empty but should have a value", "id", "Id", first);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("njmemo", rdr, "Field 'njmemo.id' value is empty but should have a value", "id", "Id", first);
                                                    first = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckTextFieldForValue))
                                            {
                                                // A date counts as empty when it is null or equals
                                                // VariantBlankDate.
                                                if (rdr.IsDBNull(fieldDetails.Key) || rdr.GetDateTime(fieldDetails.Key) == VariantBlankDate)
                                                {
                                                    if (isState2)
                                                        HealthCheckerFeedback.LogTableWarning("njmemo", rdr, "Field 'njmemo.datecreated' value is empty but should have a value", "id", "Id", first);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("njmemo", rdr, "Field 'njmemo.datecreated' value is empty but should have a value", "id", "Id", first);
                                                    first = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckTextFieldForValue))
                                            {
                                                // The datemodified check uses the same empty test as
                                                // datecreated.
                                                if (rdr.IsDBNull(fieldDetails.Key) || rdr.GetDateTime(fieldDetails.Key) == VariantBlankDate)
                                                {
                                                    if (isState2)
                                                        HealthCheckerFeedback.LogTableWarning("njmemo", rdr, "Field 'njmemo.datemodified' value is empty but should have a value", "id", "Id", first);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("njmemo", rdr, "Field 'njmemo.datemodified' value is empty but should have a value", "id", "Id", first);
                                                    first = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckTextFieldForValue))
                                            {
                                                // A state of 0 counts as empty, as does a null.
                                                if (rdr.IsDBNull(fieldDetails.Key) || rdr.GetInt16Safe(fieldDetails.Key) == 0)
                                                {
                                                    if (isState2)
                                                        HealthCheckerFeedback.LogTableWarning("njmemo", rdr, "Field 'njmemo.state' value is empty but should have a value", "id", "Id", first);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("njmemo", rdr, "Field 'njmemo.state' value is empty but should have a value", "id", "Id", first);
                                                    first = false;
                                                }
                                            }
                                            break;

                                        case "nj_journal":
                                            // nj_journal is range checked instead of empty
                                            // checked. Null and zero are never reported, so only a
                                            // nonzero value outside -9999999 to 99999999 produces
                                            // a finding.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckTextFieldForEminusX))
                                            {

                                                if (!rdr.IsDBNull(fieldDetails.Key))
                                                {
                                                    decimal val1 = rdr.GetDecimalSafe(fieldDetails.Key);
                                                    decimal minVal1 = new decimal(-9999999);
                                                    // For example, -10000000 is reported here, while
                                                    // -9999999 passes.
                                                    if (val1 != Decimal.Zero && rdr.FieldValueIsLess(fieldDetails.Key, minVal1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("njmemo", rdr, string.Format("Field 'njmemo.nj_journal' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", val1), "id", "Id", first);
                                                        first = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckTextFieldForEplusX))
                                            {
                                                if (!rdr.IsDBNull(fieldDetails.Key))
                                                {
                                                    decimal val1 = rdr.GetDecimalSafe(fieldDetails.Key); 
                                                    decimal minVal1 = new decimal(99999999);
                                                    // For example, 100000000 is reported here, while
                                                    // 99999999 passes.
                                                    if (val1 != Decimal.Zero && rdr.FieldValueIsGreater(fieldDetails.Key, minVal1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("njmemo", rdr, string.Format("Field 'njmemo.nj_journal' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", val1), "id", "Id", first);
                                                        first = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed after the loop whether the loop ended by
                        // cancellation or by running out of rows.
                        rdr.Close();
                        rdr = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.njmemo,Summary,Invalid values");
                }
                // This section logs its start and end times even when the guard below skips the
                // query.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.njmemo,Summary,Duplicates");

                    // The query is skipped for a cancelled run, for a pre-migration check, or for
                    // a table without an id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each returned row is one id value that appears on more than one record;
                        // the count column is never read.
                        OleDbDataReader rdr = Database.GetDataReader("SELECT id, count(*) FROM njmemo GROUP BY id HAVING count(*) > 1", "njmemo", "");
                        if (rdr != null)
                        {
                            int cnt = 0;
                            while (rdr.Read())
                            {
                                // cnt == 0 passes true for the first duplicate, and again after
                                // every 100,000 duplicates, since cnt wraps back to zero.
                                HealthCheckerFeedback.LogTableError("njmemo", rdr, "Duplicate values '" + rdr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", cnt == 0);
                                cnt++;
                                if (cnt == 100000) cnt = 0;
                            }

                            rdr.Close();
                            rdr = null;
                        }
                    }
                    
                    HealthCheckerFeedback.LogEndTime("DHC.Table.njmemo,Summary,Duplicates");
                }
            }
            // Runs whether or not the table exists and closes the phase opened at the start.
            HealthCheckerFeedback.LogPhaseEnd();
        }      
    }
}
