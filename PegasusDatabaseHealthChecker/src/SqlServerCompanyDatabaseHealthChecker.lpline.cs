using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
	{
	private void ValidateTable_lpline()
	{
	    HealthCheckerFeedback.LogPhaseStart("Table lpline", "lpline", "Order Lines");
	// Validate table lpline
	    if (Database.DoesTableExist("lpline"))
	    {
	        string[] allFields = Database.GetAllFieldNames("lpline", "");
	        List<string> fieldsToCheck = new List<string>();
	        // Add the checks
	        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("id")) fieldsToCheck.Add("id");
	        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("ll_dlline")) fieldsToCheck.Add("ll_dlline");
	        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("ll_duline")) fieldsToCheck.Add("ll_duline");
	        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("ll_dcline")) fieldsToCheck.Add("ll_dcline");
	        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("ll_reqqty")) fieldsToCheck.Add("ll_reqqty");
	        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("ll_recqty")) fieldsToCheck.Add("ll_recqty");
	        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("ll_invqty")) fieldsToCheck.Add("ll_invqty");
	        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("ll_price")) fieldsToCheck.Add("ll_price");
	        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("ll_value")) fieldsToCheck.Add("ll_value");
	        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("ll_discp")) fieldsToCheck.Add("ll_discp");
	        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("ll_discv")) fieldsToCheck.Add("ll_discv");
	        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && allFields.Contains("ll_dplace")) fieldsToCheck.Add("ll_dplace");
	        List<KeyValuePair<int, string>> dateFieldsToCheck = new List<KeyValuePair<int, string>>();
	        if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("datecreated")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated"), "datecreated"));
	        if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("datemodified")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified"), "datemodified"));
	        if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("ll_reqdat")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ll_reqdat"), "ll_reqdat"));
	        if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("ll_recdat")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ll_recdat"), "ll_recdat"));
	        if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("ll_quodat")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ll_quodat"), "ll_quodat"));
	        if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("sq_crdate")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("sq_crdate"), "sq_crdate"));
	        if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && allFields.Contains("sq_amdate")) dateFieldsToCheck.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("sq_amdate"), "sq_amdate"));
	        List<KeyValuePair<int, string>> blankCheckFields = new List<KeyValuePair<int, string>>();
	        if (allFields.Contains("id")) blankCheckFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("id"), "id"));
	        if (allFields.Contains("datecreated")) blankCheckFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated"), "datecreated"));
	        if (allFields.Contains("datemodified")) blankCheckFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified"), "datemodified"));
	        if (allFields.Contains("state")) blankCheckFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("state"), "state"));
	        if (allFields.Contains("ll_dlline")) blankCheckFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ll_dlline"), "ll_dlline"));
	        if (allFields.Contains("ll_duline")) blankCheckFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ll_duline"), "ll_duline"));
	        if (allFields.Contains("ll_dcline")) blankCheckFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ll_dcline"), "ll_dcline"));
	        if (allFields.Contains("ll_reqqty")) blankCheckFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ll_reqqty"), "ll_reqqty"));
	        if (allFields.Contains("ll_recqty")) blankCheckFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ll_recqty"), "ll_recqty"));
	        if (allFields.Contains("ll_invqty")) blankCheckFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ll_invqty"), "ll_invqty"));
	        if (allFields.Contains("ll_price")) blankCheckFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ll_price"), "ll_price"));
	        if (allFields.Contains("ll_value")) blankCheckFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ll_value"), "ll_value"));
	        if (allFields.Contains("ll_discp")) blankCheckFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ll_discp"), "ll_discp"));
	        if (allFields.Contains("ll_discv")) blankCheckFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ll_discv"), "ll_discv"));
	        if (allFields.Contains("ll_dplace")) blankCheckFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("ll_dplace"), "ll_dplace"));
	        if (fieldsToCheck.Count > 0 || dateFieldsToCheck.Count > 0 || blankCheckFields.Count > 0)
	        {
	            HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
	            HealthCheckerFeedback.LogStartTime("DHC.Table.lpline,Summary,Invalid values");
	            SqlDataReader reader = Database.GetDataReader("SELECT * FROM [lpline]", "lpline");
	            if (reader != null)
	            {
	                int rowCount = 0;
	                bool firstLineOfProblems = true;
	                int batchNum = 0;
	                string fieldValue = string.Empty;
	                while ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (reader.Read()))
	                {
	                    List<string> invalidFields = new List<string>();
	                    foreach (string fieldName in fieldsToCheck)
	                    {
	                        try
	                        {
	                            fieldValue = reader[fieldName].ToString();
	                        }
	                        catch (InvalidOperationException ioex)
	                        {
	                            if (ioex.Message.StartsWith("The provider could not determine the Decimal value"))
	                                HealthCheckerFeedback.LogTableError("lpline", reader, $"Cannot read value from 'lpline.{fieldName}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstLineOfProblems);
	                            else
	                                HealthCheckerFeedback.LogTableError("lpline", reader, $"Cannot read value from 'lpline.{fieldName}'. Reason: {ioex.Message}.", "id", "Id", firstLineOfProblems);
	                            invalidFields.Add(fieldName);
	                            firstLineOfProblems = false;
	                        }
	                        catch (Exception ex)
	                        {
	                            HealthCheckerFeedback.LogTableError("lpline", reader, $"Cannot read value from 'lpline.{fieldName}'. Reason: {ex.Message}.", "id", "Id", firstLineOfProblems);
	                            firstLineOfProblems = false;
	                        }
	                        rowCount++;
	                        if (rowCount == 100000)
	                        {
	                            batchNum++;
	                            HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNum));
	                            rowCount = 0;
	                        }
	                    }
	                    foreach (KeyValuePair<int, string> fieldIndexAndName in dateFieldsToCheck)
	                    {
	                        if ((reader.IsDBNull(fieldIndexAndName.Key) == false) && (reader.GetDateTime(fieldIndexAndName.Key).Year < 1899))
	                        {
	                            var dateVal = reader.GetDateTime(fieldIndexAndName.Key);
	                            if (dateVal.Year < 1753) // Date limit before SQL errors
	                                HealthCheckerFeedback.LogTableError("lpline", reader, $"Invalid date '{dateVal.ToString("dd/MM/yyyy")}' in field '{fieldIndexAndName.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
	                            else HealthCheckerFeedback.LogTableWarning("lpline", reader, $"Suspect date '{dateVal.ToString("dd/MM/yyyy")}' in field '{fieldIndexAndName.Value}'. Very old date encountered.", "id", "Unique ID", true);
	                        }
	                    }
	                    bool isOnHold = (allFields.Contains("state") && (reader["state"].ToString() == "2"));
	                    foreach (KeyValuePair<int, string> fieldIndexAndName in blankCheckFields)
	                    {
	                        if (!invalidFields.Contains(fieldIndexAndName.Value))
	                        {
	                            switch (fieldIndexAndName.Value)
	                            {
	                                case "id":
	                                    if (DoCheckRule(HealthCheckerRuleTypes.BlankFieldValue))
	                                    {
	                                        if ((reader.IsDBNull(fieldIndexAndName.Key)) || ((reader.GetInt32Safe(fieldIndexAndName.Key) == 0) && !IsPreMigrationHealthCheck))
	                                        {
	                                            if (isOnHold)
	                                                HealthCheckerFeedback.LogTableWarning("lpline", reader, "Field 'lpline.id' value is empty but should have a value", "id", "Id", firstLineOfProblems);
	                                            else
	                                                HealthCheckerFeedback.LogTableError("lpline", reader, "Field 'lpline.id' value is empty but should have a value", "id", "Id", firstLineOfProblems);
	                                            firstLineOfProblems = false;
	                                        }
	                                    }
	                                    break;
	                                case "datecreated":
	                                    if (DoCheckRule(HealthCheckerRuleTypes.BlankFieldValue))
	                                    {
	                                        if ((reader.IsDBNull(fieldIndexAndName.Key)) || (reader.GetDateTime(fieldIndexAndName.Key) == VariantBlankDate))
	                                        {
	                                            if (isOnHold)
	                                                HealthCheckerFeedback.LogTableWarning("lpline", reader, "Field 'lpline.datecreated' value is empty but should have a value", "id", "Id", firstLineOfProblems);
	                                            else
	                                                HealthCheckerFeedback.LogTableError("lpline", reader, "Field 'lpline.datecreated' value is empty but should have a value", "id", "Id", firstLineOfProblems);
	                                            firstLineOfProblems = false;
	                                        }
	                                    }
	                                    break;
	                                case "datemodified":
	                                    if (DoCheckRule(HealthCheckerRuleTypes.BlankFieldValue))
	                                    {
	                                        if ((reader.IsDBNull(fieldIndexAndName.Key)) || (reader.GetDateTime(fieldIndexAndName.Key) == VariantBlankDate))
	                                        {
	                                            if (isOnHold)
	                                                HealthCheckerFeedback.LogTableWarning("lpline", reader, "Field 'lpline.datemodified' value is empty but should have a value", "id", "Id", firstLineOfProblems);
	                                            else
	                                                HealthCheckerFeedback.LogTableError("lpline", reader, "Field 'lpline.datemodified' value is empty but should have a value", "id", "Id", firstLineOfProblems);
	                                            firstLineOfProblems = false;
	                                        }
	                                    }
	                                    break;
	                                case "state":
	                                    if (DoCheckRule(HealthCheckerRuleTypes.BlankFieldValue))
	                                    {
	                                        if ((reader.IsDBNull(fieldIndexAndName.Key)) || (reader.GetInt16Safe(fieldIndexAndName.Key) == 0))
	                                        {
	                                            if (isOnHold)
	                                                HealthCheckerFeedback.LogTableWarning("lpline", reader, "Field 'lpline.state' value is empty but should have a value", "id", "Id", firstLineOfProblems);
	                                            else
	                                                HealthCheckerFeedback.LogTableError("lpline", reader, "Field 'lpline.state' value is empty but should have a value", "id", "Id", firstLineOfProblems);
	                                            firstLineOfProblems = false;
	                                        }
	                                    }
	                                    break;
	                                case "ll_dlline":
	                                    if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
	                                    {
	                                        if (reader.IsDBNull(fieldIndexAndName.Key) == false)
	                                        {
	                                            decimal valToCheck = reader.GetDecimalSafe(fieldIndexAndName.Key);
	                                            var checkVal = new decimal(-999999);
	                                            if ((valToCheck != 0) && (reader.FieldValueIsLess(fieldIndexAndName.Key, checkVal)))
	                                            {
	                                                HealthCheckerFeedback.LogTableError("lpline", reader, $"Field 'lpline.ll_dlline' value '{valToCheck}' is less than the allowed minimum value '-999999' that should be stored in the database field", "id", "Id", firstLineOfProblems);
	                                                firstLineOfProblems = false;
	                                            }
	                                        }
	                                    }
	                                    if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
	                                    {
	                                        if (reader.IsDBNull(fieldIndexAndName.Key) == false)
	                                        {
	                                            decimal valToCheck = reader.GetDecimalSafe(fieldIndexAndName.Key);
	                                            var checkVal = new decimal(9999999);
	                                            if ((valToCheck != 0) && (reader.FieldValueIsGreater(fieldIndexAndName.Key, checkVal)))
	                                            {
	                                                HealthCheckerFeedback.LogTableError("lpline", reader, $"Field 'lpline.ll_dlline' value '{valToCheck}' is greater than the allowed maximum value '{9999999.ToString()}' that should be stored in the database field", "id", "Id", firstLineOfProblems);
	                                                firstLineOfProblems = false;
	                                            }
	                                        }
	                                    }
	                                    break;
	                                case "ll_duline":
	                                    if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
	                                    {
	                                        if (reader.IsDBNull(fieldIndexAndName.Key) == false)
	                                        {
	                                            decimal valToCheck = reader.GetDecimalSafe(fieldIndexAndName.Key);
	                                            var checkVal = new decimal(-999999);
	                                            if ((valToCheck != 0) && (reader.FieldValueIsLess(fieldIndexAndName.Key, checkVal)))
	                                            {
	                                                HealthCheckerFeedback.LogTableError("lpline", reader, $"Field 'lpline.ll_duline' value '{valToCheck}' is less than the allowed minimum value '-999999' that should be stored in the database field", "id", "Id", firstLineOfProblems);
	                                                firstLineOfProblems = false;
	                                            }
	                                        }
	                                    }
	                                    if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
	                                    {
	                                        if (reader.IsDBNull(fieldIndexAndName.Key) == false)
	                                        {
	                                            decimal valToCheck = reader.GetDecimalSafe(fieldIndexAndName.Key);
	                                            var checkVal = new decimal(9999999);
	                                            if ((valToCheck != 0) && (reader.FieldValueIsGreater(fieldIndexAndName.Key, checkVal)))
	                                            {
	                                                HealthCheckerFeedback.LogTableError("lpline", reader, $"Field 'lpline.ll_duline' value '{valToCheck}' is greater than the allowed maximum value '{9999999.ToString()}' that should be stored in the database field", "id", "Id", firstLineOfProblems);
	                                                firstLineOfProblems = false;
	                                            }
	                                        }
	                                    }
	                                    break;
	                                case "ll_dcline":
	                                    if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
	                                    {
	                                        if (reader.IsDBNull(fieldIndexAndName.Key) == false)
	                                        {
	                                            decimal valToCheck = reader.GetDecimalSafe(fieldIndexAndName.Key);
	                                            var checkVal = new decimal(-999999);
	                                            if ((valToCheck != 0) && (reader.FieldValueIsLess(fieldIndexAndName.Key, checkVal)))
	                                            {
	                                                HealthCheckerFeedback.LogTableError("lpline", reader, $"Field 'lpline.ll_dcline' value '{valToCheck}' is less than the allowed minimum value '-999999' that should be stored in the database field", "id", "Id", firstLineOfProblems);
	                                                firstLineOfProblems = false;
	                                            }
	                                        }
	                                    }
	                                    if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
	                                    {
	                                        if (reader.IsDBNull(fieldIndexAndName.Key) == false)
	                                        {
	                                            decimal valToCheck = reader.GetDecimalSafe(fieldIndexAndName.Key);
	                                            var checkVal = new decimal(9999999);
	                                            if ((valToCheck != 0) && (reader.FieldValueIsGreater(fieldIndexAndName.Key, checkVal)))
	                                            {
	                                                HealthCheckerFeedback.LogTableError("lpline", reader, $"Field 'lpline.ll_dcline' value '{valToCheck}' is greater than the allowed maximum value '{9999999.ToString()}' that should be stored in the database field", "id", "Id", firstLineOfProblems);
	                                                firstLineOfProblems = false;
	                                            }
	                                        }
	                                    }
	                                    break;
	                                case "ll_reqqty":
	                                    if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
	                                    {
	                                        if (reader.IsDBNull(fieldIndexAndName.Key) == false)
	                                        {
	                                            decimal valToCheck = reader.GetDecimalSafe(fieldIndexAndName.Key);
	                                            var checkVal = new decimal(-99999999);
	                                            if ((valToCheck != 0) && (reader.FieldValueIsLess(fieldIndexAndName.Key, checkVal)))
	                                            {
	                                                HealthCheckerFeedback.LogTableError("lpline", reader, $"Field 'lpline.ll_reqqty' value '{valToCheck}' is less than the allowed minimum value '-99999999' that should be stored in the database field", "id", "Id", firstLineOfProblems);
	                                                firstLineOfProblems = false;
	                                            }
	                                        }
	                                    }
	                                    if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
	                                    {
	                                        if (reader.IsDBNull(fieldIndexAndName.Key) == false)
	                                        {
	                                            decimal valToCheck = reader.GetDecimalSafe(fieldIndexAndName.Key);
	                                            var checkVal = new decimal(999999999);
	                                            if ((valToCheck != 0) && (reader.FieldValueIsGreater(fieldIndexAndName.Key, checkVal)))
	                                            {
	                                                HealthCheckerFeedback.LogTableError("lpline", reader, $"Field 'lpline.ll_reqqty' value '{valToCheck}' is greater than the allowed maximum value '{999999999.ToString()}' that should be stored in the database field", "id", "Id", firstLineOfProblems);
	                                                firstLineOfProblems = false;
	                                            }
	                                        }
	                                    }
	                                    break;
	                                case "ll_recqty":
	                                    if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
	                                    {
	                                        if (reader.IsDBNull(fieldIndexAndName.Key) == false)
	                                        {
	                                            decimal valToCheck = reader.GetDecimalSafe(fieldIndexAndName.Key);
	                                            var checkVal = new decimal(-99999999);
	                                            if ((valToCheck != 0) && (reader.FieldValueIsLess(fieldIndexAndName.Key, checkVal)))
	                                            {
	                                                HealthCheckerFeedback.LogTableError("lpline", reader, $"Field 'lpline.ll_recqty' value '{valToCheck}' is less than the allowed minimum value '-99999999' that should be stored in the database field", "id", "Id", firstLineOfProblems);
	                                                firstLineOfProblems = false;
	                                            }
	                                        }
	                                    }
	                                    if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
	                                    {
	                                        if (reader.IsDBNull(fieldIndexAndName.Key) == false)
	                                        {
	                                            decimal valToCheck = reader.GetDecimalSafe(fieldIndexAndName.Key);
	                                            var checkVal = new decimal(999999999);
	                                            if ((valToCheck != 0) && (reader.FieldValueIsGreater(fieldIndexAndName.Key, checkVal)))
	                                            {
	                                                HealthCheckerFeedback.LogTableError("lpline", reader, $"Field 'lpline.ll_recqty' value '{valToCheck}' is greater than the allowed maximum value '{999999999.ToString()}' that should be stored in the database field", "id", "Id", firstLineOfProblems);
	                                                firstLineOfProblems = false;
	                                            }
	                                        }
	                                    }
	                                    break;
	                                case "ll_invqty":
	                                    if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
	                                    {
	                                        if (reader.IsDBNull(fieldIndexAndName.Key) == false)
	                                        {
	                                            decimal valToCheck = reader.GetDecimalSafe(fieldIndexAndName.Key);
	                                            var checkVal = new decimal(-99999999);
	                                            if ((valToCheck != 0) && (reader.FieldValueIsLess(fieldIndexAndName.Key, checkVal)))
	                                            {
	                                                HealthCheckerFeedback.LogTableError("lpline", reader, $"Field 'lpline.ll_invqty' value '{valToCheck}' is less than the allowed minimum value '-99999999' that should be stored in the database field", "id", "Id", firstLineOfProblems);
	                                                firstLineOfProblems = false;
	                                            }
	                                        }
	                                    }
	                                    if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
	                                    {
	                                        if (reader.IsDBNull(fieldIndexAndName.Key) == false)
	                                        {
	                                            decimal valToCheck = reader.GetDecimalSafe(fieldIndexAndName.Key);
	                                            var checkVal = new decimal(999999999);
	                                            if ((valToCheck != 0) && (reader.FieldValueIsGreater(fieldIndexAndName.Key, checkVal)))
	                                            {
	                                                HealthCheckerFeedback.LogTableError("lpline", reader, $"Field 'lpline.ll_invqty' value '{valToCheck}' is greater than the allowed maximum value '{999999999.ToString()}' that should be stored in the database field", "id", "Id", firstLineOfProblems);
	                                                firstLineOfProblems = false;
	                                            }
	                                        }
	                                    }
	                                    break;
	                                case "ll_price":
	                                    if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
	                                    {
	                                        if (reader.IsDBNull(fieldIndexAndName.Key) == false)
	                                        {
	                                            decimal valToCheck = reader.GetDecimalSafe(fieldIndexAndName.Key);
	                                            var checkVal = new decimal(-99999999999);
	                                            if ((valToCheck != 0) && (reader.FieldValueIsLess(fieldIndexAndName.Key, checkVal)))
	                                            {
	                                                HealthCheckerFeedback.LogTableError("lpline", reader, $"Field 'lpline.ll_price' value '{valToCheck}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Id", firstLineOfProblems);
	                                                firstLineOfProblems = false;
	                                            }
	                                        }
	                                    }
	                                    if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
	                                    {
	                                        if (reader.IsDBNull(fieldIndexAndName.Key) == false)
	                                        {
	                                            decimal valToCheck = reader.GetDecimalSafe(fieldIndexAndName.Key);
	                                            var checkVal = new decimal(999999999999);
	                                            if ((valToCheck != 0) && (reader.FieldValueIsGreater(fieldIndexAndName.Key, checkVal)))
	                                            {
	                                                HealthCheckerFeedback.LogTableError("lpline", reader, $"Field 'lpline.ll_price' value '{valToCheck}' is greater than the allowed maximum value '{999999999999.ToString()}' that should be stored in the database field", "id", "Id", firstLineOfProblems);
	                                                firstLineOfProblems = false;
	                                            }
	                                        }
	                                    }
	                                    break;
	                                case "ll_value":
	                                    if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
	                                    {
	                                        if (reader.IsDBNull(fieldIndexAndName.Key) == false)
	                                        {
	                                            decimal valToCheck = reader.GetDecimalSafe(fieldIndexAndName.Key);
	                                            var checkVal = new decimal(-99999999999);
	                                            if ((valToCheck != 0) && (reader.FieldValueIsLess(fieldIndexAndName.Key, checkVal)))
	                                            {
	                                                HealthCheckerFeedback.LogTableError("lpline", reader, $"Field 'lpline.ll_value' value '{valToCheck}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Id", firstLineOfProblems);
	                                                firstLineOfProblems = false;
	                                            }
	                                        }
	                                    }
	                                    if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
	                                    {
	                                        if (reader.IsDBNull(fieldIndexAndName.Key) == false)
	                                        {
	                                            decimal valToCheck = reader.GetDecimalSafe(fieldIndexAndName.Key);
	                                            var checkVal = new decimal(999999999999);
	                                            if ((valToCheck != 0) && (reader.FieldValueIsGreater(fieldIndexAndName.Key, checkVal)))
	                                            {
	                                                HealthCheckerFeedback.LogTableError("lpline", reader, $"Field 'lpline.ll_value' value '{valToCheck}' is greater than the allowed maximum value '{999999999999.ToString()}' that should be stored in the database field", "id", "Id", firstLineOfProblems);
	                                                firstLineOfProblems = false;
	                                            }
	                                        }
	                                    }
	                                    break;
	                                case "ll_discp":
	                                    if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
	                                    {
	                                        if (reader.IsDBNull(fieldIndexAndName.Key) == false)
	                                        {
	                                            decimal valToCheck = reader.GetDecimalSafe(fieldIndexAndName.Key);
	                                            var checkVal = new decimal(-9999);
	                                            if ((valToCheck != 0) && (reader.FieldValueIsLess(fieldIndexAndName.Key, checkVal)))
	                                            {
	                                                HealthCheckerFeedback.LogTableWarning("lpline", reader, $"Field 'lpline.ll_discp' value '{valToCheck}' is less than the expected minimum value '-9999' for this field", "id", "Id", firstLineOfProblems);
	                                                firstLineOfProblems = false;
	                                            }
	                                        }
	                                    }
	                                    if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
	                                    {
	                                        if (reader.IsDBNull(fieldIndexAndName.Key) == false)
	                                        {
	                                            decimal valToCheck = reader.GetDecimalSafe(fieldIndexAndName.Key);
	                                            var checkVal = new decimal(99999);
	                                            if ((valToCheck != 0) && (reader.FieldValueIsGreater(fieldIndexAndName.Key, checkVal)))
	                                            {
	                                                HealthCheckerFeedback.LogTableWarning("lpline", reader, $"Field 'lpline.ll_discp' value '{valToCheck}' is greater than the expected maximum value '{99999.ToString()}' for this field", "id", "Id", firstLineOfProblems);
	                                                firstLineOfProblems = false;
	                                            }
	                                        }
	                                    }
	                                    break;
	                                case "ll_discv":
	                                    if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
	                                    {
	                                        if (reader.IsDBNull(fieldIndexAndName.Key) == false)
	                                        {
	                                            decimal valToCheck = reader.GetDecimalSafe(fieldIndexAndName.Key);
	                                            var checkVal = new decimal(-99999999999);
	                                            if ((valToCheck != 0) && (reader.FieldValueIsLess(fieldIndexAndName.Key, checkVal)))
	                                            {
	                                                HealthCheckerFeedback.LogTableError("lpline", reader, $"Field 'lpline.ll_discv' value '{valToCheck}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Id", firstLineOfProblems);
	                                                firstLineOfProblems = false;
	                                            }
	                                        }
	                                    }
	                                    if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
	                                    {
	                                        if (reader.IsDBNull(fieldIndexAndName.Key) == false)
	                                        {
	                                            decimal valToCheck = reader.GetDecimalSafe(fieldIndexAndName.Key);
	                                            var checkVal = new decimal(999999999999);
	                                            if ((valToCheck != 0) && (reader.FieldValueIsGreater(fieldIndexAndName.Key, checkVal)))
	                                            {
	                                                HealthCheckerFeedback.LogTableError("lpline", reader, $"Field 'lpline.ll_discv' value '{valToCheck}' is greater than the allowed maximum value '{999999999999.ToString()}' that should be stored in the database field", "id", "Id", firstLineOfProblems);
	                                                firstLineOfProblems = false;
	                                            }
	                                        }
	                                    }
	                                    break;
	                                case "ll_dplace":
	                                    if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
	                                    {
	                                        if (reader.IsDBNull(fieldIndexAndName.Key) == false)
	                                        {
	                                            decimal valToCheck = reader.GetDecimalSafe(fieldIndexAndName.Key);
	                                            var checkVal = new decimal(0);
	                                            if ((valToCheck != 0) && (reader.FieldValueIsLess(fieldIndexAndName.Key, checkVal)))
	                                            {
	                                                HealthCheckerFeedback.LogTableError("lpline", reader, $"Field 'lpline.ll_dplace' value '{valToCheck}' is less than the allowed minimum value '{0.ToString()}' that should be stored in the database field", "id", "Id", firstLineOfProblems);
	                                                firstLineOfProblems = false;
	                                            }
	                                        }
	                                    }
	                                    if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
	                                    {
	                                        if (reader.IsDBNull(fieldIndexAndName.Key) == false)
	                                        {
	                                            decimal valToCheck = reader.GetDecimalSafe(fieldIndexAndName.Key);
	                                            var checkVal = new decimal(9);
	                                            if ((valToCheck != 0) && (reader.FieldValueIsGreater(fieldIndexAndName.Key, checkVal)))
	                                            {
	                                                HealthCheckerFeedback.LogTableError("lpline", reader, $"Field 'lpline.ll_dplace' value '{valToCheck}' is greater than the allowed maximum value '{9.ToString()}' that should be stored in the database field", "id", "Id", firstLineOfProblems);
	                                                firstLineOfProblems = false;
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
	            HealthCheckerFeedback.LogEndTime("DHC.Table.lpline,Summary,Invalid values");
	        }
	        if (DoCheckRule(HealthCheckerRuleTypes.Duplicate))
	        {
	            HealthCheckerFeedback.LogStartTime("DHC.Table.lpline,Summary,Duplicates");
	            if ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (IsPreMigrationHealthCheck == false) && (allFields.Contains("id")))
	            {
	                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

	                SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [lpline] GROUP BY [id] HAVING count(*) > 1", "lpline");
	                if (reader != null)
	                {
	                    int rowCount = 0;
	                    while (reader.Read())
	                    {
	                        HealthCheckerFeedback.LogTableError("lpline", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (rowCount == 0));
	                        rowCount += 1;
	                        if (rowCount == 100000)
	                            rowCount = 0;
	                    }
	                    reader.Close();
	                    reader = null;
	                }
	            }
	            HealthCheckerFeedback.LogEndTime("DHC.Table.lpline,Summary,Duplicates");
	        }

	    }
	// Validate table lpline end
	    HealthCheckerFeedback.LogPhaseEnd();
	}
	}
}
