using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker
    {
        #region TABLE VALIDATE - dmsreason

        private void ValidateTable_dmsreason()
        {
            // Log phase start.
            HealthCheckerFeedback.LogPhaseStart("Table dmsreason", "dmsreason", "Opp Result Reason");
            

            //
            // Start validation
            //

            // Check if table exists.
            if (Database.DoesTableExist("dmsreason"))
            {
                // Declare variables for storage of the required, generic date and invalid value columns.
                string[]		columns						= Database.GetAllFieldNames("dmsreason", "");
                List<string>	requiredColumns				= new List<string>();
                List<KeyValuePair<int, string>> notNullColumnIndexes        = new List<KeyValuePair<int, string>>(); // KeyValuePair<ArrayIndex, ColumnName>
                List<KeyValuePair<int, string>> columnsToCheckForInvalidValueIndexes = new List<KeyValuePair<int, string>>(); // KeyValuePair<ArrayIndex, ColumnName>

                // Add column to required column list.
                if (DoCheckRule(HealthCheckerRuleTypes.Required) && columns.Contains("id"))
                {
                    requiredColumns.Add("id");
                }
                // Add column to not null column list.
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull))
                {
                    if (columns.Contains("datecreated")) notNullColumnIndexes.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("datecreated"), "datecreated"));
                }
                // Add column to not null column list.
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull))
                {
                    if (columns.Contains("datemodified")) notNullColumnIndexes.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("datemodified"), "datemodified"));
                }
                // Add column to invalid value check list.
                if (columns.Contains("id"))
                {
                    columnsToCheckForInvalidValueIndexes.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("id"), "id"));
                }
                // Add column to invalid value check list.
                if (columns.Contains("datecreated"))
                {
                    columnsToCheckForInvalidValueIndexes.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("datecreated"), "datecreated"));
                }
                // Add column to invalid value check list.
                if (columns.Contains("datemodified"))
                {
                    columnsToCheckForInvalidValueIndexes.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("datemodified"), "datemodified"));
                }
                // Add column to invalid value check list.
                if (columns.Contains("state"))
                {
                    columnsToCheckForInvalidValueIndexes.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("state"), "state"));
                }
                // Add column to invalid value check list.
                if (columns.Contains("code"))
                {
                    columnsToCheckForInvalidValueIndexes.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("code"), "code"));
                }
                // Add column to invalid value check list.
                if (columns.Contains("descript"))
                {
                    columnsToCheckForInvalidValueIndexes.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("descript"), "descript"));
                }

                // Check for invalid column values.
                if (requiredColumns.Count > 0 || notNullColumnIndexes.Count > 0 || columnsToCheckForInvalidValueIndexes.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmsreason,Summary,Invalid values");

                    // Execute data reader.
                    SqlDataReader	reader	= Database.GetDataReader("SELECT * FROM [dmsreason]", "dmsreason", "");

                    // Check for valid reader.
                    if (reader != null)
                    {
                        int		processCount	= 0;
                        bool	isFirstError	= true;
                        int		batchNo			= 0;
                        string	columnValue		= string.Empty;

                        // Read records.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Setup variables.
                            List<string>    notNullColumnErrorCols  = new List<string>();

                            // Check required columns.
                            foreach (string requiredColumn in requiredColumns)
                            {
                                // Load current value for required column.
                                try
                                {
                                    columnValue = reader[requiredColumn].ToString();
                                }
                                catch (System.InvalidOperationException invOpEx)
                                {
                                    // Is error a value type error.
                                    if (invOpEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        // Report error.
                                        HealthCheckerFeedback.LogTableError("dmsreason", reader, "Cannot read value from 'dmsreason." + requiredColumn + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "code", "Sales Opp Reason Code", isFirstError);
                                    }
                                    else
                                    {
                                        // Report error.
                                        HealthCheckerFeedback.LogTableError("dmsreason", reader, "Cannot read value from 'dmsreason." + requiredColumn + "'. Reason: " + invOpEx.Message + ".", "code", "Sales Opp Reason Code", isFirstError);
                                    }

                                    // Log unreadable column to exclude from later checks.
                                    notNullColumnErrorCols.Add(requiredColumn);
                                    isFirstError = false;
                                }
                                catch (Exception ex)
                                {
                                    // Report error.
                                    HealthCheckerFeedback.LogTableError("dmsreason", reader, "Cannot read value from 'dmsreason." + requiredColumn + "'. Reason: " + ex.Message + ".", "code", "Sales Opp Reason Code", isFirstError);
                                    isFirstError = false;
                                }

                                processCount += 1;
                                if (processCount == 100000)
                                {
                                    batchNo += 1;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNo));
                                    processCount = 0;
                                }
                            }

                            // Check generic date fields.
                            foreach (KeyValuePair<int, string> genDateCol in notNullColumnIndexes)
                            {
                                // Check for a date.
                                if (!reader.IsDBNull(genDateCol.Key) && reader.GetDateTime(genDateCol.Key).Year < 1899)
                                {
                                    DateTime    genDate = reader.GetDateTime(genDateCol.Key);
                                    if (genDate.Year < 1753)
                                    {
                                        HealthCheckerFeedback.LogTableError("dmsreason", reader, "Invalid date '" + genDate.ToString("dd/MM/yyyy") + "' in field '" + genDateCol.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableWarning("dmsreason", reader, "Suspect date '" + genDate.ToString("dd/MM/yyyy") + "' in field '" + genDateCol.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Check whether record is in previous state.
                            bool            isPreviousState         = columns.Contains("state") && reader["state"].ToString() == "2";

                            // Check no null value columns.
                            foreach (KeyValuePair<int, string> notNullable in columnsToCheckForInvalidValueIndexes)
                            {
                                if (!notNullColumnErrorCols.Contains(notNullable.Value))
                                {
                                    switch (notNullable.Value)
                                    {
                                        case "id":
                                            if (Convert.ToBoolean(DoCheckRule(HealthCheckerRuleTypes.NullValue)))
                                            {
                                                if (reader.IsDBNull(notNullable.Key) || reader.GetInt32Safe(notNullable.Key) == 0 && Convert.ToBoolean(!IsPreMigrationHealthCheck))
                                                {
                                                    if (isPreviousState) HealthCheckerFeedback.LogTableWarning("dmsreason", reader, "Field 'dmsreason.id' value is empty but should have a value", "code", "Sales Opp Reason Code", isFirstError);
                                                    else HealthCheckerFeedback.LogTableError("dmsreason", reader, "Field 'dmsreason.id' value is empty but should have a value", "code", "Sales Opp Reason Code", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (Convert.ToBoolean(DoCheckRule(HealthCheckerRuleTypes.NullValue)))
                                            {
                                                if (reader.IsDBNull(notNullable.Key) || reader.GetDateTime(notNullable.Key) == VariantBlankDate)
                                                {
                                                    if (isPreviousState) HealthCheckerFeedback.LogTableWarning("dmsreason", reader, "Field 'dmsreason.datecreated' value is empty but should have a value", "code", "Sales Opp Reason Code", isFirstError);
                                                    else HealthCheckerFeedback.LogTableError("dmsreason", reader, "Field 'dmsreason.datecreated' value is empty but should have a value", "code", "Sales Opp Reason Code", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (Convert.ToBoolean(DoCheckRule(HealthCheckerRuleTypes.NullValue)))
                                            {
                                                if (reader.IsDBNull(notNullable.Key) || reader.GetDateTime(notNullable.Key) == VariantBlankDate)
                                                {
                                                    if (isPreviousState) HealthCheckerFeedback.LogTableWarning("dmsreason", reader, "Field 'dmsreason.datemodified' value is empty but should have a value", "code", "Sales Opp Reason Code", isFirstError);
                                                    else HealthCheckerFeedback.LogTableError("dmsreason", reader, "Field 'dmsreason.datemodified' value is empty but should have a value", "code", "Sales Opp Reason Code", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (Convert.ToBoolean(DoCheckRule(HealthCheckerRuleTypes.NullValue)))
                                            {
                                                if (reader.IsDBNull(notNullable.Key) || reader.GetInt16Safe(notNullable.Key) == 0)
                                                {
                                                    if (isPreviousState) HealthCheckerFeedback.LogTableWarning("dmsreason", reader, "Field 'dmsreason.state' value is empty but should have a value", "code", "Sales Opp Reason Code", isFirstError);
                                                    else HealthCheckerFeedback.LogTableError("dmsreason", reader, "Field 'dmsreason.state' value is empty but should have a value", "code", "Sales Opp Reason Code", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "code":
                                            if (Convert.ToBoolean(DoCheckRule(HealthCheckerRuleTypes.NullValue)))
                                            {
                                                if (reader.IsDBNull(notNullable.Key) || reader.GetStringSafe(notNullable.Key) == "")
                                                {
                                                    if (isPreviousState) HealthCheckerFeedback.LogTableWarning("dmsreason", reader, "Field 'dmsreason.code' value is empty but should have a value", "code", "Sales Opp Reason Code", isFirstError);
                                                    else HealthCheckerFeedback.LogTableError("dmsreason", reader, "Field 'dmsreason.code' value is empty but should have a value", "code", "Sales Opp Reason Code", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "descript":
                                            if (Convert.ToBoolean(DoCheckRule(HealthCheckerRuleTypes.NullValue)))
                                            {
                                                if (reader.IsDBNull(notNullable.Key) || reader.GetStringSafe(notNullable.Key) == "")
                                                {
                                                    if (isPreviousState) HealthCheckerFeedback.LogTableWarning("dmsreason", reader, "Field 'dmsreason.descript' value is empty but should have a value", "code", "Sales Opp Reason Code", isFirstError);
                                                    else HealthCheckerFeedback.LogTableError("dmsreason", reader, "Field 'dmsreason.descript' value is empty but should have a value", "code", "Sales Opp Reason Code", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // Close and de-reference data reader.
                        reader.Close();
                        reader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmsreason,Summary,Invalid values");
                }

                // Check for duplicates.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmsreason,Summary,Duplicates");
                    // Check column code
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && columns.Contains("code"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Execute data reader.
                        SqlDataReader	reader2	= Database.GetDataReader("SELECT [code], count(*) FROM [dmsreason] GROUP BY [code] HAVING count(*) > 1", "dmsreason", "");

                        // Check for valid reader.
                        if (reader2 != null)
                        {
                            int		processCount	= 0;

                            // Read records.
                            while (reader2.Read())
                            {
                                // Report error.
                                HealthCheckerFeedback.LogTableError("dmsreason", reader2, "Duplicate values '" + reader2.GetExpression("code") + "' found in 'code'. This should be unique.", "code", "Sales Opp Reason Code", processCount == 0);
                                processCount += 1;
                                if (processCount == 100000) processCount = 0;

                            }

                            // Close and de-reference data reader.
                            reader2.Close();
                            reader2 = null;
                        }
                    }
                    // Check column id
                    if (!HealthCheckerFeedback.Result.ProcessCancelled &&!IsPreMigrationHealthCheck && columns.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Execute data reader.
                        SqlDataReader	reader2	= Database.GetDataReader("SELECT [id], count(*) FROM [dmsreason] GROUP BY [id] HAVING count(*) > 1", "dmsreason", "");

                        // Check for valid reader.
                        if (reader2 != null)
                        {
                            int		processCount	= 0;

                            // Read records.
                            while (reader2.Read())
                            {
                                // Report error.
                                HealthCheckerFeedback.LogTableError("dmsreason", reader2, "Duplicate values '" + reader2.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", processCount == 0);
                                processCount += 1;
                                if (processCount == 100000) processCount = 0;

                            }

                            // Close and de-reference data reader.
                            reader2.Close();
                            reader2 = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmsreason,Summary,Duplicates");
                }
            }

            // Log phase end.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
