using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {


        #region Foxpro Validation

        #region Validate Table ncntr

        private void ValidateTable_ncntr()
        {
            // Local Variables
            string[] tableFieldNames;
            List<string> notValidatedColumns;
            List<KeyValuePair<int, string>> notValidatedDateColumns;
            List<KeyValuePair<int, string>> notBlankColumns;

            // Log Phase
            HealthCheckerFeedback.LogPhaseStart("Table ncntr", "ncntr", "Cost Centres");

            // Does Table Exist
            if (Database.DoesTableExist("ncntr"))
            {
                // Build List of Table Field Names
                tableFieldNames = Database.GetAllFieldNames("ncntr", "");

                // Build List of Columns not to validate
                notValidatedColumns = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.FoxproForeignKey)
                 && tableFieldNames.Contains("id"))
                    notValidatedColumns.Add("id");

                // Build List of Date Columns not to validate
                notValidatedDateColumns = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.OperaArchiveProcess))
                {
                    if (tableFieldNames.Contains("datecreated"))
                        notValidatedDateColumns.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (tableFieldNames.Contains("datemodified"))
                        notValidatedDateColumns.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                // Build List of Blank Check Columns
                notBlankColumns = new List<KeyValuePair<int, string>>();
                if (tableFieldNames.Contains("id"))
                    notBlankColumns.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("id") + 1, "id"));
                if (tableFieldNames.Contains("datecreated"))
                    notBlankColumns.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (tableFieldNames.Contains("datemodified"))
                    notBlankColumns.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (tableFieldNames.Contains("state"))
                    notBlankColumns.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("state") + 1, "state"));
                if (tableFieldNames.Contains("nc_cntr"))
                    notBlankColumns.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("nc_cntr") + 1, "nc_cntr"));
                if (tableFieldNames.Contains("nc_desc"))
                    notBlankColumns.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("nc_desc") + 1, "nc_desc"));

                // Are there any columns to validate
                if (notValidatedColumns.Count > 0 || notValidatedDateColumns.Count > 0 || notBlankColumns.Count > 0)
                {
                    // Log Info Message
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // Log Start Time
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ncntr,Summary,Invalid values");

                    // Get Data Reader
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM ncntr", "ncntr", "");

                    // Process Data Reader
                    if (reader != null)
                    {
                        // Local Variables
                        int progressBatch = 0;
                        bool firstMessage = true;
                        int batchCount = 0;
                        string fieldValue = string.Empty;

                        // Process each row
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Local Variables
                            List<string> notValidated = new List<string>();

                            // Validate Text Columns
                            foreach (string fieldName in notValidatedColumns)
                            {
                                // Check text for invalid chars
                                try
                                {
                                    fieldValue = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException exceptionInvOp)
                                {
                                    if (exceptionInvOp.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("ncntr", reader, "Cannot read value from 'ncntr." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "nc_cntr", "Cost Centre", firstMessage);
                                    else
                                        HealthCheckerFeedback.LogTableError("ncntr", reader, "Cannot read value from 'ncntr." + fieldName + "'. Reason: " + exceptionInvOp.Message + ".", "nc_cntr", "Cost Centre", firstMessage);
                                    notValidated.Add(fieldName);
                                    firstMessage = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("ncntr", reader, "Cannot read value from 'ncntr." + fieldName + "'. Reason: " + ex.Message + ".", "nc_cntr", "Cost Centre", firstMessage);
                                    firstMessage = false;
                                }

                                // Progress Check
                                progressBatch++;
                                if (progressBatch == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    progressBatch = 0;
                                }
                            }

                            // Validate Dates Not Null
                            foreach (KeyValuePair<int, string> field in notValidatedDateColumns)
                            {
                                if (!reader.IsDBNull(field.Key) && reader.GetDateTime(field.Key).Year < 1899) //Old date will have year 1500 something
                                {
                                    DateTime dt = reader.GetDateTime(field.Key);
                                    if (dt.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("ncntr", reader, "Invalid date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("ncntr", reader, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Is Live Record
                            bool isLiveRecord = tableFieldNames.Contains("state") && reader["state"].ToString() == "2";

                            // Validate Not Blank
                            foreach (KeyValuePair<int, string> field in notBlankColumns)
                            {
                                // If validated by other rule skip to next column
                                if (notValidated.Contains(field.Value))
                                    continue;

                                // Blank Checks
                                switch (field.Value)
                                {
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NullRecords))
                                        {
                                            if (reader.IsDBNull(field.Key) || (reader.GetDecimalSafe(field.Key) == 0 && !IsPreMigrationHealthCheck))
                                            {
                                                if (isLiveRecord)
                                                    HealthCheckerFeedback.LogTableWarning("ncntr", reader, "Field 'ncntr.id' value is empty but should have a value", "nc_cntr", "Cost Centre", firstMessage);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ncntr", reader, "Field 'ncntr.id' value is empty but should have a value", "nc_cntr", "Cost Centre", firstMessage);
                                                firstMessage = false;
                                            }
                                        }
                                        break;
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NullRecords))
                                        {
                                            if (reader.IsDBNull(field.Key) || (reader.GetDateTime(field.Key) == VariantBlankDate))
                                            {
                                                if (isLiveRecord)
                                                    HealthCheckerFeedback.LogTableWarning("ncntr", reader, "Field 'ncntr.datecreated' value is empty but should have a value", "nc_cntr", "Cost Centre", firstMessage);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ncntr", reader, "Field 'ncntr.datecreated' value is empty but should have a value", "nc_cntr", "Cost Centre", firstMessage);
                                                firstMessage = false;
                                            }
                                        }
                                        break;
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NullRecords))
                                        {
                                            if (reader.IsDBNull(field.Key) || (reader.GetDateTime(field.Key) == VariantBlankDate))
                                            {
                                                if (isLiveRecord)
                                                    HealthCheckerFeedback.LogTableWarning("ncntr", reader, "Field 'ncntr.datemodified' value is empty but should have a value", "nc_cntr", "Cost Centre", firstMessage);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ncntr", reader, "Field 'ncntr.datemodified' value is empty but should have a value", "nc_cntr", "Cost Centre", firstMessage);
                                                firstMessage = false;
                                            }
                                        }
                                        break;
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NullRecords))
                                        {
                                            if (reader.IsDBNull(field.Key) || (reader.GetInt16Safe(field.Key) == 0))
                                            {
                                                if (isLiveRecord)
                                                    HealthCheckerFeedback.LogTableWarning("ncntr", reader, "Field 'ncntr.state' value is empty but should have a value", "nc_cntr", "Cost Centre", firstMessage);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ncntr", reader, "Field 'ncntr.state' value is empty but should have a value", "nc_cntr", "Cost Centre", firstMessage);
                                                firstMessage = false;
                                            }
                                        }
                                        break;
                                    case "nc_cntr":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NullRecords))
                                        {
                                            if (reader.IsDBNull(field.Key) || (reader.GetStringSafe(field.Key) == ""))
                                            {
                                                if (isLiveRecord)
                                                    HealthCheckerFeedback.LogTableWarning("ncntr", reader, "Field 'ncntr.nc_cntr' value is empty but should have a value", "nc_cntr", "Cost Centre", firstMessage);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ncntr", reader, "Field 'ncntr.nc_cntr' value is empty but should have a value", "nc_cntr", "Cost Centre", firstMessage);
                                                firstMessage = false;
                                            }
                                        }
                                        break;
                                    case "nc_desc":
                                        if (DoCheckRule(HealthCheckerRuleTypes.NullRecords))
                                        {
                                            if (reader.IsDBNull(field.Key) || (reader.GetStringSafe(field.Key) == ""))
                                            {
                                                if (isLiveRecord)
                                                    HealthCheckerFeedback.LogTableWarning("ncntr", reader, "Field 'ncntr.nc_desc' value is empty but should have a value", "nc_cntr", "Cost Centre", firstMessage);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ncntr", reader, "Field 'ncntr.nc_desc' value is empty but should have a value", "nc_cntr", "Cost Centre", firstMessage);
                                                firstMessage = false;
                                            }
                                        }
                                        break;
                                }
                            }
                        }

                        // Close Reader
                        reader.Close();
                        reader = null;
                    }

                    // Log End Time
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ncntr,Summary,Invalid values");
                }

                // Check for Duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.OperaDuplicateCheck))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ncntr,Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFieldNames.Contains("nc_cntr"))
                    {
                        // Log Info Message
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Get Data Reader
                        OleDbDataReader reader = Database.GetDataReader("SELECT nc_cntr, count(*) FROM ncntr GROUP BY nc_cntr HAVING count(*) > 1", "ncntr", "");

                        // Process Results (if any - unlikely)
                        if (reader != null)
                        {
                            int progressBatch = 0;
                            while (reader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("ncntr", reader, "Duplicate values '" + reader.GetExpression("nc_cntr") + "' found in 'nc_cntr'. This should be unique.", "nc_cntr", "Cost Centre", progressBatch == 0);
                                progressBatch++;
                                if (progressBatch == 100000)
                                    progressBatch = 0; //not interested in log phase updates here
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && tableFieldNames.Contains("id"))
                    {
                        // Log Info Message
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Get Data Reader
                        OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM ncntr GROUP BY id HAVING count(*) > 1", "ncntr", "");

                        // Process Results (if any - unlikely)
                        if (reader != null)
                        {
                            int progressBatch = 0;
                            while (reader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("ncntr", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", progressBatch == 0);
                                progressBatch++;
                                if (progressBatch == 100000)
                                    progressBatch = 0; //not interested in log phase updates here
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ncntr,Summary,Duplicates");
                }
            }

            // Log Phase End
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion

        #endregion
    }
}
