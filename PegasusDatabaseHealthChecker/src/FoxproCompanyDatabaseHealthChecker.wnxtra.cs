using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Data.OleDb;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {


        private void ValidateTable_wnxtra()
        {
            HealthCheckerFeedback.LogPhaseStart("Table wnxtra", "wnxtra", "Employee Extra");
            if (Database.DoesTableExist("wnxtra"))
            {
                var fieldsList = Database.GetAllFieldNames("wnxtra");

                var mandatoryFields = new List<string>();

                if (DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryFields))
                {
                    //Add Mandatory fields here
                    if (fieldsList.Contains("id")) { mandatoryFields.Add("id"); }

                    if (fieldsList.Contains("wnx_spbpni")) { mandatoryFields.Add("wnx_spbpni"); }

                    if (fieldsList.Contains("wnx_spbpnp")) { mandatoryFields.Add("wnx_spbpnp"); }
                }

                var datesFields = new List<KeyValuePair<int, string>>();

                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinBlankDate))
                {
                    if (fieldsList.Contains("datecreated")) { datesFields.Add(new KeyValuePair<int, string>(fieldsList.GetArrayIndex("datecreated") + 1, "datecreated")); };

                    if (fieldsList.Contains("datemodified")) { datesFields.Add(new KeyValuePair<int, string>(fieldsList.GetArrayIndex("datemodified") + 1, "datemodified")); };
                }

                var fieldsReported = new List<KeyValuePair<int, string>>();

                if (fieldsList.Contains("id")) { fieldsReported.Add(new KeyValuePair<int, string>(fieldsList.GetArrayIndex("id") + 1, "id")); }

                if (fieldsList.Contains("datecreated")) { fieldsReported.Add(new KeyValuePair<int, string>(fieldsList.GetArrayIndex("datecreated") + 1, "datecreated")); }

                if (fieldsList.Contains("datemodified")) { fieldsReported.Add(new KeyValuePair<int, string>(fieldsList.GetArrayIndex("datemodified") + 1, "datemodified")); }

                if (fieldsList.Contains("state")) { fieldsReported.Add(new KeyValuePair<int, string>(fieldsList.GetArrayIndex("state") + 1, "state")); }
                if (fieldsList.Contains("wnx_ref")) { fieldsReported.Add(new KeyValuePair<int, string>(fieldsList.GetArrayIndex("wnx_ref") + 1, "wnx_ref")); }

                if (fieldsList.Contains("wnx_spbpni")) { fieldsReported.Add(new KeyValuePair<int, string>(fieldsList.GetArrayIndex("wnx_spbpni") + 1, "wnx_spbpni")); }
                if (fieldsList.Contains("wnx_spbpnp")) { fieldsReported.Add(new KeyValuePair<int, string>(fieldsList.GetArrayIndex("wnx_spbpnp") + 1, "wnx_spbpnp")); }


                if (mandatoryFields.Count > 0 || datesFields.Count > 0 || fieldsReported.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wnxtra,Summary,Invalid values");
                    OleDbDataReader recordset = Database.GetDataReader("SELECT RecNo() as recno, * FROM wnxtra", "wnxtra");
                    if (recordset != null)
                    {
                        int count = 0;
                        bool firstIssue = true;
                        int batches = 0;
                        string value = string.Empty;
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && recordset.Read())
                        {
                            //Check that record is readable
                            List<string> badFields = new List<string>();
                            foreach (var fieldName in mandatoryFields)
                            {
                                try
                                {
                                    value = recordset[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("wnxtra", recordset, "Cannot read value from 'wnxtra." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "ID", firstIssue);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("wnxtra", recordset, "Cannot read value from 'wnxtra." + fieldName + "'. Reason: " + ex.Message + ".", "id", "ID", firstIssue);
                                    }
                                    badFields.Add(fieldName);
                                    firstIssue = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("wnxtra", recordset, "Cannot read value from 'wnxtra." + fieldName + "'. Reason: " + ex.Message + ".", "id", "ID", firstIssue);
                                    firstIssue = false;
                                }

                                count++;
                                if (count == 100000)
                                {
                                    batches++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batches}");
                                    count = 0;
                                }
                            }

                            //Check Dates are prior to 1/1/1753
                            foreach (var dateField in datesFields)
                            {
                                if (!recordset.IsDBNull(dateField.Key))
                                {
                                    //we will get a runtime error if we retrieve a SQL date prior to 1-1-1753
                                    if (recordset.GetDateTime(dateField.Key).Year < 1899)
                                    {
                                        var dte = recordset.GetDateTime(dateField.Key);
                                        if (dte.Year < 1753)
                                        {
                                            HealthCheckerFeedback.LogTableError("wnxtra", recordset, "Invalid date '" + dte.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        }
                                        else
                                        {
                                            HealthCheckerFeedback.LogTableWarning("wnxtra", recordset, "Suspect date '" + dte.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                        }
                                    }
                                }
                            }

                            bool softDelete = fieldsList.Contains("state") ? recordset["state"].ToString() == "2" : false;

                            //Check fields are not preventing migration - Reported Fields
                            foreach (var field in fieldsReported)
                            {
                                if (!badFields.Contains(field.Value))
                                {
                                    switch (field.Value)
                                    {

                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankMandatoryFields))
                                            {
                                                if (recordset.IsDBNull(field.Key) || (recordset.GetDecimalSafe(field.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (softDelete)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wnxtra", recordset, $"Field 'wnxtra.id' value is empty but should have a value", "id", "ID", firstIssue);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wnxtra", recordset, $"Field 'wnxtra.id' value is empty but should have a value", "id", "ID", firstIssue);
                                                    }
                                                    firstIssue = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankMandatoryFields))
                                            {
                                                if (recordset.IsDBNull(field.Key) || recordset.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (softDelete)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wnxtra", recordset, $"Field 'wnxtra.datecreated' value is empty but should have a value", "id", "ID", firstIssue);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wnxtra", recordset, $"Field 'wnxtra.datecreated' value is empty but should have a value", "id", "ID", firstIssue);
                                                    }
                                                    firstIssue = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankMandatoryFields))
                                            {
                                                if (recordset.IsDBNull(field.Key) || recordset.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (softDelete)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wnxtra", recordset, $"Field 'wnxtra.datemodified' value is empty but should have a value", "id", "ID", firstIssue);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wnxtra", recordset, $"Field 'wnxtra.datemodified' value is empty but should have a value", "id", "ID", firstIssue);
                                                    }
                                                    firstIssue = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankMandatoryFields))
                                            {
                                                if (recordset.IsDBNull(field.Key) || recordset.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (softDelete)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wnxtra", recordset, $"Field 'wnxtra.state' value is empty but should have a value", "id", "ID", firstIssue);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wnxtra", recordset, $"Field 'wnxtra.state' value is empty but should have a value", "id", "ID", firstIssue);
                                                    }
                                                    firstIssue = false;
                                                }
                                            }
                                            break;

                                        case "wnx_ref":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankMandatoryFields))
                                            {
                                                if (recordset.IsDBNull(field.Key) || recordset.GetStringSafe(field.Key) == "")
                                                {
                                                    if (softDelete)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wnxtra", recordset, $"Field 'wnxtra.wnx_ref' value is empty but should have a value", "id", "ID", firstIssue);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wnxtra", recordset, $"Field 'wnxtra.wnx_ref' value is empty but should have a value", "id", "ID", firstIssue);
                                                    }
                                                    firstIssue = false;
                                                }
                                            }
                                            break;

                                        //7.14 - defect 2006 - table wnxtra - LESS THAN CHECK ADDED
                                        case "wnx_spbpni":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinValues))
                                                {
                                                    if (!recordset.IsDBNull(field.Key))
                                                    {
                                                        decimal value_wnx_spbpni = recordset.GetDecimalSafe(field.Key);
                                                        decimal min_wnx_spbpni = Convert.ToDecimal(-999999999.0);
                                                        if ((value_wnx_spbpni != 0) && (recordset.FieldValueIsLess(field.Key, min_wnx_spbpni)))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnxtra", recordset, string.Format("Field 'wnxtra.wnx_spbpni' value '{0}' is less than the expected minimum value '-999999999' for this field", value_wnx_spbpni), "id", "ID", firstIssue);
                                                            firstIssue = false;
                                                        }
                                                    }
                                                }

                                                //7.14 - defect 2031 - table wnxtra - GREATER THAN CHECK ADDED
                                                if (DoCheckRule(HealthCheckerRuleTypes.MaxValues))
                                                {
                                                    if (!recordset.IsDBNull(field.Key))
                                                    {
                                                        decimal value_wnx_spbpni = recordset.GetDecimalSafe(field.Key);
                                                        decimal max_wnx_spbpni = Convert.ToDecimal(9999999999.0);
                                                        if ((value_wnx_spbpni != 0) && (recordset.FieldValueIsGreater(field.Key, max_wnx_spbpni)))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnxtra", recordset, string.Format("Field 'wnxtra.wnx_spbpni' value '{0}' is greater than the expected maximum value '9999999999' for this field", value_wnx_spbpni), "id", "ID", firstIssue);
                                                            firstIssue = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;

                                        //7.14 - defect 2006 - table wnxtra - LESS THAN CHECK ADDED
                                        case "wnx_spbpnp":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinValues))
                                                {
                                                    if (!recordset.IsDBNull(field.Key))
                                                    {
                                                        decimal value_wnx_spbpnp = recordset.GetDecimalSafe(field.Key);
                                                        decimal min_wnx_spbpnp = Convert.ToDecimal(-999999999.0);
                                                        if ((value_wnx_spbpnp != 0) && (recordset.FieldValueIsLess(field.Key, min_wnx_spbpnp)))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnxtra", recordset, string.Format("Field 'wnxtra.wnx_spbpnp' value '{0}' is less than the expected minimum value '-999999999' for this field", value_wnx_spbpnp), "id", "ID", firstIssue);
                                                            firstIssue = false;
                                                        }
                                                    }
                                                }

                                                //7.14 - defect 2031 - table wnxtra - GREATER THAN CHECK ADDED
                                                if (DoCheckRule(HealthCheckerRuleTypes.MaxValues))
                                                {
                                                    if (!recordset.IsDBNull(field.Key))
                                                    {
                                                        decimal value_wnx_spbpnp = recordset.GetDecimalSafe(field.Key);
                                                        decimal max_wnx_spbpnp = Convert.ToDecimal(9999999999.0);
                                                        if ((value_wnx_spbpnp != 0) && (recordset.FieldValueIsGreater(field.Key, max_wnx_spbpnp)))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnxtra", recordset, string.Format("Field 'wnxtra.wnx_spbpnp' value '{0}' is greater than the expected maximum value '9999999999' for this field", value_wnx_spbpnp), "id", "ID", firstIssue);
                                                            firstIssue = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        recordset.Close();
                        recordset = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wnxtra,Summary,Invalid values");
                }

                //PreMigration checks
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicateFields))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wnxtra,Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldsList.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        OleDbDataReader recordset = Database.GetDataReader("SELECT id, count(*) FROM wnxtra GROUP BY id HAVING count(*) > 1", "wnxtra");
                        if (recordset != null)
                        {
                            int distinctRecord = 0; //aka batch
                            while (recordset.Read())
                            {
                                HealthCheckerFeedback.LogTableError("wnxtra", recordset, "Duplicate values '" + recordset.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "ID", (distinctRecord == 0));
                                distinctRecord++;
                                if (distinctRecord == 100000) { distinctRecord = 0; }
                            }
                            recordset.Close();
                            recordset = null;
                        }
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldsList.Contains("wnx_ref"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        OleDbDataReader recordset = Database.GetDataReader("SELECT wnx_ref, count(*) FROM wnxtra GROUP BY wnx_ref HAVING count(*) > 1", "wnxtra");
                        if (recordset != null)
                        {
                            int distinctRecord = 0; //aka batch
                            while (recordset.Read())
                            {
                                HealthCheckerFeedback.LogTableError("wnxtra", recordset, "Duplicate values '" + recordset.GetExpression("wnx_ref") + "' found in 'wnx_ref'. This should be unique.", "wnx_ref", "Employee Ref.", (distinctRecord == 0));
                                distinctRecord++;
                                if (distinctRecord == 100000) { distinctRecord = 0; }
                            }
                            recordset.Close();
                            recordset = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wnxtra,Summary,Duplicates");
                }
            }
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
