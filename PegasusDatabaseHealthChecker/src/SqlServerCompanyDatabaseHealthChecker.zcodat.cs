using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// This class performs all the health checks to the SqlServer Database
    /// </summary>
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region ValidateTables

        private void ValidateTable_zcodat()
        {
            HealthCheckerFeedback.LogPhaseStart("Table zcodat", "zcodat", "Company Controls");
            if (this.Database.DoesTableExist("zcodat"))
            {
                string[] fieldNames = this.Database.GetAllFieldNames("zcodat", "");

                List<string> emptyIntegerFields = new List<string>();
                if (this.DoCheckRule(HealthCheckerRuleTypes.EmptyIntegers))
                {
                    if (fieldNames.Contains("id"))
                        emptyIntegerFields.Add("id");
                }

                List<KeyValuePair<int, string>> validDateFields = new List<KeyValuePair<int, string>>();
                if (this.DoCheckRule(HealthCheckerRuleTypes.ValidDates))
                {
                    if (fieldNames.Contains("datecreated"))
                        validDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                    if (fieldNames.Contains("datemodified"))
                        validDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                    if (fieldNames.Contains("co_lastvrn"))
                        validDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("co_lastvrn"), "co_lastvrn"));
                    if (fieldNames.Contains("co_lastesl"))
                        validDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("co_lastesl"), "co_lastesl"));
                    if (fieldNames.Contains("co_lastssd"))
                        validDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("co_lastssd"), "co_lastssd"));
                    if (fieldNames.Contains("co_lstesl2"))
                        validDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("co_lstesl2"), "co_lstesl2"));
                }

                List<KeyValuePair<int, string>> mustHaveData = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id"))
                    mustHaveData.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated"))
                    mustHaveData.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    mustHaveData.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state"))
                    mustHaveData.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));

                #region Validate zcodat

                if (emptyIntegerFields.Count > 0 || validDateFields.Count > 0 || mustHaveData.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    HealthCheckerFeedback.LogStartTime("DHC.Table.zcodat,Summary,Invalid values");
                    SqlDataReader dataReader = Database.GetDataReader("SELECT * FROM [zcodat]", "zcodat", "");
                    if (dataReader != null)
                    {
                        int cellCount = 0;
                        bool first = true;
                        int batchCount = 0;
                        string expression = string.Empty;

                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            List<string> exceptions = new List<string>();
                            foreach (string fieldName in emptyIntegerFields)
                            {
                                try
                                {
                                    expression = dataReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError(
                                            "zcodat",
                                            dataReader,
                                            $"Cannot read value from 'zcodat.{fieldName}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                            "id",
                                            "Id",
                                            first);
                                    else
                                        HealthCheckerFeedback.LogTableError(
                                            "zcodat",
                                            dataReader,
                                            $"Cannot read value from 'zcodat.{fieldName}'. Reason: {ex.Message}.",
                                            "id",
                                            "Id",
                                            first);

                                    exceptions.Add(fieldName);
                                    first = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError(
                                        "zcodat",
                                        dataReader,
                                        $"Cannot read value from 'zcodat.{fieldName}'. Reason: {ex.Message}.",
                                        "id",
                                        "Id",
                                        first);
                                    first = false;
                                }
                                cellCount += 1;

                                if (cellCount == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchCount}");
                                    cellCount = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> validDate in validDateFields)
                            {
                                if (dataReader.IsDBNull(validDate.Key) == false)
                                {
                                    if (dataReader.GetDateTime(validDate.Key).Year < 1899)
                                    {
                                        DateTime date = dataReader.GetDateTime(validDate.Key);
                                        if (date.Year < 1753)
                                            HealthCheckerFeedback.LogTableError(
                                                "zcodat",
                                                dataReader,
                                                $"Invalid date '{date.ToString("dd/MM/yyyy")}' in field '{validDate.Value}'. Cannot have a date prior to 01/01/1753.",
                                                "id",
                                                "Unique ID",
                                                true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning(
                                                "zcodat",
                                                dataReader,
                                                $"Suspect date '{date.ToString("dd/MM/yyyy")}' in field '{validDate.Value}'. Very old date encountered.",
                                                "id",
                                                "Unique ID",
                                                true);
                                    }
                                }
                            }

                            bool deleted = fieldNames.Contains("state") && dataReader["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> pair in mustHaveData)
                            {
                                if (exceptions.Contains(pair.Value) == false)
                                {
                                    switch (pair.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                            {
                                                if (dataReader.IsDBNull(pair.Key) || (dataReader.GetInt32Safe(pair.Key) == 0 && !this.IsPreMigrationHealthCheck))
                                                {
                                                    if (deleted)
                                                        HealthCheckerFeedback.LogTableWarning(
                                                            "zcodat",
                                                            dataReader,
                                                            "Field 'zcodat.id' value is empty but should have a value",
                                                            "id",
                                                            "Id",
                                                            first);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(
                                                            "zcodat",
                                                            dataReader,
                                                            "Field 'zcodat.id' value is empty but should have a value",
                                                            "id",
                                                            "Id",
                                                            first);
                                                    first = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                            {
                                                if (dataReader.IsDBNull(pair.Key) || dataReader.GetDateTime(pair.Key) == VariantBlankDate)
                                                {
                                                    if (deleted)
                                                        HealthCheckerFeedback.LogTableWarning(
                                                            "zcodat",
                                                            dataReader,
                                                            "Field 'zcodat.datecreated' value is empty but should have a value",
                                                            "id",
                                                            "Id",
                                                            first);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(
                                                            "zcodat",
                                                            dataReader,
                                                            "Field 'zcodat.datecreated' value is empty but should have a value",
                                                            "id",
                                                            "Id",
                                                            first);
                                                    first = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                            {
                                                if (dataReader.IsDBNull(pair.Key) || dataReader.GetDateTime(pair.Key) == VariantBlankDate)
                                                {
                                                    if (deleted)
                                                        HealthCheckerFeedback.LogTableWarning(
                                                            "zcodat",
                                                            dataReader,
                                                            "Field 'zcodat.datemodified' value is empty but should have a value",
                                                            "id",
                                                            "Id",
                                                            first);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(
                                                            "zcodat",
                                                            dataReader,
                                                            "Field 'zcodat.datemodified' value is empty but should have a value",
                                                            "id",
                                                            "Id",
                                                            first);
                                                    first = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                            {
                                                if (dataReader.IsDBNull(pair.Key) || dataReader.GetInt16Safe(pair.Key) == 0)
                                                {
                                                    if (deleted)
                                                        HealthCheckerFeedback.LogTableWarning(
                                                            "zcodat",
                                                            dataReader,
                                                            "Field 'zcodat.state' value is empty but should have a value",
                                                            "id",
                                                            "Id",
                                                            first);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(
                                                            "zcodat",
                                                            dataReader,
                                                            "Field 'zcodat.state' value is empty but should have a value",
                                                            "id",
                                                            "Id",
                                                            first);
                                                    first = false;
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

                    HealthCheckerFeedback.LogEndTime("DHC.Table.zcodat,Summary,Invalid values");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.ValidDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zcodat,Summary,Duplicates");

                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && this.IsPreMigrationHealthCheck == false)
                    {
                        if (fieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            SqlDataReader dataReader = Database.GetDataReader("SELECT [id], count(*) FROM [zcodat] GROUP BY [id] HAVING count(*) > 1", "zcodat", "");
                            if (dataReader != null)
                            {
                                int cellCount = 0;
                                while (dataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError(
                                        "zcodat",
                                        dataReader,
                                        $"Duplicate values '{dataReader.GetExpression("id")}' found in 'id'. This should be unique.",
                                        "id",
                                        "Id",
                                        cellCount == 0);
                                    cellCount++;
                                    if (cellCount == 100000)
                                        cellCount = 0;
                                }
                                dataReader.Close();
                                dataReader = null;
                            }

                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.zcodat,Summary,Duplicates");
                }
                #endregion
            }
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion

    }
}
