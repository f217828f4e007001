#region Using Directives

using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Health checker for SQL Server company databases.
    /// </summary>
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Table Validations

        /// <summary>
        /// Scans dmservper once for unreadable values, old dates, empty required fields and
        /// out-of-range numbers. It then runs a separate grouped query for duplicate ids. Each
        /// check only runs when its column exists and its rule is enabled.
        /// </summary>
        private void ValidateTable_dmservper()
        {
            // This is paired with LogPhaseEnd at the bottom, which runs even when the table does
            // not exist.
            HealthCheckerFeedback.LogPhaseStart("Table dmservper", "dmservper", "Contract Periods");

            if (Database.DoesTableExist("dmservper"))
            {
                var allFields = Database.GetAllFieldNames("dmservper", "");
                var expressionFieldsForImmediateCheck = new List<string>();
                
                // The record-limit rule decides which fields get the read check. Every guard below
                // tests the same rule, so turning it off skips all eight fields.
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateRecordLimitExceeded))
                    if (allFields.Contains("id"))
                        expressionFieldsForImmediateCheck.Add("id");
                
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateRecordLimitExceeded))
                    if (allFields.Contains("servperid"))
                        expressionFieldsForImmediateCheck.Add("servperid");
                
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateRecordLimitExceeded))
                    if (allFields.Contains("periodno"))
                        expressionFieldsForImmediateCheck.Add("periodno");
                
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateRecordLimitExceeded))
                    if (allFields.Contains("freehours"))
                        expressionFieldsForImmediateCheck.Add("freehours");
                
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateRecordLimitExceeded))
                    if (allFields.Contains("freecalls"))
                        expressionFieldsForImmediateCheck.Add("freecalls");
                
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateRecordLimitExceeded))
                    if (allFields.Contains("servid"))
                        expressionFieldsForImmediateCheck.Add("servid");
                
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateRecordLimitExceeded))
                    if (allFields.Contains("freehoursa"))
                        expressionFieldsForImmediateCheck.Add("freehoursa");
                
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateRecordLimitExceeded))
                    if (allFields.Contains("freecallsa"))
                        expressionFieldsForImmediateCheck.Add("freecallsa");
                
                // Each date field is stored with its position from allFields and read by that
                // ordinal. This assumes GetAllFieldNames returns columns in the same order as
                // SELECT * does.
                var dateFields = new List<KeyValuePair<int, string>>();
                
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateIfItContainsOldDates))
                    if (allFields.Contains("datecreated"))
                        dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated"), "datecreated"));
                
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateIfItContainsOldDates))
                    if (allFields.Contains("datemodified"))
                        dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified"), "datemodified"));
                
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateIfItContainsOldDates))
                    if (allFields.Contains("startdate"))
                        dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("startdate"), "startdate"));
                
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateIfItContainsOldDates))
                    if (allFields.Contains("enddate"))
                        dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("enddate"), "enddate"));
                
                // Presence fields are collected whatever the rules are. The empty and range rules
                // are checked inside the switch for each row.
                var presenceFields = new List<KeyValuePair<int, string>>();

                if (allFields.Contains("id"))
                    presenceFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("id"), "id"));
                
                if (allFields.Contains("datecreated"))
                    presenceFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated"), "datecreated"));
                
                if (allFields.Contains("datemodified"))
                    presenceFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified"), "datemodified"));
                
                if (allFields.Contains("state"))
                    presenceFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("state"), "state"));
                
                if (allFields.Contains("periodno"))
                    presenceFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("periodno"), "periodno"));
                
                if (allFields.Contains("freehours"))
                    presenceFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("freehours"), "freehours"));
                
                if (allFields.Contains("freecalls"))
                    presenceFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("freecalls"), "freecalls"));
                
                if (allFields.Contains("freehoursa"))
                    presenceFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("freehoursa"), "freehoursa"));
                
                if (allFields.Contains("freecallsa"))
                    presenceFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("freecallsa"), "freecallsa"));
                
                // The full-table read is skipped when no field has anything to check. Timing is
                // also only logged in that case.
                if (expressionFieldsForImmediateCheck.Count > 0 || dateFields.Count > 0 || presenceFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmservper,Summary,Invalid values");
                    // A null reader means the table could not be read. The end time below is still
                    // logged.
                    SqlDataReader dataReader = Database.GetDataReader("SELECT * FROM [dmservper]", "dmservper", "");
                    if (dataReader != null)
                    {
                        int progressCounter = 0;
                        bool doShowErrorMessage = true;
                        int masterCounter = 0;
                        string tempValue = string.Empty;
                        // Cancellation is checked before every row. A cancelled scan still falls
                        // through to close the reader and log the end time.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // This is rebuilt for each row, so a field that could not be read only
                            // suppresses the later checks for the row it failed on.
                            var expressionFields = new List<string>();
                            foreach (string field in expressionFieldsForImmediateCheck)
                            {
                                // ToString forces the provider to convert the stored value, so an
                                // unreadable value shows up here rather than in a later check.
                                // Only an InvalidOperationException adds the field to
                                // expressionFields, which makes the presence and range checks skip
                                // it for this row. Any other exception is logged, but the field is
                                // still checked later.
                                try { tempValue = dataReader[field].ToString(); }
                                catch (InvalidOperationException ex)
                                {
                                    // Is this a provider's internal error?
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmservper", dataReader, "Cannot read value from 'dmservper." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", doShowErrorMessage);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmservper", dataReader, "Cannot read value from 'dmservper." + field + "'. Reason: " + ex.Message + ".", "id", "Id", doShowErrorMessage);

                                    expressionFields.Add(field);
                                    // doShowErrorMessage is never set back to true. Only the first
                                    // problem found in the whole scan is logged with the flag set,
                                    // and every later one is logged with it cleared.
                                    doShowErrorMessage = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("dmservper", dataReader, "Cannot read value from 'dmservper." + field + "'. Reason: " + ex.Message + ".", "id", "Id", doShowErrorMessage);
                                    doShowErrorMessage = false;
                                }

                                // This counts field reads, not rows, because it sits inside the
                                // per-field loop. With all eight fields listed, the batch message
                                // appears about every 12,500 rows (8 x 12,500 = 100,000).
                                ++progressCounter;
                                if (progressCounter == 100000)
                                {
                                    ++masterCounter;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("{0}{1}", "Checking for invalid values batch ", masterCounter));
                                    progressCounter = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> field in dateFields)
                            {
                                if (!dataReader.IsDBNull(field.Key))
                                {
                                    // Only dates before 1899 are examined. A year before 1753, the
                                    // lowest year a SQL Server datetime accepts, is an error.
                                    // Years 1753 to 1898 are only a warning.
                                    if (dataReader.GetDateTime(field.Key).Year < 1899)
                                    {
                                        var tempValue1 = dataReader.GetDateTime(field.Key);
                                        if (tempValue1.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("dmservper", dataReader, "Invalid date '" + tempValue1.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("dmservper", dataReader, "Suspect date '" + tempValue1.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // State "2" marks a completed record. Its empty-field problems are
                            // logged as warnings instead of errors. If the table has no state
                            // column this is false, so they are always errors.
                            var isTransactionCompleted = allFields.Contains("state") && dataReader["state"].ToString() == "2"; // completed record
                            foreach (KeyValuePair<int, string> field in presenceFields)
                            {
                                // This skips a field whose value already failed to read, so the
                                // checks below do not read it again.
                                if (!expressionFields.Contains(field.Value))
                                {
                                    switch (field.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateIfItContainsEmptyValidValues)) 
                                                if (dataReader.IsDBNull(field.Key) || dataReader.GetInt32Safe(field.Key) == 0 & !IsPreMigrationHealthCheck)
                                                {
                                                    if (isTransactionCompleted)
                                                        HealthCheckerFeedback.LogTableWarning("dmservper", dataReader, "Field 'dmservper.id' value is empty but should have a value", "id", "Id", doShowErrorMessage);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmservper", dataReader, "Field 'dmservper.id' value is empty but should have a value", "id", "Id", doShowErrorMessage);
                                                
                                                    doShowErrorMessage = false;
                                                }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateIfItContainsEmptyValidValues)) 
                                                if (dataReader.IsDBNull(field.Key) || dataReader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isTransactionCompleted)
                                                        HealthCheckerFeedback.LogTableWarning("dmservper", dataReader, "Field 'dmservper.datecreated' value is empty but should have a value", "id", "Id", doShowErrorMessage);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmservper", dataReader, "Field 'dmservper.datecreated' value is empty but should have a value", "id", "Id", doShowErrorMessage);
                                                
                                                    doShowErrorMessage = false;
                                                }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateIfItContainsEmptyValidValues)) 
                                                if (dataReader.IsDBNull(field.Key) || dataReader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isTransactionCompleted)
                                                        HealthCheckerFeedback.LogTableWarning("dmservper", dataReader, "Field 'dmservper.datemodified' value is empty but should have a value", "id", "Id", doShowErrorMessage);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmservper", dataReader, "Field 'dmservper.datemodified' value is empty but should have a value", "id", "Id", doShowErrorMessage);
                                                
                                                    doShowErrorMessage = false;
                                                }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateIfItContainsEmptyValidValues)) 
                                                if (dataReader.IsDBNull(field.Key) || dataReader.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (isTransactionCompleted)
                                                        HealthCheckerFeedback.LogTableWarning("dmservper", dataReader, "Field 'dmservper.state' value is empty but should have a value", "id", "Id", doShowErrorMessage);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmservper", dataReader, "Field 'dmservper.state' value is empty but should have a value", "id", "Id", doShowErrorMessage);
                                                
                                                    doShowErrorMessage = false;
                                                }
                                            break;
                                        case "periodno":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateIfItContainsTooSmallValidValues))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal tempValue1 = dataReader.GetDecimalSafe(field.Key);
                                                    decimal lowerTestValue = new decimal(-99);
                                                    // A value of exactly zero is never reported by
                                                    // either bound. The allowed ranges are: periodno -99
                                                    // to 999, freehours -999 to 9999, freecalls -99 to
                                                    // 999, and freehoursa and freecallsa -999 to 9999.
                                                    if (tempValue1 != 0 && dataReader.FieldValueIsLess(field.Key, lowerTestValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmservper", dataReader, string.Format("Field 'dmservper.periodno' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", tempValue1, -99), "id", "Id", doShowErrorMessage);
                                                        doShowErrorMessage = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateIfItContainsTooBigValidValues))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal tempValue1 = dataReader.GetDecimalSafe(field.Key);
                                                    decimal greaterTestValue = new decimal(999);
                                                    if (tempValue1 != 0 && dataReader.FieldValueIsGreater(field.Key, greaterTestValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmservper", dataReader, string.Format("Field 'dmservper.periodno' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", tempValue1, 999), "id", "Id", doShowErrorMessage);
                                                        doShowErrorMessage = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "freehours":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateIfItContainsTooSmallValidValues))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal tempValue1 = dataReader.GetDecimalSafe(field.Key);
                                                    decimal lowerTestValue = new decimal(-999);
                                                    if (tempValue1 != 0 && dataReader.FieldValueIsLess(field.Key, lowerTestValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmservper", dataReader, string.Format("Field 'dmservper.freehours' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", tempValue1, -999), "id", "Id", doShowErrorMessage);
                                                        doShowErrorMessage = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateIfItContainsTooBigValidValues))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal tempValue1 = dataReader.GetDecimalSafe(field.Key);
                                                    decimal greaterTestValue = new decimal(9999);
                                                    if (tempValue1 != 0 && dataReader.FieldValueIsGreater(field.Key, greaterTestValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmservper", dataReader, string.Format("Field 'dmservper.freehours' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", tempValue1, 9999), "id", "Id", doShowErrorMessage);
                                                        doShowErrorMessage = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "freecalls":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateIfItContainsTooSmallValidValues))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal tempValue1 = dataReader.GetDecimalSafe(field.Key);
                                                    decimal lowerTestValue = new decimal(-99);
                                                    if (tempValue1 != 0 && dataReader.FieldValueIsLess(field.Key, lowerTestValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmservper", dataReader, string.Format("Field 'dmservper.freecalls' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", tempValue1, -99), "id", "Id", doShowErrorMessage);
                                                        doShowErrorMessage = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateIfItContainsTooBigValidValues))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal tempValue1 = dataReader.GetDecimalSafe(field.Key);
                                                    decimal greaterTestValue = new decimal(999);
                                                    if (tempValue1 != 0 && dataReader.FieldValueIsGreater(field.Key, greaterTestValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmservper", dataReader, string.Format("Field 'dmservper.freecalls' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", tempValue1, 999), "id", "Id", doShowErrorMessage);
                                                        doShowErrorMessage = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "freehoursa":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateIfItContainsTooSmallValidValues))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal tempValue1 = dataReader.GetDecimalSafe(field.Key);
                                                    decimal lowerTestValue = new decimal(-999);
                                                    if (tempValue1 != 0 && dataReader.FieldValueIsLess(field.Key, lowerTestValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmservper", dataReader, string.Format("Field 'dmservper.freehoursa' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", tempValue1, -999), "id", "Id", doShowErrorMessage);
                                                        doShowErrorMessage = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateIfItContainsTooBigValidValues))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal tempValue1 = dataReader.GetDecimalSafe(field.Key);
                                                    decimal greaterTestValue = new decimal(9999);
                                                    if (tempValue1 != 0 && dataReader.FieldValueIsGreater(field.Key, greaterTestValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmservper", dataReader, string.Format("Field 'dmservper.freehoursa' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", tempValue1, 9999), "id", "Id", doShowErrorMessage);
                                                        doShowErrorMessage = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "freecallsa":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateIfItContainsTooSmallValidValues))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal tempValue1 = dataReader.GetDecimalSafe(field.Key);
                                                    decimal lowerTestValue = new decimal(-999);
                                                    if (tempValue1 != 0 && dataReader.FieldValueIsLess(field.Key, lowerTestValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmservper", dataReader, string.Format("Field 'dmservper.freecallsa' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", tempValue1, -999), "id", "Id", doShowErrorMessage);
                                                        doShowErrorMessage = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateIfItContainsTooBigValidValues))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    decimal tempValue1 = dataReader.GetDecimalSafe(field.Key);
                                                    decimal greaterTestValue = new decimal(9999);
                                                    if (tempValue1 != 0 && dataReader.FieldValueIsGreater(field.Key, greaterTestValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmservper", dataReader, string.Format("Field 'dmservper.freecallsa' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", tempValue1, 9999), "id", "Id", doShowErrorMessage);
                                                        doShowErrorMessage = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        dataReader.Close();
                        dataReader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmservper,Summary,Invalid values");
                }

                // Duplicates are only looked for in id. The query returns one row per repeated
                // value, not one per record.
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateIfItContainsDuplicateValues))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmservper,Summary,Duplicates");
                    // This is skipped on cancellation and in a pre-migration check. The start and
                    // end times are still logged either way.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                        if (allFields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            SqlDataReader dataReader = Database.GetDataReader("SELECT [id], count(*) FROM [dmservper] GROUP BY [id] HAVING count(*) > 1", "dmservper", "");
                            if (dataReader != null)
                            {
                                int progressCounter = 0;
                                while (dataReader.Read())
                                {
                                    // The message flag is only true when the counter is zero. That
                                    // is the first duplicate and then again every 100,000
                                    // duplicates, because the counter wraps.
                                    HealthCheckerFeedback.LogTableError("dmservper", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", progressCounter == 0);
                                    ++progressCounter;
                                    if (progressCounter == 100000)
                                        progressCounter = 0;
                                }

                                dataReader.Close();
                                dataReader = null;
                            }
                        }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmservper,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
