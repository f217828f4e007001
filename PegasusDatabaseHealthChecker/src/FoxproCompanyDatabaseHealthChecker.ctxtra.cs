/*
 * Checks the ctxtra table for unreadable, missing, out-of-range, duplicate and orphaned values,
 * and reports each finding through HealthCheckerFeedback as an error or a warning.
 * ValidateTable_ctxtra first reads the table's column names. For columns that exist, it builds
 * three lists: fields read as text to catch values the provider cannot return, date fields checked
 * for very old years, and fields checked for missing or out-of-range values. The first two lists
 * are built only when DoCheckRule enables their rules. One pass over the whole table applies the
 * three lists row by row. Separate queries then look for repeated id values and for rows whose
 * keys match nothing in clndct or ctran.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the ctxtra checks in a fixed order: invalid values, then duplicates, then orphans.
        /// LogPhaseStart at the top and LogPhaseEnd at the bottom enclose the whole run, so the
        /// phase is closed even when the table is missing and no check runs.
        /// </summary>
        private void ValidateTable_ctxtra()
        {
            HealthCheckerFeedback.LogPhaseStart("Table ctxtra", "ctxtra", "Stock Tran. Extra");

            // When the table does not exist, everything up to LogPhaseEnd is skipped and nothing
            // is reported for it here.
            if (Database.DoesTableExist("ctxtra"))
            {
                // Each check below is set up only if its column appears in fieldList. A table
                // lacking a column therefore skips that check instead of querying a field that is
                // not there.
                string[] fieldList = Database.GetAllFieldNames("ctxtra");
                List<string> suspectCharacterFields = new List<string>();
                // These fields are read as text on every row. Reading the value is the test
                // itself: an exception from the provider is caught and logged, while a value that
                // reads cleanly records nothing.
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectCharacterFields) && fieldList.Contains("id")) suspectCharacterFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectCharacterFields) && fieldList.Contains("ctx_ctrnid")) suspectCharacterFields.Add("ctx_ctrnid");
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectCharacterFields) && fieldList.Contains("ctx_type")) suspectCharacterFields.Add("ctx_type");
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectCharacterFields) && fieldList.Contains("ctx_val01")) suspectCharacterFields.Add("ctx_val01");
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectCharacterFields) && fieldList.Contains("ctx_val02")) suspectCharacterFields.Add("ctx_val02");
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectCharacterFields) && fieldList.Contains("ctx_val03")) suspectCharacterFields.Add("ctx_val03");

                // Keys are reader ordinals, not fieldList positions. The scan query puts recno in
                // column 0, so a field at fieldList index 3 is read at ordinal 4. This depends on
                // SELECT * returning columns in the same order as GetAllFieldNames.
                List<KeyValuePair<int, string>> dateFieldList = new List<KeyValuePair<int, string>>();
                // Only datecreated and datemodified are checked for very old years, and only while
                // the VeryOldDates rule is on.
                if (DoCheckRule(HealthCheckerRuleTypes.VeryOldDates) && fieldList.Contains("datecreated")) dateFieldList.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.VeryOldDates) && fieldList.Contains("datemodified")) dateFieldList.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datemodified") + 1, "datemodified"));

                // Unlike the two lists above, this list is not gated by any rule here. Each case
                // in the switch below asks DoCheckRule for its own rule on every row, so an entry
                // can end up checking nothing.
                List<KeyValuePair<int, string>> completenessCheckList = new List<KeyValuePair<int, string>>();
                if (fieldList.Contains("id")) completenessCheckList.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("id") + 1, "id"));
                if (fieldList.Contains("datecreated")) completenessCheckList.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldList.Contains("datemodified")) completenessCheckList.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldList.Contains("state")) completenessCheckList.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("state") + 1, "state"));
                if (fieldList.Contains("ctx_ctrnid")) completenessCheckList.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("ctx_ctrnid") + 1, "ctx_ctrnid"));
                if (fieldList.Contains("ctx_type")) completenessCheckList.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("ctx_type") + 1, "ctx_type"));
                if (fieldList.Contains("ctx_val01")) completenessCheckList.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("ctx_val01") + 1, "ctx_val01"));
                if (fieldList.Contains("ctx_val02")) completenessCheckList.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("ctx_val02") + 1, "ctx_val02"));
                if (fieldList.Contains("ctx_val03")) completenessCheckList.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("ctx_val03") + 1, "ctx_val03"));

                // check record and field values
                if (suspectCharacterFields.Count > 0 || dateFieldList.Count > 0 || completenessCheckList.Count > 0)
                {
                    // The scan runs if any list has entries. That holds whenever the id column
                    // exists, because completenessCheckList takes id without a rule.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ctxtra,Summary,Invalid values");
                    // One pass over every row. The '+ 1' ordinals stored in dateFieldList and
                    // completenessCheckList depend on recno being the first column of this query.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM ctxtra", "ctxtra"); // To allow sorting use ' ORDER BY true_rec_col_name ASC'
                    // If no reader is returned, the scan is skipped but LogEndTime below still
                    // runs, so the start and end times stay paired.
                    if (reader != null)
                    {
                        // batchLimiter counts field reads, not rows. bIsFirstLineInFieldCheck
                        // starts true, turns false after the first field-check message, and is
                        // never reset for the rest of the scan. batchId numbers the progress
                        // messages.
                        int batchLimiter = 0;
                        bool bIsFirstLineInFieldCheck = true;
                        int batchId = 0;
                        // lookupFieldValue keeps only the last value read and is not used
                        // afterwards.
                        string lookupFieldValue = string.Empty;
                        // Cancellation is tested before each row. A cancelled run finishes the
                        // current row, leaves the loop and still closes the reader.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Collects, for this row only, the fields whose read threw
                            // InvalidOperationException, so the completeness switch does not read
                            // them a second time.
                            List<string> corruptFieldsList = new List<string>();

                            foreach (string item in suspectCharacterFields)
                            {
                                try
                                {
                                    lookupFieldValue = reader[item].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The provider's message text is the only thing that separates
                                    // this decimal case from other InvalidOperationException
                                    // causes. Any other wording falls to the generic message that
                                    // quotes ex.Message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("ctxtra", reader, "Cannot read value from 'ctxtra." + item + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", bIsFirstLineInFieldCheck);
                                    else
                                        HealthCheckerFeedback.LogTableError("ctxtra", reader, "Cannot read value from 'ctxtra." + item + "'. Reason: " + ex.Message + ".", "id", "Unique ID", bIsFirstLineInFieldCheck);
                                    // Only this branch marks the field as corrupt, which makes the
                                    // completeness switch skip that field on this row.
                                    corruptFieldsList.Add(item);
                                    bIsFirstLineInFieldCheck = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged, but the field is not added to
                                    // corruptFieldsList, so its completeness case still reads it
                                    // later in the same row.
                                    HealthCheckerFeedback.LogTableError("ctxtra", reader, "Cannot read value from 'ctxtra." + item + "'. Reason: " + ex.Message + ".", "id", "Unique ID", bIsFirstLineInFieldCheck);
                                    bIsFirstLineInFieldCheck = false;
                                }

                                // periodic message for animated feedback
                                batchLimiter++;
                                // The counter grows by one per suspect field per row. With six
                                // suspect fields, a progress message appears about every 16,667
                                // rows (100000 / 6), and batchId keeps counting up across rows.
                                // With no suspect fields, no progress message is ever sent.
                                if (batchLimiter == 100000)
                                {
                                    batchId++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchId));
                                    batchLimiter = 0;
                                }
                            }

                            // check for date anomalies
                            foreach (KeyValuePair<int, string> pair in dateFieldList)
                            {
                                // A null date is skipped here. Whether a date is missing is
                                // decided by the completeness switch instead.
                                if (!reader.IsDBNull(pair.Key))
                                {
                                    // offset key value by one for recno added at the start of the field list to the query
                                    if (reader.GetDateTime(pair.Key).Year < 1899)
                                    {
                                        // Years from 1753 to 1898 give a warning, years before
                                        // 1753 give an error, and 1899 onward passes. For example,
                                        // 1700 logs an error, 1850 a warning and 1900 nothing.
                                        DateTime dateValue = reader.GetDateTime(pair.Key);
                                        // These date messages always pass true as the last
                                        // argument and leave bIsFirstLineInFieldCheck unchanged.
                                        if (dateValue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("ctxtra", reader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + pair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                            else
                                            HealthCheckerFeedback.LogTableWarning("ctxtra", reader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + pair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // check for completeness anomalies
                            bool bCommittedRecord = fieldList.Contains("state") && reader["state"].ToString() == "2";
                            // bCommittedRecord is true only when the state column exists and its
                            // value reads as the text 2. For such rows, each not-set finding below
                            // is logged as a warning; for every other row it is an error. The
                            // range checks do not look at it.
                            foreach (KeyValuePair<int, string> pair in completenessCheckList)
                            {
                                // Skips fields whose read failed with InvalidOperationException on
                                // this row, so the same bad value is not read again.
                                if (!corruptFieldsList.Contains(pair.Value))
                                {
                            switch (pair.Value)
                            {
                                case "id":
                                    // Operator precedence groups the test as IsDBNull || (zero &&
                                    // !IsPreMigrationHealthCheck). A null id is flagged in every
                                    // mode, but a zero id is flagged only outside a pre-migration
                                    // check.
                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckValueNotSet))
                                            if (reader.IsDBNull(pair.Key) || reader.GetDecimalSafe(pair.Key) == 0 && !IsPreMigrationHealthCheck)
                                            {
                                                // Every not-set case follows this pattern:
                                                // bCommittedRecord picks warning or error, and the
                                                // first-line flag is cleared after logging.
                                                if (bCommittedRecord)
                                                    HealthCheckerFeedback.LogTableWarning("ctxtra", reader, "Field 'ctxtra.id' value is empty but should have a value", "id", "Unique ID", bIsFirstLineInFieldCheck);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ctxtra", reader, "Field 'ctxtra.id' value is empty but should have a value", "id", "Unique ID", bIsFirstLineInFieldCheck);
                                                bIsFirstLineInFieldCheck = false;
                                            }
                                        break;
                                    case "datecreated":
                                            // A date equal to VariantBlankDate counts as not set,
                                            // just like a null.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueNotSet))
                                                if (reader.IsDBNull(pair.Key) || reader.GetDateTime(pair.Key) == this.VariantBlankDate)
                                            {
                                                if (bCommittedRecord)
                                                    HealthCheckerFeedback.LogTableWarning("ctxtra", reader, "Field 'ctxtra.datecreated' value is empty but should have a value", "id", "Unique ID", bIsFirstLineInFieldCheck);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ctxtra", reader, "Field 'ctxtra.datecreated' value is empty but should have a value", "id", "Unique ID", bIsFirstLineInFieldCheck);
                                                bIsFirstLineInFieldCheck = false;
                                            }
                                        break;
                                    case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueNotSet))
                                                if (reader.IsDBNull(pair.Key) || reader.GetDateTime(pair.Key) == this.VariantBlankDate)
                                            {
                                                if (bCommittedRecord)
                                                    HealthCheckerFeedback.LogTableWarning("ctxtra", reader, "Field 'ctxtra.datemodified' value is empty but should have a value", "id", "Unique ID", bIsFirstLineInFieldCheck);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ctxtra", reader, "Field 'ctxtra.datemodified' value is empty but should have a value", "id", "Unique ID", bIsFirstLineInFieldCheck);
                                                bIsFirstLineInFieldCheck = false;
                                            }
                                        break;
                                    case "state":
                                            // A null or zero state cannot also read as the text 2,
                                            // so bCommittedRecord is false whenever this fires,
                                            // and the finding is logged as an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueNotSet))
                                                if (reader.IsDBNull(pair.Key) || reader.GetInt16Safe(pair.Key) == 0)
                                            {
                                                if (bCommittedRecord)
                                                    HealthCheckerFeedback.LogTableWarning("ctxtra", reader, "Field 'ctxtra.state' value is empty but should have a value", "id", "Unique ID", bIsFirstLineInFieldCheck);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ctxtra", reader, "Field 'ctxtra.state' value is empty but should have a value", "id", "Unique ID", bIsFirstLineInFieldCheck);
                                                bIsFirstLineInFieldCheck = false;
                                            }
                                        break;
                                    case "ctx_ctrnid":
                                            // ctx_ctrnid is the value the orphan check below
                                            // matches against ctran.id. Here a null or zero value
                                            // is reported as not set.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueNotSet))
                                                if (reader.IsDBNull(pair.Key) || reader.GetDecimalSafe(pair.Key) == 0)
                                            {
                                                if (bCommittedRecord)
                                                    HealthCheckerFeedback.LogTableWarning("ctxtra", reader, "Field 'ctxtra.ctx_ctrnid' value is empty but should have a value", "id", "Unique ID", bIsFirstLineInFieldCheck);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ctxtra", reader, "Field 'ctxtra.ctx_ctrnid' value is empty but should have a value", "id", "Unique ID", bIsFirstLineInFieldCheck);
                                                bIsFirstLineInFieldCheck = false;
                                            }
                                        break;
                                    case "ctx_type":
                                            // Zero is excluded from both bound checks, and values
                                            // from -999 to 9999 pass. For example, -1000 logs the
                                            // below-minimum error, 10000 logs the above-maximum
                                            // error, and 500 logs nothing.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueLessThan))
                                                if (!reader.IsDBNull(pair.Key))
                                                {
                                                    // GetDecimalSafe supplies the value shown in the
                                                    // message, while FieldValueIsLess performs the
                                                    // comparison with minValue.
                                                    decimal checkValue = reader.GetDecimalSafe(pair.Key);
                                                    decimal minValue = -999;
                                                    if (checkValue != 0.00m && reader.FieldValueIsLess<decimal>(pair.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctxtra", reader, $"Field 'ctxtra.ctx_type' value '{checkValue}' is less than the allowed minimum value '-999' that should be stored in the database field", "id", "Unique ID", bIsFirstLineInFieldCheck);
                                                        bIsFirstLineInFieldCheck = false;
                                                    }
                                                }
                                            // The two rules are tested independently. With both
                                            // on, a value is compared on each side but can fail at
                                            // most one of them.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueGreaterThan))
                                                if (!reader.IsDBNull(pair.Key))
                                                {
                                                    decimal checkValue = reader.GetDecimalSafe(pair.Key);
                                                    decimal maxValue = 9999;
                                                if (checkValue != 0.00m && reader.FieldValueIsGreater<decimal>(pair.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ctxtra", reader, $"Field 'ctxtra.ctx_type' value '{checkValue}' is greater than the allowed maximum value '9999' that should be stored in the database field", "id", "Unique ID", bIsFirstLineInFieldCheck);
                                                    bIsFirstLineInFieldCheck = false;
                                                }
                                            }
                                        break;
                                    case "ctx_val01":
                                            // ctx_val01 to ctx_val03 share the bounds -99999999999
                                            // and 999999999999. Unlike ctx_type, a value outside
                                            // them is logged as a warning, not an error. For
                                            // example, 1000000000000 (thirteen digits) logs the
                                            // above-maximum warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueLessThan))
                                                if (!reader.IsDBNull(pair.Key))
                                                {
                                                    decimal checkValue = reader.GetDecimalSafe(pair.Key);
                                                    // The lower bound has eleven nines and the upper
                                                    // bound twelve, so the accepted range is not
                                                    // symmetric around zero.
                                                    decimal minValue = -99999999999;
                                                    if (checkValue != 0.00m && reader.FieldValueIsLess<decimal>(pair.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ctxtra", reader, $"Field 'ctxtra.ctx_val01' value '{checkValue}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", bIsFirstLineInFieldCheck);
                                                        bIsFirstLineInFieldCheck = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueGreaterThan))
                                                if (!reader.IsDBNull(pair.Key))
                                                {
                                                    decimal checkValue = reader.GetDecimalSafe(pair.Key);
                                                    decimal maxValue = 999999999999;
                                                if (checkValue != 0.00m && reader.FieldValueIsGreater<decimal>(pair.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ctxtra", reader, $"Field 'ctxtra.ctx_val01' value '{checkValue}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", bIsFirstLineInFieldCheck);
                                                    bIsFirstLineInFieldCheck = false;
                                                }
                                            }
                                        break;
                                    // Same bounds and warning level as ctx_val01.
                                    case "ctx_val02":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueLessThan))
                                                if (!reader.IsDBNull(pair.Key))
                                                {
                                                    decimal checkValue = reader.GetDecimalSafe(pair.Key);
                                                    decimal minValue = -99999999999;
                                                    if (checkValue != 0.00m && reader.FieldValueIsLess<decimal>(pair.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ctxtra", reader, $"Field 'ctxtra.ctx_val02' value '{checkValue}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", bIsFirstLineInFieldCheck);
                                                        bIsFirstLineInFieldCheck = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueGreaterThan))
                                                if (!reader.IsDBNull(pair.Key))
                                                {
                                                    decimal checkValue = reader.GetDecimalSafe(pair.Key);
                                                    decimal maxValue = 999999999999;
                                                if (checkValue != 0.00m && reader.FieldValueIsGreater<decimal>(pair.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ctxtra", reader, $"Field 'ctxtra.ctx_val02' value '{checkValue}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", bIsFirstLineInFieldCheck);
                                                    bIsFirstLineInFieldCheck = false;
                                                }
                                            }
                                        break;
                                    // Same bounds and warning level as ctx_val01.
                                    case "ctx_val03":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueLessThan))
                                                if (!reader.IsDBNull(pair.Key))
                                                {
                                                    decimal checkValue = reader.GetDecimalSafe(pair.Key);
                                                    decimal minValue = -99999999999;
                                                    if (checkValue != 0.00m && reader.FieldValueIsLess<decimal>(pair.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ctxtra", reader, $"Field 'ctxtra.ctx_val03' value '{checkValue}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", bIsFirstLineInFieldCheck);
                                                        bIsFirstLineInFieldCheck = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueGreaterThan))
                                                if (!reader.IsDBNull(pair.Key))
                                                {
                                                    decimal checkValue = reader.GetDecimalSafe(pair.Key);
                                                    decimal maxValue = 999999999999;
                                                if (checkValue != 0.00m && reader.FieldValueIsGreater<decimal>(pair.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ctxtra", reader, $"Field 'ctxtra.ctx_val03' value '{checkValue}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", bIsFirstLineInFieldCheck);
                                                    bIsFirstLineInFieldCheck = false;
                                                }
                                            }
                                        break;
                                        }
                                    }
                                }
                            }
                        // Reached once the row loop ends, whether it reached the last row or was
                        // cancelled.
                        reader.Close();
                        reader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ctxtra,Summary,Invalid values");
                }

                // check for duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateRecords))
                {
                    // The start and end times are logged whenever the rule is on, even if the
                    // query below is skipped because of cancellation, a pre-migration run or a
                    // missing id column.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ctxtra,Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldList.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row per id value that occurs more than once, so each
                        // repeated id is reported once rather than once per copy.
                        OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM ctxtra GROUP BY id HAVING count(*) > 1", "ctxtra"); // To allow sorting use ' ORDER BY true_rec_col_name ASC'
                        if (reader != null)
                        {
                            int batchLimiter = 0;
                            // Cancellation is not tested inside this loop, so once the query
                            // returns, the whole result set is read.
                            while (reader.Read())
                            {
                                // The last argument is true for the first row and again every
                                // 100,000 rows (rows 100,001, 200,001 and so on), because
                                // batchLimiter wraps to 0 at 100000.
                                HealthCheckerFeedback.LogTableError("ctxtra", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (batchLimiter == 0));
                                batchLimiter++;
                                if (batchLimiter == 100000) batchLimiter = 0;
                            }
                            // Closed before the orphan checks open their own readers.
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ctxtra,Summary,Duplicates");
                }

                // check for orphaned records
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecords))
                {
                    // Needs ctx_code01 and ctx_type in ctxtra. If clndct lacks clc_code, the
                    // timing pair is still logged but no query runs.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldList.Contains("ctx_code01") && fieldList.Contains("ctx_type"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ctxtra,clndct,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // parentFieldList is used only to confirm that clc_code exists before the
                        // join query runs.
                        string[] parentFieldList = Database.GetAllFieldNames("clndct", "ctxtra");
                        if (parentFieldList.Contains("clc_code"))
                        {
                            // Reports ctx_type 1 rows whose first four characters of ctx_code01
                            // match no clndct.clc_code. The type test appears in both the join and
                            // the where clause, so rows of any other type are never reported.
                            OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM ctxtra child LEFT OUTER JOIN clndct parent on Substr(child.ctx_code01, 1, 4) == parent.clc_code and child.ctx_type == 1 where IsNull(parent.clc_code) and (Substr(child.ctx_code01, 1, 4) != \"\" or child.ctx_type != 0) and (child.ctx_type == 1)", "ctxtra"); // To allow sorting use ' ORDER BY true_rec_col_name ASC'
                            if (reader != null)
                            {
                                int batchLimiter = 0;
                                while (reader.Read())
                                {
                                    // PadRight(255) makes the value at least four characters long
                                    // before Substring(0, 4), so a short code such as "AB" becomes
                                    // "AB  " instead of throwing. The key shown is the code, a
                                    // bar, then ctx_type.
                                    HealthCheckerFeedback.LogTableError("ctxtra", reader, "Referential integrity issue. No matching record can be found in 'clndct' for foreign key '" + reader["ctx_code01"].ToString().PadRight(255).Substring(0, 4).ToKeyDisplayText() + "|" + reader["ctx_type"].ToKeyDisplayText() + "'", "id", "Unique ID", (batchLimiter == 0));
                                    batchLimiter++;
                                    if (batchLimiter == 100000) batchLimiter = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.ctxtra,clndct,Orphans");
                    }

                    // Runs independently of the clndct check, so one row can be reported by both.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldList.Contains("ctx_ctrnid") && fieldList.Contains("ctx_type"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ctxtra,ctran,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] parentFieldList = Database.GetAllFieldNames("ctran", "ctxtra");
                        if (parentFieldList.Contains("id"))
                        {
                            // Reports ctx_type 1 rows whose ctx_ctrnid equals no ctran.id. Rows of
                            // any other type are filtered out, as in the clndct query.
                            OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM ctxtra child LEFT OUTER JOIN ctran parent on child.ctx_ctrnid == parent.id and child.ctx_type == 1 where IsNull(parent.id) and (child.ctx_ctrnid != 0 or child.ctx_type != 0) and (child.ctx_type == 1)", "ctxtra"); // To allow sorting use ' ORDER BY true_rec_col_name ASC'
                            if (reader != null)
                            {
                                int batchLimiter = 0;
                                while (reader.Read())
                                {
                                    // The key shown is ctx_ctrnid, a bar, then ctx_type. The last
                                    // argument follows the same 100,000-row cycle as the duplicate
                                    // check.
                                    HealthCheckerFeedback.LogTableError("ctxtra", reader, "Referential integrity issue. No matching record can be found in 'ctran' for foreign key '" + reader["ctx_ctrnid"].ToKeyDisplayText() + "|" + reader["ctx_type"].ToKeyDisplayText() + "'", "id", "Unique ID", (batchLimiter == 0));
                                    batchLimiter++;
                                    if (batchLimiter == 100000) batchLimiter = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.ctxtra,ctran,Orphans");
                    }

                    // Logged whenever the orphan rule is on, whether or not either parent check
                    // ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ctxtra,Orphans");
                }
            }
            // Reached on every path, including when the table does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
