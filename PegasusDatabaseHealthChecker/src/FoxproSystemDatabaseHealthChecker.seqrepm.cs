using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
    {
        void ValidateTable_seqrepm()
        {
            HealthCheckerFeedback.LogPhaseStart("Table seqrepm", "seqrepm", "Report Manager");
            if (Database.DoesTableExist("seqrepm"))
            {
                string[] FieldNames = Database.GetAllFieldNames("seqrepm");
                List<string> BadCharFieldsList = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidChar) && FieldNames.Contains("id"))
                    BadCharFieldsList.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidChar) && FieldNames.Contains("rp_type"))
                    BadCharFieldsList.Add("rp_type");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidChar) && FieldNames.Contains("rp_orient"))
                    BadCharFieldsList.Add("rp_orient");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidChar) && FieldNames.Contains("rp_xlsopt"))
                    BadCharFieldsList.Add("rp_xlsopt");
                List<KeyValuePair<int, string>> DateFieldsList = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && FieldNames.Contains("datecreated"))
                    DateFieldsList.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && FieldNames.Contains("datemodified"))
                    DateFieldsList.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                List<KeyValuePair<int, string>> FieldValueFieldsList = new List<KeyValuePair<int, string>>();
                if (FieldNames.Contains("id"))
                    FieldValueFieldsList.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("id") + 1, "id"));
                if (FieldNames.Contains("datecreated"))
                    FieldValueFieldsList.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (FieldNames.Contains("datemodified"))
                    FieldValueFieldsList.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (FieldNames.Contains("state"))
                    FieldValueFieldsList.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("state") + 1, "state"));
                if (FieldNames.Contains("rp_type"))
                    FieldValueFieldsList.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("rp_type") + 1, "rp_type"));
                if (FieldNames.Contains("rp_orient"))
                    FieldValueFieldsList.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("rp_orient") + 1, "rp_orient"));
                if (FieldNames.Contains("rp_xlsopt"))
                    FieldValueFieldsList.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("rp_xlsopt") + 1, "rp_xlsopt"));
                if (BadCharFieldsList.Count > 0 || DateFieldsList.Count > 0 || FieldValueFieldsList.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqrepm,Summary,Invalid values");
                    OleDbDataReader reader0 = Database.GetDataReader("SELECT RecNo() as recno, * FROM seqrepm", "seqrepm", "");
                    if (reader0 != null)
                    {
                        int RecordNo = 0;
                        bool IsFirstError = true;
                        int BatchNo = 0;
                        string BadValue = string.Empty;
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader0.Read())
                        {
                            List<string> BadCharFieldReadErrorList = new List<string>();
                            foreach (string BadCharFieldName in BadCharFieldsList)
                            {
                                try
                                {
                                    BadValue = reader0[BadCharFieldName].ToString();
                                }
                                catch (InvalidOperationException iex)
                                {
                                    if (iex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("seqrepm", reader0, "Cannot read value from 'seqrepm." + BadCharFieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", IsFirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("seqrepm", reader0, "Cannot read value from 'seqrepm." + BadCharFieldName + "'. Reason: " + iex.Message + ".", "id", "Unique ID", IsFirstError);
                                    BadCharFieldReadErrorList.Add(BadCharFieldName);
                                    IsFirstError = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("seqrepm", reader0, "Cannot read value from 'seqrepm." + BadCharFieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", IsFirstError);
                                    IsFirstError = false;
                                }
                                RecordNo++;
                                if (RecordNo == 100000)
                                {
                                    BatchNo++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", BatchNo));
                                    RecordNo = 0;
                                }
                            }
                            foreach (KeyValuePair<int, string> DateField in DateFieldsList)
                            {
                                if (!reader0.IsDBNull(DateField.Key))
                                {
                                    if (reader0.GetDateTime(DateField.Key).Year < 1899)
                                    {
                                        DateTime DateValue = reader0.GetDateTime(DateField.Key);
                                        if (DateValue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("seqrepm", reader0, "Invalid date '" + DateValue.ToString("dd/MM/yyyy") + "' in field '" + DateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("seqrepm", reader0, "Suspect date '" + DateValue.ToString("dd/MM/yyyy") + "' in field '" + DateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }
                            bool IsQuote = FieldNames.Contains("state") && reader0["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> FieldValueField in FieldValueFieldsList)
                            {
                                if (!BadCharFieldReadErrorList.Contains(FieldValueField.Value))
                                {
                                    switch (FieldValueField.Value)
                                    {
                                        case "id":
                                            {
                                                int fieldIndex = FieldValueField.Key;
                                                if (DoCheckRule(HealthCheckerRuleTypes.FieldValueInvalidAsEmpty))
                                                {
                                                    if (reader0.IsDBNull(fieldIndex) || reader0.GetDecimalSafe(fieldIndex) == 0 && !IsPreMigrationHealthCheck)
                                                    {
                                                        if (IsQuote)
                                                            HealthCheckerFeedback.LogTableWarning("seqrepm", reader0, "Field 'seqrepm.id' value is empty but should have a value", "id", "Unique ID", IsFirstError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("seqrepm", reader0, "Field 'seqrepm.id' value is empty but should have a value", "id", "Unique ID", IsFirstError);
                                                        IsFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            {
                                                int fieldIndex = FieldValueField.Key;
                                                if (DoCheckRule(HealthCheckerRuleTypes.FieldValueInvalidAsEmpty))
                                                {
                                                    if (reader0.IsDBNull(fieldIndex) || reader0.GetDateTime(fieldIndex) == VariantBlankDate)
                                                    {
                                                        if (IsQuote)
                                                            HealthCheckerFeedback.LogTableWarning("seqrepm", reader0, "Field 'seqrepm.datecreated' value is empty but should have a value", "id", "Unique ID", IsFirstError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("seqrepm", reader0, "Field 'seqrepm.datecreated' value is empty but should have a value", "id", "Unique ID", IsFirstError);
                                                        IsFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            {
                                                int fieldIndex = FieldValueField.Key;
                                                if (DoCheckRule(HealthCheckerRuleTypes.FieldValueInvalidAsEmpty))
                                                {
                                                    if (reader0.IsDBNull(fieldIndex) || reader0.GetDateTime(fieldIndex) == VariantBlankDate)
                                                    {
                                                        if (IsQuote)
                                                            HealthCheckerFeedback.LogTableWarning("seqrepm", reader0, "Field 'seqrepm.datemodified' value is empty but should have a value", "id", "Unique ID", IsFirstError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("seqrepm", reader0, "Field 'seqrepm.datemodified' value is empty but should have a value", "id", "Unique ID", IsFirstError);
                                                        IsFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "state":
                                            {
                                                int fieldIndex = FieldValueField.Key;
                                                if (DoCheckRule(HealthCheckerRuleTypes.FieldValueInvalidAsEmpty))
                                                {
                                                    if (reader0.IsDBNull(fieldIndex) || reader0.GetInt16Safe(fieldIndex) == 0)
                                                    {
                                                        if (IsQuote)
                                                            HealthCheckerFeedback.LogTableWarning("seqrepm", reader0, "Field 'seqrepm.state' value is empty but should have a value", "id", "Unique ID", IsFirstError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("seqrepm", reader0, "Field 'seqrepm.state' value is empty but should have a value", "id", "Unique ID", IsFirstError);
                                                        IsFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "rp_type":
                                            {
                                                int fieldIndex = FieldValueField.Key;
                                                string fieldName = FieldValueField.Value;
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidEnum))
                                                {
                                                    if (!reader0.IsDBNull(fieldIndex))
                                                    {
                                                        decimal fieldValue = reader0.GetDecimalSafe(fieldIndex);
                                                        if (fieldValue != 1 && fieldValue != 2)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("seqrepm", reader0, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'seqrepm." + fieldName + "'. Recognized codes are '1, 2'", "id", "Unique ID", IsFirstError);
                                                            IsFirstError = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThan))
                                                {
                                                    if (!reader0.IsDBNull(fieldIndex))
                                                    {
                                                        decimal fieldValue = reader0.GetDecimalSafe(fieldIndex);
                                                        decimal checkValue = 0;
                                                        if (fieldValue != 0 && reader0.FieldValueIsLess(fieldIndex, checkValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqrepm", reader0, String.Format("Field 'seqrepm.rp_type' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Unique ID", IsFirstError);
                                                            IsFirstError = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThan))
                                                {
                                                    if (!reader0.IsDBNull(fieldIndex))
                                                    {
                                                        decimal fieldValue = reader0.GetDecimalSafe(fieldIndex);
                                                        decimal checkValue = 9;
                                                        if (fieldValue != 0 && reader0.FieldValueIsGreater(fieldIndex, checkValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqrepm", reader0, String.Format("Field 'seqrepm.rp_type' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Unique ID", IsFirstError);
                                                            IsFirstError = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        case "rp_orient":
                                            {
                                                int fieldIndex = FieldValueField.Key;
                                                string fieldName = FieldValueField.Value;
                                                if (DoCheckRule(HealthCheckerRuleTypes.InvalidEnum))
                                                {
                                                    if (!reader0.IsDBNull(fieldIndex))
                                                    {
                                                        decimal fieldValue = reader0.GetDecimalSafe(fieldIndex);
                                                        if (fieldValue != 1 && fieldValue != 2)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("seqrepm", reader0, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'seqrepm." + fieldName + "'. Recognized codes are '1, 2'", "id", "Unique ID", IsFirstError);
                                                            IsFirstError = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThan))
                                                {
                                                    if (!reader0.IsDBNull(fieldIndex))
                                                    {
                                                        decimal fieldValue = reader0.GetDecimalSafe(fieldIndex);
                                                        decimal checkValue = 0;
                                                        if (fieldValue != 0 && reader0.FieldValueIsLess(fieldIndex, checkValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqrepm", reader0, String.Format("Field 'seqrepm.rp_orient' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Unique ID", IsFirstError);
                                                            IsFirstError = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThan))
                                                {
                                                    if (!reader0.IsDBNull(fieldIndex))
                                                    {
                                                        decimal fieldValue = reader0.GetDecimalSafe(fieldIndex);
                                                        decimal checkValue = 9;
                                                        if (fieldValue != 0 && reader0.FieldValueIsGreater(fieldIndex, checkValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqrepm", reader0, String.Format("Field 'seqrepm.rp_orient' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Unique ID", IsFirstError);
                                                            IsFirstError = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        case "rp_xlsopt":
                                            {
                                                int fieldIndex = FieldValueField.Key;
                                                if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThan))
                                                {
                                                    if (!reader0.IsDBNull(fieldIndex))
                                                    {
                                                        decimal fieldValue = reader0.GetDecimalSafe(fieldIndex);
                                                        decimal checkValue = 0;
                                                        if (fieldValue != 0 && reader0.FieldValueIsLess(fieldIndex, checkValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqrepm", reader0, String.Format("Field 'seqrepm.rp_xlsopt' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Unique ID", IsFirstError);
                                                            IsFirstError = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThan))
                                                {
                                                    if (!reader0.IsDBNull(fieldIndex))
                                                    {
                                                        decimal fieldValue = reader0.GetDecimalSafe(fieldIndex);
                                                        decimal checkValue = 9;
                                                        if (fieldValue != 0 && reader0.FieldValueIsGreater(fieldIndex, checkValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqrepm", reader0, String.Format("Field 'seqrepm.rp_xlsopt' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Unique ID", IsFirstError);
                                                            IsFirstError = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        reader0.Close();
                        reader0 = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqrepm,Summary,Invalid values");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqrepm,Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && FieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        OleDbDataReader reader0 = Database.GetDataReader("SELECT id, count(*) FROM seqrepm GROUP BY id HAVING count(*) > 1", "seqrepm", "");
                        if (reader0 != null)
                        {
                            int RecordNo = 0;
                            while (reader0.Read())
                            {
                                HealthCheckerFeedback.LogTableError("seqrepm", reader0, "Duplicate values '" + reader0.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", RecordNo == 0);
                                RecordNo++;
                                if (RecordNo == 100000)
                                    RecordNo = 0;
                            }
                            reader0.Close();
                            reader0 = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqrepm,Summary,Duplicates");
                }
            }
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
