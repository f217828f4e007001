using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.ComponentModel.Composition;
using System.Data.OleDb;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Health Checker Database File
    /// </summary>
    // ReSharper disable once InconsistentNaming
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region PRIVATE HEALTH CHECK FUNCTIONS

        void ValidateTable_dmactres()
        {

            HealthCheckerFeedback.LogPhaseStart("Table dmactres", "dmactres", "Activity Results");

            if (Database.DoesTableExist("dmactres"))
            {
                string[] tableFields = Database.GetAllFieldNames("dmactres");

                List<string> textFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.Quality01) && tableFields.Contains("id")) textFields.Add("id");

                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.Critical08) && tableFields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.Critical08) && tableFields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));

                List<KeyValuePair<int, string>> allFields = new List<KeyValuePair<int, string>>();
                if (tableFields.Contains("id")) allFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id") + 1, "id"));
                if (tableFields.Contains("datecreated")) allFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (tableFields.Contains("datemodified")) allFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (tableFields.Contains("state")) allFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state") + 1, "state"));

                if (textFields.Count > 0 || dateFields.Count > 0 || allFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage(@"Checking for invalid values");

                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmactres,Summary,Invalid values");

                    OleDbDataReader rsData = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmactres", "dmactres");
                    if (rsData != null)
                    {
                        int scounter = 0;
                        bool firstError = true;
                        int batch = 0;

                        string fieldName = string.Empty;
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && rsData.Read())
                        {
                            List<string> badFields = new List<string>();


                            foreach (string field in textFields)
                            {
                                try
                                {
                                    fieldName = rsData[field].ToString();
                                }
                                catch (InvalidOperationException ioEx)
                                {
                                    if (ioEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmactres", rsData, $"Cannot read value from 'dmactres.{field}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "code", "Result Code", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmactres", rsData, $"Cannot read value from 'dmactres.{field}'. Reason: {ioEx.Message}.", "code", "Result Code", firstError);

                                    badFields.Add(field);
                                    firstError = false;
                                }
                                catch (Exception exc)
                                {
                                    HealthCheckerFeedback.LogTableError("dmactres", rsData, $"Cannot read value from 'dmactres.{field}'. Reason: {exc.Message}.", "code", "Result Code", firstError);
                                    firstError = false;
                                }
                                scounter += 1;
                                if (scounter == 100000)
                                {
                                    batch = batch + 1;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    scounter = 0;
                                }
                            }


                            foreach (KeyValuePair<int, string> fieldPair in dateFields)
                            {
                                if (!rsData.IsDBNull(fieldPair.Key) && rsData.GetDateTime(fieldPair.Key).Year < 1899)
                                {
                                    DateTime dateWarn = rsData.GetDateTime(fieldPair.Key);
                                    if (dateWarn.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmactres", rsData, $"Invalid date '{dateWarn.ToString("dd/MM/yyyy")}' in field '{fieldPair.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmactres", rsData, $"Suspect date '{dateWarn.ToString("dd/MM/yyyy")}' in field '{fieldPair.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            bool isFastClosing = tableFields.Contains("state") && (rsData["state"].ToString() == "2");

                            foreach (KeyValuePair<int, string> fieldPair in allFields)
                            {
                                if (badFields.Contains(fieldPair.Value))
                                    continue;

                                switch (fieldPair.Value)
                                {
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Critical06))
                                        {
                                            if (rsData.IsDBNull(fieldPair.Key) || (rsData.GetDecimalSafe(fieldPair.Key) == 0 && !IsPreMigrationHealthCheck))
                                            {
                                                if (isFastClosing)
                                                    HealthCheckerFeedback.LogTableWarning("dmactres", rsData, $"Field 'dmactres.id' value is empty but should have a value","code", "Result Code", firstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmactres", rsData, $"Field 'dmactres.id' value is empty but should have a value", "code", "Result Code", firstError);
                                                firstError = false;
                                            }
                                        }
                                        break;
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Critical06))
                                        {
                                            if (rsData.IsDBNull(fieldPair.Key) || rsData.GetDateTime(fieldPair.Key) == VariantBlankDate)
                                            {
                                                if (isFastClosing)
                                                    HealthCheckerFeedback.LogTableWarning("dmactres", rsData, $"Field 'dmactres.datecreated' value is empty but should have a value","code", "Result Code", firstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmactres", rsData, $"Field 'dmactres.datecreated' value is empty but should have a value", "code", "Result Code", firstError);
                                                firstError = false;
                                            }
                                        }                                  
                                        break;
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Critical06))
                                        {
                                            if (rsData.IsDBNull(fieldPair.Key) || rsData.GetDateTime(fieldPair.Key) == VariantBlankDate )
                                            {
                                                if (isFastClosing)
                                                    HealthCheckerFeedback.LogTableWarning("dmactres", rsData, $"Field 'dmactres.datemodified' value is empty but should have a value","code", "Result Code", firstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmactres", rsData, $"Field 'dmactres.datemodified' value is empty but should have a value", "code", "Result Code", firstError);
                                                firstError = false;
                                            }
                                        }                                  
                                        break;
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Critical06))
                                        {
                                            if (rsData.IsDBNull(fieldPair.Key) || rsData.GetInt16Safe(fieldPair.Key) == 0)
                                            {
                                                if (isFastClosing)
                                                    HealthCheckerFeedback.LogTableWarning("dmactres", rsData, $"Field 'dmactres.state' value is empty but should have a value", "code", "Result Code", firstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmactres", rsData, $"Field 'dmactres.state' value is empty but should have a value", "code", "Result Code", firstError);
                                                firstError = false;
                                            }
                                        }                                  
                                        break;
                                }
                            }
                        }

                        rsData.Close();
                        rsData = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmactres,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.Major07))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmactres,Summary,Duplicates");

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFields.Contains("code"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage(@"Checking for duplicates");

                        OleDbDataReader rsData = Database.GetDataReader("SELECT code, count(*) FROM dmactres GROUP BY code HAVING count(*) > 1", "dmactres");
                        if (rsData != null)
                        {
                            int scounter = 0;
                            while (rsData.Read())
                            {
                                HealthCheckerFeedback.LogTableError("dmactres", rsData, $"Duplicate values '{rsData.GetExpression("code")}' found in 'code'. This should be unique.", "code", "Result Code", scounter == 0);

                                scounter += 1;
                                if (scounter == 100000)
                                {
                                    scounter = 0;
                                }
                            }

                            rsData.Close();
                            rsData = null;
                        }
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && tableFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage(@"Checking for duplicates");

                        OleDbDataReader rsData = Database.GetDataReader("SELECT id, count(*) FROM dmactres GROUP BY id HAVING count(*) > 1", "dmactres");
                        if (rsData != null)
                        {
                            int scounter = 0;
                            while (rsData.Read())
                            {
                                HealthCheckerFeedback.LogTableError("dmactres", rsData, $"Duplicate values '{rsData.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", scounter == 0);

                                scounter += 1;
                                if (scounter == 100000)
                                {
                                    scounter = 0;
                                }
                            }

                            rsData.Close();
                            rsData = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmactres,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion

    }
}
