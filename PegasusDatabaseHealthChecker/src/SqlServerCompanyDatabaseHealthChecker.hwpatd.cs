/*
 * Checks every row of the hwpatd table in a SQL Server company database and reports bad data to
 * HealthCheckerFeedback as errors or warnings. The method makes up to three passes, each gated by
 * DoCheckRule and by whether the needed columns exist. The first pass scans all rows for values
 * that cannot be read, very old dates, empty required fields and numbers out of range. The second
 * groups rows by id to find duplicates, and the third left-joins to hwkpat to find rows whose
 * hx_code has no parent. ProcessCancelled stops the row scan and skips the later passes, and each
 * pass is wrapped in a LogStartTime/LogEndTime pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using System.Data.SqlClient;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {




        //******************************************************************
        //hwpatd - Pattern Details
        //******************************************************************
        private void ValidateTable_hwpatd()
        {
            // Log start of phase
            HealthCheckerFeedback.LogPhaseStart("Table hwpatd", "hwpatd", "Pattern Details");

            // When the table is missing, no pass runs and only the phase start and end are logged.
            if (Database.DoesTableExist("hwpatd"))
            {
                
                // The index GetArrayIndex returns from this list is later used as a column ordinal
                // on the SELECT * reader, so the list order must match the table's column order.
                var tableFields = Database.GetAllFieldNames("hwpatd", "");
                // Fields here are only read as strings, once per row, to see whether reading them
                // throws. That catches stored values the provider cannot convert, such as an
                // oversized decimal.
                List<string> fieldsWithDateUpperLimits = new List<string>();
                // If the max-dates rule is off, this list stays empty and the read probe and its
                // batch counter never run.
                if (DoCheckRule(HealthCheckerRuleTypes.DoesSupportMaxDatesCheckingRule) == true)
                {
                    if (tableFields.Contains("id") == true) { fieldsWithDateUpperLimits.Add("id"); };
                    if (tableFields.Contains("hx_dayno") == true) { fieldsWithDateUpperLimits.Add("hx_dayno"); };
                    if (tableFields.Contains("hx_break") == true) { fieldsWithDateUpperLimits.Add("hx_break"); };
                    if (tableFields.Contains("hx_wtime") == true) { fieldsWithDateUpperLimits.Add("hx_wtime"); };
                }
                // Each entry pairs a column ordinal with its name, so the row loop can call
                // IsDBNull and GetDateTime by position.
                List<KeyValuePair<int, string>> tableDateFields = new List<KeyValuePair<int, string>>();
                // This list is built only when the min-dates rule is on; a column missing from the
                // table is simply left out.
                if (DoCheckRule(HealthCheckerRuleTypes.DoesSupportMinDatesCheckingRule) == true)
                {
                    if (tableFields.Contains("datecreated") == true) { tableDateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated")); };
                    if (tableFields.Contains("datemodified") == true) { tableDateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified")); };
                    if (tableFields.Contains("sq_crdate") == true) { tableDateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sq_crdate"), "sq_crdate")); };
                    if (tableFields.Contains("sq_amdate") == true) { tableDateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sq_amdate"), "sq_amdate")); };
                }
                // Unlike the two lists above, this one is always built, and the not-empty,
                // min-value and max-value rules are tested per row inside the switch. The range
                // checks on hx_dayno, hx_break and hx_wtime also go through this list.
                List<KeyValuePair<int, string>> tableNotEmptyFields = new List<KeyValuePair<int, string>>();
                if (tableFields.Contains("id") == true) { tableNotEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id"), "id")); };
                if (tableFields.Contains("datecreated") == true) { tableNotEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated")); };
                if (tableFields.Contains("datemodified") == true) { tableNotEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified")); };
                if (tableFields.Contains("state") == true) { tableNotEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state"), "state")); };
                if (tableFields.Contains("hx_dayno") == true) { tableNotEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("hx_dayno"), "hx_dayno")); };
                if (tableFields.Contains("hx_break") == true) { tableNotEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("hx_break"), "hx_break")); };
                if (tableFields.Contains("hx_wtime") == true) { tableNotEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("hx_wtime"), "hx_wtime")); };

                // Because id, datecreated and the other not-empty columns feed this test, the full
                // scan runs whenever any of those columns exists, even if every rule is off.
                if (fieldsWithDateUpperLimits.Count > 0 || tableDateFields.Count > 0 || tableNotEmptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same key is passed to LogEndTime after the scan, including when the
                    // reader comes back null.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hwpatd,Summary,Invalid values");

                    // One forward-only reader streams the whole table, and every per-row check
                    // below reads from its current row.
                    SqlDataReader tableReader = Database.GetDataReader("SELECT * FROM [hwpatd]", "hwpatd", "");

                    // A null reader skips the scan but still logs the end time below.
                    if (tableReader != null)
                    {
                        // This counts field reads, not rows. It drives the progress messages and
                        // is reset to zero at each 100000.
                        int tableRecordCount = 0;
                        // This flag is passed as the last argument of most log calls. It starts
                        // true and is cleared after the first such entry, so only the first logged
                        // problem in the scan gets true. The min-date checks always pass true.
                        bool firstFieldIsId = true;
                        int batch = 0;
                        string fieldContent = string.Empty;

                        // Cancellation is checked before each Read, so a cancel takes effect at
                        // the next row boundary and the reader is still closed below.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && tableReader.Read() == true)
                        {
                            // Store fields in a list that contains an invalid value
                            List<string> fieldsContainingInvalidValue = new List<string>();

                            // Check legacy access maximum date value limit
                            foreach (string fieldName in fieldsWithDateUpperLimits)
                            {
                                // Reading the field by name forces the provider to convert the
                                // stored value. A value it cannot convert throws here, rather than
                                // later in the typed getters of the switch.
                                try
                                {
                                    // First read the field to see if the value causes an exception
                                    fieldContent = tableReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The provider's message for an unconvertible decimal is
                                    // matched by its text, so it can be reported with a clearer
                                    // "too large" explanation. Any other InvalidOperationException
                                    // is reported with the raw message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value") == true)
                                    {
                                        HealthCheckerFeedback.LogTableError("hwpatd", tableReader, "Cannot read value from 'hwpatd." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstFieldIsId);
                                    }
                                    else { HealthCheckerFeedback.LogTableError("hwpatd", tableReader, "Cannot read value from 'hwpatd." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstFieldIsId); }
                                    // Recording the field here makes the not-empty and range
                                    // checks below skip it for this row, so the same bad value is
                                    // not read again with a typed getter.
                                    fieldsContainingInvalidValue.Add(fieldName);
                                    firstFieldIsId = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is logged with its message, and the loop
                                    // moves on to the next field.
                                    HealthCheckerFeedback.LogTableError("hwpatd", tableReader, "Cannot read value from 'hwpatd." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstFieldIsId);
                                    firstFieldIsId = false;
                                }

                                // Because this runs once per probed field, four probed columns
                                // advance it by 4 per row. With all four present, a batch message
                                // appears every 25000 rows.
                                tableRecordCount += 1;
                                if (tableRecordCount == 100000)
                                {
                                    batch += 1;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    tableRecordCount = 0;
                                }
                            }

                            // Check legacy access minimum date value limit
                            foreach (KeyValuePair<int, string> fieldDetails in tableDateFields)
                            {
                                // The year is tested before anything is logged, so only dates
                                // before 1899 are looked at. Null values are skipped first,
                                // because GetDateTime throws on a DBNull.
                                if (tableReader.IsDBNull(fieldDetails.Key) == false && tableReader.GetDateTime(fieldDetails.Key).Year < 1899)
                                {
                                    DateTime dateValue = tableReader.GetDateTime(fieldDetails.Key);
                                    // Years 1753 to 1898 give a warning, and earlier years give an
                                    // error. For example, a datecreated of 15/06/1800 is logged as
                                    // suspect, while 01/01/1700 is logged as invalid, because SQL
                                    // Server's datetime type cannot hold dates before 01/01/1753.
                                    if (dateValue.Year < 1753)
                                    {
                                        HealthCheckerFeedback.LogTableError("hwpatd", tableReader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + fieldDetails.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableWarning("hwpatd", tableReader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + fieldDetails.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // The && stops the "state" column from being read when the table has
                            // none, and in that case every row counts as not deleted. A state
                            // whose text is "2" marks the row as deleted.
                            bool isPatternDeleted = tableFields.Contains("state") == true && tableReader["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> fieldDetails in tableNotEmptyFields)
                            {
                                // Fields that failed the read probe for this row are skipped, so a
                                // value that cannot be read is not passed to GetInt32Safe,
                                // GetDateTime or GetDecimalSafe.
                                if (fieldsContainingInvalidValue.Contains(fieldDetails.Value) == false)
                                {
                                    // Each case has its own rule gate. id, datecreated,
                                    // datemodified and state use the not-empty rule, and the three
                                    // numeric fields use the min-value and max-value rules.
                                    switch (fieldDetails.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DoesSupportNotEmptyCheckingRule) == true)
                                            {
                                                // A null id is always empty. An id of 0 counts as
                                                // empty only when this is not a pre-migration check,
                                                // so pre-migration data with id 0 passes.
                                                if (tableReader.IsDBNull(fieldDetails.Key) == true || (tableReader.GetInt32Safe(fieldDetails.Key) == 0 && IsPreMigrationHealthCheck == false))
                                                {
                                                    // On rows marked deleted, empty-field problems are
                                                    // lowered from errors to warnings. This applies to
                                                    // the id, datecreated, datemodified and state cases.
                                                    if (isPatternDeleted == true)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hwpatd", tableReader, "Field 'hwpatd.id' value is empty but should have a value", "id", "Unique ID", firstFieldIsId);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hwpatd", tableReader, "Field 'hwpatd.id' value is empty but should have a value", "id", "Unique ID", firstFieldIsId);
                                                    }
                                                    firstFieldIsId = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DoesSupportNotEmptyCheckingRule) == true)
                                            {
                                                // A date equal to VariantBlankDate is treated the
                                                // same as a null date.
                                                if (tableReader.IsDBNull(fieldDetails.Key) || tableReader.GetDateTime(fieldDetails.Key) == VariantBlankDate)
                                                {
                                                    if (isPatternDeleted == true)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hwpatd", tableReader, "Field 'hwpatd.datecreated' value is empty but should have a value", "id", "Unique ID", firstFieldIsId);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hwpatd", tableReader, "Field 'hwpatd.datecreated' value is empty but should have a value", "id", "Unique ID", firstFieldIsId);
                                                    }
                                                    firstFieldIsId = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DoesSupportNotEmptyCheckingRule) == true)
                                            {
                                                // This works the same way as datecreated: a null
                                                // value or VariantBlankDate counts as empty.
                                                if (tableReader.IsDBNull(fieldDetails.Key) || tableReader.GetDateTime(fieldDetails.Key) == VariantBlankDate)
                                                {
                                                    if (isPatternDeleted == true)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hwpatd", tableReader, "Field 'hwpatd.datemodified' value is empty but should have a value", "id", "Unique ID", firstFieldIsId);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hwpatd", tableReader, "Field 'hwpatd.datemodified' value is empty but should have a value", "id", "Unique ID", firstFieldIsId);
                                                    }
                                                    firstFieldIsId = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DoesSupportNotEmptyCheckingRule) == true)
                                            {
                                                // A state of 0 counts as empty. Because any deleted
                                                // row has state "2", a state that fails this test
                                                // can only be reported as an error, never as a
                                                // warning.
                                                if (tableReader.IsDBNull(fieldDetails.Key) == true || (tableReader.GetInt16Safe(fieldDetails.Key) == 0))
                                                {
                                                    if (isPatternDeleted == true)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hwpatd", tableReader, "Field 'hwpatd.state' value is empty but should have a value", "id", "Unique ID", firstFieldIsId);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hwpatd", tableReader, "Field 'hwpatd.state' value is empty but should have a value", "id", "Unique ID", firstFieldIsId);
                                                    }
                                                    firstFieldIsId = false;
                                                }
                                            }
                                            break;
                                        case "hx_dayno":
                                            // In the numeric cases a value of 0 is never reported,
                                            // even when it lies outside the range, and null values
                                            // are skipped by the IsDBNull tests. Each bound is
                                            // tested only when its own rule is on.
                                            if (DoCheckRule(HealthCheckerRuleTypes.DoesSupportMinValueCheckingRule) == true)
                                            {
                                                if (tableReader.IsDBNull(fieldDetails.Key) == false)
                                                {
                                                    decimal fieldValue = tableReader.GetDecimalSafe(fieldDetails.Key);
                                                    // For hx_dayno the lower bound is -99, and a value
                                                    // below it is reported as an error. For example,
                                                    // -150 is reported; -99 and 0 are not.
                                                    decimal maximumValueAllowed = new decimal(-99);
                                                    // The comparison is done by FieldValueIsLess on the
                                                    // reader column. The decimal read just above is only
                                                    // used for the zero test and the message text.
                                                    if (fieldValue != 0 && tableReader.FieldValueIsLess(fieldDetails.Key, maximumValueAllowed) == true)
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hwpatd", tableReader, string.Format("Field 'hwpatd.hx_dayno' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldValue), "id", "Unique ID", firstFieldIsId);
                                                        firstFieldIsId = false;
                                                    }
                                                }
                                            }
                                            // The upper bound for hx_dayno is 999, so a value of
                                            // 1200 is logged as an error; 999 itself passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.DoesSupportMaxValueCheckingRule) == true)
                                            {
                                                if (tableReader.IsDBNull(fieldDetails.Key) == false)
                                                {
                                                    decimal fieldValue = tableReader.GetDecimalSafe(fieldDetails.Key);
                                                    decimal maximumValueAllowed = new decimal(999);
                                                    if (fieldValue != 0 && tableReader.FieldValueIsGreater(fieldDetails.Key, maximumValueAllowed) == true)
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hwpatd", tableReader, string.Format("Field 'hwpatd.hx_dayno' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldValue), "id", "Unique ID", firstFieldIsId);
                                                        firstFieldIsId = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // hx_break is checked against -9999 and 99999, and values
                                        // outside that range are logged as warnings rather than
                                        // errors.
                                        case "hx_break":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DoesSupportMinValueCheckingRule) == true)
                                            {
                                                if (tableReader.IsDBNull(fieldDetails.Key) == false)
                                                {
                                                    decimal fieldValue = tableReader.GetDecimalSafe(fieldDetails.Key);
                                                    decimal maximumValueAllowed = new decimal(-9999);
                                                    if (fieldValue != 0 && tableReader.FieldValueIsLess(fieldDetails.Key, maximumValueAllowed) == true)
                                                    {
                                                        // For example, an hx_break of -10000 gives this
                                                        // warning. The upper check below would flag 100000
                                                        // the same way.
                                                        HealthCheckerFeedback.LogTableWarning("hwpatd", tableReader, string.Format("Field 'hwpatd.hx_break' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Unique ID", firstFieldIsId);
                                                        firstFieldIsId = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.DoesSupportMaxValueCheckingRule) == true)
                                            {
                                                if (tableReader.IsDBNull(fieldDetails.Key) == false)
                                                {
                                                    decimal fieldValue = tableReader.GetDecimalSafe(fieldDetails.Key);
                                                    decimal maximumValueAllowed = new decimal(99999);
                                                    if (fieldValue != 0 && tableReader.FieldValueIsGreater(fieldDetails.Key, maximumValueAllowed) == true)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hwpatd", tableReader, string.Format("Field 'hwpatd.hx_break' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Unique ID", firstFieldIsId);
                                                        firstFieldIsId = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // hx_wtime uses the same bounds and warning level as
                                        // hx_break.
                                        case "hx_wtime":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DoesSupportMinValueCheckingRule) == true)
                                            {
                                                if (tableReader.IsDBNull(fieldDetails.Key) == false)
                                                {
                                                    decimal fieldValue = tableReader.GetDecimalSafe(fieldDetails.Key);
                                                    decimal maximumValueAllowed = new decimal(-9999);
                                                    if (fieldValue != 0 && tableReader.FieldValueIsLess(fieldDetails.Key, maximumValueAllowed) == true)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hwpatd", tableReader, string.Format("Field 'hwpatd.hx_wtime' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue), "id", "Unique ID", firstFieldIsId);
                                                        firstFieldIsId = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.DoesSupportMaxValueCheckingRule) == true)
                                            {
                                                if (tableReader.IsDBNull(fieldDetails.Key) == false)
                                                {
                                                    decimal fieldValue = tableReader.GetDecimalSafe(fieldDetails.Key);
                                                    decimal maximumValueAllowed = new decimal(99999);
                                                    if (fieldValue != 0 && tableReader.FieldValueIsGreater(fieldDetails.Key, maximumValueAllowed) == true)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hwpatd", tableReader, string.Format("Field 'hwpatd.hx_wtime' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue), "id", "Unique ID", firstFieldIsId);
                                                        firstFieldIsId = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed before the duplicate and orphan queries open their
                        // own readers.
                        tableReader.Close();
                        tableReader = null;
                    }

                    // This is logged even if the reader was null or the scan was cancelled part
                    // way through.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.hwpatd,Summary,Invalid values");
                }

                // When the duplicates rule is on, its start and end times are logged even if the
                // inner query is skipped because of cancellation, a pre-migration check or a
                // missing id column.
                if (DoCheckRule(HealthCheckerRuleTypes.DoesSupportDuplicatesCheckingRule) == true)
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hwpatd,Summary,Duplicates");

                    //
                    //hwpatd - Pattern Details fields - Duplicates
                    //

                    if ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (!IsPreMigrationHealthCheck == true) && (tableFields.Contains("id") == true))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each returned row is one id value that appears more than once, so an id
                        // stored three times gives one row with a count of 3.
                        SqlDataReader tableReader = Database.GetDataReader("SELECT [id], count(*) FROM [hwpatd] GROUP BY [id] HAVING count(*) > 1", "hwpatd", "");
                        if (tableReader != null)
                        {
                            int recordCount = 0;
                            while (tableReader.Read() == true)
                            {
                                // The last argument is true for the first row and again after each
                                // wrap of the counter. Rows 1 and 100001 pass true, and rows 2 to
                                // 100000 pass false.
                                HealthCheckerFeedback.LogTableError("hwpatd", tableReader, "Duplicate values '" + tableReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", recordCount == 0);
                                recordCount += 1;
                                if (recordCount == 100000) recordCount = 0;
                            }

                            tableReader.Close();
                            tableReader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hwpatd,Summary,Duplicates");
                }

                // The orphan pass needs the child column hx_code here and the parent column
                // hc_code in hwkpat. If either is missing, the query is skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.DoesSupportOrphanedRecordsCheckingRule) == true)
                {
                    //
                    //hwpatd Pattern Details fields - Orphans
                    //

                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && (tableFields.Contains("hx_code") == true))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.hwpatd,hwkpat,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The parent table's columns are fetched separately, because hwkpat's
                        // schema is not covered by tableFields.
                        var otherTableFields = Database.GetAllFieldNames("hwkpat", "hwpatd");
                        if (otherTableFields.Contains("hc_code") == true)
                        {
                            // The left join keeps child rows with no matching parent. The <> ''
                            // test leaves out blank keys, and under SQL comparison rules it also
                            // leaves out NULL hx_code values, so only non-empty unmatched keys are
                            // reported.
                            SqlDataReader tableReader = Database.GetDataReader("SELECT child.* FROM [hwpatd] child LEFT OUTER JOIN [hwkpat] parent on child.[hx_code] = parent.[hc_code] where parent.[hc_code] is null and (child.[hx_code] <> '') ", "hwpatd", "");
                            if (tableReader != null)
                            {
                                int recordCount = 0;
                                while (tableReader.Read() == true)
                                {
                                    // The message shows the unmatched hx_code through
                                    // ToKeyDisplayText, and the first-entry flag wraps at 100000
                                    // in the same way as in the duplicates pass.
                                    HealthCheckerFeedback.LogTableError("hwpatd", tableReader, "Referential integrity issue. No matching record can be found in 'hwkpat' for foreign key '" + tableReader["hx_code"].ToKeyDisplayText() + "'", "id", "Unique ID", recordCount == 0);
                                    recordCount += 1;
                                    if (recordCount == 100000) recordCount = 0;
                                }
                                tableReader.Close();
                                tableReader = null;
                            }
                        }

                        // This closes the timing pair opened before the hwkpat lookup, and it is
                        // logged even when hwkpat has no hc_code column.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.hwpatd,hwkpat,Orphans");
                    }

                    // This end time is logged whenever the orphan rule is on, including when
                    // cancellation or a missing hx_code column skipped the inner check.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.hwpatd,Orphans");
                }

            }

            // Log end of phase
            HealthCheckerFeedback.LogPhaseEnd();
        }

    }
}
