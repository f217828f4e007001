#region Using Directives

using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;

#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {


        #region Helper Functions

        #endregion

        #region Checkers

        #region dmsreason

        private void ValidateTable_dmsreason()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmsreason", "dmsreason", "Opp Result Reason");

            if (Database.DoesTableExist("dmsreason"))
            {
                String[] field_array = Database.GetAllFieldNames("dmsreason");

                List<string> s_dt_field = new List<string>();

                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && field_array.Contains("id")) s_dt_field.Add("id");
                
                List<KeyValuePair<Int32, String>> s_field = new List<KeyValuePair<Int32, String>>();
     
                if (DoCheckRule(HealthCheckerRuleTypes.DateChecks) && field_array.Contains("datecreated")) s_field.Add(new KeyValuePair<Int32, String>(field_array.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateChecks) && field_array.Contains("datemodified")) s_field.Add(new KeyValuePair<Int32, String>(field_array.GetArrayIndex("datemodified") + 1, "datemodified"));
                
                List<KeyValuePair<Int32, String>> req_field = new List<KeyValuePair<Int32, String>>();

                if (field_array.Contains("id")) req_field.Add(new KeyValuePair<Int32, String>(field_array.GetArrayIndex("id") + 1, "id"));
                if (field_array.Contains("datecreated")) req_field.Add(new KeyValuePair<Int32, String>(field_array.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (field_array.Contains("datemodified")) req_field.Add(new KeyValuePair<Int32, String>(field_array.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (field_array.Contains("state")) req_field.Add(new KeyValuePair<Int32, String>(field_array.GetArrayIndex("state") + 1, "state"));
                if (field_array.Contains("code")) req_field.Add(new KeyValuePair<Int32, String>(field_array.GetArrayIndex("code") + 1, "code"));
                if (field_array.Contains("descript")) req_field.Add(new KeyValuePair<Int32, String>(field_array.GetArrayIndex("descript") + 1, "descript"));

                if (s_dt_field.Count > 0 || s_field.Count > 0 || req_field.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmsreason,Summary,Invalid values");

                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmsreason", "dmsreason");

                    if (reader != null)
                    {
                       int cnt = 0;
                       bool first = true;
                       int batch = 0;
                       string value = String.Empty;

                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            List<string> recheck_s_field = new List<string>();

                            foreach (string keyValue in s_dt_field)
                            {
                               try
                               {
                                   value = reader[keyValue].ToString();
                               }
                               catch (InvalidOperationException e)
                               {
                                  if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                  {
                                     HealthCheckerFeedback.LogTableError("dmsreason", reader, "Cannot read value from 'dmsreason." + keyValue + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "code", "Sales Opp Reason Code", first);
                                  }
                                  else
                                  {
                                     HealthCheckerFeedback.LogTableError("dmsreason", reader, "Cannot read value from 'dmsreason." + keyValue + "'. Reason: " + e.Message + ".", "code", "Sales Opp Reason Code", first);
                                  }
                                  recheck_s_field.Add(keyValue);
                                  first = false;
                               }
                               catch (Exception e)
                               {
                                  HealthCheckerFeedback.LogTableError("dmsreason", reader, "Cannot read value from 'dmsreason." + keyValue + "'. Reason: " + e.Message + ".", "code", "Sales Opp Reason Code", first);
                                  first = false;
                               }
                               cnt++;
                               if (cnt == 100000)
                               {
                                  batch++;
                                  HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                  cnt = 0;
                               }
                          }

                          foreach (KeyValuePair<Int32, String> keyValue in s_field)
                          {
                              if (!reader.IsDBNull(keyValue.Key) && reader.GetDateTime(keyValue.Key).Year < 1899)
                              {
                                 DateTime value_d = reader.GetDateTime(keyValue.Key);

                                 if (value_d.Year < 1753)
                                 {
                                    HealthCheckerFeedback.LogTableError("dmsreason", reader, "Invalid date '" + value_d.ToString("dd/MM/yyyy") + "' in field '" + keyValue.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                 }
                                 else
                                 {
                                     HealthCheckerFeedback.LogTableWarning("dmsreason", reader, "Suspect date '" + value_d.ToString("dd/MM/yyyy") + "' in field '" + keyValue.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                 }                             
                              }
                          }

                          bool processed = field_array.Contains("state") && reader["state"].ToString() == "2";

                          foreach (KeyValuePair<Int32, String> keyValue in req_field)
                          {
                              if (! recheck_s_field.Contains(keyValue.Value))
                              {
                                  switch (keyValue.Value)
                                  {
                                      case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.BlankFields))
                                        {
                                            if (reader.IsDBNull(keyValue.Key) || reader.GetDecimalSafe(keyValue.Key) == 0 && !IsPreMigrationHealthCheck)
                                            {
                                                if (processed)
                                                   HealthCheckerFeedback.LogTableWarning("dmsreason", reader, "Field 'dmsreason.id' value is empty but should have a value", "code", "Sales Opp Reason Code", first);
                                                else
                                                   HealthCheckerFeedback.LogTableError("dmsreason", reader, "Field 'dmsreason.id' value is empty but should have a value", "code", "Sales Opp Reason Code", first);

                                                first = false;
                                            }
                                        }
                                        break;
                                      case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.BlankFields))
                                        {
                                            if (reader.IsDBNull(keyValue.Key) || reader.GetDateTime(keyValue.Key) == VariantBlankDate)
                                            {
                                                if (processed)
                                                   HealthCheckerFeedback.LogTableWarning("dmsreason", reader, "Field 'dmsreason.datecreated' value is empty but should have a value", "code", "Sales Opp Reason Code", first);
                                                else
                                                   HealthCheckerFeedback.LogTableError("dmsreason", reader, "Field 'dmsreason.datecreated' value is empty but should have a value", "code", "Sales Opp Reason Code", first);

                                                first = false;
                                            }
                                        }
                                        break;
                                      case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.BlankFields))
                                        {
                                            if (reader.IsDBNull(keyValue.Key) || reader.GetDateTime(keyValue.Key) == VariantBlankDate)
                                            {
                                                if (processed)
                                                   HealthCheckerFeedback.LogTableWarning("dmsreason", reader, "Field 'dmsreason.datemodified' value is empty but should have a value", "code", "Sales Opp Reason Code", first);
                                                else
                                                   HealthCheckerFeedback.LogTableError("dmsreason", reader, "Field 'dmsreason.datemodified' value is empty but should have a value", "code", "Sales Opp Reason Code", first);

                                                first = false;
                                            }
                                        }
                                        break;
                                      case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.BlankFields))
                                        {
                                            if (reader.IsDBNull(keyValue.Key) || reader.GetInt16Safe(keyValue.Key) == 0)
                                            {
                                                if (processed)
                                                   HealthCheckerFeedback.LogTableWarning("dmsreason", reader, "Field 'dmsreason.state' value is empty but should have a value", "code", "Sales Opp Reason Code", first);
                                                else
                                                   HealthCheckerFeedback.LogTableError("dmsreason", reader, "Field 'dmsreason.state' value is empty but should have a value", "code", "Sales Opp Reason Code", first);

                                                first = false;
                                            }
                                        }
                                        break;
                                      case "code":
                                        if (DoCheckRule(HealthCheckerRuleTypes.BlankFields))
                                        {
                                            if (reader.IsDBNull(keyValue.Key) || reader.GetStringSafe(keyValue.Key) == String.Empty)
                                            {
                                                if (processed)
                                                   HealthCheckerFeedback.LogTableWarning("dmsreason", reader, "Field 'dmsreason.code' value is empty but should have a value", "code", "Sales Opp Reason Code", first);
                                                else
                                                   HealthCheckerFeedback.LogTableError("dmsreason", reader, "Field 'dmsreason.code' value is empty but should have a value", "code", "Sales Opp Reason Code", first);

                                                first = false;
                                            }
                                        }
                                        break;
                                      case "descript":
                                        if (DoCheckRule(HealthCheckerRuleTypes.BlankFields))
                                        {
                                            if (reader.IsDBNull(keyValue.Key) || reader.GetStringSafe(keyValue.Key) == String.Empty)
                                            {
                                                if (processed)
                                                   HealthCheckerFeedback.LogTableWarning("dmsreason", reader, "Field 'dmsreason.descript' value is empty but should have a value", "code", "Sales Opp Reason Code", first);
                                                else
                                                   HealthCheckerFeedback.LogTableError("dmsreason", reader, "Field 'dmsreason.descript' value is empty but should have a value", "code", "Sales Opp Reason Code", first);

                                                first = false;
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

                   HealthCheckerFeedback.LogEndTime("DHC.Table.dmsreason,Summary,Invalid values");
               }


                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmsreason,Summary,Duplicates");

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && field_array.Contains("code"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        OleDbDataReader reader = Database.GetDataReader("SELECT code, count(*) FROM dmsreason GROUP BY code HAVING count(*) > 1", "dmsreason");

                        if (reader != null)
                        {
                           int cnt = 0;
                           while (reader.Read())
                           {
                              HealthCheckerFeedback.LogTableError("dmsreason", reader, "Duplicate values '" + reader.GetExpression("code") + "' found in 'code'. This should be unique.", "code", "Sales Opp Reason Code", (cnt == 0));
                              cnt++;
                              if (cnt == 100000) cnt = 0;
                           }
                           reader.Close();
                           reader = null;
                       }
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && field_array.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM dmsreason GROUP BY id HAVING count(*) > 1", "dmsreason");

                        if (reader != null)
                        {
                           int cnt = 0;
                           while (reader.Read())
                           {
                              HealthCheckerFeedback.LogTableError("dmsreason", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (cnt == 0));
                              cnt++;
                              if (cnt == 100000) cnt = 0;
                           }
                           reader.Close();
                           reader = null;
                       }
                    }                   
                    
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmsreason,Summary,Duplicates");
               }

            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
        #endregion
    }
}
