using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Text.RegularExpressions;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
    {
        private void ValidateTable_seqgrp()
        {
            HealthCheckerFeedback.LogPhaseStart("Table seqgrp", "seqgrp", "Notification Group");

            if (Database.DoesTableExist("seqgrp"))
            {
                string[] fieldNames = Database.GetAllFieldNames("seqgrp", "");
                List<string> characterCheckerList = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.Character_Checker) && fieldNames.Contains("id"))
                {
                    characterCheckerList.Add("id");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.Character_Checker) && fieldNames.Contains("spmaccess"))
                {
                    characterCheckerList.Add("spmaccess");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.Character_Checker) && fieldNames.Contains("count1"))
                {
                    characterCheckerList.Add("count1");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.Character_Checker) && fieldNames.Contains("count2"))
                {
                    characterCheckerList.Add("count2");
                }


                List<KeyValuePair<int, string>> dateCheckerList = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.Date_Checker) && fieldNames.Contains("datecreated"))
                {
                    dateCheckerList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.Date_Checker) && fieldNames.Contains("datemodified"))
                {
                    dateCheckerList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                List<KeyValuePair<int, string>> nullOrEmptyCheckerList = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id")) nullOrEmptyCheckerList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) nullOrEmptyCheckerList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) nullOrEmptyCheckerList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state")) nullOrEmptyCheckerList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("spmaccess")) nullOrEmptyCheckerList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("spmaccess") + 1, "spmaccess"));
                if (fieldNames.Contains("count1")) nullOrEmptyCheckerList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("count1") + 1, "count1"));
                if (fieldNames.Contains("count2")) nullOrEmptyCheckerList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("count2") + 1, "count2"));

                if (characterCheckerList.Count > 0 || dateCheckerList.Count > 0 || nullOrEmptyCheckerList.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqgrp,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM seqgrp", "seqgrp", "");
                    if (dr != null)
                    {
                        int recCount = 0;
                        bool logHeaderCheck = true;
                        int batchTracker = 0;
                        string readValue = string.Empty;

                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && dr.Read())
                        {
                            #region  ######## Perform character.checking.checking for blank strings ########

                            List<string> problemFields = new List<string>();
                            foreach (string field in characterCheckerList)
                            {
                                try
                                {
                                    readValue = dr[field].ToString();
                                }
                                catch (InvalidOperationException iox)
                                {
                                    if (iox.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("seqgrp", dr,
                                                    "Cannot read value from 'seqgrp." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                                    "id", "Id", logHeaderCheck);
                                    else
                                        HealthCheckerFeedback.LogTableError("seqgrp", dr,
                                                    "Cannot read value from 'seqgrp." + field + "'. Reason: " + iox.Message + ".", "id", "Id", logHeaderCheck);

                                    problemFields.Add(field);
                                    logHeaderCheck = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("seqgrp", dr,
                                                    "Cannot read value from 'seqgrp." + field + "'. Reason: " + ex.Message + ".", "id", "Id", logHeaderCheck);
                                    logHeaderCheck = false;
                                }

                                recCount++;
                                if (recCount == 100000)
                                {
                                    batchTracker++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchTracker));
                                    recCount = 0;
                                }
                            }

                            #endregion

                            #region  ######## Perform old.date.checking. ########

                            foreach (KeyValuePair<int, string> dateCheckerListItem in dateCheckerList)
                            {
                                if (!dr.IsDBNull(dateCheckerListItem.Key))
                                {
                                    if (dr.GetDateTime(dateCheckerListItem.Key).Year < 1899)
                                    {
                                        DateTime dateValue = dr.GetDateTime(dateCheckerListItem.Key);

                                        if (dateValue.Year < 1753)
                                        {
                                            HealthCheckerFeedback.LogTableError("seqgrp", dr, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateCheckerListItem.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        }
                                        else
                                        {
                                            HealthCheckerFeedback.LogTableWarning("seqgrp", dr, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateCheckerListItem.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                        }
                                    }
                                }
                            }

                            #endregion

                            #region ######## Perform null.checking.checking for blank numbers and dates ########

                            bool softChecking = fieldNames.Contains("state") ? dr["state"].ToString() == "2" : false;

                            foreach (KeyValuePair<int, string> nullOrEmptyCheckerListItem in nullOrEmptyCheckerList)
                            {
                                if (!problemFields.Contains(nullOrEmptyCheckerListItem.Value))
                                {
                                    switch (nullOrEmptyCheckerListItem.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Empty_value_checker))
                                            {
                                                if (dr.IsDBNull(nullOrEmptyCheckerListItem.Key) || dr.GetDecimalSafe(nullOrEmptyCheckerListItem.Key) == 0M && !IsPreMigrationHealthCheck)
                                                {
                                                    if (softChecking) HealthCheckerFeedback.LogTableWarning("seqgrp", dr, "Field 'seqgrp." + nullOrEmptyCheckerListItem.Value + "' value is empty but should have a value", "id", "Id", logHeaderCheck);
                                                    else HealthCheckerFeedback.LogTableError("seqgrp", dr, "Field 'seqgrp." + nullOrEmptyCheckerListItem.Value + "' value is empty but should have a value", "id", "Id", logHeaderCheck);
                                                    logHeaderCheck = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Empty_value_checker))
                                            {
                                                if (dr.IsDBNull(nullOrEmptyCheckerListItem.Key) || dr.GetDateTime(nullOrEmptyCheckerListItem.Key) == VariantBlankDate)
                                                {
                                                    if (softChecking) HealthCheckerFeedback.LogTableWarning("seqgrp", dr, "Field 'seqgrp." + nullOrEmptyCheckerListItem.Value + "' value is empty but should have a value", "id", "Id", logHeaderCheck);
                                                    else HealthCheckerFeedback.LogTableError("seqgrp", dr, "Field 'seqgrp." + nullOrEmptyCheckerListItem.Value + "' value is empty but should have a value", "id", "Id", logHeaderCheck);
                                                    logHeaderCheck = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Empty_value_checker))
                                            {
                                                if (dr.IsDBNull(nullOrEmptyCheckerListItem.Key) || dr.GetDateTime(nullOrEmptyCheckerListItem.Key) == VariantBlankDate)
                                                {
                                                    if (softChecking) HealthCheckerFeedback.LogTableWarning("seqgrp", dr, "Field 'seqgrp." + nullOrEmptyCheckerListItem.Value + "' value is empty but should have a value", "id", "Id", logHeaderCheck);
                                                    else HealthCheckerFeedback.LogTableError("seqgrp", dr, "Field 'seqgrp." + nullOrEmptyCheckerListItem.Value + "' value is empty but should have a value", "id", "Id", logHeaderCheck);
                                                    logHeaderCheck = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Empty_value_checker))
                                            {
                                                if (dr.IsDBNull(nullOrEmptyCheckerListItem.Key) || dr.GetInt16Safe(nullOrEmptyCheckerListItem.Key) == 0)
                                                {
                                                    if (softChecking) HealthCheckerFeedback.LogTableWarning("seqgrp", dr, "Field 'seqgrp." + nullOrEmptyCheckerListItem.Value + "' value is empty but should have a value", "id", "Id", logHeaderCheck);
                                                    else HealthCheckerFeedback.LogTableError("seqgrp", dr, "Field 'seqgrp." + nullOrEmptyCheckerListItem.Value + "' value is empty but should have a value", "id", "Id", logHeaderCheck);
                                                    logHeaderCheck = false;
                                                }
                                            }
                                            break;
                                        case "spmaccess":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Min_value_checker))
                                            {
                                                if (!dr.IsDBNull(nullOrEmptyCheckerListItem.Key))
                                                {
                                                    decimal readValueDecimal = dr.GetDecimalSafe(nullOrEmptyCheckerListItem.Key);
                                                    decimal minAllowedValue = -9M;
                                                    if (readValueDecimal != 0)
                                                    {
                                                        if (dr.FieldValueIsLess<decimal>(nullOrEmptyCheckerListItem.Key, minAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqgrp", dr, string.Format("Field 'seqgrp.spmaccess' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", readValueDecimal, minAllowedValue), "id", "Id", logHeaderCheck);
                                                            logHeaderCheck = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Max_value_checker))
                                            {
                                                if (!dr.IsDBNull(nullOrEmptyCheckerListItem.Key))
                                                {
                                                    decimal readValueDecimal = dr.GetDecimalSafe(nullOrEmptyCheckerListItem.Key);
                                                    decimal maxAllowedValue = 99M;
                                                    if (readValueDecimal != 0)
                                                    {
                                                        if (dr.FieldValueIsGreater<decimal>(nullOrEmptyCheckerListItem.Key, maxAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqgrp", dr, string.Format("Field 'seqgrp.spmaccess' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", readValueDecimal, maxAllowedValue), "id", "Id", logHeaderCheck);
                                                            logHeaderCheck = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        case "count1":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Min_value_checker))
                                            {
                                                if (!dr.IsDBNull(nullOrEmptyCheckerListItem.Key))
                                                {
                                                    decimal readValueDecimal = dr.GetDecimalSafe(nullOrEmptyCheckerListItem.Key);
                                                    decimal minAllowedValue = -9999M;
                                                    if (readValueDecimal != 0)
                                                    {
                                                        if (dr.FieldValueIsLess<decimal>(nullOrEmptyCheckerListItem.Key, minAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqgrp", dr, string.Format("Field 'seqgrp.count1' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", readValueDecimal, minAllowedValue), "id", "Id", logHeaderCheck);
                                                            logHeaderCheck = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Max_value_checker))
                                            {
                                                if (!dr.IsDBNull(nullOrEmptyCheckerListItem.Key))
                                                {
                                                    decimal readValueDecimal = dr.GetDecimalSafe(nullOrEmptyCheckerListItem.Key);
                                                    decimal maxAllowedValue = 99999M;
                                                    if (readValueDecimal != 0)
                                                    {
                                                        if (dr.FieldValueIsGreater<decimal>(nullOrEmptyCheckerListItem.Key, maxAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqgrp", dr, string.Format("Field 'seqgrp.count1' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", readValueDecimal, maxAllowedValue), "id", "Id", logHeaderCheck);
                                                            logHeaderCheck = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        case "count2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Min_value_checker))
                                            {
                                                if (!dr.IsDBNull(nullOrEmptyCheckerListItem.Key))
                                                {
                                                    decimal readValueDecimal = dr.GetDecimalSafe(nullOrEmptyCheckerListItem.Key);
                                                    decimal minAllowedValue = -9999M;
                                                    if (readValueDecimal != 0)
                                                    {
                                                        if (dr.FieldValueIsLess<decimal>(nullOrEmptyCheckerListItem.Key, minAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqgrp", dr, string.Format("Field 'seqgrp.count2' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", readValueDecimal, minAllowedValue), "id", "Id", logHeaderCheck);
                                                            logHeaderCheck = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Max_value_checker))
                                            {
                                                if (!dr.IsDBNull(nullOrEmptyCheckerListItem.Key))
                                                {
                                                    decimal readValueDecimal = dr.GetDecimalSafe(nullOrEmptyCheckerListItem.Key);
                                                    decimal maxAllowedValue = 99999M;
                                                    if (readValueDecimal != 0)
                                                    {
                                                        if (dr.FieldValueIsGreater<decimal>(nullOrEmptyCheckerListItem.Key, maxAllowedValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqgrp", dr, string.Format("Field 'seqgrp.count2' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", readValueDecimal, maxAllowedValue), "id", "Id", logHeaderCheck);
                                                            logHeaderCheck = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }

                            #endregion
                        } // read all rows

                        dr.Close();
                        dr = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqgrp,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.Duplicate_Primary_Key_checker))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqgrp,Summary,Duplicates");

                    #region ######## Perform duplicate.checking on primary key. ########

                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        if (!IsPreMigrationHealthCheck)
                        {
                            if (fieldNames.Contains("id"))
                            {
                                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                                OleDbDataReader dr1 = Database.GetDataReader("SELECT id, count(*) FROM seqgrp GROUP BY id HAVING count(*) > 1", "seqgrp", "");
                                if (dr1 != null)
                                {
                                    int recCount1 = 0;
                                    while (dr1.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("seqgrp", dr1, "Duplicate values '" + dr1.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", recCount1 == 0);

                                        recCount1++;
                                        if (recCount1 == 100000) recCount1 = 0;
                                    }

                                    dr1.Close();
                                    dr1 = null;
                                }
                            }
                        }
                    }

                    #endregion

                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqgrp,Summary,Duplicates");
                }
            }


            HealthCheckerFeedback.LogPhaseEnd();
        }
    } // class FoxproSystemDatabaseHealthChecker
} // namespace
