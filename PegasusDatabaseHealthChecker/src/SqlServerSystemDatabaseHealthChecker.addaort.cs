using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
    {
        private void ValidateTable_addaort()
        {
            HealthCheckerFeedback.LogPhaseStart("Table addaort", "addaort", "Latest attach orders");
            if (Database.DoesTableExist("addaort"))
            {
                string[] PreHealthCheckFieldNames = Database.GetAllFieldNames("addaort", "");
                // Identify non-null fields
                List<string> NonNullFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.NonNullFields) && PreHealthCheckFieldNames.Contains("id")) { NonNullFields.Add("id"); }
                if (DoCheckRule(HealthCheckerRuleTypes.NonNullFields) && PreHealthCheckFieldNames.Contains("war_type")) { NonNullFields.Add("war_type"); }
                if (DoCheckRule(HealthCheckerRuleTypes.NonNullFields) && PreHealthCheckFieldNames.Contains("war_band")) { NonNullFields.Add("war_band"); }
                if (DoCheckRule(HealthCheckerRuleTypes.NonNullFields) && PreHealthCheckFieldNames.Contains("war_rate")) { NonNullFields.Add("war_rate"); }
                if (DoCheckRule(HealthCheckerRuleTypes.NonNullFields) && PreHealthCheckFieldNames.Contains("war_rmdr")) { NonNullFields.Add("war_rmdr"); }
                if (DoCheckRule(HealthCheckerRuleTypes.NonNullFields) && PreHealthCheckFieldNames.Contains("war_min")) { NonNullFields.Add("war_min"); }

                // Identify date fields
                List<KeyValuePair<int, string>> DateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDates) && PreHealthCheckFieldNames.Contains("datecreated")) { DateFields.Add(new KeyValuePair<int, string>(PreHealthCheckFieldNames.GetArrayIndex("datecreated"), "datecreated")); }
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDates) && PreHealthCheckFieldNames.Contains("datemodified")) { DateFields.Add(new KeyValuePair<int, string>(PreHealthCheckFieldNames.GetArrayIndex("datemodified"), "datemodified")); }
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDates) && PreHealthCheckFieldNames.Contains("war_fromdt")) { DateFields.Add(new KeyValuePair<int, string>(PreHealthCheckFieldNames.GetArrayIndex("war_fromdt"), "war_fromdt")); }
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDates) && PreHealthCheckFieldNames.Contains("war_todt")) { DateFields.Add(new KeyValuePair<int, string>(PreHealthCheckFieldNames.GetArrayIndex("war_todt"), "war_todt")); }

                // Identify fields which cannot be null or empty
                List<KeyValuePair<int, string>> CantBeNullFields = new List<KeyValuePair<int, string>>();
                if (PreHealthCheckFieldNames.Contains("id")) { CantBeNullFields.Add(new KeyValuePair<int, string>(PreHealthCheckFieldNames.GetArrayIndex("id"), "id")); }
                if (PreHealthCheckFieldNames.Contains("datecreated")) { CantBeNullFields.Add(new KeyValuePair<int, string>(PreHealthCheckFieldNames.GetArrayIndex("datecreated"), "datecreated")); }
                if (PreHealthCheckFieldNames.Contains("datemodified")) { CantBeNullFields.Add(new KeyValuePair<int, string>(PreHealthCheckFieldNames.GetArrayIndex("datemodified"), "datemodified")); }
                if (PreHealthCheckFieldNames.Contains("state")) { CantBeNullFields.Add(new KeyValuePair<int, string>(PreHealthCheckFieldNames.GetArrayIndex("state"), "state")); }
                if (PreHealthCheckFieldNames.Contains("war_type")) { CantBeNullFields.Add(new KeyValuePair<int, string>(PreHealthCheckFieldNames.GetArrayIndex("war_type"), "war_type")); }
                if (PreHealthCheckFieldNames.Contains("war_band")) { CantBeNullFields.Add(new KeyValuePair<int, string>(PreHealthCheckFieldNames.GetArrayIndex("war_band"), "war_band")); }
                if (PreHealthCheckFieldNames.Contains("war_rate")) { CantBeNullFields.Add(new KeyValuePair<int, string>(PreHealthCheckFieldNames.GetArrayIndex("war_rate"), "war_rate")); }
                if (PreHealthCheckFieldNames.Contains("war_rmdr")) { CantBeNullFields.Add(new KeyValuePair<int, string>(PreHealthCheckFieldNames.GetArrayIndex("war_rmdr"), "war_rmdr")); }
                if (PreHealthCheckFieldNames.Contains("war_min")) { CantBeNullFields.Add(new KeyValuePair<int, string>(PreHealthCheckFieldNames.GetArrayIndex("war_min"), "war_min")); }

                // Go through each row and validate fields
                if ((NonNullFields.Count > 0) || (DateFields.Count > 0) || (CantBeNullFields.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.addaort,Summary,Invalid values");
                    SqlDataReader PreHealthCheckDataReader = Database.GetDataReader("SELECT * FROM [addaort]", "addaort", "");
                    if (PreHealthCheckDataReader != null)
                    {
                        int i = 0;
                        bool FirstRow = true;
                        int Block = 0;
                        string TestValue = string.Empty;
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && PreHealthCheckDataReader.Read())
                        {
                            List<string> NonNullCheckComplete = new List<string>();
                            // Non-null check
                            foreach (string NonNullField in NonNullFields)
                            {
                                try
                                {
                                    TestValue = PreHealthCheckDataReader[NonNullField].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("addaort", PreHealthCheckDataReader, "Cannot read value from 'addaort." + NonNullField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", FirstRow);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("addaort", PreHealthCheckDataReader, "Cannot read value from 'addaort." + NonNullField + "'. Reason: " + e.Message + ".", "id", "Id", FirstRow);
                                    }
                                    NonNullCheckComplete.Add(NonNullField);
                                    FirstRow = false;
                                }
                                catch (Exception e)
                                {
                                    HealthCheckerFeedback.LogTableError("addaort", PreHealthCheckDataReader, "Cannot read value from 'addaort." + NonNullField + "'. Reason: " + e.Message + ".", "id", "Id", FirstRow);
                                    FirstRow = false;
                                }
                                i++;
                                if (i == 100000)
                                {
                                    Block++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {Block}");
                                    i = 0;
                                }
                            }
                            // Date checks
                            foreach (KeyValuePair<int, string> DateField in DateFields)
                            {
                                // Date validation
                                if (!PreHealthCheckDataReader.IsDBNull(DateField.Key))
                                {
                                    if (PreHealthCheckDataReader.GetDateTime(DateField.Key).Year < 1899)
                                    {
                                        DateTime DateValue = PreHealthCheckDataReader.GetDateTime(DateField.Key);
                                        if (DateValue.Year < 1753)
                                        {
                                            // Date is less than 1/1/1753. Check for date value that cannot be displayed.
                                            HealthCheckerFeedback.LogTableError("addaort", PreHealthCheckDataReader, "Invalid date '" + DateValue.ToString("dd/MM/yyyy") + "' in field '" + DateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        }
                                        else
                                        {
                                            HealthCheckerFeedback.LogTableWarning("addaort", PreHealthCheckDataReader, "Suspect date '" + DateValue.ToString("dd/MM/yyyy") + "' in field '" + DateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                        }
                                    }
                                }
                            }
                            bool IsSalesOrder = PreHealthCheckFieldNames.Contains("state") && ((PreHealthCheckDataReader["state"].ToString() == "2"));
                            // Can't be null or empty Check
                            foreach (KeyValuePair<int, string> CantBeNullField in CantBeNullFields)
                            {
                                // Only do check if field not already failed Non-null check
                                if (NonNullCheckComplete.Contains(CantBeNullField.Value) == false)
                                {
                                    switch (CantBeNullField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateEmptyFields))
                                            {
                                                if ((PreHealthCheckDataReader.IsDBNull(CantBeNullField.Key)) || ((PreHealthCheckDataReader.GetInt32Safe(CantBeNullField.Key) == 0) && (IsPreMigrationHealthCheck == false)))
                                                {
                                                    if (IsSalesOrder is false)
                                                    {
                                                        HealthCheckerFeedback.LogTableError("addaort", PreHealthCheckDataReader, "Field 'addaort.id' value is empty but should have a value", "id", "Id", FirstRow);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("addaort", PreHealthCheckDataReader, "Field 'addaort.id' value is empty but should have a value", "id", "Id", FirstRow);
                                                    }
                                                    FirstRow = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateEmptyFields))
                                            {
                                                if ((PreHealthCheckDataReader.IsDBNull(CantBeNullField.Key)) || ((PreHealthCheckDataReader.GetDateTime(CantBeNullField.Key) == VariantBlankDate)))
                                                {
                                                    if (IsSalesOrder is false)
                                                    {
                                                        HealthCheckerFeedback.LogTableError("addaort", PreHealthCheckDataReader, "Field 'addaort.datecreated' value is empty but should have a value", "id", "Id", FirstRow);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("addaort", PreHealthCheckDataReader, "Field 'addaort.datecreated' value is empty but should have a value", "id", "Id", FirstRow);
                                                    }
                                                    FirstRow = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateEmptyFields))
                                            {
                                                if ((PreHealthCheckDataReader.IsDBNull(CantBeNullField.Key)) || ((PreHealthCheckDataReader.GetDateTime(CantBeNullField.Key) == VariantBlankDate)))
                                                {
                                                    if (IsSalesOrder is false)
                                                    {
                                                        HealthCheckerFeedback.LogTableError("addaort", PreHealthCheckDataReader, "Field 'addaort.datemodified' value is empty but should have a value", "id", "Id", FirstRow);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("addaort", PreHealthCheckDataReader, "Field 'addaort.datemodified' value is empty but should have a value", "id", "Id", FirstRow);
                                                    }
                                                    FirstRow = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidateEmptyFields))
                                            {
                                                if ((PreHealthCheckDataReader.IsDBNull(CantBeNullField.Key)) || ((PreHealthCheckDataReader.GetInt16Safe(CantBeNullField.Key) == 0)))
                                                {
                                                    if (IsSalesOrder is false)
                                                    {
                                                        HealthCheckerFeedback.LogTableError("addaort", PreHealthCheckDataReader, "Field 'addaort.state' value is empty but should have a value", "id", "Id", FirstRow);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("addaort", PreHealthCheckDataReader, "Field 'addaort.state' value is empty but should have a value", "id", "Id", FirstRow);
                                                    }
                                                    FirstRow = false;
                                                }
                                            }
                                            break;
                                        case "war_type":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidFieldMinLimits))
                                            {
                                                if (!PreHealthCheckDataReader.IsDBNull(CantBeNullField.Key))
                                                {
                                                    decimal FieldValue = PreHealthCheckDataReader.GetDecimalSafe(CantBeNullField.Key);
                                                    decimal MinValue = -9M;
                                                    if ((FieldValue != 0) && (PreHealthCheckDataReader.FieldValueIsLess(CantBeNullField.Key, MinValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("addaort", PreHealthCheckDataReader, $"Field 'addaort.war_type' value '{FieldValue}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", FirstRow);
                                                        FirstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidFieldMaxLimits))
                                            {
                                                if (!PreHealthCheckDataReader.IsDBNull(CantBeNullField.Key))
                                                {
                                                    decimal FieldValue = PreHealthCheckDataReader.GetDecimalSafe(CantBeNullField.Key);
                                                    decimal MaxValue = 99M;
                                                    if ((FieldValue != 0) && (PreHealthCheckDataReader.FieldValueIsGreater(CantBeNullField.Key, MaxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("addaort", PreHealthCheckDataReader, $"Field 'addaort.war_type' value '{FieldValue}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", FirstRow);
                                                        FirstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "war_band":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidFieldMinLimits))
                                            {
                                                if (!PreHealthCheckDataReader.IsDBNull(CantBeNullField.Key))
                                                {
                                                    decimal FieldValue = PreHealthCheckDataReader.GetDecimalSafe(CantBeNullField.Key);
                                                    decimal MinValue = -999999999M;
                                                    if ((FieldValue != 0) && (PreHealthCheckDataReader.FieldValueIsLess(CantBeNullField.Key, MinValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("addaort", PreHealthCheckDataReader, $"Field 'addaort.war_band' value '{FieldValue}' is less than the expected minimum value '-999999999' for this field", "id", "Id", FirstRow);
                                                        FirstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidFieldMaxLimits))
                                            {
                                                if (!PreHealthCheckDataReader.IsDBNull(CantBeNullField.Key))
                                                {
                                                    decimal FieldValue = PreHealthCheckDataReader.GetDecimalSafe(CantBeNullField.Key);
                                                    decimal MaxValue = 9999999999M;
                                                    if ((FieldValue != 0) && (PreHealthCheckDataReader.FieldValueIsGreater(CantBeNullField.Key, MaxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("addaort", PreHealthCheckDataReader, $"Field 'addaort.war_band' value '{FieldValue}' is greater than the expected maximum value '9999999999' for this field", "id", "Id", FirstRow);
                                                        FirstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "war_rate":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidFieldMinLimits))
                                            {
                                                if (!PreHealthCheckDataReader.IsDBNull(CantBeNullField.Key))
                                                {
                                                    decimal FieldValue = PreHealthCheckDataReader.GetDecimalSafe(CantBeNullField.Key);
                                                    decimal MinValue = -999999999M;
                                                    if ((FieldValue != 0) && (PreHealthCheckDataReader.FieldValueIsLess(CantBeNullField.Key, MinValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("addaort", PreHealthCheckDataReader, $"Field 'addaort.war_rate' value '{FieldValue}' is less than the expected minimum value '-999999999' for this field", "id", "Id", FirstRow);
                                                        FirstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidFieldMaxLimits))
                                            {
                                                if (!PreHealthCheckDataReader.IsDBNull(CantBeNullField.Key))
                                                {
                                                    decimal FieldValue = PreHealthCheckDataReader.GetDecimalSafe(CantBeNullField.Key);
                                                    decimal MaxValue = 9999999999M;
                                                    if ((FieldValue != 0) && (PreHealthCheckDataReader.FieldValueIsGreater(CantBeNullField.Key, MaxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("addaort", PreHealthCheckDataReader, $"Field 'addaort.war_rate' value '{FieldValue}' is greater than the expected maximum value '9999999999' for this field", "id", "Id", FirstRow);
                                                        FirstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "war_rmdr":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidFieldMinLimits))
                                            {
                                                if (!PreHealthCheckDataReader.IsDBNull(CantBeNullField.Key))
                                                {
                                                    decimal FieldValue = PreHealthCheckDataReader.GetDecimalSafe(CantBeNullField.Key);
                                                    decimal MinValue = -999999999M;
                                                    if ((FieldValue != 0) && (PreHealthCheckDataReader.FieldValueIsLess(CantBeNullField.Key, MinValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("addaort", PreHealthCheckDataReader, $"Field 'addaort.war_rmdr' value '{FieldValue}' is less than the expected minimum value '-999999999' for this field", "id", "Id", FirstRow);
                                                        FirstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidFieldMaxLimits))
                                            {
                                                if (!PreHealthCheckDataReader.IsDBNull(CantBeNullField.Key))
                                                {
                                                    decimal FieldValue = PreHealthCheckDataReader.GetDecimalSafe(CantBeNullField.Key);
                                                    decimal MaxValue = 9999999999M;
                                                    if ((FieldValue != 0) && (PreHealthCheckDataReader.FieldValueIsGreater(CantBeNullField.Key, MaxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("addaort", PreHealthCheckDataReader, $"Field 'addaort.war_rmdr' value '{FieldValue}' is greater than the expected maximum value '9999999999' for this field", "id", "Id", FirstRow);
                                                        FirstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "war_min":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidFieldMinLimits))
                                            {
                                                if (!PreHealthCheckDataReader.IsDBNull(CantBeNullField.Key))
                                                {
                                                    decimal FieldValue = PreHealthCheckDataReader.GetDecimalSafe(CantBeNullField.Key);
                                                    decimal MinValue = -999999999M;
                                                    if ((FieldValue != 0) && (PreHealthCheckDataReader.FieldValueIsLess(CantBeNullField.Key, MinValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("addaort", PreHealthCheckDataReader, $"Field 'addaort.war_min' value '{FieldValue}' is less than the expected minimum value '-999999999' for this field", "id", "Id", FirstRow);
                                                        FirstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidFieldMaxLimits))
                                            {
                                                if (!PreHealthCheckDataReader.IsDBNull(CantBeNullField.Key))
                                                {
                                                    decimal FieldValue = PreHealthCheckDataReader.GetDecimalSafe(CantBeNullField.Key);
                                                    decimal MaxValue = 9999999999M;
                                                    if ((FieldValue != 0) && (PreHealthCheckDataReader.FieldValueIsGreater(CantBeNullField.Key, MaxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("addaort", PreHealthCheckDataReader, $"Field 'addaort.war_min' value '{FieldValue}' is greater than the expected maximum value '9999999999' for this field", "id", "Id", FirstRow);
                                                        FirstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        PreHealthCheckDataReader.Close();
                        PreHealthCheckDataReader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.addaort,Summary,Invalid values");
                }
                // Duplicate key check
                if (DoCheckRule(HealthCheckerRuleTypes.UniqueIndexRecords))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.addaort,Summary,Duplicates");
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false)
                    {
                        if (!IsPreMigrationHealthCheck && PreHealthCheckFieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            SqlDataReader PreHealthCheckDataReader = Database.GetDataReader("SELECT [id], count(*) FROM [addaort] GROUP BY [id] HAVING count(*) > 1", "addaort", "");
                            if (PreHealthCheckDataReader != null)
                            {
                                int i = 0;
                                while (PreHealthCheckDataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("addaort", PreHealthCheckDataReader, $"Duplicate values '{PreHealthCheckDataReader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", i == 0);
                                    i++;
                                    if (i == 100000) { i = 0; }
                                }
                                PreHealthCheckDataReader.Close();
                                PreHealthCheckDataReader = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.addaort,Summary,Duplicates");
                }
            }
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
