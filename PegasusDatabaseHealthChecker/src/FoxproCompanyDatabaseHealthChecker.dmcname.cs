using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Tables

        private void ValidateTable_dmcname()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmcname", "dmcname", "Stock ");

            if (Database.DoesTableExist("dmcname"))
            {
                var fieldNames = Database.GetAllFieldNames("dmcname", "");
                var stringFields = new List<string>();
                // id is read as text only to catch values the provider cannot read, such as
                // decimals too large for the field.
                if (DoCheckRule(HealthCheckerRuleTypes.ReadValueInvalidValue) && fieldNames.Contains("id")) stringFields.Add("id");
                var dateFields = new List<KeyValuePair<int, string>>();
                // The stored key is the reader ordinal, which is the fieldNames index plus 1
                // because recno is the first column.
                if (DoCheckRule(HealthCheckerRuleTypes.UseVariantBlankDatesInvalidValue) && fieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.UseVariantBlankDatesInvalidValue) && fieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                var fieldNamesToCheck = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id")) fieldNamesToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) fieldNamesToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) fieldNamesToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state")) fieldNamesToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));

                // The scan runs only if at least one watched field exists or a string or date
                // check is enabled.
                if (stringFields.Count > 0 || dateFields.Count > 0 || fieldNamesToCheck.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcname,Summary,Invalid values");
                    // The query puts recno first, so each table column sits one ordinal after its
                    // index in fieldNames. This is why every stored key adds 1.
                    var dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmcname", "dmcname", "");
                    if (dataReader != null)
                    {
                        var totalRecords = 0;
                        // Starts true and is cleared after the first error is logged in this scan,
                        // so only the first LogTableError call gets true. The date checks always
                        // pass true.
                        var errorIndex = true;
                        var updateBatches = 0;
                        var fieldValue = string.Empty;
                        // Cancellation is checked before each row. Stopping early still closes the
                        // reader and logs the end time.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            var blankedFieldNames = new List<string>();
                            foreach (var fieldName in stringFields)
                            {
                                try
                                {
                                    fieldValue = dataReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // This matches the provider's message text. It marks a value
                                    // too large for the field, which gets a clearer explanation.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmcname", dataReader, "Cannot read value from 'dmcname." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", errorIndex);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmcname", dataReader, "Cannot read value from 'dmcname." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", errorIndex);
                                    // Only this exception type marks the field as blanked. The
                                    // not-blank checks then skip it, so an unreadable value is not
                                    // also reported as empty.
                                    blankedFieldNames.Add(fieldName);
                                    errorIndex = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("dmcname", dataReader, "Cannot read value from 'dmcname." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", errorIndex);
                                    errorIndex = false;
                                }
                                // This counts once per string field read. Every 100000 counts it
                                // logs a batch progress message and starts again from zero.
                                totalRecords++;

                                if (totalRecords == 100000)
                                {
                                    updateBatches++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", updateBatches));
                                    totalRecords = 0;
                                }
                            }

                            foreach (var field in dateFields)
                            {
                                // Only dates before 1899 are looked at. For example, 1600 is
                                // logged as an error (before 1753) and 1850 as a warning.
                                if (!dataReader.IsDBNull(field.Key) && dataReader.GetDateTime(field.Key).Year < 1899)
                                {
                                    var value = dataReader.GetDateTime(field.Key);
                                    if (value.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmcname", dataReader, "Invalid date '" + value.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmcname", dataReader, "Suspect date '" + value.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A state of "2" counts as deleted here. Empty-field findings on such
                            // records are downgraded to warnings.
                            var isRecordDeleted = fieldNames.Contains("state") && dataReader["state"].ToString() == "2";

                            foreach (var field in fieldNamesToCheck)
                            {
                                // Fields whose read already failed this row are skipped so they
                                // are reported only once.
                                if (!blankedFieldNames.Contains(field.Value))
                                {
                                    switch (field.Value)
                                    {
                                        case "id":
                                            // && binds tighter than ||. A null id is always
                                            // flagged, while a zero id is flagged only outside a
                                            // pre-migration check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotBlankInvalidValue) && (dataReader.IsDBNull(field.Key) || dataReader.GetDecimalSafe(field.Key) == 0 && !IsPreMigrationHealthCheck))
                                            {
                                                if (isRecordDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("dmcname", dataReader, "Field 'dmcname.id' value is empty but should have a value", "id", "Id", errorIndex);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmcname", dataReader, "Field 'dmcname.id' value is empty but should have a value", "id", "Id", errorIndex);
                                                errorIndex = false;
                                            }
                                            break;
                                        case "datecreated":
                                            // A null date or one equal to VariantBlankDate counts
                                            // as empty.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotBlankInvalidValue) && (dataReader.IsDBNull(field.Key) || dataReader.GetDateTime(field.Key) == VariantBlankDate))
                                            {
                                                if (isRecordDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("dmcname", dataReader, "Field 'dmcname.datecreated' value is empty but should have a value", "id", "Id", errorIndex);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmcname", dataReader, "Field 'dmcname.datecreated' value is empty but should have a value", "id", "Id", errorIndex);
                                                errorIndex = false;
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotBlankInvalidValue) && (dataReader.IsDBNull(field.Key) || dataReader.GetDateTime(field.Key) == VariantBlankDate))
                                            {
                                                if (isRecordDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("dmcname", dataReader, "Field 'dmcname.datemodified' value is empty but should have a value", "id", "Id", errorIndex);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmcname", dataReader, "Field 'dmcname.datemodified' value is empty but should have a value", "id", "Id", errorIndex);
                                                errorIndex = false;
                                            }
                                            break;
                                        case "state":
                                            // A state of zero counts as empty, the same as null.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotBlankInvalidValue) && (dataReader.IsDBNull(field.Key) || dataReader.GetInt16Safe(field.Key) == 0))
                                            {
                                                if (isRecordDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("dmcname", dataReader, "Field 'dmcname.state' value is empty but should have a value", "id", "Id", errorIndex);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmcname", dataReader, "Field 'dmcname.state' value is empty but should have a value", "id", "Id", errorIndex);
                                                errorIndex = false;
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        dataReader.Close();
                        dataReader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcname,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValue))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcname,Summary,Duplicates");
                    // Start and end times are logged even when this check is skipped for
                    // cancellation, a pre-migration check or a missing id field.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each row returned is one id value that occurs more than once.
                        var dataReader = Database.GetDataReader("SELECT id, count(*) FROM dmcname GROUP BY id HAVING count(*) > 1", "dmcname", "");
                        if (dataReader != null)
                        {
                            var totalRecords = 0;
                            while (dataReader.Read())
                            {
                                // The flag is true for the first duplicate and again after every
                                // 100000 rows, when the counter wraps to zero.
                                HealthCheckerFeedback.LogTableError("dmcname", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", totalRecords == 0);

                                totalRecords++;
                                if (totalRecords == 100000) totalRecords = 0;
                            }
                            dataReader.Close();
                            dataReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcname,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
