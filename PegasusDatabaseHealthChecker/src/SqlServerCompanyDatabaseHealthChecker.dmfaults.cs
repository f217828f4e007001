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
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        private void ValidateTable_dmfaults()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmfaults", "dmfaults", "Helpdesk Fault Codes");

            // Does the data table exist
            if (Database.DoesTableExist("dmfaults"))
            {
                var fieldNames = Database.GetAllFieldNames("dmfaults", "");

                // List of single fields to check
                var singles = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_InvalidValues) && fieldNames.Contains("id"))
                    singles.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_InvalidValues) && fieldNames.Contains("schdhours"))
                    singles.Add("schdhours");
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_InvalidValues) && fieldNames.Contains("schdmins"))
                    singles.Add("schdmins");

                // List of date fields to check
                var dates = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_OldDates) && fieldNames.Contains("datecreated"))
                    dates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_OldDates) && fieldNames.Contains("datemodified"))
                    dates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));

                // List of fields that we will load to helpdesk fault line
                var helpdesk = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id"))
                    helpdesk.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated"))
                    helpdesk.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    helpdesk.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state"))
                    helpdesk.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("schdhours"))
                    helpdesk.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("schdhours"), "schdhours"));
                if (fieldNames.Contains("schdmins"))
                    helpdesk.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("schdmins"), "schdmins"));

                if (singles.Count > 0 || dates.Count > 0 || helpdesk.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmfaults,Summary,Invalid values");

                    var reader = Database.GetDataReader("SELECT * FROM [dmfaults]", "dmfaults", "");
                    if (reader != null)
                    {
                        int progressCounter = 0;
                        bool displayHeader = true;
                        int counter = 0;
                        string currentValue = string.Empty;

                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Let's collect any issues reading the data upfront
                            List<string> issues = new List<string>();

                            // ######################################################################
                            // Run through the checks
                            // ######################################################################

                            // Check the fields can be read

                            foreach (var item in singles)
                            {
                                try
                                {
                                    currentValue = reader[item].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmfaults", reader, "Cannot read value from 'dmfaults." + item +
                                                                             "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                                                             "id", "Id", displayHeader);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmfaults", reader, "Cannot read value from 'dmfaults." + item +
                                                                             "'. Reason: " + e.Message + ".",
                                                                             "id", "Id", displayHeader);
                                    issues.Add(item);
                                    displayHeader = false;
                                }
                                catch (Exception e)
                                {
                                    HealthCheckerFeedback.LogTableError("dmfaults", reader, 
                                                                             "Cannot read value from 'dmfaults." + item +
                                                                             "'. Reason: " + e.Message + ".",
                                                                             "id", "Id", displayHeader);
                                    displayHeader = false;
                                }

                                counter++;

                                if (counter == 100000)
                                {
                                    progressCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", progressCounter));
                                    counter = 0;
                                }
                            }

                            // Process OldDates
                            foreach (var field in dates)
                            {
                                if ((!reader.IsDBNull(field.Key)) && (reader.GetDateTime(field.Key).Year < 1899))
                                {
                                    var value = reader.GetDateTime(field.Key);
                                    if (value.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmfaults", reader, "Invalid date '"
                                                                             + value.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmfaults", reader, "Suspect date '"
                                                                             + value.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Process helpdesk data
                            bool helpdeskOpen = (fieldNames.Contains("state") && reader["state"].ToString() == "2"); // Only open helpdesk faults can be given warnings

                            foreach (var item in helpdesk)
                            {
                                if (!issues.Contains(item.Value))
                                {
                                    switch (item.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_NullFields))
                                                if ((reader.IsDBNull(item.Key)) || (reader.GetInt32Safe(item.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (helpdeskOpen)
                                                        HealthCheckerFeedback.LogTableWarning("dmfaults", reader, "Field 'dmfaults.id' value is empty but should have a value", "id", "Id", displayHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmfaults", reader, "Field 'dmfaults.id' value is empty but should have a value", "id", "Id", displayHeader);
                                                    displayHeader = false;
                                                }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_NullFields))
                                                if ((reader.IsDBNull(item.Key)) || reader.GetDateTime(item.Key) == VariantBlankDate)
                                                {
                                                    if (helpdeskOpen)
                                                        HealthCheckerFeedback.LogTableWarning("dmfaults", reader, "Field 'dmfaults.datecreated' value is empty but should have a value", "id", "Id", displayHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmfaults", reader, "Field 'dmfaults.datecreated' value is empty but should have a value", "id", "Id", displayHeader);
                                                    displayHeader = false;
                                                }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_NullFields))
                                                if ((reader.IsDBNull(item.Key)) || reader.GetDateTime(item.Key) == VariantBlankDate)
                                                {
                                                    if (helpdeskOpen)
                                                        HealthCheckerFeedback.LogTableWarning("dmfaults", reader, "Field 'dmfaults.datemodified' value is empty but should have a value", "id", "Id", displayHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmfaults", reader, "Field 'dmfaults.datemodified' value is empty but should have a value", "id", "Id", displayHeader);
                                                    displayHeader = false;
                                                }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_NullFields))
                                                if ((reader.IsDBNull(item.Key)) || (reader.GetInt16Safe(item.Key) == 0))
                                                {
                                                    if (helpdeskOpen)
                                                        HealthCheckerFeedback.LogTableWarning("dmfaults", reader, "Field 'dmfaults.state' value is empty but should have a value", "id", "Id", displayHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmfaults", reader, "Field 'dmfaults.state' value is empty but should have a value", "id", "Id", displayHeader);
                                                    displayHeader = false;
                                                }
                                            break;

                                        case "schdhours":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_MinimumValues))
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(item.Key);
                                                    decimal bound = -999;
                                                    if (value != decimal.Zero && reader.FieldValueIsLess(item.Key, bound))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmfaults", reader, string.Format("Field 'dmfaults.schdhours' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", value), "id", "Id", displayHeader);
                                                        displayHeader = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_MaximumValues))
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(item.Key);
                                                    decimal bound = 9999;
                                                    if (value != decimal.Zero && reader.FieldValueIsGreater(item.Key, bound))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmfaults", reader, string.Format("Field 'dmfaults.schdhours' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", value), "id", "Id", displayHeader);
                                                        displayHeader = false;
                                                    }
                                                }
                                            break;

                                        case "schdmins":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_MinimumValues))
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(item.Key);
                                                    decimal bound = -9;
                                                    if (value != decimal.Zero && reader.FieldValueIsLess(item.Key, bound))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmfaults", reader, string.Format("Field 'dmfaults.schdmins' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", value), "id", "Id", displayHeader);
                                                        displayHeader = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_MaximumValues))
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(item.Key);
                                                    decimal bound = 99;
                                                    if (value != decimal.Zero && reader.FieldValueIsGreater(item.Key, bound))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmfaults", reader, string.Format("Field 'dmfaults.schdmins' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", value), "id", "Id", displayHeader);
                                                        displayHeader = false;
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
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmfaults,Summary,Invalid values");
                }

                // Check for duplicate values
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_DuplicateValues))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmfaults,Summary,Duplicates");

                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck)  && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        var reader = Database.GetDataReader("SELECT [id], count(*) FROM [dmfaults] GROUP BY [id] HAVING count(*) > 1", "dmfaults", "");
                        if (reader != null)
                        {
                            int progressCounter = 0;
                            while (reader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("dmfaults", reader, 
                                                                             "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (progressCounter == 0));
                                progressCounter++;
                                if (progressCounter == 100000) progressCounter = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmfaults,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
