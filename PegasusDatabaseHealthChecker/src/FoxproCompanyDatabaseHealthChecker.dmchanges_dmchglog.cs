using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker:CoreHealthChecker
    {
        #region Individual Table Validation

        private void ValidateTable_dmchanges()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmchanges", "dmchanges", "Table Changes");
            if (Database.DoesTableExist("dmchanges"))
            {
                var columnNames = Database.GetAllFieldNames("dmchanges");

                var notNullFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.FieldsNotNull) && columnNames.Contains("id"))
                {
                    notNullFields.Add("id");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.FieldsNotNull) && columnNames.Contains("primarykey"))
                {
                    notNullFields.Add("primarykey");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectDates) && columnNames.Contains("datecreated"))
                {
                    dateFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectDates) && columnNames.Contains("datemodified"))
                {
                    dateFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                var zeroValueFields = new List<KeyValuePair<int, string>>();
                if (columnNames.Contains("id"))
                {
                    zeroValueFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("id") + 1, "id"));
                }
                if (columnNames.Contains("datecreated"))
                {
                    zeroValueFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                }
                if (columnNames.Contains("datemodified"))
                {
                    zeroValueFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }
                if (columnNames.Contains("state"))
                {
                    zeroValueFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("state") + 1, "state"));
                }

                if (notNullFields.Count > 0 || dateFields.Count > 0 || zeroValueFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmchanges,Summary,Invalid values");
                    var dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmchanges", "dmchanges", "");
                    if (dataReader != null)
                    {
                        var counter = 0;
                        var firstInBatch = true;
                        var batchCounter = 0;
                        var columnValue = string.Empty;
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            var invalidFields = new List<string>();
                            // Null Values
                            foreach (var columnName in notNullFields)
                            {
                                try
                                {
                                    columnValue = dataReader[columnName].ToString();
                                }
                                catch (InvalidOperationException exInvOp)
                                {
                                    if (exInvOp.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        //This is not considered an error unless we try to read the value
                                        HealthCheckerFeedback.LogTableError("dmchanges", dataReader, "Cannot read value from 'dmchanges." + columnName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                                                            "id", "Id", firstInBatch);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("dmchanges", dataReader, "Cannot read value from 'dmchanges." + columnName + "'. Reason: " + exInvOp.Message + ".",
                                                                            "id", "Id", firstInBatch);
                                    }
                                    invalidFields.Add(columnName);
                                    firstInBatch = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("dmchanges", dataReader, "Cannot read value from 'dmchanges." + columnName + "'. Reason: " + ex.Message + ".",
                                                                        "id", "Id", firstInBatch);
                                    firstInBatch = false;
                                }
                                counter++;
                                if (counter == 100000)
                                {
                                    batchCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCounter));
                                    counter = 0;
                                }
                            }

                            // Date Values
                            foreach (var fieldKVP in dateFields)
                            {
                                if (!dataReader.IsDBNull(fieldKVP.Key))
                                {
                                    if (dataReader.GetDateTime(fieldKVP.Key).Year < 1899)
                                    {
                                        var dateValue = dataReader.GetDateTime(fieldKVP.Key);
                                        if (dateValue.Year < 1753)
                                        {
                                            HealthCheckerFeedback.LogTableError("dmchanges", dataReader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + fieldKVP.Value + "'. Cannot have a date prior to 01/01/1753.",
                                                                                "id", "Unique ID", true);
                                        }
                                        else
                                        {
                                            HealthCheckerFeedback.LogTableWarning("dmchanges", dataReader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + fieldKVP.Value + "'. Very old date encountered.",
                                                                                  "id", "Unique ID", true);
                                        }
                                    }
                                }
                            }

                            // Zero Values
                            var rowIsPosted = columnNames.Contains("state") && dataReader["state"].ToString() == "2";
                            foreach (var fieldKVP in zeroValueFields)
                            {
                                if (!invalidFields.Contains(fieldKVP.Value))
                                {
                                    switch (fieldKVP.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValue))
                                            {
                                                if (dataReader.IsDBNull(fieldKVP.Key) || (dataReader.GetDecimalSafe(fieldKVP.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (rowIsPosted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmchanges", dataReader, "Field 'dmchanges.id' value is empty but should have a value",
                                                                                              "id", "Id", firstInBatch);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmchanges", dataReader, "Field 'dmchanges.id' value is empty but should have a value",
                                                                                            "id", "Id", firstInBatch);
                                                    }
                                                    firstInBatch = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValue))
                                            {
                                                if (dataReader.IsDBNull(fieldKVP.Key) || dataReader.GetDateTime(fieldKVP.Key) == VariantBlankDate)
                                                {
                                                    if (rowIsPosted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmchanges", dataReader, "Field 'dmchanges.datecreated' value is empty but should have a value",
                                                                                              "id", "Id", firstInBatch);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmchanges", dataReader, "Field 'dmchanges.datecreated' value is empty but should have a value",
                                                                                            "id", "Id", firstInBatch);
                                                    }
                                                    firstInBatch = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValue))
                                            {
                                                if (dataReader.IsDBNull(fieldKVP.Key) || dataReader.GetDateTime(fieldKVP.Key) == VariantBlankDate)
                                                {
                                                    if (rowIsPosted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmchanges", dataReader, "Field 'dmchanges.datemodified' value is empty but should have a value",
                                                                                              "id", "Id", firstInBatch);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmchanges", dataReader, "Field 'dmchanges.datemodified' value is empty but should have a value",
                                                                                            "id", "Id", firstInBatch);
                                                    }
                                                    firstInBatch = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValue))
                                            {
                                                if (dataReader.IsDBNull(fieldKVP.Key) || dataReader.GetInt16Safe(fieldKVP.Key) == 0)
                                                {
                                                    if (rowIsPosted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmchanges", dataReader, "Field 'dmchanges.state' value is empty but should have a value",
                                                                                              "id", "Id", firstInBatch);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmchanges", dataReader, "Field 'dmchanges.state' value is empty but should have a value",
                                                                                            "id", "Id", firstInBatch);
                                                    }
                                                    firstInBatch = false;
                                                }
                                            }
                                            break;

                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                        dataReader.Close();
                        dataReader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmchanges,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValues))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmchanges,Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        if (!IsPreMigrationHealthCheck)
                        {
                            if (columnNames.Contains("id"))
                            {
                                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                                var dataReader = Database.GetDataReader("SELECT id, count(*) FROM dmchanges GROUP BY id HAVING count(*) > 1", "dmchanges", "");
                                if (dataReader != null)
                                {
                                    var counter = 0;
                                    while (dataReader.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("dmchanges", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.",
                                                                            "id", "Id", counter == 0);
                                        counter++;
                                        if (counter == 100000) counter = 0;
                                    }

                                    dataReader.Close();
                                    dataReader = null;
                                }
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmchanges,Summary,Duplicates");
                }
            }
            HealthCheckerFeedback.LogPhaseEnd();
        }

        private void ValidateTable_dmchglog()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmchglog", "dmchglog", "Rem, Contact Change");
            if (Database.DoesTableExist("dmchglog"))
            {
                var columnNames = Database.GetAllFieldNames("dmchglog");

                var notNullFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.FieldsNotNull) && columnNames.Contains("id"))
                {
                    notNullFields.Add("id");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.FieldsNotNull) && columnNames.Contains("contid"))
                {
                    notNullFields.Add("contid");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectDates) && columnNames.Contains("datecreated"))
                {
                    dateFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectDates) && columnNames.Contains("datemodified"))
                {
                    dateFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                var zeroValueFields = new List<KeyValuePair<int, string>>();
                if (columnNames.Contains("id"))
                {
                    zeroValueFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("id") + 1, "id"));
                }
                if (columnNames.Contains("datecreated"))
                {
                    zeroValueFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                }
                if (columnNames.Contains("datemodified"))
                {
                    zeroValueFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }
                if (columnNames.Contains("state"))
                {
                    zeroValueFields.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("state") + 1, "state"));
                }

                if (notNullFields.Count > 0 || dateFields.Count > 0 || zeroValueFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmchglog,Summary,Invalid values");
                    var dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmchglog", "dmchglog", "");
                    if (dataReader != null)
                    {
                        var counter = 0;
                        var firstInBatch = true;
                        var batchCounter = 0;
                        var columnValue = string.Empty;
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            var invalidFields = new List<string>();
                            // Null Values
                            foreach (var columnName in notNullFields)
                            {
                                try
                                {
                                    columnValue = dataReader[columnName].ToString();
                                }
                                catch (InvalidOperationException exInvOp)
                                {
                                    if (exInvOp.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        //This is not considered an error unless we try to read the value
                                        HealthCheckerFeedback.LogTableError("dmchglog", dataReader, "Cannot read value from 'dmchglog." + columnName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                                                            "id", "Id", firstInBatch);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("dmchglog", dataReader, "Cannot read value from 'dmchglog." + columnName + "'. Reason: " + exInvOp.Message + ".",
                                                                            "id", "Id", firstInBatch);
                                    }
                                    invalidFields.Add(columnName);
                                    firstInBatch = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("dmchglog", dataReader, "Cannot read value from 'dmchglog." + columnName + "'. Reason: " + ex.Message + ".",
                                                                        "id", "Id", firstInBatch);
                                    firstInBatch = false;
                                }
                                counter++;
                                if (counter == 100000)
                                {
                                    batchCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCounter));
                                    counter = 0;
                                }
                            }

                            // Date Values
                            foreach (var fieldKVP in dateFields)
                            {
                                if (!dataReader.IsDBNull(fieldKVP.Key))
                                {
                                    if (dataReader.GetDateTime(fieldKVP.Key).Year < 1899)
                                    {
                                        var dateValue = dataReader.GetDateTime(fieldKVP.Key);
                                        if (dateValue.Year < 1753)
                                        {
                                            HealthCheckerFeedback.LogTableError("dmchglog", dataReader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + fieldKVP.Value + "'. Cannot have a date prior to 01/01/1753.",
                                                                                "id", "Unique ID", true);
                                        }
                                        else
                                        {
                                            HealthCheckerFeedback.LogTableWarning("dmchglog", dataReader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + fieldKVP.Value + "'. Very old date encountered.",
                                                                                  "id", "Unique ID", true);
                                        }
                                    }
                                }
                            }

                            // Zero Values
                            var rowIsPosted = columnNames.Contains("state") && dataReader["state"].ToString() == "2";
                            foreach (var fieldKVP in zeroValueFields)
                            {
                                if (!invalidFields.Contains(fieldKVP.Value))
                                {
                                    switch (fieldKVP.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValue))
                                            {
                                                if (dataReader.IsDBNull(fieldKVP.Key) || (dataReader.GetDecimalSafe(fieldKVP.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (rowIsPosted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmchglog", dataReader, "Field 'dmchglog.id' value is empty but should have a value",
                                                                                              "id", "Id", firstInBatch);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmchglog", dataReader, "Field 'dmchglog.id' value is empty but should have a value",
                                                                                            "id", "Id", firstInBatch);
                                                    }
                                                    firstInBatch = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValue))
                                            {
                                                if (dataReader.IsDBNull(fieldKVP.Key) || dataReader.GetDateTime(fieldKVP.Key) == VariantBlankDate)
                                                {
                                                    if (rowIsPosted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmchglog", dataReader, "Field 'dmchglog.datecreated' value is empty but should have a value",
                                                                                              "id", "Id", firstInBatch);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmchglog", dataReader, "Field 'dmchglog.datecreated' value is empty but should have a value",
                                                                                            "id", "Id", firstInBatch);
                                                    }
                                                    firstInBatch = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValue))
                                            {
                                                if (dataReader.IsDBNull(fieldKVP.Key) || dataReader.GetDateTime(fieldKVP.Key) == VariantBlankDate)
                                                {
                                                    if (rowIsPosted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmchglog", dataReader, "Field 'dmchglog.datemodified' value is empty but should have a value",
                                                                                              "id", "Id", firstInBatch);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmchglog", dataReader, "Field 'dmchglog.datemodified' value is empty but should have a value",
                                                                                            "id", "Id", firstInBatch);
                                                    }
                                                    firstInBatch = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValue))
                                            {
                                                if (dataReader.IsDBNull(fieldKVP.Key) || dataReader.GetInt16Safe(fieldKVP.Key) == 0)
                                                {
                                                    if (rowIsPosted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmchglog", dataReader, "Field 'dmchglog.state' value is empty but should have a value",
                                                                                              "id", "Id", firstInBatch);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmchglog", dataReader, "Field 'dmchglog.state' value is empty but should have a value",
                                                                                            "id", "Id", firstInBatch);
                                                    }
                                                    firstInBatch = false;
                                                }
                                            }
                                            break;

                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                        dataReader.Close();
                        dataReader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmchglog,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValues))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmchglog,Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        if (!IsPreMigrationHealthCheck)
                        {
                            if (columnNames.Contains("id"))
                            {
                                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                                var dataReader = Database.GetDataReader("SELECT id, count(*) FROM dmchglog GROUP BY id HAVING count(*) > 1", "dmchglog", "");
                                if (dataReader != null)
                                {
                                    var counter = 0;
                                    while (dataReader.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("dmchglog", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.",
                                                                            "id", "Id", counter == 0);
                                        counter++;
                                        if (counter == 100000) counter = 0;
                                    }

                                    dataReader.Close();
                                    dataReader = null;
                                }
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmchglog,Summary,Duplicates");
                }
            }
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
