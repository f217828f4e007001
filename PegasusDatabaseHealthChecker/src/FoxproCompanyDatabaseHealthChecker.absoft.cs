using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        private void ValidateTable_absoft()
        {
            //
            // This method is called to validate all the company 'absoft' data
            //

            // Okay Start Checking
            HealthCheckerFeedback.LogPhaseStart("Table absoft", "absoft", "ECB Software Names");

            if (Database.DoesTableExist("absoft") == true)
            {
                var FieldNames = Database.GetAllFieldNames("absoft", "");
                List<string> BuildExpected = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.NonNullBlank) && FieldNames.Contains("id") == true) { BuildExpected.Add("id"); }

                List<KeyValuePair<int, string>> BuildDateValue = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && FieldNames.Contains("datecreated") == true) { BuildDateValue.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated")); }
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && FieldNames.Contains("datemodified") == true) { BuildDateValue.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified")); }

                List<KeyValuePair<int, string>> BuildExpectedValue = new List<KeyValuePair<int, string>>();
                if (FieldNames.Contains("id") == true) { BuildExpectedValue.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("id") + 1, "id")); }
                if (FieldNames.Contains("datecreated") == true) { BuildExpectedValue.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated")); }
                if (FieldNames.Contains("datemodified") == true) { BuildExpectedValue.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified")); }
                if (FieldNames.Contains("state") == true) { BuildExpectedValue.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("state") + 1, "state")); }

                if (BuildExpected.Count > 0 || BuildDateValue.Count > 0 || BuildExpectedValue.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.absoft,Summary,Invalid values");
                    OleDbDataReader BackendDatabase = Database.GetDataReader("SELECT RecNo() as recno, * FROM absoft", "absoft", "");
                    if (BackendDatabase != null)
                    {
                        int Counter = 0, BatchCounter = 0;
                        bool IsFirstError = true;
                        string FieldValue = string.Empty;

                        while (!HealthCheckerFeedback.Result.ProcessCancelled && BackendDatabase.Read() == true)
                        {
                            // Validate expected not nulls...
                            List<string> SkipList = new List<string>();
                            foreach (var item in BuildExpected)
                            {
                                try
                                {
                                    FieldValue = BackendDatabase[item].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value") == true)
                                    {
                                        HealthCheckerFeedback.LogTableError("absoft", BackendDatabase, "Cannot read value from 'absoft." + item + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", IsFirstError);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("absoft", BackendDatabase, "Cannot read value from 'absoft." + item + "'. Reason: " + e.Message + ".", "id", "Id", IsFirstError);
                                    }

                                    SkipList.Add(item);
                                    IsFirstError = false;
                                }
                                catch (Exception e)
                                {
                                    HealthCheckerFeedback.LogTableError("absoft", BackendDatabase, "Cannot read value from 'absoft." + item + "'. Reason: " + e.Message + ".", "id", "Id", IsFirstError);
                                    IsFirstError = false;
                                }

                                Counter++;
                                if (Counter == 100000)
                                {
                                    BatchCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", BatchCounter));
                                    Counter = 0;
                                }
                            }


                            // Validate date like values are valid
                            foreach (var item in BuildDateValue)
                            {
                                if (BackendDatabase.IsDBNull(item.Key) == false && BackendDatabase.GetDateTime(item.Key).Year < 1899)
                                {
                                    DateTime FieldDate = BackendDatabase.GetDateTime(item.Key);
                                    if (FieldDate.Year < 1753)
                                    {
                                        HealthCheckerFeedback.LogTableError("absoft", BackendDatabase, "Invalid date '" + FieldDate.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableWarning("absoft", BackendDatabase, "Suspect date '" + FieldDate.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }


                            // Validate expected not nulls, empty or blank...
                            bool IsDeletedRow = (FieldNames.Contains("state") == true && BackendDatabase["state"].ToString() == "2");
                            foreach (var item in BuildExpectedValue)
                            {
                                if (SkipList.Contains(item.Value) == false)
                                {
                                    switch (item.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExpectedValue) == true && (BackendDatabase.IsDBNull(item.Key) == true || (BackendDatabase.GetDecimalSafe(item.Key) == 0M && IsPreMigrationHealthCheck == false)))
                                            {
                                                if (IsDeletedRow == true)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("absoft", BackendDatabase, "Field 'absoft.id' value is empty but should have a value", "id", "Id", IsFirstError);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError("absoft", BackendDatabase, "Field 'absoft.id' value is empty but should have a value", "id", "Id", IsFirstError);
                                                }
                                                IsFirstError = false;
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExpectedValue) == true && (BackendDatabase.IsDBNull(item.Key) == true || BackendDatabase.GetDateTime(item.Key) == VariantBlankDate))
                                            {
                                                if (IsDeletedRow == true)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("absoft", BackendDatabase, "Field 'absoft.datecreated' value is empty but should have a value", "id", "Id", IsFirstError);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError("absoft", BackendDatabase, "Field 'absoft.datecreated' value is empty but should have a value", "id", "Id", IsFirstError);
                                                }
                                                IsFirstError = false;
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExpectedValue) == true && (BackendDatabase.IsDBNull(item.Key) == true || BackendDatabase.GetDateTime(item.Key) == VariantBlankDate))
                                            {
                                                if (IsDeletedRow == true)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("absoft", BackendDatabase, "Field 'absoft.datemodified' value is empty but should have a value", "id", "Id", IsFirstError);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError("absoft", BackendDatabase, "Field 'absoft.datemodified' value is empty but should have a value", "id", "Id", IsFirstError);
                                                }
                                                IsFirstError = false;
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExpectedValue) == true && (BackendDatabase.IsDBNull(item.Key) == true || BackendDatabase.GetInt16Safe(item.Key) == 0))
                                            {
                                                if (IsDeletedRow == true)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("absoft", BackendDatabase, "Field 'absoft.state' value is empty but should have a value", "id", "Id", IsFirstError);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError("absoft", BackendDatabase, "Field 'absoft.state' value is empty but should have a value", "id", "Id", IsFirstError);
                                                }
                                                IsFirstError = false;
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        BackendDatabase.Close();
                        BackendDatabase = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.absoft,Summary,Invalid values");
                }


                // Check Duplication
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateCheck) == true)
                {
                    // Check Duplication
                    HealthCheckerFeedback.LogStartTime("DHC.Table.absoft,Summary,Duplicates");

                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false && FieldNames.Contains("id") == true)
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        OleDbDataReader BackendDatabase = Database.GetDataReader("SELECT id, count(*) FROM absoft GROUP BY id HAVING count(*) > 1", "absoft", "");
                        if (BackendDatabase != null)
                        {
                            int Counter = 0;
                            while (BackendDatabase.Read() == true)
                            {
                                HealthCheckerFeedback.LogTableError("absoft", BackendDatabase, "Duplicate values '" + BackendDatabase.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", Counter == 0);
                                Counter++;
                                if (Counter == 100000) { Counter = 0; }
                            }
                            BackendDatabase.Close();
                            BackendDatabase = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.absoft,Summary,Duplicates");
                }
            }

            // That's all folks!
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
