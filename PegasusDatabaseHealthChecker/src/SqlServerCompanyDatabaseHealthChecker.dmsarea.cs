#region Using Directives

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Enhanced Health Checker for Sql Server OperaCompany Database
    /// </summary>
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Private Implementation

        private void ValidateTable_dmsarea()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmsarea", "dmsarea", "Service Areas");

            if (Database.DoesTableExist("dmsarea"))
            {
                // Get list of fields in table
                var fieldsInTable = Database.GetAllFieldNames("dmsarea", "");
                // Not Null Fields
                var notNullFields = new List<string>();
                // The not-null check only runs when its rule is enabled and the column exists.
                // Otherwise the list stays empty.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNotNull) && fieldsInTable.Contains("id"))
                {
                    notNullFields.Add("id");
                }

                // Zero Date Fields
                var zeroDateFields = new List<KeyValuePair<int, string>>();
                // Column positions are captured once so each row can be read by ordinal rather
                // than by name.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckZeroDates) && fieldsInTable.Contains("datecreated"))
                {
                    zeroDateFields.Add(new KeyValuePair<int, string>(fieldsInTable.GetArrayIndex("datecreated"), "datecreated"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.CheckZeroDates) && fieldsInTable.Contains("datemodified"))
                {
                    zeroDateFields.Add(new KeyValuePair<int, string>(fieldsInTable.GetArrayIndex("datemodified"), "datemodified"));
                }

                // Variant Blank Date Fields
                var variantBlankDateFields = new List<KeyValuePair<int, string>>();
                // These entries are added whatever the rules are. The CheckVariantBlankValues rule
                // is tested per row and per field in the switch below.
                if (fieldsInTable.Contains("id"))
                {
                    variantBlankDateFields.Add(new KeyValuePair<int, string>(fieldsInTable.GetArrayIndex("id"), "id"));
                }

                if (fieldsInTable.Contains("datecreated"))
                {
                    variantBlankDateFields.Add(new KeyValuePair<int, string>(fieldsInTable.GetArrayIndex("datecreated"), "datecreated"));
                }

                if (fieldsInTable.Contains("datemodified"))
                {
                    variantBlankDateFields.Add(new KeyValuePair<int, string>(fieldsInTable.GetArrayIndex("datemodified"), "datemodified"));
                }

                if (fieldsInTable.Contains("state"))
                {
                    variantBlankDateFields.Add(new KeyValuePair<int, string>(fieldsInTable.GetArrayIndex("state"), "state"));
                }

                // Check if any fields with issues
                if (notNullFields.Count > 0 || zeroDateFields.Count > 0 || variantBlankDateFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmsarea,Summary,Invalid values");

                    // If no reader is returned, the scan is skipped but the end time is still
                    // logged.
                    var reader = Database.GetDataReader("SELECT * FROM [dmsarea]", "dmsarea", "");
                    if (reader != null)
                    {
                        var rowCount = 0;
                        // This is true only until the first finding in the scan is logged, so the
                        // header is emitted once. Zero-date findings always pass true.
                        var firstMessage = true;
                        var currentStage = 0;
                        var currentBatch = string.Empty;
                        // Cancellation is tested before Read, so no further row is consumed once
                        // the process is cancelled.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && reader.Read())
                        {
                            List<string> notNullFieldsRead = new List<string>();
                            foreach (var fieldName in notNullFields)
                            {
                                try
                                {
                                    // The value is read only to prove it can be converted. A
                                    // provider conversion failure surfaces here as an exception.
                                    currentBatch = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException exception)
                                {
                                    if (exception.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmsarea", reader, "Cannot read value from 'dmsarea." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstMessage);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmsarea", reader, "Cannot read value from 'dmsarea." + fieldName + "'. Reason: " + exception.Message + ".", "id", "Id", firstMessage);
                                    notNullFieldsRead.Add(fieldName);
                                    firstMessage = false;
                                }
                                catch (Exception exception)
                                {
                                    HealthCheckerFeedback.LogTableError("dmsarea", reader, "Cannot read value from 'dmsarea." + fieldName + "'. Reason: " + exception.Message + ".", "id", "Id", firstMessage);
                                    firstMessage = false;
                                }

                                // This counter goes up once per not-null field read, not once per
                                // row. With only the id field it matches the row count, and a
                                // batch message appears every 100000 reads.
                                rowCount++;
                                if (rowCount == 100000)
                                {
                                    currentStage++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format(CultureInfo.CurrentCulture, "Checking for invalid values batch {0}", currentStage));
                                    rowCount = 0;
                                }
                            }

                            foreach (var fieldEntry in zeroDateFields)
                            {
                                // Dates before 1899 are flagged. Anything before 1753 is an error
                                // because SQL Server datetime cannot hold it. Dates from 1753 to
                                // 1898 are only warnings, so a 1800 date warns and a 1700 date
                                // errors.
                                if ((reader.IsDBNull(fieldEntry.Key) == false) && (reader.GetDateTime(fieldEntry.Key).Year < 1899))
                                {
                                    var date = reader.GetDateTime(fieldEntry.Key);
                                    if (date.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmsarea", reader, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + fieldEntry.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmsarea", reader, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + fieldEntry.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Rows whose state reads as "2" have their empty-field findings logged
                            // as warnings instead of errors. If the table has no state column,
                            // this is always false.
                            var isZeroState = fieldsInTable.Contains("state") && reader["state"].ToString() == "2";

                            foreach (var fieldEntry in variantBlankDateFields)
                            {
                                // If a field's read threw InvalidOperationException, it is skipped
                                // here so the same value is not reported twice. Fields that failed
                                // with any other exception are not added to this list and are
                                // still tested.
                                if (notNullFieldsRead.Contains(fieldEntry.Value) == false)
                                {
                                    bool isBlank;
                                    switch (fieldEntry.Value)
                                    {
                                        case "id":
                                            if (!DoCheckRule(HealthCheckerRuleTypes.CheckVariantBlankValues))
                                                continue;
                                            // A null id is always blank. A zero id counts as blank
                                            // only outside a pre-migration check.
                                            isBlank = reader.IsDBNull(fieldEntry.Key) || (reader.GetInt32Safe(fieldEntry.Key) == 0 && !IsPreMigrationHealthCheck);
                                            break;
                                        case "datecreated":
                                            if (!DoCheckRule(HealthCheckerRuleTypes.CheckVariantBlankValues))
                                                continue;
                                            // Nulls and the variant blank date both count as empty
                                            // for date fields.
                                            isBlank = reader.IsDBNull(fieldEntry.Key) || reader.GetDateTime(fieldEntry.Key) == VariantBlankDate;
                                            break;
                                        case "datemodified":
                                            if (!DoCheckRule(HealthCheckerRuleTypes.CheckVariantBlankValues))
                                                continue;
                                            isBlank = reader.IsDBNull(fieldEntry.Key) || reader.GetDateTime(fieldEntry.Key) == VariantBlankDate;
                                            break;
                                        case "state":
                                            if (!DoCheckRule(HealthCheckerRuleTypes.CheckVariantBlankValues))
                                                continue;
                                            // For state, null or zero is treated as empty.
                                            isBlank = reader.IsDBNull(fieldEntry.Key) || reader.GetInt16Safe(fieldEntry.Key) == 0;
                                            break;
                                        default:
                                            continue;
                                    }

                                    if (isBlank)
                                    {
                                        if (isZeroState)
                                            HealthCheckerFeedback.LogTableWarning("dmsarea", reader, "Field 'dmsarea." + fieldEntry.Value + "' value is empty but should have a value", "id", "Id", firstMessage);
                                        else
                                            HealthCheckerFeedback.LogTableError("dmsarea", reader, "Field 'dmsarea." + fieldEntry.Value + "' value is empty but should have a value", "id", "Id", firstMessage);
                                        firstMessage = false;
                                    }
                                }
                            }
                        }

                        // The reader is closed before the duplicate query opens a second one on
                        // the database.
                        reader.Close();
                        reader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmsarea,Summary,Invalid values");
                }

                // Check Duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicateValues))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmsarea,Summary,Duplicates");

                    // Just do Primary Keys
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false && fieldsInTable.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Only ids that occur more than once are returned, so every row read here
                        // is a finding.
                        var reader = Database.GetDataReader("SELECT [id], count(*) FROM [dmsarea] GROUP BY [id] HAVING count(*) > 1", "dmsarea", "");
                        if (reader != null)
                        {
                            var firstMessage = 0;
                            while (reader != null && reader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("dmsarea", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", firstMessage == 0);
                                firstMessage++;
                                // The counter wraps at 100000, so the header flag is passed again
                                // on results 1, 100001, 200001 and so on.
                                if (firstMessage == 100000)
                                    firstMessage = 0;
                            }

                            reader.Close();
                            reader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmsarea,Summary,Duplicates");
                }
            }

            // The phase end is logged even when the table does not exist, so every phase start has
            // a matching end.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion

    }
}
