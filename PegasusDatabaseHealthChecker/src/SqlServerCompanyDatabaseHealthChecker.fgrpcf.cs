using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region fgrpcf
        void ValidateTable_fgrpcf()
        {
            HealthCheckerFeedback.LogPhaseStart("Table fgrpcf", "fgrpcf", "Custom Fields");

            if (Database.DoesTableExist("fgrpcf"))
            {
                string[] allFields = Database.GetAllFieldNames("fgrpcf");

                List<string> nonBlankCheck = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.CommonIssues) && allFields.Contains("id")) nonBlankCheck.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.CommonIssues) && allFields.Contains("fr_type")) nonBlankCheck.Add("fr_type");

                List<KeyValuePair<int, string>> suspectDateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.DateSanity) && allFields.Contains("datecreated")) suspectDateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateSanity) && allFields.Contains("datemodified")) suspectDateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified"), "datemodified"));

                List<KeyValuePair<int, string>> fieldsToCheckBlank = new List<KeyValuePair<int, string>>();
                if (allFields.Contains("id")) fieldsToCheckBlank.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("id"), "id"));
                if (allFields.Contains("datecreated")) fieldsToCheckBlank.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated"), "datecreated"));
                if (allFields.Contains("datemodified")) fieldsToCheckBlank.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified"), "datemodified"));
                if (allFields.Contains("state")) fieldsToCheckBlank.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("state"), "state"));
                if (allFields.Contains("fr_type")) fieldsToCheckBlank.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("fr_type"), "fr_type"));

                if (nonBlankCheck.Count > 0 || suspectDateFields.Count > 0 || fieldsToCheckBlank.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.fgrpcf,Summary,Invalid values");
                    SqlDataReader dataReader = Database.GetDataReader("SELECT * FROM [fgrpcf]", "fgrpcf");
                    if (dataReader != null)
                    {
                        int counter = 0;
                        bool addHeaderAnother = true;
                        int batchCount = 0;
                        String cellText = string.Empty;
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            List<string> possibleDecimalOverflowField = new List<string>();
                            foreach (string fieldName in nonBlankCheck)
                            {
                                try
                                {
                                    cellText = dataReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException invalidOperationException)
                                {
                                    if (invalidOperationException.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("fgrpcf", dataReader, "Cannot read value from 'fgrpcf." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", addHeaderAnother);
                                    else
                                        HealthCheckerFeedback.LogTableError("fgrpcf", dataReader, "Cannot read value from 'fgrpcf." + fieldName + "'. Reason: " + invalidOperationException.Message + ".", "id", "Id", addHeaderAnother);
                                    possibleDecimalOverflowField.Add(fieldName);
                                    addHeaderAnother = false;
                                }
                                catch (Exception exception)
                                {
                                    HealthCheckerFeedback.LogTableError("fgrpcf", dataReader, "Cannot read value from 'fgrpcf." + fieldName + "'. Reason: " + exception.Message + ".", "id", "Id", addHeaderAnother);
                                    addHeaderAnother = false;
                                }

                                counter++;

                                if (counter == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    counter = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> suspectDateCheck in suspectDateFields)
                            {
                                if (!dataReader.IsDBNull(suspectDateCheck.Key))
                                {
                                    if (dataReader.GetDateTime(suspectDateCheck.Key).Year < 1899)
                                    {
                                        DateTime suspectedDate = dataReader.GetDateTime(suspectDateCheck.Key);
                                        if (suspectedDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("fgrpcf", dataReader, "Invalid date '" + suspectedDate.ToString("dd/MM/yyyy") + "' in field '" + suspectDateCheck.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("fgrpcf", dataReader, "Suspect date '" + suspectedDate.ToString("dd/MM/yyyy") + "' in field '" + suspectDateCheck.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            bool isDraft = allFields.Contains("state") && dataReader["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> fieldToCheckBlank in fieldsToCheckBlank)
                            {
                                if (!possibleDecimalOverflowField.Contains(fieldToCheckBlank.Value))
                                {
                                    switch (fieldToCheckBlank.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankChecksRestricted))
                                            {
                                                if (dataReader.IsDBNull(fieldToCheckBlank.Key) || (dataReader.GetInt32Safe(fieldToCheckBlank.Key) == 0 && !IsPreMigrationHealthCheck))
                                                { if (isDraft) HealthCheckerFeedback.LogTableWarning("fgrpcf", dataReader, "Field 'fgrpcf.id' value is empty but should have a value", "id", "Id", addHeaderAnother); else HealthCheckerFeedback.LogTableError("fgrpcf", dataReader, "Field 'fgrpcf.id' value is empty but should have a value", "id", "Id", addHeaderAnother); addHeaderAnother = false; }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankChecksRestricted))
                                            {
                                                if (dataReader.IsDBNull(fieldToCheckBlank.Key) || dataReader.GetDateTime(fieldToCheckBlank.Key) == VariantBlankDate)
                                                { if (isDraft) HealthCheckerFeedback.LogTableWarning("fgrpcf", dataReader, "Field 'fgrpcf.datecreated' value is empty but should have a value", "id", "Id", addHeaderAnother); else HealthCheckerFeedback.LogTableError("fgrpcf", dataReader, "Field 'fgrpcf.datecreated' value is empty but should have a value", "id", "Id", addHeaderAnother); addHeaderAnother = false; }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankChecksRestricted))
                                            {
                                                if (dataReader.IsDBNull(fieldToCheckBlank.Key) || dataReader.GetDateTime(fieldToCheckBlank.Key) == VariantBlankDate)
                                                { if (isDraft) HealthCheckerFeedback.LogTableWarning("fgrpcf", dataReader, "Field 'fgrpcf.datemodified' value is empty but should have a value", "id", "Id", addHeaderAnother); else HealthCheckerFeedback.LogTableError("fgrpcf", dataReader, "Field 'fgrpcf.datemodified' value is empty but should have a value", "id", "Id", addHeaderAnother); addHeaderAnother = false; }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankChecksRestricted))
                                            {
                                                if (dataReader.IsDBNull(fieldToCheckBlank.Key) || dataReader.GetInt16Safe(fieldToCheckBlank.Key) == 0)
                                                { if (isDraft) HealthCheckerFeedback.LogTableWarning("fgrpcf", dataReader, "Field 'fgrpcf.state' value is empty but should have a value", "id", "Id", addHeaderAnother); else HealthCheckerFeedback.LogTableError("fgrpcf", dataReader, "Field 'fgrpcf.state' value is empty but should have a value", "id", "Id", addHeaderAnother); addHeaderAnother = false; }
                                            }
                                            break;
                                        case "fr_type":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
                                            {
                                                if (!dataReader.IsDBNull(fieldToCheckBlank.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldToCheckBlank.Key);
                                                    decimal minVal = -9;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(fieldToCheckBlank.Key, minVal)) { HealthCheckerFeedback.LogTableError("fgrpcf", dataReader, string.Format("Field 'fgrpcf.fr_type' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue), "id", "Id", addHeaderAnother); addHeaderAnother = false; }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
                                            {
                                                if (!dataReader.IsDBNull(fieldToCheckBlank.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldToCheckBlank.Key);
                                                    decimal maxVal = 99;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(fieldToCheckBlank.Key, maxVal)) { HealthCheckerFeedback.LogTableError("fgrpcf", dataReader, string.Format("Field 'fgrpcf.fr_type' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue), "id", "Id", addHeaderAnother); addHeaderAnother = false; }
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
                    HealthCheckerFeedback.LogEndTime("DHC.Table.fgrpcf,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DuplicatesCheck))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.fgrpcf,Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && allFields.Contains("id"))
                    {
                        SqlDataReader dataReader;
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        dataReader = Database.GetDataReader("SELECT [id], count(*) FROM [fgrpcf] GROUP BY [id] HAVING count(*) > 1", "fgrpcf");
                        if (dataReader != null)
                        {
                            int counter = 0;
                            while (dataReader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("fgrpcf", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", counter == 0);
                                counter++;
                                if (counter == 100000) counter = 0;
                            }

                            dataReader.Close();
                            dataReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.fgrpcf,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
