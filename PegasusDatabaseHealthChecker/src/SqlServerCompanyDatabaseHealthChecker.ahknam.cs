using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using System.Data.SqlClient;
using System.Data;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region [ " Table validators " ]

        private void ValidateTable_ahknam()
        {
            string tableName = "ahknam";
            string longFileName = "ECB Hook Names";

            HealthCheckerFeedback.LogPhaseStart($"Table {tableName}", tableName, longFileName);

            if (Database.DoesTableExist(tableName))
            {
                string[] tableFields = Database.GetAllFieldNames(tableName, "");
                List<string> mandatoryFields = new List<string>();

                if (DoCheckRule(HealthCheckerRuleTypes.NotNullFields) && tableFields.Contains("id"))
                {
                    mandatoryFields.Add("id");
                }

                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();

                if (DoCheckRule(HealthCheckerRuleTypes.DateFields)
                    && tableFields.Contains("datecreated"))
                {
                    dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DateFields)
                    && tableFields.Contains("datemodified"))
                {
                    dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
                }

                List<KeyValuePair<int, string>> interestingFields = new List<KeyValuePair<int, string>>();

                if (tableFields.Contains("id"))
                {
                    interestingFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id"), "id"));
                }

                if (tableFields.Contains("datecreated"))
                {
                    interestingFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
                }

                if (tableFields.Contains("datemodified"))
                {
                    interestingFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
                }

                if (tableFields.Contains("state"))
                {
                    interestingFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state"), "state"));
                }

                if (mandatoryFields.Count > 0 || dateFields.Count > 0 || interestingFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime($"DHC.Table.{tableName},Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader($"SELECT * FROM [{tableName}]", tableName, "");
                    if (dr != null)
                    {
                        int count = 0;

                        bool noErrorsEncountered = true;

                        int batchCounter = 0;
                        string checkValue = string.Empty;

                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
                        {
                            List<string> autoLogError = new List<string>();

                            foreach (string mandatoryField in mandatoryFields)
                            {
                                // See if the data can be read, some tables just won't let you
                                // because it is too big or field size is invalid, this ensures all
                                // data can be read otherwise the data is corrupt in some way
                                try
                                {
                                    checkValue = dr[mandatoryField].ToString();
                                }
                                catch (InvalidOperationException invOpEx)
                                {
                                    if (invOpEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError(
                                            tableName,
                                            dr,
                                            $"Cannot read value from '{tableName}.{mandatoryField}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                            "id",
                                            "Id", noErrorsEncountered);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError(
                                            tableName,
                                            dr,
                                            $"Cannot read value from '{tableName}.{mandatoryField}'. Reason: {invOpEx.Message}.",
                                            "id",
                                            "Id", noErrorsEncountered);
                                    }

                                    autoLogError.Add(mandatoryField);
                                    noErrorsEncountered = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError(
                                        tableName,
                                        dr,
                                        $"Cannot read value from '{tableName}.{mandatoryField}'. Reason: {ex.Message}.",
                                        "id",
                                        "Id", noErrorsEncountered);

                                    noErrorsEncountered = false;
                                }

                                count++;
                                if (count == 100000)
                                {
                                    batchCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchCounter}");
                                    count = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                if (!dr.IsDBNull(dateField.Key)
                                    && dr.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    DateTime dateValue = dr.GetDateTime(dateField.Key);

                                    if (dateValue.Year < 1753)
                                    {
                                        HealthCheckerFeedback.LogTableError(
                                            tableName,
                                            dr,
                                            $"Invalid date '{dateValue.ToString("dd/MM/yyyy")}' in field '{dateField.Value}'. Cannot have a date prior to 01/01/1753.",
                                            "id",
                                            "Unique ID", true);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableWarning(
                                            tableName,
                                            dr,
                                            $"Suspect date '{dateValue.ToString("dd/MM/yyyy")}' in field '{dateField.Value}'. Very old date encountered.",
                                            "id",
                                            "Unique ID", true);
                                    }
                                }
                            }

                            bool undeletedRecord = tableFields.Contains("state") && dr["state"].ToString() == 2.ToString();

                            foreach (KeyValuePair<int, string> ifield in interestingFields)
                            {
                                // We have already logged an error above
                                if (!autoLogError.Contains(ifield.Value))
                                {
                                    bool blankEncountered;

                                    switch (ifield.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyMandatoryFields))
                                            {
                                                if (dr.IsDBNull(ifield.Key))
                                                {
                                                    blankEncountered = true;
                                                }
                                                else if (dr.GetInt32Safe(ifield.Key) == 0)
                                                {
                                                    blankEncountered = !IsPreMigrationHealthCheck;
                                                }
                                                else
                                                {
                                                    blankEncountered = false;
                                                }

                                                if (blankEncountered)
                                                {
                                                    if (undeletedRecord)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(
                                                            tableName,
                                                            dr,
                                                            "Field 'ahknam.id' value is empty but should have a value",
                                                            "id",
                                                            "Id", noErrorsEncountered);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError(
                                                            tableName,
                                                            dr,
                                                            "Field 'ahknam.id' value is empty but should have a value",
                                                            "id",
                                                            "Id", noErrorsEncountered);
                                                    }
                                                    noErrorsEncountered = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyMandatoryFields))
                                            {
                                                if (dr.IsDBNull(ifield.Key))
                                                {
                                                    blankEncountered = true;
                                                }
                                                else
                                                {
                                                    blankEncountered = dr.GetDateTime(ifield.Key) == VariantBlankDate;
                                                }

                                                if (blankEncountered)
                                                {
                                                    if (undeletedRecord)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(
                                                            tableName,
                                                            dr,
                                                            "Field 'ahknam.datecreated' value is empty but should have a value",
                                                            "id",
                                                            "Id", noErrorsEncountered);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError(
                                                            tableName,
                                                            dr,
                                                            "Field 'ahknam.datecreated' value is empty but should have a value",
                                                            "id",
                                                            "Id", noErrorsEncountered);
                                                    }
                                                    noErrorsEncountered = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyMandatoryFields))
                                            {
                                                if (dr.IsDBNull(ifield.Key))
                                                {
                                                    blankEncountered = true;
                                                }
                                                else
                                                {
                                                    blankEncountered = dr.GetDateTime(ifield.Key) == VariantBlankDate;
                                                }

                                                if (blankEncountered)
                                                {
                                                    if (undeletedRecord)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(
                                                            tableName,
                                                            dr,
                                                            "Field 'ahknam.datemodified' value is empty but should have a value",
                                                            "id",
                                                            "Id", noErrorsEncountered);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError(
                                                            tableName,
                                                            dr,
                                                            "Field 'ahknam.datemodified' value is empty but should have a value",
                                                            "id",
                                                            "Id", noErrorsEncountered);
                                                    }
                                                    noErrorsEncountered = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (!DoCheckRule(HealthCheckerRuleTypes.EmptyMandatoryFields))
                                            {
                                                break;
                                            }
                                            else
                                            {
                                                if (dr.IsDBNull(ifield.Key) || dr.GetInt16Safe(ifield.Key) == 0)
                                                {
                                                    blankEncountered = true;
                                                }
                                                else
                                                {
                                                    blankEncountered = false;
                                                }

                                                if (blankEncountered)
                                                {
                                                    if (undeletedRecord)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(
                                                            tableName,
                                                            dr,
                                                            "Field 'ahknam.state' value is empty but should have a value",
                                                            "id",
                                                            "Id", noErrorsEncountered);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError(
                                                            tableName,
                                                            dr,
                                                            "Field 'ahknam.state' value is empty but should have a value",
                                                            "id",
                                                            "Id", noErrorsEncountered);
                                                    }
                                                    noErrorsEncountered = false;
                                                }
                                                break;
                                            }
                                        default:
                                            break;
                                    }
                                }
                            }
                        }

                        dr.Close();
                        dr = null;
                    }

                    HealthCheckerFeedback.LogEndTime($"DHC.Table.{tableName},Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime($"DHC.Table.{tableName},Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled
                        && !IsPreMigrationHealthCheck
                        && tableFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        SqlDataReader dr = Database.GetDataReader($"SELECT [id], count(*) FROM [{tableName}] GROUP BY [id] HAVING count(*) > 1", tableName, "");
                        if (dr != null)
                        {
                            int count = 0;
                            while (dr.Read())
                            {
                                HealthCheckerFeedback.LogTableError(
                                    tableName,
                                    dr,
                                    $"Duplicate values '{dr.GetExpression("id")}' found in 'id'. This should be unique.",
                                    "id",
                                    "Id", (count == 0));

                                count++;
                                if (count == 100000) { count = 0; }
                            }

                            dr.Close();
                            dr = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime($"DHC.Table.{tableName},Summary,Duplicates");
                }
            }
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
