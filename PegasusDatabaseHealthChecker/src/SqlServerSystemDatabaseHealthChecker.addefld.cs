/*
 * Checks the addefld table of a SQL Server database and reports problems through
 * HealthCheckerFeedback. If the table exists, its column names decide which checks apply. One
 * forward-only pass over every row then flags unreadable mandatory values, very old dates, empty
 * values and out-of-range ef_fldno numbers. A second grouped query flags id values that occur more
 * than once. Each pass is wrapped in start and end timing markers, and the row pass stops early
 * when the run is cancelled.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Data;
    using System.Linq;
    using System.Data.SqlClient;
    using DatabaseConnectionDetails;
    using ExtensionMethods;
    using DatabaseHealthCheckerInterfaces;
    using Feedback;

    internal partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
    {
        #region Utility Methods

        /// <summary>
        /// Returns nothing; every finding goes only to HealthCheckerFeedback. Each check is gated
        /// by DoCheckRule, and the id checks also depend on IsPreMigrationHealthCheck.
        /// </summary>
        private void ValidateTable_addefld()
        {
            HealthCheckerFeedback.LogPhaseStart("Table addefld", "addefld", "Report email fields");
            // When the table is missing, nothing is checked and only the phase start and end are
            // logged.
            if (Database.DoesTableExist("addefld"))
            {
                // Indexes taken from this array are later passed to the reader as column ordinals,
                // so the order of names here is assumed to match the column order returned by
                // SELECT *.
                string[] fieldList = Database.GetAllFieldNames("addefld", "");
                List<string> mandatoryFieldList = new List<string>();
                // Mandatory fields are only read to see whether reading them throws; a field is
                // listed only when its rule is enabled and the column exists.
                if (DoCheckRule(HealthCheckerRuleTypes.FieldMandatory) && fieldList.Contains("id")) mandatoryFieldList.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldMandatory) && fieldList.Contains("ef_fldno")) mandatoryFieldList.Add("ef_fldno");
                List<KeyValuePair<int, string>> validDateFieldList = new List<KeyValuePair<int, string>>();
                // Each entry pairs the column's ordinal with its name, so the row loop can read by
                // position and report by name.
                if (DoCheckRule(HealthCheckerRuleTypes.FieldInvalidDate) && fieldList.Contains("datecreated")) validDateFieldList.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.FieldInvalidDate) && fieldList.Contains("datemodified")) validDateFieldList.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datemodified"), "datemodified"));
                List<KeyValuePair<int, string>> defaultValueFieldList = new List<KeyValuePair<int, string>>();
                // This list is built without checking any rule, because the rules are tested per
                // row inside the switch below. It can therefore be non-empty and still trigger the
                // full table scan when every default-value and range rule is disabled.
                if (fieldList.Contains("id")) defaultValueFieldList.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("id"), "id"));
                if (fieldList.Contains("datecreated")) defaultValueFieldList.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldList.Contains("datemodified")) defaultValueFieldList.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldList.Contains("state")) defaultValueFieldList.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("state"), "state"));
                if (fieldList.Contains("ef_fldno")) defaultValueFieldList.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("ef_fldno"), "ef_fldno"));
                // The row scan runs only if at least one list has entries.
                if (mandatoryFieldList.Count > 0 || validDateFieldList.Count > 0 || defaultValueFieldList.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.addefld,Summary,Invalid values");
                    // If no reader is returned, the scan is skipped, but the end-time marker below
                    // is still logged.
                    SqlDataReader dataSet = Database.GetDataReader("SELECT * FROM [addefld]", "addefld", "");
                    if (dataSet != null)
                    {
                        // batchCount counts mandatory-field reads, not rows, and a progress
                        // message is logged every 100000 reads. For example, with both id and
                        // ef_fldno listed, batch 1 is reported after 50000 rows.
                        int batchCount = 0;
                        // firstError starts true and is passed to each logging call until the
                        // first finding is logged, then stays false for the rest of the table.
                        bool firstError = true;
                        int batch = 0;
                        string tempValue = string.Empty;
                        // Cancellation is tested before each row, so a cancelled run stops part
                        // way through the table and then closes the reader normally.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataSet.Read())
                        {
                            // Rebuilt for each row so that a failed read only suppresses the later
                            // checks on that same row.
                            List<string> invalidSourceFieldList = new List<string>();
                            foreach (string fieldName in mandatoryFieldList)
                            {
                                try
                                {
                                    // The value is read only to force the conversion; tempValue
                                    // itself is not used afterwards.
                                    tempValue = dataSet[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The message prefix is the only thing that separates an
                                    // overflowing decimal from any other
                                    // InvalidOperationException.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("addefld", dataSet, "Cannot read value from 'addefld." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("addefld", dataSet, "Cannot read value from 'addefld." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", firstError);
                                    // A field whose read threw here is skipped by the
                                    // default-value and range checks for this row.
                                    invalidSourceFieldList.Add(fieldName);
                                    firstError = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("addefld", dataSet, "Cannot read value from 'addefld." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", firstError);
                                    firstError = false;
                                }
                                // The counter advances once per mandatory field whether or not the
                                // read succeeded.
                                batchCount++;
                                if (batchCount == 100000)
                                {
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    batchCount = 0;
                                }
                            }
                            foreach (KeyValuePair<int, string> validDateField in validDateFieldList)
                            {
                                // Only non-null dates before 1899 are examined. Years before 1753,
                                // the lower limit of SQL Server datetime, are errors, and 1753 to
                                // 1898 are warnings. So 1700 logs an error and 1800 logs a
                                // warning. These calls always pass true as the first-error flag.
                                if (!dataSet.IsDBNull(validDateField.Key) && dataSet.GetDateTime(validDateField.Key).Year < 1899)
                                {
                                    DateTime dataValue = dataSet.GetDateTime(validDateField.Key);
                                    if (dataValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("addefld", dataSet, "Invalid date '" + dataValue.ToString("dd/MM/yyyy") + "' in field '" + validDateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("addefld", dataSet, "Suspect date '" + dataValue.ToString("dd/MM/yyyy") + "' in field '" + validDateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            // The row counts as posted only when a state column exists and its
                            // text is exactly "2". For posted rows, empty-value findings are
                            // logged as warnings instead of errors.
                            bool isPosted = fieldList.Contains("state") && dataSet["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> defaultValueField in defaultValueFieldList)
                            {
                                // Entries are matched by name against fields whose read failed in
                                // the mandatory loop above.
                                if (!invalidSourceFieldList.Contains(defaultValueField.Value))
                                {
                                    switch (defaultValueField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldDefaultValue))
                                            {
                                                // A null id is always flagged. A zero id is flagged
                                                // only when this is not a pre-migration check.
                                                if ((!dataSet.IsDBNull(defaultValueField.Key) && dataSet.GetInt32Safe(defaultValueField.Key) == 0 && !IsPreMigrationHealthCheck) || dataSet.IsDBNull(defaultValueField.Key))
                                                {
                                                    if (isPosted) HealthCheckerFeedback.LogTableWarning("addefld", dataSet, "Field 'addefld.id' value is empty but should have a value", "id", "Id", firstError);
                                                    else HealthCheckerFeedback.LogTableError("addefld", dataSet, "Field 'addefld.id' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldDefaultValue))
                                            {
                                                // Null or equal to VariantBlankDate both count as
                                                // empty.
                                                if ((!dataSet.IsDBNull(defaultValueField.Key) && dataSet.GetDateTime(defaultValueField.Key) == VariantBlankDate) || dataSet.IsDBNull(defaultValueField.Key))
                                                {
                                                    if (isPosted) HealthCheckerFeedback.LogTableWarning("addefld", dataSet, "Field 'addefld.datecreated' value is empty but should have a value", "id", "Id", firstError);
                                                    else HealthCheckerFeedback.LogTableError("addefld", dataSet, "Field 'addefld.datecreated' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldDefaultValue))
                                            {
                                                // Same emptiness test as datecreated, applied to
                                                // datemodified.
                                                if ((!dataSet.IsDBNull(defaultValueField.Key) && dataSet.GetDateTime(defaultValueField.Key) == VariantBlankDate) || dataSet.IsDBNull(defaultValueField.Key))
                                                {
                                                    if (isPosted) HealthCheckerFeedback.LogTableWarning("addefld", dataSet, "Field 'addefld.datemodified' value is empty but should have a value", "id", "Id", firstError);
                                                    else HealthCheckerFeedback.LogTableError("addefld", dataSet, "Field 'addefld.datemodified' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldDefaultValue))
                                            {
                                                // A flagged state is null or 0, so it can never be
                                                // "2". isPosted is therefore false here and this
                                                // case always logs an error.
                                                if ((!dataSet.IsDBNull(defaultValueField.Key) && dataSet.GetInt16Safe(defaultValueField.Key) == 0) || dataSet.IsDBNull(defaultValueField.Key))
                                                {
                                                    if (isPosted) HealthCheckerFeedback.LogTableWarning("addefld", dataSet, "Field 'addefld.state' value is empty but should have a value", "id", "Id", firstError);
                                                    else HealthCheckerFeedback.LogTableError("addefld", dataSet, "Field 'addefld.state' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "ef_fldno":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
                                            {
                                                // Null and zero values are exempt from both range
                                                // checks. For example, -150 fails the minimum of
                                                // -99, 1000 fails the maximum of 999, and 0 passes.
                                                if (!dataSet.IsDBNull(defaultValueField.Key) && dataSet.GetDecimalSafe(defaultValueField.Key) != decimal.Zero && dataSet.FieldValueIsLess(defaultValueField.Key, -99m))
                                                {
                                                    HealthCheckerFeedback.LogTableError("addefld", dataSet, string.Format("Field 'addefld.ef_fldno' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", dataSet.GetDecimalSafe(defaultValueField.Key)), "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            // Runs independently of the minimum check, so either
                                            // rule can be enabled on its own.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
                                            {
                                                if (!dataSet.IsDBNull(defaultValueField.Key) && dataSet.GetDecimalSafe(defaultValueField.Key) != decimal.Zero && dataSet.FieldValueIsGreater(defaultValueField.Key, 999m))
                                                {
                                                    HealthCheckerFeedback.LogTableError("addefld", dataSet, string.Format("Field 'addefld.ef_fldno' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", dataSet.GetDecimalSafe(defaultValueField.Key)), "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Closed once the loop ends, whether it ran to the end or was cancelled.
                        dataSet.Close();
                        dataSet = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.addefld,Summary,Invalid values");
                }
                // The duplicate pass runs whether or not the row scan ran, but it is skipped if
                // the run has already been cancelled.
                if (DoCheckRule(HealthCheckerRuleTypes.FieldDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.addefld,Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Duplicates are not checked for a pre-migration check or when there is no
                        // id column.
                        if (!IsPreMigrationHealthCheck && fieldList.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Each returned row is one id value that occurs more than once,
                            // together with its count.
                            SqlDataReader dataSet = Database.GetDataReader("SELECT [id], count(*) FROM [addefld] GROUP BY [id] HAVING count(*) > 1", "addefld", "");
                            if (dataSet != null)
                            {
                                int batchCount = 0;
                                while (dataSet.Read())
                                {
                                    // The first-error flag is true for the first duplicate and
                                    // again after every 100000 duplicates, because batchCount
                                    // resets at that point. So rows 1 and 100001 are logged as
                                    // first errors.
                                    HealthCheckerFeedback.LogTableError("addefld", dataSet, "Duplicate values '" + dataSet.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (batchCount == 0));
                                    batchCount++;
                                    if (batchCount == 100000) batchCount = 0;
                                }
                                dataSet.Close();
                                dataSet = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.addefld,Summary,Duplicates");
                }
            }
            // Logged on every path, including when the table does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion Utility Methods
    }
}
