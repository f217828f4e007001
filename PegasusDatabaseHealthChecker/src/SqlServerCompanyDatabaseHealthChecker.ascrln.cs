/*
 * Validates the SQL Server table ascrln of a company database by streaming every row through a
 * data reader and reporting bad values to HealthCheckerFeedback, then running a grouped query to
 * report duplicate id values. The single method first reads the table's column names and builds
 * lists of columns to check from the enabled rules, so a column missing from the table is never
 * read. Each row goes through three passes. Decimal columns are read to catch values the provider
 * cannot convert, date columns are checked for very old years, and named columns are checked for
 * empty values and numeric ranges. The scan stops early when the feedback result reports the
 * process as cancelled, and the phase end at the bottom pairs with the phase start at the top
 * whether or not the table exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Data;
using System.Data.SqlClient;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs all ascrln checks in a fixed order: the invalid-value scan first, then the
        /// duplicate query. Nothing is returned; every finding goes through HealthCheckerFeedback
        /// as a table error or warning tied to the row's id.
        /// </summary>
        private void ValidateTable_ascrln()
        {
            HealthCheckerFeedback.LogPhaseStart("Table ascrln", "ascrln", "ECB Script Lines");

            // Check if table exists
            if (Database.DoesTableExist("ascrln"))
            {
                // These names decide which checks are possible, because every later check tests
                // Contains first. The position of a name in this array is later used as the
                // reader's column ordinal, so the order here must match the column order that
                // SELECT * returns.
                string[] aFieldNames = Database.GetAllFieldNames("ascrln", "");

                // Holds decimal columns whose raw read is the whole test. If the provider cannot
                // convert the stored value, the read throws and the column is marked invalid for
                // that row.
                List<string> aNullableDecimalFields = new List<string>();
                // Holds ordinal and name pairs for the old-date check. Only datecreated and
                // datemodified are ever added.
                List<KeyValuePair<int, string>> aIntegerOrDateTimeFields = new List<KeyValuePair<int, string>>();

                // A column is added only when its rule is enabled and it exists in the table. With
                // the rule off the list stays empty and that pass does no work per row.
                if (DoCheckRule(HealthCheckerRuleTypes.eValidateDecimalValues))
                {
                    if (aFieldNames.Contains("id")) aNullableDecimalFields.Add("id");
                }
                
                if (DoCheckRule(HealthCheckerRuleTypes.eValidateDecimalValues))
                {
                    if (aFieldNames.Contains("al_line")) aNullableDecimalFields.Add("al_line");
                }
                
                if (DoCheckRule(HealthCheckerRuleTypes.eValidateDecimalValues))
                {
                    if (aFieldNames.Contains("al_jumpto")) aNullableDecimalFields.Add("al_jumpto");
                }
                
                if (DoCheckRule(HealthCheckerRuleTypes.eValidateDateTimes))
                {
                    if (aFieldNames.Contains("datecreated")) aIntegerOrDateTimeFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.eValidateDateTimes))
                {
                    if (aFieldNames.Contains("datemodified")) aIntegerOrDateTimeFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                }

                // Built without consulting any rule, because each case in the switch below tests
                // its own rule for every row. A column is listed here even when none of its rules
                // are on.
                List<KeyValuePair<int, string>> aValidationFields = new List<KeyValuePair<int, string>>();

                if (aFieldNames.Contains("id")) aValidationFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("id"), "id"));

                if (aFieldNames.Contains("datecreated")) aValidationFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("datecreated"), "datecreated"));

                if (aFieldNames.Contains("datemodified")) aValidationFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("datemodified"), "datemodified"));

                if (aFieldNames.Contains("state")) aValidationFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("state"), "state"));

                if (aFieldNames.Contains("al_line")) aValidationFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("al_line"), "al_line"));

                if (aFieldNames.Contains("al_jumpto")) aValidationFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("al_jumpto"), "al_jumpto"));


                // Because aValidationFields takes any of its six columns that exist, the full scan
                // is skipped only when the table has none of them.
                if (aNullableDecimalFields.Count > 0 || aIntegerOrDateTimeFields.Count > 0 || aValidationFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // The same key string is passed to LogEndTime after the scan, which closes
                    // this timing even when the reader is null.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ascrln,Summary,Invalid values");

                    // Selects every column of every row. A null reader skips the scan without a
                    // message, but the end time is still logged below.
                    SqlDataReader datasetTable = Database.GetDataReader("SELECT * FROM [ascrln]", "ascrln", "");

                    if (datasetTable != null)
                    {
                        // nBatchControl counts decimal-field reads rather than rows. bFirstRecord
                        // is passed to the logging calls and set false after the first finding
                        // that uses it. sValue only receives the read result.
                        int nBatchControl = 0;
                        bool bFirstRecord = true;
                        int nBatchCount = 0;
                        string sValue = string.Empty;

                        // Cancellation is tested before each Read, so a cancel takes effect after
                        // the current row has been fully checked.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && datasetTable.Read())
                        {
                            // Reset for each row. It lists columns whose read failed, so the
                            // switch below does not touch them again in this row.
                            List<string> aInvalidFields = new List<string>();

                            foreach (string fieldToValidate in aNullableDecimalFields)
                            {
                                try
                                {
                                    // ToString forces the value to be fetched and converted; the
                                    // resulting string is not examined.
                                    sValue = datasetTable[fieldToValidate].ToString();
                                }
                                catch (InvalidOperationException Ex)
                                {
                                    // Recognises the provider's decimal conversion failure by its
                                    // message prefix and reports it as a value too large for the
                                    // field. Any other InvalidOperationException is reported with
                                    // its own message.
                                    if (Ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("ascrln", datasetTable, "Cannot read value from 'ascrln." + fieldToValidate + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                                "id", "Id", bFirstRecord);
                                    else
                                        HealthCheckerFeedback.LogTableError("ascrln", datasetTable, "Cannot read value from 'ascrln." + fieldToValidate + "'. Reason: " + Ex.Message + ".",
                                                "id", "Id", bFirstRecord);

                                    // Marks the column invalid for this row so that its empty and
                                    // range checks in the switch are skipped.
                                    aInvalidFields.Add(fieldToValidate);
                                    bFirstRecord = false;
                                }
                                catch (Exception Ex)
                                {
                                    // Any other exception is logged with its message, and the
                                    // column is not added to aInvalidFields.
                                    HealthCheckerFeedback.LogTableError("ascrln", datasetTable, "Cannot read value from 'ascrln." + fieldToValidate + "'. Reason: " + Ex.Message + ".",
                                                "id", "Id", bFirstRecord);
                                    bFirstRecord = false;
                                }

                                nBatchControl++;
                                // The counter advances once per decimal read, not per row. For
                                // example, with all three decimal columns listed, 33,333 rows give
                                // 99,999 reads, so the counter hits 100000 during row 33,334 and a
                                // batch message appears roughly every 33,334 rows. With the
                                // decimal rule off, no batch message is ever logged.
                                if (nBatchControl == 100000)
                                {
                                    nBatchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values batch " + string.Format("{0}", nBatchCount));
                                    nBatchControl = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> fieldToValidate in aIntegerOrDateTimeFields)
                            {
                                // Null dates are skipped and any year from 1899 on passes. The key
                                // is the column ordinal taken from aFieldNames.
                                if (!datasetTable.IsDBNull(fieldToValidate.Key) && datasetTable.GetDateTime(fieldToValidate.Key).Year < 1899)
                                {
                                    DateTime dDateTime = datasetTable.GetDateTime(fieldToValidate.Key);

                                    // 1753 is the earliest year the SQL Server datetime type
                                    // holds. For example, 15/06/1700 is logged as an error,
                                    // 15/06/1800 as a warning, and 01/01/1899 passes.
                                    if (dDateTime.Year < 1753)
                                    {
                                        // Date findings always pass true as the last argument and
                                        // leave bFirstRecord unchanged.
                                        HealthCheckerFeedback.LogTableError("ascrln", datasetTable, "Invalid date '" + dDateTime.ToString("dd/MM/yyyy") + "' in field '" + fieldToValidate.Value + "'. Cannot have a date prior to 01/01/1753.",
                                            "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableWarning("ascrln", datasetTable, "Suspect date '" + dDateTime.ToString("dd/MM/yyyy") + "' in field '" + fieldToValidate.Value + "'. Very old date encountered.",
                                                "id", "Unique ID", true);
                                    }                                                                        
                                }
                            }

                            // Computed once per row by comparing the text form of state with "2",
                            // and false when the table has no state column. When true, the
                            // empty-value checks below log warnings instead of errors; the range
                            // checks are unaffected.
                            var stateIs2 = aFieldNames.Contains("state") && datasetTable["state"].ToString() == 2.ToString();

                            foreach (KeyValuePair<int, string> fieldToValidate in aValidationFields)
                            {
                                // Skips any column whose decimal read failed with
                                // InvalidOperationException earlier in this row.
                                if (!aInvalidFields.Contains(fieldToValidate.Value))
                                {
                                    switch (fieldToValidate.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.eValidateAgainstNullValueWarnings))
                                            {
                                                // A null id is always reported, but a zero id counts
                                                // as empty only outside a pre-migration check. For
                                                // example, id 0 is reported in a normal run and
                                                // passes in a pre-migration run.
                                                if (datasetTable.IsDBNull(fieldToValidate.Key) || (datasetTable.GetInt32Safe(fieldToValidate.Key) == 0 && !IsPreMigrationHealthCheck))
                                                { 
                                                    if (stateIs2)
                                                        HealthCheckerFeedback.LogTableWarning("ascrln", datasetTable,
                                                            "Field 'ascrln.id' value is empty but should have a value",
                                                             "id", "Id", bFirstRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ascrln", datasetTable,
                                                            "Field 'ascrln.id' value is empty but should have a value",
                                                            "id", "Id", bFirstRecord);

                                                    // Only the first logged finding in the scan passes
                                                    // true; every later one passes false.
                                                    bFirstRecord = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.eValidateAgainstNullValueWarnings))
                                            {
                                                // A date equal to VariantBlankDate counts as empty,
                                                // the same as a null.
                                                if (datasetTable.IsDBNull(fieldToValidate.Key) || datasetTable.GetDateTime(fieldToValidate.Key) == VariantBlankDate)
                                                {                                                    
                                                    if (stateIs2)
                                                        HealthCheckerFeedback.LogTableWarning("ascrln", datasetTable,
                                                            "Field 'ascrln.datecreated' value is empty but should have a value",
                                                             "id", "Id", bFirstRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ascrln", datasetTable,
                                                            "Field 'ascrln.datecreated' value is empty but should have a value",
                                                            "id", "Id", bFirstRecord);

                                                    bFirstRecord = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.eValidateAgainstNullValueWarnings))
                                            {
                                                if (datasetTable.IsDBNull(fieldToValidate.Key) || datasetTable.GetDateTime(fieldToValidate.Key) == VariantBlankDate)
                                                {                                                    
                                                    if (stateIs2)
                                                        HealthCheckerFeedback.LogTableWarning("ascrln", datasetTable,
                                                            "Field 'ascrln.datemodified' value is empty but should have a value",
                                                             "id", "Id", bFirstRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ascrln", datasetTable,
                                                            "Field 'ascrln.datemodified' value is empty but should have a value",
                                                            "id", "Id", bFirstRecord);

                                                    bFirstRecord = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.eValidateAgainstNullValueWarnings))
                                            {
                                                // A state of 0 counts as empty. In that case
                                                // stateIs2 is false, so the finding is always an
                                                // error and never a warning.
                                                if (datasetTable.IsDBNull(fieldToValidate.Key) || datasetTable.GetInt16Safe(fieldToValidate.Key) == 0)
                                                {                                                    
                                                    if (stateIs2)
                                                        HealthCheckerFeedback.LogTableWarning("ascrln", datasetTable,
                                                            "Field 'ascrln.state' value is empty but should have a value",
                                                             "id", "Id", bFirstRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ascrln", datasetTable,
                                                            "Field 'ascrln.state' value is empty but should have a value",
                                                            "id", "Id", bFirstRecord);

                                                    bFirstRecord = false;
                                                }
                                            }
                                            break;
                                        case "al_line":
                                            if (DoCheckRule(HealthCheckerRuleTypes.eValidateAgainstMinimumFieldValues))
                                            {
                                                if (!datasetTable.IsDBNull(fieldToValidate.Key))
                                                {                                                    
                                                    // This value is read only for the message text; the
                                                    // comparison itself is done by FieldValueIsLess
                                                    // against nMin.
                                                    decimal nValue = datasetTable.GetDecimalSafe(fieldToValidate.Key);
                                                    decimal nMin = -999;

                                                    // Zero is exempt from the range check. For example,
                                                    // -1000 is reported as below -999, while -999 and 0
                                                    // both pass.
                                                    if (nValue != 0 && datasetTable.FieldValueIsLess<decimal>(fieldToValidate.Key, nMin))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ascrln", datasetTable,
                                                            String.Format("Field 'ascrln.al_line' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", nValue),
                                                            "id", "Id", bFirstRecord);

                                                        bFirstRecord = false;
                                                    }
                                                }
                                            }
                                            // Tested independently of the minimum rule. Since the
                                            // bounds do not overlap, a value can fail at most one
                                            // of the two checks per row.
                                            if (DoCheckRule(HealthCheckerRuleTypes.eValidateAgainstMaximumFieldValues))
                                            {
                                                if (!datasetTable.IsDBNull(fieldToValidate.Key))
                                                {                                                    
                                                    decimal nValue = datasetTable.GetDecimalSafe(fieldToValidate.Key);
                                                    decimal nMax = 9999;

                                                    // For example, 10000 is reported as above 9999,
                                                    // while 9999 and 0 pass.
                                                    if (nValue != 0 && datasetTable.FieldValueIsGreater<decimal>(fieldToValidate.Key, nMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ascrln", datasetTable,
                                                            String.Format("Field 'ascrln.al_line' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", nValue),
                                                            "id", "Id", bFirstRecord);

                                                        bFirstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "al_jumpto":
                                            // Uses the same bounds of -999 and 9999 as al_line,
                                            // and the same exemption for zero.
                                            if (DoCheckRule(HealthCheckerRuleTypes.eValidateAgainstMinimumFieldValues))
                                            {
                                                if (!datasetTable.IsDBNull(fieldToValidate.Key))
                                                {                                                    
                                                    decimal nValue = datasetTable.GetDecimalSafe(fieldToValidate.Key);
                                                    decimal nMin = -999;

                                                    if (nValue != 0 && datasetTable.FieldValueIsLess<decimal>(fieldToValidate.Key, nMin))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ascrln", datasetTable,
                                                            String.Format("Field 'ascrln.al_jumpto' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", nValue),
                                                            "id", "Id", bFirstRecord);

                                                        bFirstRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.eValidateAgainstMaximumFieldValues))
                                            {
                                                if (!datasetTable.IsDBNull(fieldToValidate.Key))
                                                {                                                    
                                                    decimal nValue = datasetTable.GetDecimalSafe(fieldToValidate.Key);
                                                    decimal nMax = 9999;

                                                    // For example, an al_jumpto of 12000 is reported,
                                                    // while 0 is never checked against the maximum.
                                                    if (nValue != 0 && datasetTable.FieldValueIsGreater<decimal>(fieldToValidate.Key, nMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ascrln", datasetTable,
                                                            String.Format("Field 'ascrln.al_jumpto' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", nValue),
                                                            "id", "Id", bFirstRecord);

                                                        bFirstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // Closed after the loop, whether the loop ended by cancellation or by
                        // running out of rows.
                        datasetTable.Close();
                        datasetTable = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.ascrln,Summary,Invalid values");
                }

                // This stage depends only on its own rule, not on whether the invalid-value scan
                // ran or found anything.
                if (DoCheckRule(HealthCheckerRuleTypes.eValidateAgainstDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ascrln,Summary,Duplicates");

                    // Skipped when the process is cancelled or during a pre-migration check, but
                    // the start and end times are still logged around it.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        if (aFieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // The server groups by id and returns only values found on more than
                            // one row. Each reader row is therefore one duplicated id, logged once
                            // however many copies exist.
                            SqlDataReader datasetDuplicates = Database.GetDataReader("SELECT [id], count(*) FROM [ascrln] " +
                                                                    "GROUP BY [id] HAVING count(*) > 1", "ascrln", "");

                            if (datasetDuplicates != null)
                            {
                                int nBatchCount = 0;
                                while (datasetDuplicates.Read())
                                {
                                    // The id value in the message comes from GetExpression on the
                                    // grouped row. The last argument is true only when nBatchCount
                                    // is 0, which happens at the first row and after each reset.
                                    HealthCheckerFeedback.LogTableError("ascrln", datasetDuplicates, "Duplicate values '" + datasetDuplicates.GetExpression("id") + "' found in 'id'. This should be unique.",
                                                    "id", "Id", nBatchCount == 0);

                                    nBatchCount++;

                                    // For example, rows 1 and 100,001 pass true as the last
                                    // argument, because the counter wraps back to 0 after the
                                    // 100,000th row.
                                    if (nBatchCount == 100000) nBatchCount = 0;
                                }

                                datasetDuplicates.Close();
                                datasetDuplicates = null;
                            }
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.ascrln,Summary,Duplicates");
                }
            }

            // Placed outside the table-exists branch, so the LogPhaseStart at the top always gets
            // a matching LogPhaseEnd, even when ascrln is absent.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
