/*
 * Validates the dmspeccnd table of a SQL Server company database and reports problems through
 * HealthCheckerFeedback, after first checking that the table exists. It first builds lists of the
 * columns that are actually present, each paired with its column index where needed. It then scans
 * every row once with SELECT *, checking that values can be read, that dates are not too old, and
 * that required fields are not empty. Finally, when the duplicates rule is enabled, it runs GROUP
 * BY queries that report repeated code values and, outside a pre-migration check, repeated id
 * values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Every check is limited to columns returned by GetAllFieldNames, so a table that lacks a
        /// column simply skips the checks for that column instead of failing. Each rule runs only
        /// when DoCheckRule enables its rule type.
        /// </summary>
        private void ValidateTable_dmspeccnd()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmspeccnd", "dmspeccnd", "Special Conditions");
            if (Database.DoesTableExist("dmspeccnd"))
            {
                // Both the Contains tests and the GetArrayIndex lookups below use this array, so
                // their results depend on the exact column names it returns.
                string[] fieldNames = Database.GetAllFieldNames("dmspeccnd");
                List<string> zeroNotOkInFields = new List<string>();
                // Only id is in this list. Its value is read once per row purely to catch read
                // failures, such as a stored value that is too large for the field.
                if (DoCheckRule(HealthCheckerRuleTypes.zeroNotOk) && fieldNames.Contains("id")) zeroNotOkInFields.Add("id");
                List<KeyValuePair<int, string>> blankDateNotOkInFields = new List<KeyValuePair<int, string>>();
                // The key is the column's position in fieldNames and is later passed to the reader
                // as an ordinal. This relies on fieldNames listing the columns in the same order
                // that SELECT * returns them.
                if (DoCheckRule(HealthCheckerRuleTypes.blankNotOk) && fieldNames.Contains("datecreated")) blankDateNotOkInFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.blankNotOk) && fieldNames.Contains("datemodified")) blankDateNotOkInFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                // This list drives the per-row empty-value checks. It holds every present column
                // among the six named here, whether or not any rule is enabled.
                List<KeyValuePair<int, string>> allFieldNames = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id")) allFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) allFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) allFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state")) allFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("code")) allFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("code"), "code"));
                if (fieldNames.Contains("descript")) allFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("descript"), "descript"));
                // allFieldNames is non-empty whenever any of the six columns exists, so in
                // practice the row scan runs for nearly every dmspeccnd table.
                if ((zeroNotOkInFields.Count > 0) || (blankDateNotOkInFields.Count > 0) || (allFieldNames.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmspeccnd,Summary,Invalid values");
                    // A null reader skips the scan, but the end time below is still logged so that
                    // it pairs with the start time.
                    SqlDataReader dataReader = Database.GetDataReader("SELECT * FROM [dmspeccnd]", "dmspeccnd");
                    if (dataReader != null)
                    {
                        int count = 0;
                        // This flag is shared by every check in the scan. It is true until the
                        // first issue that passes it is logged, so that issue alone is marked as
                        // the first for the table.
                        bool isFirstInvalidValueRecord = true;
                        int batchNumber = 0;
                        // This variable holds only the last value read. It exists so the read in
                        // the try block has a target.
                        string mydebugstring = string.Empty;
                        // Cancellation is tested before each row is read. A cancel stops the scan
                        // after the current row, and the reader is still closed.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && dataReader.Read())
                        {
                            // The faults list is rebuilt for each row. It holds the fields that
                            // could not be read, so the empty-value checks skip them for that row.
                            List<string> faults = new List<string>();
                            foreach (string fieldName in zeroNotOkInFields)
                            {
                                try
                                {
                                    // Converting the value to a string forces the provider to read
                                    // it, which is where an out-of-range value throws.
                                    mydebugstring = dataReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The decimal-overflow message is matched by its prefix so the
                                    // log can give a clearer explanation. Any other
                                    // InvalidOperationException has its own message passed
                                    // through.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value")) HealthCheckerFeedback.LogTableError("dmspeccnd", dataReader, "Cannot read value from 'dmspeccnd." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "code", "Special Condition Code", isFirstInvalidValueRecord);
                                    else HealthCheckerFeedback.LogTableError("dmspeccnd", dataReader, "Cannot read value from 'dmspeccnd." + fieldName + "'. Reason: " + ex.Message + ".", "code", "Special Condition Code", isFirstInvalidValueRecord);
                                    // Only this catch adds the field to faults. A field that fails
                                    // with any other exception is still checked for emptiness
                                    // afterwards.
                                    faults.Add(fieldName);
                                    isFirstInvalidValueRecord = false;
                                }
                                catch (Exception excp)
                                {
                                    HealthCheckerFeedback.LogTableError("dmspeccnd", dataReader, "Cannot read value from 'dmspeccnd." + fieldName + "'. Reason: " + excp.Message + ".", "code", "Special Condition Code", isFirstInvalidValueRecord);
                                    isFirstInvalidValueRecord = false;
                                }
                                // The count rises once per field read, not once per row. With only
                                // id in the list, a batch message appears every 100000 rows; for
                                // example, 250000 rows log batches 1 and 2.
                                count += 1;
                                if (count == 100000)
                                {
                                    batchNumber += 1;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                                    count = 0;
                                }
                            }
                            foreach (var fieldName in blankDateNotOkInFields)
                            {
                                // Any non-null date before 1899 is reported, with dates before
                                // 1753 as errors and the rest as warnings. For example, 1800 gives
                                // a warning and 1700 gives an error. These calls always pass true
                                // for the first-record flag and do not clear the shared flag.
                                if (!dataReader.IsDBNull(fieldName.Key) && (dataReader.GetDateTime(fieldName.Key).Year < 1899))
                                {
                                    DateTime myDate = dataReader.GetDateTime(fieldName.Key);
                                    if (myDate.Year < 1753) HealthCheckerFeedback.LogTableError("dmspeccnd", dataReader, "Invalid date '" + myDate.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else HealthCheckerFeedback.LogTableWarning("dmspeccnd", dataReader, "Suspect date '" + myDate.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            // A state of 2 turns the empty-field errors for this row into
                            // warnings. The Contains test stops the reader from being indexed by a
                            // column that does not exist.
                            bool voidRecord = fieldNames.Contains("state") && (dataReader["state"].ToString() == "2");
                            foreach (var fieldName in allFieldNames)
                            {
                                if (!faults.Contains(fieldName.Value))
                                {
                                    switch (fieldName.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.emptyNotOk))
                                            {
                                                // Because && binds tighter than ||, this reads as
                                                // "non-null and zero and not pre-migration" or
                                                // "null". A null id is therefore always flagged,
                                                // while a zero id is flagged only outside a
                                                // pre-migration check.
                                                if ((!dataReader.IsDBNull(fieldName.Key)) && dataReader.GetInt32Safe(fieldName.Key) == 0 && !IsPreMigrationHealthCheck || dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    if (voidRecord) HealthCheckerFeedback.LogTableWarning("dmspeccnd", dataReader, "Field 'dmspeccnd.id' value is empty but should have a value", "code", "Special Condition Code", isFirstInvalidValueRecord);
                                                    else HealthCheckerFeedback.LogTableError("dmspeccnd", dataReader, "Field 'dmspeccnd.id' value is empty but should have a value", "code", "Special Condition Code", isFirstInvalidValueRecord);
                                                    isFirstInvalidValueRecord = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.emptyNotOk))
                                            {
                                                // A date counts as empty when it is null or equals
                                                // VariantBlankDate. The datemodified case below uses
                                                // the same test.
                                                if ((!dataReader.IsDBNull(fieldName.Key)) && dataReader.GetDateTime(fieldName.Key) == VariantBlankDate || dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    if (voidRecord) HealthCheckerFeedback.LogTableWarning("dmspeccnd", dataReader, "Field 'dmspeccnd.datecreated' value is empty but should have a value", "code", "Special Condition Code", isFirstInvalidValueRecord);
                                                    else HealthCheckerFeedback.LogTableError("dmspeccnd", dataReader, "Field 'dmspeccnd.datecreated' value is empty but should have a value", "code", "Special Condition Code", isFirstInvalidValueRecord);
                                                    isFirstInvalidValueRecord = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.emptyNotOk))
                                            {
                                                if ((!dataReader.IsDBNull(fieldName.Key)) && dataReader.GetDateTime(fieldName.Key) == VariantBlankDate || dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    if (voidRecord) HealthCheckerFeedback.LogTableWarning("dmspeccnd", dataReader, "Field 'dmspeccnd.datemodified' value is empty but should have a value", "code", "Special Condition Code", isFirstInvalidValueRecord);
                                                    else HealthCheckerFeedback.LogTableError("dmspeccnd", dataReader, "Field 'dmspeccnd.datemodified' value is empty but should have a value", "code", "Special Condition Code", isFirstInvalidValueRecord);
                                                    isFirstInvalidValueRecord = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.emptyNotOk))
                                            {
                                                // A state that is null or 0 is empty. A void row has
                                                // state 2, so this case never coincides with a void
                                                // record.
                                                if ((!dataReader.IsDBNull(fieldName.Key)) && dataReader.GetInt16Safe(fieldName.Key) == 0 || dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    if (voidRecord) HealthCheckerFeedback.LogTableWarning("dmspeccnd", dataReader, "Field 'dmspeccnd.state' value is empty but should have a value", "code", "Special Condition Code", isFirstInvalidValueRecord);
                                                    else HealthCheckerFeedback.LogTableError("dmspeccnd", dataReader, "Field 'dmspeccnd.state' value is empty but should have a value", "code", "Special Condition Code", isFirstInvalidValueRecord);
                                                    isFirstInvalidValueRecord = false;
                                                }
                                            }
                                            break;
                                        case "code":
                                            if (DoCheckRule(HealthCheckerRuleTypes.emptyNotOk))
                                            {
                                                // A code is empty when it is null or when
                                                // GetStringSafe returns an empty string. The
                                                // descript case below applies the same rule.
                                                if ((!dataReader.IsDBNull(fieldName.Key)) && dataReader.GetStringSafe(fieldName.Key) == "" || dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    if (voidRecord) HealthCheckerFeedback.LogTableWarning("dmspeccnd", dataReader, "Field 'dmspeccnd.code' value is empty but should have a value", "code", "Special Condition Code", isFirstInvalidValueRecord);
                                                    else HealthCheckerFeedback.LogTableError("dmspeccnd", dataReader, "Field 'dmspeccnd.code' value is empty but should have a value", "code", "Special Condition Code", isFirstInvalidValueRecord);
                                                    isFirstInvalidValueRecord = false;
                                                }
                                            }
                                            break;
                                        case "descript":
                                            if (DoCheckRule(HealthCheckerRuleTypes.emptyNotOk))
                                            {
                                                if ((!dataReader.IsDBNull(fieldName.Key)) && dataReader.GetStringSafe(fieldName.Key) == "" || dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    if (voidRecord) HealthCheckerFeedback.LogTableWarning("dmspeccnd", dataReader, "Field 'dmspeccnd.descript' value is empty but should have a value", "code", "Special Condition Code", isFirstInvalidValueRecord);
                                                    else HealthCheckerFeedback.LogTableError("dmspeccnd", dataReader, "Field 'dmspeccnd.descript' value is empty but should have a value", "code", "Special Condition Code", isFirstInvalidValueRecord);
                                                    isFirstInvalidValueRecord = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed once the scan ends or is cancelled, before the
                        // duplicate checks open their own readers.
                        dataReader.Close();
                        dataReader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmspeccnd,Summary,Invalid values");
                }
                // The start and end times are logged whenever this rule is enabled, even if
                // cancellation skips both queries inside.
                if (DoCheckRule(HealthCheckerRuleTypes.duplicatesNotOk))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmspeccnd,Summary,Duplicates");
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && fieldNames.Contains("code"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The query returns one row per repeated code value, not one row per
                        // duplicate record. Three records sharing one code produce a single error.
                        SqlDataReader dataReader = Database.GetDataReader("SELECT [code], count(*) FROM [dmspeccnd] GROUP BY [code] HAVING count(*) > 1", "dmspeccnd");
                        if (dataReader != null)
                        {
                            int count = 0;
                            // Unlike the row scan, this loop does not test for cancellation and
                            // reads every group that is returned.
                            while (dataReader.Read())
                            {
                                // The last argument is true only when count is 0. Because count
                                // resets at 100000, the 1st, 100001st, 200001st and later groups
                                // are each marked as first.
                                HealthCheckerFeedback.LogTableError("dmspeccnd", dataReader, "Duplicate values '" + dataReader.GetExpression("code") + "' found in 'code'. This should be unique.", "code", "Special Condition Code", (count == 0));
                                count += 1;
                                if (count == 100000) count = 0;
                            }
                            dataReader.Close();
                            dataReader = null;
                        }
                    }
                    // Duplicate ids are not checked during a pre-migration check, which matches
                    // the id empty check above allowing zero values in that mode.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck) && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        SqlDataReader dataReader = Database.GetDataReader("SELECT [id], count(*) FROM [dmspeccnd] GROUP BY [id] HAVING count(*) > 1", "dmspeccnd");
                        if (dataReader != null)
                        {
                            int count = 0;
                            while (dataReader.Read())
                            {
                                // The log row is identified by id and labelled "Id" instead of the
                                // code column, since the grouped result contains only id.
                                HealthCheckerFeedback.LogTableError("dmspeccnd", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (count == 0));
                                count += 1;
                                if (count == 100000) count = 0;
                            }
                            dataReader.Close();
                            dataReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmspeccnd,Summary,Duplicates");
                }
            }
            // The phase end is logged even when the table does not exist, so it always pairs with
            // the LogPhaseStart at the top of the method.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
