using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
    {
        private void ValidateTable_seqsys()
        {
            HealthCheckerFeedback.LogPhaseStart("Table seqsys", "seqsys", "System Preferences");
            // Check that the table exists
            if (Database.DoesTableExist("seqsys"))
            {
                // Get an array of the field names from the table
                string[] fieldNames = Database.GetAllFieldNames("seqsys", "");

                // Define a list for string fields
                List<string> stringFields = new List<string>();

                // Validate all string fields
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyField) && fieldNames.Contains("id"))
                    stringFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyField) && fieldNames.Contains("sy_results"))
                    stringFields.Add("sy_results");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyField) && fieldNames.Contains("sy_pdffval"))
                    stringFields.Add("sy_pdffval");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyField) && fieldNames.Contains("sy_rclimit"))
                    stringFields.Add("sy_rclimit");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyField) && fieldNames.Contains("sy_pwdays"))
                    stringFields.Add("sy_pwdays");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyField) && fieldNames.Contains("sy_nswarn1"))
                    stringFields.Add("sy_nswarn1");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyField) && fieldNames.Contains("sy_nswarn2"))
                    stringFields.Add("sy_nswarn2");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyField) && fieldNames.Contains("sy_pssitvl"))
                    stringFields.Add("sy_pssitvl");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyField) && fieldNames.Contains("sy_pwxdays"))
                    stringFields.Add("sy_pwxdays");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyField) && fieldNames.Contains("sy_tsitvl"))
                    stringFields.Add("sy_tsitvl");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyField) && fieldNames.Contains("sy_msitvl"))
                    stringFields.Add("sy_msitvl");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyField) && fieldNames.Contains("sy_msdays"))
                    stringFields.Add("sy_msdays");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyField) && fieldNames.Contains("sy_nsdefn"))
                    stringFields.Add("sy_nsdefn");

                // Define a list for data fields
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();

                // Validate all date fields
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("datecreated"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("datemodified"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldNames.Contains("sy_rcdate"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sy_rcdate") + 1, "sy_rcdate"));

                // Define a list for fields whose values are checked
                List<KeyValuePair<int, string>> valueFields = new List<KeyValuePair<int, string>>();

                if (fieldNames.Contains("id"))
                    valueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated"))
                    valueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    valueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state"))
                    valueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("sy_results"))
                    valueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sy_results") + 1, "sy_results"));
                if (fieldNames.Contains("sy_pdffval"))
                    valueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sy_pdffval") + 1, "sy_pdffval"));
                if (fieldNames.Contains("sy_rclimit"))
                    valueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sy_rclimit") + 1, "sy_rclimit"));
                if (fieldNames.Contains("sy_pwdays"))
                    valueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sy_pwdays") + 1, "sy_pwdays"));
                if (fieldNames.Contains("sy_nswarn1"))
                    valueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sy_nswarn1") + 1, "sy_nswarn1"));
                if (fieldNames.Contains("sy_nswarn2"))
                    valueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sy_nswarn2") + 1, "sy_nswarn2"));
                if (fieldNames.Contains("sy_pssitvl"))
                    valueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sy_pssitvl") + 1, "sy_pssitvl"));
                if (fieldNames.Contains("sy_pwxdays"))
                    valueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sy_pwxdays") + 1, "sy_pwxdays"));
                if (fieldNames.Contains("sy_tsitvl"))
                    valueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sy_tsitvl") + 1, "sy_tsitvl"));
                if (fieldNames.Contains("sy_msitvl"))
                    valueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sy_msitvl") + 1, "sy_msitvl"));
                if (fieldNames.Contains("sy_msdays"))
                    valueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sy_msdays") + 1, "sy_msdays"));
                if (fieldNames.Contains("sy_nsdefn"))
                    valueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sy_nsdefn") + 1, "sy_nsdefn"));

                // Check that we actually have something to check
                if (stringFields.Count > 0 || dateFields.Count > 0 || valueFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // Look at all invalid values
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqsys,Summary,Invalid values");
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM seqsys", "seqsys", "");
                    if (reader != null)
                    {
                        int recordCounter = 0;
                        bool showError = true;
                        int batchCount = 0;
                        string checkValue = String.Empty;
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // List of fields that cannot be read
                            List<string> badFields = new List<string>();

                            // Validate all string fields
                            foreach (string stringField in stringFields)
                            {
                                // Validate checking for invalid value
                                try
                                {
                                    checkValue = reader[stringField].ToString();
                                }
                                catch (InvalidOperationException ioEx)
                                {
                                    if (ioEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("seqsys", reader, "Cannot read value from 'seqsys." + stringField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", showError);
                                    else
                                        HealthCheckerFeedback.LogTableError("seqsys", reader, "Cannot read value from 'seqsys." + stringField + "'. Reason: " + ioEx.Message + ".", "id", "Unique ID", showError);
                                    badFields.Add(stringField);
                                    showError = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("seqsys", reader, "Cannot read value from 'seqsys." + stringField + "'. Reason: " + ex.Message + ".", "id", "Unique ID", showError);
                                    showError = false;
                                }

                                // Update feedback number of records we have checked
                                recordCounter++;
                                if (recordCounter == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchCount));
                                    recordCounter = 0;
                                }
                            }

                            // Validate all date fields
                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                if (!reader.IsDBNull(dateField.Key))
                                {
                                    DateTime checkDateValue = reader.GetDateTime(dateField.Key);
                                    if (checkDateValue.Year < 1899)
                                    {
                                        // Cannot be less than 1753
                                        if (checkDateValue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("seqsys", reader, "Invalid date '" + checkDateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        // Give messages for dates between 1753 and 1898 as warning as they cannot be edited but will not cause an error.
                                        else
                                            HealthCheckerFeedback.LogTableWarning("seqsys", reader, "Suspect date '" + checkDateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Check if the state flag on the table is in use. If state flag is in use then some errors can be used and set to warnings to be corrected
                            bool stateFlagInUse = fieldNames.Contains("state") && reader["state"].ToString() == "2";

                            // Validate against blank values
                            foreach (KeyValuePair<int, string> stringField in valueFields)
                            {
                                // Check the field was acutally read
                                if (!badFields.Contains(stringField.Value))
                                {
                                    // Perform check
                                    switch (stringField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (reader.IsDBNull(stringField.Key) || reader.GetDecimalSafe(stringField.Key) == Decimal.Zero && !IsPreMigrationHealthCheck)
                                                {
                                                    if (stateFlagInUse)
                                                        HealthCheckerFeedback.LogTableWarning("seqsys", reader, "Field 'seqsys.id' value is empty but should have a value", "id", "Unique ID", showError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("seqsys", reader, "Field 'seqsys.id' value is empty but should have a value", "id", "Unique ID", showError);
                                                    showError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (reader.IsDBNull(stringField.Key) || reader.GetDateTime(stringField.Key) == VariantBlankDate)
                                                {
                                                    if (stateFlagInUse)
                                                        HealthCheckerFeedback.LogTableWarning("seqsys", reader, "Field 'seqsys.datecreated' value is empty but should have a value", "id", "Unique ID", showError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("seqsys", reader, "Field 'seqsys.datecreated' value is empty but should have a value", "id", "Unique ID", showError);
                                                    showError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (reader.IsDBNull(stringField.Key) || reader.GetDateTime(stringField.Key) == VariantBlankDate)
                                                {
                                                    if (stateFlagInUse)
                                                        HealthCheckerFeedback.LogTableWarning("seqsys", reader, "Field 'seqsys.datemodified' value is empty but should have a value", "id", "Unique ID", showError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("seqsys", reader, "Field 'seqsys.datemodified' value is empty but should have a value", "id", "Unique ID", showError);
                                                    showError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (reader.IsDBNull(stringField.Key) || reader.GetInt16Safe(stringField.Key) == 0)
                                                {
                                                    if (stateFlagInUse)
                                                        HealthCheckerFeedback.LogTableWarning("seqsys", reader, "Field 'seqsys.state' value is empty but should have a value", "id", "Unique ID", showError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("seqsys", reader, "Field 'seqsys.state' value is empty but should have a value", "id", "Unique ID", showError);
                                                    showError = false;
                                                }
                                            }
                                            break;
                                        case "sy_results":
                                           if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                            {
                                                if (!reader.IsDBNull(stringField.Key))
                                                {
                                                    decimal actualValue = reader.GetDecimalSafe(stringField.Key);
                                                    decimal checkValueMinimum = -999999999;

                                                    if (actualValue != 0 && reader.FieldValueIsLess(stringField.Key, checkValueMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqsys", reader, String.Format("Field 'seqsys.sy_results' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", actualValue), "id", "Unique ID", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(stringField.Key))
                                                {
                                                    decimal actualValue = reader.GetDecimalSafe(stringField.Key);
                                                    decimal checkValueMaximum = 9999999999;

                                                    if (actualValue != 0 && reader.FieldValueIsGreater(stringField.Key, checkValueMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqsys", reader, String.Format("Field 'seqsys.sy_results' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", actualValue), "id", "Unique ID", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sy_pdffval":
                                           if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                            {
                                                if (!reader.IsDBNull(stringField.Key))
                                                {
                                                    decimal actualValue = reader.GetDecimalSafe(stringField.Key);
                                                    decimal checkValueMinimum = -99999999999;

                                                    if (actualValue != 0 && reader.FieldValueIsLess(stringField.Key, checkValueMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqsys", reader, String.Format("Field 'seqsys.sy_pdffval' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", actualValue), "id", "Unique ID", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(stringField.Key))
                                                {
                                                    decimal actualValue = reader.GetDecimalSafe(stringField.Key);
                                                    decimal checkValueMaximum = 999999999999;

                                                    if (actualValue != 0 && reader.FieldValueIsGreater(stringField.Key, checkValueMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqsys", reader, String.Format("Field 'seqsys.sy_pdffval' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", actualValue), "id", "Unique ID", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sy_rclimit":
                                           if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                            {
                                                if (!reader.IsDBNull(stringField.Key))
                                                {
                                                    decimal actualValue = reader.GetDecimalSafe(stringField.Key);
                                                    decimal checkValueMinimum = -999999999;

                                                    if (actualValue != 0 && reader.FieldValueIsLess(stringField.Key, checkValueMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqsys", reader, String.Format("Field 'seqsys.sy_rclimit' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", actualValue), "id", "Unique ID", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(stringField.Key))
                                                {
                                                    decimal actualValue = reader.GetDecimalSafe(stringField.Key);
                                                    decimal checkValueMaximum = 9999999999;

                                                    if (actualValue != 0 && reader.FieldValueIsGreater(stringField.Key, checkValueMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqsys", reader, String.Format("Field 'seqsys.sy_rclimit' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", actualValue), "id", "Unique ID", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sy_pwdays":
                                           if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                            {
                                                if (!reader.IsDBNull(stringField.Key))
                                                {
                                                    decimal actualValue = reader.GetDecimalSafe(stringField.Key);
                                                    decimal checkValueMinimum = -99;

                                                    if (actualValue != 0 && reader.FieldValueIsLess(stringField.Key, checkValueMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqsys", reader, String.Format("Field 'seqsys.sy_pwdays' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", actualValue), "id", "Unique ID", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(stringField.Key))
                                                {
                                                    decimal actualValue = reader.GetDecimalSafe(stringField.Key);
                                                    decimal checkValueMaximum = 999;

                                                    if (actualValue != 0 && reader.FieldValueIsGreater(stringField.Key, checkValueMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqsys", reader, String.Format("Field 'seqsys.sy_pwdays' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", actualValue), "id", "Unique ID", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sy_nswarn1":
                                           if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                            {
                                                if (!reader.IsDBNull(stringField.Key))
                                                {
                                                    decimal actualValue = reader.GetDecimalSafe(stringField.Key);
                                                    decimal checkValueMinimum = -99;

                                                    if (actualValue != 0 && reader.FieldValueIsLess(stringField.Key, checkValueMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqsys", reader, String.Format("Field 'seqsys.sy_nswarn1' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", actualValue), "id", "Unique ID", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(stringField.Key))
                                                {
                                                    decimal actualValue = reader.GetDecimalSafe(stringField.Key);
                                                    decimal checkValueMaximum = 999;

                                                    if (actualValue != 0 && reader.FieldValueIsGreater(stringField.Key, checkValueMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqsys", reader, String.Format("Field 'seqsys.sy_nswarn1' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", actualValue), "id", "Unique ID", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sy_nswarn2":
                                           if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                            {
                                                if (!reader.IsDBNull(stringField.Key))
                                                {
                                                    decimal actualValue = reader.GetDecimalSafe(stringField.Key);
                                                    decimal checkValueMinimum = -99;

                                                    if (actualValue != 0 && reader.FieldValueIsLess(stringField.Key, checkValueMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqsys", reader, String.Format("Field 'seqsys.sy_nswarn2' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", actualValue), "id", "Unique ID", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(stringField.Key))
                                                {
                                                    decimal actualValue = reader.GetDecimalSafe(stringField.Key);
                                                    decimal checkValueMaximum = 999;

                                                    if (actualValue != 0 && reader.FieldValueIsGreater(stringField.Key, checkValueMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqsys", reader, String.Format("Field 'seqsys.sy_nswarn2' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", actualValue), "id", "Unique ID", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sy_pssitvl":
                                           if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                            {
                                                if (!reader.IsDBNull(stringField.Key))
                                                {
                                                    decimal actualValue = reader.GetDecimalSafe(stringField.Key);
                                                    decimal checkValueMinimum = -999;

                                                    if (actualValue != 0 && reader.FieldValueIsLess(stringField.Key, checkValueMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqsys", reader, String.Format("Field 'seqsys.sy_pssitvl' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", actualValue), "id", "Unique ID", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(stringField.Key))
                                                {
                                                    decimal actualValue = reader.GetDecimalSafe(stringField.Key);
                                                    decimal checkValueMaximum = 9999;

                                                    if (actualValue != 0 && reader.FieldValueIsGreater(stringField.Key, checkValueMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqsys", reader, String.Format("Field 'seqsys.sy_pssitvl' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", actualValue), "id", "Unique ID", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sy_pwxdays":
                                           if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                            {
                                                if (!reader.IsDBNull(stringField.Key))
                                                {
                                                    decimal actualValue = reader.GetDecimalSafe(stringField.Key);
                                                    decimal checkValueMinimum = -999;

                                                    if (actualValue != 0 && reader.FieldValueIsLess(stringField.Key, checkValueMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqsys", reader, String.Format("Field 'seqsys.sy_pwxdays' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", actualValue), "id", "Unique ID", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(stringField.Key))
                                                {
                                                    decimal actualValue = reader.GetDecimalSafe(stringField.Key);
                                                    decimal checkValueMaximum = 9999;

                                                    if (actualValue != 0 && reader.FieldValueIsGreater(stringField.Key, checkValueMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqsys", reader, String.Format("Field 'seqsys.sy_pwxdays' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", actualValue), "id", "Unique ID", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sy_tsitvl":
                                           if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                            {
                                                if (!reader.IsDBNull(stringField.Key))
                                                {
                                                    decimal actualValue = reader.GetDecimalSafe(stringField.Key);
                                                    decimal checkValueMinimum = -999;

                                                    if (actualValue != 0 && reader.FieldValueIsLess(stringField.Key, checkValueMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqsys", reader, String.Format("Field 'seqsys.sy_tsitvl' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", actualValue), "id", "Unique ID", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(stringField.Key))
                                                {
                                                    decimal actualValue = reader.GetDecimalSafe(stringField.Key);
                                                    decimal checkValueMaximum = 9999;

                                                    if (actualValue != 0 && reader.FieldValueIsGreater(stringField.Key, checkValueMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqsys", reader, String.Format("Field 'seqsys.sy_tsitvl' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", actualValue), "id", "Unique ID", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sy_msitvl":
                                           if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                            {
                                                if (!reader.IsDBNull(stringField.Key))
                                                {
                                                    decimal actualValue = reader.GetDecimalSafe(stringField.Key);
                                                    decimal checkValueMinimum = -999;

                                                    if (actualValue != 0 && reader.FieldValueIsLess(stringField.Key, checkValueMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqsys", reader, String.Format("Field 'seqsys.sy_msitvl' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", actualValue), "id", "Unique ID", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(stringField.Key))
                                                {
                                                    decimal actualValue = reader.GetDecimalSafe(stringField.Key);
                                                    decimal checkValueMaximum = 9999;

                                                    if (actualValue != 0 && reader.FieldValueIsGreater(stringField.Key, checkValueMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqsys", reader, String.Format("Field 'seqsys.sy_msitvl' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", actualValue), "id", "Unique ID", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sy_msdays":
                                           if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                            {
                                                if (!reader.IsDBNull(stringField.Key))
                                                {
                                                    decimal actualValue = reader.GetDecimalSafe(stringField.Key);
                                                    decimal checkValueMinimum = -999;

                                                    if (actualValue != 0 && reader.FieldValueIsLess(stringField.Key, checkValueMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqsys", reader, String.Format("Field 'seqsys.sy_msdays' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", actualValue), "id", "Unique ID", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(stringField.Key))
                                                {
                                                    decimal actualValue = reader.GetDecimalSafe(stringField.Key);
                                                    decimal checkValueMaximum = 9999;

                                                    if (actualValue != 0 && reader.FieldValueIsGreater(stringField.Key, checkValueMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqsys", reader, String.Format("Field 'seqsys.sy_msdays' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", actualValue), "id", "Unique ID", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sy_nsdefn":
                                           if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                            {
                                                if (!reader.IsDBNull(stringField.Key))
                                                {
                                                    decimal actualValue = reader.GetDecimalSafe(stringField.Key);
                                                    decimal checkValueMinimum = -99;

                                                    if (actualValue != 0 && reader.FieldValueIsLess(stringField.Key, checkValueMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqsys", reader, String.Format("Field 'seqsys.sy_nsdefn' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", actualValue), "id", "Unique ID", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!reader.IsDBNull(stringField.Key))
                                                {
                                                    decimal actualValue = reader.GetDecimalSafe(stringField.Key);
                                                    decimal checkValueMaximum = 999;

                                                    if (actualValue != 0 && reader.FieldValueIsGreater(stringField.Key, checkValueMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqsys", reader, String.Format("Field 'seqsys.sy_nsdefn' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", actualValue), "id", "Unique ID", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // Tidy up
                        reader.Close();
                        reader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqsys,Summary,Invalid values");
                }

                // Validate duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqsys,Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM seqsys GROUP BY id HAVING count(*) > 1", "seqsys", "");
                        if (reader != null)
                        {
                            int recordCount = 0;
                            while (reader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("seqsys", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", recordCount == 0);
                                recordCount++;
                                if (recordCount == 100000)
                                    recordCount = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqsys,Summary,Duplicates");
                }
            }
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
