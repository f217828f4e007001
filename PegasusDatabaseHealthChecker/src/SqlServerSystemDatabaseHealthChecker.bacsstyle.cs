using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.Settings;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
    {
        private void ValidateTable_bacsstyle()
        {
            HealthCheckerFeedback.LogPhaseStart("Table bacsstyle", "bacsstyle", "BACS Styles");

            if (Database.DoesTableExist("bacsstyle"))
            {
                string[] tableFields = Database.GetAllFieldNames("bacsstyle", "");
                List<string> nullCheckFields = new List<string>();

                if (DoCheckRule(HealthCheckerRuleTypes.CheckForUnreadableValues) && tableFields.Contains("id")) nullCheckFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForUnreadableValues) && tableFields.Contains("styleid")) nullCheckFields.Add("styleid");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForUnreadableValues) && tableFields.Contains("hdrformid")) nullCheckFields.Add("hdrformid");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForUnreadableValues) && tableFields.Contains("bodyformid")) nullCheckFields.Add("bodyformid");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForUnreadableValues) && tableFields.Contains("footformid")) nullCheckFields.Add("footformid");

                List<KeyValuePair<int, string>> suspectOldDateFields = new List<KeyValuePair<int, string>>();

                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDates) && tableFields.Contains("datecreated"))
                    suspectOldDateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));

                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDates) && tableFields.Contains("datemodified"))
                    suspectOldDateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));

                List<KeyValuePair<int, string>> lookupCheckFields = new List<KeyValuePair<int, string>>();

                if (tableFields.Contains("id"))
                    lookupCheckFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id"), "id"));

                if (tableFields.Contains("datecreated"))
                    lookupCheckFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));

                if (tableFields.Contains("datemodified"))
                    lookupCheckFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));

                if (tableFields.Contains("state"))
                    lookupCheckFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state"), "state"));

                if (tableFields.Contains("styleid"))
                    lookupCheckFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("styleid"), "styleid"));

                if (tableFields.Contains("hdrformid"))
                    lookupCheckFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("hdrformid"), "hdrformid"));

                if (tableFields.Contains("bodyformid"))
                    lookupCheckFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("bodyformid"), "bodyformid"));

                if (tableFields.Contains("footformid"))
                    lookupCheckFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("footformid"), "footformid"));

                if (
                    (nullCheckFields.Count > 0)
                    ||
                    (suspectOldDateFields.Count > 0)
                    ||
                    (lookupCheckFields.Count > 0)
                )
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    HealthCheckerFeedback.LogStartTime("DHC.Table.bacsstyle,Summary,Invalid values");

                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [bacsstyle]", "bacsstyle", "");

                    if (reader != null)
                    {
                        int counter = 0;
                        bool isDeleted = true;
                        int batchCounter = 0;

                        string value = string.Empty;

                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && reader.Read())
                        {
                            // Create list to store any fields values that could not be read
                            // These should be skipped in subsequent checks
                            // Otherwise you would get 2 different errors for the same cause

                            List<string> skipFields = new List<string>();

                            foreach (string fieldName in nullCheckFields)
                            {
                                try
                                {
                                    value = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("bacsstyle", reader, string.Format("Cannot read value from 'bacsstyle.{0}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", fieldName), "id", "Unique ID", isDeleted);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("bacsstyle", reader, string.Format("Cannot read value from 'bacsstyle.{0}'. Reason: {1}.", fieldName, ex.Message), "id", "Unique ID", isDeleted);
                                    }
                                    skipFields.Add(fieldName);
                                    isDeleted = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("bacsstyle", reader, string.Format("Cannot read value from 'bacsstyle.{0}'. Reason: {1}.", fieldName, ex.Message), "id", "Unique ID", isDeleted);
                                    isDeleted = false;
                                }

                                counter++;

                                if (counter == 100000)
                                {
                                    batchCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCounter));
                                    counter = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> suspectOldDateField in suspectOldDateFields)
                            {
                                if (!reader.IsDBNull(suspectOldDateField.Key) && (reader.GetDateTime(suspectOldDateField.Key).Year < 1899))
                                {
                                    DateTime dateValue = reader.GetDateTime(suspectOldDateField.Key);

                                    if (dateValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("bacsstyle", reader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + suspectOldDateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("bacsstyle", reader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + suspectOldDateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            bool isDraftRecord = tableFields.Contains("state") && reader["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> lookupCheckField in lookupCheckFields)
                            {
                                if (!skipFields.Contains(lookupCheckField.Value))
                                {
                                    switch (lookupCheckField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNullValues))
                                            {
                                                if (reader.IsDBNull(lookupCheckField.Key) || (reader.GetInt32Safe(lookupCheckField.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if(isDraftRecord)
                                                        HealthCheckerFeedback.LogTableWarning("bacsstyle", reader, "Field 'bacsstyle.id' value is empty but should have a value", "id", "Unique ID", isDeleted);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("bacsstyle", reader, "Field 'bacsstyle.id' value is empty but should have a value", "id", "Unique ID", isDeleted);

                                                    isDeleted = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNullValues))
                                            {
                                                if (reader.IsDBNull(lookupCheckField.Key) || reader.GetDateTime(lookupCheckField.Key) == VariantBlankDate)
                                                {
                                                    if(isDraftRecord)
                                                        HealthCheckerFeedback.LogTableWarning("bacsstyle", reader, "Field 'bacsstyle.datecreated' value is empty but should have a value", "id", "Unique ID", isDeleted);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("bacsstyle", reader, "Field 'bacsstyle.datecreated' value is empty but should have a value", "id", "Unique ID", isDeleted);

                                                    isDeleted = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNullValues))
                                            {
                                                if (reader.IsDBNull(lookupCheckField.Key) || reader.GetDateTime(lookupCheckField.Key) == VariantBlankDate)
                                                {
                                                    if(isDraftRecord)
                                                        HealthCheckerFeedback.LogTableWarning("bacsstyle", reader, "Field 'bacsstyle.datemodified' value is empty but should have a value", "id", "Unique ID", isDeleted);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("bacsstyle", reader, "Field 'bacsstyle.datemodified' value is empty but should have a value", "id", "Unique ID", isDeleted);

                                                    isDeleted = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNullValues))
                                            {
                                                if (reader.IsDBNull(lookupCheckField.Key) || (reader.GetInt16Safe(lookupCheckField.Key) == 0))
                                                {
                                                    if(isDraftRecord)
                                                        HealthCheckerFeedback.LogTableWarning("bacsstyle", reader, "Field 'bacsstyle.state' value is empty but should have a value", "id", "Unique ID", isDeleted);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("bacsstyle", reader, "Field 'bacsstyle.state' value is empty but should have a value", "id", "Unique ID", isDeleted);

                                                    isDeleted = false;
                                                }
                                            }
                                            break;

                                        case "styleid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidNumericValues_LessThan))
                                            {
                                                if (!reader.IsDBNull(lookupCheckField.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(lookupCheckField.Key);
                                                    decimal minValue = -99;

                                                    if ((fieldValue != 0M) && reader.FieldValueIsLess(lookupCheckField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("bacsstyle", reader, string.Format("Field 'bacsstyle.styleid' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldValue), "id", "Unique ID", isDeleted);
                                                        isDeleted = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidNumericValues_GreaterThan))
                                            {
                                                if (!reader.IsDBNull(lookupCheckField.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(lookupCheckField.Key);
                                                    decimal maxValue = 999;

                                                    if ((fieldValue != 0M) && reader.FieldValueIsGreater(lookupCheckField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("bacsstyle", reader, string.Format("Field 'bacsstyle.styleid' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldValue), "id", "Unique ID", isDeleted);
                                                        isDeleted = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "hdrformid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidNumericValues_LessThan))
                                            {
                                                if (!reader.IsDBNull(lookupCheckField.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(lookupCheckField.Key);
                                                    decimal minValue = -99;

                                                    if ((fieldValue != 0M) && reader.FieldValueIsLess(lookupCheckField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("bacsstyle", reader, string.Format("Field 'bacsstyle.hdrformid' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldValue), "id", "Unique ID", isDeleted);
                                                        isDeleted = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidNumericValues_GreaterThan))
                                            {
                                                if (!reader.IsDBNull(lookupCheckField.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(lookupCheckField.Key);
                                                    decimal maxValue = 999;

                                                    if ((fieldValue != 0M) && reader.FieldValueIsGreater(lookupCheckField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("bacsstyle", reader, string.Format("Field 'bacsstyle.hdrformid' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldValue), "id", "Unique ID", isDeleted);
                                                        isDeleted = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "bodyformid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidNumericValues_LessThan))
                                            {
                                                if (!reader.IsDBNull(lookupCheckField.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(lookupCheckField.Key);
                                                    decimal minValue = -99;

                                                    if ((fieldValue != 0M) && reader.FieldValueIsLess(lookupCheckField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("bacsstyle", reader, string.Format("Field 'bacsstyle.bodyformid' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldValue), "id", "Unique ID", isDeleted);
                                                        isDeleted = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidNumericValues_GreaterThan))
                                            {
                                                if (!reader.IsDBNull(lookupCheckField.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(lookupCheckField.Key);
                                                    decimal maxValue = 999;

                                                    if ((fieldValue != 0M) && reader.FieldValueIsGreater(lookupCheckField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("bacsstyle", reader, string.Format("Field 'bacsstyle.bodyformid' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldValue), "id", "Unique ID", isDeleted);
                                                        isDeleted = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "footformid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidNumericValues_LessThan))
                                            {
                                                if (!reader.IsDBNull(lookupCheckField.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(lookupCheckField.Key);
                                                    decimal minValue = -99;

                                                    if ((fieldValue != 0M) && reader.FieldValueIsLess(lookupCheckField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("bacsstyle", reader, string.Format("Field 'bacsstyle.footformid' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldValue), "id", "Unique ID", isDeleted);
                                                        isDeleted = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidNumericValues_GreaterThan))
                                            {
                                                if (!reader.IsDBNull(lookupCheckField.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(lookupCheckField.Key);
                                                    decimal maxValue = 999;

                                                    if ((fieldValue != 0M) && reader.FieldValueIsGreater(lookupCheckField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("bacsstyle", reader, string.Format("Field 'bacsstyle.footformid' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldValue), "id", "Unique ID", isDeleted);
                                                        isDeleted = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        reader.Close();
                        reader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.bacsstyle,Summary,Invalid values");
                }

                // Duplicates check

                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.bacsstyle,Summary,Duplicates");

                    // No need to slow the process down if we know the user has cancelled the process.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // No need to check for duplicates in a pre-migration health check.
                        if (!IsPreMigrationHealthCheck)
                        {
                            if (tableFields.Contains("id"))
                            {
                                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                                SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [bacsstyle] GROUP BY [id] HAVING count(*) > 1", "bacsstyle", "");
                                if (reader != null)
                                {
                                    int counter = 0;

                                    while (reader.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("bacsstyle", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", counter == 0);
                                        counter++;
                                        if (counter == 100000) counter = 0;
                                    }

                                    reader.Close();
                                    reader = null;
                                }
                            }
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.bacsstyle,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
