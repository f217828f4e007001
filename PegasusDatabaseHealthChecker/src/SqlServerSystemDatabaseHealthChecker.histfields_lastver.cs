using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
    {
        private void ValidateTable_histfields()
        {
            HealthCheckerFeedback.LogPhaseStart("Table histfields", "histfields", "CRM History fields");

            if (Database.DoesTableExist("histfields") == true)
            {
                string[] fieldNames;                                
                fieldNames = Database.GetAllFieldNames("histfields", "");

                // Fields whose values must be readable
                List<string> requiredNotEmptyFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDataTypes) == true && fieldNames.Contains("id")) requiredNotEmptyFields.Add("id");

                // Date fields which are checked for very old values
                List<KeyValuePair<int, string>> requiredNotBlankDateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateValues) == true && fieldNames.Contains("datecreated")) requiredNotBlankDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateValues) == true && fieldNames.Contains("datemodified")) requiredNotBlankDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));

                // Fields to check for correct data formatting, and empty values
                List<KeyValuePair<int, string>> validateFields = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id")) validateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) validateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) validateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state")) validateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
    
                if ((requiredNotEmptyFields.Count > 0) || (requiredNotBlankDateFields.Count > 0) || (validateFields.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.histfields,Summary,Invalid values");

                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [histfields]", "histfields", "");
                    if (reader != null)
                    {                                                
                        int readerCount = 0;
                        bool firstFailureForRow = true;
                        int batchCount = 0;
                        string temp = string.Empty;
                        while ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (reader.Read() == true))
                        {
                            List<string> badFieldDataTypes = new List<string>();
                            foreach (string field in requiredNotEmptyFields)
                            {
                                try
                                {
                                    temp = reader[field].ToString();
                                }
                                catch (System.InvalidOperationException exeption)
                                {
                                    if (exeption.Message.StartsWith("The provider could not determine the Decimal value") == true)
                                    {
                                        HealthCheckerFeedback.LogTableError("histfields", reader, "Cannot read value from 'histfields." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstFailureForRow);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("histfields", reader, "Cannot read value from 'histfields." + field + "'. Reason: " + exeption.Message + ".", "id", "Id", firstFailureForRow);                                                        
                                    }
                                    badFieldDataTypes.Add(field);
                                    firstFailureForRow = false;
                                }
                                catch (System.Exception exeption)
                                {
                                    HealthCheckerFeedback.LogTableError("histfields", reader, "Cannot read value from 'histfields." + field + "'. Reason: " + exeption.Message + ".", "id", "Id", firstFailureForRow);
                                    firstFailureForRow = false;
                                }

                                readerCount++;
                                if (readerCount == 100000)
                                {
                                    batchCount += 1;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    readerCount = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> item in requiredNotBlankDateFields)
                            {
                                if (reader.IsDBNull(item.Key) == false)
                                {
                                    // Validate date is not very old as such values can cause issues in Opera
                                    if (reader.GetDateTime(item.Key).Year < 1899)
                                    {
                                        DateTime date = reader.GetDateTime(item.Key);
                                        if (date.Year < 1753)
                                        {
                                            HealthCheckerFeedback.LogTableError("histfields", reader, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        }
                                        else
                                        {
                                            HealthCheckerFeedback.LogTableWarning("histfields", reader, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                        }
                                    }
                                }
                            }

                            bool isRowReadOnly = ((fieldNames.Contains("state")) && (reader["state"].ToString() == "2"));
                            
                            foreach (KeyValuePair<int, string> item in validateFields)
                            {
                                // Don't validate any fields which have just been proved to have bad datatypes as checking them will cause this code to fire exceptions.
                                if (badFieldDataTypes.Contains(item.Value) == false)
                                {
                                    switch (item.Value)
                                    {
                                        case "id":
                                            // Check for emptiness
                                            if ((DoCheckRule(HealthCheckerRuleTypes.EmptyFields) == true) && ((reader.IsDBNull(item.Key) == true) || ((reader.GetInt32Safe(item.Key) == 0) && (IsPreMigrationHealthCheck == false))))
                                            {
                                                if (isRowReadOnly) HealthCheckerFeedback.LogTableWarning("histfields", reader, "Field 'histfields.id' value is empty but should have a value", "id", "Id", firstFailureForRow);
                                                else HealthCheckerFeedback.LogTableError("histfields", reader, "Field 'histfields.id' value is empty but should have a value", "id", "Id", firstFailureForRow);
                                                firstFailureForRow = false;
                                            }
                                            break;
                                        case "datecreated":
                                            // Check for emptiness
                                            if ((DoCheckRule(HealthCheckerRuleTypes.EmptyFields) == true) && ((reader.IsDBNull(item.Key) == true) || (reader.GetDateTime(item.Key) == VariantBlankDate)))
                                            {
                                                if (isRowReadOnly) HealthCheckerFeedback.LogTableWarning("histfields", reader, "Field 'histfields.datecreated' value is empty but should have a value", "id", "Id", firstFailureForRow);
                                                else HealthCheckerFeedback.LogTableError("histfields", reader, "Field 'histfields.datecreated' value is empty but should have a value", "id", "Id", firstFailureForRow);
                                                firstFailureForRow = false;
                                            }
                                            break;
                                        case "datemodified":
                                            // Check for emptiness
                                            if ((DoCheckRule(HealthCheckerRuleTypes.EmptyFields) == true) && ((reader.IsDBNull(item.Key) == true) || (reader.GetDateTime(item.Key) == VariantBlankDate)))
                                            {
                                                if (isRowReadOnly) HealthCheckerFeedback.LogTableWarning("histfields", reader, "Field 'histfields.datemodified' value is empty but should have a value", "id", "Id", firstFailureForRow);
                                                else HealthCheckerFeedback.LogTableError("histfields", reader, "Field 'histfields.datemodified' value is empty but should have a value", "id", "Id", firstFailureForRow);
                                                firstFailureForRow = false;
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields) == true)
                                            {
                                                // Check for emptiness
                                                if ((reader.IsDBNull(item.Key) == true) || (reader.GetInt16Safe(item.Key) == 0))
                                                {
                                                    if (isRowReadOnly) HealthCheckerFeedback.LogTableWarning("histfields", reader, "Field 'histfields.state' value is empty but should have a value", "id", "Id", firstFailureForRow);
                                                    else HealthCheckerFeedback.LogTableError("histfields", reader, "Field 'histfields.state' value is empty but should have a value", "id", "Id", firstFailureForRow);
                                                    firstFailureForRow = false;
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
                    
                    HealthCheckerFeedback.LogEndTime("DHC.Table.histfields,Summary,Invalid values");
                }


                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateIndexValues))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.histfields,Summary,Duplicates");
                    if ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (!IsPreMigrationHealthCheck) && (fieldNames.Contains("id")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [histfields] GROUP BY [id] HAVING count(*) > 1", "histfields", "");
                        if (reader != null)
                        {
                            int readerCount = 0;
                            while (reader.Read() == true)
                            {
                                HealthCheckerFeedback.LogTableError("histfields", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", readerCount == 0);
                                readerCount++;
                                if (readerCount == 100000) readerCount = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.histfields,Summary,Duplicates");
                }
            }
            
            HealthCheckerFeedback.LogPhaseEnd();
        }

        private void ValidateTable_lastver()
        {
            HealthCheckerFeedback.LogPhaseStart("Table lastver", "lastver", "Last Versn per User");

            if (Database.DoesTableExist("lastver") == true)
            {
                string[] fieldNames;                                
                fieldNames = Database.GetAllFieldNames("lastver", "");

                // Fields whose values must be readable
                List<string> requiredNotEmptyFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDataTypes) == true && fieldNames.Contains("id")) requiredNotEmptyFields.Add("id");

                // Date fields which are checked for very old values
                List<KeyValuePair<int, string>> requiredNotBlankDateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateValues) == true && fieldNames.Contains("datecreated")) requiredNotBlankDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateValues) == true && fieldNames.Contains("datemodified")) requiredNotBlankDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));

                // Fields to check for correct data formatting, and empty values
                List<KeyValuePair<int, string>> validateFields = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id")) validateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) validateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) validateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state")) validateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
    
                if ((requiredNotEmptyFields.Count > 0) || (requiredNotBlankDateFields.Count > 0) || (validateFields.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.lastver,Summary,Invalid values");

                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [lastver]", "lastver", "");
                    if (reader != null)
                    {                                                
                        int readerCount = 0;
                        bool firstFailureForRow = true;
                        int batchCount = 0;
                        string temp = string.Empty;
                        while ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (reader.Read() == true))
                        {
                            List<string> badFieldDataTypes = new List<string>();
                            foreach (string field in requiredNotEmptyFields)
                            {
                                try
                                {
                                    temp = reader[field].ToString();
                                }
                                catch (System.InvalidOperationException exeption)
                                {
                                    if (exeption.Message.StartsWith("The provider could not determine the Decimal value") == true)
                                    {
                                        HealthCheckerFeedback.LogTableError("lastver", reader, "Cannot read value from 'lastver." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstFailureForRow);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("lastver", reader, "Cannot read value from 'lastver." + field + "'. Reason: " + exeption.Message + ".", "id", "Id", firstFailureForRow);                                                        
                                    }
                                    badFieldDataTypes.Add(field);
                                    firstFailureForRow = false;
                                }
                                catch (System.Exception exeption)
                                {
                                    HealthCheckerFeedback.LogTableError("lastver", reader, "Cannot read value from 'lastver." + field + "'. Reason: " + exeption.Message + ".", "id", "Id", firstFailureForRow);
                                    firstFailureForRow = false;
                                }

                                readerCount++;
                                if (readerCount == 100000)
                                {
                                    batchCount += 1;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    readerCount = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> item in requiredNotBlankDateFields)
                            {
                                if (reader.IsDBNull(item.Key) == false)
                                {
                                    // Validate date is not very old as such values can cause issues in Opera
                                    if (reader.GetDateTime(item.Key).Year < 1899)
                                    {
                                        DateTime date = reader.GetDateTime(item.Key);
                                        if (date.Year < 1753)
                                        {
                                            HealthCheckerFeedback.LogTableError("lastver", reader, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        }
                                        else
                                        {
                                            HealthCheckerFeedback.LogTableWarning("lastver", reader, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                        }
                                    }
                                }
                            }

                            bool isRowReadOnly = ((fieldNames.Contains("state")) && (reader["state"].ToString() == "2"));
                            
                            foreach (KeyValuePair<int, string> item in validateFields)
                            {
                                // Don't validate any fields which have just been proved to have bad datatypes as checking them will cause this code to fire exceptions.
                                if (badFieldDataTypes.Contains(item.Value) == false)
                                {
                                    switch (item.Value)
                                    {
                                        case "id":
                                            // Check for emptiness
                                            if ((DoCheckRule(HealthCheckerRuleTypes.EmptyFields) == true) && ((reader.IsDBNull(item.Key) == true) || ((reader.GetInt32Safe(item.Key) == 0) && (IsPreMigrationHealthCheck == false))))
                                            {
                                                if (isRowReadOnly) HealthCheckerFeedback.LogTableWarning("lastver", reader, "Field 'lastver.id' value is empty but should have a value", "id", "Id", firstFailureForRow);
                                                else HealthCheckerFeedback.LogTableError("lastver", reader, "Field 'lastver.id' value is empty but should have a value", "id", "Id", firstFailureForRow);
                                                firstFailureForRow = false;
                                            }
                                            break;
                                        case "datecreated":
                                            // Check for emptiness
                                            if ((DoCheckRule(HealthCheckerRuleTypes.EmptyFields) == true) && ((reader.IsDBNull(item.Key) == true) || (reader.GetDateTime(item.Key) == VariantBlankDate)))
                                            {
                                                if (isRowReadOnly) HealthCheckerFeedback.LogTableWarning("lastver", reader, "Field 'lastver.datecreated' value is empty but should have a value", "id", "Id", firstFailureForRow);
                                                else HealthCheckerFeedback.LogTableError("lastver", reader, "Field 'lastver.datecreated' value is empty but should have a value", "id", "Id", firstFailureForRow);
                                                firstFailureForRow = false;
                                            }
                                            break;
                                        case "datemodified":
                                            // Check for emptiness
                                            if ((DoCheckRule(HealthCheckerRuleTypes.EmptyFields) == true) && ((reader.IsDBNull(item.Key) == true) || (reader.GetDateTime(item.Key) == VariantBlankDate)))
                                            {
                                                if (isRowReadOnly) HealthCheckerFeedback.LogTableWarning("lastver", reader, "Field 'lastver.datemodified' value is empty but should have a value", "id", "Id", firstFailureForRow);
                                                else HealthCheckerFeedback.LogTableError("lastver", reader, "Field 'lastver.datemodified' value is empty but should have a value", "id", "Id", firstFailureForRow);
                                                firstFailureForRow = false;
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields) == true)
                                            {
                                                // Check for emptiness
                                                if ((reader.IsDBNull(item.Key) == true) || (reader.GetInt16Safe(item.Key) == 0))
                                                {
                                                    if (isRowReadOnly) HealthCheckerFeedback.LogTableWarning("lastver", reader, "Field 'lastver.state' value is empty but should have a value", "id", "Id", firstFailureForRow);
                                                    else HealthCheckerFeedback.LogTableError("lastver", reader, "Field 'lastver.state' value is empty but should have a value", "id", "Id", firstFailureForRow);
                                                    firstFailureForRow = false;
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
                    
                    HealthCheckerFeedback.LogEndTime("DHC.Table.lastver,Summary,Invalid values");
                }


                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateIndexValues))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.lastver,Summary,Duplicates");
                    if ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (!IsPreMigrationHealthCheck) && (fieldNames.Contains("id")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [lastver] GROUP BY [id] HAVING count(*) > 1", "lastver", "");
                        if (reader != null)
                        {
                            int readerCount = 0;
                            while (reader.Read() == true)
                            {
                                HealthCheckerFeedback.LogTableError("lastver", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", readerCount == 0);
                                readerCount++;
                                if (readerCount == 100000) readerCount = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.lastver,Summary,Duplicates");
                }
            }
            
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
