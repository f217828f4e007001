using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        private void ValidateTable_dmsstage()
        {
            Feedback.HealthCheckerFeedback.LogPhaseStart("Table dmsstage", "dmsstage", "Sales Stages");
            if (Database.DoesTableExist("dmsstage") == true)
            {
                string[] fieldnames = Database.GetAllFieldNames("dmsstage", "");
                //Valid Char
                List<string> chartocheck = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidChar) && fieldnames.Contains("id") == true)
                    chartocheck.Add("id");
                //Valid date
                List<KeyValuePair<int, string>> dateFieldIdx = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldnames.Contains("datecreated") == true)
                    dateFieldIdx.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && fieldnames.Contains("datemodified") == true)
                    dateFieldIdx.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("datemodified") + 1, "datemodified"));
                //Valid Blanks
                List<KeyValuePair<int, string>> fieldIdx = new List<KeyValuePair<int, string>>();
                if (fieldnames.Contains("id") == true)
                    fieldIdx.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("id") + 1, "id"));
                if (fieldnames.Contains("datecreated") == true)
                    fieldIdx.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldnames.Contains("datemodified") == true)
                    fieldIdx.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldnames.Contains("state") == true)
                    fieldIdx.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("state") + 1, "state"));
                if (fieldnames.Contains("code") == true)
                    fieldIdx.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("code") + 1, "code"));
                if (fieldnames.Contains("descript") == true)
                    fieldIdx.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("descript") + 1, "descript"));
                if (fieldnames.Contains("percentage") == true)
                    fieldIdx.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("percentage") + 1, "percentage"));

                if (chartocheck.Count > 0 || dateFieldIdx.Count > 0 || fieldIdx.Count > 0)
                {
                    Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    Feedback.HealthCheckerFeedback.LogStartTime("DHC.Table.dmsstage,Summary,Invalid values");
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmsstage", "dmsstage", "");
                    if (reader != null)
                    {
                        int iCounter = 0;
                        bool firstInTable = true;
                        int iProgressBarCounter = 0;
                        string value = string.Empty;
                        while (Feedback.HealthCheckerFeedback.Result.ProcessCancelled == false && reader.Read() == true)
                        {
                            List<string> currentRecordCharInvalidErrors = new List<string>();

                            foreach (string fieldname in chartocheck)
                            {
                                try
                                {
                                    value = reader[fieldname].ToString();
                                }
                                catch (System.InvalidOperationException ioe)
                                {
                                    if (ioe.Message.StartsWith(@"The provider could not determine the Decimal value"))
                                        Feedback.HealthCheckerFeedback.LogTableError("dmsstage", reader, @"Cannot read value from 'dmsstage." + fieldname + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "code", "Sale Stage Code", firstInTable);
                                    else
                                        Feedback.HealthCheckerFeedback.LogTableError("dmsstage", reader, @"Cannot read value from 'dmsstage." + fieldname + "'. Reason: " + ioe.Message + ".", "code", "Sale Stage Code", firstInTable);
                                    currentRecordCharInvalidErrors.Add(fieldname);
                                    firstInTable = false;
                                }
                                catch (Exception ex)
                                {
                                    Feedback.HealthCheckerFeedback.LogTableError("dmsstage", reader, @"Cannot read value from 'dmsstage." + fieldname + "'. Reason: " + ex.Message + ".", "code", "Sale Stage Code", firstInTable);
                                    firstInTable = false;
                                }
                                iCounter++;
                                if (iCounter == 100000)
                                {
                                    iProgressBarCounter++;
                                    Feedback.HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", iProgressBarCounter));
                                    iCounter = 0;
                                }
                            }
                            //Check for Invalid date.
                            foreach (KeyValuePair<int, string> itemIdx in dateFieldIdx)
                            {
                                if (reader.IsDBNull(itemIdx.Key) == false && reader.GetDateTime(itemIdx.Key).Year < 1899)
                                {
                                    DateTime itemInvalidDate = reader.GetDateTime(itemIdx.Key);
                                    if (itemInvalidDate.Year < 1753)
                                        Feedback.HealthCheckerFeedback.LogTableError("dmsstage", reader, @"Invalid date '" + itemInvalidDate.ToString("dd/MM/yyyy") + "' in field '" + itemIdx.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        Feedback.HealthCheckerFeedback.LogTableWarning("dmsstage", reader, @"Suspect date '" + itemInvalidDate.ToString("dd/MM/yyyy") + "' in field '" + itemIdx.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            //Check for blank value
                            Boolean archived = (fieldnames.Contains("state") == true && reader["state"].ToString() == "2");
                            foreach (KeyValuePair<int, string> itemIdx in fieldIdx)
                            {
                                if (currentRecordCharInvalidErrors.Contains(itemIdx.Value) == false)
                                {
                                    switch (itemIdx.Value)
                                    {

                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValue))
                                            {
                                                if (reader.IsDBNull(itemIdx.Key) == true || reader.GetDecimalSafe(itemIdx.Key) == 0 && IsPreMigrationHealthCheck == false)
                                                {
                                                    if (archived)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("dmsstage", reader, @"Field 'dmsstage.id' value is empty but should have a value", "code", "Sale Stage Code", firstInTable);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("dmsstage", reader, @"Field 'dmsstage.id' value is empty but should have a value", "code", "Sale Stage Code", firstInTable);
                                                    firstInTable = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValue))
                                            {
                                                if (reader.IsDBNull(itemIdx.Key) == true || reader.GetDateTime(itemIdx.Key) == VariantBlankDate)
                                                {
                                                    if (archived)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("dmsstage", reader, @"Field 'dmsstage.datecreated' value is empty but should have a value", "code", "Sale Stage Code", firstInTable);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("dmsstage", reader, @"Field 'dmsstage.datecreated' value is empty but should have a value", "code", "Sale Stage Code", firstInTable);
                                                    firstInTable = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValue))
                                            {
                                                if (reader.IsDBNull(itemIdx.Key) == true || reader.GetDateTime(itemIdx.Key) == VariantBlankDate)
                                                {
                                                    if (archived)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("dmsstage", reader, @"Field 'dmsstage.datemodified' value is empty but should have a value", "code", "Sale Stage Code", firstInTable);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("dmsstage", reader, @"Field 'dmsstage.datemodified' value is empty but should have a value", "code", "Sale Stage Code", firstInTable);
                                                    firstInTable = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValue))
                                            {
                                                if (reader.IsDBNull(itemIdx.Key) == true || reader.GetInt16Safe(itemIdx.Key) == 0)
                                                {
                                                    if (archived)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("dmsstage", reader, @"Field 'dmsstage.state' value is empty but should have a value", "code", "Sale Stage Code", firstInTable);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("dmsstage", reader, @"Field 'dmsstage.state' value is empty but should have a value", "code", "Sale Stage Code", firstInTable);
                                                    firstInTable = false;
                                                }
                                            }
                                            break;
                                        case "code":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValue))
                                            {
                                                if (reader.IsDBNull(itemIdx.Key) == true || reader.GetStringSafe(itemIdx.Key) == "")
                                                {
                                                    if (archived)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("dmsstage", reader, @"Field 'dmsstage.code' value is empty but should have a value", "code", "Sale Stage Code", firstInTable);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("dmsstage", reader, @"Field 'dmsstage.code' value is empty but should have a value", "code", "Sale Stage Code", firstInTable);
                                                    firstInTable = false;
                                                }
                                            }
                                            break;
                                        case "descript":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValue))
                                            {
                                                if (reader.IsDBNull(itemIdx.Key) == true || reader.GetStringSafe(itemIdx.Key) == "")
                                                {
                                                    if (archived)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("dmsstage", reader, @"Field 'dmsstage.descript' value is empty but should have a value", "code", "Sale Stage Code", firstInTable);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("dmsstage", reader, @"Field 'dmsstage.descript' value is empty but should have a value", "code", "Sale Stage Code", firstInTable);
                                                    firstInTable = false;
                                                }
                                            }
                                            break;
                                        case "percentage":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValue))
                                            {
                                                if (reader.IsDBNull(itemIdx.Key) == true || reader.GetStringSafe(itemIdx.Key) == "")
                                                {
                                                    if (archived)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("dmsstage", reader, @"Field 'dmsstage.percentage' value is empty but should have a value", "code", "Sale Stage Code", firstInTable);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("dmsstage", reader, @"Field 'dmsstage.percentage' value is empty but should have a value", "code", "Sale Stage Code", firstInTable);
                                                    firstInTable = false;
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
                    Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table.dmsstage,Summary,Invalid values");
                }
                //Valid Duplicate
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateKeyValue))
                {
                    Feedback.HealthCheckerFeedback.LogStartTime("DHC.Table.dmsstage,Summary,Duplicates");
                    if (Feedback.HealthCheckerFeedback.Result.ProcessCancelled == false && fieldnames.Contains("code") == true)
                    {
                        Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        OleDbDataReader reader = Database.GetDataReader("SELECT code, count(*) FROM dmsstage GROUP BY code HAVING count(*) > 1", "dmsstage", "");
                        if (reader != null)
                        {
                            int iCounter = 0;
                            while (reader.Read())
                            {
                                Feedback.HealthCheckerFeedback.LogTableError("dmsstage", reader, @"Duplicate values '" + reader.GetExpression("code") + "' found in 'code'. This should be unique.", "code", "Sale Stage Code", iCounter == 0);
                                iCounter++;
                                if (iCounter == 100000)
                                    iCounter = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }

                    if ((Feedback.HealthCheckerFeedback.Result.ProcessCancelled == false) && (IsPreMigrationHealthCheck == false) && (fieldnames.Contains("id") == true))
                    {
                        Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM dmsstage GROUP BY id HAVING count(*) > 1", "dmsstage", "");
                        if (reader != null)
                        {
                            int iCounter = 0;
                            while (reader.Read())
                            {
                                Feedback.HealthCheckerFeedback.LogTableError("dmsstage", reader, @"Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", iCounter == 0);
                                iCounter++;
                                if (iCounter == 100000)
                                    iCounter = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table.dmsstage,Summary,Duplicates");
                }

            }
            Feedback.HealthCheckerFeedback.LogPhaseEnd();
        }

    }
}
